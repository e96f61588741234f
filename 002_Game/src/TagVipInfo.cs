/*
 * Shows the VIP benefit text on the info tab of the VIP window. CreateGUI builds the prefab once,
 * finds six labels and hooks up the buy button. It does not parent the object; GUIVip does that
 * after calling Show. Each Show rewrites the labels from VipTableManager. The buy button requests
 * the recharge rate, shows the loading overlay and hides the whole VIP window.
 */
using UnityEngine;
using Game.Base;
// Vip信息

public class TagVIPInfo : GUIBase
{
    #region 常量定义
    private const string RES_MAIN = "GUIVIP/TagVIPInfo";                                    // vip信息
    private const string GUI_LABEL_VIP_INFO = "Dats/VIP";                                   // VIP说明
    private const string GUI_BTN_BUY_GOLD   = "Buttons/BuyGold";                                          // 购买元宝
    #endregion

    #region 变量定义
    private UILabel[] m_lstLabelInfos;
    #endregion

    #region 功能函数
    public TagVIPInfo(GUIManager guiMgr) : base(guiMgr){}

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {
    }

    /// <summary>
    /// 创建GUI对象
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        // No parent is set here. The object is parented under the VIP window's TagParent by GUIVip
        // after Show returns.
        m_cGUIObject = GameObject.Instantiate(UnityEngine.Resources.Load(RES_MAIN)) as UnityEngine.GameObject;
        UnityEngine.GameObject btnBuyGold = m_cGUIObject.transform.Find(GUI_BTN_BUY_GOLD).gameObject;

        m_lstLabelInfos = new UILabel[6];
        for (int i = 0; i < m_lstLabelInfos.Length; ++i)
        {
            // The labels are found by child paths Dats/VIP1 through Dats/VIP6, so index i maps to
            // path number i + 1.
            m_lstLabelInfos[i] = m_cGUIObject.transform.Find(GUI_LABEL_VIP_INFO + (i + 1)).GetComponent<UILabel>();
        }

        GUIComponentEvent compoent = btnBuyGold.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnBuyGold);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        // The table is read from index 1, so label k gets entry k + 1 for k = 0..5. Entry 0 is not
        // shown, and the list needs at least seven entries.
        int i = 1;
        foreach(UILabel label in m_lstLabelInfos)
        {
            label.text = VipTableManager.GetInstance().LstVipTable[i++].StrDesc3;
        }

        base.Show();
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override bool Update()
    {
        return base.Update();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override void Hiden()
    {
        base.Hiden();
    }

    /// <summary>
    /// 删除
    /// </summary>
    public override void Destory()
    {
        base.Destory();
    }
    #endregion

    #region 界面操作
    /// <summary>
    /// 购买元宝
    /// </summary>
    private void OnBuyGold(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The rate request is sent first and the loading overlay shown after it. The VIP
            // window is then hidden through the manager, which hides the window containing this
            // tab.
            Singleton<SendAgent>.GetInstance().ReqRechargeRate();
            m_cGUIMgr.GetGUILoading().Show();
            m_cGUIMgr.GetGUIVip().Hiden();
        }
    }
    #endregion
}
