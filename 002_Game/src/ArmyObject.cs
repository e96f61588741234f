using Game.Base;

/// <summary>
/// An army on the battle field: its soldiers (a TDArmy) and the state control that moves and
/// animates them as the battle replay commands.
/// </summary>
public class ArmyObject : CObject
{
    TDArmy m_cTDArmy;
    StateControl m_cStateControl;
    int m_iMaxNum;

    public ArmyObject(TDArmy tdArmy) : base(tdArmy)
    {
        m_cTDArmy = tdArmy;
        m_iMaxNum = tdArmy.GetMovieClipMaxNum();
        m_cStateControl = new StateControl(this);
    }

    public StateControl GetStateControl()
    {
        return m_cStateControl;
    }

    /// <summary>
    /// The soldiers still shown.
    /// </summary>
    public int GetNum()
    {
        return m_cTDArmy != null ? m_cTDArmy.GetMovieClipNum() : 0;
    }

    /// <summary>
    /// The soldiers shown at the start.
    /// </summary>
    public int GetMaxNum()
    {
        return m_iMaxNum;
    }

    public void RemoveNumFront(int num)
    {
        if (m_cTDArmy != null)
            m_cTDArmy.RemoveMovieClipNumFront(num);
    }

    public void RemoveNumBack(int num)
    {
        if (m_cTDArmy != null)
            m_cTDArmy.RemoveMovieClipNum(num);
    }

    public void PlayAnimation(string name, TDAnimationMode mode)
    {
        if (m_cTDArmy != null)
            m_cTDArmy.PlayAnimation(name, mode, 1f);
    }

    public bool IsPlay(string aniName)
    {
        return m_cTDArmy != null && m_cTDArmy.IsPlay(aniName);
    }

    public override void Update()
    {
        base.Update();
        m_cStateControl.Update();
    }

    public override void Destory()
    {
        base.Destory();
        m_cTDArmy = null;
    }
}
