/*
 * Shows a paged list of the armies in a city battle, placing up to nine army icons on a
 * three-by-three grid under a parent that can be dragged sideways. Show creates the window once
 * and must run before Refresh, SetTitle or ReSetPageNum, because their labels are found only then.
 * Refresh takes the army data and total count, works out the page count and builds icons through
 * RefreshPages, ClearAllArmyIcon and AddArmyGameObject. Releasing a drag changes the current page,
 * rebuilds the icons from the stored list and requests that page through SendAgent.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;


public class GUICityBattleArmyInfo : GUIBase
{
	//常数-------------------------------------------------------------------------------------
	private const int GUI_PAGES_ROW_NUM = 3;	//黄页行数
	private const int GUI_PAGES_COLUMN_NUM = 3;	//黄页列数
	private const float GUI_ARMY_INFO_DIS_X = 205;
	private const float GUI_ARMY_INFO_DIS_Y = 92;
	
	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
	
	private const string RES_MAIN = "GUIBattle/CityArmyInfo/BattleArmyInfo";	//主界面描述符
	private const string RES_ARMY_SHOW = "GUIBattle/CityArmyInfo/ArmyIcon";	//部队图标
	private const string GUI_BTN_CLOSE = "All_Button/Close";		//关闭按钮
	private const string GUI_LABEL_PAGES = "Dats/Pages";			//label-page
	private const string GUI_LABEL_TITLE = "Dats/Title";			//label-title
	private const string GUI_ARMY_PARENT = "Panel/Parent";			//部队父节点
	
	private const string GUI_SPRITE_ARMY_ICON = "Hero/Sprite";		//部队图标
	private const string GUI_LABEL_ROLE_NAME = "Name";				//角色名称
	private const string GUI_LABEL_SOLDIER_NAME = "Num";			//兵种名称
	private const string GUI_FIGHT_POINT = "FigthPoint";			//战斗力
	private const string GUI_INWAR = "ZhanDouZhong";				//战斗中
	private const string GUI_CONTRY = "ContrySprite";				//国家
	
	//组件-------------------------------------------------------------------------------------
	private GameObject m_cResArmyIcon;
	
	private GameObject m_cBtnClose;
	private GameObject m_cBtnMyArmy;
	private UILabel m_cLabelPages;
	private UILabel m_cLabelTitle;
	private GameObject m_cArmyParent;
	
	//当前城池部队信息
	private List<CityArmyDat> m_lstArmysDat = null;
	private List<int> m_lstMyArmyPages = null;
	
	private List<GameObject> m_lstArmys = new List<GameObject>();
	
	//滚动相关
	private int m_iPagesArmyNum = 9;
	/// <summary>
	/// Holds the position of the next icon. Refresh clears it to zero before any icon is placed, so
	/// rows start at (0, 0) rather than at this initial value.
	/// </summary>
	private Vector3 m_vectorNextPos = new Vector3(-140.0f,-30.0f);
	private Vector3 m_vectorDis = new Vector3(GUI_ARMY_INFO_DIS_X,-GUI_ARMY_INFO_DIS_Y,0.0f);
	private int m_iShowMyArmyIndex = 0;
	/// <summary>
	/// Zero-based current page; the label and server requests use it plus one.
	/// </summary>
	private int m_iCurPages = 0;
	private int m_iMaxPages = 0;
	/// <summary>
	/// Counts the icons placed since the last clear, and AddArmyGameObject stops creating icons
	/// once it passes nine.
	/// </summary>
	private int m_iCurArmyIndex = 0;
	/// <summary>
	/// Holds the rest position of the army parent, captured when the window is created. A drag
	/// release measures against it and snaps back to it.
	/// </summary>
	private Vector3 m_cParentPos;
	private int m_iCurSelectCityID = 0;
	public GUICityBattleArmyInfo(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}
	
	private void CreateGUI()
	{
		if(null!=m_cGUIObject)
		{	return;		}
		//创建部队图标
		m_cResArmyIcon = Resources.Load(RES_ARMY_SHOW) as GameObject;
		//加载窗口
		GameObject anchor = GameObject.Find(GUI_ANCHOR);
		GameObject res = Resources.Load(RES_MAIN) as GameObject;
		m_cGUIObject = GameObject.Instantiate(res) as GameObject;
		SetParent(anchor.transform);
	
		m_cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		m_cLabelPages = m_cGUIObject.transform.Find(GUI_LABEL_PAGES).GetComponent<UILabel>();
		m_cLabelTitle = m_cGUIObject.transform.Find(GUI_LABEL_TITLE).GetComponent<UILabel>();
		m_cArmyParent = m_cGUIObject.transform.Find(GUI_ARMY_PARENT).gameObject;
		m_cParentPos = m_cArmyParent.transform.localPosition;
		
		//绑定事件
		GUIComponentEvent guiEvent;
		guiEvent=m_cBtnClose.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnClose);
	}
	//刷新部队信息
	private void AddArmyGameObject(CityArmyDat dat)
	{
		if(null==m_cResArmyIcon)
		{
			GameLog.Log("m_cResArmyIcon is null");
			return;	
		}
		// The counter is raised before the cap check, so the tenth and later calls create nothing
		// but still count.
		m_iCurArmyIndex++;
		if(m_iCurArmyIndex > m_iPagesArmyNum)	return;
		GameObject gui = GameObject.Instantiate(m_cResArmyIcon) as GameObject;
		gui.transform.parent = m_cArmyParent.transform;
		gui.transform.localScale = Vector3.one;	
		gui.transform.localPosition = m_vectorNextPos;
		// Lays out icons three to a row. x steps 0, 205, 410, and after an icon is placed at 410,
		// x returns to 0 while y drops by 92, so nine icons fill rows at y 0, -92 and -184.
		if(m_vectorNextPos.x < 410)
		{
			m_vectorNextPos.x += GUI_ARMY_INFO_DIS_X;
		}else{
			m_vectorNextPos.x = 0.0f;
			m_vectorNextPos.y -= GUI_ARMY_INFO_DIS_Y;
		}
		
		//根据变量查询各个控件
		UILabel label_RoleName = gui.transform.Find(GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
		UILabel label_SoldierName = gui.transform.Find(GUI_LABEL_SOLDIER_NAME).GetComponent<UILabel>();
		
		UISprite sp_Icon= gui.transform.Find(GUI_SPRITE_ARMY_ICON).GetComponent<UISprite>();
		UILabel label_FightPoint = gui.transform.Find(GUI_FIGHT_POINT).GetComponent<UILabel>();
		UISprite sp_InWar = gui.transform.Find(GUI_INWAR).GetComponent<UISprite>();
		UISprite sp_Country = gui.transform.Find(GUI_CONTRY).GetComponent<UISprite>();
		
		HeroTable heroInfo = HeroTableManager.GetInstance().GetHero(dat.m_iHeroType);
		//角色名
		label_RoleName.text = Hero.GetHeroQualityColor(heroInfo.Quality, dat.m_iHeroTrainer)+dat.m_strRoleName;
		label_RoleName.effectColor = Hero.GetHeroQualityOutLineColor(heroInfo.Quality);
		
		//兵种类型
		string strSoldierType = null;
		switch(dat.m_iSoldierType)
		{
			case (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY:
				strSoldierType = "步兵";
			break;
			case (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER:
				strSoldierType = "弓兵";
			break;
			case (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT:
				strSoldierType = "骑兵";
			break;
			case (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP:
				strSoldierType = "器械";
			break;
		}
		// An unrecognised type leaves strSoldierType null, which concatenates as empty, so the
		// label reads like :120.
		label_SoldierName.text = strSoldierType + ":" + dat.m_iSoldierNum;
		
		//头像
		GameGUIUtility.GUISetHeroIconMiddle(sp_Icon, dat.m_iIconType.ToString(), 
			dat.m_iIconType<1000?true:false);
		//战斗力
		label_FightPoint.text = "战斗力:"+dat.m_iFightPoint;
		if(dat.m_inWar)
		{ sp_InWar.enabled = true; }else{sp_InWar.enabled = false;}		
		//国家
		CountryTable country = CountryTableManager.GetInstance().GetCountry(dat.m_country);
		// The country row is looked up before this check but read only for a nonzero country.
		// Country 0 hides the flag; otherwise the sprite is countyflag plus the table ID.
		if(dat.m_country == 0)
		{	//无国家
			sp_Country.enabled = false;
		}else{
			sp_Country.enabled = true;
			sp_Country.spriteName = "countyflag" + country.ID;
		}
		
		//添加到需要关闭列表
		GUIComponentEvent guiEvent=gui.AddComponent<GUIComponentEvent>();
		// The army ID is passed as the handler's first argument, and OnArmyIcon casts it back to
		// long.
		guiEvent.AddIntputDelegate(OnArmyIcon,dat.m_lArmyID);
		
		m_lstArmys.Add(gui);
	}
	
	private void RefreshPages(int page)
	{
		//清空原有部队
		ClearAllArmyIcon();
		//添加新的部队
		int from = 0;
		// from stays 0, so whatever page is passed, only list entries 0 to 8 are placed; the page
		// changes only the counter label.
		int end = m_lstArmysDat.Capacity;
		m_cLabelPages.text = (page + 1)+"/"+m_iMaxPages;
		for(int i=0;i<end;i++)
		{
			if(i>=from && i < from+m_iPagesArmyNum)
				AddArmyGameObject(m_lstArmysDat[i]);
		}
	}
	//清除所有动态创建的部队icon
	private void ClearAllArmyIcon()
	{
		//释放所有就部队icon
		foreach(GameObject gui in m_lstArmys)
		{
			GameObject.Destroy(gui);
		}	
		// Clearing right after the destroy loop lets the next page start with an empty list.
		m_lstArmys.Clear();
		m_vectorNextPos = Vector3.zero;
		m_iCurArmyIndex = 0;
	}
	//--------------------------------------------------------------------------------------------------------
	//		各种事件回调
	//--------------------------------------------------------------------------------------------------------
	//部队icon
	private void OnArmyIcon(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long armyId = (long)arg[0];
			GameLog.Log("ArmyId = " + armyId);
		}
		//拖拽
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
		{
			Vector3 pos = m_cArmyParent.transform.localPosition;
			// A drag moves the whole parent along x only.
			pos += new Vector3(info.m_vecDelta.x,0.0f,0.0f);
			m_cArmyParent.transform.localPosition = pos;
		}
		// A press event with m_bDone false is treated as the release that ends a drag.
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS && !info.m_bDone)
		{
			//松手时根据拖动方向翻页
			float dis = m_cParentPos.x - m_cArmyParent.transform.localPosition.x;
			//松手往左边滑
			if(dis >0)
			{
				// Advances only while another page exists: with 3 pages, page 1 moves to 2 but
				// page 2 stays. The icons are rebuilt and the shown page is requested even when
				// the page did not change.
				if(m_iCurPages+2<=m_iMaxPages)
				{
					m_iCurPages++;
				}
				m_cArmyParent.transform.localPosition = m_cParentPos;
				RefreshPages(m_iCurPages);
				//获取下一页
				SendAgent.GetInstance().GetCityBattleArmy(
					m_cGUIMgr.GetCityBattle().ICityID, 
					m_cGUIMgr.GetCityBattle().m_iCityTypes, 
					m_iCurPages+1);
			}
			//松手往右边滑
			if(dis < 0)
			{
				// Stops at page 0, and as above the parent snaps back and the page is requested
				// again.
				if(m_iCurPages-1>=0)
				{
					m_iCurPages--;
				}
				m_cArmyParent.transform.localPosition = m_cParentPos;
				RefreshPages(m_iCurPages);
				//获取上一页
				SendAgent.GetInstance().GetCityBattleArmy(
					m_cGUIMgr.GetCityBattle().ICityID, 
					m_cGUIMgr.GetCityBattle().m_iCityTypes, 
					m_iCurPages+1);
			}
		}
		
	}
	
	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}
	//我的部队,黄页
	private List<int> GetPagesMyArmyIn()
	{
		// Collects the zero-based pages that hold an army whose role name equals the player's, in
		// ascending order and without repeats. Matches at indices 3, 5 and 11 give pages 0 and 1.
		List<int> pages = new List<int>();
		int num = m_lstArmysDat.Count;
		string roleName = Role.ROLE.GetBaseProperty().RoleName;
		for(int i=0;i<num;i++)
		{
			string Name = m_lstArmysDat[i].m_strRoleName;
			if(Name.Equals(roleName))
			{
				int page = i/m_iPagesArmyNum;
				if(pages.Contains(page)==false)
				{
					pages.Add(page);
				}
			}
		}
		pages.TrimExcess();
		return pages;
	}
	//--------------------------------------------------------------------------------------------------------
	//		重写从GUIBase继承下来的接口
	//--------------------------------------------------------------------------------------------------------
	public override void Show()
	{
		CreateGUI();
		SetLocalPos(0.0f,0.0f);
		base.Show();
	}
	public override void Initialize()
	{
	}
	public override void Hiden()
	{
		SetLocalPos(Vector3.one*10000);
		base.Hiden();
	}
	public override void Destory()
	{
		
		base.Destory();
	}
	
	public void SetTitle(string title)
	{
		m_cLabelTitle.text = title;
	}
	
	public void ReSetPageNum(int nPage)
	{
		// Updates only the page number and label; icons are rebuilt on the next Refresh or drag
		// release.
		m_iCurPages = nPage;
		m_cLabelPages.text = m_iCurPages+1+"/"+m_iMaxPages;
	}
	
	public void Refresh(List<CityArmyDat> armyLst, int nCount)
	{
		// Refresh keeps m_iCurPages, so the rebuilt view shows the page set by the last drag or
		// ReSetPageNum.
		ClearAllArmyIcon();
		//设置参数
		m_lstArmysDat = armyLst;
		m_lstArmysDat.TrimExcess();
		// The page count is the total rounded up. 20 armies give 20/9 = 2, plus one for the
		// remainder 2, so 3 pages, while a count of 0 gives 0 pages and the label 1/0.
		m_iMaxPages = nCount/m_iPagesArmyNum;
		
		if(nCount%m_iPagesArmyNum > 0)
			m_iMaxPages ++ ;
		m_lstMyArmyPages = GetPagesMyArmyIn();
		
		RefreshPages(m_iCurPages);
		
		
		base.Refresh();
	}
}
