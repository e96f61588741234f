/*
 * Builds and drives the legion-creation dialog. Show builds the prefab once, clears the name field
 * and brings the dialog on screen. The Create button checks the typed name and the player's level
 * and money, then asks for confirmation. Only a Yes answer sends the create request, with the name
 * carried through the confirmation dialog's arguments. The Join button hides this dialog, shows
 * the loading panel and asks the server for the joinable legion list, and hiding moves the dialog
 * far off-screen before the base hide.
 */
using UnityEngine;
using static Role;
using Game.Base;

public class GUICreateLegion : GUIBase
{
    private const string RES_PATH               = @"GUILegion/GUICreateLegion";
    private const string GUI_GUILD_CREATE_PANEL = @"";
    private const string GUI_GUILD_CREATE_BUTTON= @"All_Button/Create the Legion _Button";
    private const string GUI_GUILD_JION_BUTTON  = @"All_Button/AddArmy_Button";
    private const string GUI_GUILD_CLOSE        = @"All_Button/Close_Button";
    private const string GUILD_INPUTTEXT        = @"Dats/Import_ArmyName_La";

    GameObject m_cCreateBtn;
    GameObject m_cJionBtn;
    GameObject m_cCloseBtn;
    GameObject m_cInputText;

    GameObject m_cPos;

    UIInput m_cInputLegionName;

    public GUICreateLegion(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Runs only on the first call and returns early afterwards, so each button gets one
    /// GUIComponentEvent and the fields stay bound to the first instance. Show calls it before
    /// touching m_cInputLegionName, which is only assigned here.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_PATH)) as GameObject;
        m_cPos = GameObject.Find("ROOT/Anchor_Center");
        SetParent(m_cPos.transform);

        m_cCreateBtn = m_cGUIObject.transform.Find(GUI_GUILD_CREATE_BUTTON).gameObject;
        m_cJionBtn = m_cGUIObject.transform.Find(GUI_GUILD_JION_BUTTON).gameObject;
        m_cCloseBtn = m_cGUIObject.transform.Find(GUI_GUILD_CLOSE).gameObject;
        m_cInputText = m_cGUIObject.transform.Find(GUILD_INPUTTEXT).gameObject;

        m_cInputLegionName = m_cInputText.GetComponent<UIInput>();

        // Every typed character goes through Validator before UIInput accepts it.
        m_cInputLegionName.validator = Validator;

        GUIComponentEvent cEvent = m_cCreateBtn.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnCreateGuild);
        
        cEvent = m_cJionBtn.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnJionGuild);

        cEvent = m_cCloseBtn.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnClose);
    }

    /// <summary>
    /// Keeps a character only when the label's bitmap font has a glyph for it. Returning '\0' makes
    /// UIInput drop the character, so the name can only hold characters the font can draw.
    /// </summary>
    private char Validator(string currentText, char nextChar)
    {
        bool checkResult = m_cInputLegionName.label.font.bmFont.GetGlyph(nextChar) == null ? false : true;

        if (checkResult == true)
        {
            return nextChar;
        }

        return '\0';
    }

    void OnCreateGuild(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string legionName = m_cInputLegionName.text;
            // The checks run in a fixed order and stop at the first failure: empty name, filtered
            // text, length over 6, level, then money. For example, a 7-character name fails the
            // length check and shows error message 2801 from the error table, so it never reaches
            // the level or money checks.
            if (legionName.Length <= 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("军团名字为空");
                return;
            }

            if (GameLogicManager.CheckFilterTxt(legionName))
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("军团名包含非法字符, 请修改!");
                return;
            }

            if (legionName.Length > 6)
            {
                string showStr = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(2801).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(showStr);
                return;
            }

            int needLvLevel = Singleton<ConfigTableManager>.GetInstance().CreateLegionLv;
            int needMoney   = Singleton<ConfigTableManager>.GetInstance().CreateLegionMoney;

            int  playerLevel = ROLE.GetBaseProperty().Level;
            // Money is truncated to int before the compare. With CreateLegionMoney 1000, a player
            // holding 999 is rejected and one holding exactly 1000 passes, because only needMoney
            // > playerMoney rejects.
            int  playerMoney = (int)(ROLE.GetBaseProperty().MoneyNum);

            if (needLvLevel > playerLevel)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("等级不足，无法创建军团!");
                return;
            }

            if (needMoney > playerMoney)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("金钱不足，无法创建军团!");
                return;
            }
            
            // The name rides along as the dialog argument and comes back as arg[0] in OnPressYes.
            m_cGUIMgr.GetMessage().ShowMessageYesNo("创建军团需要消耗 " + needMoney + " 铜币，是否创建?", OnPressYes, legionName);
        }
    }

    private void OnPressYes(bool isYes, params object[] arg)
    {
        if (isYes)
        {
            string creatLegionName = (string)arg[0];
            // The loading panel is shown before the create request is sent.
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().CreateLegion(creatLegionName);
        }
    }

    void OnJionGuild(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().GetJoinLegionList();
        }
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    public override void Show()
    {
        CreateGUI();
        // The name field is cleared on every Show, so a reopened dialog never keeps an earlier
        // entry.
        m_cInputLegionName.text = string.Empty;
        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Hiden()
    {
        // Hiding parks the dialog at 65535 on every axis before the base hide runs.
        SetLocalPos(Vector3.one * 65535);
        base.Hiden();
    }

    public override void Initialize()
    {

    }
}
