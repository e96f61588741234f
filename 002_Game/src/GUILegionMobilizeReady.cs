/*
 * Dialog for starting a mobilization on a city that the caller chooses through ICityID, with a
 * duration stepped between MIN_TIME and MAX_TIME. Up and Down change the duration and redraw it,
 * and OK sends the city and duration to the server. Close and Cancel both hide the dialog and
 * reopen the legion panel. ICityID must be set, and Show called, before Refresh runs.
 */
using Game.Base;
using UnityEngine;
public class GUILegionMobilizeReady : GUIBase
{
    private const string RES_MAIN = "GUILegion/LegionMobilize/LegionMobilizeReady";

    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_OK = "Buttons/Ok";

    private const string GUI_BTN_UP = "Buttons/Up";
    private const string GUI_BTN_DOWN = "Buttons/Down";
    private const string GUI_BTN_CANCEL = "Buttons/Cancel";

    private const string GUI_LABEL_CITY = "Dats/CityName";
    private const string GUI_LABEL_TIME = "Dats/Time";

    /// <summary>
    /// Inclusive bounds for m_iCurTime, enforced by OnUp and OnDown.
    /// </summary>
    private const int MAX_TIME = 24;
    private const int MIN_TIME = 2;

    private UILabel m_cLabelTime;
    private UILabel m_cLabelCity;

    private int m_iCityID;
    /// <summary>
    /// Hiden does not reset this, so the last chosen value carries over to the next opening.
    /// </summary>
    private int m_iCurTime = 2;
    public GUILegionMobilizeReady(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Refresh looks up this city's name, so the caller sets it before the dialog is refreshed.
    /// </summary>
    public int ICityID
    {
        set
        {
            this.m_iCityID = value;
        }
        get
        {
            return this.m_iCityID;
        }
    }

    public override void Initialize()
    {
    }


    /// <summary>
    /// Builds the widgets once and wires the five buttons; later calls return immediately.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchorCenter = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(anchorCenter.transform);
        GameObject closeBTN = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject okBTN = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        GameObject upBTN = m_cGUIObject.transform.Find(GUI_BTN_UP).gameObject;
        GameObject downBTN = m_cGUIObject.transform.Find(GUI_BTN_DOWN).gameObject;
        GameObject cancelBTN = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;

        m_cLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
        m_cLabelCity = m_cGUIObject.transform.Find(GUI_LABEL_CITY).GetComponent<UILabel>();

        GUIComponentEvent gui = upBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnUp);
        gui = downBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnDown);
        gui = okBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnOk);
        gui = closeBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnClose);
        gui = cancelBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnCancel);
    }

    /// <summary>
    /// At the upper bound the value stays at 24, but Refresh still redraws.
    /// </summary>
    void OnUp(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    if (m_iCurTime < MAX_TIME)
                    {
                        m_iCurTime++;
                    }
                    Refresh();
                    break;
                }
        }
    }

    /// <summary>
    /// At the lower bound the value stays at 2, but Refresh still redraws.
    /// </summary>
    void OnDown(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    if (m_iCurTime > MIN_TIME)
                    {
                        m_iCurTime--;
                    }
                    Refresh();
                    break;
                }
        }
    }

    /// <summary>
    /// Sends the request with the current city and duration; the dialog stays open.
    /// </summary>
    public void OnOk(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    SendAgent.GetInstance().LegionCreateMobilize(m_iCityID, m_iCurTime);
                    break;
                }
        }
    }

    /// <summary>
    /// Behaves the same as OnClose.
    /// </summary>
    public void OnCancel(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                    m_cGUIMgr.GetGUILegion().Show();
                    break;
                }
        }
    }

    public void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                    m_cGUIMgr.GetGUILegion().Show();
                    break;
                }
        }
    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    /// <summary>
    /// Needs the labels from CreateGUI and a city ID that the city table knows.
    /// </summary>
    public override void Refresh()
    {
        string cityName = CityTableManager.GetInstance().GetCity(m_iCityID).Name;
        m_cLabelCity.text = cityName;
        m_cLabelTime.text = m_iCurTime.ToString();
        base.Refresh();
    }

}
