/*
 * Shows a panel where the player types a gift number and asks the server for that gift. The panel
 * is built on its first Show, and every Show clears the input. OK sends the request only if the
 * text has a digit and parses as a long; otherwise it shows error message 1030. The panel hides
 * after OK either way.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class GUIGetGift : GUIBase
{
    private const string RES_MAIN = "GUIGetGift/GUIGetGift";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_OK= "Buttons/Ok";
    private const string GUI_INPUT_NUM= "Dats/Input";

    /// <summary>
    /// Input field found on first Show and read by OnOk.
    /// </summary>
    private UIInput m_cInputNum;
  


    public GUIGetGift(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
       
    }

    public   override   void   Show()
    {
        // Builds the panel and wires the close and OK buttons only on the first Show.
        if (null == m_cGUIObject)
        {
            GameObject guiMgrs = GameObject.Find("ROOT/Anchor_Center");
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = guiMgrs.transform;
            m_cGUIObject.transform.localScale = Vector3.one;
            GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            GameObject okBtn = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
            m_cInputNum = m_cGUIObject.transform.Find(GUI_INPUT_NUM).GetComponent<UIInput>();
            m_cInputNum.defaultText = "请输入礼包号码";
            // Asks for a number-pad keyboard where the platform offers one.
            m_cInputNum.type = UIInput.KeyboardType.NumberPad;

            
            GUIComponentEvent inputDelegate = closeBtn.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnClose);
            inputDelegate = okBtn.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnOk);
            
            
        }
        // Clears the input on every Show so a previous entry is not resubmitted.
        m_cInputNum.text = string.Empty;
        SetLocalPos(0, 0);

        base.Show();
    }
    public   override   void   Hiden()
    {
        // Hides by moving the panel far off screen before the base hide.
        SetLocalPos(Vector3.one * 10000);

        base.Hiden();
    }
    public   override   void   Destory()
    {
        base.Destory();
    }
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            
        }
    }
    private void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
     
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long giftID;
            // Both checks must pass. "123" is sent, "12a" passes Check but fails TryParse, and an
            // empty string fails Check.
            if (Check(m_cInputNum.text) && long.TryParse(m_cInputNum.text, out giftID))
            {
                Game.Base.Singleton<SendAgent>.GetInstance().GiftGetReq(giftID);
            }
            else
            {
                string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1030).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            }
            // The panel closes whether or not a request was sent.
            Hiden();
        }
    }

    /// <summary>
    /// Returns true when any character of num is a digit; the text does not need to be digits only.
    /// </summary>
    private bool  Check(  string  num  )
    {
        string regex = "\\d";
        RegexOptions options = RegexOptions.None;

        options |= RegexOptions.IgnoreCase;
        options |= RegexOptions.Multiline;
        options |= RegexOptions.IgnorePatternWhitespace;
        Regex reg = new Regex(regex, options);
        if (reg.IsMatch(num))
        {
            return true;
        }
        return false;
    }
}
