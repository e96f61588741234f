/*
 * Country picker panel. CreateGUI instantiates the prefab once under ROOT/Anchor_Center, wires the
 * close, OK and eight country buttons, and grays out the player's own country. Clicking another
 * country stores its ID, hides the panel, shows the loading GUI, requests that country's map
 * through SendAgent and, when a flag sprite is assigned, swaps in that country's flag. Show builds
 * and centers the panel; Hiden moves it 10000 units away on each axis.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;
using Game.Base; 

public class GUIMMTCountryList : GUIBase
{
	private const string RES_MAIN = "GUIMMT/GUICountryList";

	private const string GUI_COUNTRY_BTNS = "Countrys/Country";
	private const string GUI_BTN_CLOSE = "Buttons/Close";
	private const string GUI_BTN_OK = "Buttons/Ok";

	/// <summary>
	/// Public and possibly null; OnCountry updates it only when it is set.
	/// </summary>
	public UISprite m_cspriteCountryName;
	/// <summary>
	/// Keyed by the one-based country ID 1 to 8, matching the child names Country1 to Country8.
	/// </summary>
	private Dictionary<int,GameObject> m_mapCountryBtns = new Dictionary<int, GameObject> ();
	/// <summary>
	/// Last country picked in OnCountry; it stays 0 until a pick is made.
	/// </summary>
	public int m_iCountryID = 0;
	
	public GUIMMTCountryList(GUIManager guiMgr) : base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL2 ;
	}
	
	public override void Initialize ()
	{
	}

	public void CreateGUI()
	{
		if (m_cGUIObject != null) 
		{
			return;
		}
		GameObject attach = GameObject.Find("ROOT/Anchor_Center");
		
		GameObject resuiPrefab = Resources.Load(RES_MAIN) as GameObject;		
		m_cGUIObject = GameObject.Instantiate(resuiPrefab) as GameObject;
		SetParent (attach.transform);
		
		GUIComponentEvent cp;
		
		GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		cp = btnClose.AddComponent("GUIComponentEvent") as GUIComponentEvent;
		cp.AddIntputDelegate(OnClose);
		
		GameObject btnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
		cp = btnOk.AddComponent("GUIComponentEvent") as GUIComponentEvent;
		cp.AddIntputDelegate(OnOk);

		// There are exactly eight slots, and button i + 1 stands for country ID i + 1. The
		// player's own country is grayed and its collider disabled, so it cannot be clicked.
		for (int i = 0; i < 8; i++) 
		{
			GameObject country = m_cGUIObject.transform.Find(GUI_COUNTRY_BTNS+(i+1)).gameObject;
			cp = country.AddComponent("GUIComponentEvent") as GUIComponentEvent;
			cp.AddIntputDelegate(OnCountry,i+1);
			m_mapCountryBtns.Add(i+1,country);
			if(Role.ROLE.GetBaseProperty().CountryID == i+1)
			{				
				GameGUIUtility.SetGameObjectColor(country , Color.gray );
				country.collider.enabled = false;
			}
		}
	}

	void OnClose(GUI_INPUT_INFO info, object[] arg)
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
		}
	}

	void OnCountry (GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int nCountryID = (int)arg[0];

            m_iCountryID = nCountryID;

            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqOtherCountryMap(m_iCountryID);

			// The flag lookup can return null, in which case the sprite is left unchanged.
			CountryTable countryTable = CountryTableManager.GetInstance().GetCountry(m_iCountryID);
			if(countryTable != null && m_cspriteCountryName != null)
			{
				m_cspriteCountryName.spriteName = countryTable.Flag;
			}

		}
	}	

	void OnDeployArmy (GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			GUISneakAttackField sneakAttackField = m_cGUIMgr.GetGUISneakAttackField() ;
			sneakAttackField.Hiden();						
			m_cGUIMgr.GetGUISneakDefenceArmyDeploy().Show();			
			Game.Base.Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
			m_cGUIMgr.GetGUILoading().Show();
		}
	}
				
	public override void Show ()
	{
		CreateGUI ();
		SetLocalPos (Vector3.zero) ;
		base.Show ();
	}
	
	public override void Hiden ()
	{
		SetLocalPos (Vector3.one * 10000f);
		base.Hiden ();
	}

	public override bool CheckGuide()
	{
		bool bRet = base.CheckGuide();
		// Starts the guide only when the base check passes and the active guide targets this
		// panel's m_iID.
		if(bRet && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();;
		}
		
		return bRet;
	}
	
	public override void Destory ()
	{
		m_cspriteCountryName = null;
		m_mapCountryBtns.Clear ();
		base.Destory ();
	}
}
