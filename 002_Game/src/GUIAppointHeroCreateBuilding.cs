/*
 * Hero picker for appointing a hero to the building handled by GUIBuildAppointPanel. Refresh sorts
 * the role's heroes, fills the base class's per-hero arrays in sorted order, and lets base.Refresh
 * build the buttons. It then labels each button with its status and binds a click handler that
 * carries the hero id. Choosing a selectable hero passes the id to
 * GUIBuildAppointPanel.AppointHero, shows that panel again so it redraws, and hides this one.
 * Closing also returns to that panel. The id set in the constructor is what CheckGuide compares
 * with the guide table.
 */
using Game.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 委任武将界面
/// </summary>
public class GUIAppointHeroCreateBuilding : GUIAppointHeroBase
{
	public GUIAppointHeroCreateBuilding(GUIManager mgr)
		: base(mgr)
    {
		//方便排序 需要直接明确父类和在场景中的sortingOrder值
		m_eLayer = GUILAYER.GUI_PANEL;
		m_iID = GUI_DEFINE.GUI_APPOINT_HERO_CREATE_BUILDING;
    }

	/// <summary>
	/// 初始化
	/// </summary>
	public override void Initialize()
	{
	}

	/// <summary>
	/// 合成GUI 绑定Delegate
	/// </summary>
	protected override bool CreateGUI()
	{
		if (base.CreateGUI())
		{
			GUIComponentEvent close_btn_event = m_cBtnClose.AddComponent<GUIComponentEvent>();
			close_btn_event.AddIntputDelegate(this.OnCloseButton);
		}
		else
		{
			return false;
		}
		return true;
	}
    /// <summary>
    /// 是否拥有可以选择的武将
    /// </summary>
	public  bool IsHaveSelectHero()
	{
		// A hero counts as selectable only when it is not appointed, not in m_lstFilterHeroIDs and
		// not leading an army. An empty hero list returns false.
		List<Hero> heros = Role.ROLE.GetHeroProperty().GetHeros();
		foreach (Hero hero in heros)
		{
			if(!hero.IsAppoint && !m_lstFilterHeroIDs.Contains(hero.Id) && !hero.IsArmying)
			{
				return true;
			}
		}
		return false;
	}

	public override void Refresh()
	{
		List<Hero> heros = Role.ROLE.GetHeroProperty().GetHeros();
		heros.Sort(this.OnCompareHero);
		m_lstHeroAppointID = new long[heros.Count];
		m_lstHeroAppointState = new bool[heros.Count];
		m_lstHeroIsFieldMgr = new bool[heros.Count];
		m_lstHeroIsArmying = new bool[heros.Count];
		for(int i = 0; i < heros.Count; ++i)
		{
			Hero hero = heros[i];
			m_lstHeroAppointID[i] = hero.Id;
			// True here means the hero is not yet appointed, because the state is the inverse of
			// IsAppoint.
			m_lstHeroAppointState[i] = !hero.IsAppoint;
			m_lstHeroIsFieldMgr[i] = hero.IsFieldManager;
			m_lstHeroIsArmying[i] = hero.IsArmying;
		}

		base.Refresh();

		for(int i = 0; i < heros.Count; ++i)
		{
			Hero hero = heros[i];
			// This lookup relies on base.Refresh having made a button for each hero id; a missing
			// id throws.
			GameObject obj = m_mapHeroInfoButton[hero.Id];
			UILabel label = obj.transform.Find(GUI_LABEL_STATE).GetComponent<UILabel>();
			if(hero.IsAppoint || m_lstFilterHeroIDs.Contains(hero.Id))
			{
				label.text = "状态：被委任建造建筑";
			}
			else if(hero.IsArmying)
			{
				label.text = "状态：正在率领军队";
			}
			else
			{
				label.text = "状态：可以被选择";
			}

			GUIComponentEvent event_ = obj.AddComponent<GUIComponentEvent>();
			event_.AddIntputDelegate(this.OnHeroButton,hero.Id);
		}

		this.CheckGuide();
	}

	public override bool CheckGuide ()
	{
		// A guide is started only when the base reports one and the guide table's target GUI id
		// equals this panel's m_iID. The base result is returned in every case.
		bool bHaveGuide = base.CheckGuide ();
		
		if(bHaveGuide && GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			GUIGuideManager.GetInstance().StartGuide();
		}

		return bHaveGuide;
	}


	/// <summary>
	/// 隐藏
	/// </summary>
	public override void Hiden()
	{
		base.Hiden();
	}

	void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
			// Closing without a choice reopens GUIBuildAppointPanel.
			m_cGUIMgr.GetGUIBuildAppointPanel().Show();
		}
	}

	void OnHeroButton(GUI_INPUT_INFO info, object[] arg)
	{
		// arg[0] is the boxed long hero id bound in Refresh.
		long id = (long)arg[0];

		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK && this.IsHeroCanSelect(id))
		{
			GUIBuildAppointPanel build_appoint_panel = m_cGUIMgr.GetGUIBuildAppointPanel();
			
			build_appoint_panel.AppointHero(id);
			
			//刷新下GUI界面
			build_appoint_panel.Show();

			Hiden();
		}
	}
	
	/// <summary>
	/// Orders heroes by Intelligence descending, then by TableID ascending. On equal intelligence,
	/// TableID 3 comes before 7.
	/// </summary>
	int OnCompareHero(Hero hero1, Hero hero2)
	{
		int ret = 0;

		if(hero1.Intelligence > hero2.Intelligence)
		{
			ret = -1;
		}
		else if(hero1.Intelligence < hero2.Intelligence)
		{
			ret = 1;
		}
		else if(hero1.TableID < hero2.TableID)
		{
			ret = -1;
		}
		else if(hero1.TableID > hero2.TableID)
		{
			ret = 1;
		}

		return ret;
	}
}
