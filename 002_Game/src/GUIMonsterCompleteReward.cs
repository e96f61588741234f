/*
 * Shows a reward popup that lists up to ten items, each with an icon, a name and a count, and
 * closes through either of two buttons. SetItem must run before Show, because Show reads both
 * lists that SetItem stores. SetItem also raises the flag that IsDone reports, and Show lowers it
 * again. Show builds the panel and caches the ten slot widgets only on its first call, then
 * refills the slots on every call. Clicking OK or close asks the monster map screen to reset and
 * hides the popup by moving it off screen.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
using UnityEngine;
public class GUIMonsterCompleteReward : GUIBase
{
	private const string GUI_ROOT = "ROOT/Anchor_Center";

	private const string RES_MAIN = "GUIMonster/GUIMonsterCompleteReward";
	
	private GameObject m_cBtnClose = null;

	private GameObject m_cBtnOK = null;

	private UISprite[] m_vecItemIcon = null;

	private UILabel[] m_vecItemName = null;

	private UILabel[] m_vecItemNum = null;

	private const string CLOSE_BTN = "All_Button/Close";
	
	private const string OK_BTN = "All_Button/OK";

	private const string ITEM_ICON = "Dats/ItemIcon";
	
	private const string ITEM_NAME = "Dats/ItemName";
	
	private const string ITEM_NUM = "Dats/ItemNum";
	
	private List<int> m_lstItemTableID = null;

	private List<int> m_lstItemNum = null;

	/// <summary>
	/// True from SetItem until the next Show, so IsDone tells whether stored rewards are still
	/// waiting to be shown.
	/// </summary>
	private bool m_bDone = false;


	public GUIMonsterCompleteReward(GUIManager guiManager)
		: base(guiManager)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}
	
	public override void Initialize()
	{
	}
	
	public override void Destory()
	{
		base.Destory ();
	}

	public void SetItem(List<int> itemID, List<int> itemNum)
	{
		m_lstItemTableID = itemID;
		// Show reads both lists by the same index, so itemNum needs at least as many entries as
		// itemID.
		m_lstItemNum = itemNum;
		m_bDone = true;
	}

	public bool IsDone()
	{
		return m_bDone;
	}
	
	public override void Show()
	{
		if (m_cGUIObject == null)
		{
			m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
			
			GameObject parent = GameObject.Find(GUI_ROOT);
			m_cGUIObject.transform.parent = parent.transform;
			m_cGUIObject.transform.localScale = Vector3.one;
			m_cGUIObject.transform.localPosition = Vector3.zero;
			
			m_vecItemIcon = new UISprite[10];
			m_vecItemName = new UILabel[10];
			m_vecItemNum = new UILabel[10];
			// Each slot's widgets are found by adding the index to the path, so slot 3 uses
			// Dats/ItemIcon3, Dats/ItemName3 and Dats/ItemNum3.
			for (int i = 0; i < 10; ++i)
			{
				m_vecItemIcon[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, ITEM_ICON + i.ToString());
				m_vecItemName[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_NAME + i.ToString());
				m_vecItemNum[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_NUM + i.ToString());
			}
			
			m_cBtnOK = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, OK_BTN);
			m_cBtnClose = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, CLOSE_BTN);
			
			GUIComponentEvent evt = m_cBtnOK.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(this.OnOk, new object[0]);
			
			evt = m_cBtnClose.AddComponent<GUIComponentEvent>();
			// The close button is wired to OnOk as well, so both buttons behave the same.
			evt.AddIntputDelegate(this.OnOk, new object[0]);
		}
	
		m_bDone = false;

		for (int i = 0; i < m_lstItemTableID.Count; ++i)
		{
			ItemTable item = ItemTableManager.GetInstance().GetItem(m_lstItemTableID[i]);
			m_vecItemIcon[i].enabled = true;
			m_vecItemIcon[i].spriteName = item.Img;
			m_vecItemName[i].text = item.Name;
			m_vecItemNum[i].text = m_lstItemNum[i].ToString();
		}
		// Slots past the item count are blanked. With 3 items, slots 0 to 2 are filled, and slots
		// 3 to 9 have their icons disabled and their text cleared.
		for (int i = m_lstItemTableID.Count; i < 10; ++i)
		{
			m_vecItemIcon[i].enabled = false;
			m_vecItemName[i].text = string.Empty;
			m_vecItemNum[i].text = string.Empty;
		}
		
		SetLocalPos(0, 0);
		
		base.Show();
	}

	public override void Hiden()
	{
		SetLocalPos(Vector3.one * 16777215f);
		
		base.Hiden();
	}
	
	private void OnOk(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			m_cGUIMgr.GetGUIMonsterMap().UpdateReset();
			Hiden();
		}
	}
}
