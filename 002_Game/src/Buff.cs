/// <summary>
/// Buff: BUFF
/// </summary>
public class Buff
{

    /// <summary>
    /// Buff绝对开始时间
    /// </summary>
    public float m_fBuffStartTime;

    /// <summary>
    /// Buff生命周期
    /// </summary>
    public long m_lLeftTime;

    public int m_iID;
    
    /// <summary>
    /// Despite the m_i prefix, this is a float.
    /// </summary>
    public float m_iCurTime;

    public Buff()
    { }
}
