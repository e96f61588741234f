/*
 * Builds a task's local copy from the TaskTableManager row for a table ID. The copy covers reward
 * items, four sub-conditions with their progress counters, three triggers, the level range,
 * resource rewards and texts. The constructor fills fixed-size arrays element by element and
 * assigns scalars and the next-task array directly. After construction, every field except TableID
 * and DynamicRewardID can be changed through its property. The three constants name the category
 * values 1 to 3.
 */
using Game.Base;

public class Task
{
	/// <summary>
	/// The constructor does not set this, so it stays null until LstSubTypeComplete is assigned. It
	/// is separate from m_lstSubComplete.
	/// </summary>
	private int[] m_lstSubTypeComplete;
	public const int TASK_TYPE_MAIN = 1;
	public const int TASK_TYPE_DAY = 2;
	public const int TASK_TYPE_ACTIVITY = 3;

    private int m_iTableID;
    private string m_strName;
    private int m_iShowLeft;
    private int m_iType;
    private int m_iRootTaskID;
    private int[] m_lstNextTaskID;
    private int m_iMinLevel;
    private int m_iMaxLevel;
    private int[] m_lstTriggerType;
    private int[] m_lstTriggerData;
    private int[] m_lstSubMode;
    private int[] m_lstSubType;
    private int[] m_lstSubComplete;
    /// <summary>
    /// Progress counters that pair index for index with m_lstSubComplete. The constructor zeroes
    /// all four.
    /// </summary>
    private int[] m_lstCurSubComplete;
    private int m_iDynamicRewardID;
    private int m_iExperience;
    private int m_iWood;
    private int m_iIron;
    private int m_iFood;
    private int m_iMoney;
    private bool m_bRandom;
    private int m_iSelectItemNum;
    private int[] m_lstRewardItem;
    private int[] m_lstRewardItemNum;
    private string m_strDescribe;
    private string m_strConditionDescribe;

    public Task(int tableId)
    {
        // The row is read without a check. Its reward arrays must hold at least five entries, its
        // sub-condition arrays four and its trigger arrays three, or the copy loops throw
        // IndexOutOfRangeException.
        TaskTable table = Singleton<TaskTableManager>.GetInstance().GetTask(tableId);
        m_strDescribe = table.Describe;
        m_iExperience = table.Experience;
        m_iTableID = table.ID;
        // These are new arrays filled element by element, so later edits through LstRewardItem and
        // the other copied array properties do not write back into the table row.
        m_lstRewardItem = new int[5];
        m_lstRewardItemNum = new int[5];
        for (int i = 0; i < 5; i++)
        {
            m_lstRewardItem[i] = table.LstRewardItem[i];
            m_lstRewardItemNum[i] = table.LstRewardItemNum[i];
        }
        m_lstSubComplete = new int[4];
        m_lstCurSubComplete = new int[4];
        m_lstSubMode = new int[4];
        m_lstSubType = new int[4];
        // Sub-condition k is described jointly by m_lstSubMode[k], m_lstSubType[k] and
        // m_lstSubComplete[k]. Its progress starts at m_lstCurSubComplete[k] = 0.
        for (int i = 0; i < 4; i++)
        {
            m_lstSubComplete[i] = table.LstSubComplete[i];
            m_lstCurSubComplete[i] = 0;
            m_lstSubMode[i] = table.LstSubMode[i];
            m_lstSubType[i] = table.LstSubType[i];
        }
        m_lstTriggerType = new int[3];
        m_lstTriggerData = new int[3];
        for (int i = 0; i < 3; i++)
        {
            m_lstTriggerType[i] = table.LstTriggerType[i];
            m_lstTriggerData[i] = table.LstTriggerData[i];
        }
        m_iMaxLevel = table.MaxLevel;
        m_iMinLevel = table.MinLevel;
        m_iWood = table.Wood;
        m_iIron = table.Iron;
        m_iFood = table.Food;
        m_iMoney = table.Money;
        m_strName = table.Name;
        m_iShowLeft = table.IShowLeft;
        // Unlike the arrays above, this is not copied element by element. The field keeps whatever
        // array reference NextTaskID returns.
        m_lstNextTaskID = table.NextTaskID;
        m_bRandom = table.Random;
        m_iRootTaskID = table.RootTaskID;
        m_iSelectItemNum = table.SelectItemNum;
        m_iType = table.Type;
        m_strConditionDescribe = table.ConditionDescribe;
        m_iDynamicRewardID = table.DynamicRewardID;
    }

    public int[] LstSubTypeComplete
    {
        get { return m_lstSubTypeComplete; }
        set { m_lstSubTypeComplete = value; }
    }

    public int TableID
    {
        get { return m_iTableID; }
    }

    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    public int IShowLeft
    {
        get { return m_iShowLeft; }
        set { m_iShowLeft = value; }
    }

    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    public int RootTaskID
    {
        get { return m_iRootTaskID; }
        set { m_iRootTaskID = value; }
    }

    public int[] NextTaskID
    {
        get { return m_lstNextTaskID; }
        set { m_lstNextTaskID = value; }
    }

    public int MinLevel
    {
        get { return m_iMinLevel; }
        set { m_iMinLevel = value; }
    }

    public int MaxLevel
    {
        get { return m_iMaxLevel; }
        set { m_iMaxLevel = value; }
    }

    public int[] LstTriggerType
    {
        get { return m_lstTriggerType; }
        set { m_lstTriggerType = value; }
    }

    public int[] LstTriggerData
    {
        get { return m_lstTriggerData; }
        set { m_lstTriggerData = value; }
    }

    public int[] LstSubMode
    {
        get { return m_lstSubMode; }
        set { m_lstSubMode = value; }
    }

    public int[] LstSubType
    {
        get { return m_lstSubType; }
        set { m_lstSubType = value; }
    }

    public int[] LstSubComplete
    {
        get { return m_lstSubComplete; }
        set { m_lstSubComplete = value; }
    }

    /// <summary>
    /// Progress is read and written through this array. A replacement array should match
    /// LstSubComplete in length, or the index-for-index pairing no longer lines up.
    /// </summary>
    public int[] LstCurSubComplete
    {
        get { return m_lstCurSubComplete; }
        set { m_lstCurSubComplete = value; }
    }

    /// <summary>
    /// Read-only like TableID, and fixed from the row at construction.
    /// </summary>
    public int DynamicRewardID
    {
        get { return m_iDynamicRewardID; }
    }

    public int Experience
    {
        get { return m_iExperience; }
        set { m_iExperience = value; }
    }

    public int Wood
    {
        get { return m_iWood; }
        set { m_iWood = value; }
    }

    public int Iron
    {
        get { return m_iIron; }
        set { m_iIron = value; }
    }

    public int Food
    {
        get { return m_iFood; }
        set { m_iFood = value; }
    }

    public int Money
    {
        get { return m_iMoney; }
        set { m_iMoney = value; }
    }

    public bool Random
    {
        get { return m_bRandom; }
        set { m_bRandom = value; }
    }

    public int SelectItemNum
    {
        get { return m_iSelectItemNum; }
        set { m_iSelectItemNum = value; }
    }

    public int[] LstRewardItem
    {
        get { return m_lstRewardItem; }
        set { m_lstRewardItem = value; }
    }

    public int[] LstRewardItemNum
    {
        get { return m_lstRewardItemNum; }
        set { m_lstRewardItemNum = value; }
    }

    public string Describe
    {
        get { return m_strDescribe; }
        set { m_strDescribe = value; }
    }

    public string ConditionDescribe
    {
        get { return m_strConditionDescribe; }
        set { m_strConditionDescribe = value; }
    }
}
