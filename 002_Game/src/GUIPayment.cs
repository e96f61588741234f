/*
 * Recharge dialog where the player types an amount and sees the rate and the resulting gold and
 * points before paying. Callers set FRate, and IRechargeChannel where needed, then Show builds the
 * widgets once. Refresh fills in the default amount of 10 and must run after the first Show, since
 * it writes to those widgets. The input's validator accepts digits only and recomputes the labels
 * as each digit is typed. OnSubmit does the same for the whole text, and OK parses the amount,
 * shows the loading screen and sends the recharge request.
 */
using System;
using Game.Base;
using Game.Utili;
using UnityEngine;

//---------------------充值---------------------------
public class GUIPayment : GUIBase
{
    private UIInput m_cInputNum       = null;
    private UILabel m_cLabelRate      = null;
    private UILabel m_cLabelGold      = null;
    private UILabel m_cLabelJiFen     = null;

    private string RES_MAIN = "Payment/Payment";
    private string GUI_BTN_OK = "Buttons/Yes";
    private string GUI_BTN_CLOSE = "Buttons/Close";
    private string GUI_INPUT_NUM = "Dats/Input";
    private string GUI_LABEL_RATE = "Dats/Rate";
    private string GUI_LABEL_GOLD = "Dats/Gold";
    private string GUI_LABEL_JiFen = "Dats/JiFen";

    /// <summary>
    /// Gold per unit of amount. The gold label shows the amount times this rate, cut to an int.
    /// </summary>
    private float m_fRate = 0.0f;
    /// <summary>
    /// Sent as the channel only on platform type 4. Other platforms send their platform type
    /// instead.
    /// </summary>
    private int m_iRechargeChannel = -1;    //充值渠道

    public GUIPayment(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer =  GUILAYER.GUI_PANEL;
    }

    public float FRate
    {
        get { return m_fRate; }
        set { m_fRate = value; }
    }

    public int IRechargeChannel
    {
        get { return m_iRechargeChannel; }
        set { m_iRechargeChannel = value; }
    }
    public override void Initialize()
    {
    }

    public override void Show()
    {
        if (null == m_cGUIObject)
        {
            GameObject cAnchor  =   GameObject.Find("Anchor_Center");
            m_cGUIObject        =   (GameObject)GameObject.Instantiate(Resources.Load(RES_MAIN));
            SetParent(cAnchor.transform);
            GameObject cbtnOk       =   m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
            GameObject cbtnClose    =   m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cInputNum         = m_cGUIObject.transform.Find(GUI_INPUT_NUM).GetComponent<UIInput>();
            m_cLabelRate        = m_cGUIObject.transform.Find(GUI_LABEL_RATE).GetComponent<UILabel>();
            m_cLabelGold        = m_cGUIObject.transform.Find(GUI_LABEL_GOLD).GetComponent<UILabel>();
            m_cLabelJiFen       = m_cGUIObject.transform.Find(GUI_LABEL_JiFen).GetComponent<UILabel>();

            // Every typed character passes through Validator, and submitting the input calls
            // OnSubmit with the full text.
            m_cInputNum.validator = Validator;
            m_cInputNum.onSubmit = OnSubmit;
            GUIComponentEvent arg = cbtnOk.AddComponent<GUIComponentEvent>();
            arg.AddIntputDelegate(OnOk);

            arg = cbtnClose.AddComponent<GUIComponentEvent>();
            arg.AddIntputDelegate(OnClose);
        }
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Refresh() 
    {
        // The default amount is 10. With a rate of 10 the gold label reads 100, and the points
        // label shows the rate cut to an int.
        m_cInputNum.text = "" + 10;            //刷新默认值
        string strRate   =   GAMESTRING.STRING(2509, m_fRate);
        m_cLabelRate.text = strRate;
        string strGold   =   GAMESTRING.STRING(2510, (int)(10.0f * m_fRate));
        m_cLabelGold.text = strGold;
        string strJiFen  =   GAMESTRING.STRING(2508, (int)(m_fRate));
        m_cLabelJiFen.text = strJiFen;
        base.Refresh();
    }
    public override void Destory() 
    {
        base.Destory();
    }
    public void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string strNum   =   m_cInputNum.text;
            // The text holds only digits, because Validator lets in nothing else, and it is
            // limited to seven of them.
            int iNum        =   int.Parse(strNum);
            Hiden();
            // Platform type 4 sends the channel set through IRechargeChannel. Any other type sends
            // the platform type itself as the channel.
            if (Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE == 4)
            {
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().RechargePayID(iNum, m_iRechargeChannel);
            }
            else
            {
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().RechargePayID(iNum, Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE);
            }
        }
    }
    public void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }

    }
    //验证输入
    private char Validator(string currentText, char nextChar)
    {
        // Returning '\0' rejects the character, and returning nextChar accepts it.
        char retValue = '\0';
        // The character code 48..57 is '0'..'9'.
        int iValue = nextChar;
        // A digit is accepted only while fewer than seven are typed, so the amount tops out at
        // 9,999,999 and always fits an int.
        if (48 <= iValue && iValue <= 57 && currentText.Length < 7)
        {
            // The labels preview the text as it will be after this digit. With "12" typed and '5'
            // next, the amount is 125, and at rate 1.5 the gold reads 187.
            string strNum = currentText + nextChar;
            int iNum = int.Parse(strNum);
            Debug.Log("curNum = " + iNum);
            string strRate = GAMESTRING.STRING(2509, m_fRate);
            m_cLabelRate.text = strRate;
            string strGold = GAMESTRING.STRING(2510, (int)(iNum * m_fRate));
            m_cLabelGold.text = strGold;
            string strJiFen = GAMESTRING.STRING(2508, iNum);
            m_cLabelJiFen.text = strJiFen;
            return nextChar;
        }
        return retValue;
    }

    private void OnSubmit(string inputString)
    {
        //如果输入为空，设置默认为10,并重置显示
        if (inputString.Equals(string.Empty))
        {
            // Putting back 10 keeps the labels and the value parsed by OK in step with the
            // default.
            m_cInputNum.text = "" + 10;            //刷新默认值

            string strRate = GAMESTRING.STRING(2509, m_fRate);
            m_cLabelRate.text = strRate;
            string strGold = GAMESTRING.STRING(2510, (int)(10 * m_fRate));
            m_cLabelGold.text = strGold;
            string strJiFen = GAMESTRING.STRING(2508, (int)(m_fRate));
            m_cLabelJiFen.text = strJiFen;
        }
        else
        {
            // A non-empty submission updates the labels from the whole amount, the same way
            // Validator does for each keystroke.
            int iNum = int.Parse(inputString);
            string strRate = GAMESTRING.STRING(2509, m_fRate);
            m_cLabelRate.text = strRate;
            string strGold = GAMESTRING.STRING(2510, (int)(iNum * m_fRate));
            m_cLabelGold.text = strGold;
            string strJiFen = GAMESTRING.STRING(2508, iNum);
            m_cLabelJiFen.text = strJiFen;
        }
    }
    //--------------------------------------------------
}
