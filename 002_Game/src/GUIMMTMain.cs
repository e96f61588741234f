/*
 * Drives the main panel of the country map. On the first Show it builds the panel from a prefab
 * and wires its five buttons. It hosts two child views under one parent, a city list and a
 * strong-point list, and each switch hides both before showing one. Update runs two countdowns
 * that write to the same label. The opening countdown is in milliseconds and re-enables the
 * other-country and invade buttons when it ends. The revenge countdown is in seconds and sends a
 * PvP confirm request when it ends. Other panels read and write its public fields, such as
 * m_iInvadeTime, m_iShowMonster and the strong-point list.
 */
using UnityEngine;
using Game.Utili;
using System.Collections.Generic;
using Game.Base;

public class GUIMMTMain : GUIBase
{
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIMMT/GUIMasscras";

    private const string GUI_BTN_CLOSE = "Buttons/Quit";
    private const string GUI_BTN_CONFIG = "Buttons/pz";
    private const string GUI_BTN_SELF_COUNTRY = "Buttons/Self";
    private const string GUI_BTN_OTHER_COUNTRY = "Buttons/Other";
    private const string GUI_BTN_REVANGE = "Buttons/Attacker";

    private const string GUI_OTHER_CITY_TIME = "Buttons/Other/Time";

    private const string GUI_PARENT = "Dats";
    private const string GUI_PARENT_Ex = "Dats/Parent";

    private const string GUI_SHOW_COUNTRY = "Display/CountryName";

    /// <summary>
    /// 记录1-5个部队Id 用于从伤兵营回来记录位置出征
    /// </summary>
    public long[] m_iMyArmyID;
    /// <summary>
    /// Values of m_iSwitchToCity: SwitchToCity (1) makes the next city-scene entry show the city
    /// list; HandleEnterCityScene then sets it back to 0.
    /// </summary>
    public enum ESwitchBetweenCityAndMap
    {
        SwitchToCity = 1,
    }
    public int m_iSwitchToCity;
    /// <summary>
    /// Revenge countdown length in whole seconds, measured from m_iInvadeStart. It starts at -1,
    /// which like 0 leaves the countdown off. Any value above zero also makes GUIStrongPointList
    /// refuse to start a battle.
    /// </summary>
    public int m_iInvadeTime = -1;
    /// <summary>
    /// Set to 0 when the config button opens the deploy panel, and to 1 when a strong point is
    /// clicked in GUIStrongPointList.
    /// </summary>
    public int m_iShowMonster = 1;

    GameObject m_cGUIParent;
    GameObject m_cGUIParentEx;

    GameObject m_cobjSelfCountry;
    GameObject m_cobjOtherCountry;
    GameObject m_cobjInvadeList;
    GameObject m_cobjCountryName;

    UISprite m_spriteCountryName;

    GUIMMTCityList m_cGUICityList;
    GUIStrongPointList m_cGUISPList;

    UILabel m_cOtherCityTime;
    /// <summary>
    /// Opening countdown length in milliseconds, counted from m_fStartTime in seconds of game run
    /// time. A value of 0 or below makes Show enable the other-country and invade buttons.
    /// </summary>
    int m_lOtherTime = 0;
    float m_fStartTime = 0.0f;

    //国家 index从1开始
    public int m_iSelCountry;           //从第几国家进来的
    public int m_ciAttackLevel;         //攻打的城池等级
    public bool m_cIsComplete;          //判断此国家是否已完成
    public int m_nSelfPointLv;          //本国家打通了几关

    /// <summary>
    /// Game run time, in seconds, at which the revenge countdown in m_iInvadeTime started.
    /// </summary>
    public float m_iInvadeStart = 0;

    public GUIMMTMain(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_iID = GUI_DEFINE.GUI_PVE_MMT_MAIN;

        m_iMyArmyID = new long[5];
    }

    /// <summary>
    /// Null until CreateGUI has run during the first Show.
    /// </summary>
    public GUIMMTCityList CGUICityList
    {
        get { return m_cGUICityList; }
    }

    /// <summary>
    /// The setter can replace the strong-point view that HidenAllContain, Update and OnClose work
    /// on.
    /// </summary>
    public GUIStrongPointList CGUISPList
    {
        get { return m_cGUISPList; }
        set
        {
            m_cGUISPList = value;
        }
    }

    public int LOtherTime 
    {
        get { return m_lOtherTime; }
        set 
        {
            m_lOtherTime = value;          
        }
    }

    /// <summary>
    /// Reads and writes the same field as FStartTime.
    /// </summary>
    public float FStartTime1
    {
        get { return m_fStartTime; }
        set
        {
            m_fStartTime = value;
        }
    }
    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Both child views exist only after CreateGUI, so this needs Show to have run at least once.
    /// </summary>
    public void HidenAllContain() 
    {
        m_cGUICityList.Hiden();
        m_cGUISPList.Hiden();
    }

    /// <summary>
    /// Order matters here. CreateGUI builds the child views that HidenAllContain and the city-list
    /// Show need. The button state follows the opening countdown: m_lOtherTime 0 enables the
    /// buttons, and 5000 greys them.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        HidenAllContain();
        m_cGUICityList.Show();
        SetOtherCountryButtonState(m_lOtherTime <= 0);

        SetLocalPos(0.0f, 0.0f);
        CheckGuide();
        base.Show();
    }

    public void ShowGUIStrongPointList()
    {
        HidenAllContain();
        m_cGUISPList.Show();
    }

    public void ShowGUIMMTCityList()
    {
        HidenAllContain();
        CGUICityList.Show();
    }

    /// <summary>
    /// Returns early when already hidden. Otherwise it hides both child views and moves the panel
    /// 10000 units off screen on each axis before the base hide.
    /// </summary>
    public override void Hiden()
    {
        if (false == IsShow())
        {
            return;
        }

        HidenAllContain();
        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }

    public override void Destory()
    {

    }

    /// <summary>
    /// Later calls return as soon as m_cGUIObject is set. The first call instantiates the prefab
    /// under the center anchor and caches the buttons and the flag sprite. It sets the flag from
    /// the player's country when the country table has an entry for it. It then creates both child
    /// views under Dats/Parent and attaches a click handler to each button.
    /// </summary>
    void CreateGUI()
    {
        //避免被加载多次
        if (null != m_cGUIObject)
        {
            return;
        }

        //设置UI
        GameObject objParent = GameObject.Find(GUI_ANCHOR);

        //创建gui对象
        GameObject objGUI = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(objGUI) as GameObject;
        SetParent(objParent.transform);

        GameObject objGuiQuit = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject objGuiConfig = m_cGUIObject.transform.Find(GUI_BTN_CONFIG).gameObject;
        m_cobjSelfCountry = m_cGUIObject.transform.Find(GUI_BTN_SELF_COUNTRY).gameObject;
        m_cobjOtherCountry = m_cGUIObject.transform.Find(GUI_BTN_OTHER_COUNTRY).gameObject;
        m_cobjInvadeList = m_cGUIObject.transform.Find(GUI_BTN_REVANGE).gameObject;
        m_cobjCountryName = m_cGUIObject.transform.Find(GUI_SHOW_COUNTRY).gameObject;
        m_spriteCountryName = m_cobjCountryName.GetComponent<UISprite>();

        m_cGUIParent = m_cGUIObject.transform.Find(GUI_PARENT).gameObject;
        m_cGUIParentEx = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_PARENT_Ex);

        m_cOtherCityTime = m_cGUIObject.transform.Find(GUI_OTHER_CITY_TIME).GetComponent<UILabel>();
        // Starts the shared countdown label empty, so no text shows before a countdown runs.
        m_cOtherCityTime.text = string.Empty;

        CountryTable tableInfo = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(Role.ROLE.GetBaseProperty().CountryID);
        if (tableInfo != null)
        {
            m_spriteCountryName.spriteName = tableInfo.Flag;
        }

        m_cGUICityList = new GUIMMTCityList(m_cGUIMgr, m_cGUIParentEx);
        m_cGUISPList = new GUIStrongPointList(m_cGUIMgr, m_cGUIParentEx);
        

        {
            GUIComponentEvent com = objGuiQuit.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnClose);
        }

        {
            GUIComponentEvent com = objGuiConfig.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnConfig);
        }

        {
            GUIComponentEvent com = m_cobjSelfCountry.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnSalfCountry);
        }

        {
            GUIComponentEvent com = m_cobjOtherCountry.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnOtherCountry);
        }

        {
            GUIComponentEvent com = m_cobjInvadeList.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnInvadeList);
        }
    }

    public override bool Update()
    {
        if (m_bShow == false)
        {
            return false;
        }
        // Opening countdown example: m_lOtherTime 5000 with 2 seconds since m_fStartTime gives
        // time 3000, which is formatted into the label. At zero the buttons are enabled again.
        // m_lOtherTime itself is not changed, so that call repeats on every later frame.
        if (m_lOtherTime > 0)
        {
            float currentTime = GameGUIUtility.GameRunTime() - m_fStartTime;
            long time = m_lOtherTime - (long)((currentTime) * 1000);
            if (time <= 0)
            {
                time = 0;
                m_cOtherCityTime.text = string.Empty;
                SetOtherCountryButtonState(true);
            }
            m_cOtherCityTime.text = "开启时间:\n" +GameGUIUtility.UNIXTimeToTimeString(time);
        }
        //复仇
        if (m_iInvadeTime>0)
        {
            float currentTime = GameGUIUtility.GameRunTime() - m_iInvadeStart;
            if (m_iInvadeTime - currentTime <= 0  )
            {
                SendAgent.GetInstance().ReqPvpConfirm();
                m_iInvadeTime = 0;
            }
            m_cOtherCityTime.text ="回复时间:"+ (m_iInvadeTime - (int)currentTime).ToString();
            if (m_iInvadeTime<=0)
            {
                m_cOtherCityTime.text = string.Empty;
            }

        }

        // With no revenge countdown and no running opening countdown, this clears the label on
        // every frame.
        if (m_iInvadeTime<=0 && (long)((GameGUIUtility.GameRunTime() - m_fStartTime) * 1000) >= m_lOtherTime)
        {
            m_cOtherCityTime.text = string.Empty;
        }




        // Both child views are updated even when hidden; only this panel's m_bShow gates the whole
        // call.
        m_cGUICityList.Update();
        m_cGUISPList.Update();
        return base.Update();
    }


    /// <summary>
    /// Close steps back one level. From the strong-point list it returns to a refreshed city list.
    /// Otherwise it hides the panel and returns to the previous scene, or changes area when there
    /// is no previous scene.
    /// </summary>
    private void OnClose(GUI_INPUT_INFO info, object[]arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            if (m_cGUISPList.IsShow())
            {
                ShowGUIMMTCityList();
                m_cGUICityList.Refresh();
            }
            else
            {
                Hiden();
                bool bLast = Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
                if (false == bLast)
                {
                    Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                }
                
            }
        }
    }

    /// <summary>
    /// Opens the deploy panel with m_iShowMonster at 0. It requests the army list and shows the
    /// loading panel until the reply arrives.
    /// </summary>
    private void OnConfig(GUI_INPUT_INFO info, object[] arg) 
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            m_iShowMonster = 0;
            GUIMMTBattleDeploy deployGUI = GameManager.GetInstance().GetGUIMgr().GetGUIMMTBattleDeploy();
            deployGUI.Show();
            SendAgent.GetInstance().ReqGetArmyList();
            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
           
        }
        
    }

    private void OnProcessQuit(bool bYes, object[] obj)
    {
        if (true == bYes)
        {
            Hiden();
        }
    }

    /// <summary>
    /// Switches the view to the player's own country: shows the loading panel, hides the
    /// strong-point list, and points the city list at the own country ID. It then requests that
    /// country's map and restores the own flag.
    /// </summary>
    private void OnSalfCountry(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            m_cGUISPList.Hiden();
            m_cGUICityList.ICurShowCountryID = Role.ROLE.GetBaseProperty().CountryID;
            m_cGUICityList.Show();
            SendAgent.GetInstance().ReqSelfCountryMap();

            CountryTable tableInfo = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(Role.ROLE.GetBaseProperty().CountryID);
            if (tableInfo != null)
            {
                m_spriteCountryName.spriteName = tableInfo.Flag;
            }
        }
    }

    private void OnOtherCountry(GUI_INPUT_INFO info, object[] arg) 
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            // Clears the completion state before the country list opens. The country list receives
            // this panel's flag sprite.
            m_cIsComplete = false;
            m_nSelfPointLv = 0;
            m_cGUIMgr.GetGUIMMTCountryList().m_cspriteCountryName = m_spriteCountryName;
            m_cGUIMgr.GetGUIMMTCountryList().Show();
        }
    }

    private void OnInvadeList(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            m_cGUIMgr.GetGUIMMTLookInvade().Show();
            SendAgent.GetInstance().ReqInvadeList();
        }
    }

    /// <summary>
    /// Enables or greys the other-country and invade buttons together. True gives white with the
    /// collider on; false gives grey with the collider off, so taps on them are ignored.
    /// </summary>
    public void SetOtherCountryButtonState(bool b)
    {
        Debug.Log("SetOtherCountryButtonState " + b);
        GameGUIUtility.SetGameObjectColor(m_cobjOtherCountry, b ? Color.white : Color.grey);
        m_cobjOtherCountry.collider.enabled = b;

        GameGUIUtility.SetGameObjectColor(m_cobjInvadeList, b ? Color.white : Color.grey);
        m_cobjInvadeList.collider.enabled = b;
    }

    public override bool CheckGuide()
    {
        bool bGuide = base.CheckGuide();
        if (bGuide)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }

        return bGuide;
    }

    public float FStartTime
    {
        get { return m_fStartTime; }
        set { m_fStartTime = value; }
    }

    /// <summary>
    /// Copies into the fixed five-slot array from index 0. Array.CopyTo throws if army is null or
    /// has more than five entries. A shorter array leaves the later slots unchanged.
    /// </summary>
    public void SaveArmyList(long[] army)
    {
        army.CopyTo(m_iMyArmyID, 0);
    }
}
