/*
 * Runs a buddy panel with three tabs (friends, private chats, blacklist), a pop-up action menu for
 * a clicked row, and a window of search results. GUIBuddy builds its prefab once in CreateGUI,
 * which also builds the other two panels, and on each Refresh destroys its rows and rebuilds them
 * from the role's buddy property for the tab held in m_iSelectBuddyType. Clicking a row highlights
 * it and opens GUIBuddyPopMenu at the mouse with the tab number and role id. The menu's buttons
 * send requests through SendAgent or open chat or mail, then hide the panels. GUISearchBuddyResult
 * lists the roles given to RefreshAllBuddyRoleDat and sends an add request for the highlighted
 * one; panels are hidden by moving them far off-screen, not destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class GUIBuddy : GUIBase
{
	#region const
	/// <summary>
	/// The three tag values double as the type number GUIBuddyPopMenu.Show switches on (0 friend, 1
	/// private chat, 2 blacklist), so they must stay in step with that switch.
	/// </summary>
	private const int TAG_FRIEND = 0;
	private const int TAG_PRIVATE_CHAT = 1;
	private const int TAG_BLACK = 2;
	
	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
	
	private const string RES_MAIN = "GUIBuddy/GUIBuddy";
	private const string RES_ROLE_BUDDY_DAT = "GUIBuddy/GUIBuddyRoleDat";
	
	private const string GUI_BTN_SEARCH = "Buttons/Search";
	private const string GUI_BTN_CLOSE = "Buttons/Close";
	private const string GUI_BTN_FRIEND = "Buttons/Tag/Friend";
	private const string GUI_BTN_BLACK = "Buttons/Tag/Black";
	private const string GUI_BTN_PRIVATECHAT = "Buttons/Tag/PrivateChat";
	private const string GUI_INPUT_NAME = "Dats/NameInput";
	private const string GUI_OBJ_PARENT = "Parent";
	
	private const string GUI_LABEL_ROLE_NAME = "Name";
	private const string GUI_LABEL_ROLE_SEX = "Sex";
	private const string GUI_LABEL_ROLE_LEVEL = "Level";
	private const string GUI_LABEL_ROLE_TITLE = "Title";
	private const string GUI_SPRITE_ROLE_SELECT = "Select/Select";
	#endregion
	
	#region member
	
	/// <summary>
	/// Maps role id to its row object; SelectRoleDat finds rows here, and ClearAllBuddyRoleDat
	/// destroys every entry, so rows must not be destroyed elsewhere.
	/// </summary>
	private Dictionary<long,GameObject>	m_mapRoles = new Dictionary<long, GameObject>();
	
	private GameObject m_cResRoleBtn = null;
	
	private GameObject m_cBtnFriend = null;
	private GameObject m_cBtnBlack = null;
	private GameObject m_cBtnPrivateChat= null;
	private UIInput	m_cInputName;
	
	private GameObject m_cObjParent = null;
	
	private const long SELECT_NULL = -1;
	/// <summary>
	/// Id of the highlighted row, or SELECT_NULL when none; each Show* method resets it before
	/// rebuilding so it never points at a destroyed row.
	/// </summary>
	private long m_lSelectRoleID = SELECT_NULL;
	
	/// <summary>
	/// Local position for the next row; it starts at zero and moves by
	/// m_vector_roleDatButtonDistance, stacking rows 42 units apart downward.
	/// </summary>
	private Vector3 m_vector_nextRoleDatButtonPos = Vector3.zero;
	private Vector3 m_vector_roleDatButtonDistance = new Vector3(0,-42f,0);
	
	/// <summary>
	/// Holds one of the TAG_ constants; Refresh chooses the list from it and row clicks pass it to
	/// the pop menu.
	/// </summary>
	private int m_iSelectBuddyType;
	
	public GUISearchBuddyResult		m_cGUISearchBuddyResult;
	public GUIBuddyPopMenu			m_cGUIBuddyPopMenu;
	#endregion
	
	#region function override
	public GUIBuddy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}
	
	public override void Initialize()
	{

	}
	
	/// <summary>
	/// Instantiates one row under m_cObjParent at the running position, hides its highlight, fills
	/// name, sex, level and title, and records it in m_mapRoles; a second role with the same Id
	/// makes Dictionary.Add throw.
	/// </summary>
	private GameObject AddBuddyRoleButton(BuddyRole br)
	{
		GameObject ret = UnityEngine.Object.Instantiate(m_cResRoleBtn) as GameObject;
		ret.transform.parent = m_cObjParent.transform;
		ret.transform.localPosition = m_vector_nextRoleDatButtonPos;
		ret.transform.localScale = Vector3.one;
		m_vector_nextRoleDatButtonPos += m_vector_roleDatButtonDistance;
		
		GameObject cSelectObj = ret.transform.Find(GUI_SPRITE_ROLE_SELECT).gameObject;
		cSelectObj.SetActiveRecursively(false);
		
		UILabel cName = ret.transform.FindChild(GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
		UILabel cSex = ret.transform.FindChild(GUI_LABEL_ROLE_SEX).GetComponent<UILabel>();
		UILabel cLevel = ret.transform.FindChild(GUI_LABEL_ROLE_LEVEL).GetComponent<UILabel>();
		UILabel cTitle = ret.transform.FindChild(GUI_LABEL_ROLE_TITLE).GetComponent<UILabel>();
		
		cName.text = (br.Name);
		// Sex 0 gets the first label, every other value the second.
		if (br.Sex == 0)
			cSex.text	= "男";
		else
			cSex.text	= "女";
	
		cLevel.text = "" + br.Level;

		// The title label comes from the honour table chosen by the role's BattleValue, not from
		// its level.
		HonourTable honourTable = Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(br.BattleValue);
		cTitle.text = honourTable.Military;
		
		m_mapRoles.Add(br.Id,ret);
		return ret;
	}
	
	/// <summary>
	/// Row clicks carry the role id bound in the Show* loops as arg[0]; the row is highlighted
	/// before the menu opens with the current tab type.
	/// </summary>
	private void OnSelectBuddyObj(GUI_INPUT_INFO info, object[] arg)
	{
		switch (info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				long id = (long)arg[0];
				SelectRoleDat(id);
				
				m_cGUIBuddyPopMenu.Show(m_iSelectBuddyType,id);
			}
			break;
		}
	}
	
	private void OnFriend(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				SetTagBtn(TAG_FRIEND);
				Refresh();
			}
			break;
		}		
	}
	
	/// <summary>
	/// Rebuilds the rows from the friend list, walking it from last to first so the last entry sits
	/// at the top; with three buddies, buddies[2] lands at y 0, buddies[1] at -42 and buddies[0] at
	/// -84.
	/// </summary>
	public void ShowBuddy()
	{
		m_lSelectRoleID = SELECT_NULL;
		ClearAllBuddyRoleDat();
		
		List<BuddyRole> buddys = Role.ROLE.GetBuddyProperty().GetBuddys();
		int iCnt = buddys.Count;
		for (int i = (iCnt-1) ; i >= 0 ; --i)
		{
			BuddyRole dat = buddys[i];
			GameObject obj = AddBuddyRoleButton(dat);
			GUIComponentEvent gcevent = obj.AddComponent<GUIComponentEvent>();
			gcevent.AddIntputDelegate(OnSelectBuddyObj,dat.Id);
		}
		
		SetLocalPos (0,0);
	}
	
	
	private void OnBlack(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				SetTagBtn(TAG_BLACK);
				Refresh();
			}
			break;
		}
	}
	
	/// <summary>
	/// Same rebuild as ShowBuddy, fed from the blacklist.
	/// </summary>
	public void ShowBlack()
	{
		m_lSelectRoleID = SELECT_NULL;
		ClearAllBuddyRoleDat();
		
		List<BuddyRole> blacks = Role.ROLE.GetBuddyProperty().GetBlackList();
		int iCnt = blacks.Count;
		for (int i = (iCnt-1) ; i >= 0 ; --i)
		{
			BuddyRole dat = blacks[i];
			GameObject obj = AddBuddyRoleButton(dat);
			GUIComponentEvent gcevent = obj.AddComponent<GUIComponentEvent>();
			gcevent.AddIntputDelegate(OnSelectBuddyObj,dat.Id);
		}
		
		SetLocalPos (0,0);
	}
	
	private void OnPrivateChat(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				SetTagBtn(TAG_PRIVATE_CHAT);
				Refresh();
			}
			break;
		}		
	}
	
	/// <summary>
	/// Same rebuild as ShowBuddy, fed from the private-chat list.
	/// </summary>
	private void ShowPrivateChat()
	{
		m_lSelectRoleID = SELECT_NULL;
		ClearAllBuddyRoleDat();
		
		List<BuddyRole> privateChats = Role.ROLE.GetBuddyProperty().GetPrivateChats();
		int iCnt = privateChats.Count;
		for (int i = (iCnt-1) ; i >= 0 ; --i)
		{
			BuddyRole dat = privateChats[i];
			GameObject obj = AddBuddyRoleButton(dat);
			GUIComponentEvent gcevent = obj.AddComponent<GUIComponentEvent>();
			gcevent.AddIntputDelegate(OnSelectBuddyObj,dat.Id);
		}
		
		SetLocalPos (0,0);
	}
	
	/// <summary>
	/// Destroys every row and resets the stacking position to zero, so the next rebuild starts
	/// again at the top.
	/// </summary>
	private void ClearAllBuddyRoleDat()
	{
		foreach (GameObject dat in m_mapRoles.Values)
		{
			GameObject.Destroy(dat);
		}
		
		m_mapRoles.Clear();
		
		m_vector_nextRoleDatButtonPos = Vector3.zero;
	}
	

	/// <summary>
	/// Marks only the matching tab button as active and stores the tab, so the next Refresh shows
	/// that list.
	/// </summary>
	private void SetTagBtn(int type)
	{
		GameGUIUtility.SetTagState(m_cBtnFriend, type == TAG_FRIEND);
		GameGUIUtility.SetTagState(m_cBtnPrivateChat, type == TAG_PRIVATE_CHAT);
		GameGUIUtility.SetTagState(m_cBtnBlack, type == TAG_BLACK);
		
		m_iSelectBuddyType = type;
	}
	
	/// <summary>
	/// Runs only once per instance because m_cGUIObject stays set after the first call. The search
	/// and pop-menu panels are built and initialized first; the pop menu's Initialize finds its
	/// anchor, which its own CreateGUI needs later.
	/// </summary>
	private void CreateGUI()
	{
		if (m_cGUIObject != null)
		{
			return;
		}
		
		m_cGUISearchBuddyResult = new GUISearchBuddyResult(m_cGUIMgr,this);
		m_cGUISearchBuddyResult.Initialize();
		m_cGUIBuddyPopMenu = new GUIBuddyPopMenu(m_cGUIMgr,this);
		m_cGUIBuddyPopMenu.Initialize();
		
		m_cResRoleBtn = Resources.Load(RES_ROLE_BUDDY_DAT) as GameObject;
		GameObject res = Resources.Load(RES_MAIN) as GameObject;
		GameObject objAnchor = GameObject.Find(GUI_ANCHOR);
		m_cGUIObject = UnityEngine.Object.Instantiate(res) as GameObject;
		SetParent(objAnchor.transform);
		
		GameObject objClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		GameObject objSearch = m_cGUIObject.transform.Find(GUI_BTN_SEARCH).gameObject;
		
		m_cBtnBlack = m_cGUIObject.transform.Find(GUI_BTN_BLACK).gameObject;
		m_cInputName = m_cGUIObject.transform.Find(GUI_INPUT_NAME).GetComponent<UIInput>();
		
		m_cObjParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
		
		m_cBtnFriend = m_cGUIObject.transform.Find(GUI_BTN_FRIEND).gameObject;
		m_cBtnPrivateChat = m_cGUIObject.transform.Find(GUI_BTN_PRIVATECHAT).gameObject;
		
		//~~绑定按钮
		GUIComponentEvent cevent = objClose.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnClose);
		
		cevent = objSearch.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnSearchButton);
		
		cevent = m_cBtnFriend.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnFriend);
		
		cevent = m_cBtnPrivateChat.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnPrivateChat);
		
		cevent = m_cBtnBlack.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnBlack);
	}
	
	/// <summary>
	/// Does nothing before the panel exists; otherwise rebuilds the rows of the current tab, and an
	/// unknown tab value leaves the rows as they were.
	/// </summary>
	public override void Refresh()
	{
		if (m_cGUIObject == null)
			return;
		
		switch(m_iSelectBuddyType)
		{
		case TAG_FRIEND:
			{
				ShowBuddy();
			}
			break;
		case TAG_PRIVATE_CHAT:
			{
				ShowPrivateChat();
			}
			break;
		case TAG_BLACK:
			{
				ShowBlack();
			}
			break;
		}
		
		base.Refresh();
	}
	
	/// <summary>
	/// Builds the panel if needed and asks SendAgent for buddy data. It selects the friend tab
	/// without calling Refresh, so rows appear only once Refresh runs.
	/// </summary>
	public override void Show()
	{
		CreateGUI();
		
		Singleton<SendAgent>.GetInstance().GetBuddyProperty();
		
		SetTagBtn(TAG_FRIEND);
		
		SetLocalPos (0,0);
		
		base.Show();
	}
	
	/// <summary>
	/// Closes the pop menu, destroys the rows and clears the search text before parking the panel
	/// at 99999 on each axis.
	/// </summary>
	public override void Hiden()
	{
		if (m_cGUIObject == null)
			return;
		
		if(m_cGUIBuddyPopMenu != null)
		{
			m_cGUIBuddyPopMenu.Hiden();
		}
		ClearAllBuddyRoleDat();
		m_cInputName.text = string.Empty;
		
		SetLocalPos (Vector3.one * 99999f);
		base.Hiden();
	}
	#endregion
	
	#region gui response
	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		switch (info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Hiden();
			}
			break;
		}
	}

	/// <summary>
	/// An empty name shows error message 1412 and sends nothing. Otherwise the loading panel is
	/// shown, a search request is sent with the typed name, and the input is cleared.
	/// </summary>
	private void OnSearchButton(GUI_INPUT_INFO info, object[] arg)
	{
		switch (info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				string name = m_cInputName.text;
				if (name.Equals(string.Empty))
				{
					string msg = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1412).MessageText;
					Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(msg);
					break;
				}
				
				m_cGUIMgr.GetGUILoading().Show();
				Singleton<SendAgent>.GetInstance().SearchBuddy(name);
				m_cInputName.text = string.Empty;
			}
			break;
		}
	}

	#endregion
	
	#region Role Function
	/// <summary>
	/// Turns off the highlight of the old selection, if any, and turns on the new one. Both ids
	/// must be keys in m_mapRoles, or the lookup throws.
	/// </summary>
	private void SelectRoleDat(long roleID)
	{
		if (m_lSelectRoleID != SELECT_NULL)
		{
			GameObject roleObj = m_mapRoles[m_lSelectRoleID];
			GameObject objSprite = roleObj.transform.Find(GUI_SPRITE_ROLE_SELECT).gameObject;
			objSprite.SetActiveRecursively(false);
		}
		

		GameObject SelectRoleObject = m_mapRoles[roleID];
		GameObject objSprite2 = SelectRoleObject.transform.Find(GUI_SPRITE_ROLE_SELECT).gameObject;
		objSprite2.SetActiveRecursively(true);
		m_lSelectRoleID = roleID;
	}
	#endregion
}

/// <summary>
/// Pop-up menu whose set and order of buttons depend on the tab the clicked row came from; it acts
/// on the role id stored by Show.
/// </summary>
public class GUIBuddyPopMenu : GUIBase
{
	#region const
	private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
	private const string RES_MAIN = "GUIBuddy/BuddyPopMenu";
	
	private const string GUI_POP_ADDBUDDY = "AddBuddy";
	private const string GUI_POP_REMOVE = "Delete";
	private const string GUI_POP_PRIVATECHAT = "PrivateChat";
	private const string GUI_POP_ADDBLACK = "AddBlack";
	private const string GUI_POP_MAIL = "SendEmail";
	
	#endregion
	
	#region member
	private GameObject m_c_anchor;
	
	private GameObject	m_Pop;
	
	private GameObject	m_PopAddBuddy;
	private GameObject	m_PopRemove;
	private GameObject	m_PopPrvateChat;
	private GameObject	m_PopAddBlack;
	private GameObject	m_PopMail;
	
	UnityEngine.Object	obj;
	
	/// <summary>
	/// Role id and tab type saved by Show, read by every button handler.
	/// </summary>
	private long m_i_roleID;
	private int m_i_buddyType;
	
	private GUIBuddy	m_cGUIBuddy;
	
	/// <summary>
	/// Buttons shown for the current tab, in display order; refreshButtonPos lays them out from
	/// this list.
	/// </summary>
	private List<GameObject> m_lst_popButtons = new List<GameObject>();
	
	private Vector3 m_vector_nextButtonPos = Vector3.zero;
	private Vector3 m_vector_popButtonDistance = new Vector3(0,-40f,0);
	
	#endregion
	/// <summary>
	/// Keeps the owning buddy panel so chat and mail actions can hide it.
	/// </summary>
	public GUIBuddyPopMenu(GUIManager guiMgr,GUIBuddy guiBuddy)
		:base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
		m_cGUIBuddy = guiBuddy;				
	}
	
	/// <summary>
	/// Must run before the first Show, because CreateGUI parents the menu to the anchor found here.
	/// </summary>
	public override void Initialize()
	{
		m_c_anchor = GameObject.Find(GUI_MAIN_PATH);
	}
	
	/// <summary>
	/// Activates each listed button and stacks them 40 units apart from zero; four buttons land at
	/// y 0, -40, -80 and -120.
	/// </summary>
	private void refreshButtonPos()
	{
		m_vector_nextButtonPos = Vector3.zero;
		foreach(GameObject all in m_lst_popButtons)
		{
			all.SetActiveRecursively(true);
			all.transform.localPosition = m_vector_nextButtonPos;
			m_vector_nextButtonPos += m_vector_popButtonDistance;
		}
	}
	
	/// <summary>
	/// Builds the menu once and binds each button. A handler on the menu root closes it on a click
	/// that no button takes.
	/// </summary>
	private void CreateGUI()
	{
		if (m_cGUIObject != null)
		{
			return;
		}
		
		GameObject res = Resources.Load(RES_MAIN) as GameObject;
		m_cGUIObject = UnityEngine.Object.Instantiate(res) as GameObject;
		SetParent(m_c_anchor.transform);
		
		m_PopAddBuddy = m_cGUIObject.transform.Find(GUI_POP_ADDBUDDY).gameObject;
		m_PopAddBlack = m_cGUIObject.transform.Find(GUI_POP_ADDBLACK).gameObject;
		m_PopMail = m_cGUIObject.transform.Find(GUI_POP_MAIL).gameObject;
		m_PopPrvateChat = m_cGUIObject.transform.Find(GUI_POP_PRIVATECHAT).gameObject;
		m_PopRemove = m_cGUIObject.transform.Find(GUI_POP_REMOVE).gameObject;
		
		GUIComponentEvent event_temp = m_PopAddBuddy.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnAddBuddy);
		
		event_temp = m_PopAddBlack.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnAddBlack);
		
		event_temp = m_PopMail.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnEmail);
		
		event_temp = m_PopPrvateChat.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnPrivateChat);
		
		event_temp = m_PopRemove.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnRemove);
		
		event_temp = m_cGUIObject.AddComponent<GUIComponentEvent>();
		event_temp.AddIntputDelegate(OnClose);
	}
	
	/// <summary>
	/// Hides all five buttons and empties the layout list, so buttons left out of the next list
	/// stay hidden.
	/// </summary>
	private void UnactiveAllButton()
	{
		m_PopAddBuddy.SetActiveRecursively(false);	
		m_PopAddBlack.SetActiveRecursively(false);
		m_PopMail.SetActiveRecursively(false);	
		m_PopPrvateChat.SetActiveRecursively(false);
		m_PopRemove.SetActiveRecursively(false);
		m_lst_popButtons.Clear();
		m_vector_nextButtonPos = Vector3.zero;
	}	
	
	/// <summary>
	/// Stores the target first, then builds the menu, because setPosition and the button methods
	/// need m_cGUIObject and the button fields; an unknown type places the menu without changing
	/// its buttons.
	/// </summary>
	public void Show(int type,long roleID)
	{
		m_i_buddyType = type;
		m_i_roleID = roleID;
		CreateGUI();
		setPosition();
		
		switch(type)
		{
		case 0:
			ShowButtonInBuddy();
			break;
		case 1:
			ShowButtonInpChat();
			break;
		case 2:
			ShowButtonInBlack();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Friend rows offer private chat, mail, remove and blacklist, in that order.
	/// </summary>
	private void ShowButtonInBuddy()
	{
		UnactiveAllButton();
		m_lst_popButtons.Add(m_PopPrvateChat);
		m_lst_popButtons.Add(m_PopMail);
		m_lst_popButtons.Add(m_PopRemove);
		m_lst_popButtons.Add(m_PopAddBlack);
		refreshButtonPos();
	}	
	
	/// <summary>
	/// Private-chat rows offer add friend, private chat, blacklist and mail.
	/// </summary>
	private void ShowButtonInpChat()
	{
		UnactiveAllButton();
		m_lst_popButtons.Add(m_PopAddBuddy);
		m_lst_popButtons.Add(m_PopPrvateChat);
		m_lst_popButtons.Add(m_PopAddBlack);
		m_lst_popButtons.Add(m_PopMail);
		refreshButtonPos();
	}
	
	/// <summary>
	/// Blacklist rows offer only remove and add friend.
	/// </summary>
	private void ShowButtonInBlack()
	{
		UnactiveAllButton();
		m_lst_popButtons.Add(m_PopRemove);
		m_lst_popButtons.Add(m_PopAddBuddy);
		refreshButtonPos();
	}
	
	private void OnAddBuddy(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Singleton<SendAgent>.GetInstance().AddBuddy(m_i_roleID);
				Hiden();
			}
			break;
		}
	}
	
	private void OnClose(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Hiden();
			}
			break;
		}
	}
	
	/// <summary>
	/// Looks up the name in the list that matches the tab, opens the chat panel for that name and
	/// hides the buddy panel. Type 2 opens no chat and only closes the menu.
	/// </summary>
	private void OnPrivateChat(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				BuddyProperty buddyMgr = Role.ROLE.GetBuddyProperty();
				string name ="";
				switch(m_i_buddyType)
				{
				case 0:
					name = buddyMgr.GetBuddy(m_i_roleID).Name;
					m_cGUIMgr.getGUIChat().Show();
					Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().PrivateChat(name);
					m_cGUIBuddy.Hiden();
					break;
				case 1:
					name = buddyMgr.GetPrivateChat(m_i_roleID).Name;
					m_cGUIMgr.getGUIChat().Show();
					Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().PrivateChat(name);
					m_cGUIBuddy.Hiden();
					break;
				default:
					break;
				}
				Hiden();
			}
			break;
		}
	}
	
	/// <summary>
	/// Sends a buddy removal for the friend tab or a blacklist removal for the blacklist tab; on
	/// other tabs it only closes the menu.
	/// </summary>
	private void OnRemove(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				if(m_i_buddyType == 0)
				{
					Singleton<SendAgent>.GetInstance().RemoveBuddy(m_i_roleID);
					
				}
				else if(m_i_buddyType == 2)
				{
					Singleton<SendAgent>.GetInstance().RemoveBlack(m_i_roleID);
				}
				
				Hiden();
				
			}
			break;
		}
	}
	
	/// <summary>
	/// Closes the menu, opens the mail panel and starts a mail with an empty first argument and the
	/// role's name, then hides the buddy panel.
	/// </summary>
	private void OnEmail(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Hiden();
				
				BuddyProperty buddyMgr = Role.ROLE.GetBuddyProperty();
				
				m_cGUIMgr.GetGUIMail().Show();
				// The recipient name comes from the list of the current tab, looked up by the stored role id.
				string name = (m_i_buddyType == 1) ? buddyMgr.GetPrivateChat(m_i_roleID).Name : buddyMgr.GetBuddy(m_i_roleID).Name;
				m_cGUIMgr.GetGUIMail().WriteMail(string.Empty, name);
				
				m_cGUIBuddy.Hiden();
			}
			break;
		}
	}
	
	private void OnAddBlack(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Singleton<SendAgent>.GetInstance().AddBlack(m_i_roleID);
				Hiden();
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Places the menu at the mouse: the screen point becomes a world point through the UI camera,
	/// then a point local to the menu's parent. The menu keeps its own z.
	/// </summary>
	private void setPosition()
	{
		Vector2 v2mousepos = Input.mousePosition;
		float z = m_cGUIObject.transform.localPosition.z;
		
		Vector3 worlPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(v2mousepos.x, v2mousepos.y,0));
		Vector3 localPos = m_cGUIObject.transform.parent.InverseTransformPoint(worlPos);
		localPos.Set(localPos.x, localPos.y, z);
		
		SetLocalPos(localPos);
	}
	
	/// <summary>
	/// Hides the menu by moving it to 10000 on each axis; the object and its buttons stay alive for
	/// the next Show.
	/// </summary>
	public override void Hiden()
	{
		SetLocalPos (Vector3.one * 10000f);
	}

}


/// <summary>
/// Window of search results whose rows can be highlighted and sent as a friend request.
/// </summary>
public class GUISearchBuddyResult : GUIBase
{
	#region const
	private const string GUI_ANCHOR	= "ROOT/Anchor_Center";
	private const string RES_MAIN = "GUIBuddy/GUISearchBuddyResult";
	private const string RES_ROLE_DAT = "GUIBuddy/SearchBuddyRoleDat";
	
	private const string GUI_BTN_CLOSE	= "All_Button/Close";
	private const string GUI_BTN_ADDBUDDY = "All_Button/Add";

	private const string GUI_OBJ_ROLE_PARENT = "Parent";

	private const string GUI_OBJ_SELECT	= "Select";
	private const string GUI_LABEL_ROLE_LEVEL = "Level";
	private const string GUI_LABEL_ROLE_NAME = "Name";
	private const string GUI_LABEL_ROLE_SEX	= "Sex";
	#endregion
	
	#region member
	private GameObject	m_cResRole = null;
	
	private GameObject	m_cOBJRoleParent = null;
	
	
	/// <summary>
	/// Maps role id to its row, for selection lookups and cleanup.
	/// </summary>
	private Dictionary<long,GameObject>	m_mapRoles = new Dictionary<long, GameObject>();
	
	private const long SELECT_NULL = -1;
	private long m_iSelectRoleID = SELECT_NULL;
	
	private Vector3 m_vector_nextRoleDatButtonPos = Vector3.zero;
	private Vector3 m_vector_roleDatButtonDistance = new Vector3(0,-42f,0);
	
	/// <summary>
	/// The last list passed to RefreshAllBuddyRoleDat.
	/// </summary>
	private List<BuddyRole>	m_lstSearchRoles;
	
	private GUIBuddy guiBuddy;
	#endregion
	
	#region function override
	public GUISearchBuddyResult(GUIManager guiMgr,GUIBuddy guiParent):base(guiMgr)
	{
		guiBuddy = guiParent;
	}
	
	
	public override void Initialize()
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}

	
	#endregion
	
	#region gui response
	private void OnClose(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				Hiden();
			}
			break;
		}
	
	}
	
	/// <summary>
	/// Fills a row's name, sex and level labels; sex 0 gets the first label, any other value the
	/// second.
	/// </summary>
	private void SetBuddyRoleObjInfo(BuddyRole br,GameObject buddyObj)
	{
		UILabel cName = buddyObj.transform.FindChild(GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
		UILabel cSex = buddyObj.transform.FindChild(GUI_LABEL_ROLE_SEX).GetComponent<UILabel>();
		UILabel cLevel = buddyObj.transform.FindChild(GUI_LABEL_ROLE_LEVEL).GetComponent<UILabel>();
		
		cName.text = (br.Name);
		if (br.Sex == 0)
			cSex.text	= "男";
		else
			cSex.text	= "女";
	
		cLevel.text = "" + br.Level;
	}

	/// <summary>
	/// With no row highlighted the click is ignored and the window stays open; otherwise a friend
	/// request goes out for the highlighted id and the window closes.
	/// </summary>
	private void OnAddBuddy(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				if (m_iSelectRoleID == SELECT_NULL)
					break;
				
				Singleton<SendAgent>.GetInstance().AddBuddy(m_iSelectRoleID);
				
				Hiden();
			}
			break;
		}
	}

	#endregion
	
	
	/// <summary>
	/// Builds the window once; loading m_cResRole here is what lets RefreshAllBuddyRoleDat and
	/// AddRoleDatButton build rows later.
	/// </summary>
	private void CreateGUI()
	{
		if (m_cGUIObject != null)
		{
			return;
		}
		
		m_cResRole = Resources.Load(RES_ROLE_DAT) as GameObject;
		
		GameObject res = Resources.Load(RES_MAIN) as GameObject;
		GameObject objAnchor = GameObject.Find(GUI_ANCHOR);
		m_cGUIObject = UnityEngine.Object.Instantiate(res) as GameObject;
		SetParent(objAnchor.transform);
		
		GameObject objClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		GameObject objAddBuddy = m_cGUIObject.transform.Find(GUI_BTN_ADDBUDDY).gameObject;
		
		m_cOBJRoleParent = m_cGUIObject.transform.Find(GUI_OBJ_ROLE_PARENT).gameObject;
		
		//~~绑定按钮
		GUIComponentEvent cevent = objAddBuddy.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnAddBuddy);
		
		cevent = objClose.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnClose);
	}
	
	/// <summary>
	/// Builds the window if needed and clears the selection, but builds no rows itself.
	/// </summary>
	public override void Show()
	{
		CreateGUI();
		
		m_iSelectRoleID = SELECT_NULL;
		
		SetLocalPos (0,0);
		base.Show();
	}
	
	/// <summary>
	/// Moves the window off-screen and destroys its rows, so a later Show starts with an empty
	/// list.
	/// </summary>
	public override void Hiden()
	{
		SetLocalPos (Vector3.one * 10000f);
		
		ClearAllRoleDatButton();
		
		base.Hiden();
	}
	
	/// <summary>
	/// Stores the list, then builds rows only if the row prefab is loaded; before the first Show it
	/// keeps the list and builds nothing.
	/// </summary>
	public void RefreshAllBuddyRoleDat(List<BuddyRole> roleDats)
	{
		m_lstSearchRoles = roleDats;
		if (m_cResRole == null)
			return;
		
		ClearAllRoleDatButton();
		
		foreach (BuddyRole dat in m_lstSearchRoles)
		{
			AddRoleDatButton(dat);			
		}
	}
	
	/// <summary>
	/// Adds one row at the running position, hides its highlight and binds a click carrying the
	/// role id. A duplicate Id makes Dictionary.Add throw after the row was already created.
	/// </summary>
	private void AddRoleDatButton(BuddyRole dat)
	{
		if (m_cResRole == null)
			return;
				
		if (m_cOBJRoleParent == null)
			return;
		
		GameObject ret = UnityEngine.Object.Instantiate(m_cResRole) as GameObject;
		ret.transform.parent = m_cOBJRoleParent.transform;
		ret.transform.localPosition = m_vector_nextRoleDatButtonPos;
		ret.transform.localScale = Vector3.one;
		m_vector_nextRoleDatButtonPos += m_vector_roleDatButtonDistance;
		
		GameObject cSelectObj = ret.transform.Find(GUI_OBJ_SELECT).gameObject;
		cSelectObj.SetActiveRecursively(false);
		
		//~~绑定按钮
		GUIComponentEvent cevent = ret.AddComponent<GUIComponentEvent>();
		cevent.AddIntputDelegate(OnRoleDatButton,dat.Id);
		
		SetBuddyRoleObjInfo(dat,ret);
		
		m_mapRoles.Add(dat.Id, ret);
	}
	
	
	
	private void OnRoleDatButton(GUI_INPUT_INFO info,object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			{
				long id = (long)arg[0];
				SelectRoleDat(id);
			}
			break;
		}
	}
	
	/// <summary>
	/// Moves the highlight from the old row to the new one and sets its local z to -10. Both ids
	/// must be in m_mapRoles.
	/// </summary>
	private void SelectRoleDat(long roleID)
	{
		if (m_iSelectRoleID != SELECT_NULL)
		{
			GameObject roleObj = m_mapRoles[m_iSelectRoleID];
			GameObject objSprite = roleObj.transform.Find("Select").gameObject;
			objSprite.SetActiveRecursively(false);
		}
		
		GameObject SelectRoleObject = m_mapRoles[roleID];
		GameObject objSprite2 = SelectRoleObject.transform.Find("Select").gameObject;
		objSprite2.SetActiveRecursively(true);
		objSprite2.transform.localPosition = new Vector3(0, 0, -10);
		m_iSelectRoleID = roleID;
	}
	
	/// <summary>
	/// Destroys every row, resets the stacking position and empties the map. It does not reset
	/// m_iSelectRoleID; Show does that.
	/// </summary>
	private void ClearAllRoleDatButton()
	{
		foreach (GameObject dat in m_mapRoles.Values)
		{
			GameObject.Destroy(dat);
		}
		
		m_vector_nextRoleDatButtonPos = Vector3.zero;
		
		m_mapRoles.Clear();
	}
}
