/*
 * Sets up the client's game-server message dispatcher and reacts to the connection's lifecycle.
 * The constructor registers a factory object and a handle object with the base Dispatch for each
 * kind of server reply. The replies are grouped by feature, such as peak battles, abyss and rob
 * monsters, ranking, country, legion, bag, mail and chat. The overridden callbacks drive the
 * session: on connect it passes "Game" to the session's Login, on login it asks SendAgent for the
 * role, and on a login error or an unplanned disconnect it shows a Yes message box. Confirming the
 * login-error box runs OnPressYesNo, which hides the GUI, drops the login connection and returns
 * to the login scene.
 */
using UnityEngine;
using Game;
using Game.Base;
using Game.Network;

/// <summary>
/// The base Dispatch supplies RegistFactory, RegistHandle and the inherited m_cSession field used
/// in OnConnect. This subclass declares no state of its own; it only fills in registrations and
/// overrides the connection callbacks.
/// </summary>
public class GameDispatch : Game.Network.Dispatch
{
    /// <summary>
    /// The call to base() runs before the body, so the base Dispatch is initialised before the
    /// first registration. All registration happens here during construction. Adding a new reply
    /// type means adding a RegistFactory call and a matching RegistHandle call to this body.
    /// </summary>
    public GameDispatch() : base()
	{		
		// Peak battle replies: deploy, join queue, enter, auto, info and change. Each factory is
		// followed right away by the handle for the same reply, and most of the constructor uses
		// this layout.
		RegistFactory(new AckPeakBattleDeployFactory());
		RegistHandle(new AckPeakBattleDeployHandle());
		
		RegistFactory(new AckPeakJoinQueueFactory());
		RegistHandle(new AckPeakJoinQueueHandle());
		
		RegistFactory(new AckPeakEnterFactory());
		RegistHandle(new AckPeakEnterHandle());
		
		RegistFactory(new AckPeakAutoFactory());
		RegistHandle(new AckPeakAutoHandle());
		
		RegistFactory(new AckPeakInfoFactory());
		RegistHandle(new AckPeakInfoHandle());
		
		RegistFactory(new AckPeakChangeFactory());
		RegistHandle(new AckPeakChangeHandle());
		
		// Abyss monster replies cover boss appearance, pass item use, auto-battle enter, cancel,
		// attack and start, boss deploy and attack, battle deploy and scene entry. The last four
		// pairs in this group, for map change, battle data, map data and scene list, drop the Ack
		// prefix from their names.
		RegistFactory(new AckAbyssMonsterBossBronFactory());
		RegistHandle(new AckAbyssMonsterBossBronHandle());
		
		RegistFactory(new AckAbyssMonsterUsePassItemFactory());
		RegistHandle(new AckAbyssMonsterUsePassItemHandle());
		
		RegistFactory(new AckAbyssMonsterAutoBattleEnterFactory());
		RegistHandle(new AckAbyssMonsterAutoBattleEnterHandle());
		
		RegistFactory(new AckAbyssMonsterAutoBattleCancelFactory());
		RegistHandle(new AckAbyssMonsterAutoBattleCancelHandle());
		
		RegistFactory(new AckAbyssMonsterAutoBattleAttackFactory());
		RegistHandle(new AckAbyssMonsterAutoBattleAttackHandle());
		
		RegistFactory(new AckAbyssMonsterStartAutoBattleFactory());
		RegistHandle(new AckAbyssMonsterStartAutoBattleHandle());
		
		RegistFactory(new AckAbyssMonsterDeployBossFactory());
		RegistHandle(new AckAbyssMonsterDeployBossHandle());
		
		RegistFactory(new AckAbyssMonsterAttBossFactory());
		RegistHandle(new AckAbyssMonsterAttBossHandle());
		
		RegistFactory(new AckAbyssMonsterBattleDeployFactory());
		RegistHandle(new AckAbyssMonsterBattleDeployHandle());
		
		RegistFactory(new AckAbyssMonsterEnterSceneFactory());
		RegistHandle(new AckAbyssMonsterEnterSceneHandle());
		
		RegistFactory(new AbyssMonsterMapChangeFactory());
		RegistHandle(new AbyssMonsterMapChangeHandle());
		
		RegistFactory(new AbyssMonsterBattleDataFactory());
		RegistHandle(new AbyssMonsterBattleDataHandle());

		RegistFactory(new AbyssMonsterMapDataFactory());
		RegistHandle(new AbyssMonsterMapDataHandle());

		RegistFactory(new AbyssMonsterSceneListFactory());
		RegistHandle(new AbyssMonsterSceneListHandle());
		
		// SMS share, VIP and sign-in gift replies, each as one factory and handle pair.
		RegistFactory(new AckSMSShareSendSuccessFactory());
		RegistHandle(new AckSMSShareSendSuccessHandle());
		
		RegistFactory(new AckSMSShareGetInfoFactory());
		RegistHandle(new AckSMSShareGetInfoHandle());
		
		RegistFactory(new AckVipGetGoldReturnFactory());
		RegistHandle(new AckVipGetGoldReturnHandle());
		
		RegistFactory(new AckVIPRoleCurInfoFactory());
		RegistHandle(new AckVIPRoleCurInfoHandle());

		RegistFactory(new AckSignGiftInfoChangeFactory());
		RegistHandle(new AckSignGiftInfoChangeHandle());
		
		RegistFactory(new AckSignGiftInfoFactory());
		RegistHandle(new AckSignGiftInfoHandle());

		// Rob monster replies are not kept in one block; training, active quest and other pairs
		// sit between them. Search by name rather than by position when changing one of them.
		RegistFactory(new AckRobMonsterRefreshArmyFactory());
		RegistHandle(new AckRobMonsterRefreshArmyHandle());

		RegistFactory(new AckRobMonsterRefreshMonsterFactory());
		RegistHandle(new AckRobMonsterRefreshMonsterHandle());

		RegistFactory(new AckRobMonsterBattleFactory());
		RegistHandle(new AckRobMonsterBattleHandle());

		// 获取Tufei信息
		RegistFactory(new TrainTufeiInfoPktFactory());
		RegistHandle(new TrainTufeiInfoHandle());

		RegistFactory(new AckRobMonsterMonsterDieFactory());
		RegistHandle(new AckRobMonsterMonsterDieHandle());

		RegistFactory(new AckRobMonsterEnterBattleFactory());
		RegistHandle(new AckRobMonsterEnterBattleHandle());

		RegistFactory(new AckRobMonsterSceneListFactory());
		RegistHandle(new AckRobMonsterSceneListHandle());

		//训练兵种升级
		RegistFactory(new TrainHeroInfoPktFactory());
		RegistHandle(new TrainHeroInfoHandle());

		RegistFactory(new AckRobMonsterEnterSceneFactory());
		RegistHandle(new AckRobMonsterEnterSceneHandle());

		// The active quest factories use a PktAck suffix, while their handles drop it
		// (ActiveQuestUpdateHandle, ActiveQuestListHandle).
		RegistFactory(new ActiveQuestUpdatePktAckFactory());
		RegistHandle(new ActiveQuestUpdateHandle());

		RegistFactory(new AckRobMonsterGetStateFactory());
		RegistHandle(new AckRobMonsterGetStateHandle());

		RegistFactory(new ActiveQuestListPktAckFactory());
		RegistHandle(new ActiveQuestListHandle());

		RegistFactory(new AckTrainSoldierFactory());
		RegistHandle(new AckTrainSoldierHandle());

		// Recharge replies: recharge result, pay ID and shop recharge, the last registered with
		// the recharge-rate handle.
		RegistFactory(new AckRechargeResultFactory());
		RegistHandle(new AckRechargeResultHandle());

		RegistFactory(new AckRechargePayIDFactory());
		RegistHandle( new AckRechargePayIDHandle());

		RegistFactory(new AckShopRechargeFactory());
		RegistHandle(new AckRechargeRateHandle());

		// System notice list and version update replies.
		RegistFactory( new AckSystemNoticeListFactory());
		RegistHandle(new AckSystemNoticeListHandle());

		RegistFactory( new AckVersionUpdateFactory());
		RegistHandle( new AckVersionUpdateHandle());

		// Sneak attack battle-look and revenge-info replies. The look handle has no Ack prefix,
		// unlike its factory.
		RegistFactory(new AckGUISneakAttackBattleLookFactory());
		RegistHandle(new GUISneakAttackBattleLookHandle());

		RegistFactory(new AckSneakAttackRevengeBattleInfoFactory());
		RegistHandle(new AckSneakAttackRevengeBattleInfoHandle());

		// Guide save, monster add-all-army, item level extend, army auto-supply and item level-up
		// replies.
		RegistFactory(new AckGuideSaveSuccessFactory());
		RegistHandle(new AckGuideSaveSuccessHandle());

		RegistFactory(new MonsterAddAllArmyPktAckFactory());
		RegistHandle(new MonsterAddAllArmyAckHandle());

		RegistFactory(new ItemLevelExtendPktAckFactory());
		RegistHandle(new ItemLevelExtendAckHandle());

		RegistFactory(new AckArmyAutoSuppleFactory());
		RegistHandle(new AckArmyAutoSuppleHandle());

		RegistFactory(new ItemLevelUpPktAckFactory());
		RegistHandle(new ItemLevelUpAckHandle());

		// Legion ranking list and ranking reward success, followed by appointing and removing a
		// field manager in a building.
		RegistFactory(new AckLegionGetRankingLegionListFactory());
		RegistHandle(new AckLegionGetRankingLegionListHandle());

		RegistFactory(new AckRankingRewardSuccessFactory());
		RegistHandle(new AckRankingRewardSuccessHandle());

		RegistFactory(new AckRemoveFieldManagerInBuildingInfoFactory());
		RegistHandle(new AckRemoveFieldManagerInBuildingInfoHandle());

		RegistFactory(new AckAppointFieldManagerInBuildInfoFactory());
		RegistHandle(new AckAppointFieldManagerInBuildInfoHandle());

		RegistFactory(new AckGetRoleSoldierFactory());
		RegistHandle(new AckGetRoleSoldierHandle());

		RegistFactory(new AckThreatenHeroBattleInfoFactory());
		RegistHandle(new AckThreatenHeroBattleInfoHandle());

		//行军军队信息
		RegistFactory(new ArmyInfoPktAckFactory());
		RegistHandle(new ArmyInfoHandle());

		//领土战中行军时间
		RegistFactory(new MarchArmyTimePktAckFactory());
		RegistHandle(new MarchArmyTimeHandle());

		//获取队伍信息
		RegistFactory(new AllArmyInfoPktAckFactory());
		RegistHandle(new ArmysInfoHandle());

		// Ranking army info, match info, reward, fight and total info replies.
		RegistFactory(new AckRankingArmyInfoFactory());
		RegistHandle(new AckRankingArmyInfoHandle());

		RegistFactory(new AckRankingMatchInfoFactory());
		RegistHandle(new AckRankingMatchInfoHandle());

		RegistFactory(new AckRankingRewardFactory());
		RegistHandle(new AckRankingRewardHandle());

		RegistFactory(new AckRankingFightFactory());
		RegistHandle(new AckRankingFightHandle());

		RegistFactory(new AckRankingTotalInfoFactory());
		RegistHandle(new AckRankingTotalInfoHandle());

		// Item compose success, then sneak attack and hero threaten deploy changes.
		RegistFactory(new AckItemComposeSuccessFactory());
		RegistHandle(new AckItemComposeSuccessHandle());

		RegistFactory(new AckSneakAttackArmyDeployChangeSuccessFactory());
		RegistHandle(new SneakAttackArmyDeployChangeSuccessHandle());

		RegistFactory(new AckHeroThreatenDeployFactory());
		RegistHandle(new HeroThreatenDeployHandle());

		//偷袭军队布阵
		RegistFactory(new AckSneakArmyDeployFactory());
		RegistHandle(new AckSneakArmyDeployHandle());

		// Country state, role output resources, then the sneak attack revenge, battle info and
		// country replies.
		RegistFactory(new GetCountryStateFactory());
		RegistHandle(new GetCountryStateHandle());

		RegistFactory(new RoleOutputResourcesPktAckFactory());
		RegistHandle(new RoleOutputResourcesHandle());

		RegistFactory(new SneakAttackAllRevengePktAckFactory());
		RegistHandle(new SneakAttackAllRevengeHandle());

		RegistFactory(new SneakAttackBattleInfoFactory());
		RegistHandle(new SneakAttackBattleInfoHandle());

		RegistFactory(new SneakAttackCountryPktAckFactory());
		RegistHandle(new SneakAttackCountryHandle());

		// Country replies for events, god items, military, cities and whether the player can leave
		// a country.
		RegistFactory(new CountryEventsPktAckFactory());
		RegistHandle(new CountryEventsHandle());

		RegistFactory(new CountryGodItemPktAckFactory());
		RegistHandle(new CountryGodItemHandle());

		RegistFactory(new CountryMilitaryPktAckFactory());
		RegistHandle(new CountryMilitaryHandle());

		RegistFactory(new CountryCityPktAckFactory());
		RegistHandle(new CountryCityHandle());

		RegistFactory(new CanLeaveCountryFactory());
		RegistHandle(new CanLeaveCountryHandle());

		// Monster army change, enter, army, fight and last-time replies. Two of these handles are
		// spelled Handler rather than Handle, so searches for the Handle suffix miss them.
		RegistFactory(new MonsterArmyChangePktAckFactory());
		RegistHandle(new MonsterArmyChangeAckHandle());

		RegistFactory(new MonsterEnterPktAckFactory());
		RegistHandle(new MonsterEnterAckHandle());

		RegistFactory(new MonsterArmyPktAckFactory());
		RegistHandle(new MonsterArmyAckHandle());

		RegistFactory(new MonsterFightAckPktFactory());
		RegistHandle(new MonsterFightAckHandler());

		RegistFactory(new MonsterLastTimePktAckFactory());
		RegistHandle(new MonsterLastTimeHandler());

		// Country reward, politics, election, election time, base info and country death replies.
		RegistFactory(new CountryRewardPktAckFactory());
		RegistHandle(new CountryRewardHandle());

		RegistFactory(new CountryPoliticsPktAckFactory());
		RegistHandle(new CountryPoliticsHandle());

		RegistFactory(new CountryElectionPktAckFactory());
		RegistHandle(new CountryElectionHandle());

		RegistFactory(new CountryElectionTimePktAckFactory());
		RegistHandle(new CountryElectionTimeHandle());

		RegistFactory(new CountryBasePktAckFactory());
		RegistHandle(new CountryBaseHandle());

		RegistFactory(new CountryDieFactory());
		RegistHandle(new CountryDieHandle());

		// Mail send success, then the role's base, hero and buddy properties, role creation,
		// resources and hero info.
		RegistFactory(new SendMailSuccessFactory());
		RegistHandle(new SendMailSuccessHandle());

		RegistFactory(new RoleBasePropertyPktAckFactory());
		RegistHandle(new RoleBasePropertyHandle());

		RegistFactory(new RoleHeroPropertyPktAckFactory());
		RegistHandle(new RoleHeroPropertyHandle());

		RegistFactory(new RoleBuddyPropertyPktAckFactory());
		RegistHandle(new RoleBuddyPropertyHandle());

		RegistFactory(new CreateRolePktAckFactory());
		RegistHandle(new CreateRoleHandle());

		RegistFactory(new RoleResourcesPktAckFactory());
		RegistHandle(new RoleResourcesHandle());
		
		RegistFactory(new HeroInfoPktAckFactory());
		RegistHandle(new HeroInfoPktAckHandle());

		//城市信息
		RegistFactory(new CityInfoPktAckFactory());
		RegistHandle(new CityInfoHandle());

		// City state info sits apart from the city info pair above it.
		RegistFactory(new CityStateInfoPktAckFactory());
		RegistHandle(new CityStateInfoHandle());

		//创建村庄
		RegistFactory(new FiefBuildPktAckFactory());
		RegistHandle(new FiefBuildHandle());

		// The fief list factory is paired with RoleFieldListHandle, whose name does not share the
		// factory's stem.
		RegistFactory(new FiefListPktAckFactory());
		RegistHandle(new RoleFieldListHandle());

		//删除村庄
		RegistFactory(new DeleteFiefPktAckFactory());
		RegistHandle(new DeleteFiefHandle());

		//删除村庄中建筑
		RegistFactory(new DeleteBuildPktAckFactory());
		RegistHandle(new DeleteBuildHandle());

		// Soldier count, army list, city battle army and field info replies.
		RegistFactory(new SoldierNumPktAckFactory());
		RegistHandle(new SoldierNumHandle());

		RegistFactory(new ArmyListPktAckFactory());
		RegistHandle(new ArmyListHandle());

		RegistFactory(new CityBattleArmyPktAckFactory());
		RegistHandle(new CityBattleArmyHandle());

		RegistFactory(new FieldInfoPktAckFactory());
		RegistHandle(new FieldInfoHandle());

		// Buddy search, add and remove, then hero random-new, dismiss and change. The
		// random-new-hero factory is paired with SearchHeroHandle.
		RegistFactory(new SearchBuddyResultPktAckFactory());
		RegistHandle(new SearchBuddyResultHandle());

		RegistFactory(new AddBuddyPktAckFactory());
		RegistHandle(new AddBuddyHandle());

		RegistFactory(new RemoveBuddyPktAckFactory());
		RegistHandle(new RemoveBuddyHandle());

		RegistFactory(new RandomNewHeroPktAckFactory());
		RegistHandle(new SearchHeroHandle());

		RegistFactory(new DismissHeroPktAckFactory());
		RegistHandle(new DismissHeroHandle());

		RegistFactory(new HeroChangePktAckFactory());
		RegistHandle(new HeroChangeHandle());

		//获取背包信息
		RegistFactory(new BagInfoPacketAckFactory());
		RegistHandle(new BagInfoGetHandle());
		//删除
		RegistFactory(new BagInfoDelAckFactory());
		RegistHandle(new BagInfoDelHandle());
		//更新
		RegistFactory(new BagInfoUpdatePktAckFactory());
		RegistHandle(new BagInfoUpdateHandle());
		//添加
		RegistFactory(new BagInfoAddAckFactory()); 
		RegistHandle(new BagAddHandle());
		// A second add pair for equipment, registered alongside the general bag add pair.
		RegistFactory(new BagAddEquipPktAckFactory()); 
		RegistHandle(new BagAddEquipHandle());
		//交换
		RegistFactory(new BagSwapEquipPktAckFactory());
		RegistHandle(new BagSwapEquipHandle());
		//脱下装备
		RegistFactory(new BagInfoUnEquipAckFactory());
		RegistHandle(new BagInfoUnEquipHandle());

		// Chat uses CreateChatPack as its factory, unlike the Factory naming used elsewhere,
		// together with ChatGetHandle.
		RegistFactory(new CreateChatPack());
		RegistHandle(new ChatGetHandle());

		// Mission replies: finished, list, update and add. The update factory's name repeats Ack.
		RegistFactory(new MissionFnishedAckFactory());
		RegistHandle(new MissionFnishHandle());

		RegistFactory(new MissionPacketAckFactory());
		RegistHandle(new MissionListHandle());

		//更新任务
		RegistFactory(new MissionUpdateAckAckFactory());
		RegistHandle(new MissionUpdateHandle());

		//添加任务
		RegistFactory(new MissionAddPktAckFactory());
		RegistHandle(new MissionAddHandle());

		RegistFactory(new AddBuddyPktAckFactory());
		RegistHandle(new AddBuddyHandle());

		// Area city list and area info replies, with GetAreaCityHandle and GetAreaHandle as their
		// handles.
		RegistFactory(new AreaCityPktAckFactory());
		RegistHandle(new GetAreaCityHandle());

		//地区信息
		RegistFactory(new AreaInfoPktAckFactory());
		RegistHandle(new GetAreaHandle());

		// Notification and army dismissal replies.
		RegistFactory(new NotificationPktAckFactory());
		RegistHandle(new NotificationHandle());

		RegistFactory(new DismissArmyPktAckFactory());
		RegistHandle(new DismissArmyHandle());

		RegistFactory(new DismissHeroPktAckFactory());
		RegistHandle(new DismissHeroHandle());

		// Two separate error replies are registered, ErrorPkt and ErrorMsgPkt, each with its own
		// handle.
		RegistFactory(new ErrorPktAckFactory());
		RegistHandle(new ErrorPktHandle());

		RegistFactory(new ErrorMsgPktAckFactory());
		RegistHandle(new ErrorMsgPktHandle());

		// System notice that a city has died.
		RegistFactory(new SystemCityDieNoticeAckFactory());
		RegistHandle(new SystemCityDieNoticeHandle());

		RegistFactory(new RandomNewHeroPktAckFactory());
		RegistHandle(new SearchHeroHandle());

		RegistFactory(new RemoveBuddyPktAckFactory());
		RegistHandle(new RemoveBuddyHandle());

		RegistFactory(new SearchBuddyResultPktAckFactory());
		RegistHandle(new SearchBuddyResultHandle());

		// Mail list and new mail replies. The send-ack factory is paired with MailNewHandle.
		RegistFactory(new MailAckFactory());
		RegistHandle(new MailHandle());

		RegistFactory(new MailSendAckFactory());
		RegistHandle(new MailNewHandle());

		//删除
		RegistFactory(new MailDeleteAckFactory());
		RegistHandle(new MailDeleteHandle());
		//设置已读
		RegistFactory(new MailReadAckFactory());
		RegistHandle(new MailReadHandle());

		// Shop replies; item price and point purchase follow.
		RegistFactory(new ShopAckFactory());
		RegistHandle(new ShopHandle());

		//物品价格 
		RegistFactory(new ItemPriceAckFactory());
		RegistHandle(new ItemPriceHandle());

		RegistFactory(new BuyPointAckFactory());
		RegistHandle(new BuyPointHandle());

		//军团
		RegistFactory(new CreateLegionPktAckFactory());
		RegistHandle(new CreateLegionHandle());

		RegistFactory(new AckLegionGetLegionListFactory());
		RegistHandle(new AckLegionGetLegionListHandle());

		RegistFactory(new RequestJionLegionPktAckFactory());
		RegistHandle(new RequestJionLegionHandle());

		// Here the handle is registered before its factory, and the two mobilize cancellations
		// below use the same order.
		RegistHandle(new DeleteLegionRequestHandle());
		RegistFactory(new DeleteLeionRequestPktAckFactory());

		RegistFactory(new GetLegionMembersPktAckFactory());
		RegistHandle(new GetLegionMemberHandle());

		RegistFactory(new GetLegionInfoPktAckFactory());
		RegistHandle(new GetLegionInfoHandle());

		RegistFactory(new LegionNeedCreatePktAckFactory());
		RegistHandle(new LegionNeedCreateHandle());

		// Legion leader change, mobilize join, request list, member promotion and demotion,
		// removal, dissolution, cancel and notice change. Some names here are spelled Jion,
		// Hancle, Disslution and Habdle, so search with these spellings.
		RegistFactory(new ChangerLegionLeadPktAckFactory());
		RegistHandle(new ChangerLegionLeadPktAckHandle());

		RegistFactory(new JionLegionMobilizePktAckFactory());
		RegistHandle(new JionLegionMobilizeHandle());

		RegistHandle(new CancelLegionMobilizeHandle());
		RegistFactory(new CancelLegionMobilizePktAckFactory());

		RegistHandle(new CancelRequestMobilizeHandle());
		RegistFactory(new CancelRequestMobilizePktAckFactory());

		RegistFactory(new GetRequestListPktAckFactory());
		RegistHandle(new GetRequestListHandle());

		RegistFactory(new UpLegionMemberPosPktAckFactory());
		RegistHandle(new UpLegionMemberPosHandle());

		RegistFactory(new DownLegionMemberPosPktAckFactory());
		RegistHandle(new DownLegionMemberPosHancle());

		RegistFactory(new RemoveLegionMemberPktAckFactory());
		RegistHandle(new RemoveLegionMemberHandle());

		RegistFactory(new DisslutionLegionPktAckFactory());
		RegistHandle(new DissolutionLegionHandle());

		RegistFactory(new CancelLegionPktAckFactory());
		RegistHandle(new CancelLegionHandle());

		RegistFactory(new ChangeLegionNoticePktAckFactory());
		RegistHandle(new ChangeLegionNoticeHandle());

		// City battle, legion mobilize fetch, member mobilize and reading another player's info.
		RegistFactory(new CityBattlePktAckFactory());
		RegistHandle(new CityBattleHandle());

		RegistFactory(new GetLegionMobilizePktFactory());
		RegistHandle(new GetLegionMobilizeHandle());

		RegistFactory(new MobilizeLegionMemberPktAckFactory());
		RegistHandle(new MobilizeLegionMemberHabdle());

		RegistFactory(new ReadOtherPlayerInfoPktAckFactory());
		RegistHandle(new ReadOtherPlayInfoHandle());

		//等级排行榜
		RegistFactory(new AckLevelRankingInfoFactory());
		RegistHandle(new AckRankingLevelhandle());
		//战力排行榜
		RegistFactory(new AckWarRankingInfoFactory());
		RegistHandle(new AckRankingWarHandle());

		// Scrolling system notices, separate from the dialog-box notices registered next.
		RegistFactory(new SystemNoticeFactory());
		RegistHandle(new SystemNoticeHandle());
		//对话框
		RegistFactory(new SystemDlgNoticeFactory());
		RegistHandle(new SystemDlgNoticeHandle());

		// Game update version info reply.
		RegistFactory(new GameUpdateVersionInfoFactory());
		RegistHandle(new GameUpdateVersionInfoHandle());

		// Country war map replies cover the player's own and other countries' maps, entering one's
		// own or another city, the army list and other-country war.
		RegistFactory(new CountryWarMapInfoAckFactory());
		RegistHandle(new CountryWarMapInfoHandle());

		RegistFactory(new SelfCountryMapAckFactory());
		RegistHandle(new SelfCountryMapAckHandle());

		RegistFactory(new OtherCountryMapAckFactory());
		RegistHandle(new OtherCountryMapAckHandle());

		RegistFactory(new EnterSelfCitySPAckFactory());
		RegistHandle(new EnterSelfCitySPAckHandle());

		RegistFactory(new EnterOtherCitySPAckFactory());
		RegistHandle(new EnterOtherCitySPAckHandle());

		RegistFactory(new ArmyListAckFactory());
		RegistHandle(new ArmyListAckHandle());
		
		RegistFactory(new OtherCountryWarAckFactory());
		RegistHandle(new OtherCountryWarAckHandle());

		// PvE fight, PvP fight and PvP confirm replies.
		RegistFactory(new Pve_FightAckFactory());
		RegistHandle(new Pve_FightAckHandle());

		RegistFactory(new Pvp_FightAckFactory());
		RegistHandle(new Pvp_FightAckHandle());

		RegistFactory(new Pvp_ConfirmAckFactory());
		RegistHandle(new Pvp_ConfirmAckHandle());

		//侵略队伍列表
		RegistFactory(new InvadeListAckFactory());
		RegistHandle(new InvadeListAckHandle());

		// Invade army list, invade fight and leaving the invade list.
		RegistFactory(new InvadeArmyListAckFactory());
		RegistHandle(new InvadeArmyListAckHandle());

		RegistFactory(new InvadeFightAckFactory());
		RegistHandle(new InvadeFightAckHandle());

		RegistFactory(new LeaveInvadeListFactory());
		RegistHandle(new LeaveInvadeListHandle());

		// Tiger replies for enter, select army and start. These are the last registrations in the
		// constructor.
		RegistFactory(new TigerEnterAckFactory());
		RegistHandle(new TigerEnterAckHandle());

		RegistFactory(new TigerSelectArmyAckFactory());
		RegistHandle(new TigerSelectArmyAckHandle());

		RegistFactory(new TigerStartAckFactory());
		RegistHandle(new TigerStartAckHandle());
    }

    /// <summary>
    /// Logs the connect, then starts login on the inherited session with the name "Game".
    /// </summary>
    public override void OnConnect()
    {
        GameLog.Log("Game Server OnConnect");

		m_cSession.Login("Game");
    }

	/// <summary>
	/// Shows the message box only when the reason is not exactly "manual"; a "manual" reason passes
	/// with no box. string.Equals here is an ordinal, case-sensitive comparison, so "Manual" would
	/// still show the box. reason must not be null, because Equals is called on it and a null
	/// reference would throw.
	/// </summary>
	public override void OnDisconnect(string reason)
    {
        if (!reason.Equals("manual"))
        {
            // The box tells the player that the connection to the game server was lost. Its Yes
            // callback is GameManager's OnPressYesNo, not the method in this class.
            GUIMessage message = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage();
            message.ShowMessageYes("与游戏服务器的连接已断开！", new GUIMessage.OnPressYesNo(Game.Base.Singleton<GameManager>.GetInstance().OnPressYesNo));
        }
    }

    /// <summary>
    /// After login, the first request sent is for the role, through SendAgent's GetRole.
    /// </summary>
    public override void OnLogin()
    {
        GameLog.Log("Game Server OnLogin");
        
		Game.Base.Singleton<SendAgent>.GetInstance().GetRole();
    }

    /// <summary>
    /// Fetches entry 10 from ErrorMessageTableManager and shows its MessageText in a Yes box. The
    /// box's callback is this class's OnPressYesNo, so confirming it takes the player back to the
    /// login scene. The log line is written only after the box has been shown.
    /// </summary>
    public override void OnLoginError()
    {
		string errorMessage = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(10).MessageText;
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(errorMessage, new GUIMessage.OnPressYesNo(OnPressYesNo));
        GameLog.Log("OnLoginError");
    }

    public override void OnLoginout()
    {
     
    }

	/// <summary>
	/// Yes-callback for the login-error box. Neither isYes nor arg is read, so every press runs the
	/// same three steps. It hides every GUI window, disconnects the login connection through
	/// SendAgent, and then switches the scene manager to the login scene.
	/// </summary>
	public void OnPressYesNo(bool isYes, object arg)
	{
		// Hiding the GUI first means every window is closed before DisconnectLogin and ChangeLogin
		// run.
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().HidenAll();
		Game.Base.Singleton<SendAgent>.GetInstance().DisconnectLogin();

		Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
	}
}
