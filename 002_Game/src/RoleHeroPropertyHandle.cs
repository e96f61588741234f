/*
 * Rebuilds hero records from the full hero-property reply. Each entry becomes a new Hero with its
 * name, level, stats, flags, skills and genius values. The equipment items listed for that entry
 * are taken out of the role's item store and attached to the hero. NextLevelExp uses the same
 * capped level-table lookup as the other hero handlers, keyed on the transfer state. Once every
 * hero has been added, an open hero-info window and its detail tab are refreshed.
 */
using Game.Network;
using Game.Base;
//武将属性返回
public class RoleHeroPropertyHandle : HandleBase
{
    public RoleHeroPropertyHandle()
    { 
        
    }

    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ROLE_HERO_PROPERTY).ToString();      
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        RoleHeroPropertyPktAck pktAck = (RoleHeroPropertyPktAck)packet;

        HeroProperty heroProperty = Role.ROLE.GetHeroProperty();
        foreach (RoleHeroPropertyPktAck.HeroInfo heroInfo in pktAck.m_lst_heros)
        {
            Hero hero = new Hero(heroInfo.m_iTableID);
            // Heroes with m_iTransfer 1 get the "神·" prefix. No Contains check is needed because
            // the name comes fresh from the packet.
            if (heroInfo.m_iTransfer == 1)
            {
                hero.Name = "神·" + heroInfo.m_strName;
            }
            else
            {
                hero.Name = heroInfo.m_strName;
            }
            hero.Id = heroInfo.m_iID;
            hero.Exp = heroInfo.m_iExperience;
            hero.Level = heroInfo.m_iLevel;
            hero.ITransfer = heroInfo.m_iTransfer;
            hero.ITransferItem = Singleton<HeroTableManager>.GetInstance().GetHero(hero.TableID).ITransferItem;
            long NextLevelExp = 0;
            // A level above the cap reads the cap's own row. An ITransfer greater than 1 matches
            // neither branch and leaves NextLevelExp at 0.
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
            hero.Leader = heroInfo.m_iLeader;
            hero.Strength = heroInfo.m_iStrength;
            hero.Intelligence = heroInfo.m_iIntelligence;
            hero.ISrcStrength = heroInfo.m_iSrcStrength;
            hero.ISrcIntelligence = heroInfo.m_iSrcIntelligence;
            hero.IsAppoint = heroInfo.m_bAppoint;
            hero.IsFieldManager = heroInfo.m_bManager;
            hero.IsArmying = heroInfo.m_bIsArmy;
            hero.Skills = heroInfo.m_lstSkills;
            if (heroInfo.m_lstGenius != null)
            {
                // Genius values are read at fixed indexes 0 to 3, so a non-null list must hold at
                // least four entries.
                hero.GeniusEquip = heroInfo.m_lstGenius[0];
                hero.GeniusKnight = heroInfo.m_lstGenius[1];
                hero.GeniusArcher = heroInfo.m_lstGenius[2];
                hero.GeniusInfantry = heroInfo.m_lstGenius[3];
            }
            if (heroInfo.m_lstItemID != null)
            {
                for (int i = 0; i < heroInfo.m_lstItemID.Count; i++)
                {
                    //装备也得从此删除
                    ItemBase itemB = Role.ROLE.GetItemProperty().DeleteItem(heroInfo.m_lstItemID[i]);
                    if (itemB != null)
                    {
                        hero.AddEquItem(itemB);
                    }
                }
            }
           
            heroProperty.AddHero(hero);
        }
        GUIRoleHerosInfo r = GameManager.GetInstance().GetGUIMgr().GetRoleHeroInfo();
        if (r.IsShow())
        {
            r.Refresh();
            if (r.TagHeroInfo.IsShow())
            {
                r.TagHeroInfo.Refresh();
            }
        }
        return true;
    }
}
