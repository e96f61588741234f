/*
 * Monster army that takes only its ID and group ID from the server object in RefreshArmy; the
 * group ID reads -1 until the first refresh.
 */
using Sfs2X.Entities.Data;
/// <summary>
/// 怪物军队类
/// 实现了怪物军队接口
/// </summary>
public class MonsterArmy : ArmyBase,IMonsterArmy
{
    private int m_iGroupID;
    public MonsterArmy()
    {
        m_iGroupID = -1;
    }

    int IMonsterArmy.GroupID
    {
        get { return m_iGroupID; }
    }

    public override void RefreshArmy(ISFSObject armyObj)
    {
        id = armyObj.GetInt("ID");
        m_iGroupID = armyObj.GetInt("groupID");

    }

}
