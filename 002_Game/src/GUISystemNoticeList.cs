/*
 * Shows a scrollable popup of system notices whose text bodies open and close with a timed
 * vertical stretch. Show builds the panel from resources once, then on every call starts a looping
 * loading animation, destroys old rows and resets tween state. The caller then fills
 * m_lstNoticeDats and calls Refresh, which stops the animation, sorts the list and creates one
 * title row per notice, each 30 units below the last. Clicking a title starts an open or close
 * tween on its body, and only one runs at a time. While it runs, Update lays out every row again
 * each frame, pushing rows below any open body down by that body's scaled height.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class GUISystemNoticeList : GUIBase 
{
    #region Private Unity Path Method
    private const string RES_MAIN = "GUISystemNoticeList/SystemNoticeList";
    private const string RES_NOTICE_TITLE = "GUISystemNoticeList/SystemNoticeTitle";

    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_OBJ_PARENT = "Parent";
    private const string GUI_TITLE_NAME = "Title";
    private const string GUI_TITLE_TIME = "Time";
    private const string GUI_TITLE_CONTAIN = "Contain";
    private const string GUI_TITLE_NEW = "New";
    private const string GUI_LOADING = "Loading";
    #endregion

    #region Private Member
    GameObject m_cResTitleObj = null;

    GameObject m_cNoticeParent = null;
    UISprite m_cUISP = null;
    TDAnimation m_cLoading = null;
    
    /// <summary>
    /// While true, Update recalculates the layout and title clicks are ignored;
    /// m_iCurTweenTitleIndex holds the row being tweened, or -1 when none is.
    /// </summary>
    bool m_bStartTween = false;
    int m_iCurTweenTitleIndex = 0;

    /// <summary>
    /// The body label's y scale moves between m_fTweenMinH and m_fTweenMaxH, so a closed body is
    /// nearly flat rather than zero.
    /// </summary>
    float m_fTweenMaxH = 20.0f;
    float m_fTweenMinH = 0.01f;
    float m_fTweenUseTime = 1.0f;

    /// <summary>
    /// +1 opens a body and -1 closes it.
    /// </summary>
    float m_fCurTweenDir = 1;

    float m_fTweenStep = 0;
    float m_fCurTweenObjH = 0;
    float m_fCurTweenStartTime = 0;
    /// <summary>
    /// Offsets grow negative because rows are stacked downward from y = 0.
    /// </summary>
    float m_fCurAllNoticeH = 0;
    float m_fTitlePosY = 0;
    float m_fTitlePosYDis = -30;

    /// <summary>
    /// Parallel arrays indexed like the sorted m_lstNoticeDats: title rows and their "Contain" body
    /// children.
    /// </summary>
    GameObject[] m_lstNoticeObjects = null;
    GameObject[] m_lstNoticeObjectContains = null;
    #endregion

    #region Public Member
    /// <summary>
    /// Must be filled before Refresh, which sorts it in place; Update iterates its Count, so it
    /// must not change size after Refresh.
    /// </summary>
    public List<NoticeDat> m_lstNoticeDats = new List<NoticeDat>();
    #endregion

    #region Constructor
    public GUISystemNoticeList( GUIManager guiMgr ):base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }
    #endregion

    #region Public Method
    public override void Initialize()
    {
        // With the defaults, (20 - 0.01) / 1 = 19.99 scale units per second.
        m_fTweenStep = (m_fTweenMaxH - m_fTweenMinH) / m_fTweenUseTime;
    }

    public override void Show()
    {
        // Builds the panel and looks up its parts only on the first Show; later calls reuse them.
        if (m_cGUIObject == null)
        {
            GameObject root = GameObject.Find("Anchor_Center");
            m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            SetParent(root.transform);
            
            m_cResTitleObj = Resources.Load(RES_NOTICE_TITLE) as GameObject;

            m_cNoticeParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;

            GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cUISP = GUI_FINDATION.GET_OBJ_COMPONENT< UISprite >( m_cGUIObject, GUI_LOADING );
	        m_cLoading = new TDAnimation( m_cUISP.atlas, m_cUISP );
            
            GUIComponentEvent closeBtnEvt = closeBtn.AddComponent< GUIComponentEvent >();
            closeBtnEvt.AddIntputDelegate(OnClose, new object[0]);
        }

        m_cUISP.enabled = true;
	    m_cLoading.Play( "LoadingEffect", TDAnimationMode.Loop );
        
        // Object.Destroy takes effect at the end of the frame, so childCount stays valid while
        // looping.
        for(int cc=m_cNoticeParent.transform.childCount,i = 0 ; i < cc ; ++i)
        {
            GameObject childObj = m_cNoticeParent.transform.GetChild(i).gameObject;
            Object.Destroy(childObj);
        }

        m_lstNoticeObjects = null;
        m_bStartTween = false;
        // Resets to "no row tweening" so stale indices from the previous list are not used.
        m_iCurTweenTitleIndex = -1;
        SetLocalPos(0, 0);
        
        base.Show();
    }
    public override void Refresh()
    {
        // Data has arrived, so the loading spinner is hidden.
        m_cUISP.enabled = false;
        m_cLoading.Stop();

        m_lstNoticeObjects = new GameObject[m_lstNoticeDats.Count];
        m_lstNoticeObjectContains = new GameObject[m_lstNoticeDats.Count];
        m_fTitlePosY = 0;

        // Sorting before creating rows keeps each row's index, which the title click handler
        // receives, aligned with the sorted list.
        m_lstNoticeDats.Sort(OnCompare);
        for (int i = 0; i < m_lstNoticeDats.Count; i++)
        {
            CreateNoticeTitle(i);
        }
        
        base.Refresh();
    }
    public override void Hiden()
    {
        // Hides by moving the panel far off-screen rather than deactivating it.
        SetLocalPos(Vector3.one * 10000);

        base.Hiden();
    }
    public override void Destory()
    {
        base.Destory();
    }
    public override bool Update()
    {
        if (!IsShow()) return false;
        
        if (m_cLoading.IsPlay() == true)
        {
		    m_cLoading.Update();
		    // The sprite is forced back to 150 x 150 on every frame the animation plays.
		    m_cUISP.transform.localScale = new Vector3( 150, 150, 1 );
	    }

        UIDraggablePanel panel = m_cNoticeParent.GetComponent< UIDraggablePanel >();
        panel.RestrictWithinBounds(true);

        // Row positions are recalculated only while a tween is running; otherwise they stay as
        // Refresh placed them.
        if (m_bStartTween == false) return false;
        
        m_fTitlePosY = 0;

        for (int i = 0; i < m_lstNoticeDats.Count; i++)
        {
            GameObject containObj = m_lstNoticeObjectContains[i];
            GameObject titleObj = m_lstNoticeObjects[i];
            titleObj.transform.localPosition = new Vector3(0, m_fTitlePosY, 0);

            m_fTitlePosY += m_fTitlePosYDis;
            if (m_iCurTweenTitleIndex == i)
            {
                UILabel contentLabel = m_lstNoticeObjectContains[m_iCurTweenTitleIndex].transform.Find("Txt").GetComponent<UILabel>();
                GameObject endLine = m_lstNoticeObjectContains[m_iCurTweenTitleIndex].transform.Find("EndLine").gameObject;
                // Adds the step times the time elapsed since the tween started, in the tween's
                // direction; for example, 0.5 s after an opening click this adds 19.99 * 0.5 ≈ 10
                // on that frame.
                m_fCurTweenObjH += m_fTweenStep * (GameGUIUtility.GameRunTime() - m_fCurTweenStartTime) * m_fCurTweenDir;

                // Passing the maximum finishes an opening tween and leaves the body visible;
                // passing the minimum finishes a closing one and deactivates the body.
                if (m_fCurTweenObjH > m_fTweenMaxH)
                {
                    m_fCurTweenObjH = m_fTweenMaxH;
                    m_iCurTweenTitleIndex = -1;
                    m_bStartTween = false;
                }
                else if (m_fCurTweenObjH < m_fTweenMinH)
                {
                    m_fCurTweenObjH = m_fTweenMinH;
                    m_lstNoticeObjectContains[m_iCurTweenTitleIndex].SetActiveRecursively(false);
                    m_iCurTweenTitleIndex = -1;
                    m_bStartTween = false;
                }

                contentLabel.gameObject.transform.localScale = new Vector3(contentLabel.gameObject.transform.localScale.x, m_fCurTweenObjH, contentLabel.gameObject.transform.localScale.z);
                // Moves the end line to the bottom edge of the scaled text.
                endLine.transform.localPosition = new Vector3(endLine.transform.localPosition.x, -contentLabel.relativeSize.y * contentLabel.gameObject.transform.localScale.y, endLine.transform.localPosition.z);
                // Rows below move down by the text's rendered height, its relative height times
                // its y scale.
                m_fTitlePosY += -(contentLabel.relativeSize.y * contentLabel.gameObject.transform.localScale.y);
            }
            else if (containObj.active == true)
            {
                UILabel contentLabel = m_lstNoticeObjectContains[i].transform.Find("Txt").GetComponent<UILabel>();
                
                m_fTitlePosY += -(contentLabel.relativeSize.y * contentLabel.gameObject.transform.localScale.y);
            }

            // Re-fits the title's collider to its widgets so clicks keep hitting it.
            NGUITools.AddWidgetCollider(titleObj);
        }

        m_fCurAllNoticeH = m_fTitlePosY;
        
        
        return base.Update();
    }
    #endregion

    #region Private Method
    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
    void OnTitle(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Clicks during a running tween are dropped rather than queued.
            if (m_bStartTween) return;

            // The row index bound when the title was created.
            int index = (int)arg[0];
            // An open body closes, starting from full scale. A closed body is activated and opens
            // from minimum scale, so its end line starts at the top.
            if (m_lstNoticeObjectContains[index].active)
            {
                UILabel contentLabel = m_lstNoticeObjectContains[index].transform.Find("Txt").GetComponent<UILabel>();
                m_fCurTweenObjH = m_fTweenMaxH;
                contentLabel.gameObject.transform.localScale = new Vector3(contentLabel.gameObject.transform.localScale.x, m_fCurTweenObjH, contentLabel.gameObject.transform.localScale.z);
                GameObject endLine = m_lstNoticeObjectContains[index].transform.Find("EndLine").gameObject;
                endLine.transform.localPosition = new Vector3(endLine.transform.localPosition.x, -contentLabel.relativeSize.y * contentLabel.gameObject.transform.localScale.y, endLine.transform.localPosition.z);
                m_bStartTween = true;
                m_iCurTweenTitleIndex = index;
                m_fCurTweenStartTime = GameGUIUtility.GameRunTime();
                m_fCurTweenDir = -1;
            }
            else
            {
                m_lstNoticeObjectContains[index].SetActiveRecursively(true);
                UILabel contentLabel = m_lstNoticeObjectContains[index].transform.Find("Txt").GetComponent<UILabel>();
                m_fCurTweenObjH = m_fTweenMinH;
                contentLabel.gameObject.transform.localScale = new Vector3(contentLabel.gameObject.transform.localScale.x, m_fCurTweenObjH, contentLabel.gameObject.transform.localScale.z);
                GameObject endLine = m_lstNoticeObjectContains[index].transform.Find("EndLine").gameObject;
                endLine.transform.localPosition = new Vector3(endLine.transform.localPosition.x, -contentLabel.relativeSize.y * contentLabel.gameObject.transform.localScale.y, endLine.transform.localPosition.z);
                m_bStartTween = true;
                m_iCurTweenTitleIndex = index;
                m_fCurTweenStartTime = GameGUIUtility.GameRunTime();
                m_fCurTweenDir = 1;
            }
        }
    }

    void CreateNoticeTitle(int index)
    {
        // These checks only log errors; the method then carries on.
        if (index > m_lstNoticeDats.Count)
        {
            Debug.LogError("CreateNoticeTitle : index out of array m_lstNoticeTitleList!!");
        }

        if (m_cResTitleObj == null)
        {
            Debug.LogError("CreateNoticeTitle : m_cResTitleObj is Null!!");
        }

        NoticeDat td = m_lstNoticeDats[index];

        string title = td.title;
        long time = td.time;
        bool isNew = td.isNew;

        string content = td.content;

        // Each row is a fresh copy of the title prefab, with its body hidden until the title is
        // clicked.
        GameObject title0 = Object.Instantiate(m_cResTitleObj) as GameObject;
        GameObject contain0 = title0.transform.Find(GUI_TITLE_CONTAIN).gameObject;
        UILabel contentLabel = contain0.transform.Find("Txt").GetComponent<UILabel>();

        GameObject newIcon = title0.transform.Find(GUI_TITLE_NEW).gameObject;
        newIcon.SetActiveRecursively(isNew);
        contain0.SetActiveRecursively(false);
        

        title0.transform.parent = m_cNoticeParent.transform;
        title0.transform.localScale = Vector3.one;
        // Placed at the running offset, which then moves down by one title height (30 units).
        title0.transform.localPosition = new Vector3(0, m_fTitlePosY, 0);

        UILabel titleTimeLabel = title0.transform.Find(GUI_TITLE_TIME).GetComponent<UILabel>();
        UILabel titleNameLabel = title0.transform.Find(GUI_TITLE_NAME).GetComponent<UILabel>();

        titleNameLabel.text = title;
        // time is passed to the utility as a Unix timestamp.
        titleTimeLabel.text = GameGUIUtility.UNIXTimeToDateString(time);
        contentLabel.text = content;
        
        

        m_fTitlePosY += m_fTitlePosYDis;
        m_fCurAllNoticeH = m_fTitlePosY;

        m_lstNoticeObjects[index] = title0;
        m_lstNoticeObjectContains[index] = contain0;


        GUIComponentEvent titleEvent = title0.AddComponent<GUIComponentEvent>();
        titleEvent.AddIntputDelegate(OnTitle, new object[] { index } );
    }

    int OnCompare(NoticeDat dat1, NoticeDat dat2)
    {
        // The key puts pinned notices first, then new ones, then lower rank. For example, pinned
        // and new with rank 5 gives 5, pinned and not new with rank 2 gives 1002, and not pinned
        // but new with rank 3 gives 10003. Ranks outside 0–999 can cross into a neighbouring
        // group.
        int cmp1 = (dat1.isTop ? 0 : 1) * 10000 + (dat1.isNew ? 0 : 1) * 1000 + dat1.rank;
        int cmp2 = (dat2.isTop ? 0 : 1) * 10000 + (dat2.isNew ? 0 : 1) * 1000 + dat2.rank;
        // Negative when dat1 should come first; equal keys return 0.
        return cmp1 - cmp2;
    }
    #endregion
}

public class NoticeDat
{
    public int rank;
    public bool isNew;
    public bool isTop;
    public long time;
    public string title;
    public string content;
}
