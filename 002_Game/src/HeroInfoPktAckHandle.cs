/*
 * Builds a new Hero object from a single hero-info reply and adds it to the player's hero list. A
 * transferred hero (ITransfer 1) gets the "神·" name prefix, and its transfer item is taken from
 * the hero table by table ID. NextLevelExp is read from the role level table, capped at the level
 * limit for the transfer state. After that, the number of free hero slots for the role's current
 * level becomes the hero-search badge value, and the main menu badges are redrawn.
 */
using Game.Network;
using Game.Base;

//武将信息返回
public class HeroInfoPktAckHandle : HandleBase
{
    public HeroInfoPktAckHandle()
    {

    }

    public override string GetCmd()
    {
        return ((int)PACKET_ACK.HERO_INFO).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        HeroInfoPktAck pktAck = (HeroInfoPktAck)packet;

        HeroProperty heroProperty = Role.ROLE.GetHeroProperty();
        Hero hero = new Hero(pktAck.m_iTableID);
		hero.Id = pktAck.m_iID;
		if (pktAck.m_iTransfer == 1)
		{
			hero.Name = "神·" + pktAck.m_strName;
		} 
		else
		{
			hero.Name = pktAck.m_strName;
		}
		hero.Exp = pktAck.m_iExperience;
		hero.Level = pktAck.m_iLevel;
		hero.ITransfer = pktAck.m_iTransfer;
		hero.ITransferItem = Singleton<HeroTableManager>.GetInstance().GetHero(hero.TableID).ITransferItem;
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
		hero.Strength = pktAck.m_iStrength;
		hero.Intelligence = pktAck.m_iIntelligence;
		hero.ISrcStrength = pktAck.m_iSrcStrength;
		hero.ISrcIntelligence = pktAck.m_iSrcIntelligence;
		hero.Leader = pktAck.m_iLeader;
		hero.Skills = pktAck.m_lstSkills;
		if (pktAck.m_lstGenius != null)
		{
			hero.GeniusEquip = pktAck.m_lstGenius[0];
			hero.GeniusKnight = pktAck.m_lstGenius[1];
			hero.GeniusArcher = pktAck.m_lstGenius[2];
			hero.GeniusInfantry = pktAck.m_lstGenius[3];
		}
     
        // The hero is added before the count below is taken, so currHeroNum already includes it.
        heroProperty.AddHero(hero);

		// Only the player's hero refreshes the role info screen.
		if (hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER) {
			GameManager.GetInstance().GetGUIMgr().GetGUIRoleInfo().Refresh();
		}
		int roleLevel = Role.ROLE.GetBaseProperty().Level;
		RoleLevelExTable roleLevelExTable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(roleLevel);
		int currHeroNum = Role.ROLE.GetHeroProperty().GetHeros().Count;
		// num is the number of free slots and is never negative. For example, MaxHeroNum 10 with 8
		// heroes gives 2, while with 12 heroes the difference is -2 and num stays 0.
		int num = 0;
		if (roleLevelExTable.MaxHeroNum - currHeroNum > 0) {
			num = roleLevelExTable.MaxHeroNum - currHeroNum;
		}
		Singleton<Notification>.GetInstance().
								SetNotification(NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, num);
		GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();
        return true;
    }
}
