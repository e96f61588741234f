/*
 * Dialog for restarting a monster map at one of three rates. The three checkboxes pick a rate from
 * 1 to 3, and each pick reads that rate's cost and soldier recovery from the monster type table of
 * the monster map panel and shows them. The widgets are built once on the first Show and reused,
 * so later Shows only recheck the current rate's box and refresh the labels. MapID must be set
 * before OK is pressed, because OK sends it with the chosen rate in the reset request, hides the
 * dialog and shows the loading screen.
 */
using Game.Base;
using Game.Utili;
using UnityEngine;
/**
 * @brief 地图异族重开界面
 */
public class GUIMonsterMapReset : GUIBase
{
    private const string RES_MAIN = "GUIMonster/MonsterMapReset";
    private const string GUI_CB_ONE = "Buttons/One";
    private const string GUI_CB_TWO = "Buttons/Two";
    private const string GUI_CB_THREE = "Buttons/Three";
    private const string GUI_BTN_CANCEL = "Buttons/Cancel";
    private const string GUI_BTN_OK = "Buttons/Ok";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_LABEL_COST = "Dats/Cost";
    private const string GUI_LABEL_RECOVERY = "Dats/Recovery";

    private UILabel m_cLbCost = null;
    private UILabel m_cLbRecovery = null;
    /// <summary>
    /// One checkbox per rate, indexed by rate minus one, so box 0 is rate 1.
    /// </summary>
    private UICheckbox[] m_lstRateBoxs = new UICheckbox[3];
    /// <summary>
    /// Current rate, from 1 to 3. It is not reset by Hiden, so reopening the dialog keeps the last
    /// choice.
    /// </summary>
    private int m_iCurRate = 1;
    private int m_iCostPoint = 0;           //消耗点数
    private int m_iRecoveryRate = 0;        //恢复速度
    private long m_nMapID = 0;              //地图id

    public GUIMonsterMapReset(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_MESSAGE;
    }

    public long MapID
    {
        get { return m_nMapID; }
        set { m_nMapID = value; }
    }

	public override void Initialize ()
	{
	}
	
	public override void Show ()
	{
        if (null == m_cGUIObject)
        {
            // The anchor must exist in the scene, because the transform of the found object is
            // used without a null check.
            GameObject cAnchor = GameObject.Find("ROOT/Anchor_Center");

            m_cGUIObject = (GameObject)GameObject.Instantiate(Resources.Load(RES_MAIN));
            SetParent(cAnchor.transform);

            GameObject cbtnCancel = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;
            GameObject cbtnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
            GameObject cbtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

            m_cLbCost = m_cGUIObject.transform.Find(GUI_LABEL_COST).GetComponent<UILabel>();
            m_cLbRecovery = m_cGUIObject.transform.Find(GUI_LABEL_RECOVERY).GetComponent<UILabel>();

            m_lstRateBoxs[0] = m_cGUIObject.transform.Find(GUI_CB_ONE).GetComponent<UICheckbox>();
            m_lstRateBoxs[1] = m_cGUIObject.transform.Find(GUI_CB_TWO).GetComponent<UICheckbox>();
            m_lstRateBoxs[2] = m_cGUIObject.transform.Find(GUI_CB_THREE).GetComponent<UICheckbox>();

            GUIComponentEvent arg = cbtnCancel.AddComponent<GUIComponentEvent>();
            arg.AddIntputDelegate(OnCancel);

            arg = cbtnOk.AddComponent<GUIComponentEvent>();
            arg.AddIntputDelegate(OnOk);

            arg = cbtnClose.AddComponent<GUIComponentEvent>();
            arg.AddIntputDelegate(OnClose);

            m_lstRateBoxs[0].onStateChange = OnStateChange1;
            m_lstRateBoxs[1].onStateChange = OnStateChange2;
            m_lstRateBoxs[2].onStateChange = OnStateChange3;
        }

        // Rechecks the remembered rate's box so the checkbox row matches m_iCurRate each time the
        // dialog opens.
        m_lstRateBoxs[m_iCurRate - 1].isChecked = true;

        // The monster type id comes from the monster map panel, so that panel must hold the
        // current type before Show runs.
        MonsterMapTypeTable MMType = Singleton<MonsterTableManager>.GetInstance().GetMonsterType(m_cGUIMgr.GetGUIMonsterMap().m_iMonsterTypeID);
        m_cLbCost.text = MMType.LstRateCost[m_iCurRate - 1].ToString();
        // Recovery is stored as a fraction and shown as a percent: 0.25 reads "25 %". G7 keeps at
        // most seven significant digits of the float.
        m_cLbRecovery.text = (MMType.LstSoldierRecovery[m_iCurRate - 1] * 100).ToString("G7") + " %";

        SetLocalPos(0.0f, 0.0f);
        base.Show();
	}

    public override void Hiden()
    {
        // Hides the dialog by moving it far from the visible area, while the object and its
        // handlers stay alive for the next Show.
        SetLocalPos(Vector3.one * 1048575);
        base.Hiden();

    }

    public override void Destory()
    {
        base.Destory();
    }

    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
    /// <summary>
    /// 修改显示的恢复点数
    /// </summary>
    /// <param name="state"></param>
    void OnStateChange1(bool state)
    {
        // Only a call with state true acts, so a box turning off changes nothing.
        if (state)
        {
            // Rate 1 reads index 0 of both the cost list and the recovery list.
            m_iCurRate = 1;

            MonsterMapTypeTable MMType = Singleton<MonsterTableManager>.GetInstance().GetMonsterType(m_cGUIMgr.GetGUIMonsterMap().m_iMonsterTypeID);
            m_cLbCost.text = MMType.LstRateCost[m_iCurRate - 1].ToString();
            m_cLbRecovery.text = (MMType.LstSoldierRecovery[m_iCurRate - 1] * 100).ToString("G7") + " %";
        }
    }

    void OnStateChange2(bool state)
    {
        if (state)
        {
            // Rate 2 reads index 1 of both lists.
            m_iCurRate = 2;

            MonsterMapTypeTable MMType = Singleton<MonsterTableManager>.GetInstance().GetMonsterType(m_cGUIMgr.GetGUIMonsterMap().m_iMonsterTypeID);
            m_cLbCost.text = MMType.LstRateCost[m_iCurRate - 1].ToString();
            m_cLbRecovery.text = (MMType.LstSoldierRecovery[m_iCurRate - 1] * 100).ToString("G7") + " %";
        }
    }

    void OnStateChange3(bool state)
    {
        if (state)
        {
            // Rate 3 reads index 2 of both lists.
            m_iCurRate = 3;

            MonsterMapTypeTable MMType = Singleton<MonsterTableManager>.GetInstance().GetMonsterType(m_cGUIMgr.GetGUIMonsterMap().m_iMonsterTypeID);
            m_cLbCost.text = MMType.LstRateCost[m_iCurRate - 1].ToString();
            m_cLbRecovery.text = (MMType.LstSoldierRecovery[m_iCurRate - 1] * 100).ToString("G7") + " %";
        }
    }

    void OnCancel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
                Hiden();
        }
    }

    void OnOk(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Hides the dialog before the request is sent, so the loading screen shown below is
            // what stays in view.
            Hiden();

            // Clears the StartSeek flag of the monster map panel before the reset goes out.
            m_cGUIMgr.GetGUIMonsterMap().StartSeek = false;
            //保存重置过地图的消息
            GameGlobal.SaveMonsterMapData(m_cGUIMgr.GetGUIMonsterMap().m_iMonsterTypeID - 1, 0, 0, 131L);

            //发送地图重置协议
            Singleton<SendAgent>.GetInstance().ReqMonsterReset(m_nMapID,m_iCurRate);
            //加载锁屏
            m_cGUIMgr.GetGUILoading().Show();
        }
    }
}
