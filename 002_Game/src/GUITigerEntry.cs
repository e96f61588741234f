/*
 * Drives a panel where the player picks a soldier type and, with a slider, how many soldiers to
 * assign, in whole units of 1000. Show creates the panel once from a resource and wires the
 * buttons and the slider. SetSoldierType loads the type's name, info and available count and
 * resets the choice to zero. The slider turns its position into a count of thousands, limited by
 * both the available soldiers and ILeftNum. OK sends that count times 1000 as a request, and Hiden
 * moves the panel off screen instead of destroying it.
 */
using UnityEngine;

public class GUITigerEntry : GUIBase
{
    const string GUI_ANCHOR = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUITiger/TigerSoldier";

    const string GUI_SOLDIER_TYPE = "Dats/SoldierType";
    const string GUI_SOLDIER_INFO = "Dats/Soldier_Info";
    const string GUI_SOLDIER_NUM_LABEL = "Dats/SoldierNumLabel";
    const string GUI_SOLDIER_LOAD_NUM = "Dats/SoldierLoadLabel";
    const string GUI_SOLDIER_NUM_SLIDER = "Dats/SoldierNumSlider";
    const string GUI_BTN_OK = "Button/Yes_Button";
    const string GUI_BTN_CANCEL = "Button/Cancel_Button";
    const string GUI_BTN_ARCHER = "Button/Archer";
    const string GUI_BTN_INFANTRY = "Button/Infantry";
    const string GUI_BTN_KNIGHT = "Button/Knight";
    const string GUI_BTN_EQUIP = "Button/Equip";
    const string GUI_SELECT = "Select";

    GameObject m_cAnchor;

    UILabel m_cLabelSoldierType;
    UILabel m_cLabelSoldierInfo;
    UILabel m_cLabelSoldierNum;
    UILabel m_cLableSoldierLoadNum;
    UISlider m_cSliderSoldierNum;

    GameObject m_cBtnOK;
    GameObject m_cBtnCancel;

    GameObject m_cBtnInfantry;
    GameObject m_cBtnArcher;
    GameObject m_cBtnKnight;
    GameObject m_cBtnEquip;

    /// <summary>
    /// Shown as the first half of the load label; it also caps how many soldiers the slider can
    /// assign.
    /// </summary>
    private int m_iLeftNum;
    public int ILeftNum
    {
        get { return m_iLeftNum; }
        set { m_iLeftNum = value; }
    }

    /// <summary>
    /// Shown after the slash in the load label. Both values are copied into the label only at
    /// creation and in Refresh.
    /// </summary>
    private int m_iTotolNum;
    public int ITotolNum
    {
        get { return m_iTotolNum; }
        set { m_iTotolNum = value; }
    }
    long m_iFieldID;
    int m_iSoldierTypeID;
    /// <summary>
    /// Counts thousands of soldiers, not soldiers; it is multiplied by 1000 when displayed and when
    /// sent.
    /// </summary>
    int m_iUseSoldierNum;
    /// <summary>
    /// Soldiers available for the selected type. It is clamped to zero in SetSoldierType when not
    /// positive.
    /// </summary>
    int m_iSoldierNum;

    public GUITigerEntry(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
        m_iID = GUI_DEFINE.GUI_TIGER_SOLDIER;
    }

    public override void Initialize()
    { }

    private void CreateGUI()
    {
        // The panel is built only once, so handlers are not added twice on later Show calls.
        if (m_cGUIObject != null)
            return;
        m_cAnchor = GameObject.Find(GUI_ANCHOR);

        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;

        SetParent(m_cAnchor.transform);
        SetLocalPos(0, 0);
        SetLocalPos(-50);

        m_cLabelSoldierType = m_cGUIObject.transform.Find(GUI_SOLDIER_TYPE).GetComponent<UILabel>();
        m_cLabelSoldierInfo = m_cGUIObject.transform.Find(GUI_SOLDIER_INFO).GetComponent<UILabel>();
        m_cLabelSoldierNum = m_cGUIObject.transform.Find(GUI_SOLDIER_NUM_LABEL).GetComponent<UILabel>();

        m_cLableSoldierLoadNum = m_cGUIObject.transform.Find(GUI_SOLDIER_LOAD_NUM).GetComponent<UILabel>();
        m_cSliderSoldierNum = m_cGUIObject.transform.Find(GUI_SOLDIER_NUM_SLIDER).GetComponent<UISlider>();

        // ILeftNum and ITotolNum must be set before the first Show for this label to be right at
        // creation.
        m_cLableSoldierLoadNum.text = m_iLeftNum.ToString() + "/" + m_iTotolNum.ToString();

        m_cBtnOK = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        m_cBtnCancel = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;
        m_cBtnInfantry = m_cGUIObject.transform.Find(GUI_BTN_INFANTRY).gameObject;
        m_cBtnArcher = m_cGUIObject.transform.Find(GUI_BTN_ARCHER).gameObject;
        m_cBtnKnight = m_cGUIObject.transform.Find(GUI_BTN_KNIGHT).gameObject;
        m_cBtnEquip = m_cGUIObject.transform.Find(GUI_BTN_EQUIP).gameObject;

        // No type is highlighted until SetSoldierType is called.
        m_cBtnInfantry.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnArcher.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnKnight.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnEquip.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);

        GUIComponentEvent eventBtnOK = m_cBtnOK.AddComponent<GUIComponentEvent>();
        eventBtnOK.AddIntputDelegate(OnOK);
        GUIComponentEvent eventBtnCancel = m_cBtnCancel.AddComponent<GUIComponentEvent>();
        eventBtnCancel.AddIntputDelegate(OnCancel);
        GUIComponentEvent eventInfantry = m_cBtnInfantry.AddComponent<GUIComponentEvent>();
        // Each type button passes its type constant as the first argument, which OnSelect reads
        // back as arg[0].
        eventInfantry.AddIntputDelegate(OnSelect,(int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY);
        GUIComponentEvent eventArcher = m_cBtnArcher.AddComponent<GUIComponentEvent>();
        eventArcher.AddIntputDelegate(OnSelect, (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER);
        GUIComponentEvent eventKnight = m_cBtnKnight.AddComponent<GUIComponentEvent>();
        eventKnight.AddIntputDelegate(OnSelect, (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT);
        GUIComponentEvent eventEquip = m_cBtnEquip.AddComponent<GUIComponentEvent>();
        eventEquip.AddIntputDelegate(OnSelect, (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP);

        m_cSliderSoldierNum.onValueChange = OnSliderSoldierNum;

    }

    void OnSliderSoldierNum(float num)
    {
        // The cap is the smaller of the available soldiers and ILeftNum. The slider position (0 to
        // 1) scales that cap in thousands, and the result is truncated. For example, 5500
        // available and 3000 left gives a cap of 3000: at position 0.5 that is 1.5, which
        // truncates to 1, meaning 1000 soldiers.
        if (m_iSoldierNum < m_iLeftNum)
        {
            m_iUseSoldierNum = (int)((m_iSoldierNum / 1000.0f) * num);
        }
        else
        {
            m_iUseSoldierNum = (int)((m_iLeftNum / 1000.0f) * num);
        }
        if (m_iSoldierNum < 0)
        {
            m_iSoldierNum = 0;
            m_iUseSoldierNum = 0;
        }
        if (m_iUseSoldierNum < 0)
        {
            m_iUseSoldierNum = 0;
        }
        if (m_iSoldierNum > 0)
        {
            // The label pairs the chosen amount in soldiers with the available total, for example
            // 1000/5500.
            m_cLabelSoldierNum.text = (m_iUseSoldierNum * 1000).ToString() + "/" + m_iSoldierNum.ToString();
        }
        else
        {
            m_cLabelSoldierNum.text = m_iUseSoldierNum.ToString() + "/0";
        }
    }
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The loading indicator is shown before the check; on the refusal branch the message
            // box hides it again.
            m_cGUIMgr.GetGUILoading().Show();
            // Anything below one full thousand truncates to zero and is refused here, so at least
            // 1000 soldiers must be chosen.
            if (m_iUseSoldierNum > 0)
            {
                // The server receives the soldier count, not the count of thousands.
                Game.Base.Singleton<SendAgent>.GetInstance().ReqTigerSelectArmy(m_iSoldierTypeID, m_iUseSoldierNum * 1000);
                Hiden();
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("配置的士兵数量必须大于等于1000");
            }
        }
    }

    private void OnCancel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnSelect(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The boxed int registered with the button's delegate in CreateGUI.
            int soldierType = (int)arg[0];
            SetSoldierType(soldierType);
        }
    }

    //设置兵种类型
    public void SetSoldierType(int type)
    {
        // Calls the panel's widgets, so it must run after Show has created them.
        UpdateSelectState(type);
        m_iSoldierTypeID = type;
        SoldierTable table = Game.Base.Singleton<SoldierTableManager>.GetInstance().GetSoldier(type);
        // If this type matches the one GUITiger reports, soldiers already placed there are
        // subtracted from the total. For example, 8000 owned with 3000 placed leaves 5000.
        if (type == m_cGUIMgr.GetGUITiger().ILeftSoldierType)
        {
            m_iSoldierNum = Role.ROLE.GetBaseProperty().GetSoldierNum(type) - m_cGUIMgr.GetGUITiger().GetUISolidNum();
        }
        else
        {
            m_iSoldierNum = Role.ROLE.GetBaseProperty().GetSoldierNum(type);
        }
        string name = table.Name;
        string info = table.Info;

        // Switching type always resets the chosen amount to zero.
        m_iUseSoldierNum = 0;

        m_cLabelSoldierType.text = name;
        m_cLabelSoldierInfo.text = info;
        if (m_iSoldierNum > 0)
        {
            m_cLabelSoldierNum.text = (m_iUseSoldierNum).ToString() + "/" + m_iSoldierNum.ToString();
        }
        else
        {
            m_cLabelSoldierNum.text = m_iUseSoldierNum.ToString() + "/0";
        }
        // A negative result, for example when more are placed than owned, is clamped to zero.
        if (m_iSoldierNum <= 0)
        {
            m_cSliderSoldierNum.sliderValue = 0;
            m_iSoldierNum = 0;
        }
        else
        {
            // The chosen amount was just reset to zero, so this puts the slider at its start.
            m_cSliderSoldierNum.sliderValue = (float)m_iUseSoldierNum / (float)m_iSoldierNum;
        }
        if (m_iSoldierNum == 0)
        {
            // With nothing available, the slider is disabled so no amount can be chosen.
            m_cSliderSoldierNum.enabled = false;
        }
        else
        {
            m_cSliderSoldierNum.enabled = true;
        }
    }

    //改变按钮的状态
    public void UpdateSelectState(int type)
    {
        // All highlights are cleared first, so at most one type appears selected.
        m_cBtnInfantry.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnArcher.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnKnight.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);
        m_cBtnEquip.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(false);

        if (type == (int)((int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY))
        {
            m_cBtnInfantry.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(true);
        }
        else if (type == (int)((int)GAME_DEFINE.SOLDIER_TYPE_ARCHER))
        {
            m_cBtnArcher.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(true);
        }
        else if (type == (int)((int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT))
        {
            m_cBtnKnight.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(true);
        }
        else if (type == (int)(int)((int)GAME_DEFINE.SOLDIER_TYPE_EQUIP))
        {
            m_cBtnEquip.transform.Find(GUI_SELECT).gameObject.SetActiveRecursively(true);
        }
    }

    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            // The null reset lets a later Show build the panel again through CreateGUI.
            GameObject.Destroy(m_cGUIObject);
        }
        m_cGUIObject = null;

    }

    public override void Show()
    {
        CreateGUI();

        // Moves the panel back from the off-screen position that Hiden sets.
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // The panel stays alive but is moved 65535 units out on every axis, so it keeps its state
        // until shown again.
        SetLocalPos(Vector3.one * 65535);
        base.Hiden();
    }

    public override void Refresh()
    {
       // Refresh may come before the panel exists; the label is updated only once it has been
       // created.
       if (m_cGUIObject != null)
       {
            m_cLableSoldierLoadNum.text = m_iLeftNum.ToString() + "/" + m_iTotolNum.ToString();
            Debug.Log("m_iTotolNum = " + m_iTotolNum);
       }
        base.Refresh();
    }

    public override bool CheckGuide()
    {
        bool b = base.CheckGuide();
        // The guide starts only when the base check passes and the current guide entry targets
        // this panel's ID.
        if (b && Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return b;
    }
};
