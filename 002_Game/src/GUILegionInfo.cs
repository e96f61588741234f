/*
 * Shows the player's legion summary (name, leader, country, battle value, level, member count and
 * an editable notice) with dismiss, quit, mobilize and legion-list buttons. Show builds the prefab
 * once through CreateGUI, which also creates the mobilize-ready and ranking-list sub-windows and
 * wires the button handlers. Refresh then fills the labels from the Legion singleton and enables
 * buttons by the player's office value. Dismiss and quit each go through a yes/no dialog before
 * sending a request. Mobilize hands off to the city selector, whose callback opens the
 * mobilize-ready window for the chosen city.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;

/// <summary>
/// 军团总览界面
/// </summary>
public class GUILegionInfo : GUIBase
{
    /// <summary>
    /// Resource path of the main prefab, loaded with Resources.Load. The remaining constants are
    /// child paths searched under the instantiated root with Transform.Find, so renaming a node in
    /// the prefab makes the matching Find return null and CreateGUI throw.
    /// </summary>
    private const string RES_MAIN = "GUILegion/LegionInfo";
    private const string GUI_LABEL_LEGION_NAME = "Dats/LegionName";
    private const string GUI_LABEL_LEGION_LEADER = "Dats/LegionLeaderName";
    private const string GUI_LABEL_LEGION_COUNTRY = "Dats/CountryName";
    private const string GUI_LABEL_LEGION_BATTLE_VALUE = "Dats/LegionBattleValue";
    private const string GUI_LABEL_LEGION_LEVEL = "Dats/LegionLevel";
    private const string GUI_LABEL_LEGION_MEMBER = "Dats/LegionMemberNum";
    private const string GUI_INPUT_LEGION_NOTICE = "Dats/Notice";
    private const string GUI_BTN_LEGION_DISMISS = "Buttons/Dismiss";
    private const string GUI_BTN_LEGION_QUIT = "Buttons/QuitLegion";
    private const string GUI_BTN_LEGION_MOBILIZE = "Buttons/Mobilize";
    private const string GUI_BTN_LEGION_LIST = "Buttons/LegionList";

    #region Member Vars

    private UILabel m_cLabelLegionName = null;
    private UILabel m_cLabelLegionLeader = null;
    private UILabel m_cLabelLegionCountry = null;
    private UILabel m_cLabelBattleValue = null;
    private UILabel m_cLabelLegionLevel = null;
    private UILabel m_cLabelLegionMember = null;
    private UIInput m_cInputLegionNotice = null;
    private GameObject m_cDismissBtn = null;
    private GameObject m_cQuitBtn = null;
    private GameObject m_cMobilizeBtn = null;
    private GameObject m_cLegionListBtn = null;
    /// <summary>
    /// Both sub-windows are created only inside CreateGUI, so these fields and their properties
    /// stay null until Show has run at least once.
    /// </summary>
    private GUILegionMobilizeReady m_cGUILegionMobilizeReady = null;
    private GUIRankingLegionList m_cGUIRankingLegionList = null;
    #endregion

    #region Property
    public GUILegionMobilizeReady GUILegionMobilizeReady
    {
        get { return m_cGUILegionMobilizeReady; }
        set { m_cGUILegionMobilizeReady = value; }
    }

    public GUIRankingLegionList GUIRankingLegionList
    {
        get { return m_cGUIRankingLegionList; }
        set { m_cGUIRankingLegionList = value; }
    }
    #endregion

    #region Functions
    public GUILegionInfo(GUIManager guiMgr)
        : base(guiMgr)
    {

    }

    public override void Initialize()
    {

    }

    /// <summary>
    /// 创建GUI
    /// </summary>
    private void CreateGUI()
    {
        // The GUI object doubles as a created flag. A second Show returns here, so the
        // sub-windows, prefab instance and button handlers are made only once and no handler is
        // attached twice.
        if (null != m_cGUIObject)
        {
            return;
        }

        m_cGUILegionMobilizeReady = new GUILegionMobilizeReady(m_cGUIMgr);
        m_cGUIRankingLegionList = new GUIRankingLegionList(m_cGUIMgr);

        // Needs a scene object at ROOT/Anchor_Center; if none exists, cRootCenter is null and
        // reading its transform in the next lines throws.
        GameObject cRootCenter = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(cRootCenter.transform);

        m_cLabelLegionName = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_NAME).GetComponent<UILabel>();
        m_cLabelLegionLeader = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_LEADER).GetComponent<UILabel>();
        m_cLabelLegionCountry = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_COUNTRY).GetComponent<UILabel>();
        m_cLabelBattleValue = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_BATTLE_VALUE).GetComponent<UILabel>();
        m_cLabelLegionLevel = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_LEVEL).GetComponent<UILabel>();
        m_cLabelLegionMember = m_cGUIObject.transform.Find(GUI_LABEL_LEGION_MEMBER).GetComponent<UILabel>();
        m_cInputLegionNotice = m_cGUIObject.transform.Find(GUI_INPUT_LEGION_NOTICE).GetComponent<UIInput>();
        m_cDismissBtn = m_cGUIObject.transform.Find(GUI_BTN_LEGION_DISMISS).gameObject;
        m_cQuitBtn = m_cGUIObject.transform.Find(GUI_BTN_LEGION_QUIT).gameObject;
        m_cMobilizeBtn = m_cGUIObject.transform.Find(GUI_BTN_LEGION_MOBILIZE).gameObject;
        m_cLegionListBtn = m_cGUIObject.transform.Find(GUI_BTN_LEGION_LIST).gameObject;

        // Labels start blank so no prefab placeholder text shows before Refresh supplies legion
        // data; the notice input gets a prompt through defaultText instead.
        m_cLabelLegionName.text = String.Empty;
        m_cLabelLegionLeader.text = String.Empty;
        m_cLabelLegionCountry.text = String.Empty;
        m_cLabelBattleValue.text = String.Empty;
        m_cLabelLegionLevel.text = String.Empty;
        m_cLabelLegionMember.text = String.Empty;
        m_cInputLegionNotice.defaultText = "请输入军团公告";

        // Each button gets its own GUIComponentEvent with a single delegate; every handler filters
        // for CLICK itself and ignores other input types.
        GUIComponentEvent evt = m_cDismissBtn.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnDismiss);
        evt = m_cQuitBtn.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnQuit);
        evt = m_cMobilizeBtn.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnMobilize);
        evt = m_cLegionListBtn.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnLegionList);
        // Submitting the notice field runs OnNoticeSubmit, which filters the text and sends it to
        // the server.
        m_cInputLegionNotice.onSubmit = OnNoticeSubmit;
    }

    /// <summary>
    /// Writes every label field that CreateGUI assigns, so it only works after the first Show; Show
    /// here does not call it, so callers must. Data comes from the Legion singleton and the
    /// player's base property.
    /// </summary>
    public override void Refresh()
    {
        long legionID = Role.ROLE.GetBaseProperty().LegionID;
        Legion legion = Game.Base.Singleton<Legion>.GetInstance();

        m_cLabelLegionName.text = legion.Name;
        m_cLabelLegionLeader.text = legion.LeaderName;
        m_cLabelLegionCountry.text = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(legion.Country).Name;
        m_cLabelBattleValue.text = legion.BattleValue.ToString();
        m_cLabelLegionLevel.text = legion.Level.ToString();
        // Member count is shown as current/max; for example, 12 and 30 give "12/30".
        m_cLabelLegionMember.text = legion.CurrentMemberNum + "/" + legion.MaxMemberNum;
        // The stored notice passes through the same ReplaceFilterTxt filter that OnNoticeSubmit
        // applies before sending.
        m_cInputLegionNotice.text = GameLogicManager.ReplaceFilterTxt(legion.Annoucment);

        // Office value 2 gets dismiss but not quit, and every other value gets quit but not
        // dismiss, so exactly one of the two buttons is enabled.
        int playerOffice = Role.ROLE.GetBaseProperty().LegionOfficePosition;
        if (playerOffice == 2)
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cQuitBtn, false);
            GameGUIUtility.SetRedImageButtonEnable(m_cDismissBtn, true);
        }
        else
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cQuitBtn, true);
            GameGUIUtility.SetRedImageButtonEnable(m_cDismissBtn, false);
        }

        // Mobilize needs office value 1 or above; for example, 0 disables it, while 1 or 2 enable
        // it.
        if (playerOffice < 1)
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cMobilizeBtn, false);
        }
        else
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cMobilizeBtn, true);
        }

        base.Refresh();
    }

    public override void Show()
    {
        CreateGUI();
        base.Show();
    }

    public override void Hiden()
    {
        // Hiding moves the root to local (10000, 10000, 10000), off screen, instead of destroying
        // it, so the widgets and handlers built by CreateGUI survive for the next Show.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    private void OnNoticeSubmit(string inputString)
    {
        // The filtered text both replaces what the player typed and is what gets sent, so the
        // field shows exactly the notice that was submitted.
        inputString = GameLogicManager.ReplaceFilterTxt(inputString);
        m_cInputLegionNotice.text = inputString;
        Game.Base.Singleton<SendAgent>.GetInstance().ChangeNotice(inputString);
    }

    private void OnDismiss(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The dialog defers the request: OnPressMessageYesNo sends the dissolution only when
            // the answer is yes.
            m_cGUIMgr.GetMessage().ShowMessageYesNo("确定要解散军团么？", OnPressMessageYesNo, null);
        }
    }

    private void OnPressMessageYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // The legion ID is read from the Legion singleton when the player confirms, not when
            // the dialog opens.
            Game.Base.Singleton<SendAgent>.GetInstance().DissolutionLegion(Game.Base.Singleton<Legion>.GetInstance().ID);
        }
    }

    private void OnQuit(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // As with dismiss, the quit request is sent only from OnQuitLegion after a yes answer.
            m_cGUIMgr.GetMessage().ShowMessageYesNo("确定退出军团?", OnQuitLegion, null);
        }
    }

    private void OnQuitLegion(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Game.Base.Singleton<SendAgent>.GetInstance().QuitLegion();
        }
    }

    private void OnMobilize(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Cap check: with 3 or more existing mobilize entries, the text of error table entry
            // 2829 is shown and the method returns. For example, 2 entries pass and 3 stop here.
            int legionMobilizeCount = Game.Base.Singleton<Legion>.GetInstance().LstLegionMobilizes.Count;
            if (legionMobilizeCount >= 3)
            {
                string strErrorTable = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(2829).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(strErrorTable);
                return;
            }

            // Collects the city of every existing mobilize entry; the list is handed to the
            // selector as LstCantSelectCity.
            List<int> lstCantSelectCity = new List<int>();
            foreach (LegionMobilize legionMobilize in Game.Base.Singleton<Legion>.GetInstance().LstLegionMobilizes)
            {
                lstCantSelectCity.Add(legionMobilize.m_nCityID);
            }

            // The legion window is hidden before the selector is shown. The callback, exclusion
            // list and conditions are assigned after the selector's Show call.
            m_cGUIMgr.GetGUILegion().Hiden();
            m_cGUIMgr.GetCitySelect().Show();
            m_cGUIMgr.GetCitySelect().OnSelectCity = OnSelectCityDelegate;
            m_cGUIMgr.GetCitySelect().LstCantSelectCity = lstCantSelectCity;
            // Only enemy cities that can be reached can be chosen as campaign targets.
            m_cGUIMgr.GetCitySelect().SetCondition(new[] { (int)GUICitySelect.CONDITION_IS_CAN_MOVE, (int)GUICitySelect.CONDITION_IS_ENEMY });
        }
    }

    private void OnLegionList(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILegion().Hiden();
            m_cGUIRankingLegionList.Show();
            // The ranking window is shown first and the server request for its data is sent
            // afterwards.
            Game.Base.Singleton<SendAgent>.GetInstance().GetRankingLegionList();
        }
    }

    /// <summary>
    /// Callback given to the city selector in OnMobilize, with the chosen city ID. ICityID is
    /// assigned before Refresh, so the refresh runs with the newly chosen city and not a previous
    /// one.
    /// </summary>
    private void OnSelectCityDelegate(int id)
    {
        m_cGUIMgr.GetGUILegion().Hiden();
        m_cGUILegionMobilizeReady.Show();
        m_cGUILegionMobilizeReady.ICityID = id;
        m_cGUILegionMobilizeReady.Refresh();
    }
    #endregion
}
