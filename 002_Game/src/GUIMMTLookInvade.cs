/*
 * Lists roles as clickable rows that show name, level, country and fight point. CreateGUI
 * instantiates the panel prefab once and loads the row prefab; AddRevengeRoleBtn then adds one row
 * per role ID, stacked downward from the parent's origin. Clicking a row passes that role's ID and
 * fight point to the invade battle deploy GUI, requests its army list through SendAgent, shows the
 * loading GUI and hides this panel. ClearRevengeRoleBtns destroys the rows and resets the stacking
 * position, so the next list starts at the top.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIMMTLookInvade : GUIBase
{
	private const string RES_MAIN = "GUIMMT/LookInvade" ;
	private const string RES_REVENGE_ROLE = "GUIMMT/LookInvade_pa" ;

	private const string GUI_BTNS_CLOSE = "Buttons/Close";

	private const string GUI_REVENGE_ROLE_PARENT = "Parent" ;
	private const string GUI_LABEL_ROLE_NAME = "Name" ;
	private const string GUI_LABEL_ROLE_LEVEL = "Level" ;
	private const string GUI_LABEL_ROLE_COUNTRY = "Country" ;
	private const string GUI_LABEL_ROLE_FIGHTPOINT = "FightPoint" ;

	/// <summary>
	/// Row prefab, loaded in CreateGUI; until Show has run it is null, and AddRevengeRoleBtn adds
	/// nothing.
	/// </summary>
	private GameObject m_cResRevengeRole = null ;
	private GameObject m_cRevengeRoleParent = null ;

	private GameObject m_cRoleFieldParent = null ;

	public long m_iSelectAttRoleID = 0 ;

	/// <summary>
	/// Rows keyed by role ID; a second row for an ID already present is ignored.
	/// </summary>
	private Dictionary<long,GameObject> m_lstRevengeRoleObjs = new Dictionary<long, GameObject>() ;
	private Dictionary<int,GameObject> m_lstFieldObjs = new Dictionary<int, GameObject>() ;

	private long m_lSelectRoleID = -1 ;
	private long m_lSelectRolePvpID = -1 ;
	private int m_iSelectCityID = -1;
	private long m_lSelectFieldID = -1 ;

	/// <summary>
	/// Position for the next row. Each added row moves it by m_cVectorRoleDis, so rows land at y 0,
	/// -60, -120 and so on.
	/// </summary>
	private Vector3 m_cVectorRoleNextPos = Vector3.zero ;
	private Vector3 m_cVectorRoleDis = new Vector3 (0f, -60f, 0f) ;

	public GUIMMTLookInvade(GUIManager guiMgr) : base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL3;
	}

	public override void Show ()
	{
		CreateGUI ();
		SetLocalPos (0f,0f) ;
		base.Show ();		
	}

	public override void Hiden ()
	{
		// Returning early when the panel is not shown keeps repeated hides from running base.Hiden
		// again.
		if (!IsShow()) 
		{
			return ;		
		}

		SetLocalPos (Vector3.one * 10000f);
		base.Hiden ();
	}

	public override void Destory ()
	{
		base.Destory ();
	}

	void CreateGUI()
	{
		if (m_cGUIObject != null) 
		{
			return;
		}

		GameObject attach = GameObject.Find("ROOT/Anchor_Center");
		
		GameObject resuiPrefab = Resources.Load(RES_MAIN) as GameObject;		
		m_cResRevengeRole = Resources.Load(RES_REVENGE_ROLE) as GameObject;
		m_cGUIObject = GameObject.Instantiate(resuiPrefab) as GameObject;
		SetParent (attach.transform);

		GUIComponentEvent cp;

		GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTNS_CLOSE).gameObject;
		cp = btnClose.AddComponent("GUIComponentEvent") as GUIComponentEvent;
		cp.AddIntputDelegate(OnClose);


		m_cRevengeRoleParent = m_cGUIObject.transform.Find(GUI_REVENGE_ROLE_PARENT).gameObject ;
	}

	public override void Initialize ()
	{
		
	}

	public void RefreshRole()
	{
	}


	public void AddRevengeRoleBtn(InvadeList dat)
	{
		if (m_cResRevengeRole == null) 
		{
			return ;		
		}

		if (m_lstRevengeRoleObjs.ContainsKey (dat.RoleID)) 
		{
			return ;
		}

		GameObject obj = GameObject.Instantiate (m_cResRevengeRole) as GameObject;
		obj.transform.parent = m_cRevengeRoleParent.transform ;
		// Assigning transform.parent keeps the world transform, so the local scale is set back to
		// one to give the row its prefab size under the parent.
		obj.transform.localScale = Vector3.one ;
		obj.transform.localPosition = m_cVectorRoleNextPos ;
		m_cVectorRoleNextPos += m_cVectorRoleDis ;
		m_lstRevengeRoleObjs.Add (dat.RoleID, obj);

		UILabel name = obj.transform.Find (GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
		UILabel level = obj.transform.Find (GUI_LABEL_ROLE_LEVEL).GetComponent<UILabel>();
		UILabel country = obj.transform.Find (GUI_LABEL_ROLE_COUNTRY).GetComponent<UILabel>();
		UILabel fightpoint = obj.transform.Find (GUI_LABEL_ROLE_FIGHTPOINT).GetComponent<UILabel>();

		name.text = dat.RoleName ;
		level.text = "等级: " + dat.Level.ToString();
		// The country name comes from the country table, looked up by the row's CountryID.
		CountryTable countryData = CountryTableManager.GetInstance().GetCountry(dat.CountryID);
		country.text = "国家: " + countryData.Name;
		fightpoint.text = "战斗力: " + dat.FightPoint.ToString();

		GUIComponentEvent ge = obj.AddComponent("GUIComponentEvent") as GUIComponentEvent ;
		// The whole InvadeList entry is the click argument, so OnRevengeRole reads the role's ID
		// and fight point from it.
		ge.AddIntputDelegate (OnRevengeRole, dat);
	}

	void SelectRoleObj(RevengeRoleDat role)
	{
		if (m_lSelectRoleID != -1) 
		{
			GameObject selectObj = m_lstRevengeRoleObjs[m_lSelectRoleID];
		}

		m_lSelectRoleID = role.RoleID ;

		// The selected role's ID must already be a key in m_lstRevengeRoleObjs, or the dictionary
		// lookup throws.
		GameObject obj = m_lstRevengeRoleObjs[m_lSelectRoleID];

	}

	void OnRevengeRole(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) 
		{
			InvadeList selItem = (InvadeList)arg[0];

			GUIMMTInvadeBattleDeploy obj = m_cGUIMgr.GetGUIMMTInvadeBattleDeploy() ;
			obj.LTargetRoleID = selItem.RoleID ;
			
			obj.FEnemyFightPoint = selItem.FightPoint ;
			
	        // The target and fight point are set on the deploy GUI before the army-list request
	        // goes out.
	        Game.Base.Singleton<SendAgent>.GetInstance().ReqInvadeArmyList(selItem.RoleID);
			m_cGUIMgr.GetGUILoading().Show() ;
			Hiden();
		}
	}


	public void ClearRevengeRoleBtns()
	{
		foreach (GameObject go in m_lstRevengeRoleObjs.Values) 
		{
			GameObject.Destroy(go);		
		}

		m_lstRevengeRoleObjs.Clear ();
		// Resetting the position makes the next AddRevengeRoleBtn place its row at the top again.
		m_cVectorRoleNextPos = Vector3.zero ;
	}

	void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}
}
