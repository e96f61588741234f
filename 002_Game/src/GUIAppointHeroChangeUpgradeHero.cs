/*
 * Hero picker used to choose a hero for GUIBuildChangeAppoint. Refresh sorts the role's heroes and
 * fills the base class's parallel arrays by sorted position. It then lets base.Refresh build the
 * hero buttons, and afterwards sets each button's status text and adds a click handler that
 * carries the hero id. Clicking a hero that IsHeroCanSelect accepts hands the id to
 * GUIBuildChangeAppoint.AppointHero and hides this panel.
 */
using Game.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 委任武将界面
/// </summary>
public class GUIAppointHeroChangeUpgradeHero : GUIAppointHeroBase
{
	public GUIAppointHeroChangeUpgradeHero(GUIManager mgr)
		: base(mgr)
    {
		//方便排序 需要直接明确父类和在场景中的sortingOrder值
		m_eLayer = GUILAYER.GUI_PANEL;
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
		// The close handler is attached only when the base class built the GUI; otherwise false is
		// passed on.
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
	/// 隐藏
	/// </summary>
	public override void Hiden()
	{
		base.Hiden();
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
			// The stored state is the inverse of IsAppoint, so true marks a hero that is not yet
			// appointed.
			m_lstHeroAppointState[i] = !hero.IsAppoint;
			m_lstHeroIsFieldMgr[i] = hero.IsFieldManager;
			m_lstHeroIsArmying[i] = hero.IsArmying;
		}

		base.Refresh();

		for(int i = 0; i < heros.Count; ++i)
		{
			Hero hero = heros[i];
			// This lookup relies on base.Refresh having created a button for every hero id in the
			// list; a missing id makes the dictionary indexer throw.
			GameObject obj = m_mapHeroInfoButton[hero.Id];
			UILabel label = obj.transform.Find(GUI_LABEL_STATE).GetComponent<UILabel>();
			// Appointed heroes and those in m_lstFilterHeroIDs show the building-appointment
			// status. This is checked before the leading-an-army status.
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

	void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
		}
	}

	void OnHeroButton(GUI_INPUT_INFO info, object[] arg)
	{
		// arg[0] is the boxed long hero id added in Refresh. It is unboxed before the input type
		// is checked.
		long id = (long)arg[0];

		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK && this.IsHeroCanSelect(id))
		{
			GUIBuildChangeAppoint build_change_appoint = m_cGUIMgr.GetGUIBuildChangeAppoint();
			
			build_change_appoint.AppointHero(id);
			
			Hiden();
		}
	}
	
	/// <summary>
	/// Orders heroes by Intelligence descending, then by TableID ascending. Intelligence 80 sorts
	/// before 70, and on a tie TableID 3 sorts before 7; heroes equal in both return 0.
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
