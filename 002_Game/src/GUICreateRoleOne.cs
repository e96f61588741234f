/*
 * First step of role creation, where the player picks a gender, picks one of four portraits for
 * that gender, and types or randomizes a name. Show builds the panel and wires its button handlers
 * only once. On every call, Show also refilters the name and calls ShowRole, which rebuilds the
 * four portrait cards from m_iRoleType and the 1-based m_iRoleIndex. Card clicks and gender clicks
 * update those two fields. The next button checks the name, then hands type, index and name to the
 * step-two screen, shows that screen and hides this one.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUICreateRoleOne : GUIBase
{
	
	//根节点路径
	const string 	GUI_ROOT 					= "ROOT/Anchor_Center";
	//UI资源路径
	const string 	RES_MAIN 					= "GUIRoleCreate/GUICreateRoleOne";
	//角色UI资源
	const string 	RES_ROLE 					= "GUIRoleCreate/GUICreateRoleOneUnit";
	
	const string 	GUI_PRE_BTN					= "PreBtn";
	const string 	GUI_NEXT_BTN				= "NextBtn";
	
	const string 	GUI_ROLE_PARENT				= "Dats/Parent";
	
	const string 	GUI_MAN_BTN					= "ManBtn";
	const string 	GUI_WOMAN_BTN				= "WomanBtn";
	const string 	GUI_RANDOM_BTN				= "Rand";
	
	const string 	GUI_MAN_WOMAN_BTN_BACK		= "Back";
	const string 	GUI_MAN_WOMAN_BTN_TXT		= "Icon";
	
	const string 	GUI_INPUT					= "Input";
	
	const string 	GUI_ROLE_BACK				= "Back";
	const string 	GUI_ROLE_ICON				= "Icon";
	
	GameObject 					m_cResRole;
	
	GameObject					m_cPreBtn;
	GameObject					m_cNextBtn;
	
	GameObject					m_cRoleParent;
	
	GameObject					m_cManBtn;
	GameObject					m_cWomanBtn;
	GameObject					m_cRandom;
	
	GameObject					m_cInput;
	UIInput						m_cUIInput;
	
	/// <summary>
	/// 0 selects the "nan00" portraits and highlights the man button; any other value selects the
	/// "nv00" set and highlights the woman button.
	/// </summary>
	int							m_iRoleType;
	/// <summary>
	/// Sex passed to the random-name lookup; only the gender buttons set it, together with
	/// m_iRoleType, and it starts at 0 to match type 0.
	/// </summary>
	int							m_nSex;
	
	/// <summary>
	/// The four cards of the current build in display order, so card k sits at list index k-1;
	/// OnRoleBtn relies on that mapping.
	/// </summary>
	List<GameObject>			m_lstRole 					= new List<GameObject>();
	/// <summary>
	/// 1-based selected card, 1 to 4; it is reset to 1 on Destory and on every gender change.
	/// </summary>
	int							m_iRoleIndex				= 1;
	
	UnityEngine.Color			HIDEN_COLOE					= new UnityEngine.Color(128,128,128,255);
	/// <summary>
	/// Scales for an unselected card's frame and icon; ShowRole and OnRoleBtn swap between these
	/// and the SELECT_ pair below.
	/// </summary>
	UnityEngine.Vector3			NOSELECT_BACK_SCALE			= new UnityEngine.Vector3(171,269,1);
	UnityEngine.Vector3			NOSELECT_ICON_SCALE			= new UnityEngine.Vector3(140,240,1);
	
	UnityEngine.Vector3			SELECT_BACK_SCALE			= new UnityEngine.Vector3(188,293,1);
	UnityEngine.Vector3			SELECT_ICON_SCALE			= new UnityEngine.Vector3(160,260,1);
	
	public	GUICreateRoleOne( GUIManager guiMgr ) : base( guiMgr ){
		m_eLayer		= GUILAYER.GUI_PANEL;
	}
	
	public	override void 	Initialize(){
	}
		
	public override void	Destory(){
		base.Destory();
		
		// The next build after Destory starts at the first card of the first gender.
		m_iRoleType		= 0;
		m_iRoleIndex	= 1;
	}
	
	public	override void 	Show(){
		base.Show();
		//加载UI资源文件
		if(m_cGUIObject == null)
		{
			m_cGUIObject	= Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
			//设置父节点
			m_cGUIObject.transform.parent = GameObject.Find(GUI_ROOT).transform;
			
			
			m_cGUIObject.transform.localScale	= Vector3.one;
			
			m_cResRole		= Resources.Load(RES_ROLE) as GameObject;
			
			m_cPreBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_PRE_BTN);
			m_cNextBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_NEXT_BTN);
			
			m_cRoleParent	= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_ROLE_PARENT);
			
			m_cManBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_MAN_BTN);
			m_cWomanBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_WOMAN_BTN);
			m_cRandom		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_RANDOM_BTN);
			
			m_cInput		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_INPUT);
			
			//设置事件
			GUIComponentEvent evt	= m_cNextBtn.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(OnNextBtn, new object[]{});
			
			evt						= m_cPreBtn.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(OnPreBtn, new object[]{});
			
			evt						= m_cManBtn.AddComponent<GUIComponentEvent>();
			// The arg array carries the gender type, 0 here and 1 for the woman button, which the
			// handler reads back as arg[0].
			evt.AddIntputDelegate(OnManBtn, new object[]{0});
			
			evt						= m_cWomanBtn.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(OnWomaBtn, new object[]{1});
			
			evt		= m_cRandom.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(SetRandomName , new object[]{});
			
			m_cUIInput				= m_cInput.GetComponent<UIInput>();
			
			// Typed characters pass through Validator, and submitted text is filtered and written
			// back by OnSubmit.
			m_cUIInput.validator	= Validator;
			m_cUIInput.onSubmit		= OnSubmit;
			
		}
		
		//过滤不合法字符
		m_cUIInput.text = GameLogicManager.ReplaceFilterTxt(m_cUIInput.text );

		ShowRole();
		
		SetLocalPos(Vector3.zero);
	}
	
	public void ShowRole()
	{
		// Old cards are destroyed before rebuilding so repeated calls do not stack duplicate cards
		// under the parent.
		foreach(GameObject obj in m_lstRole)
		{
			Object.Destroy(obj);
		}
		m_lstRole.Clear();
		
		string	strRoleIcon = string.Empty;
		
		if(m_iRoleType == 0){
			strRoleIcon += "nan00";
		}else{
			strRoleIcon += "nv00";
		}
		
		for(int i = 0; i < 4; i ++)
		{
			GameObject	obj = Object.Instantiate(m_cResRole) as GameObject;
			obj.transform.parent	= m_cRoleParent.transform;
			obj.transform.localScale = Vector3.one;
			
			// Cards are spaced 190 units apart along x: 0, 190, 380, 570.
			obj.transform.localPosition	= new Vector3(i * 190, 0, 0);
				
			GameObject	back	= GUI_FINDATION.GET_GAME_OBJECT(obj, GUI_ROLE_BACK);
			GameObject	icon	= GUI_FINDATION.GET_GAME_OBJECT(obj, GUI_ROLE_ICON);
				
			UISprite	sp		= icon.GetComponent<UISprite>();
			
			// Prefix plus the 1-based card number; for example, type 1 with i = 2 gives "nv003".
			sp.spriteName		= strRoleIcon + ( i + 1 );

			//选中状态
			if(i == m_iRoleIndex - 1 )
			{
				//背景
				UISprite sp2		= back.GetComponent<UISprite>();
				sp2.spriteName 		= "Kuang";
				//图标
				sp2					= icon.GetComponent<UISprite>();
				sp2.color			= Color.white;

				back.transform.localScale	= SELECT_BACK_SCALE;
				icon.transform.localScale	= SELECT_ICON_SCALE;
				
			}else{
				UISprite sp2		= back.GetComponent<UISprite>();
				sp2.spriteName 		= "Kuang_hui";
				//图标
				sp2					= icon.GetComponent<UISprite>();
				sp2.color			= Color.grey;
				
				back.transform.localScale	= NOSELECT_BACK_SCALE;
				icon.transform.localScale	= NOSELECT_ICON_SCALE;
			}
			
			//事件
			GUIComponentEvent evt			= obj.AddComponent<GUIComponentEvent>();
			// The event records the type and 1-based index at build time; OnRoleBtn compares them
			// with the current fields.
			evt.AddIntputDelegate(OnRoleBtn, new object[]{m_iRoleType, i + 1});
			
			m_lstRole.Add(obj);
		}
		
		//选择
		if(m_iRoleType == 0)
		{
			UISprite sp			= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cManBtn, "Back");
			sp.color			= Color.white;
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cManBtn, "Icon");
			sp.color			= Color.white;
			
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cWomanBtn, "Back");
			sp.color			= Color.grey;
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cWomanBtn, "Icon");
			sp.color			= Color.grey;
		}else{
			UISprite sp			= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cManBtn, "Back");
			sp.color			= Color.grey;
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cManBtn, "Icon");
			sp.color			= Color.grey;
			
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cWomanBtn, "Back");
			sp.color			= Color.white;
			sp					= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cWomanBtn, "Icon");
			sp.color			= Color.white;
		}
		
	}
	
	private char Validator (string currentText, char nextChar)
	{
		// A character is accepted only if the label's bitmap font has a glyph for it; returning
		// '\0' makes UIInput drop the character.
		bool isValid	=  (m_cUIInput.label.font.bmFont.GetGlyph((int)nextChar) == null ? false : true);
			
		if (isValid)
       		return nextChar;
		
    	//no valid character.
    	return '\0';
	}
	
	private void OnSubmit(string inputString)
	{
		//替换非法字符
		inputString = GameLogicManager.ReplaceFilterTxt(inputString);		
		
		// Writes the filtered text back so the field shows what will be submitted.
		m_cUIInput.text = inputString;
	}
	
	private	void OnRoleBtn( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK){
			int			iType 		= (int)arg[0];
			int 		iIndex		= (int)arg[1];
			
			// Ignores clicks from cards built for a gender other than the current one.
			if(iType != m_iRoleType)
				return;
			
			// Clicking the already selected card changes nothing.
			if(iIndex == m_iRoleIndex)
				return;
			
			// Only the old and new cards are restyled, without a full rebuild; the old card is
			// found from the still-unchanged m_iRoleIndex.
			GameObject	now			= m_lstRole[m_iRoleIndex - 1];
			GameObject	back		= GUI_FINDATION.GET_GAME_OBJECT(now, GUI_ROLE_BACK);
			GameObject	icon		= GUI_FINDATION.GET_GAME_OBJECT(now, GUI_ROLE_ICON);
			
			UISprite sp				= back.GetComponent<UISprite>();
			sp.spriteName			= "Kuang_hui";
			//图标
			sp						= icon.GetComponent<UISprite>();
			sp.color				= Color.grey;

			back.transform.localScale	= NOSELECT_BACK_SCALE;
			icon.transform.localScale	= NOSELECT_ICON_SCALE;
			
			GameObject	clk			= m_lstRole[iIndex - 1];
			GameObject	cbk			= GUI_FINDATION.GET_GAME_OBJECT(clk, GUI_ROLE_BACK);
			GameObject	cicon		= GUI_FINDATION.GET_GAME_OBJECT(clk, GUI_ROLE_ICON);
			
			sp						= cbk.GetComponent<UISprite>();
			sp.spriteName			= "Kuang";
			//图标
			sp						= cicon.GetComponent<UISprite>();
			sp.color				= Color.white;

			cbk.transform.localScale	= SELECT_BACK_SCALE;
			cicon.transform.localScale	= SELECT_ICON_SCALE;
			
			m_iRoleIndex			= iIndex;
		}
	}
	
	private	void OnPreBtn( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			//返回登录界面
			GameManager.GetInstance().GetSceneMgr().ChangeLogin();
		}
	}
	
	private	void OnNextBtn( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			//界面切换
			if(m_cUIInput.text.Length <= 0)
			{
				GameError.ErrorMessage("请输入您的角色名字");
				return;
			}
			
			if(m_cUIInput.text.Equals(string.Empty))
			{
				//弹出提示
				m_cGUIMgr.GetMessage().ShowMessageYes("名字不能为空！");
				return;
			}
			
			Debug.Log(" m_cUIInput.text  = " + m_cUIInput.text );
			
			//检查名字中是否包含非法字符
			if(GameLogicManager.CheckFilterTxt(m_cUIInput.text))
			{
				m_cGUIMgr.GetMessage().ShowMessageYes("名字非法，请重新输入名字!");
				return;
			}			
			
			// SetRole must come before Show, because the step-two screen reads these values inside
			// Show.
			m_cGUIMgr.GetCreateRoleTwo().SetRole( m_iRoleType, m_iRoleIndex, m_cUIInput.text );
			m_cGUIMgr.GetCreateRoleTwo().Show();
			Hiden();
		}
	}
	
	private	void OnManBtn( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int			iType 		= (int)arg[0];
			
			// A repeat click on the active gender returns early, keeping the current portrait
			// selection.
			if(m_iRoleType == iType)
				return;
			
			m_iRoleType				= iType;
			// Switching gender always restarts the selection at the first card.
			m_iRoleIndex			= 1;
			
			m_nSex 					= 0;
			Debug.Log("设置  m_nSex = 0 ");
			
			ShowRole();
		}
	}
	
	private	void OnWomaBtn( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int			iType 		= (int)arg[0];
			
			if(m_iRoleType == iType)
				return;
			
			m_iRoleType				= iType;
			m_iRoleIndex			= 1;
			
			m_nSex 					= 1;
			Debug.Log("设置  m_nSex = 1 ");
			ShowRole();
		}
	}
	
	public	override void Hiden(){
		base.Hiden();
		// Hiding parks the panel at a fixed offset instead of deactivating it; Show moves it back
		// to zero.
		SetLocalPos(Vector3.one * 1048575f);
	}
	
	/// <summary>
	/// 设置随机名字
	/// </summary>
	public void SetRandomName( GUI_INPUT_INFO info, System.Object[] arg )
	{	
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Debug.Log("   SetRandomName   ");
			// The name comes from the lookup for the current m_nSex and replaces whatever was
			// typed.
			string strRandName  		= RoleRandNameManager.GetInstance().GetRandRoleName(m_nSex);
			
			m_cUIInput.text 			= strRandName;	
			Debug.Log("设置随机名字为: " + strRandName + "  性别 " + m_nSex );
		}
	}
}
