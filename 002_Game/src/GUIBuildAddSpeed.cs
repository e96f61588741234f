/*
 * Shows a centered panel that offers to speed up a building's upgrade by spending items with table
 * ID 70001. Callers set the price, the needed count and the field and building IDs through the
 * properties before Show. Show builds the prefab once, fills both labels from those values and the
 * role's current item count, and moves the panel into view. Buy requests that item's price and
 * opens the shop panel for the same ID. Ok checks that at least one item is held, sends the
 * speed-up request for the stored field and building, and hides the panel.
 */
using System;
using UnityEngine;
using Game.Base;

public class GUIBuildAddSpeed : GUIBase {
    private const string GUI_ANCHOR = "Anchor_Center";
    private const string RES_MAIN = "GUIBuild/AddSpeed";

    private const string GUI_BTN_BUY = "Buttons/Buy";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_OK = "Buttons/Ok";

    private const string GUI_LABEL_TEXT = "Dats/Text";
    private const string GUI_LABEL_PRICE = "Dats/Price";
	
	private UILabel m_cMsg;
    private UILabel m_cPrice;
    private Int32 m_iNeedItemNum;

    /// <summary>
    /// Shown as-is in the price label by Refresh; nothing in this class charges or checks it.
    /// </summary>
    private Int32 m_iPrice = 1;
    private Int64 m_iFieldID;
    private Int64 m_iBuildingID;
    

    public GUIBuildAddSpeed(GUIManager guiMgr) : base(guiMgr) {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public Int32 IPrice {
        get { return m_iPrice; }
        set { m_iPrice = value; }
    }

    public Int32 INeedItemNum {
        get { return m_iNeedItemNum; }
        set { m_iNeedItemNum = value; }
    }

    public Int64 IFieldID {
        get { return m_iFieldID; }
        set { m_iFieldID = value; }
    }

    public Int64 IBuildingID {
        get { return m_iBuildingID; }
        set { m_iBuildingID = value; }
    }


    public override void Initialize() {
    }

    public override void Show() {
        CreateGUI();

        Refresh();

        SetLocalPos(0, 0);

        base.Show();
    }

    public override void Hiden() {
        if (!IsShow()) {
            return;
        }
        // Hiding moves the panel far off-screen instead of deactivating it, so the built object
        // and its bound buttons are reused on the next Show.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory() {
        base.Destory();
    }

    /// <summary>
    /// Builds the panel once: later calls return early because m_cGUIObject is kept, so each button
    /// handler is attached a single time. Every listed child path must exist in the prefab, or the
    /// lookup gets a null Transform and the member access throws.
    /// </summary>
    public void CreateGUI() {
        if (m_cGUIObject != null) {
            return;
        }

        GameObject m_Anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = UnityEngine.Object.Instantiate(m_cGUIObject) as GameObject;
        SetParent(m_Anchor.transform);

        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject cBtnBuy   = m_cGUIObject.transform.Find(GUI_BTN_BUY).gameObject;
        GameObject cBtnOk    = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;

        m_cMsg   = m_cGUIObject.transform.Find(GUI_LABEL_TEXT).GetComponent<UILabel>();
        m_cPrice = m_cGUIObject.transform.Find(GUI_LABEL_PRICE).GetComponent<UILabel>();

        GUIComponentEvent comp = cBtnClose.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnClose);
        comp = cBtnBuy.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnBuy);
        comp = cBtnOk.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnOk);
    }

    /// <summary>
    /// Needs CreateGUI to have run, since it writes to the labels found there. The owned count is
    /// read from the role on every call, so calling Refresh after the inventory changes updates the
    /// text.
    /// </summary>
    public override void Refresh() {
        m_cPrice.text = m_iPrice.ToString();
        m_cMsg.text = "需要使用 " + m_iNeedItemNum + "个加速令可升至下一级，\n当前拥有 " + Role.ROLE.GetItemProperty().GetItemNum(70001) + " 个加速令";
        base.Refresh();
    }
	
	#region UI call back
    private void OnClose(GUI_INPUT_INFO info, params object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            Hiden();
        }
    }

    private void OnBuy(GUI_INPUT_INFO info, params object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            Int32 itemID = 70001;

            // Asks for the price first, then opens the shop panel and tells it which item ID to
            // sell.
            Singleton<SendAgent>.GetInstance().ReqItemPrice(itemID);
            GUIShopBuy shopBuy = m_cGUIMgr.GetGUIShopBuy();
            shopBuy.Show();
            shopBuy.SetBuyItemTableID(itemID);
        }
    }

    private void OnOk(GUI_INPUT_INFO info, params object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            // The request is blocked only when none are held; the message is shown and the panel
            // stays open.
            if (Role.ROLE.GetItemProperty().GetItemNum(70001) <= 0) {
                m_cGUIMgr.GetMessage().ShowMessageYes("加速令不足");
                return;
            }
            Singleton<SendAgent>.GetInstance().ReqSpeedUpBuildingUpgrade(m_iFieldID,m_iBuildingID);
            Hiden();
        }
    }
	#endregion
}
