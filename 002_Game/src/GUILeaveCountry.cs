/*
 * Panel for choosing a country to defect to. Show builds the prefab once with eight country
 * buttons, all hidden. SetCountryStates then reveals and labels each button from the given country
 * IDs and city counts, greying out and disabling those with no cities. Clicking a country asks for
 * confirmation, and a yes sends the leave request with that country's ID. Closing hides the panel
 * and, when no role is loaded, switches to the login scene.
 */
using System;
using Game.Base;
using Game.Utili;
using UnityEngine;

/// <summary>
/// 离开国家
/// </summary>
public class GUILeaveCountry : GUIBase {
    private const string ERROR_NAME_NULL = "名字不能为空！";
    private const string RES_MAIN = "GUICountry/LeaveCountry";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_MALE = "All_button/Male";

    private const string GUI_BTN_FAMALE = "All_button/Famale";
    private const string GUI_BTN_LEFT = "All_button/Left";
    private const string GUI_BTN_RIGHT = "All_button/Right";

    //国家按钮
    private const string GUI_BTN_COUNTRY = "Countrys/Country";
    private const string GUI_BTN_COUNTRY_NAME = "Txt";

    //城市数目
    private const string GUI_CITY_NUM = "CityNum";

    //国家标签
    private UILabel m_cCountryLable;
    //国家按钮
    private GameObject[] m_lstBtnCountrys = new GameObject[8];
    private Vector3 m_lstCountryBtnDis = new Vector3(150, -140, 0);

    //选中的国家
    private int m_iSelectCountryID = -1;

    //性别图片
    private int m_iSpriteNameIndex;

    //存活的国家
    private int[] m_lstAliveCountry;

    //国家的离开状态
    private int[] m_lstCountryStates;

    //推荐的国家
    private int m_nTuijian = -1;

    public GUILeaveCountry(GUIManager mgr) : base(mgr) { }
    public override void Initialize() {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    /// <summary>
    /// Buttons Country1..Country8 each pass their 1-based country ID to OnCountry and start hidden
    /// until SetCountryStates shows them.
    /// </summary>
    private void CreateGUI() {
        if (m_cGUIObject != null) {
            return;
        }

        GameObject m_Anchor = GameObject.Find("ROOT/Anchor_Center");
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = UnityEngine.Object.Instantiate(res) as GameObject;
        SetParent(m_Anchor.transform);

        //查询组件
        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        //查询国家按钮
        for (int i = 0; i < 8; i++) {
            m_lstBtnCountrys[i] = m_cGUIObject.transform.Find(GUI_BTN_COUNTRY + (i + 1)).gameObject;
            GUIComponentEvent comp = m_lstBtnCountrys[i].AddComponent<GUIComponentEvent>();
            comp.AddIntputDelegate(OnCountry, i + 1);
            m_lstBtnCountrys[i].SetActiveRecursively(false);
        }

        GUIComponentEvent compBtnClose = cBtnClose.AddComponent<GUIComponentEvent>();
        compBtnClose.AddIntputDelegate(OnCloseButton);
    }

    public override void Show() {
        CreateGUI();
        SetLocalPos(0, 0);
    }

    public override void Hiden() {
        // Moves the panel off-screen instead of deactivating it, keeping the buttons and handlers
        // for reuse.
        SetLocalPos(Vector3.one * 100000);
    }

    /// <summary>
    /// Both arrays must hold at least eight entries, matched by position. Each country value must
    /// be 1..8, since the value minus one picks the button, and CreateGUI must have run. Example:
    /// country[0]=3 with cityNum[0]=5 shows Country3 in white with "5座城池" and its collider on. With
    /// cityNum[0]=0 it turns gray, reads "已灭亡" and its collider is disabled so it cannot be
    /// clicked.
    /// </summary>
    public void SetCountryStates(int[] country, int[] cityNum) {
        int countIndex = 0;
        for (int i = 0; i < 8; i ++) {
            int index = country[i] - 1;

            m_lstBtnCountrys[index].SetActiveRecursively(true);

            // 查找组件
            UILabel numLabel = m_lstBtnCountrys[index].transform.Find(GUI_CITY_NUM).GetComponent<UILabel>();
            // The color is reset to white first so a button greyed by an earlier call is restored.
            GameGUIUtility.SetGameObjectColor(m_lstBtnCountrys[index], Color.white);

            if (cityNum[i] > 0) {
                numLabel.text = cityNum[i] + "座城池";
                m_lstBtnCountrys[index].transform.collider.enabled = true;

            } else {
                GameGUIUtility.SetGameObjectColor(m_lstBtnCountrys[index], Color.gray);
                numLabel.text = "已灭亡";
                m_lstBtnCountrys[index].transform.collider.enabled = false;
            }
        }
    }

    private void OnCountry(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            int id = (int)arg[0];
            m_iSelectCountryID = id;
            // The ID is both stored and passed through the confirm dialog, so OnLeave receives it
            // as arg[0].
            string countryName = Singleton<CountryTableManager>.GetInstance().GetCountry(id).Name;

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(
                "确定要叛国到 [FF0000]" + countryName + "[-] 国 ?\n(叛国成功后需要重新登陆.)", OnLeave, id);
        }
    }

    // 叛离国家
    public void OnLeave(bool isYes, params object[] arg) {
        if (isYes) {
            int id = (int)arg[0];
            Singleton<SendAgent>.GetInstance().LeaveCountryReq(id);
        }
    }

    private void OnCloseButton(GUI_INPUT_INFO info, object[] obj) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            Hiden();

            // A null role sends the player back to the login scene after the panel hides.
            if (Role.ROLE == null) {
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
            }
        }
    }

    /// <summary>
    /// AliveCountry, CountryStates and CountryTuijian only store values; nothing in this class
    /// reads them.
    /// </summary>
    public int[] AliveCountry {
        get { return m_lstAliveCountry; }
        set { m_lstAliveCountry = value; }
    }

    public int[] CountryStates {
        get { return m_lstCountryStates; }
        set { m_lstCountryStates = value; }
    }

    public int CountryTuijian {
        get { return m_nTuijian; }
        set { m_nTuijian = value; }
    }
}
