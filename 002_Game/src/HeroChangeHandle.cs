/*
 * Applies a server update to one of the player's existing heroes. It finds the hero by ID and
 * queues a level-up popup when the new level is higher than the stored one. It then overwrites the
 * stats, recomputes the experience needed for the next level, and refreshes whichever hero-related
 * windows are open. The popup entry is recorded from the hero's old values, so it must be queued
 * before any field is overwritten. The handler returns false, with nothing changed, when there is
 * no role or the hero ID is unknown.
 */
using Game.Network;
using Game.Base;

//武将属性变化
public class HeroChangeHandle : HandleBase
{
    public HeroChangeHandle()
    { 
        
    }

    public override string GetCmd()
    { 
        return ((int)PACKET_ACK.HERO_CHANGE).ToString();     
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        HeroChangePktAck pktAck = (HeroChangePktAck)packet;
        
        long heroID = pktAck.m_i_heroID;
 
		int strength = pktAck.m_i_strength;
        int intelligence = pktAck.m_i_intelligence;
		int stamina = pktAck.m_i_stamina;
		long exp = pktAck.m_i_experience;
		bool bAppoint = pktAck.m_bAppoint;
		bool bFieldManager = pktAck.m_bFieldManager;

		// Without a role there is no hero list to update, so the packet is rejected before any
		// state is touched.
		if (Role.ROLE == null) 
		{
			return false;
		}
		//升级判断-----------------------------

        HeroProperty heroProperty = Role.ROLE.GetHeroProperty();
        Hero hero = heroProperty.GetHero(heroID);
         
        if (hero == null)
        {
			GameLog.Log("NOT FIND HERO = " + heroID);
			return false;
        }
		GUIHeroLevelUpMessage heroLevelUp = GameManager.GetInstance ().GetGUIMgr ().GetGUIHeroLevelUpMessage ();

		// The comparison and the AddHeroInfo call come before the assignments below. For example,
		// a hero at level 9 that receives level 10 is queued with its level-9 level, strength,
		// intelligence and leader values.
		if (pktAck.m_iLevel > hero.Level) {
			heroLevelUp.AddHeroInfo(hero.Id,hero.Level,hero.Strength,hero.Intelligence,hero.Leader);
		}
		//---------------------------升级判断
		hero.Strength = strength;
		hero.Intelligence = intelligence;
		hero.ISrcStrength = pktAck.m_iSrcStrength;
		hero.ISrcIntelligence = pktAck.m_iSrcIntelligence;
		hero.Leader = pktAck.m_iLED;
		hero.Exp = exp;
		hero.Level = pktAck.m_iLevel;
		hero.ITransfer = pktAck.m_iTransfer;
		// NextLevelExp is the Experience of the role level table row for the hero's level, capped
		// at the level limit for its transfer state. A level above the cap reads the cap's own
		// row, and an ITransfer above 1 matches neither branch, so the value stays 0.
		long NextLevelExp = 0;
		if (hero.ITransfer <= 0)  //没转职
		{
			if (hero.Level <= GAME_DEFINE.MAX_HERO_LEVEL)
			{
				NextLevelExp = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(hero.Level).Experience;
			}
			else
			{
				NextLevelExp = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(GAME_DEFINE.MAX_HERO_LEVEL).Experience;
			}
		}
		else if (hero.ITransfer == 1)  //转职
		{
			if (hero.Level <= GAME_DEFINE.MAX_HERO_TRASNFER_LEVEL)
			{
				NextLevelExp = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(hero.Level).Experience;
			}
			else
			{
				NextLevelExp = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(GAME_DEFINE.MAX_HERO_TRASNFER_LEVEL).Experience;
			}
		}
		hero.NextLevelExp = NextLevelExp;
		hero.IsAppoint = bAppoint;
		hero.IsFieldManager = bFieldManager;
		hero.Skills = pktAck.m_lstSkill;
		hero.IsArmying = pktAck.m_bIsArmy;
		// Expects at least four genius entries when the list is sent; fewer throws before the
		// name and screens are updated.
		if (pktAck.m_lstGenius != null)
		{
			hero.GeniusEquip = pktAck.m_lstGenius[0];
			hero.GeniusKnight = pktAck.m_lstGenius[1];
			hero.GeniusArcher = pktAck.m_lstGenius[2];
			hero.GeniusInfantry = pktAck.m_lstGenius[3];
		}
		//转职的武将名称前要加上“神·”
		if (hero.ITransfer == 1 && !hero.Name.Contains("神·"))
		{
			hero.Name = "神·"+hero.Name;
		}
		GUISearchHero searchHero = GameManager.GetInstance().GetGUIMgr().GetGUISearchHero();
		if (searchHero.IsShow())
		{
			searchHero.Refresh();
		}
		GUIBag bag = GameManager.GetInstance().GetGUIMgr().GetGUIBag();
		if (bag.IsShow())
		{
			bag.RefreshHeroContain();
		}
		// The queued level-up popup is shown only in the field scene; elsewhere it stays queued.
		if (GameManager.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_FIELD && heroLevelUp.Check()) 
		{		
			heroLevelUp.Show();
		}
		TagHeroGrow tag = GameManager.GetInstance().GetGUIMgr().GetRoleHeroInfo().TagHeroGrow;
		if (tag != null && tag.IsShow()) {
			tag.RefreshHero();
		}
		GUIMonsterMap gui = GameManager.GetInstance ().GetGUIMgr().GetGUIMonsterMap();
		if (gui.IsShow ()) {
			gui.UpdateArmyList();
		}
		GUIRoleHerosInfo r = GameManager.GetInstance().GetGUIMgr().GetRoleHeroInfo();
		if (r.IsShow())
		{
			r.Refresh();
			// The detail tab is shown again only when it is already open; a closed tab stays
			// closed.
			if (r.TagHeroInfo.IsShow())
			{
				r.TagHeroInfo.Show();
			}
		}
        return true;
    }
}
