/*
 * Shows a paged log of country events. SetEvents supplies parallel arrays of times and texts plus
 * the total event count, and Refresh rebuilds one row per event and a page label. Dragging the
 * panel sideways moves the rows, and on release the drag direction decides whether to ask the
 * server for the next or previous page of SHOW_EVENT_NUM events. The rows snap back to their start
 * position either way. The new page appears only when SetEvents and Refresh run again with the
 * returned data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;

public class GUICountryEvents : GUIBase
{
    public const int SHOW_EVENT_NUM = 8; //一页显示几个事件
    public const int SHOW_EVENT_MAX = 100; //一共显示几个事件

    private GameObject m_cResEventDat; //事件GUI资源

    private GameObject m_cEventParent; //事件父亲

    private UILabel m_cLabelPages; //页数

    private string[] m_lstEvents;
    private long[] m_lstTimes;
    /// <summary>
    /// Total number of events, used for the page count; zero blanks the page label.
    /// </summary>
    private int m_iMaxEvent;

    /// <summary>
    /// Start position of the row parent, captured once in CreateGUI. Drags are measured against it,
    /// and it is restored after each swipe.
    /// </summary>
    private Vector3 m_cVectorParentPos; //记录第一个位置
    private Vector3 m_cVectorNextPos = Vector3.zero;
    private Vector3 m_cVectorDis = new Vector3(0, -25, 0); //每个记录节点 之间的间隔
    /// <summary>
    /// Zero-based page currently shown; Show resets it to the first page.
    /// </summary>
    private int m_iShowIndex;

    private List<GameObject> m_lstEventObjs = new List<GameObject>();

    public GUICountryEvents(GUIManager guiMgr)
        : base(guiMgr)
    {

    }

    public override void Initialize()
    {
        this.m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Show()
    {
        CreateGUI();
        this.m_iShowIndex = 0;
        SetLocalPos(0f, 0f);
        base.Show();
    }
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    public override void Destory()
    {
        
    }

    #region GUI 相关
    //创建GUI
    public void CreateGUI()
    {
        if (this.m_cGUIObject != null) return;

        const string RES_MAIN = "GUICountry/CountryEvents";
        const string RES_EVENT_DAT = "GUICountry/CountryEventDat";

        const string GUI_ANCHOR = "ROOT/Anchor_Center";
        const string GUI_EVENT_PARENT = "Panel/Parent"; //记录的父亲
        const string GUI_EVENT_PANEL = "Panel";
        const string GUI_BTN_CLOSE = "All_Button/Close";
        const string GUI_LABEL_PAGES = "Pages";

        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cResEventDat = Resources.Load(RES_EVENT_DAT) as GameObject;

        GameObject mainRes = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(mainRes) as GameObject;

        // Attached under the scene's center anchor, found by path rather than passed in.
        SetParent(anchor.transform);

        GameObject Close = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        this.m_cEventParent = m_cGUIObject.transform.Find(GUI_EVENT_PARENT).gameObject;
        GameObject Panel = m_cGUIObject.transform.Find(GUI_EVENT_PANEL).gameObject;
        this.m_cLabelPages = m_cGUIObject.transform.Find(GUI_LABEL_PAGES).GetComponent<UILabel>();

        this.m_cVectorParentPos = m_cEventParent.transform.localPosition;

        GUIComponentEvent input = Close.AddComponent<GUIComponentEvent>();
        input.AddIntputDelegate(OnClose);

        // The whole panel receives drag and press input for swiping between pages.
        input = Panel.AddComponent<GUIComponentEvent>();
        input.AddIntputDelegate(OnParent);
    }

    #endregion

    public void SetEvents(long[] times, string[] events,int max)
    {
        // Stored as given. Refresh reads times[i] for each events[i], so times must be at least as
        // long as events.
        this.m_lstEvents = events;
        this.m_lstTimes = times;
        this.m_iMaxEvent = max;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Refresh()
    {
        // Nothing is drawn until SetEvents has been called.
        if (m_lstEvents == null) return;

        ClearAllEventDat();

        for (int i = 0; i < m_lstEvents.Length; ++i)
        {
            Int64 time = this.m_lstTimes[i];
            string eve = m_lstEvents[i];

            AddEventDat(time, eve);
        }

        if (this.m_iMaxEvent == 0)
        {
            m_cLabelPages.text = string.Empty;
        }
        else
        {
            // For example, 17 events give ceil(17/8) = 3 pages, shown as "1/3" on the first page.
            int page = Mathf.CeilToInt((float)this.m_iMaxEvent / SHOW_EVENT_NUM);
            this.m_cLabelPages.text = (this.m_iShowIndex + 1) + "/" + page;
        }
        base.Refresh();
    }

    private void ClearAllEventDat()
    {
        foreach (GameObject cell in this.m_lstEventObjs)
        {
            GameObject.Destroy(cell);
        }
        this.m_lstEventObjs.Clear();

        this.m_cVectorNextPos = Vector3.zero;
    }

    private void AddEventDat(Int64 time, string e)
    {
        if (this.m_cResEventDat == null) return;

        GameObject objCell = GameObject.Instantiate(this.m_cResEventDat) as GameObject;

        DateTime dt = GameGUIUtility.UNIXTimeToCDateTime(time);
        UILabel labelContent = objCell.GetComponentInChildren<UILabel>();
        string hour = dt.Hour.ToString();
        // Hour and minute are padded to two digits but month and day are not, so 7:05 on 3 March
        // gives "3-3,07:05" before the event text.
        if (hour.Length == 1)
        {
            hour = "0" + hour;
        }
        string min = dt.Minute.ToString();
        if (min.Length == 1)
        {
            min = "0" + min;
        }
        labelContent.text = dt.Month + "-" + dt.Day + "," + hour + ":" + min + " " + e;

        objCell.transform.parent = this.m_cEventParent.transform;
        objCell.transform.localScale = Vector3.one;
        objCell.transform.localPosition = m_cVectorNextPos;
        // Rows stack downward 25 units apart from the parent's origin.
        this.m_cVectorNextPos += m_cVectorDis;

        this.m_lstEventObjs.Add(objCell);//放进去 准备销毁
    }

    #region 事件

    private void OnParent(GUI_INPUT_INFO info, object[] arg)
    {
        int page = Mathf.CeilToInt((float)this.m_iMaxEvent / SHOW_EVENT_NUM);

        // With a single page or none, swipes are ignored and the rows do not move.
        if (page <= 1) return;

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            Vector3 temp = m_cEventParent.transform.localPosition;

            // Only the horizontal part of the drag moves the rows.
            temp += new Vector3(info.m_vecDelta.x, 0, 0);

            m_cEventParent.transform.localPosition = temp;
        }
        // On a PRESS event whose m_bDone is false, the drag offset from the start position decides
        // the page.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS && !info.m_bDone)
        {
            // A positive value means the rows were dragged left, which moves to the next page. A
            // negative value goes back a page, and zero leaves both page and position unchanged.
            float dif = m_cVectorParentPos.x - m_cEventParent.transform.localPosition.x;
            if (dif > 0)//左滑动
            {
                if (this.m_iShowIndex + 1 < page)
                {
                    this.m_iShowIndex += 1;
                    // Requests page m_iShowIndex with SHOW_EVENT_NUM entries. The rows shown stay
                    // the same until new data arrives through SetEvents.
                    SendAgent.GetInstance().CountryEventLog(this.m_iShowIndex, SHOW_EVENT_NUM);
                }
                m_cEventParent.transform.localPosition = m_cVectorParentPos;
            }
            if (dif < 0) //右滑动
            {
                if (this.m_iShowIndex - 1 >= 0)
                {
                    this.m_iShowIndex -= 1;
                    SendAgent.GetInstance().CountryEventLog(this.m_iShowIndex, SHOW_EVENT_NUM);
                }
                m_cEventParent.transform.localPosition = m_cVectorParentPos;
            }
        }
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Closing only hides the panel, so its rows and page index remain until the next Show.
            this.Hiden();
        }
    }

    #endregion
}
