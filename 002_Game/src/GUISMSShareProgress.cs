/*
 * Shows progress while SMS invitations go out one at a time to the names and numbers handed over
 * by the share list. The caller sets LstNames, LstPhoneNums and StrSMSContent, calls Show, which
 * builds the panel once and resets the index, then calls SendSMS. Each SendSMS call formats the
 * content with the current name, advances the index and slider, and asks the platform to send;
 * once the index passes the end, the panel hides, shows the loading screen and requests fresh
 * share info. SaveSMSSuccess and SaveSMSFail act only on results for the number sent last, and a
 * failure starts a two-second wait after which Update calls SendSMS for the next contact.
 */
using UnityEngine;
using Game.Utili;

public class GUISMSShareProgress : GUIBase
{
    public const int SMS_SEND_STATE_READY = 0;
    public const int SMS_SEND_STATE_SENDING = 1;
    public const int SMS_SEND_STATE_SAVING = 2;

    const string RES_MAIN = "SMSShare/SMSSendProgress";

    const string GUI_BTN_CLOSE = "Buttons/Close";
    const string GUI_BTN_CANCEL = "Buttons/Cancel";
    const string GUI_TEXT = "Dats/Text";
    const string GUI_SLIDER_PROGRESS = "Dats/Slider";
    const string GUI_LABEL_SLIDER_NUM = "Dats/Slider/Num";

    UILabel m_cLbText;
    UISlider m_cSliderProgress;
    UILabel m_cLbProgressNum;

    string[] m_lstNames;
    string[] m_lstPhoneNums;
    string m_strSMSContent;
    
    /// <summary>
    /// Index of the next contact to send; the one in flight is m_iIndex - 1 once SendSMS has
    /// incremented it.
    /// </summary>
    int m_iIndex;
    int m_iSendState;

    /// <summary>
    /// Seconds to wait after a failure; any non-zero value means a wait is pending, and Update sets
    /// it back to 0 when the wait ends.
    /// </summary>
    float m_fFailLeftTime = 0f;
    float m_fFailStartTime = 0f;

    public GUISMSShareProgress(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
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

    public string[] LstPhoneNums
    {
        get
        {
            return m_lstPhoneNums;
        }
        set
        {
            m_lstPhoneNums = value;
        }
    }

    public string StrSMSContent
    {
        get
        {
            return m_strSMSContent;
        }
        set
        {
            m_strSMSContent = value;
        }
    }

    public override void Initialize()
    {
        
    }

    public void SendSMS()
    {

        // With the index past the end there is nothing left, so the panel closes and the server is
        // asked for current share info.
        if (m_iIndex < m_lstNames.Length)
        {
            string tName = m_lstNames[m_iIndex];
            string tPhoneNum = m_lstPhoneNums[m_iIndex];
            
            m_iIndex++;
            m_cLbText.text = "正在发送邀请短信给 " + tName;
            // Progress counts the contact being sent: with four contacts the first call sets index
            // 1, giving 0.25 and "25%".
            m_cSliderProgress.sliderValue = ((float)m_iIndex) / ((float)m_lstNames.Length);
            m_cLbProgressNum.text = ((int)(100 * m_cSliderProgress.sliderValue)) + "%";

            // The stored content is used as a format string, so a {0} in it is replaced with the
            // contact's name.
            string tSendMsg = string.Format(m_strSMSContent, tName);
            PlatformManager.GetInstance().SendSMS(tSendMsg, tName, tPhoneNum);

        }
        else
        {
            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqSMSShareGetInfo();
        }

    }

    //成功保存到数据库后，通知
    public void SaveSMSSuccess(string oldTel)
    {
        // The result is acted on only when it matches the number sent last; results for any other
        // number are ignored.
        if(m_iIndex > 0 && m_iIndex - 1 < m_lstNames.Length)
        {
            string tName = m_lstNames[m_iIndex - 1];
            string tPhoneNum = m_lstPhoneNums[m_iIndex - 1];
            if(tPhoneNum.Equals(oldTel))
            {
                SendAgent.GetInstance().ReqSMSShareSendSuccess(oldTel);
            }

            //通知服务器发送成功的消息
        }

    }

    //失败保存到数据库后，通知
    public void SaveSMSFail(string oldTel)
    {
        Debug.Log("SaveSMSFail");
        if (m_iIndex > 0 && m_iIndex - 1 < m_lstNames.Length)
        {
            string tName = m_lstNames[m_iIndex - 1];
            string tPhoneNum = m_lstPhoneNums[m_iIndex - 1];
            if(tPhoneNum.Equals(oldTel))
            {
                // When the wait ends, SendSMS continues with the next contact, because the index
                // already moved past the failed one.
                m_fFailLeftTime = 2f;
                m_fFailStartTime = GameGUIUtility.GameRunTime();
                m_cLbText.text = "[C88383]" + tName + " 的邀请发送失败了,稍后继续[-]";
            }
        }
    }

    void CreateGUI()
    {
        if(m_cGUIObject != null)
        {
            return;
        }

        GameObject tNGUIRoot = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        SetParent(tNGUIRoot.transform);

        GameObject tNBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject tNBtnCancel = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;
        m_cLbText = m_cGUIObject.transform.Find(GUI_TEXT).GetComponent<UILabel>();
        m_cSliderProgress = m_cGUIObject.transform.Find(GUI_SLIDER_PROGRESS).GetComponent<UISlider>();
        m_cLbProgressNum = m_cGUIObject.transform.Find(GUI_LABEL_SLIDER_NUM).GetComponent<UILabel>();

        GUIComponentEvent tNComponentEvent = null;

        //close
        tNComponentEvent = tNBtnClose.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnClose);

        tNComponentEvent = tNBtnCancel.AddComponent<GUIComponentEvent>();
        tNComponentEvent.AddIntputDelegate(OnCancel);

        m_cLbText.text = string.Empty;
        m_cSliderProgress.sliderValue = 0;
    }


    //关闭，关闭后需要重新获取信息，检查是否还有没有发送的短信
    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            // Clearing the wait keeps Update from sending again; the index is kept, but the next
            // Show resets it.
            m_fFailLeftTime = 0;

            SendAgent.GetInstance().ReqSMSShareGetInfo();
        }
    }

    void OnCancel(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            m_fFailLeftTime = 0;
            // Cancel also rewinds the index to the first contact.
            m_iIndex = 0;

            SendAgent.GetInstance().ReqSMSShareGetInfo();
        }
    }

    public override void Show()
    {
        CreateGUI();

        // Each Show restarts sending from the first contact.
        m_iIndex = 0;

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override bool Update()
    {
        // While hidden nothing runs, so a pending failure wait only completes while the panel is
        // shown.
        if (!IsShow()) return false;

        if (m_fFailLeftTime != 0)
        {
            float passTime = GameGUIUtility.GameRunTime() - m_fFailStartTime;
            float lastTime = m_fFailLeftTime - passTime;
            // For a failure at game time 10 the wait is 2 seconds, so the next send fires on the
            // first Update after time 12.
            if (lastTime < 0)
            {
                m_fFailLeftTime = 0;
                SendSMS();
            }
        }

        return base.Update();
    }



}
