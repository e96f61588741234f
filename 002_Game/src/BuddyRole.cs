/// <summary>
/// 玩家好友角色
/// </summary>
public class BuddyRole
{
    /// <summary>
    /// ID
    /// </summary>
    private long id;

    /// <summary>
    /// 名字
    /// </summary>
    private string name;   

    /// <summary>
    /// 性别
    /// </summary>
    private int sex;

    /// <summary>
    /// 等级
    /// </summary>
    public int level;

    /// <summary>
    /// 战力
    /// </summary>
    private int battleValue;

    /// <summary>
    /// 好友ID
    /// </summary>
    public long Id
    {
        // Friend, blacklist and private-chat lists all treat this value as the identity of the
        // role when checking for duplicates and when removing.
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// 好友等级
    /// </summary>
    public int Level
    {
        // The field "level" is public, so code can change it without going through this property.
        get { return level; }
        set { level = value; }
    }

    /// <summary>
    /// 好友名字
    /// </summary>
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// 性别
    /// </summary>
    public int Sex
    {
        get { return sex; }
        set { sex = value; }
    }


    /// <summary>
    /// 战力
    /// </summary>
    public int BattleValue
    {
        get { return battleValue; }
        set { battleValue = value; }
    }
}
