/*
 * Recharge channel picker panel: on first Show it builds its prefab under the centre anchor and
 * binds one click handler to each channel button. A click records the channel, hides this panel
 * and passes control on. The Alipay, YinTong, Union and Shenzhou handlers give the chosen channel
 * and the stored rate to the GUIPayment panel and then refresh it. The Wiipay handler opens the
 * GUIWiipayRechargeNum amount panel instead, whose close button comes back here. FRate has to be
 * set before a click, because the rate is copied only at click time.
 */
using UnityEngine;


public class GUIRechargeSelect : GUIBase
{
    /// <summary>
    /// Resources path of the prefab that is instantiated on the first Show only.
    /// </summary>
    private const string RES_MAIN = "GUIPayment/RechargeSelect2";

    private const string GUI_BTN_CLOSE = "Close";
    /// <summary>
    /// Child paths searched under the prefab root; Transform.Find returns null for a missing path,
    /// so a renamed child makes the .gameObject access in Show throw.
    /// </summary>
    private const string GUI_BTN_SHENZHOU = "Buttons/Shenzhou";
    private const string GUI_BTN_ALIPAY = "Buttons/Alipay";
    private const string GUI_BTN_WIIPAY = "Buttons/Wiipay";
    private const string GUI_BTN_YINTONG = "Buttons/Yintong";
    private const string GUI_BTN_UNION = "Buttons/Union";

    // 请求的金额
    private int m_iRechargeNum = 0;

    // 人民币与金币的汇率
    private float m_fRate = 0.0f;

    // 充值通道类型
    private int m_iRechargeChannel = -1;


    public GUIRechargeSelect(GUIManager guiMgr)
        : base(guiMgr)
    {
        // The layer is fixed in the constructor, so it already holds before Initialize or Show
        // runs.
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public int IRechargeNum
    {
        get { return m_iRechargeNum; }
        set { m_iRechargeNum = value; }
    }

    /// <summary>
    /// Read-only from outside: only the channel handlers set it, and Show and Destory reset it to
    /// -1, so -1 means no channel has been picked since the panel last opened.
    /// </summary>
    public int IRechargeChannel
    {
        get { return m_iRechargeChannel; }
    }

    public float FRate
    {
        get { return m_fRate; }
        // m_fRate defaults to 0 and is copied into GUIPayment on every payment-channel click, so a
        // rate set after the click never reaches that panel.
        set { m_fRate = value; }
    }

    public override void Initialize()
    {
    }


    public override void Show()
    {
        // Built once: later Show calls skip this block, so the prefab is not instantiated again
        // and the handlers are not attached a second time.
        if (m_cGUIObject == null)
        {
            // GameObject.Find returns null if this anchor path is absent, and SetParent below then
            // fails on anchoCenter.transform.
            GameObject anchoCenter = GameObject.Find("ROOT/Anchor_Center");

            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            SetParent(anchoCenter.transform);

            GameObject close = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            GameObject shenzhoupay = m_cGUIObject.transform.Find(GUI_BTN_SHENZHOU).gameObject;
            GameObject alipay = m_cGUIObject.transform.Find(GUI_BTN_ALIPAY).gameObject;
            GameObject wiipay = m_cGUIObject.transform.Find(GUI_BTN_WIIPAY).gameObject;
            GameObject yintong = m_cGUIObject.transform.Find(GUI_BTN_YINTONG).gameObject;
            GameObject union = m_cGUIObject.transform.Find(GUI_BTN_UNION).gameObject;

            GUIComponentEvent compEvent = close.AddComponent <GUIComponentEvent>();
            // The null extra argument means these handlers receive nothing useful in arg and do
            // not read it.
            compEvent.AddIntputDelegate(OnClose, null);

            compEvent = shenzhoupay.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnShenZhou, null);

            compEvent = alipay.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnAlipay, null);

            compEvent = wiipay.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnWiipay, null);
            
            compEvent = yintong.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnYinTong, null);

            compEvent = union.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnUnion, null);            
        }

        // Cleared on every Show, so IRechargeChannel reports only a choice made since this
        // opening.
        m_iRechargeChannel = -1;
        // Hiden parks the panel 10000 units away instead of destroying it; Show brings it back to
        // the origin.
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Destory()
    {
        m_iRechargeChannel = -1;
        base.Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }

	void OnClose(GUI_INPUT_INFO info, params object[] arg)
	{
		// Only CLICK input acts; any other input type that reaches the handler is ignored.
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}

    void OnAlipay(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			m_iRechargeChannel = (int)(GAME_DEFINE.RECHARGE_CHANNEL_ALIPAY);
			
			Hiden();
			
			// The channel is set before Show and the rate after it, and Refresh runs last so the
			// payment panel redraws with both values.
			GUIPayment payment = m_cGUIMgr.GetGUIPayment();
			payment.IRechargeChannel = m_iRechargeChannel;
			payment.Show();
			payment.FRate = m_fRate;
			payment.Refresh();
		}
	}

    void OnWiipay(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Wiipay takes its amount from a separate panel; neither the rate nor the channel is
			// handed on from here.
			m_iRechargeChannel = (int)(GAME_DEFINE.RECHARGE_CHANNEL_WIIPAY);

            m_cGUIMgr.GetGUIWiipayRechargeNum().Show();
            Hiden();
		}
	}

    void OnYinTong(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_iRechargeChannel = (int)(GAME_DEFINE.RECHARGE_CHANNEL_YINTONG);

            Hiden();

            GUIPayment payment = m_cGUIMgr.GetGUIPayment();
            payment.IRechargeChannel = m_iRechargeChannel;
            payment.Show();
            payment.FRate = m_fRate;
            payment.Refresh();
        }
    }

    void OnUnion(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_iRechargeChannel = (int)(GAME_DEFINE.RECHARGE_CHANNEL_UNION);

            Hiden();

            GUIPayment payment = m_cGUIMgr.GetGUIPayment();
            payment.IRechargeChannel = m_iRechargeChannel;
            payment.Show();
            payment.FRate = m_fRate;
            payment.Refresh();
        }
    }

	void OnShenZhou(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			m_iRechargeChannel = (int)(GAME_DEFINE.RECHARGE_CHANNEL_SHENZHOU);

            // Here GUIPayment is shown before its channel is assigned and this panel hides last,
            // but Refresh still runs after both values are set.
            GUIPayment payment = m_cGUIMgr.GetGUIPayment();
			payment.Show();
			payment.IRechargeChannel = m_iRechargeChannel;
			payment.FRate = m_fRate; 
            payment.Refresh();

			Hiden();
		}
	}
}
