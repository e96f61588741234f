using System.Collections.Generic;

/// <summary>
/// 老虎机的图标的奖励表格
/// </summary>
public class TigerTypeTable : BaseTable
{
    /// <summary>
    /// 位置
    /// </summary>
    private int m_iPos;

    /// <summary>
    /// 位置
    /// </summary>
    public int IPos { get { return m_iPos; } }

    /// <summary>
    /// 倍率
    /// </summary>
    private int m_iTimes;

    /// <summary>
    /// 倍率
    /// </summary>
    public int ITimes { get { return m_iTimes; } }
    /// <summary>
    /// 道具ID
    /// </summary>
    private int m_iItemID;

    /// <summary>
    /// 道具ID
    /// </summary>
    public int IItemID { get { return m_iItemID; } }
    /// <summary>
    /// 权重
    /// </summary>
    private int m_iWeight;

    /// <summary>
    /// 权重
    /// </summary>
    public int IWeight { get { return m_iWeight; } }

    /// <summary>
    /// 从text中读取
    /// </summary>
    /// <param name="lstInfo"></param>
    /// <param name="index"></param>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // Fields are read in a fixed order of position, multiplier, item ID, weight, and the
        // shared index moves past each one, so the text file's column order must match this
        // sequence.
        m_iPos = int.Parse(lstInfo[index++]);
        m_iTimes = int.Parse(lstInfo[index++]);
        m_iItemID = int.Parse(lstInfo[index++]);
        m_iWeight = int.Parse(lstInfo[index++]);        
    }
}
