/*
 * Status panel for a running auto battle. Other code feeds it counts through its properties; the
 * run count and the auto-add flag come from the auto-attack dialog. Show and Refresh render these
 * counts as labels and a progress slider. While the panel is visible, Update advances one of two
 * randomly chosen battle animations. It ends the session with a message and a cancel request when
 * the runs and monsters are used up or no soldiers remain, and otherwise sends an attack request
 * once per interval. Quitting shows a summary, hides the panel on confirmation and sends the
 * cancel request.
 */
using UnityEngine;
using Game;
using Game.Utili;
using Game.Base;

public class GUIQuitAutoAttack : GUIBase
{
    private const string GUI_SHOW_POS = "ROOT/Anchor_Center";
    private const string RES_PATH = "GUIAbyssMonster/QuXiaoGuaJi";

    private const string GUI_ATTACK_NUM = "Dats/AutoAttackNum";
    private const string GUI_MONSTER_NUM = "Dats/MonsterNum";
    private const string GUI_SOLDIER_ADD = "Dats/AutoAddSoldier";
    private const string GUI_SOLDIER_LEFT_NUM = "Dats/SoldierNum";
    private const string GUI_EXP_NUM = "Dats/ExpNum";


    private const string GUI_BUT_QUIT = "Quit";
    private const string GUI_MONSTER_NUM_SLIDER = "Dats/MonsterSlider";
    private const string GUI_ANIM = "Anim";
    private const string GUI_BATTLE1_EFFECT = "GUIAbyssMonster/Guaji_l";
    private const string GUI_BATTLE2_EFFECT = "GUIAbyssMonster/Guaji_z";

    private GameObject m_cResBattle1;
    private GameObject m_cResBattle2;
    private TDEffect m_cBattle1Effect;
    private TDEffect m_cBattle2Effect;

    private GameObject m_cCancel;
    private GameObject m_cAnimParam;
    //---------------AutoAttackNum Param-------------
    private UILabel m_labAutoAttackNum;
    /// <summary>
    /// Counts down the remaining runs. Refresh displays it as runs done (max - this + 1), and
    /// Update treats 1 or less, with no monsters left, as the last run finished.
    /// </summary>
    private int m_iAutoAttackNum = 0;
    private int m_iMaxNum = 0;
    //---------------MonsterNum Param----------------
    private UILabel m_labMonsterNum;
    private int m_iMonsterNum = 0;
    private int m_iMonsterLeftNum = 0;
    /// <summary>
    /// Seconds between attack requests, set in Show as 20 divided by the monster count; 10 monsters
    /// give 2 seconds.
    /// </summary>
    private float m_iAttackTime = 0.0f;
    //---------------SoldierNum Param----------------
    private UISlider m_cSliderSoldierNum;
    private UILabel m_labSoldierNum;
    private int m_iSoldierNum = 0;
    private int m_iSoldierMaxNum = 0;
    //---------------AutoAddSoldier Param----------------
    private UILabel m_labAutoAddSoldier;
    private bool m_bAutoAddSoldier = false;
    /// <summary>
    /// Start point of the attack interval, which Update pushes far ahead after each request.
    /// </summary>
    private float m_iLastTime = 0.0f;
    //---------------Exp Param----------------
    private UILabel m_labExp;
    private int m_iExp = 0;

    public GUIQuitAutoAttack(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public int IAutoAttackNum
    {
        get
        {
            return m_iAutoAttackNum;
        }
        set
        {
            m_iAutoAttackNum = value;
        }
    }

    public int IMaxNum
    {
        get
        {
            return m_iMaxNum;
        }
        set
        {
            m_iMaxNum = value;
        }
    }

    public int IMonsterNum
    {
        get
        {
            return m_iMonsterNum;
        }
        set
        {
            m_iMonsterNum = value;
        }
    }

    public int IMonsterLeftNum
    {
        get
        {
            return m_iMonsterLeftNum;
        }
        set
        {
            m_iMonsterLeftNum = value;
        }
    }

    public int ISoldierNum
    {
        get
        {
            return m_iSoldierNum;
        }
        set
        {
            m_iSoldierNum = value;
        }
    }

    public int ISoldierMaxNum
    {
        get
        {
            return m_iSoldierMaxNum;
        }
        set
        {
            m_iSoldierMaxNum = value;
        }
    }

    public bool BAutoAddSoldier
    {
        get
        {
            return m_bAutoAddSoldier;
        }
        set
        {
            m_bAutoAddSoldier = value;
        }
    }

    /// <summary>
    /// Writing this value is what re-arms the attack timer in Update after each request.
    /// </summary>
    public float ILastTime
    {
        get
        {
            return m_iLastTime;
        }
        set
        {
            m_iLastTime = value;
        }
    }

    public int IExp
    {
        get
        {
            return m_iExp;
        }
        set
        {
            m_iExp = value;
        }
    }

    public override void Initialize()
    {
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject pkParent = GameObject.Find(GUI_SHOW_POS);
        GameObject pkRes = (Resources.Load(RES_PATH) as GameObject);
        m_cGUIObject = GameObject.Instantiate(pkRes) as GameObject;
        SetParent(pkParent.transform);

        m_cCancel = m_cGUIObject.transform.Find(GUI_BUT_QUIT).gameObject;
        m_cAnimParam = m_cGUIObject.transform.Find(GUI_ANIM).gameObject;
        m_labAutoAttackNum = m_cGUIObject.transform.Find(GUI_ATTACK_NUM).GetComponent<UILabel>();
        m_labMonsterNum = m_cGUIObject.transform.Find(GUI_MONSTER_NUM).GetComponent<UILabel>();
        m_labAutoAddSoldier = m_cGUIObject.transform.Find(GUI_SOLDIER_ADD).GetComponent<UILabel>();
        m_labSoldierNum = m_cGUIObject.transform.Find(GUI_SOLDIER_LEFT_NUM).GetComponent<UILabel>();
        m_labExp = m_cGUIObject.transform.Find(GUI_EXP_NUM).GetComponent<UILabel>();
        m_cSliderSoldierNum = m_cGUIObject.transform.Find(GUI_MONSTER_NUM_SLIDER).GetComponent<UISlider>();

        GUIComponentEvent gue = m_cCancel.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnClose);
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            DoExit();
            // The cancel request is sent at once. DoExit only shows the message, and hiding waits
            // for its confirmation through OnHiden.
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAutoBattleCancel(m_cGUIMgr.GetGUIAbyssMap().IMapID);
        }
    }


    public override void Destory()
    {
        base.Destory();
    }

    public override void Show()
    {
        CreateGUI();
        // Range with int arguments excludes the upper bound, so iRand is 0 or 1 and picks one of
        // the two effect prefabs. A new effect is created on every Show and destroyed in Hiden.
        int iRand = UnityEngine.Random.Range(0, 2);
        Debug.Log("nRand = " + iRand);
        if(iRand ==0)
        {
            m_cResBattle1 = (Resources.Load(GUI_BATTLE1_EFFECT) as GameObject);
            m_cBattle1Effect = new TDEffect(m_cAnimParam.transform, m_cResBattle1.GetComponent<UIAtlas>());
            m_cBattle1Effect.PlayAnimation("idel", TDAnimationMode.Loop, 0.5f);
            m_cBattle1Effect.SetLocalPos(new Vector3(-5.0f, -10.0f, -20.0f));
        }
        else
        {
            m_cResBattle2 = (Resources.Load(GUI_BATTLE2_EFFECT) as GameObject);
            m_cBattle2Effect = new TDEffect(m_cAnimParam.transform, m_cResBattle2.GetComponent<UIAtlas>());
            m_cBattle2Effect.PlayAnimation("idel", TDAnimationMode.Loop, 0.5f);
            m_cBattle2Effect.SetLocalPos(new Vector3(-5.0f, -10.0f, -20.0f));
        }
        
        // Show prints the raw run counter here, while Refresh prints max - counter + 1.
        m_labAutoAttackNum.text = m_iAutoAttackNum + "/" + m_iMaxNum;
        m_labMonsterNum.text = (m_iMonsterNum - m_iMonsterLeftNum) + "/" + m_iMonsterNum;
        m_labSoldierNum.text = m_iSoldierNum.ToString();
        if (m_bAutoAddSoldier)
        {
            m_labAutoAddSoldier.text = "正在自动补兵";
        }
        else
        {
            m_labAutoAddSoldier.text = "未自动补兵";
        }
        // Experience is reset each time the panel opens, so the end messages report only this
        // session.
        m_iExp = 0;
        m_labExp.text = m_iExp.ToString();

        // The slider value is (done + 1) / (total + 1), which stays defined when the monster count
        // is 0. With 10 monsters and 4 left it is 7/11, about 0.64.
        m_cSliderSoldierNum.sliderValue = ((float)m_iMonsterNum - m_iMonsterLeftNum + 1) / ((float)m_iMonsterNum + 1);
        // A monster count of 0 makes this float division positive infinity, so the interval check
        // in Update never passes.
        m_iAttackTime = 20.0f / m_iMonsterNum;
        Debug.Log("m_iAttackTime = " + m_iAttackTime);

        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }
    public override void Hiden()
    {
        // Whichever effect Show created is destroyed and cleared, so the next Show starts a fresh
        // one.
        if(m_cBattle1Effect != null)
        {
            m_cBattle1Effect.Destory();
            m_cBattle1Effect = null;
        }
        if (m_cBattle2Effect != null)
        {
            m_cBattle2Effect.Destory();
            m_cBattle2Effect = null;
        }
        // Counters return to idle values, with the run counter at 1. The soldier counts and the
        // auto-add flag are left as they are.
        m_iAutoAttackNum = 1;
        m_iMaxNum = 0;
        m_iExp = 0;
        m_iMonsterLeftNum = 0;
		m_iMonsterNum = 0;
        SetLocalPos(Vector3.one * (float)ushort.MaxValue);
        base.Hiden();
    }

    public override void Refresh()
    {
        m_labAutoAttackNum.text = (m_iMaxNum - m_iAutoAttackNum + 1) + "/" + m_iMaxNum;
        m_labMonsterNum.text = (m_iMonsterNum - m_iMonsterLeftNum) + "/" + m_iMonsterNum;
        m_labSoldierNum.text = m_iSoldierNum.ToString();
        if (m_bAutoAddSoldier)
        {
            m_labAutoAddSoldier.text = "正在自动补兵";
        }
        else
        {
            m_labAutoAddSoldier.text = "未自动补兵";
        }
        m_labExp.text = m_iExp.ToString();
        m_cSliderSoldierNum.sliderValue = ((float)m_iMonsterNum - m_iMonsterLeftNum + 1) / ((float)m_iMonsterNum + 1);

        base.Refresh();
    }

    public override bool Update()
    {
        // A hidden panel does nothing and reports false.
        if (false == m_bShow)
        {
            return false;
        }
        if (m_cBattle1Effect != null && m_cBattle1Effect.IsPlay())
        {
            m_cBattle1Effect.Update();
        }
        if (m_cBattle2Effect != null && m_cBattle2Effect.IsPlay())
        {
            m_cBattle2Effect.Update();
        }
        // Session end: no monsters are left and the run counter is at 1 or below. Like the soldier
        // check below, it shows the summary and the loading panel, sends cancel, and returns false
        // without calling base.Update.
        if (m_iMonsterLeftNum <= 0 && m_iAutoAttackNum <= 1)
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("本次挂机结束  获得经验" + m_iExp + "\n道具奖励会自动进入背包");
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAutoBattleCancel(m_cGUIMgr.GetGUIAbyssMap().IMapID);
            return false;
        }
        if (m_iSoldierNum <= 0)
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("部队已死亡, 结束自动战斗  获得经验" + m_iExp + "\n道具奖励会自动进入背包");
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAutoBattleCancel(m_cGUIMgr.GetGUIAbyssMap().IMapID);
            return false;
        }
        // Once the interval has passed since m_iLastTime, one request is sent and the timestamp is
        // set 100000 ahead. The next request then waits for ILastTime to be written again rather
        // than for the interval.
        if (GameGUIUtility.GameRunTime() - m_iLastTime > m_iAttackTime)
        {
            Singleton<SendAgent>.GetInstance().ReqAbyssAutoBattleAttack(m_cGUIMgr.GetGUIAbyssMap().IMapID);
            m_iLastTime = GameGUIUtility.GameRunTime() + 100000.0f;
        }
        return base.Update();
    }

    /// <summary>
    /// Shows the end-of-battle summary with the current experience. The panel hides only when the
    /// message's callback, OnHiden, runs.
    /// </summary>
    public void DoExit()
    {
        m_cGUIMgr.GetMessage().ShowMessageYes("战斗结束，获得经验" + m_iExp + "\n道具奖励会自动进入背包", OnHiden);
    }
    private void OnHiden(bool isYes, params object[] arg)
    {
        Hiden();
    }
}
