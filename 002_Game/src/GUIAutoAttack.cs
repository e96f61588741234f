/*
 * Dialog that lets the player pick how many auto-battle runs to start and whether to auto-add
 * soldiers, then sends the start request. Show builds the prefab once, derives the allowed maximum
 * from the global abyss counters and resets the input to 1. The arrow buttons, the input validator
 * and the submit handler each keep the number within m_iMaxNum. On commit the chosen count and the
 * checkbox state are also copied into the quit-auto-attack panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using Game.Utili;
using Game.Base;

public class GUIAutoAttack : GUIBase
{
    private const string GUI_SHOW_POS = "ROOT/Anchor_Center";
    private const string RES_PATH = "GUIAbyssMonster/AbyssAutoAttack";

    private const string GUI_INPUT_NUM = "Dats/Input";
    private const string GUI_SHOP_BUYBUTTON = "Buttons/OK";
    private const string GUI_SHOP_LEFT = "Buttons/Left";
    private const string GUI_SHOP_RIGHT = "Buttons/Right";
    private const string GUI_SHOP_CLOSE = "Buttons/Close";
    private const string GUI_CHECKBOX_SEL = "Dats/Checkbox";

    private GameObject m_cOk;
	private UICheckbox m_cCheckBox;
	private UIInput m_cInputNum;
    private bool m_bIsSelect = false;
    private string m_strInputText = null;
    private string m_strCaratChar = "|";

    /// <summary>
    /// Upper bound for the run count. Show sets it from the global counters, Hiden resets it to 0,
    /// and every clamp in the dialog reads it.
    /// </summary>
    private int m_iMaxNum = 0;

    public GUIAutoAttack(GUIManager guiMgr):base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Initialize()
    {
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject pkParent = GameObject.Find(GUI_SHOW_POS);
        GameObject pkRes = (Resources.Load(RES_PATH) as GameObject);
        m_cGUIObject = GameObject.Instantiate(pkRes) as GameObject;
        SetParent(pkParent.transform);

        m_cOk = m_cGUIObject.transform.Find(GUI_SHOP_BUYBUTTON).gameObject;
		m_cInputNum = m_cGUIObject.transform.Find(GUI_INPUT_NUM).GetComponent<UIInput> ();

        GameObject pkLeft = m_cGUIObject.transform.Find(GUI_SHOP_LEFT).gameObject;
        GameObject pkRight = m_cGUIObject.transform.Find(GUI_SHOP_RIGHT).gameObject;
        GameObject pkClose = m_cGUIObject.transform.Find(GUI_SHOP_CLOSE).gameObject;

		m_cCheckBox = m_cGUIObject.transform.Find(GUI_CHECKBOX_SEL).GetComponent<UICheckbox>();
		m_cCheckBox.isChecked = true;

        GUIComponentEvent gue = pkClose.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnClose);
        gue = pkLeft.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnLeft);
        gue.SetClickTime(0.0f);
        gue = pkRight.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnRight);

        gue = m_cOk.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnCommit);

        m_cInputNum.type = UIInput.KeyboardType.NumberPad;
        // The validator filters each typed character and onSubmit clamps the finished text, so
        // both typing paths are bounded by m_iMaxNum.
        m_cInputNum.validator = Validator;
        m_cInputNum.onSubmit = OnSubmit;
        m_cInputNum.text = "1";
        m_cInputNum.text = "1";
    }

    /// <summary>
    /// Clamps a submitted value down to m_iMaxNum. Empty text counts as 0 and is left unchanged.
    /// </summary>
    private void OnSubmit(string inputString)
    {
        int value = 0;
        if (!inputString.Equals(string.Empty))
        {
            value = int.Parse(inputString);
        }

        if (value > m_iMaxNum)
            m_cInputNum.text = m_iMaxNum.ToString();
    }

    /// <summary>
    /// Returning nextChar accepts the key and returning '\0' drops it. A digit is accepted only
    /// while the text is shorter than 5 characters and only if the resulting number does not exceed
    /// m_iMaxNum. With m_iMaxNum 12, text "1" plus '5' gives 15, so the text is replaced by "12"
    /// and the '5' is dropped; "1" plus '0' gives 10 and the '0' is accepted.
    /// </summary>
    char Validator(string currentText, char nextChar)
    {
        char caratchar = '\0';
        int hashCode = nextChar;
        // 48 to 57 is the range of the ASCII digits '0' to '9'.
        if (hashCode >= 48 && hashCode <= 57)
        {
            if (currentText.Length < 5)
            {
                int num;
                num = int.Parse(currentText + nextChar);
                if (int.Parse(currentText + nextChar) > m_iMaxNum)
                {
                    m_cInputNum.text = m_iMaxNum.ToString();
                }
                else
                    return nextChar;
            }
        }
        return caratchar;
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnCommit(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int value = 0;
            if (!m_cInputNum.text.Equals(string.Empty))
            {
                value = int.Parse(m_cInputNum.text);
            }
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterStartAutoBattle(m_cGUIMgr.GetGUIAbyssMap().IMapID, value, m_cCheckBox.isChecked);

            // The quit panel reads these two values in its Show and Refresh, so they are handed
            // over together with the start request.
            m_cGUIMgr.GetGUIQuitAutoAttack().IMaxNum = value;
            m_cGUIMgr.GetGUIQuitAutoAttack().BAutoAddSoldier = m_cCheckBox.isChecked;
            Hiden();
        }
    }
    private void OnLeft(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = 0;
            if (!m_cInputNum.text.Equals(string.Empty))
            {
                num = int.Parse(m_cInputNum.text);
            }
            // Decrement wraps: going below 1 jumps to m_iMaxNum. With a max of 5, pressing left at
            // 1 shows 5.
            num--;

            if (num < 1)
            {
                num = m_iMaxNum;
            }
            m_cInputNum.text = string.Empty + num;
        }
    }

    /// <summary>
    /// Builds m_strInputText from key events. Digits are appended while it holds fewer than 2
    /// characters, key code 8 removes the last character, and a carriage return or newline clears
    /// the selection flag.
    /// </summary>
    private void OnInputText(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                m_bIsSelect = true;
                break;
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.INPUT:
                string keyStr = info.m_strText;
                int hashcode = keyStr[0];

                if (hashcode >= 48 && hashcode <= 57)       // 0~9
                {
                    int len = m_strInputText.Length;
                    if (len < 2)
                    {
                        m_strInputText += keyStr;
                    }
                }
                if (hashcode == 8)
                {
                    int index = m_strInputText.Length - 1;
                    if (index >= 0)
                    {
                        m_strInputText = m_strInputText.Remove(index);
                    }
                }
                if (keyStr == "\r" || keyStr == "\n")
                    m_bIsSelect = false;
                break;
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.SELECT:
                break;
        }

    }

    /// <summary>
    /// Collects the digits of the trimmed input text in order. Whenever it meets a non-digit, it
    /// overwrites the text with the digits collected up to that point.
    /// </summary>
    private void CheckInputTextIsNum()
    {
        string strText = m_cInputNum.text;
        char[] charText = strText.Trim().ToCharArray();
        string strNum = string.Empty;
        int num = charText.Length;
        for (int index = 0; index < num; ++index)
        {
            int hashcode = charText[index];
            if (hashcode >= 48 && hashcode <= 57)
            {
                strNum += charText[index].ToString();
            }
            else
            {
                m_cInputNum.text = strNum;
            }
        }
    }

    private void OnRight(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = 0;
            if (!m_cInputNum.text.Equals(string.Empty))
            {
                num = int.Parse(m_cInputNum.text);
            }
            // Increment wraps: going past m_iMaxNum returns to 1. With a max of 5, pressing right
            // at 5 shows 1.
            num++;
            if (num > m_iMaxNum)
            {
                num = 1;
            }
            m_cInputNum.text = string.Empty + num;

        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Show()
    {
        CreateGUI();

        // The allowance is the global maximum minus the current count. At 0 or below the OK button
        // is disabled, but the input is still reset to 1.
        m_iMaxNum = GameGlobal.ABYSS_MAX_COUNT - GameGlobal.ABYSS_CUR_COUNT;
        if(m_iMaxNum <= 0)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cOk, false);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cOk, true);
        }
        m_cInputNum.text = "1";

        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }
    public override void Hiden()
    {
        m_iMaxNum = 0;
        // Hiding parks the panel at 65535 on every axis instead of destroying it. It also clears
        // the maximum, so the limit is recomputed on the next Show.
        SetLocalPos(Vector3.one * (float)ushort.MaxValue);
        base.Hiden();
    }
}
