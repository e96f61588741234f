/*
 * Holds one task record parsed from a flat token list: its identity, level range, next tasks,
 * triggers, sub-goals, resource rewards, item rewards and two text fields. ReadText reads tokens
 * in a fixed order and moves the caller's index forward, so the file layout must match it exactly.
 * The four constants set the size of the repeated groups in each record. With their current values
 * a record takes 5+5+2+9+12+9+10+2 = 54 tokens.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 任务
/// </summary>
public class TaskTable : BaseTable
{
    /// <summary>
    /// Each sub-goal slot reads three ints (mode, type, completion), so changing this value shifts
    /// every later field in the record.
    /// </summary>
    public const int SUB_MODE_NUM = 4;
    /// <summary>
    /// Item rewards come as item and count pairs, two tokens per slot.
    /// </summary>
    public const int REWARD_ITEM_NUM = 5;
    /// <summary>
    /// Each trigger slot reads three ints: type, data and count.
    /// </summary>
    public const int TRIGGER_NUM = 3;
    /// <summary>
    /// The number of next-task ID tokens read per record; this count is fixed here, not given in
    /// the file.
    /// </summary>
    public const int NEXT_TASK_NUM = 5;

    private int m_iID;
    private string m_strName;
    private int m_iShowLeft;
    private int m_iType;
    private int m_iRootTaskID;
    /// <summary>
    /// Has length NEXT_TASK_NUM after ReadText and is null before it.
    /// </summary>
    private int[] m_lstNextTaskID;
    private int m_iMinLevel;
    private int m_iMaxLevel;
    /// <summary>
    /// The three trigger arrays run in parallel: index i of each comes from the same trigger slot.
    /// </summary>
    private int[] m_lstTriggerType;
    private int[] m_lstTriggerData;
    private int[] m_lstTriggerNum;
    /// <summary>
    /// The sub-goal arrays run in parallel the same way, indexed by sub-goal slot.
    /// </summary>
    private int[] m_lstSubMode;
    private int[] m_lstSubType;
    private int[] m_lstSubComplete;
    private int m_iDynamicRewardID;
    private int m_iExperience;
    private int m_iWood;
    private int m_iIron;
    private int m_iFood;
    private int m_iMoney;
    private int m_iGold;
    private bool m_bRandom;
    private int m_iSelectItemNum;
    /// <summary>
    /// Runs in parallel with m_lstRewardItemNum: slot i holds an item and its count.
    /// </summary>
    private int[] m_lstRewardItem;
    private int[] m_lstRewardItemNum;
    private string m_strDescribe;
    private string m_strConditionDescribe;

    /// <summary>
    /// 构造函数
    /// </summary>
    public TaskTable() { }

    /// <summary>
    /// id
    /// </summary>
    public int ID
    {
        get { return m_iID; }
        set { m_iID = value; }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    /// <summary>
    /// 是否显示在区域提示
    /// </summary>
    public int IShowLeft
    {
        get { return m_iShowLeft; }
        set { m_iShowLeft = value; }
    }

    /// <summary>
    /// 类型
    /// </summary>
    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    /// <summary>
    /// 总任务类型ID
    /// </summary>
    public int RootTaskID
    {
        get { return m_iRootTaskID; }
        set { m_iRootTaskID = value; }
    }

    /// <summary>
    /// 后续任务
    /// </summary>
    public int[] NextTaskID
    {
        // Read-only, unlike most properties here, but the array it returns can still be changed
        // element by element.
        get { return m_lstNextTaskID; }
    }

    /// <summary>
    /// 最低等级
    /// </summary>
    public int MinLevel
    {
        get { return m_iMinLevel; }
        set { m_iMinLevel = value; }
    }
    /// <summary>
    /// 最高等级
    /// </summary>
    public int MaxLevel
    {
        get { return m_iMaxLevel; }
        set { m_iMaxLevel = value; }
    }

    /// <summary>
    /// 触发
    /// </summary>
    public int[] LstTriggerType
    {
        // The getter returns the array itself, so writing to its elements changes this record. The
        // setter replaces the whole reference.
        get { return m_lstTriggerType; }
        set { m_lstTriggerType = value; }
    }
    /// <summary>
    /// 触发
    /// </summary>
    public int[] LstTriggerData
    {
        get { return m_lstTriggerData; }
        set { m_lstTriggerData = value; }
    }
    /// <summary>
    /// 触发
    /// </summary>
    public int[] LstTriggerNum
    {
        get { return m_lstTriggerNum; }
        set { m_lstTriggerNum = value; }
    }

    /// <summary>
    /// 子模块数据
    /// </summary>
    public int[] LstSubMode
    {
        get { return m_lstSubMode; }
        set { m_lstSubMode = value; }
    }
    /// <summary>
    /// 子模块数据
    /// </summary>
    public int[] LstSubType
    {
        get { return m_lstSubType; }
        set { m_lstSubType = value; }
    }
    /// <summary>
    /// 子模块数据
    /// </summary>
    public int[] LstSubComplete
    {
        get { return m_lstSubComplete; }
        set { m_lstSubComplete = value; }
    }

    /// <summary>
    /// 动态奖励id
    /// </summary>
    public int DynamicRewardID
    {
        get { return m_iDynamicRewardID; }
    }
    /// <summary>
    /// 经验
    /// </summary>
    public int Experience
    {
        get { return m_iExperience; }
        set { m_iExperience = value; }
    }
    /// <summary>
    /// 木头
    /// </summary>
    public int Wood
    {
        get { return m_iWood; }
        set { m_iWood = value; }
    }
    /// <summary>
    /// 铁
    /// </summary>
    public int Iron
    {
        get { return m_iIron; }
        set { m_iIron = value; }
    }
    /// <summary>
    /// 粮
    /// </summary>
    public int Food
    {
        get { return m_iFood; }
        set { m_iFood = value; }
    }
    /// <summary>
    /// 铜钱
    /// </summary>
    public int Money
    {
        get { return m_iMoney; }
        set { m_iMoney = value; }
    }
    /// <summary>
    /// 元宝
    /// </summary>
    public int Gold
    {
        get { return m_iGold; }
    }
    /// <summary>
    /// 是否是随机奖励
    /// </summary>
    public bool Random
    {
        get { return m_bRandom; }
        set { m_bRandom = value; }
    }
    /// <summary>
    /// 可选择奖励物品数量
    /// </summary>
    public int SelectItemNum
    {
        get { return m_iSelectItemNum; }
        set { m_iSelectItemNum = value; }
    }
    /// <summary>
    /// 物品奖励
    /// </summary>
    public int[] LstRewardItem
    {
        get { return m_lstRewardItem; }
        set { m_lstRewardItem = value; }
    }
    /// <summary>
    /// 物品奖励
    /// </summary>
    public int[] LstRewardItemNum
    {
        get { return m_lstRewardItemNum; }
        set { m_lstRewardItemNum = value; }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string Describe
    {
        get { return m_strDescribe; }
        set { m_strDescribe = value; }
    }
    /// <summary>
    /// 描述
    /// </summary>
    public string ConditionDescribe
    {
        get { return m_strConditionDescribe; }
        set { m_strConditionDescribe = value; }
    }

    /// <summary>
    /// 读取文本
    /// </summary>
    /// <param name="lstInfo"></param>
    /// <param name="index"></param>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // The order of the reads here is the file's column order; adding or moving a read shifts
        // every field after it.
        this.m_iID = int.Parse(lstInfo[index++]);
        this.m_strName = lstInfo[index++];
        this.m_iShowLeft = int.Parse(lstInfo[index++]);
        this.m_iType = int.Parse(lstInfo[index++]);
        this.m_iRootTaskID = int.Parse(lstInfo[index++]);
        // The arrays are allocated anew on each call, so calling ReadText again replaces them
        // instead of refilling them.
        this.m_lstNextTaskID = new int[NEXT_TASK_NUM];
        for (int i = 0; i < NEXT_TASK_NUM; i++)
        {
            this.m_lstNextTaskID[i] = int.Parse(lstInfo[index++]);
        }
        this.m_iMinLevel = int.Parse(lstInfo[index++]);
        this.m_iMaxLevel = int.Parse(lstInfo[index++]);

        this.m_lstTriggerType = new int[TRIGGER_NUM];
        this.m_lstTriggerData = new int[TRIGGER_NUM];
        this.m_lstTriggerNum = new int[TRIGGER_NUM];
        // Tokens alternate by slot: type, data and count for slot 0, then for slot 1. For example,
        // tokens 1, 20, 3 set trigger 0 to type 1, data 20, count 3.
        for (int i = 0; i < TRIGGER_NUM; i++)
        {
            this.m_lstTriggerType[i] = int.Parse(lstInfo[index++]);
            this.m_lstTriggerData[i] = int.Parse(lstInfo[index++]);
            this.m_lstTriggerNum[i] = int.Parse(lstInfo[index++]);
        }

        this.m_lstSubMode = new int[SUB_MODE_NUM];
        this.m_lstSubType = new int[SUB_MODE_NUM];
        this.m_lstSubComplete = new int[SUB_MODE_NUM];
        // Same layout as the triggers: mode, type and completion, three tokens per slot.
        for (int i = 0; i < SUB_MODE_NUM; i++)
        {
            this.m_lstSubMode[i] = int.Parse(lstInfo[index++]);
            this.m_lstSubType[i] = int.Parse(lstInfo[index++]);
            this.m_lstSubComplete[i] = int.Parse(lstInfo[index++]);
        }
        this.m_iDynamicRewardID = int.Parse(lstInfo[index++]);
        this.m_iExperience = int.Parse(lstInfo[index++]);
        this.m_iWood = int.Parse(lstInfo[index++]);
        this.m_iIron = int.Parse(lstInfo[index++]);
        this.m_iFood = int.Parse(lstInfo[index++]);
        this.m_iMoney = int.Parse(lstInfo[index++]);
        this.m_iGold = int.Parse(lstInfo[index++]);
        // bool.Parse accepts only "True" or "False" (any case, with surrounding whitespace
        // allowed); values such as 1 or 0 throw a FormatException.
        this.m_bRandom = bool.Parse(lstInfo[index++]);
        this.m_iSelectItemNum = int.Parse(lstInfo[index++]);
        this.m_lstRewardItem = new int[REWARD_ITEM_NUM];
        this.m_lstRewardItemNum = new int[REWARD_ITEM_NUM];
        // The pairs alternate: item ID, then count, for each of the five slots.
        for (int i = 0; i < REWARD_ITEM_NUM; i++)
        {
            this.m_lstRewardItem[i] = int.Parse(lstInfo[index++]);
            this.m_lstRewardItemNum[i] = int.Parse(lstInfo[index++]);
        }


        // Both texts are taken as they stand, without parsing, and they end the record, leaving
        // index on the next record's ID.
        this.m_strDescribe = lstInfo[index++];
        this.m_strConditionDescribe = lstInfo[index++];
    }
}
