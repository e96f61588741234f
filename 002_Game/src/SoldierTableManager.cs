/*
 * Loads four tables once, in the constructor, and answers lookups on them. LoadText reads the
 * soldier and formation files record by record into dictionaries keyed by ID. It then reads one
 * battle-position record and one type-ratio matrix. Each reader moves a shared index forward, so a
 * file must hold whole records. Lookups return null or 0 instead of throwing when an ID or type is
 * missing.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
/// <summary>
/// 士兵管理器
/// </summary>
public class SoldierTableManager : Singleton<SoldierTableManager>
{
    private Dictionary<int, SoldierTable> m_mapSoldiers = new Dictionary<int, SoldierTable>();
    private Dictionary<int, SoldierPositionTable> m_mapSoldierPos = new Dictionary<int,SoldierPositionTable>();
    private BattlePositionTable m_cBattleTablePos;
    private SoldierTypeRatioTable m_typeRatio;
    /// <summary>
    /// 构造函数
    /// </summary>
    public SoldierTableManager() 
    {
        LoadText();
    }

    /// <summary>
    /// 获取一个兵类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SoldierTable GetSoldier(int id)
    {
        // Returns null for an unknown ID without logging anything, unlike GetSoldierPosition.
        if (m_mapSoldiers.ContainsKey(id))
        {
            return m_mapSoldiers[id];
        }
        return null;
    }
    /// <summary>
    /// 增加一种士兵类型
    /// </summary>
    /// <param name="table"></param>
    private void AddSoldier(SoldierTable table)
    {
        // When two records share an ID, the first one read is kept and the later ones are dropped
        // without notice.
        if (m_mapSoldiers.ContainsKey(table.ID))
        {
            return;
        }
        m_mapSoldiers.Add(table.ID, table);
    }

    /// <summary>
    /// 获取一个部队阵型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SoldierPositionTable GetSoldierPosition(int id)
    {
        if (m_mapSoldierPos.ContainsKey(id))
        {
            return m_mapSoldierPos[id];
        }
        GameLog.Log("soldier type  false " + id);
        return null;
    }
    /// <summary>
    /// 增加一个部队阵型
    /// </summary>
    /// <param name="table"></param>
    private void AddSoldierPosition(SoldierPositionTable table)
    {
        if (m_mapSoldierPos.ContainsKey(table.ID))
        {
            return;
        }
        m_mapSoldierPos.Add(table.ID, table);

    }

    /// <summary>
    /// 获取战场位置
    /// </summary>
    /// <returns></returns>
    public BattlePositionTable GetBattlePosition()
    {
        return m_cBattleTablePos;
    }


    /// <summary>
    /// 种族克制增伤
    /// </summary>
    /// <param name="type1">敌对种族</param>
    /// <param name="type2">当前种族</param>
    /// <returns></returns>
    public float GetSoldierTypeRatio(int type1,int type2)
    {
        // Types are 1-based: the matrix has Num+1 rows and columns, and row and column 0 go
        // unused. Any type outside 1..Num, including 0, yields 0 instead of an index error. With
        // Num 3, (2,3) returns Type[2,3] and (4,1) returns 0.
        if (type1 > 0 && type2 > 0 && type1 <= m_typeRatio.Num && type2 <= m_typeRatio.Num)
            return m_typeRatio.Type[type1, type2];
        return 0f;
    }


    /// <summary>
    /// 读取文件
    /// </summary>
    public void LoadText()
    {
        
        // Clearing first lets LoadText be called again to reload. The battle-position and ratio
        // tables are replaced with new objects instead of being cleared.
        m_mapSoldiers.Clear();
        List<string> lstInfo = CFile.LoadUnityText(TABLE_DEFINE.SOLDIER_TABLE_PATH);
        int index = 0;
        // The loop stops only when index reaches the list's count, so the file must contain whole
        // records.
        while (index < lstInfo.Count)
        {
            SoldierTable table = new SoldierTable();
            table.ReadText(lstInfo, ref index);
            AddSoldier(table);
        }


        m_mapSoldierPos.Clear();
        lstInfo = CFile.LoadUnityText(TABLE_DEFINE.SOLDIER_POSITION_TABLE_PATH);
        index = 0;
        while (index < lstInfo.Count)
        {
            SoldierPositionTable table = new SoldierPositionTable();
            table.ReadText(lstInfo, ref index);
            AddSoldierPosition(table);
        }

        lstInfo = CFile.LoadUnityText(TABLE_DEFINE.BATTLE_POSITION_TABLE_PATH);
        index = 0;
        m_cBattleTablePos = new BattlePositionTable();
        m_cBattleTablePos.ReadText(lstInfo, ref index);

        lstInfo = CFile.LoadUnityText(TABLE_DEFINE.SOLDIER_TYPE_RATIO_PATH);
        index = 0;
        m_typeRatio = new SoldierTypeRatioTable();
        m_typeRatio.ReadText(lstInfo, ref index);
    }
}
