/*
 * Second step of role creation: it shows the portrait and name chosen in step one and lets the
 * player pick one of eight countries before the create request is sent. SetCountry must run before
 * the first Show, which reads the country arrays while building the panel. SetRole must run before
 * each Show, which reads the role fields every time. OnCountry moves the highlight from the
 * previous country to the new one and places an animated effect sprite at a fixed per-country
 * position. Update drives that animation each frame. OnOk requires a chosen country, shows the
 * loading screen and sends the request.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

public class GUICreateRoleTwo : GUIBase
{
	//根节点路径
	const string 	GUI_ROOT 					= "ROOT/Anchor_Center";
	//UI资源路径
	const string 	RES_MAIN 					= "GUIRoleCreate/GUICreateRoleTwo";
	
	const string 	GUI_EFFECT					= "FireEffect";
	
	const string 	GUI_COUNTRY					= "Button/C";
	const string 	GUI_COUNTRY_BACK			= "Back";
	const string 	GUI_COUNTRY_ICON			= "Name";
	
	const string 	GUI_ROLE_ICON				= "RoleIcon/Icon";
	const string 	GUI_ROLE_SEX_ICON			= "Nv/Icon";
	const string 	GUI_ROLE_NAME				= "Name";
	
	const string 	GUI_PRE_BTN					= "Button/PreBtn";
	const string 	GUI_OK_BTN					= "Button/OkBtn";
	
	
	const string 	GUI_RE_COUNTRY				= "Tuijian";
	
	GameObject		m_cPreBtn;
	GameObject		m_cOKBtn;
	
	UISprite		m_cRoleIcon;
	UISprite		m_cRoleSex;
	UILabel			m_cRoleName;
	
	UISprite		m_cUIEffect;
	TDAnimation		m_cEffect;
	
	int				m_iRoleType;
	
	/// <summary>
	/// Country whose recommendation tag is kept visible on its button, provided it is not banned.
	/// </summary>
	int				m_iRecommendCountryID;
	int[]			m_vecCountryID;
	int[]			m_vecCountryState;
	
	List<GameObject>	m_lstCountry			= new List<GameObject>();	
	
	/// <summary>
	/// -1 means no country chosen yet; a click sets it to a value from 1 to 8.
	/// </summary>
	int				m_iCountryID			= -1;	
	int				m_iRoleIndex 			= 1;
	
	string			m_strRoleName 			= string.Empty;
	
	public	GUICreateRoleTwo( GUIManager guiMgr ) : base( guiMgr ){
		m_eLayer		= GUILAYER.GUI_PANEL;
	}
	
	public	override void 	Initialize(){
	}
		
	public override void	Destory(){
		base.Destory();
		
		m_lstCountry.Clear();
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
			
			//设置事件
			GUIComponentEvent evt	= null;
			
			// Buttons are named by number, "Button/C1Btn" to "Button/C8Btn"; states are read at
			// i-1, so the state array needs at least eight entries, ordered by SetCountry.
			for(int i = 1; i <= 8; i ++)
			{
				GameObject				country	= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_COUNTRY + i + "Btn");
				
				//如果不是推荐国家或者是被禁止的国家
				if(m_iRecommendCountryID != i || m_vecCountryState[i-1] == (int)Countries.Countrys_Type_Ban)
				{
					GUI_FINDATION.GET_GAME_OBJECT(country, GUI_RE_COUNTRY).SetActiveRecursively(false);
				}
				
				//如果未被禁止
				if(m_vecCountryState[i-1] == (int)Countries.Countrys_Type_UNBan)
				{			
					//事件
					evt											= country.AddComponent<GUIComponentEvent>();
					evt.AddIntputDelegate(OnCountry, new object[]{i});
				}else{
					UISprite		sp				= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(country, GUI_COUNTRY_BACK);
					sp.color						= Color.grey;
					
					sp								= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(country, GUI_COUNTRY_ICON);
					sp.color						= Color.grey;
					
				}
				// m_lstCountry index i-1 holds button i, which OnCountry uses to find buttons by
				// country number.
				m_lstCountry.Add(country);
			}
			
			m_cUIEffect		= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject,GUI_EFFECT);
			
			m_cPreBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_PRE_BTN);
			m_cOKBtn		= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_OK_BTN);
			
			m_cRoleIcon		= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, GUI_ROLE_ICON);
			m_cRoleSex		= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, GUI_ROLE_SEX_ICON);
			m_cRoleName		= GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_ROLE_NAME);
			
			evt				= m_cOKBtn.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(OnOk, new object[]{});
			
			evt				= m_cPreBtn.AddComponent<GUIComponentEvent>();
			evt.AddIntputDelegate(OnPre, new object[]{});

			
			m_cEffect			= new TDAnimation(m_cUIEffect.atlas, m_cUIEffect);
			m_cEffect.Play("idel", TDAnimationMode.Loop);
			
			// The effect stays parked at this offset until OnCountry places it.
			m_cUIEffect.transform.localPosition	= Vector3.one * 1048575f;
		}
		
		string	iconStr	= string.Empty;
		
		if(m_iRoleType == 0){
			m_cRoleSex.spriteName	= "Nan";
			iconStr 				= "nan00";
		}else{
			m_cRoleSex.spriteName	= "Nv";
			iconStr					= "nv00";
		}
		
		// For example, type 0 with index 3 shows "nan003", matching the card chosen in step one.
		m_cRoleIcon.spriteName		= iconStr + m_iRoleIndex;
		m_cRoleName.text			= m_strRoleName;
		
		SetLocalPos(Vector3.zero);
	}
	
	public	override void Hiden(){
		base.Hiden();
		SetLocalPos(Vector3.one * 1048575f);
	}
	
	/// <summary>
	/// The animation advances only while the panel is shown, and the effect's scale is reapplied
	/// every frame.
	/// </summary>
	public	override bool Update(){
		if(IsShow()){
			m_cEffect.Update();
			m_cUIEffect.transform.localScale	= new Vector3(230,248.3f,1);
		}
		return true;
	}
	
	public void SetRole( int roleType, int roleIndex, string roleName )
	{
		// Values are only stored here; they appear on the next Show.
		m_iRoleType 			= roleType;
		m_iRoleIndex 			= roleIndex;
		m_strRoleName 			= roleName;
	}
	
	public void SetCountry( int reCountryID, int[] countrys, int[] countryState )
	{
		m_iRecommendCountryID	= reCountryID;
		m_vecCountryID			= countrys;
		m_vecCountryState		= countryState;
		
		//做排序
		for(int i = 0; i < m_vecCountryID.Length; i ++)
		{
			for(int j = i+1; j < m_vecCountryID.Length; j ++)
			{
				if(m_vecCountryID[i] > m_vecCountryID[j])
				{
					//交换国家Id
					int tmp				= m_vecCountryID[i];
					m_vecCountryID[i]	= m_vecCountryID[j];
					m_vecCountryID[j]	= tmp;
					
					//交换状态
					tmp					= m_vecCountryState[i];
					m_vecCountryState[i]= m_vecCountryState[j];
					m_vecCountryState[j]= tmp;
				}
			}
		}
	}
	
	private	void OnPre( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Step one's Show rebuilds its cards from its own retained type and index, so the
			// earlier choice is still shown.
			m_cGUIMgr.GetCreateRoleOne().Show();
			Hiden();
		}
	}
	
	private	void OnCountry( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int			iCountryId 		= (int)arg[0];
			
			// Re-clicking the current country does nothing.
			if(iCountryId == m_iCountryID)
				return;
			
			
			// The new choice gets the "Button_n" frame, and the switch below gives it the "2" form
			// of its icon.
			GameObject		now		= m_lstCountry[ iCountryId - 1]; 
			UISprite 		sp		= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(now, GUI_COUNTRY_BACK);
			sp.spriteName			= "Button_n";
			
			sp						= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(now, GUI_COUNTRY_ICON);
			
			if(iCountryId == m_iRecommendCountryID)
			{
				UISprite userSp			= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(now, GUI_RE_COUNTRY);
				userSp.spriteName		= "TuiJian_c";
			}
			
			
			
			// Each case sets the country's highlighted icon and moves the effect sprite to fixed
			// coordinates for that country.
			switch(iCountryId){
			case 1:
				sp.spriteName			= "Zhao2";
				m_cUIEffect.transform.localPosition	= new Vector3(213.5533f,29.86795f,-6f);
				break;
			case 2:
				sp.spriteName			= "Yan2";
				m_cUIEffect.transform.localPosition	= new Vector3(48.42705f,29.86743f,-6f);
				break;
			case 3:
				sp.spriteName			= "Qi2";
				m_cUIEffect.transform.localPosition	= new Vector3(-20.14525f,174.6617f,-6f);
				break;
			case 4:
				sp.spriteName			= "Chu2";
				m_cUIEffect.transform.localPosition	= new Vector3(-182.7306f,174.6647f,-6f);
				break;
			case 5:
				sp.spriteName			= "Qin2";
				m_cUIEffect.transform.localPosition	= new Vector3(139.8967f,174.6827f,-6f);
				break;
			case 6:
				sp.spriteName			= "Song2";
				m_cUIEffect.transform.localPosition	= new Vector3(-114.156f,29.86692f,-6f);
				break;
			case 7:
				sp.spriteName			= "Wei2";
				m_cUIEffect.transform.localPosition	= new Vector3(-269.1151f,29.8664f,-6f);
				break;
			case 8:
				sp.spriteName			= "Shu2";
				m_cUIEffect.transform.localPosition	= new Vector3(297.396f,174.6555f,-6f);
				break;
			}
			
			// The previous choice is restored only if one exists; the initial -1 is skipped.
			if(m_iCountryID > 0)
			{
				//卸当前的选择
				GameObject pre				= m_lstCountry[ m_iCountryID - 1];
				sp							= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(pre, GUI_COUNTRY_BACK);
				sp.spriteName				= "Button_c";
				
				sp							= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(pre, GUI_COUNTRY_ICON);
				
				if(m_iCountryID == m_iRecommendCountryID)
				{
					UISprite userSp			= GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(pre, GUI_RE_COUNTRY);
					userSp.spriteName		= "TuiJian";
				}
				
				switch(m_iCountryID){
				case 1:
					sp.spriteName			= "Zhao";
					break;
				case 2:
					sp.spriteName			= "Yan";
					break;
				case 3:
					sp.spriteName			= "Qi";
					break;
				case 4:
					sp.spriteName			= "Chu";
					break;
				case 5:
					sp.spriteName			= "Qin";
					break;
				case 6:
					sp.spriteName			= "Song";
					break;
				case 7:
					sp.spriteName			= "Wei";
					break;
				case 8:
					sp.spriteName			= "Shu";
					break;
				}
			}
				
			m_iCountryID						= iCountryId;
		}
	}
	
	private	void OnOk( GUI_INPUT_INFO info, System.Object[] arg ){
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			if(m_iCountryID <= 0)
			{
				GameError.ErrorMessage("请选择国家");
				return;
			}
			
			m_cGUIMgr.GetGUILoading().Show();
			
			// The portrait id combines type and index as index + type*4 - 1, giving 0 to 7; for
			// example, type 1 with index 2 gives 5.
			SendAgent.GetInstance().CreateRole( m_strRoleName, m_iRoleIndex + m_iRoleType * 4 - 1, m_iRoleType, m_iCountryID);
		}
	}
}
