/*
 * Hosts the legion window with four tabs (info, member, manager and reward). Each tab is backed by
 * its own sub-panel object, created the first time the tab is selected and shown under the Parent
 * node. SelectTag switches the highlighted tab, hides every sub-panel created so far and shows the
 * chosen one. A tab click also asks the server for that tab's data, and Refresh is forwarded only
 * to the selected tab's sub-panel. Every Show reopens on the info tab, and the tab buttons are
 * bound once, when the prefab is first built.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUILegion : GUIBase
{
    private const string RES_PATH = @"GUILegion/GUILegion";

    private const string GUI_TAG_INFO               = "Tags/Info";
    private const string GUI_TAG_MEMBER             = "Tags/Member";
    private const string GUI_TAG_MANAGER            = "Tags/Manager";
    private const string GUI_TAG_REWARD             = "Tags/Reward";
    private const string GUI_BTN_CLOSE              = "Buttons/Close";

    private const string GUI_OBJ_PARENT = "Parent";

    /// <summary>
    /// Tab ids, used as keys in m_mapTags, as button arguments and in both switches; the values
    /// only need to be distinct.
    /// </summary>
    private const int TAG_INFO = 0;
    private const int TAG_MEMBER = 1;
    private const int TAG_MANAGER = 2;
    private const int TAG_REWARD = 3;

    private GameObject m_cTagParent;

    private GUILegionInfo m_cGUILegionInfo = null;
    private GUILegionMember m_cGUILegionMember = null;
    private GUILegionManager m_cGUILegionManager = null;
    private GUILegionReward m_cGUILegionReward = null;

    /// <summary>
    /// -1 means no tab is selected yet; SelectTag uses it to skip un-highlighting on its first
    /// call.
    /// </summary>
    private int  m_iCurSelectTag = -1;
    /// <summary>
    /// Filled once in CreateGUI. SelectTag indexes it directly, so an id without an entry would
    /// throw KeyNotFoundException.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTags = new Dictionary<int, GameObject>();

    public GUILegion(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Null until the info tab is selected for the first time. This is the only sub-panel property
    /// with a setter.
    /// </summary>
    public GUILegionInfo TagGUILegionInfo
    {
        get
        {
            return m_cGUILegionInfo;
        }
        set
        {
            m_cGUILegionInfo = value;
        }
    }

    /// <summary>
    /// Null until the reward tab has been selected once; the same holds for the manager and member
    /// properties below.
    /// </summary>
    public GUILegionReward TagGUILegionReward
    {
        get
        {
            return m_cGUILegionReward;
        }

    }

    public GUILegionManager TagGUILegionManager
    {
        get
        {
            return m_cGUILegionManager;
        }
    }

    public GUILegionMember TagGUILegionMember
    {
        get
        {
            return m_cGUILegionMember;
        }
    }

    public override void Show()
    {
        // CreateGUI must run first, because SelectTag reads m_mapTags and m_cTagParent, which
        // CreateGUI fills.
        CreateGUI();
        SetLocalPos(0, 0);
        // Every Show reopens on the info tab but sends no data request; only a tab click sends
        // one.
        SelectTag(TAG_INFO);

        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        
        base.Hiden();
    }

    /// <summary>
    /// Guarded so it runs only once. A second run would add the same keys to m_mapTags, and
    /// Dictionary.Add would throw.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_PATH)) as GameObject;

        GameObject cAnchorPos = GameObject.Find("ROOT/Anchor_Center");

        SetParent(cAnchorPos.transform);

        GameObject infoTag = m_cGUIObject.transform.Find(GUI_TAG_INFO).gameObject;
        GameObject memberTag = m_cGUIObject.transform.Find(GUI_TAG_MEMBER).gameObject;
        GameObject mamanerTag = m_cGUIObject.transform.Find(GUI_TAG_MANAGER).gameObject;
        GameObject rewardTag = m_cGUIObject.transform.Find(GUI_TAG_REWARD).gameObject;

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cTagParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;

        m_mapTags.Add(TAG_INFO, infoTag);
        m_mapTags.Add(TAG_MANAGER, mamanerTag);
        m_mapTags.Add(TAG_MEMBER, memberTag);
        m_mapTags.Add(TAG_REWARD, rewardTag);

        // All four tabs start unhighlighted; the first SelectTag highlights one of them.
        GameGUIUtility.SetTagState(infoTag, false);
        GameGUIUtility.SetTagState(memberTag, false);
        GameGUIUtility.SetTagState(mamanerTag, false);
        GameGUIUtility.SetTagState(rewardTag, false);

        GUIComponentEvent cEvent = btnClose.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnClose);

        cEvent = infoTag.AddComponent<GUIComponentEvent>();
        // The tab id is passed as the delegate argument and read back as arg[0] in OnTag.
        cEvent.AddIntputDelegate(OnTag, TAG_INFO);

        cEvent = mamanerTag.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnTag, TAG_MANAGER);

        cEvent = memberTag.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnTag, TAG_MEMBER);

        cEvent = rewardTag.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnTag, TAG_REWARD);
    }

    private void SelectTag(int tagIndex)
    {
        // Only the previously selected tab is un-highlighted. For example, going from member (1)
        // to reward (3) turns tab 1 off and tab 3 on.
        if (m_iCurSelectTag != -1)
        {
            GameObject uiSelectTag = m_mapTags[m_iCurSelectTag];
            GameGUIUtility.SetTagState(uiSelectTag, false);
        }

        m_iCurSelectTag = tagIndex;
        GameObject uiTag = m_mapTags[m_iCurSelectTag];
        GameGUIUtility.SetTagState(uiTag, true);

        // 隐藏所有
        if (m_cGUILegionInfo != null)
        {
            m_cGUILegionInfo.Hiden();
        }
        if (m_cGUILegionMember != null)
        {
            m_cGUILegionMember.Hiden();
        }
        if (m_cGUILegionManager != null)
        {
            m_cGUILegionManager.Hiden();
        }

        if (m_cGUILegionReward != null)
        {
            m_cGUILegionReward.Hiden();
        }

        // Sub-panels are created lazily and kept. On later selections the same object is shown
        // again, reparented under Parent and placed at its origin, in that order.
        switch (m_iCurSelectTag)
        {
            case TAG_INFO:
                {
                    if (m_cGUILegionInfo == null)
                    {
                        m_cGUILegionInfo = new GUILegionInfo(m_cGUIMgr);
                    }
                    m_cGUILegionInfo.Show();
                    m_cGUILegionInfo.SetParent(m_cTagParent.transform);
                    m_cGUILegionInfo.SetLocalPos(0f, 0f);
                }
                break;
            case TAG_MEMBER:
                {
                    if (m_cGUILegionMember == null)
                    {
                        m_cGUILegionMember = new GUILegionMember(m_cGUIMgr);
                    }
                    m_cGUILegionMember.Show();
                    m_cGUILegionMember.SetParent(m_cTagParent.transform);
                    m_cGUILegionMember.SetLocalPos(0f, 0f);
                }
                break;
            case TAG_MANAGER:
                {
                    if (m_cGUILegionManager == null)
                    {
                        m_cGUILegionManager = new GUILegionManager(m_cGUIMgr);
                    }
                    m_cGUILegionManager.Show();
                    m_cGUILegionManager.SetParent(m_cTagParent.transform);
                    m_cGUILegionManager.SetLocalPos(0f, 0f);
                }
                break;
            case TAG_REWARD:
                {
                    if (m_cGUILegionReward == null)
                    {
                        m_cGUILegionReward = new GUILegionReward(m_cGUIMgr);
                    }
                    m_cGUILegionReward.Show();
                    m_cGUILegionReward.SetParent(m_cTagParent.transform);
                    m_cGUILegionReward.SetLocalPos(0f, 0f);
                }
                break;
        }
    }

    public override void Refresh()
    {
        // Only the selected tab's sub-panel is refreshed, and SelectTag has created it by then.
        // With no tab selected (-1), no case matches and only the base refresh runs.
        switch (m_iCurSelectTag)
        {
            case TAG_INFO:
                {
                    m_cGUILegionInfo.Refresh();
                }
                break;
            case TAG_MEMBER:
                {
                    m_cGUILegionMember.Refresh();
                }
                break;
            case TAG_MANAGER:
                {
                    m_cGUILegionManager.Refresh();
                }
                break;
            case TAG_REWARD:
                {
                    m_cGUILegionReward.Refresh();
                }
                break;
        }

        base.Refresh();
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnTag(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int tagIndex = (int)arg[0];
            // The tab is switched before its data request is sent.
            SelectTag(tagIndex);
            switch (m_iCurSelectTag)
            {
                case TAG_INFO:
                    {
                        // Only the info tab shows the loading panel while waiting. The member and
                        // manager requests are sent without it, and the reward tab sends no
                        // request.
                        m_cGUIMgr.GetGUILoading().Show();
                        Singleton<SendAgent>.GetInstance().GetLegionBase();
                    }
                    break;
                case TAG_MEMBER:
                    {
                        Singleton<SendAgent>.GetInstance().GetLegionMember();
                    }
                    break;
                case TAG_MANAGER:
                    {
                        Singleton<SendAgent>.GetInstance().GetLegionAskMember();
                    }
                    break;
                case TAG_REWARD:
                    break;
            }
        }
    }

    public override void Initialize()
    {

    }
}
