/*
 * Lists phone contacts from the parallel name and number arrays set before Show. It keeps only
 * those whose number, once spaces are removed, fits a mainland mobile pattern and is not in the
 * already-shared list, and lets the player tick which ones to invite. CreateGUI builds the panel
 * once and wires the buttons. Show rebuilds one checkbox row per kept contact, storing each
 * checkbox at its contact's index in m_lstObjs so every handler can map ticks back to names and
 * numbers. Share passes the ticked names and numbers plus the message text to the progress window,
 * and Hiden destroys the rows so the next Show starts fresh.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Game.Utili;

public class GUISMSShare : GUIBase
{
    /// <summary>
    /// Vertical step between contact rows: each new row is placed 40 units below the previous one.
    /// </summary>
    const float GUI_PEOPLE_DIS_Y = -40f;
    const string RES_MAIN = "SMSShare/SMSShare";
    const string RES_CONTACT_PEOPLE = "SMSShare/SMSPeople";

    const string GUI_LABEL_SHARED = "Dats/SharedFriend";
    const string GUI_LABEL_NEXT_SHARED = "Dats/NextSharedFriend";
    const string GUI_LABEL_GOLD = "Dats/Gold";
    const string GUI_BTN_CLOSE = "Buttons/Close";
    const string GUI_BTN_SHARE = "Buttons/Share";
    const string GUI_BTN_SELECT_ALL = "Buttons/SelectAll";
    const string GUI_BTN_SELECT_OTHER = "Buttons/SelectOther";

    const string GUI_OBJ_PARENT = "Parent";
    const string GUI_LABEL_PEOPLE = "Text";
    const string GUI_BTN_CHECK = "Check";

    /// <summary>
    /// Row prefab loaded in CreateGUI and cloned once per kept contact by AddPeopleContact; if the
    /// load yields null, no rows are built.
    /// </summary>
    GameObject m_cResPeople;
    /// <summary>
    /// Local position for the next row; it starts at zero and moves down by GUI_PEOPLE_DIS_Y after
    /// each row, so the third row sits at y = -80. Show and Hiden reset it.
    /// </summary>
    Vector3 m_cNextPeoplePos = Vector3.zero;
    UILabel m_cLbShared;
    UILabel m_cLbNextShared;
    UILabel m_cLbGold;
    GameObject m_cBtnShare;
    GameObject m_cObjParent;

    int m_iSharedNum;
    int m_iMaxPerson;
    string m_strContent;
    /// <summary>
    /// Numbers already invited; contacts whose cleaned number equals one of these get no row. When
    /// this is null, HasSended treats every number as sent, so the list stays empty.
    /// </summary>
    string[] m_lstHasSharePhoneNum;
    int m_iGold;

    /// <summary>
    /// Parallel to m_lstTels: entry i of both arrays describes the same contact.
    /// </summary>
    string[] m_lstNames;
    /// <summary>
    /// Show writes the space-stripped numbers back into this same array, so later reads see the
    /// cleaned form.
    /// </summary>
    string[] m_lstTels;
    /// <summary>
    /// One slot per entry of m_lstNames, holding that contact's checkbox or null when the contact
    /// was filtered out, which is why every loop over it skips nulls.
    /// </summary>
    UICheckbox[] m_lstObjs;

    public GUISMSShare(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public int ISharedNum
    {
        get
        {
            return m_iSharedNum;
        }
        set
        {
            m_iSharedNum = value;
        }
    }

    public int IMaxPerson
    {
        get
        {
            return m_iMaxPerson;
        }
        set
        {
            m_iMaxPerson = value;
        }
    }

    public string StrContent
    {
        get
        {
            return m_strContent;
        }
        set
        {
            m_strContent = value;
        }
    }

    public string[] LstHasSharePhoneNum
    {
        get
        {
            return m_lstHasSharePhoneNum;
        }
        set
        {
            m_lstHasSharePhoneNum = value;
        }
    }

    public int IGold
    {
        get
        {
            return m_iGold;
        }
        set
        {
            m_iGold = value;
        }
    }

    public string[] LstNames
    {
        get
        {
            return m_lstNames;
        }
        set
        {
            m_lstNames = value;
        }
    }

    public string[] LstTels
    {
        get
        {
            return m_lstTels;
        }
        set
        {
            m_lstTels = value;
        }
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// The early return when m_cGUIObject exists also keeps the button handlers from being added
    /// again on later Show calls.
    /// </summary>
    void CreateGUI()
    {
        if(m_cGUIObject != null)
        {
            return;
        }
        // The panel is parented under this centre anchor found by path, so the path must exist in
        // the scene.
        GameObject tNGUIRoot = GameObject.Find("ROOT/Anchor_Center");
        m_cResPeople = Resources.Load(RES_CONTACT_PEOPLE) as GameObject;
        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        SetParent(tNGUIRoot.transform);


        GameObject tNBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject tNBtnSelectAll = m_cGUIObject.transform.Find(GUI_BTN_SELECT_ALL).gameObject;
        GameObject tNBtnSelectOther = m_cGUIObject.transform.Find(GUI_BTN_SELECT_OTHER).gameObject;
        m_cBtnShare = m_cGUIObject.transform.Find(GUI_BTN_SHARE).gameObject;
        m_cObjParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;

        m_cLbGold = m_cGUIObject.transform.Find(GUI_LABEL_GOLD).GetComponent<UILabel>();
        m_cLbShared = m_cGUIObject.transform.Find(GUI_LABEL_SHARED).GetComponent<UILabel>();
        m_cLbNextShared = m_cGUIObject.transform.Find(GUI_LABEL_NEXT_SHARED).GetComponent<UILabel>();


        GUIComponentEvent tNComponentEvent = null;

        //close
        tNComponentEvent = tNBtnClose.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnClose);

        tNComponentEvent = tNBtnSelectAll.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnSelectAll);

        tNComponentEvent = tNBtnSelectOther.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnSelectOther);

        tNComponentEvent = m_cBtnShare.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnShare);

    }

    public override void Show()
    {
        CreateGUI();

        

        // Rows are laid out from the top of the list again on every Show.
        m_cNextPeoplePos = Vector3.zero;

        if(m_lstNames != null)
        {
            m_lstObjs = new UICheckbox[m_lstNames.Length];
            for (int i = 0; i < m_lstNames.Length; i++)
            {/*此处要处理带“86”前缀及空格的号码*/

                // Accepts 11 digits starting with 1 whose second digit is 3 to 8, optionally
                // preceded by "+86" or "86"; for example "+86 13x xxxx xxxx" passes once its
                // spaces are gone.
                string Tel86Pattern = @"^((\+86)|(86))?[1][3-8]\d{9}$";
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant;
                Regex temRegex = new Regex(Tel86Pattern, options);

                // Stripping spaces before matching lets numbers typed with gaps pass, and the
                // cleaned value is what the row shows, what HasSended compares and what OnShare
                // passes on.
                m_lstTels[i] = m_lstTels[i].Replace(" ", string.Empty);

                if (temRegex.IsMatch(m_lstTels[i]))
                {
                    if (!HasSended(m_lstTels[i]))
                    {
                        AddPeopleContact(i);
                    }
                    else
                    {
                        Debug.Log("已经发送给 " + m_lstTels[i].ToString());
                    }
                }
                else
                {
                    Debug.Log("未通过正则  i = " + i + " : " + m_lstNames[i] +":"+m_lstTels[i]);
                }
            }
        }
        else
        {
            Debug.Log("m_lstNames = null !!!!!!");
            m_lstObjs = new UICheckbox[0];
        }

        // Scroll goes back to the start after the rows are rebuilt.
        UIDraggablePanel tNDraggablePanel = m_cObjParent.GetComponent<UIDraggablePanel>();
        tNDraggablePanel.ResetPosition();

        m_cLbShared.text = "已经邀请" + m_iSharedNum + "(最多" + m_iMaxPerson + ")好友";
        m_cLbGold.text = m_iGold + "元宝";

        // Share starts disabled and is enabled only if at least one row exists; rows arrive
        // unchecked from AddPeopleContact and are all ticked here, so the list opens fully
        // selected.
        GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, false);
        bool tBShowBtnShare = false;
        for (int i = 0; i < m_lstObjs.Length; i++)
        {
            if(m_lstObjs[i] == null)
            {
                continue;
            }
            UICheckbox tNCheck = m_lstObjs[i];
            tNCheck.isChecked = true;
            tBShowBtnShare = true;
        }

        if(tBShowBtnShare)
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, true);
        }

        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// Exact string match against each already-shared number: true when found, false when not
    /// found, and true when the list is null.
    /// </summary>
    bool HasSended(string tel)
    {
        if (m_lstHasSharePhoneNum != null)
        {
            for (int i = 0; i < m_lstHasSharePhoneNum.Length; i++)
            {
                if (tel.Equals(m_lstHasSharePhoneNum[i]))
                {
                    return true;
                }
            }
            return false;
        }
        return true;
    }

    public override void Hiden()
    {
        // Object.Destroy takes effect at the end of the frame, so childCount does not shrink
        // during this loop and every row is removed.
        for (int i = 0; i < m_cObjParent.transform.childCount; i++)
        {
            Object.Destroy(m_cObjParent.transform.GetChild(i).gameObject);
        }
        m_cNextPeoplePos = Vector3.zero;
        // Parks the panel at a far local position instead of destroying it, so CreateGUI's objects
        // are reused on the next Show.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        // Drops the row prefab reference along with the panel.
        m_cResPeople = null;
        base.Destory();
    }


    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    //分享
    void OnShare(GUI_INPUT_INFO info, params object[] arg)
    {
        // Ticked contacts are collected in list order; names and numbers are added together, so
        // the two output arrays stay aligned.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            List<string> tPeoples = new List<string>();
            List<string> tTels = new List<string>();

            for (int i = 0; i < m_lstObjs.Length; i++)
            {
                if(m_lstObjs[i] == null)
                {
                    continue;
                }
                UICheckbox tNCheck = m_lstObjs[i];
                if (tNCheck.isChecked)
                {
                    tPeoples.Add(m_lstNames[i]);
                    tTels.Add(m_lstTels[i]);
                }
            }

            string[] tLstNames = tPeoples.ToArray();
            string[] tLstTels = tTels.ToArray();
            //开始发送
            GUISMSShareProgress tGuiSMSShareProgress = m_cGUIMgr.GetGUISMSShareProgress();
            tGuiSMSShareProgress.LstNames = tLstNames;
            tGuiSMSShareProgress.LstPhoneNums = tLstTels;
            tGuiSMSShareProgress.StrSMSContent = m_strContent;
            tGuiSMSShareProgress.Show();
            tGuiSMSShareProgress.SendSMS();

            // Hiding also destroys this list's rows.
            Hiden();
        }
    }

    //选中
    void OnCheck(GUI_INPUT_INFO info, params object[] arg)
    {
        // Re-scans every box after a row click and enables Share as soon as one ticked box is
        // found, otherwise leaving it disabled.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, false);
            for (int i = 0; i < m_lstObjs.Length; i++)
            {
                if (m_lstObjs[i] == null)
                {
                    continue;
                }
                UICheckbox tNCheck = m_lstObjs[i];
                if (tNCheck.isChecked)
                {
                    GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, true);
                    break;
                }
            }
        }
    }

    //全选
    void OnSelectAll(GUI_INPUT_INFO info, params object[] arg)
    {
        // Ticks every row and enables Share without checking whether any row exists.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            for (int i = 0; i < m_lstObjs.Length; i++)
            {
                if (m_lstObjs[i] == null)
                {
                    continue;
                }
                UICheckbox tNCheck = m_lstObjs[i];
                tNCheck.isChecked = true;
            }
            GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, true);
        }
    }

    //反选
    void OnSelectOther(GUI_INPUT_INFO info, params object[] arg)
    {
        // Flips every row, then re-scans like OnCheck; with three rows all ticked, all end
        // unticked and Share ends disabled.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            for (int i = 0; i < m_lstObjs.Length; i++)
            {
                if (m_lstObjs[i] == null)
                {
                    continue;
                }
                UICheckbox tNCheck = m_lstObjs[i];
                tNCheck.isChecked = !tNCheck.isChecked;
            }

            GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, false);

            for (int i = 0; i < m_lstObjs.Length; i++)
            {
                if (m_lstObjs[i] == null)
                {
                    continue;
                }
                UICheckbox tNCheck = m_lstObjs[i];
                if (tNCheck.isChecked)
                {
                    GameGUIUtility.SetRedImageButtonEnable(m_cBtnShare, true);
                    break;
                }
            }

        }
    }

    void AddPeopleContact(int index)
    {
        // Without the prefab the contact gets no row and its m_lstObjs slot stays null.
        if(m_cResPeople == null)
        {
            return;
        }

        GameObject tNPeople = Object.Instantiate(m_cResPeople) as GameObject;
        // Parenting comes first so the scale and position set next are relative to the list
        // parent.
        tNPeople.transform.parent = m_cObjParent.transform;
        tNPeople.transform.localScale = Vector3.one;
        tNPeople.transform.localPosition = m_cNextPeoplePos;
        m_cNextPeoplePos += new Vector3(0, GUI_PEOPLE_DIS_Y, 0);

        UILabel tLbText = tNPeople.transform.Find(GUI_LABEL_PEOPLE).GetComponent<UILabel>();
        tLbText.text = m_lstNames[index] + " " + m_lstTels[index];
        UICheckbox tNCheck = tNPeople.transform.Find(GUI_BTN_CHECK).GetComponent<UICheckbox>();

        // Stored at the contact's own index rather than a row counter, so m_lstObjs[i] always
        // lines up with m_lstNames[i] and m_lstTels[i].
        m_lstObjs[index] = tNCheck;

        // Starts unchecked; Show ticks it afterwards, and later clicks on it go to OnCheck.
        tNCheck.isChecked = false;
        GUIComponentEvent tNComponentEvent = tNCheck.gameObject.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnCheck);

    }


}
