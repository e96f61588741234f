/*
 * Builds and drives a panel that shows one role's profile: name, level, country, court office,
 * military rank, guild, signature, avatar and two progress values. Show instantiates the prefab on
 * its first call under the centre anchor, caches its labels, and wires the add-friend, send-mail
 * and close buttons and the signature input's submit. SetRoleInfo reads those cached labels, so it
 * must run after Show has built the prefab. It fills them from a PlayerInfo and stores the role ID
 * and name that the button handlers later send. When the shown role is the local role, the mail
 * and friend buttons are hidden and an account label is shown in their place.
 */
using UnityEngine;
using Game.Base;

public class GUIReadPlayerInfo : GUIBase
{
    //资源路径
    private const string GUI_RES_PATH = "GUIReadPlayInfo/Player_information";

    //玩家名字
    private const string GUI_LABEL_NAME = "Dats/PlayerName_la";
    //国家职位
    private const string GUI_LABEL_COUNTRYPOSTION = "Dats/Zhiwei_la";
    //爵位
    private const string GUI_LABEL_EARL = "Display/BoJue_la";
    //军衔
    private const string GUI_LABEL_MILITARYRANK = "Dats/Junxian_la";
    //国家
    private const string GUI_LABEL_COUNTRY = "Dats/Guojia_la";
    //玩家等级
    private const string GUI_LABEL_LEVEL = "Dats/Lv_la";
    //头像
    private const string GUI_SPRITE_HEADIMG = "Dats/Icon";
    //发邮件
    private const string GUI_BTN_SENDEMAIL = "All_Button/SendEmial_Button";
    //加好友
    private const string GUI_BTN_ADDFRIEND = "All_Button/AddFriend_Button";
    //注册
    private const string GUI_BTN_REGIST = "All_Button/Regist_Button";
    //临时账号显示
    private const string GUI_LABEL_SHOWID = "AccountNumber/info_label";
    //工会
    private const string GUI_LABEL_LEGION = "Dats/Banghui_la";
    //签名
    private const string GUI_LABEL_NOTICE = "Dats/Notice";
    //关闭
    private const string GUI_BTN_CLOSE = "All_Button/Close_Button";

    //Anchor
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";

    //建筑值
    private const string GUI_LABEL_BUILDING_VALUE = "Dats/Shengwang";
    //服务器值
    private const string GUI_LABEL_SERVER_VALUE = "Dats/JunxianValue_la";
    //图集
    private const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";
    //女头图集
    private const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";


    //玩家角色名字标签游戏对象
    private GameObject m_cNameobj;
    //玩家角色等级标签游戏对象
    private GameObject m_cLeveObj;
    //玩家国家职位标签游戏对象
    private GameObject m_cCountryPosObj;
    //玩家爵位标签游戏对象
    private GameObject m_cEarlObj;
    //玩家军衔标签游戏对象
    private GameObject m_cMilitarRankObj;
    //玩家国家标签游戏对象
    private GameObject m_cCountryObj;
    //玩家角色头像标签游戏对象
    private GameObject m_cHeadImgObj;
    //添加好友按钮
    private GameObject m_cAddFreind;
    //发送邮件按钮
    private GameObject m_cSendEmail;
    //临时ID
    private GameObject m_cIDLabel;
    //军团游戏对象
    private GameObject m_cLegionObj;
    //签名
    private GameObject m_cSignaureObj;
    //关闭游戏对象
    private GameObject m_cCloseObj;
    //建筑值
    private GameObject m_cBuildingvalueObj;
    //服务器值
    private GameObject m_cServerValue;



    /// <summary>
    /// UI components taken from the objects above in Show; every one stays null until Show has run
    /// once.
    /// </summary>
    private UILabel m_cNameLabel;
    private UILabel m_cLevelLabel;

    private UILabel m_cCountryPosLabel;

    private UILabel m_cEarlLabel;

    private UILabel m_cMilitarRankLabel;

    private UILabel m_cCountryLabel;
    //玩家角色头像
    private UISprite m_cHeadImgSp;
    //军团
    private UILabel m_cLegionLabel;
    //签名
    private UILabel m_cSignaureLabel;
    //建筑值
    private UILabel m_cBuildingValueLabel;
    //服务器值
    private UILabel m_cServerValueLabel;
    //签名
    private UIInput m_cSignaureInput;


    //玩家名字
    string playerName = string.Empty;
    //玩家ID
    long playerID;
    //签名文字
    string signauretext = string.Empty;

    bool m_bUpdateLoginSession;

    //当前需要显示的RoleID
    long m_lCurShowRoleID;
    /// <summary>
    /// Show assigns the same layer again when it builds the prefab.
    /// </summary>
    public GUIReadPlayerInfo(GUIManager guiMgr) : base(guiMgr) {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Reapplies the self-or-other button layout from m_lCurShowRoleID, which is stored by
    /// SetRoleInfo and is 0 until then, against the local role's ID.
    /// </summary>
    public override void Refresh()
    {
        //如果自己ID是当前显示的Role ID
        if (m_lCurShowRoleID == Role.ROLE.GetBaseProperty().ID)
        {
            m_cSendEmail.SetActiveRecursively(false);
            m_cAddFreind.SetActiveRecursively(false);

            m_cIDLabel.SetActiveRecursively(true);
            UILabel label = m_cIDLabel.GetComponent<UILabel>();
            // On every platform except Android_TaiWan the account label is made active but given
            // empty text.
            if (Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != PlatformManager.PlatformType.Android_TaiWan)
            {
                label.text = string.Empty;
            }
            else
            {
                // A null or empty account string falls back to the numeric GID, labelled as a
                // temporary ID.
                if (GameGlobal.m_strUserAccount == null || GameGlobal.m_strUserAccount.Length <= 0)
                {
                    label.text = "临时ID: " + GameGlobal.m_lUserGID.ToString();
                }
                else
                {
                    label.text = "账号ID: " + GameGlobal.m_strUserAccount;
                }
            }
        }
        else
        {
            m_cIDLabel.SetActiveRecursively(false);
            m_cAddFreind.SetActiveRecursively(true);
            m_cSendEmail.SetActiveRecursively(true);
        }

        base.Refresh();
    }

    /// <summary>
    /// 设置角色信息
    /// </summary>
    /// <param name="playerInfo"></param>
    public void SetRoleInfo(PlayerInfo playerInfo)
    {
        // Both IDs receive the same value: m_lCurShowRoleID drives the self check below and in
        // Refresh, and playerID is what OnAddFriend sends.
        m_lCurShowRoleID = playerInfo.m_nRoleID;
        playerID = playerInfo.m_nRoleID;

        // Puts placeholder text into the country, rank, office, guild and server-value labels
        // before they are filled below.
        ClearLabelText();

        m_cNameLabel.text = playerInfo.m_strPlayerName;
        // Concatenating with an empty string turns the int level into label text.
        m_cLevelLabel.text = string.Empty + playerInfo.m_nPlayerLevel;

        // The country row is used without a null check, so an unknown country ID fails here.
        string countryName = Singleton<CountryTableManager>.GetInstance().GetCountry(playerInfo.m_nCountryID).Name;

        RoleLevelExTable roleLevelInfo = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(playerInfo.m_nPlayerLevel);

        //前一个等级建筑值
        int uplVel = 0;

        // The level table's BuildValue is handled as a cumulative threshold, and progress is
        // measured from the previous level's threshold, which is taken as 0 at level 1. Example:
        // level 3 needs 500, level 2 needs 300, and the player has 420. This gives 420−300=120
        // against 500−300=200, shown as "(120/200)".
        if (roleLevelInfo.Level > 1)
        {
            uplVel = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable((roleLevelInfo.Level - 1)).BuildValue;
        }

        //建筑值进度
        int curValue = playerInfo.m_nBuildingValue - ((roleLevelInfo.Level > 1)? uplVel :0);
        // A building value below the previous threshold is clamped to 0 rather than shown
        // negative.
        if (curValue < 0)
        {
            curValue = 0;
        }

        //建筑值
        int dowmValue =  roleLevelInfo.BuildValue - ((roleLevelInfo.Level > 1)?uplVel :0);
        //显示建筑值
        m_cBuildingValueLabel.text = "(" + curValue + "/" + dowmValue + ")";


        //当前军衔
        HonourTable cur = Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(playerInfo.m_nServiceValue);
        //下一级别军衔
        HonourTable down = Singleton<HonourTableManager>.GetInstance().GetDownHonour(playerInfo.m_nServiceValue);
        //服务器值进度
        int curvalue = playerInfo.m_nServiceValue ;
        //服务器值
        int downvalue = down.BattleValue;
        //显示服务器值
        m_cServerValueLabel.text = "(" + curvalue + "/" + downvalue + ")";



        // The rank text comes from the honour row for the current service value. The server-value
        // label above shows the raw service value against the next rank's BattleValue, with no
        // subtraction of earlier thresholds. Example: 150 with a next BattleValue of 300 shows
        // "(150/300)".
        m_cMilitarRankLabel.text = cur.Military;
        m_cCountryLabel.text = countryName;

        // Maps the numeric office code to its title text.
        string countryPosionos = GetCountryPos(playerInfo.m_nCountryOffice);

        // Kept so OnSendEmail can address a reply to this player.
        playerName = playerInfo.m_strPlayerName;
        m_cCountryPosLabel.text = countryPosionos;

        // The signature is passed through the text filter before display. Submitting an edit in
        // this input calls SendSignature.
        m_cSignaureInput.text = GameLogicManager.ReplaceFilterTxt(playerInfo.m_strSignNature);

        // The avatar is chosen by position in the atlas sprite list, so m_nSpriteIndex must lie
        // within that list's bounds.
        m_cHeadImgSp.spriteName = m_cHeadImgSp.atlas.spriteList[playerInfo.m_nSpriteIndex].name;

        m_cLegionLabel.text = playerInfo.m_strLegionName;

        // Same visibility toggle as in Refresh, so the layout is right straight after the data is
        // set.
        if (m_lCurShowRoleID == Role.ROLE.GetBaseProperty().ID)
        {
            m_cSendEmail.SetActiveRecursively(false);
            m_cAddFreind.SetActiveRecursively(false);

            m_cIDLabel.SetActiveRecursively(true);
            UILabel label = m_cIDLabel.GetComponent<UILabel>();
            if (Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != PlatformManager.PlatformType.Android_TaiWan)
            {
                label.text = string.Empty;
            }
            else
            {
                if (GameGlobal.m_strUserAccount == null || GameGlobal.m_strUserAccount.Length <= 0)
                {
                    label.text = "临时ID: " + GameGlobal.m_lUserGID.ToString();
                }
                else
                {
                    label.text = "账号ID: " + GameGlobal.m_strUserAccount;
                }
            }
        }
        else
        {
            m_cIDLabel.SetActiveRecursively(false);
            m_cAddFreind.SetActiveRecursively(true);
            m_cSendEmail.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// 清空标签
    /// </summary>
    private void ClearLabelText()
    {
        // Placeholder "无" shows a missing value; the server value resets to "0/0".
        m_cCountryLabel.text = "无";
        m_cMilitarRankLabel.text = "无";
        m_cCountryPosLabel.text = "无";
        m_cLegionLabel.text = "无";
        m_cServerValueLabel.text = "0/0";
    }
    /// <summary>
    /// 得到国家的职位
    /// </summary>
    /// <returns></returns>
    private string GetCountryPos(int index)
    {
        // Office codes 0 to 3 each return one of four titles. Every other value, including
        // negatives, returns the "无" placeholder.
        string pos = "无";
        switch(index)
        {
            case 0:
                {
                    pos = "国王";
                    return pos;
                }
            case 1:
                {
                    pos = "太师";
                    return pos;
                }
            case 2:
                {
                    pos = "太傅";
                    return pos;
                }
            case 3:
                {
                    pos = "太保";
                    return pos;
                }
            default:
                break;
        }
        return pos;
    }
    /// <summary>
    /// 设置头像
    /// </summary>
    /// <param name="roleType"></param>
    private void SetIcon( int roleType,int sex)
    {
    }
    /// <summary>
    /// Nothing is prepared here; all setup happens on the first Show.
    /// </summary>
    public override void Initialize()
    {
    }
    /// <summary>
    /// 发送邮件
    /// </summary>
    private void OnSendEmail(GUI_INPUT_INFO info, object[] arg)
    {
        // Only clicks are handled. The mail panel is shown first, then a reply is prefilled with
        // "回复：" plus the stored name as subject and the name as recipient.
        GUI_INPUT_INFO.GUI_INPUT_TYPE type = info.m_eType;

        switch (type)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMail().Show();
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMail().WriteMail("回复：" + playerName, playerName);
                }
                break;

        }
    }
    /// <summary>
    /// 加好友
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnAddFriend(GUI_INPUT_INFO info,object[] arg)
    {
        // Sends a friend request for the role stored by the last SetRoleInfo call.
        GUI_INPUT_INFO.GUI_INPUT_TYPE type = info.m_eType;

        switch (type)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Singleton<SendAgent>.GetInstance().AddBuddy(playerID);
                }
                break;

        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnClose(GUI_INPUT_INFO info,object[] arg)
    {
        // A click hides the panel through this class's Hiden override.
        GUI_INPUT_INFO.GUI_INPUT_TYPE type = info.m_eType;

        switch (type)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                }
                break;

        }
    }

    /// <summary>
    /// 更新签名
    /// </summary>
    /// <param name="inputString"></param>
    private void SendSignature(string inputString)
    {
        // Bound to the signature input's onSubmit in Show; forwards the typed text as a signature
        // request.
        Singleton<SendAgent>.GetInstance().ReqSignature(inputString);
    }

    /// <summary>
    /// The creation block runs only while m_cGUIObject is null. Later calls just move the panel
    /// back into view, so event components are never added twice.
    /// </summary>
    public override void Show()
    {
        if (null == m_cGUIObject)
        {
            m_cGUIObject = GameObject.Instantiate(Resources.Load(GUI_RES_PATH)) as GameObject;

            // The anchor is looked up by global name and must exist in the scene.
            GameObject anchor = GameObject.Find(GUI_ANCHOR);
            SetParent(anchor.transform);
            m_eLayer = GUILAYER.GUI_PANEL;

            // Temporary position; the panel is moved to the origin at the end of Show on every
            // call.
            SetLocalPos(1, 1);
            {
                if (m_cGUIObject != null)
                {
                    m_cNameobj = m_cGUIObject.transform.Find(GUI_LABEL_NAME).gameObject;
                    m_cLeveObj = m_cGUIObject.transform.Find(GUI_LABEL_LEVEL).gameObject;
                    m_cCountryPosObj = m_cGUIObject.transform.Find(GUI_LABEL_COUNTRYPOSTION).gameObject;
                    m_cMilitarRankObj = m_cGUIObject.transform.Find(GUI_LABEL_MILITARYRANK).gameObject;
                    m_cCountryObj = m_cGUIObject.transform.Find(GUI_LABEL_COUNTRY).gameObject;
                    m_cHeadImgObj = m_cGUIObject.transform.Find(GUI_SPRITE_HEADIMG).gameObject;
                    m_cLegionObj = m_cGUIObject.transform.Find(GUI_LABEL_LEGION).gameObject;
                    m_cSignaureObj = m_cGUIObject.transform.Find(GUI_LABEL_NOTICE).gameObject;
                    m_cCloseObj = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
                    m_cBuildingvalueObj = m_cGUIObject.transform.Find(GUI_LABEL_BUILDING_VALUE).gameObject;
                    m_cServerValue = m_cGUIObject.transform.Find(GUI_LABEL_SERVER_VALUE).gameObject;

                    m_cNameLabel = m_cNameobj.GetComponent<UILabel>();
                    m_cLevelLabel = m_cLeveObj.GetComponent<UILabel>();
                    m_cCountryPosLabel = m_cCountryPosObj.GetComponent<UILabel>();
                    m_cMilitarRankLabel = m_cMilitarRankObj.GetComponent<UILabel>();
                    m_cCountryLabel = m_cCountryObj.GetComponent<UILabel>();
                    m_cHeadImgSp = m_cHeadImgObj.GetComponent<UISprite>();
                    m_cSignaureLabel = m_cSignaureObj.GetComponent<UILabel>();
                    m_cLegionLabel = m_cLegionObj.GetComponent<UILabel>();
                    m_cBuildingValueLabel = m_cBuildingvalueObj.GetComponent<UILabel>();
                    m_cServerValueLabel = m_cServerValue.GetComponent<UILabel>();

                    // The input component sits on the same object as the signature label.
                    m_cSignaureInput = m_cSignaureLabel.GetComponent<UIInput>();
                    m_cSignaureInput.onSubmit = SendSignature;
                    


                    m_cAddFreind = m_cGUIObject.transform.Find(GUI_BTN_ADDFRIEND).gameObject;
                    m_cSendEmail = m_cGUIObject.transform.Find(GUI_BTN_SENDEMAIL).gameObject;
                    m_cIDLabel = m_cGUIObject.transform.Find(GUI_LABEL_SHOWID).gameObject;

                    // Each button gets its own event component whose delegate receives the click
                    // info.
                    GUIComponentEvent gcomp = m_cAddFreind.AddComponent<GUIComponentEvent>();
                    gcomp.AddIntputDelegate(OnAddFriend);

                    gcomp = m_cSendEmail.AddComponent<GUIComponentEvent>();
                    gcomp.AddIntputDelegate(OnSendEmail);

                    gcomp = m_cCloseObj.AddComponent<GUIComponentEvent>();
                    gcomp.AddIntputDelegate(OnClose);
                }

            }
        }

        // Returns the panel to the origin, undoing the far-away offset applied by Hiden.
        SetLocalPos(Vector3.zero);
        base.Show();

    }

    public override void Hiden()
    {
        // Hides by moving the panel 100000 units away instead of destroying it, so the cached
        // references stay valid for the next Show.
        SetLocalPos(Vector3.one * 100000);
        base.Hiden();
    }
    /// <summary>
    /// No per-frame work beyond the base class.
    /// </summary>
    public override bool Update()
    {

        return base.Update();
    }

}

/// <summary>
/// Plain data holder handed to SetRoleInfo. m_nSpriteIndex indexes the avatar atlas, and
/// m_nCountryOffice is the code read by GetCountryPos.
/// </summary>
public class PlayerInfo
{
    public long m_nRoleID;
    public int m_nSex;
    public string m_strPlayerName;
    public int m_nPlayerLevel;
    public int m_nCountryID;
    public int m_nServiceValue;
    public int m_nCountryOffice;
    public int m_nBuildingValue;
    public string m_strLegionName;
    public string m_strSignNature;
    public int m_nSpriteIndex;
    public PlayerInfo()
    { 
    }
}
