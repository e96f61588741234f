/*
 * Holds one monster refresh row linking an ID to a strength, type, monster group ID, explore time
 * and drop ID.
 */
using System.Collections.Generic;

public class MonsterRefreshTable : BaseTable
{
    private int m_iID;
    private int m_iStrong;
    private int m_iType;
    private int m_iMonsterGroupID;
    private int m_iExploreTime;
    private int m_iDropID;
    public MonsterRefreshTable()
    {

    }

    public int ID { get { return m_iID; } }

    public int Strong { get { return m_iStrong; } }

    public int Type { get { return m_iType; } }

    public int MonsterGroupID { get { return m_iMonsterGroupID; } }

    public int ExploreTime { get { return m_iExploreTime; } }

    public int DropID { get { return m_iDropID; } }

    /// <summary>
    /// Reads six integer tokens; MonsterTableManager keys the parsed row by ID and keeps the first
    /// row when an ID repeats.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iStrong = int.Parse(lstInfo[index++]);
        m_iType = int.Parse(lstInfo[index++]);
        m_iMonsterGroupID = int.Parse(lstInfo[index++]);
        m_iExploreTime = int.Parse(lstInfo[index++]);
        m_iDropID = int.Parse(lstInfo[index++]);
    }
}
