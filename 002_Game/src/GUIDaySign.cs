/*
 * Daily sign-in panel showing consecutive and total sign-in counts and three reward groups: one
 * login gift, four count gifts and four combo gifts, each naming three items. The owner fills the
 * counts, the sign-able flag and the gift data through the properties. Show then builds the prefab
 * once, copies that data into labels, markers and button states, and runs the guide check. The
 * sign and claim handlers check bag space where needed, show the loading panel and send a request.
 * No handler here updates the stored data, so new values arrive only through the properties
 * followed by Refresh.
 */
using System;
using UnityEngine;
using Game.Base;
using Game.Utili;

/// <summary>
/// 签到界面
/// </summary>
public class GUIDaySign : GUIBase {
	#region GUI 资源定义
	private const string RES_MAIN = "GUISign/Sign";
	
	private const string GUI_BTN_CLOSE = "Buttons/Close";
	private const string GUI_BTN_GET_COUNT_GIFT = "Buttons/GetCountGift";
	private const string GUI_BTN_GET_LOGIN_GIFT = "Buttons/GetLoginGift";
	private const string GUI_BTN_SIGN = "Buttons/Sign";
	
	private const string GUI_OBJ_COMBO = "Dats/Combo";
	private const string GUI_OBJ_COUNT = "Dats/Count";
	private const string GUI_OBJ_LOGIN = "Dats/Login";

	private const string GUI_LABEL_COMBO_NUM = "Dats/ComboSignNum";
	private const string GUI_LABEL_COUNT_NUM = "Dats/MonthSignNum";
	
	private const string GUI_LABEL_ITEM = "Item";
	
	private const string GUI_OBJ_GET = "Geted";
	private const string GUI_LABEL_COUNT = "Count";
	#endregion
	
	private GameObject m_cBtnSign;
	private GameObject m_cBtnGetLoginGift;
	/// <summary>
	/// Four count-gift buttons, matched by index to m_lstCountGift.
	/// </summary>
	private GameObject[] m_cBtnGetCountGift;
	
	private UILabel m_cLabelComboNum;
	private UILabel m_cLabelCountNum;
	/// <summary>
	/// Item-name labels indexed [gift slot 0..3, item 0..2]; the matching Count arrays hold each
	/// slot's required sign-in number.
	/// </summary>
	private UILabel[,] m_lstLabelComboItems;
	private UILabel[,] m_lstLabelCountItems;
	private UILabel[] m_lstLabelLoginItems;
	private UILabel[] m_lstLabelComboCount;
	private UILabel[] m_lstLabelCountCount;
	
	/// <summary>
	/// Per-slot Geted markers, shown when a gift is no longer enabled.
	/// </summary>
	private GameObject[] m_lstObjComboGeted;
	private GameObject[] m_lstObjCountGeted;
	private GameObject m_cObjLoginGeted;
	
	private Int32 m_iSignTotalNum;
	private Int32 m_iSignComboNum;
	/// <summary>
	/// Decides in Refresh whether the sign button is enabled.
	/// </summary>
	private bool  m_bSignAble;
	
	private LoginGift m_cLoginGift;
	private CountGift[] m_lstCountGift;
	private ComboGift[] m_lstComboGift;
	
	public GUIDaySign(GUIManager guiMgr) : base(guiMgr) {
		m_eLayer = GUILAYER.GUI_PANEL;
		m_iID = GUI_DEFINE.GUI_SIGN;
	}
	
	public Int32 ISignTotalNum 
	{
		get{ return m_iSignTotalNum;}
		set{ m_iSignTotalNum = value;}
	}
	
	public Int32 ISignComboNum 
	{
		get{ return m_iSignComboNum;}
		set{ m_iSignComboNum = value;}
	}
	
	public bool BSignAble
	{
		get{ return m_bSignAble;}
		set{ m_bSignAble = value;}
	}
	
	public LoginGift CLoginGift
	{
		get{ return m_cLoginGift;}
		set{ m_cLoginGift = value;}
	}
	
	public CountGift[] LstCountGift
	{
		get{ return m_lstCountGift;}
		set{ m_lstCountGift = value;}
	}
	
	public ComboGift[] LstComboGift
	{
		get{ return m_lstComboGift;}
		set{ m_lstComboGift = value;}
	}
	
	public override void Initialize ()
	{
	}
	
	/// <summary>
	/// Builds the prefab once and caches every child it later writes to. Child names get a 1-based
	/// number appended, so slot i reads Dats/Combo{i+1} or Dats/Count{i+1} and their Item1..Item3
	/// labels.
	/// </summary>
	private void CreateGUI(){
        if (m_cGUIObject != null) {
            return;
        }
		GameObject m_Anchor = GameObject.Find("ROOT/Anchor_Center");
		m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
		SetParent(m_Anchor.transform);
		
		GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		
		// Buttons GetCountGift1..GetCountGift4 map to slots 0..3.
		m_cBtnGetCountGift = new GameObject[4];
			
		for(int i = 0; i < m_cBtnGetCountGift.Length; i++)
		{
			m_cBtnGetCountGift[i] = m_cGUIObject.transform.Find(GUI_BTN_GET_COUNT_GIFT+(i+1)).gameObject;
		}
		
		m_cBtnGetLoginGift = m_cGUIObject.transform.Find(GUI_BTN_GET_LOGIN_GIFT).gameObject;
		m_cBtnSign = m_cGUIObject.transform.Find(GUI_BTN_SIGN).gameObject;
		
		m_cLabelComboNum = m_cGUIObject.transform.Find(GUI_LABEL_COMBO_NUM).GetComponent<UILabel>();
		m_cLabelCountNum = m_cGUIObject.transform.Find(GUI_LABEL_COUNT_NUM).GetComponent<UILabel>();
		
		GameObject[] comboObjs = new GameObject[4];
		m_lstLabelComboItems = new UILabel[4,3];
		m_lstLabelComboCount = new UILabel[4];
		m_lstObjComboGeted = new GameObject[4];
		for(int i = 0; i < comboObjs.Length; i++)
		{
			comboObjs[i] = m_cGUIObject.transform.Find(GUI_OBJ_COMBO+(i+1)).gameObject;
			m_lstLabelComboItems[i,0] = comboObjs[i].transform.Find(GUI_LABEL_ITEM+1).GetComponent<UILabel>();
			m_lstLabelComboItems[i,1] = comboObjs[i].transform.Find(GUI_LABEL_ITEM+2).GetComponent<UILabel>();
			m_lstLabelComboItems[i,2] = comboObjs[i].transform.Find(GUI_LABEL_ITEM+3).GetComponent<UILabel>();
			m_lstLabelComboCount[i] = comboObjs[i].transform.Find(GUI_LABEL_COUNT).GetComponent<UILabel>();
			m_lstObjComboGeted[i] = comboObjs[i].transform.Find(GUI_OBJ_GET).gameObject;
		}
		
		GameObject[] countObjs = new GameObject[4];
		m_lstLabelCountItems = new UILabel[4,3];
		m_lstLabelCountCount = new UILabel[4];
		m_lstObjCountGeted = new GameObject[4];
		for(int i = 0; i < countObjs.Length; i++)
		{
			countObjs[i] = m_cGUIObject.transform.Find(GUI_OBJ_COUNT+(i+1)).gameObject;
			m_lstLabelCountItems[i,0] = countObjs[i].transform.Find(GUI_LABEL_ITEM+1).GetComponent<UILabel>();
			m_lstLabelCountItems[i,1] = countObjs[i].transform.Find(GUI_LABEL_ITEM+2).GetComponent<UILabel>();
			m_lstLabelCountItems[i,2] = countObjs[i].transform.Find(GUI_LABEL_ITEM+3).GetComponent<UILabel>();
			m_lstLabelCountCount[i] = countObjs[i].transform.Find(GUI_LABEL_COUNT).GetComponent<UILabel>();
			m_lstObjCountGeted[i] = countObjs[i].transform.Find(GUI_OBJ_GET).gameObject;
		}
		
		GameObject loginObj = m_cGUIObject.transform.Find(GUI_OBJ_LOGIN).gameObject;
		m_lstLabelLoginItems = new UILabel[3];
		m_lstLabelLoginItems[0] = loginObj.transform.Find(GUI_LABEL_ITEM+1).GetComponent<UILabel>();
		m_lstLabelLoginItems[1] = loginObj.transform.Find(GUI_LABEL_ITEM+2).GetComponent<UILabel>();
		m_lstLabelLoginItems[2] = loginObj.transform.Find(GUI_LABEL_ITEM+3).GetComponent<UILabel>();
		m_cObjLoginGeted = loginObj.transform.Find(GUI_OBJ_GET).gameObject;
		
		GUIComponentEvent comp = cBtnClose.AddComponent<GUIComponentEvent>();
		comp.AddIntputDelegate(OnClose);
		
		comp = m_cBtnGetLoginGift.AddComponent<GUIComponentEvent>();
		comp.AddIntputDelegate(OnGetLoginGift);
		
		comp = m_cBtnSign.AddComponent<GUIComponentEvent>();
		comp.AddIntputDelegate(OnSign);
		
		// Handlers are bound only for as many count buttons as LstCountGift has entries. The gift
		// list must therefore be set before the first Show and hold at most four entries. The slot
		// index i is passed as the handler argument.
		for(int i=0; i < LstCountGift.Length; i++)
		{
			comp = m_cBtnGetCountGift[i].AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(OnGetCountGift,i);
		}
	}
	
	public override void Show ()
	{
		CreateGUI();
		Refresh();
		SetLocalPos(0, 0);
		base.Show();
		
		// The guide check runs after the panel has been positioned and shown.
		CheckGuide();
	}
	
	/// <summary>
	/// Needs CreateGUI to have run and the login, count and combo gift data to be set. Each ItemIDs
	/// array must hold at least three IDs; an ID missing from the item table leaves its label
	/// empty.
	/// </summary>
	public override void Refresh ()
	{
		m_cLabelComboNum.text = m_iSignComboNum.ToString();
		m_cLabelCountNum.text = m_iSignTotalNum.ToString();
	
		GameGUIUtility.SetGreenImageButtonEnable(m_cBtnSign,m_bSignAble);
		
		ItemTable itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(m_cLoginGift.ItemIDs[0]);
		m_lstLabelLoginItems[0].text = itemTable == null? string.Empty:itemTable.Name;
		itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(m_cLoginGift.ItemIDs[1]);
		m_lstLabelLoginItems[1].text = itemTable == null? string.Empty:itemTable.Name;
		itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(m_cLoginGift.ItemIDs[2]);
		m_lstLabelLoginItems[2].text = itemTable == null? string.Empty:itemTable.Name;
		
		// The Geted marker shows the opposite of Enable, so a login gift that can still be claimed
		// hides the marker and turns the claim button green.
		m_cObjLoginGeted.SetActiveRecursively(!m_cLoginGift.Enable);
		GameGUIUtility.SetGreenImageButtonEnable(m_cBtnGetLoginGift,m_cLoginGift.Enable);
		
		int index = 0;
		// Slots are filled in array order; each gift array may hold at most four entries, one per
		// cached row.
		foreach(CountGift cg in m_lstCountGift)
		{
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[0]);
			m_lstLabelCountItems[index,0].text = itemTable == null? string.Empty:itemTable.Name;
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[1]);
			m_lstLabelCountItems[index,1].text = itemTable == null? string.Empty:itemTable.Name;
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[2]);
			m_lstLabelCountItems[index,2].text = itemTable == null? string.Empty:itemTable.Name;
			m_lstLabelCountCount[index].text = cg.SignNum.ToString();
			m_lstObjCountGeted[index].SetActiveRecursively(!cg.Enable);
			
			// A count gift can be claimed only when it is still enabled and the total sign-ins
			// have reached its threshold. With total 10 and SignNum 15 the button stays off even
			// if Enable is true; at total 15 it turns on.
			GameGUIUtility.SetGreenImageButtonEnable(m_cBtnGetCountGift[index],cg.Enable && !(m_iSignTotalNum < cg.SignNum));
			
			index ++;
		}
	
		index = 0;
		// Combo gifts only get names, a threshold and a Geted marker; they have no claim button
		// here.
		foreach(ComboGift cg in m_lstComboGift)
		{
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[0]);
			m_lstLabelComboItems[index,0].text = itemTable == null? string.Empty:itemTable.Name;
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[1]);
			m_lstLabelComboItems[index,1].text = itemTable == null? string.Empty:itemTable.Name;
			itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cg.ItemIDs[2]);
			m_lstLabelComboItems[index,2].text = itemTable == null? string.Empty:itemTable.Name;
			m_lstLabelComboCount[index].text = cg.SignNum.ToString();
			m_lstObjComboGeted[index].SetActiveRecursively(!cg.Enable);
			
			
			index ++;
		}
		
		base.Refresh();
	}
	
	public override void Destory ()
	{
		base.Destory();
	}
	
	public override void Hiden ()
	{
		// Moves the panel off-screen so the built object is kept for the next Show.
		SetLocalPos(Vector3.one * 10000);
		base.Hiden();
	}
	
	public override bool Update ()
	{
		return base.Update();
	}
	
#region Function
	private void OnClose(GUI_INPUT_INFO info, params object[] arg){
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
			Hiden();
		}
	}

	private void OnSign(GUI_INPUT_INFO info, params object[] arg) {
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
			// 显示加载界面
			m_cGUIMgr.GetGUILoading().Show();
			
			// 请求签到
			Singleton<SendAgent>.GetInstance().ReqSignGiftSign();
		}
	}
	
	private void OnGetLoginGift(GUI_INPUT_INFO info, params object[] arg) {
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
			
			// The bag counts as full when its item count equals MaxCapacity. The claim is then
			// refused with a message, before any loading panel or request.
			if(Role.ROLE.GetItemProperty().MaxCapacity ==  Role.ROLE.GetItemProperty().GetAllItem().Count)
			{
				m_cGUIMgr.GetMessage().ShowMessageYes("背包已满 无法领取");
				return;
			}
			
			// 显示加载界面
			m_cGUIMgr.GetGUILoading().Show();
			
			// 请求领取
			Singleton<SendAgent>.GetInstance().ReqSignGiftGetLoginGift();
		}
	}
	
	private void OnGetCountGift(GUI_INPUT_INFO info, params object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
			
			if(Role.ROLE.GetItemProperty().MaxCapacity ==  Role.ROLE.GetItemProperty().GetAllItem().Count)
			{
				m_cGUIMgr.GetMessage().ShowMessageYes("背包已满 无法领取");
				return;
			}
			
			// arg[0] is the slot index bound in CreateGUI; it picks the gift whose SignID is sent.
			int index = (int)arg[0];
			CountGift cg = m_lstCountGift[index];
			
			// 显示加载界面
			m_cGUIMgr.GetGUILoading().Show();
			
			// 请求领取
			Singleton<SendAgent>.GetInstance().ReqSignGiftGetCountGift(cg.SignID);
		}
	}
	
	#endregion
	
	/// <summary>
	/// Starts the guide only when the base check passes and the current guide targets this panel's
	/// ID, which the constructor sets to GUI_SIGN. The base result is returned unchanged.
	/// </summary>
	public override bool CheckGuide ()
	{
		bool isOk = base.CheckGuide();
		if(isOk && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}
		return isOk;
	}
	
}
