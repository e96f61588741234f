/*
 * Keeps one instance of each game screen and popup panel, and is the hub panels use to find one
 * another. Initialize builds the panels, passing each one this manager, and most panels are
 * initialized right after they are built. Update passes the per-frame tick to a fixed subset of
 * panels. HidenAll and HidenAllTips close whatever is open, and Destory tears panels down and then
 * asks Unity to unload unreferenced assets. Other code reaches panels through the typed getters or
 * by numeric ID through GetGUI. Fields stay null until Initialize has run, so it must come before
 * every other call.
 */
using UnityEngine;

/// <summary>
/// A plain class with no base type, so Unity does not drive it. Whoever owns it must call
/// Initialize once, then Update each frame, and Destory when tearing down. The same instance is
/// passed as the owner to every panel it builds, which is how panels reach their siblings through
/// the getters.
/// </summary>
public class GUIManager
{
    //My新GUI设计
    private GUILogo m_cGUILogo;
    /// <summary>
    /// Each panel field is assigned exactly once, in Initialize, and nothing in this class
    /// reassigns it. The getters and GetGUI therefore hand every caller the same shared instance,
    /// and any state one caller leaves on a panel is what the next caller sees.
    /// </summary>
    private GUILoginOrReg m_cGUILoginOrReg;
    private GUICreateAccount_NewPlayer m_cGUICreateAccount_NewPlayer;
    private GUIGetGift m_cGUIGetGift;
    private GUIGiftPacket m_cGUIGiftPacket;//My新兑换码功能
    private GUISystemNoticeList m_cGUISystemNoticeList;
    private GUIMonsterMapReset m_cGUIMonsterMapReset;
    /// <summary>
    /// This payment panel is ticked by Update. HidenAll calls its Hiden without first checking
    /// IsShow, so that Hiden must tolerate being called on a panel that is already hidden.
    /// </summary>
    private GUIPayment m_cGUIPayment;
    private GUIRechargeSelect m_cGUIRechargeSelect;//My服信专用-选择计费
    private GUIWiipayRechargeNum m_cGUIWiipayRechargeNum;//My服信专用-常规彩信短信超市充值
    private GUIActionMessage m_cGUIActionMessage;//My自动任务完成提示
    /// <summary>
    /// Update ticks this panel every frame, so it can carry work across frames. HidenAll does not
    /// close it, so it keeps running through a full hide of the interface.
    /// </summary>
    private GUILoadAssets m_cGUILoadAssets;
    private GUIRobMonsterSelectScene m_cGUIRobMonsterSelectScene;
    private GUIRobMonsterDeploy m_cGUIRobMonsterDeploy; 
    private GUIRobMonsterBattleSelect m_cGUIRobMonsterBattleSelect;
    private GUIRobMonsterBattle m_cGUIRobMonsterBattle;
    private GUIRobMonsterBattleResult m_cGUIRobMonsterBattleResult;
    private GUIRobMonsterBattleReward m_cGUIRobMonsterBattleReward;
    private GUIDaySign m_cGUIDaySign;
    private GUIVip m_cGUIVip;//My新摇钱树功能
    private GUIVIPPayment m_cGUIVIPPayment;

    //My新夺帅
    private GUIMMTMsgInfo m_cGUIMMTMsgInfo;  // 总体查看
    /// <summary>
    /// Of these five panels, Update ticks only the look-invade, invade-deploy and
    /// other-country-deploy ones. GetGUI maps GUI_PVE_MMT_MSGINFO to the info panel, and all five
    /// are built, hidden and destroyed as one block.
    /// </summary>
    private GUIMMTInvadeBattleDeploy m_cGUIMMTInvadeBattleDeploy;//夺帅
    private GUIMMTOtherCountryBattleDeploy m_cGUIMMTOtherCountryBattleDeploy;//My夺帅部署界面
    private GUIMMTCountryList m_cGUIMMTCountryList;
    private GUIMMTLookInvade m_cGUIMMTLookInvade;

    //My新分享
    private GUISMSShare m_cGUISMSShare;
    private GUISMSShareProgress m_cGUISMSShareProgress;

    //My新深渊
    private GUIAbyssList m_cGUIAbyssList;
    /// <summary>
    /// Its type lacks the GUI prefix, but it is handled like the other panels: constructed with
    /// this manager, initialized, ticked, hidden through IsShow and Hiden, and destroyed. It is
    /// reached through GetAbyssBattleDeploy.
    /// </summary>
    private AbyssBattleDeploy m_cAbyssBattleDeploy;
    private GUIAbyssBattleSceneDeploy m_cGUIAbyssBattleSceneDeploy;
    private GUIAbyssMap m_cGUIAbyssMap;
    private GUIAbyssMonsterBattle m_cGUIAbyssMonsterBattle;
    private GUIAbyssMonsterBattleResult m_cGUIAbyssMonsterBattleResult;
    private GUIAbyssMonsterBattleReward m_cGUIAbyssMonsterBattleReward;
    private GUIAbyssBattleFail m_cGUIAbyssBattleFail;
    private GUIAbyssMonsterRule m_cGUIAbyssMonsterRule;
    private GUIAbyssHelp m_cGUIAbyssHelp;
    private GUIAutoAttack m_cGUIAutoAttack;

    private GUIQuitAutoAttack m_cGUIQuitAutoAttack;
    //my新竞技
    private GUIPeak m_cGUIPeak;
    private GUIPeakInfo m_cGUIPeakInfo;
    private GUIPeakBattleDeploy m_cGUIPeakBattleDeploy;
    private GUIPeakBattle m_cGUIPeakBattle;
    private GUIPeakBattleResult m_cGUIPeakBattleResult;

    //My新GUI设计
    private GUICreateRoleTwo m_cGUICreateRoleTwo;
    /// <summary>
    /// HidenAll hides this panel unconditionally. The second role-creation panel above is the one
    /// of the pair that gets per-frame ticks from Update.
    /// </summary>
    private GUICreateRoleOne m_cGUICreateRoleOne;
    private GUITrainHero m_cGUITrainHero;
    private GUIActiveQuest m_cGUIActiveQuest;//My活动通知用
    //My绑定，可用，锻造，装备，特殊
    private GUIBundleTip m_cGUIBoundTip;
	private GUIUseAbleTip m_cGUIUseAbleTip;
    private GUIComposeTip m_cGUIComposeTip;
    private GUIEquipTip m_cGUIEquipTip;
    private GUISpecialTip m_cGUISpecialTip;
    //My活动通知界面原型
    private GUITigerEntry m_cTigerEnter;
    private GUITiger m_cTiger;
    private GUICityHeroInfo m_cGUICityHeroInfo;
    private GUISneakAttackFieldReward m_cGUISneakAttackFieldReward;
    private GUIHeroLevelUpMessage m_cGUIHeroLevelUpMessage;
    private GUIMonsterCompleteReward m_cMonsterCompleteReward;
    /// <summary>
    /// Update ticks this loading panel every frame. HidenAll does not include it, so a loading
    /// display survives a full hide.
    /// </summary>
    private GUILoading m_cLoading;
    private GUISneakBattleLook m_cGUISneakBattleLook;
    private GUISneakBattleLookResult m_cGUISneakBattleLookResult;
    /// <summary>
    /// GetGUI exposes only the build-info variant on the next line, under GUI_APPOINT_HERO_MANAGER.
    /// This field-list variant is reached only through its getter.
    /// </summary>
    private GUIAppointHeroFieldManagerInFieldList m_cGUIAppointHeroFieldManagerInFieldList;
    private GUIAppointHeroFieldManagerInBuildInfo m_cGUIAppointHeroFieldManagerInBuildInfo;
    private GUIBuildChangeAppoint m_cGUIBuildChangeAppoint;
    private GUIBuildAddSpeed m_cGUIBuildAddSpeed;
    private GUIArmyDetailChangeArmyNum m_cGUIArmyDetailChangeArmyNum;
    //my新物品升级界面
    private GUIItemExtend m_cGUIItemExtend;
    private GUIItemAutoLevelUp m_cGUIItemAutoLevelUp;
    private GUIItemLevelUpEnter m_cGUIItemLevelUpEnter;
    private GUIItemLevelUp m_cGUIItemLevelUp;

    private GUIMonsterReward m_cGUIMonsterReward;
    private GUISneakRevengeBattleDeploy m_cGUISneakRevengeBattleDeploy;
    private GUISneakDefenceArmyDeploy m_cGUISneakDefenceArmyDeploy;
    private GUIMissionRemind m_cGUIMissionRemind;
    private GUIRanking m_cGUIRanking;
    private GUIItemCompose m_cGUIItemCompose;
    private GUIGuide m_cGUIGuide;

    //欢迎界面;新手动画
    private GUIStartNewGame m_cGUIStartNewGame;
    /// <summary>
    /// GetGUIWord returns this field. It is built, initialized and destroyed, but Update does not
    /// tick it and HidenAll does not close it.
    /// </summary>
    private GUIWorld m_cGUIWorld;
    private GUISneakAttackField m_cGUISneakAttackField;
    private GUICountryEvents m_cGUICountryEvents;
    private GUICountry m_cCountry;
    private GUILogin m_cGUILogin;
    private GUISafeLogin m_cGUISafeLogin;
    private GUIAccountSafePanel m_cGUIAccountSafePanel;
    private GUISetSafeInfo m_cGUISetSafeInfo;
    /// <summary>
    /// The two get-back steps are reached through GetGUIGetBackStep1 and GetGUIGetBackStep2.
    /// ResetPassword below is reached through GetGUIResetLoginPassword.
    /// </summary>
    private GUIGetBackStep1 m_cGUIGetBackPassStep1;
    private GUIGetBackStep2 m_cGUIGetBackPassStep2;
    private ResetPassword m_cResetPassword;
    private GUILoginBackGround m_cLoginBack;
    private GUINotification m_cGUINotification;
    private GUIBag m_cGUIBag;
    private GUITask m_cGUITask;
    private GUITaskRewardInfo m_cGUITaskRewardInfo;
    private GUIChat m_cGUIChat;
    private GUIMinChat m_cGUIMinChat;
    private GUIMenuChat m_cGUIMenuChat;
    private GUIMail m_cGUIMail;
    private GUIEffect m_cGUIEffect;
    private GUIReadPlayerInfo m_cReadPlayerInfo;     // 读取玩家信息。
    /// <summary>
    /// This GUIJoinLegionLists instance is returned by GetGUILegionLists. HidenAll closes it next
    /// to the legion and create-legion panels.
    /// </summary>
    private GUIJoinLegionLists m_cGUIGuildList;
    private GUILegion m_cGUILegion;
    private GUICreateLegion m_cGUICreateGuild;
    private GUILegionMobilize m_cGUILegionMobilize;
    private GUIShopBuy m_cGUIShopBuy;
    private GUIShop m_cGUIShop;
    private GUIBuddy m_cGUIBuddy;
    private GUIFunction m_cGUIFunction;
    private GUIMainMenu m_cGUIMainMenu;
    private GUIRoleInfo m_cGUIRoleInfo;
    private GUISearchHero m_cGUISearcHero;

    private GUIAreaMap m_cGUIAreaMap;
    private GUIFiefMap m_cGUIFiefMap;
    private GUICitySelect m_cCitySelect;
    /// <summary>
    /// The field name says Fief but its type is GUIFieldList. GetGUIFieldList returns it, and
    /// HidenAll closes it when shown.
    /// </summary>
    private GUIFieldList m_cGUIFiefListPanel;
    private GUICityInfo m_cGUICityInfo;
    private GUITrainSoldier m_cGUITrainSoldier;
    private GUIMonsterArmyList m_cGUIMonsterArmyList;
    private GUIMonsterList m_cGUIMonsterList;
    /// <summary>
    /// Typed GUIMonsterMap and returned by GetGUIMonsterMap. Update ticks it near the end of the
    /// frame, after the role-armies panel.
    /// </summary>
    private GUIMonsterMap m_cGUIMonster;
    private GUIFieldMonsterBattle m_cGUIFieldMonsterBattle;
    private GUIFieldMonsterBattleResult m_cGUIFieldMonsterBattleResult;
    private GUICityBattle m_cCityBattle;
    //My威慑
    private GUIThreatenHeroBattleDeploy m_cGUIThreatenHeroBattleDeploy;
    private GUIThreatenHeroBattle m_cGUIThreatenHeroBattle;
    private GUIThreatenHeroBattleResult m_cGUIThreatenHeroBattleResult;
    //My擂台战
    private GUIRankingBattleDeploy m_cGUIRankingBattleDeploy;
    private GUIMMTBattleDeploy m_cGUIMMTBattleDeploy;
    private GUIRankingBattle m_cGUIRankingBattle;
    private GUIRankingBattleResult m_cGUIRankingBattleResult;
    //My突袭
    private GUISneakBattleDeploy m_cGUISneakBattleDeploy;
    private GUISneakBattle m_cGUISneakBattle;
    //My复仇
    private GUIRevengeBattle m_cGUIRevengeBattle;
    private GUIRevengeBattleResult m_cGUIRevengeBattleResult;
    private GUISneakBattleResult m_cGUISneakBattleResult;
    private GUIBattleResult m_cBattleResult;
    private GUICityBattleArmyInfo m_cCityBattleArmyInfo;
    private GUIBuildAppointPanel m_cGUIBuildAppointPanel;
    private GUIAppointHeroSearch m_cGUIAppointHeroSearch;//My任命英雄搜索
    private GUICreateBuildPanel m_cGUICreateBuildPanel;
    private GUIBuildInfoPanel m_cGUIBuildInfoPanel;
    /// <summary>
    /// GetGUI also reads this panel's m_cGUICreateArmy child, and that child's
    /// m_cGUICreateArmyChangeArmyNum, at call time. The answer for those IDs therefore depends on
    /// whether this panel currently holds a create-army child.
    /// </summary>
    private GUIRoleArmysInfo m_c_RoleArmysInfo;
    private GUICreateRole m_c_CreateRole;
    private GUIMessage m_cGUIMessage;
    private GUIRoleHerosInfo m_c_RoleHeroInfo;
    private GUIAppointHeroCreateBuilding m_cGUIAppointHeroCreateBuilding;
    private GUIAppointHeroChangeUpgradeHero m_cGUIAppointHeroChangeUpgradeHero;
    private GUIArmyDetail m_cArmyDetail;
    private GUIHelp m_cHelp;
    private GUIGlobalHelp m_cGlobalHelp;
    
    private GUILevelRank m_clevelRank;// 排行榜
    private GUIBug m_cBug;
    private GUISystemText m_cSystemText;
    private GUIBoxSysNotice m_cSystemBoxNotice;
    /// <summary>
    /// The type name has no GUI prefix. GetGUIChatTargetSet returns it, and HidenAll closes it when
    /// shown.
    /// </summary>
    private ChatTargetSet m_cGUIChatTarSet;
    private GUILeaveCountry m_cGUILeaveCountry;

    private GUISound m_cSound;
    /// <summary>
    /// GetGUI reaches through this panel to its CGUICityList and CGUISPList members, so those two
    /// IDs resolve to whatever the main panel holds when GetGUI is called.
    /// </summary>
    private GUIMMTMain m_cMMTMain;
    private GUIMMTBattle m_cMMTBattle;
    private GUIMMTBattleResult m_cMMTBatRes;
    private GUIMMTReward m_cMMTReward;
    private GUIMMTCompleteReward m_cMMTCompleteReward;
    /// <summary>
    /// Builds nothing. Every panel field stays null until Initialize runs, and a getter called
    /// before then returns null.
    /// </summary>
    public GUIManager()
    {

    }

    /// <summary>
    /// Creates every panel with this manager as its owner and, for most panels, calls Initialize
    /// immediately. A panel whose own Initialize reached a sibling through a getter would get null
    /// for any sibling built later in this method, so keep the relative order when adding panels.
    /// Calling this twice replaces every panel object without destroying the earlier ones.
    /// </summary>
    public void Initialize()
    {
        //My新竞技
        m_cGUIPeakBattleResult = new GUIPeakBattleResult(this);
        m_cGUIPeakBattleResult.Initialize();
        m_cGUIPeakBattle = new GUIPeakBattle(this);
        m_cGUIPeakBattle.Initialize();
        m_cGUIPeakBattleDeploy = new GUIPeakBattleDeploy(this);
        m_cGUIPeakBattleDeploy.Initialize();
        m_cGUIPeakInfo = new GUIPeakInfo(this);
        m_cGUIPeakInfo.Initialize();
        m_cGUIPeak = new GUIPeak(this);
        m_cGUIPeak.Initialize();

        //My活动通知界面
        m_cTigerEnter = new GUITigerEntry(this);
        m_cTiger = new GUITiger(this);

		//My绑定，可用，锻造，装备，特殊
		m_cGUISpecialTip=new GUISpecialTip(this);
		m_cGUISpecialTip.Initialize();

        //My深渊
        m_cGUIAbyssMonsterRule = new GUIAbyssMonsterRule(this);
        m_cGUIAbyssMonsterRule.Initialize();
        m_cGUIAbyssBattleFail = new GUIAbyssBattleFail(this);
        m_cGUIAbyssBattleFail.Initialize();
        m_cGUIAbyssMonsterBattleReward = new GUIAbyssMonsterBattleReward(this);
        m_cGUIAbyssMonsterBattleReward.Initialize();
        m_cGUIAbyssMonsterBattleResult = new GUIAbyssMonsterBattleResult(this);
        m_cGUIAbyssMonsterBattleResult.Initialize();
        m_cGUIAbyssMonsterBattle = new GUIAbyssMonsterBattle(this);
        m_cGUIAbyssMonsterBattle.Initialize();
        m_cGUIAbyssBattleSceneDeploy = new GUIAbyssBattleSceneDeploy(this);
        m_cGUIAbyssBattleSceneDeploy.Initialize();
        m_cGUIAbyssMap = new GUIAbyssMap(this);
        m_cGUIAbyssMap.Initialize();
        m_cGUIAbyssList = new GUIAbyssList(this);
        m_cGUIAbyssList.Initialize();
        m_cAbyssBattleDeploy = new AbyssBattleDeploy(this);
        m_cAbyssBattleDeploy.Initialize();
        m_cGUIAbyssHelp = new GUIAbyssHelp(this);
        m_cGUIAbyssHelp.Initialize();
        m_cGUIAutoAttack = new GUIAutoAttack(this);
        m_cGUIAutoAttack.Initialize();

        m_cGUIQuitAutoAttack = new GUIQuitAutoAttack(this);
        m_cGUIQuitAutoAttack.Initialize();

        //My分享
        m_cGUISMSShareProgress = new GUISMSShareProgress(this);
        m_cGUISMSShareProgress.Initialize();
        m_cGUISMSShare = new GUISMSShare(this);
        m_cGUISMSShare.Initialize();

        //My绑定，可用，锻造，装备，特殊
		m_cGUIBoundTip=new GUIBundleTip(this);
		m_cGUIBoundTip.Initialize();
		m_cGUIUseAbleTip=new GUIUseAbleTip(this);
		m_cGUIUseAbleTip.Initialize();
        m_cGUIComposeTip = new GUIComposeTip(this);
        m_cGUIComposeTip.Initialize();
        m_cGUIEquipTip = new GUIEquipTip(this);
        m_cGUIEquipTip.Initialize();
	
        //My夺帅----------------
        m_cGUIMMTLookInvade = new GUIMMTLookInvade(this);
        m_cGUIMMTLookInvade.Initialize();
        m_cGUIMMTCountryList = new GUIMMTCountryList(this);
        m_cGUIMMTCountryList.Initialize();
        m_cGUIMMTOtherCountryBattleDeploy = new GUIMMTOtherCountryBattleDeploy(this);
        m_cGUIMMTOtherCountryBattleDeploy.Initialize();
        m_cGUIMMTInvadeBattleDeploy = new GUIMMTInvadeBattleDeploy(this);
        m_cGUIMMTInvadeBattleDeploy.Initialize();
        m_cGUIMMTMsgInfo = new GUIMMTMsgInfo(this);
        m_cGUIMMTMsgInfo.Initialize();
		
        m_cGUIVIPPayment=new GUIVIPPayment(this);
        m_cGUIVIPPayment.Initialize();

        m_cGUIRobMonsterBattleReward = new GUIRobMonsterBattleReward(this);
        m_cGUIRobMonsterBattleReward.Initialize();
        m_cGUIVip = new GUIVip(this);
        m_cGUIVip.Initialize();
        m_cGUICreateRoleTwo = new GUICreateRoleTwo(this);
        m_cGUICreateRoleTwo.Initialize();
        m_cGUICreateRoleOne = new GUICreateRoleOne(this);
        m_cGUICreateRoleOne.Initialize();
        m_cGUIDaySign = new GUIDaySign(this);
        m_cGUIDaySign.Initialize();

        m_cGUIRobMonsterBattleResult = new GUIRobMonsterBattleResult(this);
        m_cGUIRobMonsterBattleResult.Initialize();
        m_cGUIRobMonsterBattle = new GUIRobMonsterBattle(this);
        m_cGUIRobMonsterBattle.Initialize();
        m_cGUIRobMonsterBattleSelect = new GUIRobMonsterBattleSelect(this);
        m_cGUIRobMonsterBattleSelect.Initialize();
        m_cGUIRobMonsterDeploy = new GUIRobMonsterDeploy(this);
        m_cGUIRobMonsterDeploy.Initialize();
        m_cGUIRobMonsterSelectScene = new GUIRobMonsterSelectScene(this);
        m_cGUIRobMonsterSelectScene.Initialize();
        m_cGUITrainHero = new GUITrainHero(this);
        m_cGUITrainHero.Initialize();
        m_cGUIActiveQuest = new GUIActiveQuest(this);
        m_cGUIActiveQuest.Initialize();
        m_cMMTMain = new GUIMMTMain(this);
        m_cMMTMain.Initialize();
        m_cMMTBatRes = new GUIMMTBattleResult(this);
        m_cMMTBatRes.Initialize();
        m_cMMTBattle = new GUIMMTBattle(this);
        m_cMMTBattle.Initialize();
        m_cMMTReward = new GUIMMTReward(this);
        m_cMMTReward.Initialize();
        m_cMMTCompleteReward = new GUIMMTCompleteReward(this);
        m_cMMTCompleteReward.Initialize();
        m_cSound = new GUISound(this);
        m_cSound.Initialize();
		
        // Created after the sound panel and before the action-message and payment panels. Update
        // ticks it each frame from then on.
        m_cGUILoadAssets = new GUILoadAssets(this);
        m_cGUILoadAssets.Initialize();
		
        m_cGUIActionMessage = new GUIActionMessage(this);
        m_cGUIActionMessage.Initialize();
		
        m_cGUIWiipayRechargeNum=new GUIWiipayRechargeNum(this);
        m_cGUIWiipayRechargeNum.Initialize();
        
        m_cGUIRechargeSelect=new GUIRechargeSelect(this);
        m_cGUIRechargeSelect.Initialize();
        
        m_cGUIPayment=new GUIPayment(this);
        m_cGUIPayment.Initialize();
        
        m_cGUICityHeroInfo = new GUICityHeroInfo(this);
        m_cGUICityHeroInfo.Initialize();
        //My新登录界面的建立
        m_cGUILoginOrReg = new GUILoginOrReg(this);
        m_cGUILoginOrReg.Initialize();
        m_cGUISafeLogin = new GUISafeLogin(this);
        m_cGUISafeLogin.Initialize();
        m_cGUIAccountSafePanel = new GUIAccountSafePanel(this);
        m_cGUIAccountSafePanel.Initialize();
        m_cGUISetSafeInfo = new GUISetSafeInfo(this);
        m_cGUISetSafeInfo.Initialize();
        //找回密码界面
        m_cGUIGetBackPassStep1 = new GUIGetBackStep1(this);
        m_cGUIGetBackPassStep1.Initialize();
        m_cGUIGetBackPassStep2 = new GUIGetBackStep2(this);
        m_cGUIGetBackPassStep2.Initialize();
        //安全设置密码，重置密码

        m_cResetPassword = new ResetPassword(this);
        m_cResetPassword.Initialize();
    
        // The logo panel is ticked in Update and is among the last panels HidenAll closes.
        m_cGUILogo = new GUILogo(this);
        m_cGUILogo.Initialize();
        //My GUI设计 
        m_cGUIChatTarSet = new ChatTargetSet(this);
        m_cGUIChatTarSet.Initialize();
        m_cGUIMonsterMapReset = new GUIMonsterMapReset(this);
        m_cGUIMonsterMapReset.Initialize();
        m_cGUISystemNoticeList = new GUISystemNoticeList(this);
        m_cGUISystemNoticeList.Initialize();
        m_cGUIGetGift = new GUIGetGift(this);
        m_cGUIGetGift.Initialize();
        m_cGUIGiftPacket = new GUIGiftPacket(this);
        m_cGUIGiftPacket.Initialize();
        m_cGUICreateAccount_NewPlayer = new GUICreateAccount_NewPlayer(this);
        m_cGUICreateAccount_NewPlayer.Initialize();
        
        m_cGUISneakAttackFieldReward = new GUISneakAttackFieldReward(this);
        m_cGUISneakAttackFieldReward.Initialize();

        m_cGUIHeroLevelUpMessage = new GUIHeroLevelUpMessage(this);
        m_cGUIHeroLevelUpMessage.Initialize();

        m_cMonsterCompleteReward = new GUIMonsterCompleteReward(this);
        m_cMonsterCompleteReward.Initialize();

        m_cLoading = new GUILoading(this);
        m_cLoading.Initialize();

        m_cGUISneakBattleLookResult = new GUISneakBattleLookResult(this);
        m_cGUISneakBattleLookResult.Initialize();

        m_cGUIThreatenHeroBattleResult = new GUIThreatenHeroBattleResult(this);
        m_cGUIThreatenHeroBattleResult.Initialize();

        m_cGUIRevengeBattleResult = new GUIRevengeBattleResult(this);
        m_cGUIRevengeBattleResult.Initialize();
        
        m_cGUIRevengeBattle = new GUIRevengeBattle(this);
        m_cGUIRevengeBattle.Initialize();

        m_cGUIAppointHeroFieldManagerInFieldList = new GUIAppointHeroFieldManagerInFieldList(this);
        m_cGUIAppointHeroFieldManagerInFieldList.Initialize();

        m_cGUIAppointHeroFieldManagerInBuildInfo = new GUIAppointHeroFieldManagerInBuildInfo(this);
        m_cGUIAppointHeroFieldManagerInBuildInfo.Initialize();

        m_cGUIAppointHeroChangeUpgradeHero = new GUIAppointHeroChangeUpgradeHero(this);
        m_cGUIAppointHeroChangeUpgradeHero.Initialize();

        m_cGUIBuildChangeAppoint = new GUIBuildChangeAppoint(this);
        m_cGUIBuildChangeAppoint.Initialize();

        m_cGUIBuildAddSpeed = new GUIBuildAddSpeed(this);
        m_cGUIBuildAddSpeed.Initialize();

        // This result panel is reached only through GetBattleResult. Update, HidenAll and Destory
        // do not touch it.
        m_cBattleResult = new GUIBattleResult(this);
        m_cBattleResult.Initialize();

        m_cGUIArmyDetailChangeArmyNum = new GUIArmyDetailChangeArmyNum(this);
        m_cGUIArmyDetailChangeArmyNum.Initialize();

        m_cGUIAppointHeroSearch = new GUIAppointHeroSearch(this);
        m_cGUIAppointHeroSearch.Initialize();

        m_cGUIItemExtend= new GUIItemExtend(this);
        m_cGUIItemExtend.Initialize();

        m_cGUIItemAutoLevelUp = new GUIItemAutoLevelUp(this);
        m_cGUIItemAutoLevelUp.Initialize();
		
		m_cGUIItemLevelUpEnter = new GUIItemLevelUpEnter(this);
		m_cGUIItemLevelUpEnter.Initialize();

        m_cGUIItemLevelUp = new GUIItemLevelUp(this);
        m_cGUIItemLevelUp.Initialize();

        m_cGUIMonsterReward = new GUIMonsterReward(this);
        m_cGUIMonsterReward.Initialize();
        
        m_cGUISneakRevengeBattleDeploy = new GUISneakRevengeBattleDeploy(this);
        m_cGUISneakRevengeBattleDeploy.Initialize();

        m_cGUISneakDefenceArmyDeploy = new GUISneakDefenceArmyDeploy(this);
        m_cGUISneakDefenceArmyDeploy.Initialize();

        m_cGUISneakBattleResult = new GUISneakBattleResult(this);
        m_cGUISneakBattleResult.Initialize();

        m_cGUIRankingBattleResult = new GUIRankingBattleResult(this);
        m_cGUIRankingBattleResult.Initialize();

        m_cGUIMMTBattleDeploy = new GUIMMTBattleDeploy(this);
        m_cGUIMMTBattleDeploy.Initialize();

        m_cGUIMonsterArmyList = new GUIMonsterArmyList(this);
        m_cGUIMonsterArmyList.Initialize();

        m_cGUIMonsterList = new GUIMonsterList(this);
        m_cGUIMonsterList.Initialize();

        m_cGUIMonster = new GUIMonsterMap(this);
        m_cGUIMonster.Initialize();

        m_cGUIFieldMonsterBattleResult = new GUIFieldMonsterBattleResult(this);
        m_cGUIFieldMonsterBattleResult.Initialize();

        m_cGUIRankingBattleDeploy = new GUIRankingBattleDeploy(this);
        m_cGUIRankingBattleDeploy.Initialize();

        m_cGUISneakBattleDeploy = new GUISneakBattleDeploy(this);
        m_cGUISneakBattleDeploy.Initialize();

        m_cGUIThreatenHeroBattleDeploy = new GUIThreatenHeroBattleDeploy(this);
        m_cGUIThreatenHeroBattleDeploy.Initialize();

        m_cGUIThreatenHeroBattle = new GUIThreatenHeroBattle(this);
        m_cGUIThreatenHeroBattle.Initialize();

        m_cGUIRankingBattle = new GUIRankingBattle(this);
        m_cGUIRankingBattle.Initialize();

        m_cGUIFieldMonsterBattle = new GUIFieldMonsterBattle(this);
        m_cGUIFieldMonsterBattle.Initialize();

        m_cGUISneakBattle = new GUISneakBattle(this);
        m_cGUISneakBattle.Initialize();

        m_cGUIMissionRemind = new GUIMissionRemind(this);
        m_cGUIMissionRemind.Initialize();

        m_cGUIRanking = new GUIRanking(this);
        m_cGUIRanking.Initialize();

        m_cGUIItemCompose = new GUIItemCompose(this);
        m_cGUIItemCompose.Initialize();

        m_cGUIGuide = new GUIGuide(this);
        m_cGUIGuide.Initialize();

        // Ticked every frame by Update and reached through GetReadPlayerInfo. HidenAll does not
        // close it.
        m_cReadPlayerInfo = new GUIReadPlayerInfo(this);
        m_cReadPlayerInfo.Initialize();

        m_cGUIEffect = new GUIEffect(this);
        m_cGUIEffect.Initialize();

        m_cGUIStartNewGame = new GUIStartNewGame(this);
        m_cGUIStartNewGame.Initialize();

        // The world panel is built and initialized here. GetGUIWord is the only way other code
        // reaches it.
        m_cGUIWorld = new GUIWorld(this);
        m_cGUIWorld.Initialize();

        m_cGUISneakAttackField = new GUISneakAttackField(this);
        m_cGUISneakAttackField.Initialize();

        m_cGUICountryEvents = new GUICountryEvents(this);
        m_cGUICountryEvents.Initialize();

        m_cCountry = new GUICountry(this);
        m_cCountry.Initialize();

        m_cLoginBack = new GUILoginBackGround(this);
        m_cLoginBack.Initialize();

        m_cCityBattle = new GUICityBattle(this);
        m_cCityBattle.Initialize();

        m_cGUILegionMobilize = new GUILegionMobilize(this);
        m_cGUILegionMobilize.Initialize();

        m_cCityBattleArmyInfo = new GUICityBattleArmyInfo(this);
        m_cCityBattleArmyInfo.Initialize();

        m_cCitySelect = new GUICitySelect(this);
        m_cCitySelect.Initialize();

        m_cGUICreateGuild = new GUICreateLegion(this);
        m_cGUICreateGuild.Initialize();

        m_cGUILegion = new GUILegion(this);
        m_cGUILegion.Initialize();

        m_cGUIGuildList = new GUIJoinLegionLists(this);
        m_cGUIGuildList.Initialize();

        m_cGUIShopBuy = new GUIShopBuy(this);
        m_cGUIShopBuy.Initialize();

        m_cGUIShop = new GUIShop(this);
        m_cGUIShop.Initialize();

        // The small chat panel is destroyed by Destory and returned by GetGUIMinChat. Update does
        // not tick it and HidenAll does not close it.
        m_cGUIMinChat = new GUIMinChat(this);
        m_cGUIMinChat.Initialize();

        m_cGUIMenuChat = new GUIMenuChat(this);
        m_cGUIMenuChat.Initialize();

        m_cGUIMail = new GUIMail(this);
        m_cGUIMail.Initialize();

        m_cGUIAppointHeroCreateBuilding = new GUIAppointHeroCreateBuilding(this);
        m_cGUIAppointHeroCreateBuilding.Initialize();

        m_cGUISearcHero = new GUISearchHero(this);
        m_cGUISearcHero.Initialize();

        m_cGUIRoleInfo = new GUIRoleInfo(this);
        m_cGUIRoleInfo.Initialize();

        // GetGUI returns this instance for GUI_MENU_BTN. HidenAll leaves it open, so the main menu
        // remains after a full hide.
        m_cGUIMainMenu = new GUIMainMenu(this);
        m_cGUIMainMenu.Initialize();

        m_cGUIFunction = new GUIFunction(this);
        m_cGUIFunction.Initialize();

        m_cGUIBuddy = new GUIBuddy(this);
        m_cGUIBuddy.Initialize();

        m_c_RoleHeroInfo = new GUIRoleHerosInfo(this);
        m_c_RoleHeroInfo.Initialize();

        m_cGUILogin = new GUILogin(this);
        m_cGUILogin.Initialize();

        m_cGUIBag = new GUIBag(this);
        m_cGUIBag.Initialize();

        m_cGUINotification = new GUINotification(this);
        m_cGUINotification.Initialize();

        m_cGUITask = new GUITask(this);
        m_cGUITask.Initialize();

        m_cGUITaskRewardInfo = new GUITaskRewardInfo(this);
        m_cGUITaskRewardInfo.Initialize();

        m_cGUIChat = new GUIChat(this);
        m_cGUIChat.Initialize();

        m_c_RoleArmysInfo = new GUIRoleArmysInfo(this);
        m_c_RoleArmysInfo.Initialize();

        m_c_CreateRole = new GUICreateRole(this);
        m_c_CreateRole.Initialize();

        // GetGUI returns this message panel for GUI_MESSAGE_YES, and GetMessage returns the same
        // object.
        m_cGUIMessage = new GUIMessage(this);
        m_cGUIMessage.Initialize();

        m_cGUIAreaMap = new GUIAreaMap(this);
        m_cGUIAreaMap.Initialize();

        m_cGUIFiefMap = new GUIFiefMap(this);
        m_cGUIFiefMap.Initialize();

        m_cGUIFiefListPanel = new GUIFieldList(this);
        m_cGUIFiefListPanel.Initialize();

        m_cGUICityInfo = new GUICityInfo(this);
        m_cGUICityInfo.Initialize();

        m_cGUITrainSoldier = new GUITrainSoldier(this);
        m_cGUITrainSoldier.Initialize();

        m_cGUIBuildAppointPanel = new GUIBuildAppointPanel(this);
        m_cGUIBuildAppointPanel.Initialize();

        m_cGUICreateBuildPanel = new GUICreateBuildPanel(this);
        m_cGUICreateBuildPanel.Initialize();

        m_cGUIBuildInfoPanel = new GUIBuildInfoPanel(this);
        m_cGUIBuildInfoPanel.Initialize();

        m_cArmyDetail = new GUIArmyDetail(this);
        m_cArmyDetail.Initialize();

        m_cHelp = new GUIHelp(this);
        m_cHelp.Initialize();

        m_cGlobalHelp = new GUIGlobalHelp(this);
        m_cGlobalHelp.Initialize();

        m_cGUISneakBattleLook = new GUISneakBattleLook(this);
        m_cGUISneakBattleLook.Initialize();

        m_clevelRank = new GUILevelRank(this);// 排行榜
        m_clevelRank.Initialize();

        m_cBug = new GUIBug(this);
        m_cBug.Initialize();

        m_cSystemText = new GUISystemText(this);
        m_cSystemText.Initialize();

        m_cSystemBoxNotice = new GUIBoxSysNotice(this);
        m_cSystemBoxNotice.Initialize();

        // The leave-country panel is created last. HidenAll hides it without checking IsShow.
        m_cGUILeaveCountry = new GUILeaveCountry(this);
        m_cGUILeaveCountry.Initialize();
    }

    /// <summary>
    /// Forwards one tick to each listed panel in a fixed order, whether or not that panel is shown.
    /// Any skipping of work while hidden is up to the panel's own Update. An exception from one
    /// panel, such as a NullReferenceException when Initialize has not run, stops the remaining
    /// panels from being ticked that frame. A new panel that needs per-frame work must be added to
    /// this list.
    /// </summary>
    public bool Update()
    {
        //My新竞技
        m_cGUIPeakBattle.Update();
        m_cGUIPeakBattleDeploy.Update();
        m_cGUIPeakInfo.Update();
        m_cGUIPeak.Update();

        //My活动通知界面
        m_cTiger.Update();

		//My绑定，可用，锻造，装备，特殊
		m_cGUISpecialTip.Update();

        //My深渊
        m_cGUIAbyssMonsterBattleResult.Update();
        m_cGUIAbyssMonsterBattle.Update();

        m_cGUIAbyssMap.Update();

        //My 夺帅-例会
        m_cGUIMMTLookInvade.Update();

        //My分享
        m_cGUISMSShareProgress.Update();

        m_cGUIVIPPayment.Update();

        m_cGUIRobMonsterBattleReward.Update();

        m_cGUICreateRoleTwo.Update();
        m_cMMTMain.Update();

        m_cGUITrainHero.Update();

        m_cGUIRobMonsterBattleResult.Update();
        m_cGUIRobMonsterBattle.Update();
        m_cGUIRobMonsterBattleSelect.Update();
        m_cMMTBattle.Update();
        m_cGUIRobMonsterDeploy.Update();
        m_cGUIMMTInvadeBattleDeploy.Update();
        m_cGUIMMTOtherCountryBattleDeploy.Update();
        m_cGUIMMTBattleDeploy.Update();
        m_cAbyssBattleDeploy.Update();
        m_cGUIAbyssBattleSceneDeploy.Update();
        m_cGUIRobMonsterSelectScene.Update();

        m_cGUIQuitAutoAttack.Update();

        // Loading, action-message and city-info panels follow here, then the payment and login
        // panels, before the notice panels.
        m_cGUILoadAssets.Update();

        m_cGUIActionMessage.Update();

        m_cGUICityInfo.Update();

        m_cGUIPayment.Update();
        m_cGUILoginOrReg.Update();
        m_cGUILogo.Update();
        //My系统公告
        m_cGUISystemNoticeList.Update();
        m_cSystemBoxNotice.Update();
        m_cSystemText.Update();
        m_cGUIMonsterList.Update();
        m_cGUIMonsterArmyList.Update();
        m_cGUIItemCompose.Update();
        m_cGUISneakAttackField.Update();
        m_cGUISneakAttackFieldReward.Update();

        m_cGUISneakDefenceArmyDeploy.Update();
        // The loading panel is ticked after the sneak-defence deploy panel and before the hero
        // level-up message.
        m_cLoading.Update();
        m_cGUIHeroLevelUpMessage.Update();

        m_cGUISneakBattleLook.Update();
        m_cGUIRevengeBattle.Update();

        m_cGUIAppointHeroFieldManagerInFieldList.Update();
        m_cGUIAppointHeroFieldManagerInBuildInfo.Update();
        m_cGUIAppointHeroChangeUpgradeHero.Update();
        m_cGUIBuildChangeAppoint.Update();

        m_cGUIAppointHeroSearch.Update();

        m_cGUIItemExtend.Update();
        m_cGUIItemLevelUp.Update();

        m_cGUIMonsterReward.Update();

        m_cGUIRankingBattleResult.Update();

        m_cGUIMMTBattleDeploy.Update();
        m_cGUIFieldMonsterBattleResult.Update();

        m_cGUIRankingBattleDeploy.Update();

        m_cGUISneakBattleDeploy.Update();

        m_cGUIThreatenHeroBattleDeploy.Update();

        m_cGUIThreatenHeroBattle.Update();

        m_cGUIRankingBattle.Update();
        m_cGUIFieldMonsterBattle.Update();

        m_cGUISneakBattle.Update();
        m_cGUIAreaMap.Update();

        m_cGUIMissionRemind.Update();

        m_cReadPlayerInfo.Update();

        m_cGUILogin.Update();
        m_cGUIFiefMap.Update();
        m_cGUISearcHero.Update();
        m_cGUIEffect.Update();
        m_cCountry.Update();
        m_cGUIMail.Update();
        m_cGUIChat.Update();
        m_cGUITask.Update();
        m_cGUIShopBuy.Update();

        m_cGUIRoleInfo.Update();
        m_cGUIBuildInfoPanel.Update();
        m_cGUIBag.Update();
        m_cArmyDetail.Update();

        m_cGUILegionMobilize.Update();

        m_cCityBattle.Update();

        m_c_RoleArmysInfo.Update();
        m_cGUIMonster.Update();

        // The guide and level-rank panels are ticked last. Anything they read from other panels
        // has already been updated this frame.
        m_cGUIGuide.Update();
        m_clevelRank.Update();
        
        // The result is always true. A caller gains nothing by testing it, and a failure shows up
        // only as an exception thrown from one of the panel ticks above.
        return true;
    }

    /// <summary>
    /// Calls Destory on most panels, then asks Unity to release assets that are no longer
    /// referenced. The fields keep pointing at the destroyed panels, so the getters still return
    /// those objects after this runs. Code must not rely on them afterwards unless Initialize is
    /// run again.
    /// </summary>
    public void Destory()
    {
        //My新竞技------------------------
        m_cGUIPeakBattleResult.Destory();
        m_cGUIPeakBattle.Destory();
        m_cGUIPeakBattleDeploy.Destory();
        m_cGUIPeakInfo.Destory();

        //My活动通知界面
        m_cTiger.Destory();
        m_cTigerEnter.Destory();

		//My绑定，可用，锻造，装备，特殊
		m_cGUISpecialTip.Destory();

        //My身-----------------------------
        m_cGUIAbyssMonsterRule.Destory();
        m_cGUIAbyssBattleFail.Destory();
        m_cGUIAbyssMonsterBattleReward.Destory();
        m_cGUIAbyssMonsterBattleResult.Destory();
        m_cGUIAbyssMonsterBattle.Destory();
        m_cGUIAbyssBattleSceneDeploy.Destory();
        m_cGUIAbyssMap.Destory();
        m_cGUIAbyssList.Destory();
        m_cAbyssBattleDeploy.Destory();
        m_cGUIAbyssHelp.Destory();
        m_cGUIAutoAttack.Destory();

        m_cGUIQuitAutoAttack.Destory();

        //My分享系统-------------------------
        m_cGUISMSShareProgress.Destory();
        m_cGUISMSShare.Destory();
		
        //My绑定，可用，锻造，装备，特殊--------
		m_cGUIBoundTip.Destory();
		m_cGUIUseAbleTip.Destory();
        m_cGUIComposeTip.Destory();
        m_cGUIEquipTip.Destory();

        //My夺帅---------------------
        m_cGUIMMTLookInvade.Destory();
        m_cGUIMMTCountryList.Destory();
        m_cGUIMMTOtherCountryBattleDeploy.Destory();
        m_cGUIMMTInvadeBattleDeploy.Destory();
        m_cGUIMMTMsgInfo.Destory();
		
		m_cGUIVIPPayment.Destory();
		
        m_cGUIRobMonsterBattleReward.Destory();
        m_cGUICreateRoleTwo.Destory();
        m_cGUICreateRoleOne.Destory();
        m_cGUIDaySign.Destory();

        m_cGUIRobMonsterBattleResult.Destory();
        m_cGUIRobMonsterBattle.Destory();
        m_cGUIRobMonsterBattleSelect.Destory();
        m_cGUIRobMonsterDeploy.Destory();
        m_cGUIRobMonsterSelectScene.Destory();
        m_cGUITrainHero.Destory();
        m_cGUIActiveQuest.Destory();
        m_cMMTMain.Destory();
        m_cMMTBattle.Destory();
        m_cMMTBatRes.Destory();
        m_cMMTReward.Destory();
        m_cMMTCompleteReward.Destory();
        // The sound panel is destroyed in the middle of this sequence. Panels destroyed later
        // cannot count on using it during their own Destory.
        m_cSound.Destory();
        m_cGUILoadAssets.Destory();

        m_cGUIActionMessage.Destory();
        m_cGUIWiipayRechargeNum.Destory();
        m_cGUIRechargeSelect.Destory();
        
        m_cGUICityHeroInfo.Destory();
        m_cGUILoginOrReg.Destory();
        //安全设置-------------------
        m_cGUISafeLogin.Destory();
        m_cGUIAccountSafePanel.Destory();
        m_cGUISetSafeInfo.Destory();
        //找回密码
        m_cGUIGetBackPassStep1.Destory();
        m_cGUIGetBackPassStep2.Destory();
        m_cResetPassword.Destory();
        //------------------------------
        m_cGUILogo.Destory();
        m_cGUIChatTarSet.Destory();
        m_cGUIMonsterMapReset.Destory();
        m_cGUISystemNoticeList.Destory();
        m_cSystemBoxNotice.Destory();
        m_cGUIGetGift.Destory();
        m_cGUIGiftPacket.Destory();
        m_cGUICreateAccount_NewPlayer.Destory();

        m_clevelRank.Destory();

        m_cGUISneakAttackFieldReward.Destory();

        m_cHelp.Destory();
        m_cGlobalHelp.Destory();

        m_cGUIHeroLevelUpMessage.Destory();
        m_cGUISneakBattleLook.Destory();

        m_cGUISneakBattleLookResult.Destory();
        m_cGUIThreatenHeroBattleResult.Destory();
        m_cGUIRevengeBattleResult.Destory();

        m_cGUIRevengeBattle.Destory();

        m_cGUIAppointHeroFieldManagerInFieldList.Destory();
        m_cGUIAppointHeroFieldManagerInBuildInfo.Destory();
        m_cGUIAppointHeroChangeUpgradeHero.Destory();

        m_cGUIBuildChangeAppoint.Destory();

        m_cGUIBuildAddSpeed.Destory();

        m_cGUIArmyDetailChangeArmyNum.Destory();

        m_cGUIAppointHeroSearch.Destory();
        m_cGUIItemExtend.Destory();
        m_cGUIItemAutoLevelUp.Destory();
        m_cGUIItemLevelUp.Destory();

        m_cGUIMonsterReward.Destory();
        m_cGUISneakRevengeBattleDeploy.Destory();
        m_cGUISneakDefenceArmyDeploy.Destory();

        m_cGUISneakBattleResult.Destory();

        m_cGUIRankingBattleResult.Destory();

        m_cGUIMMTBattleDeploy.Destory();

        m_cGUIMonsterArmyList.Destory();
        m_cGUIMonsterList.Destory();
        m_cGUIMonster.Destory();

        m_cGUIFieldMonsterBattleResult.Destory();

        m_cGUIRankingBattleDeploy.Destory();

        m_cGUISneakBattleDeploy.Destory();

        m_cGUIThreatenHeroBattleDeploy.Destory();
        m_cGUIThreatenHeroBattle.Destory();

        m_cGUIRankingBattle.Destory();
        m_cGUIFieldMonsterBattle.Destory();

        m_cGUISneakBattle.Destory();

        m_cGUIMinChat.Destory();
        m_cGUIMissionRemind.Destory();

        m_cGUIRanking.Destory();
        m_cGUIItemCompose.Destory();

        m_cGUIGuide.Destory();

        m_cGUIEffect.Destory();

        m_cGUIStartNewGame.Destory();
        m_cGUIWorld.Destory();

        m_cGUISneakAttackField.Destory();
        m_cGUICountryEvents.Destory();

        m_cCountry.Destory();

        m_cCityBattle.Destory();

        m_cLoginBack.Destory();

        m_cCitySelect.Destory();

        m_cCityBattleArmyInfo.Destory();

        m_cGUIAppointHeroCreateBuilding.Destory();

        m_cGUILogin.Destory();
        m_cGUIBag.Destory();
        m_cGUITask.Destory();
        m_cGUITaskRewardInfo.Destory();
        m_cGUIChat.Destory();
        m_cGUIBuddy.Destory();
        m_cGUISearcHero.Destory();
        m_cGUIRoleInfo.Destory();
        m_cGUIMainMenu.Destory();
        m_cGUIFunction.Destory();
        m_cGUIAreaMap.Destory();
        m_cGUIFiefListPanel.Destory();
        m_cGUICityInfo.Destory();
        m_cGUITrainSoldier.Destory();
        m_cGUIBuildAppointPanel.Destory();
        m_cGUICreateBuildPanel.Destory();
        m_cGUIBuildInfoPanel.Destory();
        m_c_CreateRole.Destory();
        m_c_RoleHeroInfo.Destory();
        m_cArmyDetail.Destory();

        // Runs last so that assets given up by the panel Destory calls above are no longer
        // referenced. Unity's Resources.UnloadUnusedAssets returns an AsyncOperation that is
        // ignored here, so the unloading may finish after this method returns.
        Resources.UnloadUnusedAssets();
    }
    //My新竞技-------------------
    public GUIPeakBattleResult GetGUIPeakBattleResult()
    {
        return m_cGUIPeakBattleResult;
    }
    public GUIPeakBattle GetGUIPeakBattle()
    {
        return m_cGUIPeakBattle;
    }
    public GUIPeakBattleDeploy GetGUIPeakBattleDeploy()
    {
        return m_cGUIPeakBattleDeploy;
    }
    public GUIPeakInfo GetGUIPeakInfo()
    {
        return m_cGUIPeakInfo;
    }
    public GUIPeak GetGUIPeak()
    {
        return m_cGUIPeak;
    }

    

    //My活动通知界面
    public GUITigerEntry GetGUITigerEnter()
    {
        // Returns the entry panel stored in m_cTigerEnter. The getter name ends in Enter while the
        // type is GUITigerEntry.
        return m_cTigerEnter;
    }
    public GUITiger GetGUITiger()
    {
        return m_cTiger;
    }

	//My绑定，可用，锻造，装备，特殊
	public GUISpecialTip GetGUISpecialTip()
    {
        return m_cGUISpecialTip;
    }

    //My深渊
    public GUIAbyssMonsterRule GetGUIAbyssMonsterRule()
    {
        return m_cGUIAbyssMonsterRule;
    }
    public GUIAbyssBattleFail GetGUIAbyssBattleFail()
    {
        return m_cGUIAbyssBattleFail;
    }
    public GUIAbyssMonsterBattleReward GetGUIAbyssMonsterBattleReward()
    {
        return m_cGUIAbyssMonsterBattleReward;
    }
    public GUIAbyssMonsterBattleResult GetGUIAbyssMonsterBattleResult()
    {
        return m_cGUIAbyssMonsterBattleResult;
    }
    public GUIAbyssMonsterBattle GetGUIAbyssMonsterBattle()
    {
        return m_cGUIAbyssMonsterBattle;
    }
    public GUIAbyssBattleSceneDeploy GetGUIAbyssBattleSceneDeploy()
    {
        return m_cGUIAbyssBattleSceneDeploy;
    }
    public GUIAbyssMap GetGUIAbyssMap()
    {
        return m_cGUIAbyssMap;
    }
    public GUIAbyssList GetGUIAbyssList()
    {
        return m_cGUIAbyssList;
    }
    public AbyssBattleDeploy GetAbyssBattleDeploy()
    {
        return m_cAbyssBattleDeploy;
    }
    public GUIAbyssHelp GetGUIAbyssHelp()
    {
        return m_cGUIAbyssHelp;
    }
    public GUIAutoAttack GetGUIAutoAttack()
    {
        return m_cGUIAutoAttack;
    }

    public GUIQuitAutoAttack GetGUIQuitAutoAttack()
    {
        return m_cGUIQuitAutoAttack;
    }

    //My分享
    public GUISMSShareProgress GetGUISMSShareProgress()
    {
        return m_cGUISMSShareProgress;
    }
    public GUISMSShare GetGUISMSShare()
    {
        return m_cGUISMSShare;
    }

    //My绑定，可用，锻造，装备，特殊
    public GUIBundleTip GetGUIBoundTip()
    {
        // The name says Bound while the returned type is GUIBundleTip. This is the same object
        // HidenAllTips checks first.
        return m_cGUIBoundTip;
    }
    /// <summary>
    /// Returns the use-able tip field, m_cGUIUseAbleTip.
    /// </summary>
    public GUIUseAbleTip GetGUIAbleTip()
    {
        return m_cGUIUseAbleTip;
    }
    public GUIComposeTip GetGUIComposeTip()
    {
        return m_cGUIComposeTip;
    }
    public GUIEquipTip GetGUIEquipTip()
    {
        return m_cGUIEquipTip;
    }

    //My夺帅
    public GUIMMTLookInvade GetGUIMMTLookInvade()
    {
        return m_cGUIMMTLookInvade;
    }
    public GUIMMTCountryList GetGUIMMTCountryList()
    {
        return m_cGUIMMTCountryList;
    }
    public GUIMMTOtherCountryBattleDeploy GetGUIMMTOtherCountryBattleDeploy()
    {
        return m_cGUIMMTOtherCountryBattleDeploy;
    }
    public GUIMMTInvadeBattleDeploy GetGUIMMTInvadeBattleDeploy()
    {
        return m_cGUIMMTInvadeBattleDeploy;
    }
    public GUIMMTMsgInfo GetGUIMMTMsgInfo()
    {
        return m_cGUIMMTMsgInfo;
    }


    

    
    public GUIVIPPayment GetGUIVIPPayment()
    {
        return m_cGUIVIPPayment;
    }

    
    
    

    public GUIRobMonsterBattleReward GetGUIRobMonsterBattleReward()
    {
        return m_cGUIRobMonsterBattleReward;
    }
    public GUIVip GetGUIVip()//My摇钱树功能
    {
        return m_cGUIVip;
    }
    /// <summary>
    /// Unlike most getters, this one and the next have no GUI in their names. They return the two
    /// role-creation panels.
    /// </summary>
    public GUICreateRoleTwo GetCreateRoleTwo()
    {
        return m_cGUICreateRoleTwo;
    }
    public GUICreateRoleOne GetCreateRoleOne()
    {
        return m_cGUICreateRoleOne;
    }
    public GUIDaySign GetGUIDaySign()
    {
        return m_cGUIDaySign;
    }
    public GUIRobMonsterBattleResult GetGUIRobMonsterBattleResult()
    {
        return m_cGUIRobMonsterBattleResult;
    }
    public GUIRobMonsterBattle GetGUIRobMonsterBattle()
    {
        return m_cGUIRobMonsterBattle;
    }
    public GUIRobMonsterBattleSelect GetGUIRobMonsterBattleSelect()
    {
        return m_cGUIRobMonsterBattleSelect;
    }
    public GUIRobMonsterDeploy GetGUIRobMonsterDeploy()
    {
        return m_cGUIRobMonsterDeploy;
    }
    public GUIMMTMain GetGUIMMTMain()
    {
        return m_cMMTMain;
    }
    public GUIMMTBattle GetGUIMMTBattle()
    {
        return m_cMMTBattle;
    }
    public GUIMMTReward GetGUIMMTReward()
    {
        return m_cMMTReward;
    }
    public GUIMMTCompleteReward GetGUIMMTCompleteReward()
    {
        return m_cMMTCompleteReward;
    }
    public GUIMMTBattleResult GetGUIMMTBattleResult()
    {
        return m_cMMTBatRes;
    }
    public GUIRobMonsterSelectScene GetGUIRobMonsterSelectScene()
    {
        return m_cGUIRobMonsterSelectScene;
    }
    public GUITrainHero GetGUITrainHero()
    {
        return m_cGUITrainHero;
    }

    public GUIActiveQuest GetGUIActiveQuest()
    {
        return m_cGUIActiveQuest;
    }
    public GUISound GetGUISound()
    {
        return m_cSound;
    }

    public GUILoadAssets GetGUILoadAssets()
    {
        return m_cGUILoadAssets;
    }

    public GUIActionMessage GetGUIActionMessage()
    {
        return m_cGUIActionMessage;
    }
    

    public GUIWiipayRechargeNum GetGUIWiipayRechargeNum()
    {
        return m_cGUIWiipayRechargeNum;
    }
    
    public GUIRechargeSelect GetGUIRechargeSelect()
    {
        return m_cGUIRechargeSelect;
    }
    /// <summary>
    /// Returns the leave-country panel built at the end of Initialize.
    /// </summary>
    public GUILeaveCountry GetLeaveCountry()
    {
        return m_cGUILeaveCountry;
    }
    
    public GUIPayment GetGUIPayment()
    {
        return m_cGUIPayment;
    }
    
    public GUILoginOrReg GetGUILoginOrReg()
    {
        return m_cGUILoginOrReg;
    }
    //My安全登录
    public GUISafeLogin GetGUISafeLogin()
    {
        return m_cGUISafeLogin;
    }
    public GUIAccountSafePanel GetGUIAccountSafePanel()
    {
        return m_cGUIAccountSafePanel;
    }
    public GUISetSafeInfo GetGUISetSafeInfo()
    {
        return m_cGUISetSafeInfo;
    }
    //找回密码
    public GUIGetBackStep1 GetGUIGetBackStep1()
    {
        return m_cGUIGetBackPassStep1;
    }
    public GUIGetBackStep2 GetGUIGetBackStep2()
    {
        return m_cGUIGetBackPassStep2;
    }
    /// <summary>
    /// Returns the ResetPassword instance, whose type also has no GUI prefix.
    /// </summary>
    public ResetPassword GetGUIResetLoginPassword()
    {
        return m_cResetPassword;
    }
    
    public GUILogo GetGUILogo()
    {
        return m_cGUILogo;
    }

    public ChatTargetSet GetGUIChatTargetSet()
    {
        return m_cGUIChatTarSet;
    }
    public GUIMonsterMapReset GetGUIMonsterMapReset()
    {
        return m_cGUIMonsterMapReset;
    }

    public GUISystemNoticeList GetGUISystemNoticeList()
    {
        return m_cGUISystemNoticeList;
    }

    public GUIGetGift GetGUIGetGift()
    {
        return m_cGUIGetGift;
    }

    public GUIGiftPacket GetGUIGiftPacket()
    {
        return m_cGUIGiftPacket;
    }

    public GUICreateAccount_NewPlayer GetGUICreateAccount_NewPlayer()
    {
        return m_cGUICreateAccount_NewPlayer;
    }
    public GUIBug GetBug()
    {
        return m_cBug;
    }

    /// <summary>
    /// Returns the GUILevelRank instance stored in m_clevelRank.
    /// </summary>
    public GUILevelRank GetRankInfo()
    {
        return m_clevelRank;
    }

    public GUISneakAttackFieldReward GetGUISneakAttackFieldReward()
    {
        return m_cGUISneakAttackFieldReward;
    }

    public GUIHeroLevelUpMessage GetGUIHeroLevelUpMessage()
    {
        return m_cGUIHeroLevelUpMessage;
    }

    public GUIMonsterCompleteReward GetGUIMonsterCompleteReward()
    {
        return m_cMonsterCompleteReward;
    }

    public GUILoading GetGUILoading()
    {
        return m_cLoading;
    }

    public GUISneakBattleLook GetGUISneakBattleLook()
    {
        return m_cGUISneakBattleLook;
    }

    public GUISneakBattleLookResult GetGUISneakBattleLookResult()
    {
        return m_cGUISneakBattleLookResult;
    }

    public GUIThreatenHeroBattleResult GetGUIThreatenHeroBattleResult()
    {
        return m_cGUIThreatenHeroBattleResult;
    }

    public GUIRevengeBattleResult GetGUIRevengeBattleResult()
    {
        return m_cGUIRevengeBattleResult;
    }

    public GUIRevengeBattle GetGUIRevengeBattle()
    {
        return m_cGUIRevengeBattle;
    }

    public GUIHelp GetGUIHelp()
    {
        return m_cHelp;
    }

    public GUIGlobalHelp GetGUIGlobalHelp()
    {
        return m_cGlobalHelp;
    }

    public GUIAppointHeroFieldManagerInFieldList GetGUIAppointHeroFieldManagerInFieldList()
    {
        return m_cGUIAppointHeroFieldManagerInFieldList;
    }

    public GUIAppointHeroFieldManagerInBuildInfo GetGUIAppointHeroFieldManagerInBuildInfo()
    {
        return m_cGUIAppointHeroFieldManagerInBuildInfo;
    }

    public GUIAppointHeroChangeUpgradeHero GetGUIAppointHeroChangeUpgradeHero()
    {
        return m_cGUIAppointHeroChangeUpgradeHero;
    }

    public GUIBuildChangeAppoint GetGUIBuildChangeAppoint()
    {
        return m_cGUIBuildChangeAppoint;
    }

    public GUIBuildAddSpeed GetGUIBuildAddSpeed()
    {
        return m_cGUIBuildAddSpeed;
    }

    public GUIArmyDetailChangeArmyNum GetGUIArmyDetailChangeArmyNum()
    {
        return m_cGUIArmyDetailChangeArmyNum;
    }

    public GUIAppointHeroSearch GetGUIAppointHeroSearch()
    {
        return m_cGUIAppointHeroSearch;
    }

    public GUISneakRevengeBattleDeploy GetGUISneakRevengeBattleDeploy()
    {
        return m_cGUISneakRevengeBattleDeploy;
    }

    public GUISneakDefenceArmyDeploy GetGUISneakDefenceArmyDeploy()
    {
        return m_cGUISneakDefenceArmyDeploy;
    }

    public GUISneakBattleResult GetGUISneakBattleResult()
    {
        return m_cGUISneakBattleResult;
    }

    public GUIRankingBattleResult GetGUIRankingBattleResult()
    {
        return m_cGUIRankingBattleResult;
    }

    public GUIMMTBattleDeploy GetGUIMMTBattleDeploy()
    {
        return m_cGUIMMTBattleDeploy;
    }

    public GUIMonsterList GetGUIMonsterList()
    {
        return m_cGUIMonsterList;
    }

    public GUIMonsterMap GetGUIMonsterMap()
    {
        return m_cGUIMonster;
    }

    public GUIFieldMonsterBattleResult GetGUIFieldMonsterBattleResult()
    {
        return m_cGUIFieldMonsterBattleResult;
    }

    public GUIRankingBattleDeploy GetGUIRankingBattleDeploy()
    {
        return m_cGUIRankingBattleDeploy;
    }

    public GUISneakBattleDeploy GetGUISneakBattleDeploy()
    {
        return m_cGUISneakBattleDeploy;
    }

    public GUIThreatenHeroBattleDeploy GetGUIThreatenHeroBattleDeploy()
    {
        return m_cGUIThreatenHeroBattleDeploy;
    }

    public GUIThreatenHeroBattle GetGUIThreatenHeroBattle()
    {
        return m_cGUIThreatenHeroBattle;
    }

    public GUIRankingBattle GetGUIRankingBattle()
    {
        return m_cGUIRankingBattle;
    }

    public GUIFieldMonsterBattle GetGUIFieldMonsterBattle()
    {
        return m_cGUIFieldMonsterBattle;
    }

    public GUISneakBattle GetGUISneakBattle()
    {
        return m_cGUISneakBattle;
    }

    public GUIMissionRemind GetGUIMissionRemind()
    {
        return m_cGUIMissionRemind;
    }

    public GUIRanking GetGUIRanking()
    {
        return m_cGUIRanking;
    }

    public GUIItemCompose GetGUIItemCompose()
    {
        return m_cGUIItemCompose;
    }

    public GUIGuide GetGUIGuide()
    {
        return m_cGUIGuide;
    }

    public GUIEffect GetGUIEffect()
    {
        return m_cGUIEffect;
    }

    public GUIReadPlayerInfo GetReadPlayerInfo()
    {
        return m_cReadPlayerInfo;   
    }

    public GUIStartNewGame GetGUIStartNewGame()
    {
        return m_cGUIStartNewGame;
    }

    public GUINotification GetNotification()
    {
        return m_cGUINotification;
    }

    /// <summary>
    /// Returns m_cGUIWorld. Note the spelling Word in the getter name.
    /// </summary>
    public GUIWorld GetGUIWord()
    {
        return m_cGUIWorld;
    }

    public GUISneakAttackField GetGUISneakAttackField()
    {
        return m_cGUISneakAttackField;
    }

    public GUICountryEvents GetGUICountryEvents()
    {
        return m_cGUICountryEvents;
    }

    public GUICountry GetCountry()
    {
        return m_cCountry;
    }

    public GUILoginBackGround GetLoginBackGround()
    {
        return m_cLoginBack;
    }

    public GUICityBattle GetCityBattle()
    {
        return m_cCityBattle;
    }

    public GUIBattleResult GetBattleResult()
    {
        return m_cBattleResult;
    }

    public GUILegionMobilize GetGUILegionMobilize()
    {
        return m_cGUILegionMobilize;
    }

    public GUICityBattleArmyInfo GetCityBattleArmyInfo()
    {
        return m_cCityBattleArmyInfo;
    }
    
    public GUICitySelect GetCitySelect()
    {
        return m_cCitySelect;
    }

    public GUIJoinLegionLists GetGUILegionLists()
    {
        return m_cGUIGuildList;
    }

    public GUICreateLegion GetGUICreateLegion()
    {
        return m_cGUICreateGuild;
    }
   
    public GUILegion GetGUILegion()
    {
        return m_cGUILegion;
    }

    public GUIShop GetGUIShop()
    {
        return m_cGUIShop;
    }

    public GUIShopBuy GetGUIShopBuy()
    {
        return m_cGUIShopBuy;
    }

    public GUICreateRole GetGUICreateRole()
    {
        return m_c_CreateRole;
    }

    public GUIMinChat GetGUIMinChat()
    {
        return m_cGUIMinChat;
    }

    public GUIMenuChat GetGUIMenuChat()
    {
        return m_cGUIMenuChat;
    }

    public GUIRoleInfo GetGUIRoleInfo()
    {
        return m_cGUIRoleInfo;
    }

    public GUIMainMenu GetGUIMainMenu()
    {
        return m_cGUIMainMenu;
    }

    public GUIFunction GetGUIFunction()
    {
        return m_cGUIFunction;
    }

    public GUIMail GetGUIMail()
    {
        return m_cGUIMail;
    }

    public GUILogin GetGUILogin()
    {
        return m_cGUILogin;
    }

    public GUIAreaMap GetGUIAreaMap()
    {
        return m_cGUIAreaMap;
    }

    public GUIFiefMap GetGUIFiefMap()
    {
        return m_cGUIFiefMap;
    }

    /// <summary>
    /// Returns m_cGUIFiefListPanel, whose type is GUIFieldList.
    /// </summary>
    public GUIFieldList GetGUIFieldList()
    {
        return m_cGUIFiefListPanel;
    }

    public GUICityInfo GetGUICityInfo()
    {
        return m_cGUICityInfo;
    }

    public GUITrainSoldier GetGUITrainSoldier()
    {
        return m_cGUITrainSoldier;
    }

    public GUIBuildAppointPanel GetGUIBuildAppointPanel()
    {
        return m_cGUIBuildAppointPanel;
    }

    public GUICreateBuildPanel GetGUICreateBuildPanel()
    {
        return m_cGUICreateBuildPanel;
    }

    public GUIBuildInfoPanel GetGUIBuildInfoPanel()
    {
        return m_cGUIBuildInfoPanel;
    }

    public GUIBag GetGUIBag()
    {
        return m_cGUIBag;
    }

    public GUIRoleArmysInfo GetGUIRoleArmysInfo()
    {
        return m_c_RoleArmysInfo;
    }

    public GUIMessage GetMessage()
    {
        return m_cGUIMessage;
    }

    public GUIRoleHerosInfo GetRoleHeroInfo()
    {
        return m_c_RoleHeroInfo;
    }

    /// <summary>
    /// Returns m_cGUITask. GetGUI returns the same object for GUI_MISSION.
    /// </summary>
    public GUITask GetGUIMission()
    {
        return m_cGUITask;
    }

    public GUITaskRewardInfo GetGUITaskRewardInfo()
    {
        return m_cGUITaskRewardInfo;
    }

    /// <summary>
    /// Starts with a lowercase g, unlike the other getters, and returns the full chat panel
    /// m_cGUIChat.
    /// </summary>
    public GUIChat getGUIChat()
    {
        return m_cGUIChat;
    }

    public GUISearchHero GetGUISearchHero()
    {
        return m_cGUISearcHero;
    }

    public GUIBuddy GetGUIBuddy()
    {
        return m_cGUIBuddy;
    }

    public GUIAppointHeroCreateBuilding GetGUIAppointHeroCreateBuilding()
    {
        return m_cGUIAppointHeroCreateBuilding;
    }

    public GUIArmyDetail GetGUIArmyDetail()
    {
        return m_cArmyDetail;
    }

    public GUIMonsterArmyList GetGUIMonsterArmyList()
    {
        return m_cGUIMonsterArmyList;
    }

    public GUIMonsterReward GetGUIMonsterReward()
    {
        return m_cGUIMonsterReward;
    }

    public GUIItemLevelUp GetGUIItemLevelUp()
    {
        return m_cGUIItemLevelUp;
    }

	public GUIItemLevelUpEnter GetGUIItemLevelUpEnter()
    {
        return m_cGUIItemLevelUpEnter;
    }
    /// <summary>
    /// Returns the auto level-up panel m_cGUIItemAutoLevelUp.
    /// </summary>
    public GUIItemAutoLevelUp GetGUIItemAutoLevel()
    {
        return m_cGUIItemAutoLevelUp;
    }

    public GUIItemExtend GetGUIItemExtend()
    {
        return m_cGUIItemExtend;
    }

    public GUISystemText GetGUISystemText()
    {
        return m_cSystemText;
    }

    public GUIBoxSysNotice GetGUIBoxSysNotice()
    {
        return m_cSystemBoxNotice;
    }

    public GUICityHeroInfo GetCityHeroInfo()
    {
        return m_cGUICityHeroInfo;
    }

    /// <summary>
    /// Closes the five item tip panels and nothing else. HidenAll also closes all five, so a caller
    /// using HidenAll does not need this as well.
    /// </summary>
    public void HidenAllTips()
    {
        // Each tip is checked with IsShow before Hiden, so a tip that is already closed gets no
        // Hiden call.
        if (m_cGUIBoundTip.IsShow())
        {
            m_cGUIBoundTip.Hiden();
        }
        if (m_cGUIUseAbleTip.IsShow())
        {
            m_cGUIUseAbleTip.Hiden();
        }
        if (m_cGUIComposeTip.IsShow())
        {
            m_cGUIComposeTip.Hiden();
        }
        if (m_cGUIEquipTip.IsShow())
        {
            m_cGUIEquipTip.Hiden();
        }
        if (m_cGUISpecialTip.IsShow())
        {
            m_cGUISpecialTip.Hiden();
        }
    }
    /// <summary>
    /// Closes a broad set of panels, checking most of them with IsShow before calling Hiden. A few
    /// are hidden unconditionally. Panels not listed, such as the main menu, area map, fief map,
    /// mail, message, mini chat, menu chat, effect, guide and loading panels, keep their current
    /// state. A new panel that must close on a full hide has to be added here.
    /// </summary>
    public void HidenAll()
    {
        //My新竞技-------------
        if (m_cGUIPeakBattleDeploy.IsShow())
        {
            m_cGUIPeakBattleDeploy.Hiden();
        }
        if (m_cGUIPeakInfo.IsShow())
        {
            m_cGUIPeakInfo.Hiden();
        }
        if (m_cGUIPeak.IsShow())
        {
            m_cGUIPeak.Hiden();
        }

        //My活动通知界面
        if (m_cTigerEnter.IsShow())
        {
            m_cTigerEnter.Hiden();
        }
        if (m_cTiger.IsShow())
        {
            m_cTiger.Hiden();
        }

		//My绑定，可用，锻造，装备，特殊
		if (m_cGUISpecialTip.IsShow())
        {
            m_cGUISpecialTip.Hiden();
        }

        //My深渊
        if (m_cGUIAbyssMonsterRule.IsShow())
        {
            m_cGUIAbyssMonsterRule.Hiden();
        }
        if(m_cGUIAbyssBattleFail.IsShow())
        {
            m_cGUIAbyssBattleFail.Hiden();
        }
        if (m_cGUIAbyssMonsterBattleReward.IsShow())
        {
            m_cGUIAbyssMonsterBattleReward.Hiden();
        }
        if (m_cGUIAbyssMonsterBattleResult.IsShow())
        {
            m_cGUIAbyssMonsterBattleResult.Hiden();
        }
        if (m_cGUIAbyssBattleSceneDeploy.IsShow())
        {
            m_cGUIAbyssBattleSceneDeploy.Hiden();
        }
        if (m_cGUIAbyssMap.IsShow())
        {
            m_cGUIAbyssMap.Hiden();
        }
        if (m_cGUIAbyssList.IsShow())
        {
            m_cGUIAbyssList.Hiden();
        }
        if (m_cAbyssBattleDeploy.IsShow())
        {
            m_cAbyssBattleDeploy.Hiden();
        }
        if (m_cGUIAbyssHelp.IsShow())
        {
            m_cGUIAbyssHelp.Hiden();
        }
        if (m_cGUIAutoAttack.IsShow())
        {
            m_cGUIAutoAttack.Hiden();
        }

        if (m_cGUIQuitAutoAttack.IsShow())
        {
            m_cGUIQuitAutoAttack.Hiden();
        }

        //My分享
        if (m_cGUISMSShareProgress.IsShow())
        {
            m_cGUISMSShareProgress.Hiden();
        }

        // The gift-packet panel is closed between the two share panels. It is the only panel
        // outside the share group in this stretch.
        if (m_cGUIGiftPacket.IsShow())
        {
            m_cGUIGiftPacket.Hiden();
        }

        if (m_cGUISMSShare.IsShow())
        {
            m_cGUISMSShare.Hiden();
        }
		
		//My绑定，可用，锻造，装备，特殊
		if (m_cGUIBoundTip.IsShow())
        {
            // With the special tip closed earlier, these four checks finish the full set of item
            // tips. An open tip therefore never survives HidenAll.
            m_cGUIBoundTip.Hiden();
        }
		if (m_cGUIUseAbleTip.IsShow())
        {
            m_cGUIUseAbleTip.Hiden();
        }
        if (m_cGUIComposeTip.IsShow())
        {
            m_cGUIComposeTip.Hiden();
        }
        if (m_cGUIEquipTip.IsShow())
        {
            m_cGUIEquipTip.Hiden();
        }

        // From here to the leave-country panel, Hiden is called without an IsShow check. These
        // panels' Hiden methods must therefore be harmless on panels that are already hidden.
        m_cGUICreateRoleOne.Hiden();

        m_cGUITrainHero.Hiden();
        m_cGUIActiveQuest.Hiden();
        m_cGUILeaveCountry.Hiden();//My服信专用-离开国家   
        m_cGUIPayment.Hiden();

        //My夺帅---------
        if (m_cGUIMMTLookInvade.IsShow())
        {
            m_cGUIMMTLookInvade.Hiden();
        }
        if (m_cGUIMMTCountryList.IsShow())
        {
            m_cGUIMMTCountryList.Hiden();
        }
        if (m_cGUIMMTOtherCountryBattleDeploy.IsShow())
        {
            m_cGUIMMTOtherCountryBattleDeploy.Hiden();
        }
        if (m_cGUIMMTInvadeBattleDeploy.IsShow())
        {
            m_cGUIMMTInvadeBattleDeploy.Hiden();
        }
        if (m_cGUIMMTMsgInfo.IsShow())
        {
            m_cGUIMMTMsgInfo.Hiden();
        }
		
       
        if(m_cGUIVIPPayment.IsShow())
        {
            m_cGUIVIPPayment.Hiden();
        }
		
       
        if (m_cGUIVip.IsShow())
        {
            m_cGUIVip.Hiden();
        }
		
        if (m_cGUIDaySign.IsShow())
        {
            m_cGUIDaySign.Hiden();
        }
        
        if (m_cGUIRobMonsterBattleResult.IsShow())
        {
            m_cGUIRobMonsterBattleResult.Hiden();
        }
        if (m_cGUIRobMonsterBattleSelect.IsShow())
        {
            m_cGUIRobMonsterBattleSelect.Hiden(); 
        }
        if (m_cGUIRobMonsterDeploy.IsShow())
        {
            m_cGUIRobMonsterDeploy.Hiden();
        }
        if (m_cGUIRobMonsterSelectScene.IsShow())
        {
            m_cGUIRobMonsterSelectScene.Hiden();
        }
        if (m_cMMTMain.IsShow())
        {
            m_cMMTMain.Hiden();
        }
        if (m_cMMTBattle.IsShow())
        {
            m_cMMTBattle.Hiden();
        }
        if (m_cMMTBatRes.IsShow())
        {
            m_cMMTBatRes.Hiden();
        }
        if (m_cMMTReward.IsShow())
        {
            m_cMMTReward.Hiden();
        }
        if (m_cMMTCompleteReward.IsShow())
        {
            m_cMMTCompleteReward.Hiden();
        }
        if (m_cSound.IsShow())
        {
            m_cSound.Hiden();
        }

        // This block also skips the IsShow check. The notice box, level-up message, complete
        // reward, the four item level-up panels and the monster reward are hidden every time
        // HidenAll runs.
        m_cSystemBoxNotice.Hiden();
        m_cGUIHeroLevelUpMessage.Hiden();
        m_cMonsterCompleteReward.Hiden();
        m_cGUIItemExtend.Hiden();
        m_cGUIItemAutoLevelUp.Hiden();
		m_cGUIItemLevelUpEnter.Hiden();
        m_cGUIItemLevelUp.Hiden();
        m_cGUIMonsterReward.Hiden();

        if (m_cGUISneakAttackFieldReward.IsShow())
        {
            m_cGUISneakAttackFieldReward.Hiden();
        }

        if (m_cHelp.IsShow())
        {
            m_cHelp.Hiden();
        }

        if (m_cGlobalHelp.IsShow())
        {
            m_cGlobalHelp.Hiden();
        }
        
        if (m_cGUIAppointHeroFieldManagerInFieldList.IsShow()) 
        {
            m_cGUIAppointHeroFieldManagerInFieldList.Hiden();
        } 

        if (m_cGUIAppointHeroFieldManagerInBuildInfo.IsShow())
        {
            m_cGUIAppointHeroFieldManagerInBuildInfo.Hiden();
        }

        if (m_cGUIAppointHeroChangeUpgradeHero.IsShow())
        {
            m_cGUIAppointHeroChangeUpgradeHero.Hiden();
        }
		
		if (m_cGUIBuildChangeAppoint.IsShow())
		{
			m_cGUIBuildChangeAppoint.Hiden();
		}

		if (m_cGUIBuildAddSpeed.IsShow())
		{
			m_cGUIBuildAddSpeed.Hiden();
		}
        if( m_cGUILegionMobilize.IsShow() )
        {
            m_cGUILegionMobilize.Hiden();
        }
        if (m_cGUIArmyDetailChangeArmyNum.IsShow())
        {
            m_cGUIArmyDetailChangeArmyNum.Hiden();
        }

        if (m_cGUIAppointHeroSearch.IsShow())
        {
            m_cGUIAppointHeroSearch.Hiden();
        }

        if (m_cGUISneakRevengeBattleDeploy.IsShow())
        {
            m_cGUISneakRevengeBattleDeploy.Hiden();
        }

        if (m_cGUISneakDefenceArmyDeploy.IsShow())
        {
            m_cGUISneakDefenceArmyDeploy.Hiden();
        }

        if (m_cGUISneakBattleResult.IsShow())
        {
            m_cGUISneakBattleResult.Hiden();
        }

        if (m_cGUIRankingBattleResult.IsShow())
        {
            m_cGUIRankingBattleResult.Hiden();
        }

        if (m_cGUIMMTBattleDeploy.IsShow())
        {
            m_cGUIMMTBattleDeploy.Hiden();
        }

        if (m_cGUIFieldMonsterBattleResult.IsShow())
        {
            m_cGUIFieldMonsterBattleResult.Hiden();
        }

        if (m_cGUISneakBattleDeploy.IsShow())
        {
            m_cGUISneakBattleDeploy.Hiden();
        }

        if (m_cGUIThreatenHeroBattleDeploy.IsShow())
        {
            m_cGUIThreatenHeroBattleDeploy.Hiden();
        }

        if (m_cGUIRanking.IsShow())
        {
            m_cGUIRanking.Hiden();
        }

        if (m_cGUIItemCompose.IsShow())
        {
            m_cGUIItemCompose.Hiden();
        }

        if (m_cGUISneakAttackField.IsShow())
        {
            m_cGUISneakAttackField.Hiden();
        }

        if (m_cGUICountryEvents.IsShow())
        {
            m_cGUICountryEvents.Hiden();
        }

        if (m_cGUILegion.IsShow())
        {
            m_cGUILegion.Hiden();
        }

        if (m_cGUIGuildList.IsShow())
        {
            m_cGUIGuildList.Hiden();
        }

        if (m_cGUICreateGuild.IsShow())
        {
            m_cGUICreateGuild.Hiden();
        }

        if (m_cCountry.IsShow())
        {
            m_cCountry.Hiden();
        }

        if (m_cCityBattle.IsShow())
        {
            m_cCityBattle.Hiden();
        }

        if (m_cCityBattleArmyInfo.IsShow())
        {
            m_cCityBattleArmyInfo.Hiden();
        }

        if (m_cArmyDetail.IsShow())
        {
            m_cArmyDetail.Hiden();
        }

        if (m_cGUIAppointHeroCreateBuilding.IsShow())
        {
            m_cGUIAppointHeroCreateBuilding.Hiden();
        }

        // The login panel is closed along with gameplay panels, so calling HidenAll on the login
        // screen also removes it.
        if (m_cGUILogin.IsShow())
        {
            m_cGUILogin.Hiden();
        }

        if (m_cGUIBag.IsShow())
        {
            m_cGUIBag.Hiden();
        }

        if (m_cGUITask.IsShow())
        {
            m_cGUITask.Hiden(); 
        }

        if (m_cGUITaskRewardInfo.IsShow())
        {
            m_cGUITaskRewardInfo.Hiden();
        }

        if (m_cGUIChat.IsShow())
        {
            m_cGUIChat.Hiden();
        }

        if (m_cGUIBuddy.IsShow())
        {
            m_cGUIBuddy.Hiden();
        }

        if (m_cGUIShopBuy.IsShow())
        {
            m_cGUIShopBuy.Hiden();
        }

        if (m_cGUIShop.IsShow())
        {
            m_cGUIShop.Hiden();
        }

        if (m_cGUISearcHero.IsShow())
        {
            m_cGUISearcHero.Hiden();
        }
        
        if (m_cGUIFunction.IsShow())
        {
            m_cGUIFunction.Hiden();
        }


        if (m_cGUIFiefListPanel.IsShow())
        {
            m_cGUIFiefListPanel.Hiden();
        }

        if (m_cGUICityInfo.IsShow())
        {
            m_cGUICityInfo.Hiden();
        }

        if (m_cGUITrainSoldier.IsShow())
        {
            m_cGUITrainSoldier.Hiden();
        }

        if (m_c_RoleArmysInfo.IsShow())
        {
            m_c_RoleArmysInfo.Hiden();
        }

        if (m_cGUIBuildAppointPanel.IsShow())
        {
            m_cGUIBuildAppointPanel.Hiden();
        }

        if (m_cGUICreateBuildPanel.IsShow())
        {
            m_cGUICreateBuildPanel.Hiden();
        }

        if (m_cGUIBuildInfoPanel.IsShow())
        {
            m_cGUIBuildInfoPanel.Hiden();
        }

        if (m_c_CreateRole.IsShow())
        {
            m_c_CreateRole.Hiden();
        }

        if (m_c_RoleHeroInfo.IsShow())
        {
            m_c_RoleHeroInfo.Hiden();
        }

        if (m_cCitySelect.IsShow())
        {
            m_cCitySelect.Hiden();
        }

        if (m_cGUIMonster.IsShow())
        {
            m_cGUIMonster.Hiden();
        }

        if (m_cGUIMonsterList.IsShow())
        {
            m_cGUIMonsterList.Hiden();
        }

        if (m_cGUIMonsterArmyList.IsShow())
        {
            m_cGUIMonsterArmyList.Hiden();
        }
        
        if (m_cGUIRevengeBattleResult.IsShow())
        {
            m_cGUIRevengeBattleResult.Hiden();
        }

        if (m_cGUIThreatenHeroBattleResult.IsShow())
        {
            m_cGUIThreatenHeroBattleResult.Hiden();
        }

        if (m_cGUISneakBattleLook.IsShow())
        {
            m_cGUISneakBattleLook.Hiden();
        }

        if(m_cGUISneakBattleLookResult.IsShow())
        {
            m_cGUISneakBattleLookResult.Hiden();
        }
        
        if (m_cGUISystemNoticeList.IsShow())
        {
            m_cGUISystemNoticeList.Hiden();
        }

        if(m_cGUIMonsterMapReset.IsShow())
        {
            m_cGUIMonsterMapReset.Hiden();
        }

        if(m_cGUIChatTarSet.IsShow())
        {
            m_cGUIChatTarSet.Hiden();
        }

        // The logo and login-or-register panels are closed last. Every panel listed before them
        // has already been asked to hide.
        if(m_cGUILogo.IsShow())
        {
            m_cGUILogo.Hiden();
        }

        if(m_cGUILoginOrReg.IsShow())
        {
            m_cGUILoginOrReg.Hiden();
        }
    }

    /// <summary>
    /// 根据界面的ID 返回对应的界面
    /// </summary>
    /// <param name="guiID"> 界面的ID</param>
    /// <returns></returns>
    public GUIBase GetGUI(int guiID)
    {
        // Maps a GUI_DEFINE identifier to the panel that answers to it. Some IDs resolve to child
        // panels read from their parent at call time, and any ID without a case returns null, so
        // callers must check the result. For example, GetGUI(GUI_DEFINE.GUI_MISSION) returns the
        // same object as GetGUIMission.
        GUIBase gui = null;
        // C# requires every case label to be a distinct compile-time constant. Two GUI_DEFINE
        // entries with equal values would stop this switch from compiling.
        switch (guiID)
        {
            case GUI_DEFINE.GUI_AREA_MAP:
                gui = m_cGUIAreaMap;
                break;
            case GUI_DEFINE.GUI_CITY_INFO:
                gui = m_cGUICityInfo;
                break;
            case GUI_DEFINE.GUI_MISSION:
                gui = m_cGUITask;
                break;
            case GUI_DEFINE.GUI_FIELD_MAP:
                gui = m_cGUIFiefMap;
                break;
            case GUI_DEFINE.GUI_CREATE_BUILDING:
                gui = m_cGUICreateBuildPanel;
                break;
            case GUI_DEFINE.GUI_CREATE_BUILDING_APPOINT:
                gui = m_cGUIBuildAppointPanel;
                break;
            case GUI_DEFINE.GUI_SEARCH_HERO:
                gui = m_cGUISearcHero;
                break;
            case GUI_DEFINE.GUI_APPOINT_SEARCH_HERO:
                gui = m_cGUIAppointHeroSearch;
                break;
            case GUI_DEFINE.GUI_MENU_BTN:
                gui = m_cGUIMainMenu;
                break;
            case GUI_DEFINE.GUI_MISSION_REMIND:
                gui = m_cGUIMissionRemind;
                break;
            case GUI_DEFINE.GUI_APPOINT_HERO_CREATE_BUILDING:
                gui = m_cGUIAppointHeroCreateBuilding;
                break;
            case GUI_DEFINE.GUI_SNEAK_ATTACK_SNEAKATTACK:
                // Returns a child of the sneak-attack panel rather than a field of this manager.
                // It throws if called before Initialize has created m_cGUISneakAttackField.
                gui = m_cGUISneakAttackField.m_cGUISneakAttack;
                break;
            case GUI_DEFINE.GUI_SNEAK_ATTACK_DEFANCE_DEPLOY:
                gui = m_cGUISneakDefenceArmyDeploy;
                break;
            case GUI_DEFINE.GUI_ITEM_LEVEL_UP_ENTER:
                gui = m_cGUIItemLevelUpEnter;
                break;
            case GUI_DEFINE.GUI_BUILDINFO_LEVELUP:
                gui = m_cGUIBuildInfoPanel;
                break;
            case GUI_DEFINE.GUI_MESSAGE_YES:
                gui = m_cGUIMessage;
                break;
            // GUI_ITEM_TIPS resolves to the compose tip only. The other four tip panels cannot be
            // reached by ID.
            case GUI_DEFINE.GUI_ITEM_TIPS:
                gui = m_cGUIComposeTip;
                break;
            case GUI_DEFINE.GUI_ITEM_COMPLETE:
                gui = m_cGUIItemCompose;
                break;
            case GUI_DEFINE.GUI_ITEM_LEVELUP:
                gui = m_cGUIItemLevelUp;
                break;
            case GUI_DEFINE.GUI_ITEM_EXTEND:
                gui = m_cGUIItemExtend;
                break;
            case GUI_DEFINE.GUI_ROLE_ARMYS:
                gui = m_c_RoleArmysInfo;
                break;
            case GUI_DEFINE.GUI_CREATE_ARMYS:
                // Returns the create-army child exactly as it stands, which may be null. The next
                // case checks that same child for null before going one level deeper.
                gui = m_c_RoleArmysInfo.m_cGUICreateArmy;
                break;
            case GUI_DEFINE.GUI_CHANGE_ARMYNUM:
                // Two levels deep: when the create-army child does not exist, the result is null
                // instead of a NullReferenceException. Once the child exists, its
                // change-army-number panel is returned.
                if (m_c_RoleArmysInfo.m_cGUICreateArmy == null)
                {
                    gui = null;
                }
                else
                {
                    gui = m_c_RoleArmysInfo.m_cGUICreateArmy.m_cGUICreateArmyChangeArmyNum;
                }
                break;
            case GUI_DEFINE.GUI_TRAIN_SOLDIER:
                gui = m_cGUITrainSoldier;
                break;
            case GUI_DEFINE.GUI_PVE_MMT_CITY:
                // The city list and the SP list come from the main panel's CGUICityList and
                // CGUISPList members. GUI_PVE_MMT_MAIN, further down, returns the main panel
                // itself.
                gui = m_cMMTMain.CGUICityList;
                break;
            case GUI_DEFINE.GUI_PVE_MMT_SP:
                gui = m_cMMTMain.CGUISPList;
                break;
            case GUI_DEFINE.GUI_PVE_MMT_MSGINFO:
                gui = m_cGUIMMTMsgInfo;
                break;
            case GUI_DEFINE.GUI_PVE_MMT_DEPLOY:
                gui = m_cGUIMMTBattleDeploy;
                break;
            case GUI_DEFINE.GUI_MMT_BATTLE:
                gui = m_cMMTBattle;
                break;
            case GUI_DEFINE.GUI_MMT_BATTLE_RESOULT:
                gui = m_cMMTBatRes;
                break;
            case GUI_DEFINE.GUI_FUNCTION:
                gui = m_cGUIFunction;
                break;
            case GUI_DEFINE.GUI_SIGN:
                gui = m_cGUIDaySign;
                break;
            case GUI_DEFINE.GUI_PVE_MMT_MAIN:
                gui = m_cMMTMain;
                break;
            // This ID resolves to the abyss list panel, and GUI_ABYSS_ARMY_DEPLOY resolves to the
            // scene deploy panel. The AbyssBattleDeploy instance has no ID here.
            case GUI_DEFINE.GAME_GUI_ABYSSSCENE:
                gui = m_cGUIAbyssList;
                break;
            case GUI_DEFINE.GUI_ABYSS_ARMY_DEPLOY:
                gui = m_cGUIAbyssBattleSceneDeploy;
                break;
            // GUI_APPOINT_HERO_MANAGER resolves to the build-info variant of the field-manager
            // appointment panel, not the field-list variant.
            case GUI_DEFINE.GUI_APPOINT_HERO_MANAGER:
                gui = m_cGUIAppointHeroFieldManagerInBuildInfo;
                break;
            case GUI_DEFINE.GUI_BAG_INFO:
                gui = m_cGUIBag;
                break;
            // An ID that matches no case label leaves gui null, so the method returns null rather
            // than throwing.
            default:
                break;
        }
        // The value is either a panel field, a child read from one, or null. Callers need a null
        // check before using it as a GUIBase.
        return gui;
    }
}
