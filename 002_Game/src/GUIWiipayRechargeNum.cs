/*
 * Amount picker for the Wiipay recharge path. On first Show it instantiates its prefab under the
 * centre anchor and binds a close button plus five amount buttons, each passing its own amount (2,
 * 4, 6, 8 or 10) as the handler argument. Picking an amount shows the loading panel, hides this
 * one and sends a recharge request with that amount and the Wiipay channel. Closing returns to
 * GUIRechargeSelect. Hiding moves the panel off-screen, and Show moves it back.
 */
using UnityEngine;
using Game.Base;


public class GUIWiipayRechargeNum : GUIBase
{
    private const string RES_MAIN = "GUIPayment/WiipayrechargeNum";

    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_2 = "Dats/2";
    private const string GUI_BTN_4 = "Dats/4";
    private const string GUI_BTN_6 = "Dats/6";
    private const string GUI_BTN_8 = "Dats/8";
    private const string GUI_BTN_10 = "Dats/10";

    private int m_iRechargeType = 0;

    public int IRechargeType
    {
        get { return m_iRechargeType; }
        set { m_iRechargeType = value; }
    }
    

	public GUIWiipayRechargeNum(GUIManager guiMgr )
        :base(guiMgr)
	{}

    public override void Initialize()
    {
        // The layer is assigned here and not in the constructor, so it holds only after Initialize
        // has run.
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Show()
    {
        // Built once, so repeated Show calls neither re-instantiate the prefab nor stack duplicate
        // handlers.
        if (m_cGUIObject == null)
        {
            GameObject anchoCenter = GameObject.Find("ROOT/Anchor_Center");

            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            SetParent(anchoCenter.transform);

            GameObject close = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            GameObject data0 = m_cGUIObject.transform.Find(GUI_BTN_2).gameObject;
            GameObject data1 = m_cGUIObject.transform.Find(GUI_BTN_4).gameObject;
            GameObject data2 = m_cGUIObject.transform.Find(GUI_BTN_6).gameObject;
            GameObject data3 = m_cGUIObject.transform.Find(GUI_BTN_8).gameObject;
            GameObject data4 = m_cGUIObject.transform.Find(GUI_BTN_10).gameObject;

            GUIComponentEvent compEvent = close.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnClose);

            compEvent = data0.AddComponent<GUIComponentEvent>();
            // The boxed 2 arrives as arg[0] in OnBtn, so a click on Dats/2 requests an amount of
            // 2.
            compEvent.AddIntputDelegate(OnBtn, 2);

            compEvent = data1.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnBtn, 4);

            compEvent = data2.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnBtn, 6);

            compEvent = data3.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnBtn, 8);

            compEvent = data4.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnBtn, 10);
        }

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Moved 10000 units away and not destroyed; the next Show reuses the same object.
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

	void OnClose(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
            // Hides first, then reopens the channel picker, whose Show resets its chosen channel
            // to -1.
            Hiden();
            
            GUIRechargeSelect rechargeSelect = m_cGUIMgr.GetGUIRechargeSelect();
            rechargeSelect.Show();
		}
	}

    void OnBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Unboxing cast: the bound argument has to be a boxed int, which every OnBtn binding
            // in Show supplies.
            int amount = (int)arg[0];

            // The loading panel is shown and this panel hidden before the request goes out.
            m_cGUIMgr.GetGUILoading().Show();
            Hiden();
            // The channel is fixed to Wiipay here, whatever GUIRechargeSelect.IRechargeChannel
            // holds.
            Singleton<SendAgent>.GetInstance().RechargePayID(amount, (int)GAME_DEFINE.RECHARGE_CHANNEL_WIIPAY);
        }
    }
}
