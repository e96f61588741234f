/*
 * Hero picker for choosing a field manager from GUIBuildInfoPanel. Every hero is marked as
 * appointable and not leading an army. Heroes that already are field managers are added to
 * m_lstFilterHeroIDs before base.Refresh builds the buttons. Each button then gets a status label
 * and a click handler that carries the hero id. A selectable choice goes to
 * GUIBuildInfoPanel.AppointHero, and the panel hides.
 */
using Game.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 委任武将界面
/// </summary>
public class GUIAppointHeroFieldManagerInBuildInfo : GUIAppointHeroBase
{
	public GUIAppointHeroFieldManagerInBuildInfo(GUIManager mgr)
		: base(mgr)
    {
		//方便排序 需要直接明确父类和在场景中的sortingOrder值
		m_eLayer = GUILAYER.GUI_PANEL;
		m_iID = GUI_DEFINE.GUI_APPOINT_HERO_MANAGER;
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
			// Appoint state is true and armying is false for every hero here, so only the filter
			// list and IsFieldManager set heroes apart.
			m_lstHeroAppointState[i] = true;
			m_lstHeroIsFieldMgr[i] = hero.IsFieldManager;
			m_lstHeroIsArmying[i] = false;

			// Current field managers are added to the filter list. This method does not clear the
			// list first.
			if(hero.IsFieldManager)
			{
				m_lstFilterHeroIDs.Add(hero.Id);
			}
		}

		base.Refresh();

		for(int i = 0; i < heros.Count; ++i)
		{
			Hero hero = heros[i];
			GameObject obj = m_mapHeroInfoButton[hero.Id];
			UILabel label = obj.transform.Find(GUI_LABEL_STATE).GetComponent<UILabel>();
			// Field managers are labeled as already appointed governor; every other hero is
			// labeled as selectable.
			if(hero.IsFieldManager)
			{
				label.text = "状态:已经被委任太守";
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
		bool bHaveGuide = base.CheckGuide ();
		
		// A guide starts only when the base reports one and the guide table targets this panel's
		// m_iID.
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
		}
	}

	void OnHeroButton(GUI_INPUT_INFO info, object[] arg)
	{
		// arg[0] is the boxed long hero id bound in Refresh.
		long id = (long)arg[0];

		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK && this.IsHeroCanSelect(id))
		{
			GUIBuildInfoPanel build_info = m_cGUIMgr.GetGUIBuildInfoPanel();
			
			build_info.AppointHero(id);
				
			Hiden();
		}
	}
	
	/// <summary>
	/// Heroes whose first skill has UseTime 5 come first, then the rest by ascending TableID. Each
	/// hero needs at least one skill, and that skill must exist in the skill table, or this throws.
	/// For example, a hero with UseTime 5 and TableID 9 sorts before a hero with UseTime 3 and
	/// TableID 2.
	/// </summary>
	int OnCompareHero(Hero hero1, Hero hero2)
	{
		SkillTable skill1 = SkillTableManager.GetInstance().GetSkill(hero1.Skills[0]);
		bool bMechine = skill1.UseTime == 5 ? true : false;

		SkillTable skill2 = SkillTableManager.GetInstance().GetSkill(hero2.Skills[0]);
		bool bMechine2 = skill2.UseTime == 5 ? true : false;

		int ret = 0;

		if(bMechine != bMechine2)
		{
			if(bMechine)
			{
				ret = -1;
			}
			else if(bMechine2)
			{
				ret = 1;
			}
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
