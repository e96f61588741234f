/*
 * Schedules one-shot effects against a running clock and removes them as they finish. Start clears
 * any live effects and rewinds the clock. Each Update adds the frame time and creates every effect
 * whose start time has passed, so several can start in one frame. It then advances the live
 * effects and destroys those no longer playing. The three lists are read by the same index, so
 * LstCreatePosX and LstCreatePosY must be at least as long as LstCreateTime.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;

/// <summary>
/// Sets off one effect after another under a parent: the ith effect starts LstCreateTime[i]
/// seconds after Start at (LstCreatePosX[i] + FOffsetX, LstCreatePosY[i] + FOffsetY), plays its
/// animation once and is destroyed when it ends.
/// </summary>
public class TDEffectCreater
{
    GameObject m_cParent;
    UIAtlas m_cAtlas;
    string m_strAniName;

    /// <summary>
    /// Empty by default, so an Update after Start creates nothing until the times are set.
    /// </summary>
    float[] m_lstCreateTime = new float[0];
    float[] m_lstCreatePosX = new float[0];
    float[] m_lstCreatePosY = new float[0];
    float m_fOffsetX;
    float m_fOffsetY;
    float m_fEffectSpeed = 1f;

    List<TDEffect> m_lstEffect = new List<TDEffect>();
    int m_iCreateIndex;
    float m_fTime;
    bool m_bStart;

    public TDEffectCreater(GameObject parent, UIAtlas atlas, string aniName)
    {
        m_cParent = parent;
        m_cAtlas = atlas;
        m_strAniName = aniName;
    }

    public float[] LstCreateTime
    {
        get { return m_lstCreateTime; }
        set { m_lstCreateTime = value; }
    }

    public float[] LstCreatePosX
    {
        get { return m_lstCreatePosX; }
        set { m_lstCreatePosX = value; }
    }

    public float[] LstCreatePosY
    {
        get { return m_lstCreatePosY; }
        set { m_lstCreatePosY = value; }
    }

    public float FOffsetX
    {
        get { return m_fOffsetX; }
        set { m_fOffsetX = value; }
    }

    public float FOffsetY
    {
        get { return m_fOffsetY; }
        set { m_fOffsetY = value; }
    }

    public void SetEffectSpeed(float speed)
    {
        m_fEffectSpeed = speed;
    }

    public void Start()
    {
        Destroy();
        m_iCreateIndex = 0;
        m_fTime = 0f;
        m_bStart = true;
    }

    public void Update()
    {
        if (!m_bStart)
            return;

        m_fTime += Time.deltaTime;
        // LstCreateTime must be in ascending order, because the loop stops at the first time still
        // in the future and any smaller time after it waits. Example: with times {0, 0.5, 0.2} and
        // the clock at 0.3, only the first effect is created, and the third waits until 0.5.
        while (m_iCreateIndex < m_lstCreateTime.Length && m_lstCreateTime[m_iCreateIndex] <= m_fTime)
        {
            TDEffect effect = new TDEffect(m_cParent.transform, m_cAtlas);
            effect.SetLocalPos(new Vector3(m_lstCreatePosX[m_iCreateIndex] + m_fOffsetX,
                                           m_lstCreatePosY[m_iCreateIndex] + m_fOffsetY, 0f));
            effect.PlayAnimation(m_strAniName, TDAnimationMode.Once, m_fEffectSpeed);
            m_lstEffect.Add(effect);
            m_iCreateIndex++;
        }

        // i moves on only past an effect that is kept, since RemoveAt shifts the next effect into
        // slot i.
        for (int i = 0; i < m_lstEffect.Count; )
        {
            if (m_lstEffect[i].IsPlay())
            {
                m_lstEffect[i].Update();
                i++;
            }
            else
            {
                m_lstEffect[i].Destory();
                m_lstEffect.RemoveAt(i);
            }
        }
    }

    public void Destroy()
    {
        foreach (TDEffect effect in m_lstEffect)
        {
            effect.Destory();
        }
        m_lstEffect.Clear();
        m_bStart = false;
    }
}
