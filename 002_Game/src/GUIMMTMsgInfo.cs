/*
 * Shows the reward popup for one city. Show reads the level entry for ICurShowCountryID and
 * ISelectCityIndex and fills the icon, item name and description from its item. The enter button
 * sends a request to enter that city's strong points. Callers must set both properties before each
 * Show, because Hiden resets the country ID to 0.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIMMTMsgInfo : GUIBase
{
    private const string GUI_ANCHOR = "Anchor_Center";
    private const string RES_MAIN = "GUIMMT/SPReward";

    private const string GUI_ICON_PIC = "icon/HeroIcon";
    private const string GUI_ICON_NAME = "icon/ItemName";

    private const string GUI_BTN_ENTER = "Jinru";

    private const string GUI_LABEL_TEXT = "TextLabel";

    private UIInput m_cInputMsg;
    private UISprite m_cIcon;
    private UILabel m_cItemName;
    private UILabel m_cTextLabel;

    private int m_iSelectCityIndex;
    private int m_iCurShowCountryID;

    /// <summary>
    /// The panel layer is set here, because Initialize does nothing.
    /// </summary>
    public GUIMMTMsgInfo( GUIManager guiMgr ) :
     base( guiMgr )
 {
     m_eLayer  = GUILAYER.GUI_PANEL1;
     m_iID = GUI_DEFINE.GUI_PVE_MMT_MSGINFO;
 }

    public int ISelectCityIndex
    {
        get { return m_iSelectCityIndex; }
        set { m_iSelectCityIndex = value; }
    }

    public int ICurShowCountryID
    {
        get { return m_iCurShowCountryID; }
        set { m_iCurShowCountryID = value; }
    }

    public override void Initialize()
    {

    }

	/// <summary>
	/// The prefab is built on the first call only. When the item lookup returns null, the icon,
	/// name and description keep what they showed before.
	/// </summary>
	public override void Show()
    {
        CreateGUI();

        Debug.Log("Country = " + m_iCurShowCountryID + "  CityID = " + m_iSelectCityIndex);
        GameLevelTable table = Game.Base.Singleton<GameLevelTableManager>.GetInstance().GetCityOfCountry(m_iCurShowCountryID, m_iSelectCityIndex);
        ItemTable tableItem = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(table.ItemID);

        if (tableItem == null)
        {
            Debug.Log("itemT = null ");
        }
        else
        {
            m_cIcon.spriteName = tableItem.Img;

            m_cItemName.text = tableItem.Name;
            m_cTextLabel.text = table.Describe;
        }

        SetLocalPos(0.0f, 0.0f);
        CheckGuide();
        base.Show();
    }

    public override void Hiden()
    {
        if (false == IsShow())
        {
            return;
        }
        // Cleared on every hide, so a later Show without a new ICurShowCountryID looks up country
        // 0.
        m_iCurShowCountryID = 0;

        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Returns at once after the first build. A tap anywhere on the root object closes the popup,
    /// while the enter button has its own handler.
    /// </summary>
    public void CreateGUI()
    {
        if (null != m_cGUIObject)
        {
            return;
        }

        //设置UI
        GameObject objParent = GameObject.Find(GUI_ANCHOR);

        //创建gui对象
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(objParent.transform);

        GameObject objEnter = m_cGUIObject.transform.Find(GUI_BTN_ENTER).gameObject;

        m_cIcon = m_cGUIObject.transform.Find(GUI_ICON_PIC).GetComponent<UISprite>();
        m_cItemName = m_cGUIObject.transform.Find(GUI_ICON_NAME).GetComponent<UILabel>();

        m_cTextLabel = m_cGUIObject.transform.Find(GUI_LABEL_TEXT).GetComponent<UILabel>();

        {
            GUIComponentEvent com = objEnter.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnEnter);
        }

        {
            GUIComponentEvent com = m_cGUIObject.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnQuit);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
    }
    /// <summary>
    /// The request depends on the country. Any country other than the player's sends both the
    /// country ID and the city index; the player's own country sends only the city index. The
    /// loading panel shows first. Hiden runs last because it clears the country ID this check
    /// reads.
    /// </summary>
    void OnEnter(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            m_cGUIMgr.GetGUILoading().Show();
            if (m_iCurShowCountryID != Role.ROLE.GetBaseProperty().CountryID)
            {
                SendAgent.GetInstance().ReqOtherCitySP(m_iCurShowCountryID, m_iSelectCityIndex);
            }
            else
            {
                SendAgent.GetInstance().ReqEnterSelfCitySP(m_iSelectCityIndex);
            }
            
            Hiden();
        }
    }

    void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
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

}
