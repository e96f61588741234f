/*
 * Runs the VIP recharge window, where the player types an amount and sees the gold it converts to
 * at rate m_fRate. Show builds the prefab once and hooks up the buttons and input; Refresh resets
 * the amount to 10 and must run after the window exists. While the player types, Validator admits
 * only digits and updates the preview, and OnSubmit recomputes it on submit. OnOk parses the
 * amount and sends the recharge request with either the stored channel or the platform type.
 */
using UnityEngine;
using Game.Base;

public class GUIVIPPayment : GUIBase
{
    /// <summary>
    /// The stored channel is used only when the platform type is 4 and the channel is 4 or 5.
    /// </summary>
    private const int RECHARGE_PLATFORM_TYPE = 4;
    private const int RECHARGE_CHANNEL_FIRST = 4;
    private const int RECHARGE_CHANNEL_SECOND = 5;

    private UIInput m_cInputNum;
    private UILabel m_cLabelRate;
    private UILabel m_cLabelGold;

    /// <summary>
    /// Gold per unit of the entered amount. It must be set before Refresh or typing for the labels
    /// to be correct.
    /// </summary>
    private float m_fRate;

    private string RES_MAIN 	= "Payment/VipPayment";

    //按钮
    private string GUI_BTN_OK 	= "Buttons/Yes";
    private string GUI_BTN_CLOSE 	= "Buttons/Close";

    //标签
    private string GUI_INPUT_NUM    = "Dats/Input";
    private string GUI_LABEL_RATE = "Dats/Rate";
    private string GUI_LABEL_GOLD = "Dats/Gold";
    /// <summary>
    /// -1 means no channel is set, so OnOk falls back to the platform type.
    /// </summary>
    private int m_iRechargeChannel = -1;

    public GUIVIPPayment(GUIManager guiMgr) :base(guiMgr){
        m_eLayer = GUILAYER.GUI_PANEL;
    }


    public float FRate
    {
        get { return m_fRate; }
        set { m_fRate = value; }
    }

    public int IRechargeChannel
    {
        get { return m_iRechargeChannel; }
        set
        {
            m_iRechargeChannel = value;
        }
    }

    public override void Initialize(){}
    public override void Show(){
        // The prefab, lookups and handlers are created only on the first Show; later calls only
        // reposition and show the window.
        if(m_cGUIObject == null){
        //创建窗口
        UnityEngine.GameObject UIRoot = UnityEngine.GameObject.Find("Anchor_Center");
        m_cGUIObject = GameObject.Instantiate(UnityEngine.Resources.Load(RES_MAIN))as UnityEngine.GameObject;
        SetParent(UIRoot.transform);
        
        
        //查找或创建物体
        UnityEngine.GameObject okBtn       = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        UnityEngine.GameObject closeBtn     = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cInputNum     = m_cGUIObject.transform.Find(GUI_INPUT_NUM).GetComponent<UIInput>();
        m_cLabelRate    = m_cGUIObject.transform.Find(GUI_LABEL_RATE).GetComponent<UILabel>();
        m_cLabelGold    = m_cGUIObject.transform.Find(GUI_LABEL_GOLD).GetComponent<UILabel>();

        m_cInputNum.validator = Validator;
        m_cInputNum.onSubmit = OnSubmit;

        //加入点击事件
        GUIComponentEvent compoent = okBtn.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnOk);
        compoent = closeBtn.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnClose);
        }

        SetLocalPos(0, 0);
        base.Show();
    }
    public override void Hiden(){
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    public override void Refresh(){
        // This resets the amount to 10 and shows the unrounded gold 10 * rate. Validator and
        // OnSubmit truncate gold to an int instead.
        m_cInputNum.text    = string.Empty + 10;

        string rate    = GAMESTRING.STRING(2506, m_fRate);
        m_cLabelRate.text = rate;

        string gold    = GAMESTRING.STRING(2507, 10 * m_fRate);
        m_cLabelGold.text = gold;
        base.Refresh();
    }

    public override void Destory() {
         base.Destory();
    }

    public void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string num = m_cInputNum.text;
            // Validator admits at most seven digits, so any non-empty text fits in an int; an
            // empty field makes int.Parse throw before the window hides.
            int iNum = int.Parse(num);
            Hiden();

            int platformType = Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE;
            // For example, platform 4 with channel 5 sends channel 5. Any other combination sends
            // the platform type in the channel argument.
            if (platformType == RECHARGE_PLATFORM_TYPE && (m_iRechargeChannel == RECHARGE_CHANNEL_FIRST || m_iRechargeChannel == RECHARGE_CHANNEL_SECOND))
            {
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().RechargeVIPPayID(iNum, m_iRechargeChannel);
                return;
            }
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().RechargeVIPPayID(iNum, Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE);
        }
    }


    public void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK){
            Hiden();
        }
    }

    private char Validator(string currentText, char nextChar)
    {
        char childnewChar = '\0';


        int numChar = nextChar;
        // Only the characters '0' to '9' (codes 48 to 57) are accepted, and only while fewer than
        // seven are present, which caps input at 9,999,999.
        if (numChar >= 48 && numChar <= 57 && currentText.Length < 7)
        {
            int length = currentText.Length;
            string newStr = currentText + nextChar;
            // The preview uses the text as it will be after this character. For example, "12" plus
            // '5' with a rate of 1.5 gives 125 and gold (int)187.5 = 187.
            int num = int.Parse(newStr);

            string rate = GAMESTRING.STRING(2506, m_fRate);
            m_cLabelRate.text = rate;

            string gold = GAMESTRING.STRING(2507, (int)(num * m_fRate));
            m_cLabelGold.text = gold;

            return nextChar;
        }

         // '\0' is returned for any rejected character, so it is dropped from the input.
         return childnewChar;
    }

    private void OnSubmit(string inputString)
    {
        // Submitting an empty field restores the default amount of 10 and its preview, matching
        // Refresh.
        if (inputString.Equals(string.Empty))
        {
            m_cInputNum.text = string.Empty + 10;

            string rate = GAMESTRING.STRING(2506, m_fRate);
            m_cLabelRate.text = rate;

            string gold = GAMESTRING.STRING(2507, 10 * m_fRate);
            m_cLabelGold.text = gold;
        }
        else
        {
            int num = int.Parse(inputString);

            string rate = GAMESTRING.STRING(2506, m_fRate);
            m_cLabelRate.text = rate;

            string gold = GAMESTRING.STRING(2507, (int)(num * m_fRate));
            m_cLabelGold.text = gold;
        }

    }
}
