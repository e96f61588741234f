/*
 * Plays background music and one-shot effects through a single AudioSource found on or added to
 * the scene's AudioListener. Music requested while another track plays is queued, and Update fades
 * the current track out over m_fMaxScaleTime seconds before starting the new clip. For the normal
 * BGM type, Update keeps queuing the next name from m_lstNormalBGM as each track nears its end.
 * Clips are loaded by name from Resources/Sound.
 */
using System;

using UnityEngine;

using Game.Utili;

public class SoundManager
{
    /// <summary>
    /// 主场景背景音效
    /// </summary>
    public const string SOUND_BGM01 = "BGM_01";

    /// <summary>
    /// 主场景背景音效
    /// </summary>
    public const string SOUND_BGM02 = "BGM_02";

    /// <summary>
    /// 主场景切换按钮操作后的按键声音
    /// </summary>
    public const string SOUND_FX01 = "FX_01";

    /// <summary>
    /// 加载时的背景音乐
    /// </summary>
    public const string SOUND_BGM_LOAD = "BGM_load";



    public const string SOUND_BGM_BATTLE1 = "BATTLE_01";
    public const string SOUND_BGM_BATTLE2 = "BATTLE_02";


    /// <summary>
    /// 1为登录声音
    /// </summary>
    public const int BGM_TYPE_LOGIN = 1;
    public const int BGM_TYPE_NORMAL = 2;
    public const int BGM_TYPE_BATTLE = 3;

    /// <summary>
    /// 声音总开关. is enebed or disbaled Sound play
    /// true is enabled
    /// fasle is disabled
    /// </summary>
    private bool m_bEnable = true;

    /// <summary>
    /// 声音标准音调
    /// </summary>
    private float m_fPitch = 1.0f;

    /// <summary>
    /// 声音大小. max is 1.0. min is 0.1
    /// </summary>
    private float m_fVloume = 1.0f;

    private AudioListener m_cAudioListener = null;

    #region BGM切换变量
    /// <summary>
    /// Game time at which the current fade started; Update measures the elapsed fade time from it.
    /// </summary>
    private float m_fStartScaleTime = 0.0f;

    /// <summary>
    /// 声音最大切换时间
    /// </summary>
    private float m_fMaxScaleTime = 2.0f;

    private AudioSource m_cAudioSource = null;

    /// <summary>
    /// Clip waiting for the fade to finish; a non-null value means a fade is in progress, and
    /// auto-advance is paused until it ends.
    /// </summary>
    private AudioClip m_cReadyAudioClip = null;
    #endregion

    /// <summary>
    /// 循环播放的场景BGM切换
    /// </summary>
    private string[] m_lstNormalBGM = new string[] { SOUND_BGM01, SOUND_FX01, SOUND_BGM02, SOUND_FX01 };

    /// <summary>
    /// Position in m_lstNormalBGM; reset to 0 on a BGM type change, so the first auto-advance plays
    /// index 1 after whatever clip PlayBGM started.
    /// </summary>
    private int m_iBGMIndex = 0;

    private int m_iCurBGMType = 0;
    #region 可调整的变量 Property

    public bool BEnable
    {
        get { return m_bEnable; }
        set { m_bEnable = value; }
    }

    public float FPitch
    {
        get { return m_fPitch; }
        set { m_fPitch = value; }
    }

    public float FVloume
    {
        get { return m_fVloume; }
        set { m_fVloume = value; }
    }

    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialize()
    {
        // Reuses any existing AudioListener; otherwise it adds one to the main camera, or to the
        // first camera found when Camera.main is null.
        m_cAudioListener = UnityEngine.Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
        if (m_cAudioListener == null)
        {
            Camera curCamera = Camera.main;
            if (curCamera == null)
            {
                curCamera = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
            }

            if (curCamera != null)
            {
                m_cAudioListener = curCamera.gameObject.AddComponent<AudioListener>();
            }
        }

        // Uses the listener object's own AudioSource if it has one and adds one otherwise; this
        // needs the listener lookup above to have found or created a listener.
        m_cAudioSource = m_cAudioListener.audio;
        if (m_cAudioSource == null)
        {
            m_cAudioSource = m_cAudioListener.gameObject.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="type"></param>
    /// <param name="snd"></param>
    public AudioSource PlayBGM(int type, string snd)
    {
        // Disabling blocks new music requests only; PlaySound and Update do not check m_bEnable.
        if (!m_bEnable)
        {
            return null;
        }

        //声音类型不同是马上转换
        if (type != m_iCurBGMType)
        {
            // A new type always goes ahead and restarts the normal playlist at index 0; the same
            // type is ignored while a track is playing, so repeated calls do not restart it.
            m_iCurBGMType = type;
            m_iBGMIndex = 0;
        }
        else if (m_cAudioSource.isPlaying)
        {
            return null;
        }


        AudioClip bgm = Resources.Load("Sound/" + snd, typeof(AudioClip)) as AudioClip;

        if (bgm == null)
        {
            GameLog.LogError("Sound not found!!");
            return null;
        }


        if (m_cAudioListener != null)
        {
            if (m_cAudioSource.isPlaying)
            {
                // Only a type change reaches here with music playing: the clip is queued, and
                // Update fades the current track out before switching.
                m_cReadyAudioClip = bgm;

                m_fStartScaleTime = GameGUIUtility.GameRunTime();

            }
            else
            {
                m_cAudioSource.clip = bgm;
                m_cAudioSource.volume = m_fVloume;
                m_cAudioSource.loop = true;
                m_cAudioSource.Play();
            }

            return m_cAudioSource;
        }

        return null;
    }

    public void StopBGM()
    {
        // A clip already queued in m_cReadyAudioClip is not cleared, so Update can still start it
        // after this stop.
        if (m_cAudioSource != null && m_cAudioSource.isPlaying)
        {
            m_cAudioSource.Stop();
        }
    }

    /// <summary>
    /// 播放音乐
    /// </summary>
    /// <param name="snd"></param>
    public AudioSource PlaySound(string snd)
    {
        AudioClip sound = Resources.Load("Sound/" + snd, typeof(AudioClip)) as AudioClip;

        if (sound == null)
        {
            GameLog.LogError("Sound not found!!");
            return null;
        }

        if (m_cAudioListener != null)
        {
            // Plays as a one-shot on the shared source, so effects mix over the music without
            // replacing its clip.
            m_cAudioSource.PlayOneShot(sound, m_fVloume);
            return m_cAudioSource;
        }
        return null;
    }

    /// <summary>
    /// 场景逻辑
    /// </summary>
    public void Update()
    {
        if (m_cAudioSource == null)
        {
            return;
        }
        //切换缩放音乐
        if (m_cReadyAudioClip != null)
        {
            float runTime = GameGUIUtility.GameRunTime() - m_fStartScaleTime;
            // Example: 0.5 s into the 2 s fade, fRate is 0.75 and the target is 0.75 of m_fVloume;
            // the volume is only rewritten when it is more than 0.1 away from the target, so it
            // drops in steps.
            float fRate = 1.0f - (runTime / m_fMaxScaleTime);
            if (fRate <= 0)
            {
                // After the full fade the queued clip starts at full m_fVloume; loop is not
                // touched here and keeps its earlier value.
                m_cAudioSource.clip = m_cReadyAudioClip;
                m_cAudioSource.volume = m_fVloume;
                m_cAudioSource.Play();
                m_cReadyAudioClip = null;
            }
            else
            {
                float cur = m_fVloume * fRate;
                if (Mathf.Abs(m_cAudioSource.volume - cur) > 0.1)
                {
                    m_cAudioSource.volume = m_fVloume * fRate;
                }
            }
        }

        //判断切换BGM
        if (m_cAudioSource.isPlaying && m_cReadyAudioClip == null)
        {

            // With under m_fMaxScaleTime seconds left on the track, the next playlist entry is
            // queued so the fade covers the last stretch of the track; index 3 advances to 4 and
            // wraps to 0.
            if (m_iCurBGMType == BGM_TYPE_NORMAL && (m_cAudioSource.clip.length - m_cAudioSource.time < m_fMaxScaleTime))
            {
                m_iBGMIndex++;
                if (m_iBGMIndex >= m_lstNormalBGM.Length)
                {
                    m_iBGMIndex = 0;
                }
                AudioClip next = Resources.Load("Sound/" + m_lstNormalBGM[m_iBGMIndex], typeof(AudioClip)) as AudioClip;
                if (next == null)
                {
                    GameLog.LogError("Sound not found!!");
                }
                else
                {
                    m_cReadyAudioClip = next;
                    m_fStartScaleTime = GameGUIUtility.GameRunTime();
                }
            }


        }
    }
}
