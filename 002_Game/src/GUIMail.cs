/*
 * Drives the mail window, which has a receive tab that lists the player's mail in pages of eight,
 * a write tab for sending, and a GUIRead child window that shows one mail. Show builds the prefab
 * once through CreateGUI, which opens the receive tab. RefreshReceive then reads the role's mail
 * list, works out the page count and rebuilds the row objects for the current page. Clicking a row
 * sends a read request and opens GUIRead, which RefreshGUIRead fills from a Mail. Reply,
 * select-all and delete also go out as SendAgent requests. Panels are hidden by moving them
 * off-screen, not destroyed.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUIMail : GUIBase
{
    private const int TAG_RECEIVE = 0;
    private const int TAG_WRITE = 1;
    private const int MAIL_SHOW_TITLE_LENGTH = 8;

    private const string MAIL_STATE_OPEN_IMG = "Mail_Open";
    private const string MAIL_STATE_CLOSE_IMG = "Mail_Close";

    private const string RES_MAIL = "GUIMail/Mail";
    private const string RES_MAIL_PATH = "GUIMail/MailPanel";
    private const string RES_MAIL_RECEIVE = "GUIMail/Receive";
    private const string RES_MAIL_WRITE = "GUIMail/Write";
    private const string RES_MAIL_READ = "GUIMail/Read";

    private const string GUI_ANCHOR = "ROOT/Anchor_Center";

    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_TAG_RECEIVE = "All_Button/Receive";
    private const string GUI_TAG_WRITE = "All_Button/Write";

    private const string GUI_PANEL_PARENT = "Parent";

    private const string GUI_MAIL_PARENT = "ClipPanel/Parent";
    private const string GUI_MAIL_PAGES = "Page";
    private const string GUI_MAIL_BTN_SELECT_ALL = "SelectAll";
    private const string GUI_MAIL_BTN_DEL = "Delete";

    private const string GUI_MAIL_CHECKBOX_SELECT = "SelectCheckBox";
    private const string GUI_MAIL_DRAG_OBJ = "Info";
    private const string GUI_MAIL_NAME = "Info/Sender";
    private const string GUI_MAIL_TIME = "Info/Time";
    private const string GUI_MAIL_TITLE = "Info/Title";
    private const string GUI_MAIL_STATE = "Info/State";

    private const string GUI_INPUT_TITLE = "Dats/Title";
    private const string GUI_INPUT_CONTENT = "Dats/Text";
    private const string GUI_INPUT_NAME = "Dats/Name";

    private const string GUI_BTN_SEND = "Send";

    //main
    private GameObject m_cResMail;
    private GameObject m_cMailReceive;
    private GameObject m_cMailWrite;
    private GameObject m_cMailClose;
    private GameObject m_cTagReceive;
    private GameObject m_cTagWrite;
    private GameObject m_cMailPanelParent;
    private GameObject m_cMailParent;
    private UILabel m_cReceivePages;
    //curpage
    private List<GameObject> m_lstReceiveMail = new List<GameObject>();
    /// <summary>
    /// Zero-based page index; RefreshReceive clamps it into 0 to m_iMaxPage - 1, where m_iMaxPage
    /// is the page count it last worked out.
    /// </summary>
    private int m_iCurPage = 0;
    private int m_iMaxPage;
    /// <summary>
    /// Eight mails per page, laid out two per line, gives four lines on a full page.
    /// </summary>
    private int m_iPageMailNum = 8;
    private int m_iPagesWNum = 2;
    /// <summary>
    /// Resting local position of the row parent, captured when the receive panel is built; OnMail
    /// measures drags against it and snaps the parent back to it.
    /// </summary>
    private Vector3 m_cParentPos;
    private Vector3 m_vNextPos = Vector3.zero;
    /// <summary>
    /// Horizontal step between the two columns and vertical step between lines, in local units.
    /// </summary>
    private float m_fDisW = 310f;
    private float m_fDisH = 60f;
    //writer
    private UIInput m_cInputTitle;
    private UIInput m_cInputMsg;
    private UIInput m_cInputName;
    //other GUI
    public GUIRead m_cGUIRead;

    /// <summary>
    /// Maps each mail ID to its row object on the current page, so select-all and delete can reach
    /// each row's checkbox; Dictionary.Add throws if the same ID appears twice on one page.
    /// </summary>
    private Dictionary<long, GameObject> m_mapCurPageMailObjs = new Dictionary<long, GameObject>();

    public GUIMail(GUIManager guiMgr)
        : base(guiMgr)
    { 
        // The mail window sits on the panel layer; GUIRead is given GUI_PANEL1 instead.
        this.m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void  Initialize()
    {
        
    }

    /// <summary>
    /// Does its work only while no window object exists, so handlers are attached once. It creates
    /// the GUIRead child, loads the row prefab, instantiates the panel under the centre anchor,
    /// wires the tab and close buttons, and opens the receive tab with that tab highlighted.
    /// </summary>
    private void CreateGUI()
    {
        if (this.m_cGUIObject == null)
        {
            GameObject cParent = GameObject.Find(GUI_ANCHOR);
            this.m_cGUIRead = new GUIRead(this.m_cGUIMgr,this);

            // The row prefab is only loaded here, not instantiated; ShowReceiveCurPage clones it
            // once for each mail row.
            m_cResMail = Resources.Load(RES_MAIL) as GameObject;
            this.m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIL_PATH)) as GameObject;
            base.SetParent(cParent.transform);

            m_cMailClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cTagReceive = m_cGUIObject.transform.Find(GUI_TAG_RECEIVE).gameObject;
            m_cTagWrite = m_cGUIObject.transform.Find(GUI_TAG_WRITE).gameObject;
            m_cMailPanelParent = m_cGUIObject.transform.Find(GUI_PANEL_PARENT).gameObject;

            GUIComponentEvent kGUICE = m_cTagWrite.AddComponent<GUIComponentEvent>();
            // The tab constant passed here comes back as arg[0] in OnTag.
            kGUICE.AddIntputDelegate(this.OnTag, TAG_WRITE);
            kGUICE = m_cTagReceive.AddComponent<GUIComponentEvent>();
            kGUICE.AddIntputDelegate(this.OnTag, TAG_RECEIVE);
            kGUICE = m_cMailClose.AddComponent<GUIComponentEvent>();
            kGUICE.AddIntputDelegate(this.OnClose);
            
            this.ShowReceive();
            GameGUIUtility.SetTagState(m_cTagReceive, true);
            GameGUIUtility.SetTagState(m_cTagWrite, false);
        }
    }

    /// <summary>
    /// Builds the receive panel on first use, then hides the write panel and moves the receive
    /// panel into place. It does not fill in any rows; RefreshReceive must run after the panel
    /// exists before any mail appears.
    /// </summary>
    private void ShowReceive()
    {
        if (this.m_cMailReceive == null)
        {
            this.m_cMailReceive = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIL_RECEIVE)) as GameObject;
            this.m_cMailReceive.transform.parent = this.m_cMailPanelParent.transform;
            this.m_cMailReceive.transform.localScale = Vector3.one;
            this.m_cReceivePages = this.m_cMailReceive.transform.Find(GUI_MAIL_PAGES).GetComponent<UILabel>();
            this.m_cMailParent = this.m_cMailReceive.transform.Find(GUI_MAIL_PARENT).gameObject;

            GameObject cSelectAll = this.m_cMailReceive.transform.Find(GUI_MAIL_BTN_SELECT_ALL).gameObject;
            GameObject cBtnDel = this.m_cMailReceive.transform.Find(GUI_MAIL_BTN_DEL).gameObject;
            // Captured before any drag happens, so OnMail can tell how far the list has been
            // dragged.
            this.m_cParentPos = this.m_cMailParent.transform.localPosition;
            
            GUIComponentEvent kGUICE = cSelectAll.AddComponent<GUIComponentEvent>();
            kGUICE.AddIntputDelegate(this.OnSelectAll);
            kGUICE = cBtnDel.AddComponent<GUIComponentEvent>();
            kGUICE.AddIntputDelegate(this.OnDelMailSelect);
        }
        this.HidenWrite();
        this.m_cMailReceive.transform.localPosition = Vector3.zero;

    }

    /// <summary>
    /// Builds the write panel on first use and finds its three inputs; ReMail, WriteMail and
    /// ClearWriteInput all rely on these fields.
    /// </summary>
    private void ShowWrite()
    {
        if (this.m_cMailWrite == null)
        {
            this.m_cMailWrite = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIL_WRITE)) as GameObject;
            this.m_cMailWrite.transform.parent = this.m_cMailPanelParent.transform;
            this.m_cMailWrite.transform.localScale = Vector3.one;

            this.m_cInputTitle = this.m_cMailWrite.transform.Find(GUI_INPUT_TITLE).GetComponent<UIInput>();
            this.m_cInputName = this.m_cMailWrite.transform.Find(GUI_INPUT_NAME).GetComponent<UIInput>();
            this.m_cInputMsg = this.m_cMailWrite.transform.Find(GUI_INPUT_CONTENT).GetComponent<UIInput>();
            
            GameObject cSendBtn = this.m_cMailWrite.transform.Find(GUI_BTN_SEND).gameObject;
            GUIComponentEvent kGUICE = cSendBtn.AddComponent<GUIComponentEvent>();
            kGUICE.AddIntputDelegate(this.OnSend);
        }
        this.HidenReceive();
        this.m_cMailWrite.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Opens the write panel addressed back to the sender, with the original title behind a fixed
    /// prefix and an empty body. The tab highlight is not changed here.
    /// </summary>
    public void ReMail(string title, string senderName)
    {
        ShowWrite();
        this.m_cInputTitle.text = "回复：" + title;
        this.m_cInputName.text = senderName;
        this.m_cInputMsg.text = string.Empty;
    }

    public void WriteMail(string title, string senderName)
    {
        ShowWrite();
        this.m_cInputTitle.text = title;
        this.m_cInputName.text = senderName;
        this.m_cInputMsg.text = string.Empty;
    }

    /// <summary>
    /// Does nothing until the write panel has been built, because the input fields are only
    /// assigned at that point.
    /// </summary>
    public void ClearWriteInput()
    {
        if (this.m_cMailWrite == null)
        {
            return;
        }
        this.m_cInputTitle.text = string.Empty;
        this.m_cInputName.text = string.Empty;
        this.m_cInputMsg.text = string.Empty;
    }

    private void HidenReceive()
    {
        if (this.m_cMailReceive != null)
        {
            // Moving the panel 10000 units hides it but keeps its objects, and in the write panel
            // its typed text, for the next tab switch.
            this.m_cMailReceive.transform.localPosition = Vector3.one * 10000;
        }

    }

    private void HidenWrite()
    {
        if (this.m_cMailWrite != null)
        {
            this.m_cMailWrite.transform.localPosition = Vector3.one * 10000;
        }

    }

    /// <summary>
    /// Unity defers Object.Destroy until the end of the frame, so old rows still exist briefly
    /// while the new ones are added.
    /// </summary>
    private void ClearShowReceiveMail()
    {
        foreach (GameObject cMailObj in m_lstReceiveMail)
        {
            UnityEngine.Object.Destroy(cMailObj);
        }
        m_lstReceiveMail.Clear();
        m_mapCurPageMailObjs.Clear();
    }
    /// <summary>
    /// Works out the page count by rounding up, then clamps the current page before redrawing. With
    /// 17 mails and 8 per page, 17 / 8 = 2 with remainder 1, so m_iMaxPage is 3, and a current page
    /// of 5 becomes 2. With no mail m_iMaxPage is 0: the first clamp gives -1 and the second brings
    /// it back to 0. Nothing happens before the receive panel exists.
    /// </summary>
    public void RefreshReceive()
    {
        if (this.m_cMailReceive != null)
        {
            List<Mail> mailList = Role.ROLE.GetMailProperty().GetMailList();
            m_iMaxPage = mailList.Count / m_iPageMailNum;
            if (mailList.Count % m_iPageMailNum != 0)
            {
                m_iMaxPage++;
            }

            if (this.m_iCurPage >= this.m_iMaxPage - 1)
            {
                this.m_iCurPage = this.m_iMaxPage - 1;
            }
            if (this.m_iCurPage < 0)
            {
                this.m_iCurPage = 0;
            }

            ShowReceiveCurPage();
        }
    }
    
    /// <summary>
    /// Rebuilds the rows for m_iCurPage from the mail list sorted highest ID first, places them in
    /// two columns, and then updates or hides the page label. Indices past the end of the list are
    /// skipped, so the last page can hold fewer than eight rows.
    /// </summary>
    private void ShowReceiveCurPage()
    {
        ClearShowReceiveMail();
        this.m_vNextPos = Vector3.zero;

        List<Mail> mailList = Role.ROLE.GetMailProperty().GetMailList();
        mailList.Sort(Comparison);
        
        // Each page covers one block of eight indices; page 1, for example, covers indices 8 to
        // 15.
        for (int i = m_iCurPage * m_iPageMailNum; i < (m_iCurPage + 1) * m_iPageMailNum; i++)
        {
            if (i < mailList.Count)
            {
                GameObject cMail = UnityEngine.Object.Instantiate(this.m_cResMail) as GameObject;

                cMail.transform.parent = this.m_cMailParent.transform;
                cMail.transform.localScale = Vector3.one;
                this.m_lstReceiveMail.Add(cMail);
                cMail.transform.localPosition = this.m_vNextPos;

                GameObject cMailDarg = cMail.transform.Find(GUI_MAIL_DRAG_OBJ).gameObject;
                UILabel cMailFrom = cMail.transform.Find(GUI_MAIL_NAME).GetComponent<UILabel>();
                UILabel cMailTime = cMail.transform.Find(GUI_MAIL_TIME).GetComponent<UILabel>();
                UISprite cMailState = cMail.transform.Find(GUI_MAIL_STATE).GetComponent<UISprite>();
                UICheckbox cMailSeleced = cMail.transform.Find(GUI_MAIL_CHECKBOX_SELECT).GetComponent<UICheckbox>();
                // New rows always start unchecked, so selections are lost on a page change or
                // refresh.
                cMailSeleced.isChecked = false;
                cMailFrom.text = mailList[i].GetMailFromName();
                cMailTime.text = mailList[i].GetMailTime();
                // System and system-buddy mails get a different sender colour; the read window hides
                // Reply for the same types.
                if (mailList[i].GetMailType() == GAME_DEFINE.MAIL_TYPE_SYSTEM || mailList[i].GetMailType() == GAME_DEFINE.MAIL_TYPE_SYSTEM_BUDDY)
                {
                    cMailFrom.color = new Color32(192, 129, 129, 255);
                    cMailFrom.effectColor = new Color32(94, 52, 42, 255);
                }

                UILabel cMailTitle = cMail.transform.Find(GUI_MAIL_TITLE).GetComponent<UILabel>();
                string szTitle = mailList[i].GetMailTitle();
                // A title of six or more characters keeps its first five and gains "...", so a
                // ten-character title shows as five characters plus the dots; titles of five or
                // fewer characters show unchanged.
                if (szTitle.Length >= 6)
                {
                    szTitle = szTitle.Substring(0, 5) + "...";
                }
                cMailTitle.text = szTitle;
                if (mailList[i].GetMailState() == (int)GAME_DEFINE.MAIL_STATE_READ)
                {
                    cMailState.spriteName = MAIL_STATE_OPEN_IMG;
                }
                else
                {
                    cMailState.spriteName = MAIL_STATE_CLOSE_IMG;
                }

                // Moves the layout cursor on. With two columns the limit is 310, so x goes 0 then
                // 310; after the second row x goes back to 0 and y drops by 60, giving lines at y
                // = 0, -60, -120 and -180.
                if (this.m_vNextPos.x < (m_iPagesWNum - 1) * m_fDisW)
                {
                    this.m_vNextPos.x += m_fDisW;
                }
                else
                {
                    this.m_vNextPos.x = 0;
                    this.m_vNextPos.y -= m_fDisH;
                }

                GUIComponentEvent kGUICE = cMailDarg.AddComponent<GUIComponentEvent>();
                // The mail ID comes back as arg[0] in OnMail. The handler is attached to the Info
                // child, so both drags and clicks on that area reach OnMail.
                kGUICE.AddIntputDelegate(this.OnMail, mailList[i].GetMailID());

                m_mapCurPageMailObjs.Add(mailList[i].GetMailID(), cMail);
            }
        }

        // An empty mailbox hides the page label instead of showing "1/0".
        if (m_iMaxPage == 0)
        {
            m_cReceivePages.gameObject.SetActiveRecursively(false);
        }
        else
        {
            m_cReceivePages.gameObject.SetActiveRecursively(true);
            this.m_cReceivePages.text = (m_iCurPage + 1) + "/" + m_iMaxPage;
        }
    }

    /// <summary>
    /// Orders mails by descending ID: comparing IDs 9 and 5 returns -1, so 9 comes first.
    /// </summary>
    int Comparison(Mail m1, Mail m2)
    {
        if (m1.GetMailID() > m2.GetMailID())
        {
            return -1;
        }
        else if (m1.GetMailID() < m2.GetMailID())
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// On click, filter-checks the title and then the body, then requires a non-empty title and
    /// recipient. At the first failure it shows a message and stops; only when all checks pass is
    /// the send request made. The inputs are not cleared here.
    /// </summary>
    private void OnSend(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string szContent = this.m_cInputMsg.text;
            string szToName = this.m_cInputName.text;
            string szTitle = this.m_cInputTitle.text;
            if (GameLogicManager.CheckFilterTxt(this.m_cInputTitle.text))
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("邮件标题名包含非法字符, 请修改!");
                return;
            }
            if (GameLogicManager.CheckFilterTxt(this.m_cInputMsg.text))
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("角色名包含非法字符, 请修改!");
                return;
            }
            if (szTitle.Equals(string.Empty))
            {
                string szMessage = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(ERROR_DEFINE.SYSTEM_MAIL_TITLE_EMPTY).MessageText;
                this.m_cGUIMgr.GetMessage().ShowMessageYes(szMessage);
                return;
            }
            if (szToName.Equals(string.Empty))
            {
                string szMessage = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1412).MessageText;
                this.m_cGUIMgr.GetMessage().ShowMessageYes(szMessage);
                return;
            }

            Singleton<SendAgent>.GetInstance().ReqSendMail(szContent,szTitle,szToName);
        }
    }

    /// <summary>
    /// Handles input for every row. A drag slides the row parent sideways. A press event with
    /// m_bDone false turns the drag distance into a page change or a mail open. fMx is the resting
    /// x minus the current x: dragging 40 units left gives 40 and moves to the next page if there
    /// is one, while dragging 40 right gives -40 and moves back. In both cases the parent snaps
    /// back to rest. A shift of at most one unit counts as a tap on that row.
    /// </summary>
    private void OnMail(GUI_INPUT_INFO info,object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            Vector3 localPos = this.m_cMailParent.transform.localPosition;


            // Only the horizontal part of the delta is applied, so the list never moves
            // vertically.
            localPos += new Vector3(info.m_vecDelta.x, 0, 0);
            this.m_cMailParent.transform.localPosition = localPos;
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS && info.m_bDone == false)
        {
            float fMx = this.m_cParentPos.x - this.m_cMailParent.transform.localPosition.x;
            if (fMx > 0)
            {
                if (this.m_iCurPage + 1 < this.m_iMaxPage)
                {
                    this.m_iCurPage++;
                    this.ShowReceiveCurPage();
                }
                this.m_cMailParent.transform.localPosition = this.m_cParentPos;
            }

            if (fMx < 0)
            {
                if (this.m_iCurPage - 1 >= 0)
                {
                    this.m_iCurPage--;
                    this.ShowReceiveCurPage();
                }
                this.m_cMailParent.transform.localPosition = this.m_cParentPos;
            }

            if (Mathf.Abs(fMx) <= 1)
            {
                // Unboxing only works if the value registered in ShowReceiveCurPage is a long.
                long lMailId = (long)arg[0];
                // Show comes before the read request so the read window's prefab already exists by
                // the time Refresh is called; Refresh does nothing without it.
                m_cGUIRead.Show();
                Singleton<SendAgent>.GetInstance().ReqReadMail(lMailId);
                this.m_cGUIMgr.GetGUILoading().Show();
            }
        }
    }

    /// <summary>
    /// Refresh ignores the call if the read window has not been built yet.
    /// </summary>
    public void RefreshGUIRead(Mail m)
    {
        this.m_cGUIRead.Refresh(m);
    }

    /// <summary>
    /// Clears both tab highlights, then lights the tab whose constant arrived in arg[0] and
    /// switches to its panel; any other value leaves both tabs unlit.
    /// </summary>
    private void OnTag(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_cTagReceive, false);
            GameGUIUtility.SetTagState(m_cTagWrite, false);
            int nTag = (int)arg[0];
            switch (nTag)
            {
                case TAG_RECEIVE:
                    GameGUIUtility.SetTagState(m_cTagReceive, true);
                    ShowReceive();
                    break;
                case TAG_WRITE:
                    GameGUIUtility.SetTagState(m_cTagWrite, true);
                    ShowWrite();
                    break;
            }
        }
    }

    /// <summary>
    /// Checks every row on the current page only; mails on other pages are not affected.
    /// </summary>
    private void OnSelectAll(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            foreach (long lMailId in this.m_mapCurPageMailObjs.Keys)
            {
                GameObject cMail = this.m_mapCurPageMailObjs[lMailId];
                UICheckbox cMailSeleced = cMail.transform.Find(GUI_MAIL_CHECKBOX_SELECT).GetComponent<UICheckbox>();
                cMailSeleced.isChecked = true;
            }
        }
    }

    /// <summary>
    /// Sends a separate delete request for each checked row on the current page and shows the
    /// loading window with each one. Rows are not removed here; they stay until the page is
    /// rebuilt.
    /// </summary>
    private void OnDelMailSelect(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            foreach (long lMailId in this.m_mapCurPageMailObjs.Keys)
            {
                GameObject cMail = this.m_mapCurPageMailObjs[lMailId];
                UICheckbox cMailSeleced = cMail.transform.Find(GUI_MAIL_CHECKBOX_SELECT).GetComponent<UICheckbox>();
                if (cMailSeleced.isChecked == true)
                {
                    SendAgent.GetInstance().ReqDeleteMail(lMailId);
                    this.m_cGUIMgr.GetGUILoading().Show();
                }
            }
        }
    }
    
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            this.Hiden();
        }
    }

 

    /// <summary>
    /// This override does not call base.Show, and Hiden does not call base.Hiden; in this class
    /// visibility is set only through position.
    /// </summary>
    public override void Show()
    {
        this.CreateGUI();
        this.SetLocalPos(0f,0f);
    }

    public override void Hiden()
    {
        this.SetLocalPos(Vector3.one * 10000);
    }

    /// <summary>
    /// Always returns true and does not call the base update.
    /// </summary>
    public override bool Update()
    {
        return true;
    }


    public override void Destory()
    {


        base.Destory();

    }
}

/// <summary>
/// Read window for a single mail, owned by GUIMail. Show loads the prefab once. Refresh fills the
/// window from a Mail and stores its ID, which the Reply, Delete and Add Buddy handlers use to act
/// on that mail.
/// </summary>
public class GUIRead : GUIBase
{
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIMail/Read";
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_BTN_DELETE = "All_Button/Delete";
    private const string GUI_BTN_RE = "All_Button/Re";
    private const string GUI_BTN_BUDDY = "All_Button/AddBuddy";
    private const string GUI_LABEL_TITLE = "Dats/Title";
    private const string GUI_LABEL_CONTENT = "Dats/MsgPanel/Msg";
    private const string GUI_LABEL_SENDNAME = "Dats/Name";
    private const string GUI_LABEL_TIME = "Dats/Time";
    private GameObject m_cBtnClose;
    private GameObject m_cBtnDelete;
    private GameObject m_cBtnReply;
    private GameObject m_cTime;
    private GameObject m_cBtnBuddy;
    private UILabel m_cTitleLabel;
    private UILabel m_cContent;
    private UILabel m_cRecvName;
    private UILabel m_cTimeLabel;
    /// <summary>
    /// ID of the mail last passed to Refresh; each button handler works from it.
    /// </summary>
    private long m_lMailID;
    private GUIMail m_cGUIParent;
    public GUIRead(GUIManager guiMgr, GUIMail guiParent)
        : base(guiMgr)
    { 
        this.m_eLayer = GUILAYER.GUI_PANEL1;
        this.m_cGUIParent = guiParent;
    }

    /// <summary>
    /// Builds the window only once. If the prefab does not instantiate, no parent or buttons are
    /// set and the object stays null, so a later Show tries again.
    /// </summary>
    private void LoadPrefab()
    {
        if (this.m_cGUIObject == null)
        {
            GameObject cParent = GameObject.Find(GUI_ANCHOR);
            this.m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            if (this.m_cGUIObject != null)
            {
                base.SetParent(cParent.transform);
                this.FindGameObject();
            }
        }
    }

    private void FindGameObject()
    {
        this.m_cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        this.m_cBtnDelete = m_cGUIObject.transform.Find(GUI_BTN_DELETE).gameObject;
        this.m_cBtnReply = m_cGUIObject.transform.Find(GUI_BTN_RE).gameObject;
        this.m_cBtnBuddy = m_cGUIObject.transform.Find(GUI_BTN_BUDDY).gameObject;
        this.m_cTitleLabel = this.m_cGUIObject.transform.Find(GUI_LABEL_TITLE).GetComponent<UILabel>();
        this.m_cContent = this.m_cGUIObject.transform.Find(GUI_LABEL_CONTENT).GetComponent<UILabel>();
        this.m_cRecvName = this.m_cGUIObject.transform.Find(GUI_LABEL_SENDNAME).GetComponent<UILabel>();
        this.m_cTimeLabel = this.m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();


        GUIComponentEvent component = this.m_cBtnReply.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(this.OnReply);
        component = this.m_cBtnClose.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(this.OnClose);
        component = this.m_cBtnDelete.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(this.OnDelete);
        component = this.m_cBtnBuddy.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(this.OnAddBuddy);
    }

    /// <summary>
    /// Looks up the mail by its stored ID and asks the server to add the sender as a buddy; Refresh
    /// shows this button only for system-buddy mail.
    /// </summary>
    private void OnAddBuddy(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Mail m = Role.ROLE.GetMailProperty().GetHaveMailByID(this.m_lMailID);
            SendAgent.GetInstance().MailAddBuddy(m.SendRoleID);
        }
    }

    /// <summary>
    /// Opens the mail window's write panel filled in as a reply, then hides this window.
    /// </summary>
    private void OnReply(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Mail m = Role.ROLE.GetMailProperty().GetHaveMailByID(this.m_lMailID);
            this.m_cGUIMgr.GetGUIMail().ReMail(m.GetMailTitle(), m.GetMailFromName());
            this.Hiden();
        }
    }



    /// <summary>
    /// Does nothing until LoadPrefab has run. Reply is hidden for system and system-buddy mail, and
    /// Add Buddy is shown only for system-buddy mail.
    /// </summary>
    public void Refresh(Mail m)
    {
        if (this.m_cGUIObject == null)
        {
            return;
        }
        if (m.GetMailType() == GAME_DEFINE.MAIL_TYPE_SYSTEM || m.GetMailType() == GAME_DEFINE.MAIL_TYPE_SYSTEM_BUDDY)
        {
            this.m_cBtnReply.SetActiveRecursively(false);
        }
        else
        {
            this.m_cBtnReply.SetActiveRecursively(true);
        }
        this.m_cTitleLabel.text = m.GetMailTitle();
        UIDraggablePanel panel = m_cContent.gameObject.transform.parent.GetComponent<UIDraggablePanel>();
        
        // Scrolls the content panel back to its start before the new text is set.
        panel.ResetPosition();
        this.m_cContent.text = m.GetContent();
        // Fits a collider to the label for its new text.
        NGUITools.AddWidgetCollider(m_cContent.gameObject);
        this.m_cRecvName.text = m.GetMailFromName();
        this.m_cTimeLabel.text = m.GetMailTime();
        this.m_lMailID = m.GetMailID();
        if (m.GetMailType() == (int)GAME_DEFINE.MAIL_TYPE_SYSTEM_BUDDY)
        {
            this.m_cBtnBuddy.SetActiveRecursively(true);
        }
        else
        {
            this.m_cBtnBuddy.SetActiveRecursively(false);
        }
        // Refresh also shows the window by moving it into place.
        this.SetLocalPos(0f,0f);
    }

    /// <summary>
    /// Returns 0 while the window has never been built.
    /// </summary>
    public long GetShowMailID()
    {
        if (this.m_cGUIObject == null)
        {
            return 0;
        }
        return m_lMailID;
    }
    /// <summary>
    /// Sends the delete request for the mail being shown but leaves this window open.
    /// </summary>
    private void OnDelete(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                SendAgent.GetInstance().ReqDeleteMail(this.m_lMailID);
                break;
        }
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                this.Hiden();
                break;
        }
    }
    public override void Initialize()
    {
        
    }

    public override void Show()
    {
        this.LoadPrefab();
        base.Show();
    }

    public override void Hiden()
    {
        // Moves the window off-screen and also calls the base hide, unlike GUIMail.Hiden.
        this.SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
}
