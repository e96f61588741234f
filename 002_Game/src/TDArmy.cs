using UnityEngine;

/// <summary>
/// An army drawn as one movie clip per soldier, placed at the points of its formation
/// (SoldierPositionTable: x in [i,0], y in [i,1]) and drawn at the given depth.
/// </summary>
public class TDArmy : TDObject
{
    float[,] m_vecPos;
    int m_iMaxNum;
    int m_iDepth;

    public TDArmy(Transform parent, UIAtlas atlas, float[,] pos, int num, int depth) : base(parent, atlas)
    {
        m_vecPos = pos;
        m_iMaxNum = num;
        m_iDepth = depth;
        Initialize();
    }

    /// <summary>
    /// The object that carries the soldiers, for colliders and input.
    /// </summary>
    public GameObject TDObj
    {
        get { return m_cGameObject; }
    }

    protected override void Initialize()
    {
        for (int i = 0; i < m_iMaxNum; i++)
        {
            ITDMovieClip mc = new TDMovieClip(m_cAtlas);
            mc.SetParent(m_cTransform);
            mc.SetLocalPos(new Vector3(m_vecPos[i, 0], m_vecPos[i, 1], 0));
            mc.SetDepth(m_iDepth);
            AddTDMovieClip(mc);
        }
    }

    public override int GetMovieClipMaxNum()
    {
        return m_iMaxNum;
    }

    /// <summary>
    /// As RemoveMovieClipNum, but the soldiers go from the front of the formation.
    /// </summary>
    public int RemoveMovieClipNumFront(int num)
    {
        RemoveMovieClipNumEx(num);
        while (m_lstMovieClip.Count > m_iMovieClipNum)
        {
            m_lstMovieClip[0].Destroy();
            m_lstMovieClip.RemoveAt(0);
        }
        return m_iMovieClipNum;
    }
}
