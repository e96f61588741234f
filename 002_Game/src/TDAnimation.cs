using System.Collections.Generic;
using UnityEngine;
using Game.Base;

/// <summary>
/// Sprite frame animation on one UISprite. An animation named N shows in turn the atlas sprites
/// named N followed by a frame number (idel1, idel2, ... or idel_01, ...), in the order of the
/// numbers, each for FRAME_TIME / speed seconds of game time. Update is called once per frame.
/// </summary>
public class TDAnimation : ITDAnimation
{
    /// <summary>
    /// Time one frame stays shown at speed 1.
    /// </summary>
    public const float FRAME_TIME = 0.1f;

    UIAtlas m_cAtlas;
    UISprite m_cSprite;

    string m_strName;
    List<string> m_lstFrame = new List<string>();
    TDAnimationMode m_eMode;
    float m_fSpeed;
    float m_fFrameTime;
    int m_iFrame;
    // 1 while playing forward, -1 on the way back of a ping-pong.
    int m_iStep;
    bool m_bPlay;

    public TDAnimation(UIAtlas atlas, UISprite sprite)
    {
        m_cAtlas = atlas;
        m_cSprite = sprite;
    }

    public void Play(string name, TDAnimationMode mode)
    {
        Play(name, mode, 1f);
    }

    /// <summary>
    /// Starts on the first frame. An atlas without frames of that name plays nothing.
    /// </summary>
    public void Play(string name, TDAnimationMode mode, float speed)
    {
        m_strName = name;
        m_eMode = mode;
        m_fSpeed = speed;
        m_fFrameTime = 0f;
        m_iFrame = 0;
        m_iStep = 1;
        m_lstFrame = GetFrames(m_cAtlas, name);
        m_bPlay = m_lstFrame.Count > 0;
        if (m_bPlay)
            ShowFrame();
    }

    /// <summary>
    /// Advances by this frame's game time; returns whether it still plays.
    /// </summary>
    public bool Update()
    {
        if (!m_bPlay)
            return false;

        m_fFrameTime += Time.deltaTime * m_fSpeed;
        int iFrame = m_iFrame;
        // The small margin keeps sums of 0.02 s that fall a hair short of a frame from costing
        // one more frame.
        while (m_bPlay && m_fFrameTime >= FRAME_TIME - 0.0001f)
        {
            m_fFrameTime -= FRAME_TIME;
            NextFrame();
        }
        if (iFrame != m_iFrame)
            ShowFrame();
        return m_bPlay;
    }

    /// <summary>
    /// Once stops on the last frame, Loop starts again on the first, PingPong runs back from the
    /// last frame and stops on the first.
    /// </summary>
    void NextFrame()
    {
        int iLast = m_lstFrame.Count - 1;
        switch (m_eMode)
        {
            case TDAnimationMode.Loop:
                m_iFrame = m_iFrame < iLast ? m_iFrame + 1 : 0;
                break;
            case TDAnimationMode.PingPong:
                if (m_iStep > 0 && m_iFrame >= iLast)
                    m_iStep = -1;
                if (m_iFrame + m_iStep < 0)
                    m_bPlay = false;
                else
                    m_iFrame += m_iStep;
                break;
            default:
                if (m_iFrame < iLast)
                    m_iFrame++;
                else
                    m_bPlay = false;
                break;
        }
    }

    void ShowFrame()
    {
        if (m_cSprite == null)
            return;
        m_cSprite.spriteName = m_lstFrame[m_iFrame];
        m_cSprite.MakePixelPerfect();
    }

    public void Stop()
    {
        m_bPlay = false;
    }

    public bool IsPlay()
    {
        return m_bPlay;
    }

    public bool IsPlay(string aniName)
    {
        return m_bPlay && m_strName == aniName;
    }

    /// <summary>
    /// The sprites of the atlas named name plus a frame number (an optional '_' and digits, or
    /// nothing), ordered by the number; equal numbers keep the atlas order.
    /// </summary>
    static List<string> GetFrames(UIAtlas atlas, string name)
    {
        List<string> lstFrame = new List<string>();
        if (atlas == null || string.IsNullOrEmpty(name))
            return lstFrame;

        List<int> lstIndex = new List<int>();
        foreach (string strSprite in atlas.GetListOfSprites())
        {
            if (!strSprite.StartsWith(name, System.StringComparison.Ordinal))
                continue;
            string strNum = strSprite.Substring(name.Length);
            if (strNum.StartsWith("_"))
                strNum = strNum.Substring(1);
            int iIndex = 0;
            if (strNum.Length > 0 && !IsNumber(strNum))
                continue;
            if (strNum.Length > 0)
                int.TryParse(strNum, out iIndex);

            int iPos = lstIndex.Count;
            while (iPos > 0 && lstIndex[iPos - 1] > iIndex)
                iPos--;
            lstIndex.Insert(iPos, iIndex);
            lstFrame.Insert(iPos, strSprite);
        }
        return lstFrame;
    }

    static bool IsNumber(string str)
    {
        foreach (char c in str)
        {
            if (c < '0' || c > '9')
                return false;
        }
        return true;
    }
}
