/*
 * Builds and runs a panel with two tab buttons: one for choosing a country to sneak attack and one
 * for revenge. Both tabs share one parent node and each is drawn by its own sub-view,
 * GUISneakAttack or GUIRevenge. Callers fill this object with data from the server: remaining
 * attack count, cities per country, revenge roles and protection time. Show must run before
 * ShowTag, because CreateGUI builds the sub-views, buttons and labels that ShowTag and Update use.
 * Update runs every frame: it toggles the exclamation mark on the revenge tab and counts the
 * protection time down from LProtectTime and FStartTime.
 */
using System;
using System.Collections.Generic;
using CodeTitans.JSon;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUISneakAttackField : GUIBase
{
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUISneakAttackField/GUISneakAttackMain";
    private const string RES_REVANGE = "";
    private const string RES_DEPLOY = "";

    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_HELP = "Buttons/Help";
    private const string GUI_BTN_SNEAK_ATTACK = "Buttons/Tags/Attack";
    private const string GUI_BTN_REVANGE = "Buttons/Tags/Revange";
    private const string GUI_BTN_GANTANHAO = "Buttons/Tags/Revange/GanTanHao";
    private const string GUI_PARENT = "Parent";
    private const string GUI_PROTECT_LABEL_TIME = "Dats/Time";
    private const string GUI_PROTECT_LABEL_INFO = "Dats/Lable";
	private const string GUI_LABEL_NUM = "Dats/Num";

    //help
    private GameObject m_cResHelp;
    private TDEffect m_cHelpEffect;
    private const string GUI_HELP_EFFECT = "GUIHelp/wenhao";

    /// <summary>
    /// Holds one button per tab, indexed by the TAG_SELECT_COUNTRY_SNEAK_ATTACK (0) and TAG_REVENGE
    /// (1) constants; TAG_SNEAK_ATTACK_ROLE has no button of its own.
    /// </summary>
    private GameObject[] m_lstTagBtns = new GameObject[2];
    private GameObject m_cGantanhao;

    private GameObject m_cParent;

    public GUISneakAttack m_cGUISneakAttack;
    public GUIRevenge m_cGUIRevenge;
    
    //TAG
    public const int TAG_SELECT_COUNTRY_SNEAK_ATTACK        = 0;
    public const int TAG_REVENGE                            = 1;
    public const int TAG_SNEAK_ATTACK_ROLE                  = 2;

    private UILabel m_cLabelProtectInfo;
    private UILabel m_cLabelProtectTime;
    private UILabel m_cLabelSneakNum;

    private int m_iSneakNum;
    private int m_iMaxSneakNum;

    private int m_iCountryID;
    private long m_lRoleID;
    private int m_iArmyDeployNum;
    private int m_iFightPoint;
    /// <summary>
    /// Maps country id to city count; SetCountryState also stores the total of all countries under
    /// key 0.
    /// </summary>
    private Dictionary<int, int> m_mapCountryCitys = new Dictionary<int, int>();
    private List<SneakAttackCountryRoleDat> m_lstCountryRoleDats;
    private List<RevengeRoleDat> m_lstRevengeRoles;

    /// <summary>
    /// Protection time remaining when FStartTime was recorded; Update subtracts the run time
    /// elapsed since then, scaled by 1000.
    /// </summary>
    private long m_lProtectTime;

    private float m_fStartTime;
    
    public GUISneakAttackField(GUIManager guiMgr)
        : base(guiMgr)
    {

    }
    /// <summary>
    /// Remaining attack count; ShowTag copies it into the active sub-view, and RefreshTimeAndNum
    /// writes it into the count label.
    /// </summary>
    public int ISneakNum
    {
        get { return m_iSneakNum; }
        set { m_iSneakNum = value; }
    }
    public int IMaxSneakNum
    {
        get { return m_iMaxSneakNum; }
        set { m_iMaxSneakNum = value; }
    }

    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public void HidenAllContain()
    {
        m_cGUISneakAttack.Hiden();
        m_cGUIRevenge.Hiden();
    }

    public override void Show()
    {
		CreateGUI();
		SetLocalPos(0.0f, 0.0f );
        base.Show();
    }
    /// <summary>
    /// Does nothing when already hidden; otherwise clears the selected role to -1 and parks the
    /// panel far off-screen rather than destroying it, so CreateGUI's objects are reused on the
    /// next Show.
    /// </summary>
    public override void Hiden()
    {
        if (!IsShow())
        {
            return;
        }

        m_lRoleID = -1;
		SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }

    /// <summary>
    /// Releases only the help effect; once it is null, Update stops driving it.
    /// </summary>
    public override void Destory()
    {
        if (m_cHelpEffect != null)
        {
            m_cHelpEffect.Destory();
            m_cHelpEffect = null;
        }
    }

    public void Refresh()
    {

    }

    /// <summary>
    /// 索引tagBtn
    /// </summary>
    /// <param name="index">Index.</param>
    private void SelectTag(int index)
    {
        for (int i = 0; i < m_lstTagBtns.Length; i++)
        {
            GameObject btn = m_lstTagBtns[i];
            if (index == i)
            {
                GameGUIUtility.SetTagState(btn, true);
            }
            else
            {
                GameGUIUtility.SetTagState(btn, false);
            }
        }
    }

    /// <summary>
    /// Runs only on the first Show, because m_cGUIObject stays set afterwards; every node is found
    /// by its path under the prefab, so renaming a node in the prefab breaks the matching Find
    /// here.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject root = GameObject.Find(GUI_ANCHOR);
        UnityEngine.Object prefab = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
        SetParent(root.transform);

        GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject helpBtn = m_cGUIObject.transform.Find(GUI_BTN_HELP).gameObject;

        m_lstTagBtns[(int)TAG_SELECT_COUNTRY_SNEAK_ATTACK] = m_cGUIObject.transform.Find(GUI_BTN_SNEAK_ATTACK).gameObject;
        m_lstTagBtns[(int)TAG_REVENGE] = m_cGUIObject.transform.Find(GUI_BTN_REVANGE).gameObject;
        m_cGantanhao = m_cGUIObject.transform.Find(GUI_BTN_GANTANHAO).gameObject;

        m_cParent = m_cGUIObject.transform.Find(GUI_PARENT).gameObject;
        m_cLabelProtectTime = m_cGUIObject.transform.Find(GUI_PROTECT_LABEL_TIME).GetComponent<UILabel>();
        m_cLabelProtectInfo = m_cGUIObject.transform.Find(GUI_PROTECT_LABEL_INFO).GetComponent<UILabel>();
		m_cLabelSneakNum = m_cGUIObject.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
		m_cLabelSneakNum.text = string.Empty;
        //help
        m_cResHelp = Resources.Load(GUI_HELP_EFFECT) as GameObject;
        m_cHelpEffect = new TDEffect(helpBtn.transform, m_cResHelp.GetComponent<UIAtlas>());
        m_cHelpEffect.SetLocalPos(new Vector3(0, 20.0f, -10.0f));
        m_cHelpEffect.PlayAnimation("idle", TDAnimationMode.Loop, 0.5f);
        // Both sub-views are handed the shared parent node and this panel, so they can read the
        // data stored here.
        m_cGUISneakAttack = new GUISneakAttack(m_cGUIMgr, m_cParent, this);
        m_cGUIRevenge = new GUIRevenge(m_cGUIMgr, m_cParent, this);
        GUIComponentEvent compEnet = closeBtn.AddComponent<GUIComponentEvent>();
        compEnet.AddIntputDelegate(OnClose);

        compEnet = helpBtn.AddComponent<GUIComponentEvent>();
        compEnet.AddIntputDelegate(OnHelp);

        compEnet = m_lstTagBtns[(int)TAG_SELECT_COUNTRY_SNEAK_ATTACK].AddComponent<GUIComponentEvent>();
        compEnet.AddIntputDelegate(OnSneakAttack);

        compEnet = m_lstTagBtns[(int)TAG_REVENGE].AddComponent<GUIComponentEvent>();
        compEnet.AddIntputDelegate(OnRevange);
    }

    public void Update()
    {
        // The exclamation mark on the revenge tab shows only while RevengeRoles holds at least one
        // entry; a null list hides it.
        if (m_cGantanhao != null)
        {
            if (m_lstRevengeRoles != null && m_lstRevengeRoles.Count > 0)
            {
                m_cGantanhao.SetActiveRecursively(true);
            }
            else
            {
                m_cGantanhao.SetActiveRecursively(false);
            }
        }
        if (m_cHelpEffect != null && m_cHelpEffect.IsPlay())
        {
            m_cHelpEffect.Update();
        }

        // Example: LProtectTime 90000, FStartTime 10, GameRunTime 40 gives 90000 - (40 - 10) *
        // 1000 = 60000, which is above zero, so both protection labels show the formatted 60000;
        // at zero or below both labels are hidden.
        if (IsShow())
        {
            float startTime = m_cGUIMgr.GetGUISneakAttackField().FStartTime;
            long protectTime = m_cGUIMgr.GetGUISneakAttackField().LProtectTime - (long)((GameGUIUtility.GameRunTime() - startTime) * 1000);

            if (protectTime > 0)
            {
                m_cLabelProtectInfo.gameObject.active = true;
                m_cLabelProtectTime.gameObject.active = true;
                m_cLabelProtectTime.text = GameGUIUtility.UNIXTimeToTimeString(protectTime);
                if (protectTime < 0)
                {
                    m_cGUIMgr.GetGUISneakAttackField().LProtectTime = 0;
                }
            }
            else
            {
                m_cLabelProtectInfo.gameObject.active = false;
                m_cLabelProtectTime.gameObject.active = false;
            }
        }
    }

    /// <summary>
    /// The role tab highlights the sneak attack button, because only two tab buttons exist. Every
    /// content view is hidden before the chosen one is shown.
    /// </summary>
    public void ShowTag(int tag)
    {
        if (tag == TAG_SNEAK_ATTACK_ROLE)
        {
            SelectTag((int)TAG_SELECT_COUNTRY_SNEAK_ATTACK);
        }
        else
        {
            SelectTag(tag);
        }
        HidenAllContain();
        switch (tag)
        {
            // Asks the server for the city state of every country, then shows the sneak view with
            // the current count under the shared parent at its origin and runs its guide check.
            case TAG_SELECT_COUNTRY_SNEAK_ATTACK:
                {
                    SendAgent.GetInstance().ReqSneakGetAllCountryCityState();
                    m_cGUISneakAttack.ISneakNum = m_iSneakNum;
                    m_cGUISneakAttack.Show();
                    m_cGUISneakAttack.SetParent(m_cParent.transform);
                    m_cGUISneakAttack.SetLocalPos(0.0f, 0.0f);
                    m_cGUISneakAttack.CheckGuide();
                }
                break;

            case TAG_REVENGE:
                {
                    // Asks the server for the revenge candidates; the reply presumably fills
                    // RevengeRoles, which also drives the exclamation mark in Update.
                    SendAgent.GetInstance().SneakAttackCanRevengeRoles();
                }
                m_cGUIRevenge.ISneakNum = m_iSneakNum;
                m_cGUIRevenge.Show();
                break;
            case TAG_SNEAK_ATTACK_ROLE:
                {
                    // Shows the sneak view again without a new request and without passing the
                    // count; the reward panel uses this tag when it returns here.
                    m_cGUISneakAttack.Show();
                }
                break;
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }
        else
        {
            Hiden();
        }
    }

    /// <summary>
    /// 帮助
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnHelp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }
        else
        {
            GUIHelp gui = GameManager.GetInstance().GetGUIMgr().GetGUIHelp();
            gui.StrResPath = "GUIHelp/Help_TouXi";
            gui.Show();
        }
    }

    /// <summary>
    /// 偷袭
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnSneakAttack(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }
        else
        {
            ShowTag(TAG_SELECT_COUNTRY_SNEAK_ATTACK);
        }
    }

    /// <summary>
    /// 点击复仇按钮
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnRevange(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }
        else
        {
            ShowTag(TAG_REVENGE);
        }
    }

    /// <summary>
    /// Stores the list reference as given; CountryRoleDats reads and writes the same field.
    /// </summary>
    public void SetCountryRolsFields(List<SneakAttackCountryRoleDat> dats)
    {
        m_lstCountryRoleDats = dats;
    }

    #region property
    public long RoleID
    {
        get { return m_lRoleID; }
        set { m_lRoleID = value; }
    }

    public float FStartTime
    {
        get { return m_fStartTime; }
        set { m_fStartTime = value; }
    }

    public int CountryID
    {
        get { return m_iCountryID; }
        set { m_iCountryID = value; }
    }

    /// <summary>
    /// 国家角色列表
    /// </summary>
    public List<SneakAttackCountryRoleDat> CountryRoleDats
    {
        get { return m_lstCountryRoleDats; }
        set { m_lstCountryRoleDats = value; }
    }

    /// <summary>
    /// 出征城市的驻军
    /// </summary>
    public int ArmyDeployNum
    {
        get { return m_iArmyDeployNum; }
        set { m_iArmyDeployNum = value; }
    }

    /// <summary>
    /// 记录所有国家的城市
    /// </summary>
    public Dictionary<int, int> CountryCitys
    {
        get { return m_mapCountryCitys; }
    }

    /// <summary>
    /// 国家保护时间
    /// </summary>
    public long LProtectTime
    {
        get { return m_lProtectTime; }
        set { m_lProtectTime = value; }
    }

    /// <summary>
    /// 战力
    /// </summary>
    public int IFightPoint
    {
        get { return m_iFightPoint; }
        set { m_iFightPoint = value; }
    }
    #endregion

    /// <summary>
    /// Pairs country[i] with countryCitys[i], so countryCitys must be at least as long as country.
    /// Example: country {3, 5} and cities {4, 6} give {3:4, 5:6, 0:10}. Dictionary.Add throws on a
    /// repeated country id, or on a country id of 0, since 0 is added last for the total.
    /// </summary>
    public void SetCountryState(int[] country, int[] countryCitys)
    {
        m_mapCountryCitys.Clear();

        int count = 0;

        for (int i = 0; i < country.Length; i++)
        {
            count += countryCitys[i];
            m_mapCountryCitys.Add(country[i], countryCitys[i]);
        }

        m_mapCountryCitys.Add(0, count);
    }

    /// <summary>
    /// Does nothing while hidden. Otherwise it repeats Update's protection countdown once and also
    /// writes the remaining attack count into the label, which CreateGUI left empty.
    /// </summary>
    public void RefreshTimeAndNum()
    {
        if (!m_bShow)
        {
            return;
        }

        float startTime = m_cGUIMgr.GetGUISneakAttackField().FStartTime;
        long protectTime = m_cGUIMgr.GetGUISneakAttackField().LProtectTime - (long)((GameGUIUtility.GameRunTime() - startTime) * 1000);

        if (protectTime > 0)
        {
            m_cLabelProtectInfo.gameObject.active = true;
            m_cLabelProtectTime.gameObject.active = true;
            m_cLabelProtectTime.text = GameGUIUtility.UNIXTimeToTimeString(protectTime);
            if(protectTime<0){
                m_cGUIMgr.GetGUISneakAttackField().LProtectTime = 0;
            }
        }
        else
        {
            m_cLabelProtectInfo.gameObject.active = false;
            m_cLabelProtectTime.gameObject.active = false;
        }
		m_cLabelSneakNum.text = "今日偷袭剩余次数: " + m_iSneakNum;
    }

    public List<RevengeRoleDat> RevengeRoles
    {
        get { return m_lstRevengeRoles; }
        set { m_lstRevengeRoles = value; }
    }
}

/// <summary>
/// Data for one role that can be revenged: its name, ids, level and fight power, and the wood,
/// iron, food and money figures shown for it.
/// </summary>
public class RevengeRoleDat
{
    public string RoleName;
    public long PvpID;
    public long RoleID;
    public long Time;
    public int Level;

    public long Wood;
    public long Iron;
    public long Food;
    public long Money;
    public int FightPoint;
}
