/*
 * Shows a popup after a mission reward. It looks up the current mission ID in a fixed table and
 * displays an item icon, a hero icon and a message built from the item and hero table names.
 * Callers set IMissionID before Show. GetMissionIDs returns the mission column of the same table,
 * and a click on the close button or anywhere on the popup hides it.
 */
using UnityEngine;

using Game.Utili;
using Game.Base;
/// <summary>
/// 完成任务的 弹窗
/// </summary>

public class GUITaskRewardInfo : GUIBase
{

    private const string GUI_ANCHOR = "Anchor_Center";
    //resource
    private const string RES_MAIN = "GUITask/TaskRewardInfo";
    //GameObject name
    private const string GUI_BTN_CLOSE = "Button/Close";
    //dats
    private const string GUI_ITEM_ICON = "Dats/ItemIcon";
    private const string GUI_HERO_ICON = "Dats/HeroIcon";
    private const string GUI_USE_ITEM = "Dats/Use";
    private const string GUI_LABEL_SHOW_INFO = "Dats/Info";


    private UISprite m_cItemIcon;
    private UISprite m_cHeroIcon;
    private int m_iMissionID;
    private UILabel m_clabInfo;
    /// <summary>
    /// The table below has MISSION_NUM rows of SINGLE_MISSION_NUM ints, 10 × 3 = 30 entries.
    /// </summary>
    private const int MISSION_NUM = 10;
    private const int SINGLE_MISSION_NUM = 3;
    /// <summary>
    /// Show reads each row as three columns: column 0 is compared with the mission ID, column 1 is
    /// passed to the item table and column 2 to the hero table.
    /// </summary>
    private int[] m_iIcon = 
        new int[MISSION_NUM * SINGLE_MISSION_NUM] {
        1601, 53002, 1202,
        1602, 53001, 1201,
        1603, 53003, 1010,
        1604, 53005, 1013,
        1605, 53006, 1203,
        1606, 53013, 1018,
        1607, 53012, 1008,
        1608, 53009, 1206,
        1609, 53011, 1208,
        1610, 53008, 1205
        };


    public GUITaskRewardInfo(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// 任务ID，获得道具的时候设置
    /// </summary>
    public int IMissionID
    {
        get
        {
            return m_iMissionID;
        }
        set
        {
            m_iMissionID = value;
        }
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Scans the rows for the one whose first column equals m_iMissionID and stops at the first
    /// match. With no match, the icons and text keep whatever an earlier Show left in them.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        for (int i = 0; i < MISSION_NUM; i++ )
        {
            if (m_iIcon[i * SINGLE_MISSION_NUM] == m_iMissionID)
            {
                ItemTable item = Singleton<ItemTableManager>.GetInstance().GetItem(m_iIcon[i * SINGLE_MISSION_NUM + 1]);
                m_cItemIcon.spriteName = item.Img;
                HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(m_iIcon[i * SINGLE_MISSION_NUM + 2]);
                m_cHeroIcon.spriteName = hero.Icon;
                m_clabInfo.text = "恭喜获得 " + item.Name + " 道具, 使用后可以获得 " + hero.Name + " 英雄";
                break;
            }
        }
        SetLocalPos(182f, -100f);
        base.Show();

    }

    /// <summary>
    /// Returns early when the popup is not showing, so repeated close clicks do not repeat the move
    /// and base hide.
    /// </summary>
    public override void Hiden()
    {
        if (!IsShow())
        {
            return;
        }
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {

        base.Destory();
    }

    #region GUI 界面创建
    /// <summary>
    /// Builds the popup only once; later calls return at the null check, so handlers are not added
    /// twice.
    /// </summary>
    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject objPanel = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        SetParent(objPanel.transform);

        // button
        GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cItemIcon = m_cGUIObject.transform.Find(GUI_ITEM_ICON).gameObject.GetComponent<UISprite>();
        m_cHeroIcon = m_cGUIObject.transform.Find(GUI_HERO_ICON).gameObject.GetComponent<UISprite>();
        m_clabInfo = m_cGUIObject.transform.Find(GUI_LABEL_SHOW_INFO).gameObject.GetComponent<UILabel>();
        //Event
        GUIComponentEvent ev = closeBtn.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnClose);

        // The root object also gets OnClose, so a click anywhere on the popup closes it, not only
        // the close button.
        ev = m_cGUIObject.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnClose);
    }

    public override void Refresh()
    {

        base.Refresh();
    }
    #endregion

    #region event handler
    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            this.Hiden();
        }
    }

    /// <summary>
    /// Copies column 0 of every row into a new 10-element array. Changing it does not affect the
    /// table.
    /// </summary>
    public int[] GetMissionIDs()
    {
        int[] missionIDs = new int[MISSION_NUM];
        for(int i=0;i<missionIDs.Length;i++)
        {
            missionIDs[i] = m_iIcon[i*SINGLE_MISSION_NUM];
        }
        return missionIDs;
    }
    #endregion
}
