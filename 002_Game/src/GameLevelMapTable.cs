/*
 * One stronghold row of a level map: map and stronghold IDs, name, X/Y position, monster, the
 * neighbouring strongholds above and below, a block of reward values and an experience amount.
 * ReadText consumes the fields in exactly that order from the shared list.
 */
using System.Collections.Generic;

/// <summary>
/// 动态地图配置表  GameLevelMapTable.text
/// </summary>
public class GameLevelMapTable : BaseTable
{
    private int m_iMapID;
    public int MapID
    {
        get { return m_iMapID; }
    }

    private int m_iStrongPointID;
    public int StrongPointID
    {
        get { return m_iStrongPointID; }
    }

    private string m_strName;
    public string Name
    {
        get { return m_strName; }
    }

    private int m_iX;
    public int X
    {
        get { return m_iX; }
    }

    private int m_iY;
    public int Y
    {
        get { return m_iY; }
    }

    private int m_iMonsterID;
    public int MonsterID
    {
        get { return m_iMonsterID; }
    }

    private int m_iUpStrongPoint;
    public int UpStrongPoint
    {
        get { return m_iUpStrongPoint; }
    }

    private int m_iDownStrongPoint;
    public int DownStrongPoint
    {
        get { return m_iDownStrongPoint; }
    }

    /// <summary>
    /// This is not const, so changing it on an instance before ReadText changes how many reward
    /// columns are consumed. With the default of 10, a row is 8 + 10 + 1 = 19 fields.
    /// </summary>
    public int MAX_REWARD = 10;
    private int[] m_strReward;

    public int[] Reward
    {
        get { return m_strReward; }
    }

    public int m_iExp;

    public GameLevelMapTable()
    {
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iMapID = int.Parse(lstInfo[index++]);
        m_iStrongPointID = int.Parse(lstInfo[index++]);
        m_strName = lstInfo[index++];
        m_iX = int.Parse(lstInfo[index++]);
        m_iY = int.Parse(lstInfo[index++]);
        m_iMonsterID = int.Parse(lstInfo[index++]);
        m_iUpStrongPoint = int.Parse(lstInfo[index++]);
        m_iDownStrongPoint = int.Parse(lstInfo[index++]);

        m_strReward = new int[MAX_REWARD];
        for (int i = 0; i < MAX_REWARD; ++i)
        {
            // Reward entries must be integers, and a blank column makes int.Parse throw rather
            // than read as 0.
            m_strReward[i] = int.Parse(lstInfo[index++]);
        }

        m_iExp = int.Parse(lstInfo[index++]);
    }
}
