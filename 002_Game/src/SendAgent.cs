/*
 * Turns game actions into network requests. Most methods build one request packet, copy their
 * arguments into its fields and pass it to m_cSessionMgr.Send with a session id. The seven
 * login-verification methods use LOGIN_SESSION, and every other send uses GAME_SESSION. The only
 * state shared across calls is the SessionManager reference, so SetSessionMgr must run before
 * anything else. ConnectLogin and ConnectGame create and connect the matching session, and some
 * requests also show the GUI loading view through Singleton<GameManager>.GetInstance().
 */
using System;
using System.Collections.Generic;
using Game.Base;
using UnityEngine;

/// <summary>
/// Derives from Singleton&lt;SendAgent&gt; and has a public parameterless constructor. Every method
/// returns void and nothing here reads a reply, so callers get no result back from these methods.
/// </summary>
public class SendAgent : Singleton<SendAgent>
{
    /// <summary>
    /// Assigned only in SetSessionMgr. Every method that sends, connects or disconnects
    /// dereferences it with no null check, so calling any of them before SetSessionMgr throws
    /// NullReferenceException.
    /// </summary>
    private SessionManager m_cSessionMgr;

    private bool isDebug = true;

    // 构造
    public SendAgent()
    {

    }

    // 设置Session管理者
    public void SetSessionMgr(SessionManager sessionMgr)
    {

        // Stores the reference as given, with no null check. Calling this again later sends all
        // subsequent requests through the new manager.
        m_cSessionMgr = sessionMgr;
    }

    // 发送给东果登陆验证包
    public void ReqLoginMiroRelEx(long id, String token)
    {
        // The long id goes into m_lID and the token into m_strSessionID. Unlike most other login
        // methods, nothing is logged here. The packet goes out on the login session, not the game
        // session.
        ReqLoginMiroRelEx packet = new ReqLoginMiroRelEx();
        packet.m_lID = id;
        packet.m_strSessionID = token;

        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    //发送给DownJoy登陆验证包
    public void ReqLoginDownJoyEx(string id, string sessionID)
    {
        // Same two-string shape as ReqLogin91Ex. Only id is written to the log; sessionID goes
        // into the packet but never into the log line.
        ReqLoginDownJoyEx packet = new ReqLoginDownJoyEx();
        packet.m_strID = id;
        packet.m_strSessionID = sessionID;

        GameLog.Log("ReqLoginDownJoyEx : " + id);
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    // 发送给鸭鸭玩登陆验证包
    public void ReqLoginYaYaWanEx(String uid, String token)
    {
        // The uid string is stored in m_iUID and the token in m_strToken, both unchanged.
        ReqLoginYaYaWanEx packet = new ReqLoginYaYaWanEx();
        packet.m_iUID = uid;
        packet.m_strToken = token;

        GameLog.Log("ReqLoginYaYaWanEx : " + uid);
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    // 发送给UC登陆验证包
    public void ReqLoginUCEx(String id)
    {
        // Takes a single value, which lands in m_strSessionID. The log line carries only the
        // method name, not the value.
        ReqLoginUCEx packet = new ReqLoginUCEx();
        packet.m_strSessionID = id;
        GameLog.Log("ReqLoginUCEx");
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    //发送给lenovo 登陆验证包 
    public void ReqLoginLenovo(string st)
    {
        // Logs before the packet is built, so the log line appears even if construction or Send
        // throws. st goes into m_strSessionID.
        GameLog.Log("ReqLoginLenovo");
        ReqLoginLenovo packet = new ReqLoginLenovo();
        packet.m_strSessionID = st;
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    // 发送给WDJ登陆验证包
    public void ReqLoginWDJEx(String id, String sessionID)
    {
        // The field names on this packet are m_iID and m_strSession, which differ from those on
        // the other login packets. Both receive the string arguments unchanged.
        ReqLoginWDJEx packet = new ReqLoginWDJEx();
        packet.m_iID = id;
        packet.m_strSession = sessionID;
        GameLog.Log("ReqLoginWDJEx : " + id);
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }
	
    // 发送给91登陆验证包
    public void ReqLogin91Ex(String id, String sessionID)
    {
        // id goes into m_strID and sessionID into m_strSessionID, then id is logged before the
        // send on LOGIN_SESSION.
        ReqLogin91Ex packet = new ReqLogin91Ex();
        packet.m_strID           = id;
        packet.m_strSessionID  = sessionID;
        GameLog.Log("ReqLogin91Ex : " + id);
        m_cSessionMgr.Send(SESSION_DEFINE.LOGIN_SESSION, packet);
    }

    

    // 连接登陆服务器
    public void ConnectLogin(String ip, int port)
    {
        // Logs the target first, then creates the login session before connecting it by id.
        // Reversing the two steps would try to connect a session this method has not yet created.
        GameLog.Log("ConnectLogin = " + ip + "  port = " + port);
        // 创建登陆回话
        m_cSessionMgr.CreateLoginSession();
        // 连接登陆回话
        m_cSessionMgr.Connect(SESSION_DEFINE.LOGIN_SESSION, ip, port);
    }

	
    // 断开登陆服务器
    public void DisconnectLogin()
    {
        // 断开Login回话
        m_cSessionMgr.Disconnect(SESSION_DEFINE.LOGIN_SESSION);
    }

    // 连接游戏服务器
    public void ConnectGame(String ip, int port)
    {
        // Mirrors ConnectLogin for GAME_SESSION, which is the session id that every non-login
        // request below uses.
        GameLog.Log("ConnectGame = " + ip + " " + port);
        // 创建游戏回话
        m_cSessionMgr.CreateGameSession();
        // 连接游戏回话
        m_cSessionMgr.Connect(SESSION_DEFINE.GAME_SESSION, ip, port);
    }

    // 断开游戏服务器
    public void DisconnectGame()
    {
        // 断开game回话
        m_cSessionMgr.Disconnect(SESSION_DEFINE.GAME_SESSION);
    }

    // 获取玩家信息
    public void GetRole()
    {
        // No fields are set, so the request is distinguished only by its packet type.
        GetRolePktReq packet = new GetRolePktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    /// <summary>
    /// Like GetRole, this sends a field-less packet on the game session.
    /// </summary>
    public void GetRoleSoldier()
    {
        GetRoleSoldierReq packet = new GetRoleSoldierReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

    }

    // 获取好友信息
    public void GetBuddyProperty()
    {
        // Field-less request for the buddy data.
        GetBuddyPropertyReq packet = new GetBuddyPropertyReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 查询好友信息
    public void SearchBuddy(String name)
    {
        // name is copied into m_strName as given; a null or empty string is passed through
        // unchecked.
        SearchBuddyPktReq packet = new SearchBuddyPktReq();
        packet.m_strName = name;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 增加黑名单信息
    public void AddBlack(long roleID)
    {
        // AddBlack, AddBuddy, RemoveBuddy and RemoveBlack all use the same m_i_roleID field and
        // differ only in packet type.
        AddBlackPktReq packet = new AddBlackPktReq();
        packet.m_i_roleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 增加好友信息
    public void AddBuddy(long id)
    {
        AddBuddyPktReq packet = new AddBuddyPktReq();
        packet.m_i_roleID = id;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 删除好友信息
    public void RemoveBuddy(long roleID)
    {
        RemoveBuddyPktReq packet = new RemoveBuddyPktReq();
        packet.m_i_roleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 删除黑名单信息
    public void RemoveBlack(long roleID)
    {
        RemoveBlackPktReq packet = new RemoveBlackPktReq();
        packet.m_i_roleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取城市状态
    public void ReqAreaCity(int areaId)
    {
        // areaId goes into m_iAreaID.
        AreaCityPktReq packet = new AreaCityPktReq();
        packet.m_iAreaID = areaId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取城市信息
    public void ReqCityInfo(int cityID)
    {
        // Shows the loading view before sending. If Send throws, the view is left showing, because
        // nothing here hides it.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        CityInfoPktReq packet = new CityInfoPktReq();
        packet.m_iCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 移除领地
    public void ReqRemoveFief(int cityId)
    {
        // Sends RemoveFiefPktReq. ReqDeleteFief sends DeleteFiefPktReq instead, with the same
        // single m_iCityID field.
        RemoveFiefPktReq packet = new RemoveFiefPktReq();
        packet.m_iCityID = cityId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 已经拥有的地区列表
    public void ReqAreaList()
    {
        // Field-less request for the area list.
        GetAreaListPktReq packet = new GetAreaListPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具升级
    public void ReqItemLevelExtend(long itemID, long targetItemID)
    {
        // Two item ids go out: itemID into m_lItemID and targetItemID into m_lTargetItemID.
        ItemLevelExtendPktReq packet = new ItemLevelExtendPktReq();
        packet.m_lItemID = itemID;
        packet.m_lTargetItemID = targetItemID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具强化
    public void ReqItemLevelUp(long itemID)
    {
        // Single item id in m_lItemID.
        ItemLevelUpPktReq packet = new ItemLevelUpPktReq();
        packet.m_lItemID = itemID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具使用
    public void ReqItemUse(long id, long heroID, bool isAll = false)
    {
        // isAll defaults to false, so a two-argument call sends m_bAll = false.
        ReqItemUse packet = new ReqItemUse();
        packet.m_nID = id;
        packet.m_nHeroID = heroID;
        packet.m_bAll = isAll;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具装备
    public void ReqItemEquip(long itemid)
    {
        // Equip carries only the item id, while ReqItemUnEquip below also carries the hero id.
        ReqItemEquip packet = new ReqItemEquip();
        packet.m_iItemID = itemid;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具卸下
    public void ReqItemUnEquip(long itemid, long heroID)
    {
        // itemid goes into m_iItemID and heroID into m_iHeroID.
        ReqItemUnEquip packet = new ReqItemUnEquip();
        packet.m_iItemID = itemid;
        packet.m_iHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具删除
    public void ReqItemDiscard(long id)
    {
        // The id goes into m_nId, with that exact casing.
        ReqItemDiscard packet = new ReqItemDiscard();
        packet.m_nId = id;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具归类
    public void ReqItemSort()
    {
        // Field-less sort request.
        ReqItemSort packet = new ReqItemSort();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 建筑建造完成
    public void ReqBuildingFinished(long fieldId, long buildingId)
    {
        // fieldId goes into m_iFieldID and buildingId into m_iBuildingID.
        ReqBuildingFinished packet = new ReqBuildingFinished();
        packet.m_iFieldID = fieldId;
        packet.m_iBuildingID = buildingId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 建筑升级取消
    public void ReqCancelLevelUp(long fiefId, long buildId)
    {
        // Sends ReqBuildingLevelUpCancel; here the field id is stored in m_iFiefID rather than
        // m_iFieldID.
        ReqBuildingLevelUpCancel packet = new ReqBuildingLevelUpCancel();
        packet.m_iFiefID = fiefId;
        packet.m_iBuildingID = buildId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 创建军队
    public void CreateArmy(long heroID, long fieldID, int soldierType, int soldierNum)
    {
        // All four fields are set before Send, so the order of assignment has no effect on the
        // packet.
        CreateArmyPktReq packet = new CreateArmyPktReq();
        packet.m_iSoldierType = soldierType;
        packet.m_iSoldierNum = soldierNum;
        packet.m_iHeroID = heroID;
        packet.m_iFieldID = fieldID;

        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取某一军队信息
    public void GetArmy(long armyID)
    {
        // armyID goes into m_iArmyID.
        GetArmyPktReq packet = new GetArmyPktReq();
        packet.m_iArmyID = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取所有军队信息
    public void GetAllArmysInfo()
    {
        // Field-less request for every army's data.
        AllArmysInfoPktReq packet = new AllArmysInfoPktReq();

        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 解散军队
    public void DismissArmy(long armyId)
    {
        // DismissArmy and FallBackArmy have the same shape and differ only in packet type.
        DismissArmyPktReq packet = new DismissArmyPktReq();
        packet.m_iArmyID = armyId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 撤退军队
    public void FallBackArmy(long armyID)
    {

        // armyID goes into m_iArmyID.
        FallBackArmyPktReq packet = new FallBackArmyPktReq();
        packet.m_iArmyID = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取行军时间
    public void ReqMarchArmyTime(long armyID, int cityId)
    {

        // Same field pair as ReqMarchArmy (m_iArmyId and m_iCityID) but a different packet type,
        // so the two requests can be told apart.
        MarchArmyTimePktReq packet = new MarchArmyTimePktReq();
        packet.m_iArmyId = armyID;
        packet.m_iCityID = cityId;

        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 军队行军
    public void ReqMarchArmy(long armyId, int cityId)
    {
        // armyId goes into m_iArmyId and cityId into m_iCityID.
        MarchArmyPktReq packet = new MarchArmyPktReq();
        packet.m_iArmyId = armyId;
        packet.m_iCityID = cityId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 行军加速
    public void ReqMarchArmyAddSpeed(long armyID)
    {
        // Only the army id is sent.
        MarchArmyAddSpeedReq packet = new MarchArmyAddSpeedReq();
        packet.m_iArmyId = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 升级建筑修改将领使用
    public void ReqChangeBuildingUpgradeAppoint(long fieldId, long buildId, long[] lstHero)
    {
        // The packet keeps a reference to the caller's lstHero array, not a copy. Contrast this
        // with GiveSearchHeroFight, which copies its array.
        ReqChangeBuildingUpgradeAppoint packet = new ReqChangeBuildingUpgradeAppoint();
        packet.m_lstHeros = lstHero;
        packet.m_iFieldID = fieldId;
        packet.m_iBuildingID = buildId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 升级建筑使用道具
    public void ReqSpeedUpBuildingUpgrade(long fieldId, long buildId)
    {
        // fieldId goes into m_iFieldID and buildId into m_iBuildingID.
        ReqSpeedUpBuildingUpgrade packet = new ReqSpeedUpBuildingUpgrade();
        packet.m_iFieldID = fieldId;
        packet.m_iBuildingID = buildId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 用于通知Server建筑被删除
    public void ReqDeleteBuild(long fieldId, long buildID)
    {
        // fieldId is stored in m_iFiefID and buildID in m_iBuildID.
        DeleteBuildPktReq packet = new DeleteBuildPktReq();
        packet.m_iFiefID = fieldId;
        packet.m_iBuildID = buildID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //军队攻占当前位置的事件
    public void ArmyLookBattle(long armyID)
    {
        // armyID goes into m_larmyID.
        ArmyLookBattleReq packet = new ArmyLookBattleReq();
        packet.m_larmyID = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 查看玩家所有军队信息
    public void PlayerArmyGetPlayerAllArmys()
    {
        // Shows the loading view first, then sends a field-less GetAllArmysPktReq.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        GetAllArmysPktReq packet = new GetAllArmysPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 军队兵力变更
    public void ReqPlayerArmyChange(long armyID, int soldierType, int soldierNum)
    {
        // The army id is stored in m_iID, next to the soldier type and count.
        ReqPlayerArmyChange packet = new ReqPlayerArmyChange();
        packet.m_iID = armyID;
        packet.m_iSoldierType = soldierType;
        packet.m_iSoldierNum = soldierNum;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 城市状态获取
    public void ReqCityState(int cityID)
    {
        // cityID goes into m_iCityID.
        CityStatePktReq packet = new CityStatePktReq();
        packet.m_iCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 请求皇城驻扎军队信息
    public void GetCityBattleArmy(int cityID, int isAttack, int nPage)
    {
        // isAttack is an int, not a bool, and goes through unchanged along with the page number.
        GetCityBattleArmy packet = new GetCityBattleArmy();
        packet.m_iCityID = cityID;
        packet.m_iIsAttack = isAttack;
        packet.m_nPage = nPage;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

        // Unlike ReqCityInfo, the loading view is shown only after Send, so an exception from Send
        // leaves it hidden.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        // The GUI is given a page one lower than the one sent. For example, nPage = 3 sends 3 and
        // resets the GUI page to 2, and nPage = 0 resets it to -1.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCityBattleArmyInfo().ReSetPageNum(nPage - 1);
    }

    // 请求领地
    public void ReqCreateField(int cityId)
    {
        // Logs, then sends cityId in m_iCityID.
        GameLog.Log("SendAgent : ReqCreateField");
        CreateFieldPktReq packet = new CreateFieldPktReq();
        packet.m_iCityID = cityId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 删除领地
    public void ReqDeleteFief(int cityId)
    {
        // cityId goes into m_iCityID.
        DeleteFiefPktReq packet = new DeleteFiefPktReq();
        packet.m_iCityID = cityId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 请求领地信息
    public void ReqFieldInfo(long fieldId)
    {
        // The field id travels in an EnterFiefPktReq, in m_iFiefID.
        EnterFiefPktReq packet = new EnterFiefPktReq();
        packet.m_iFiefID = fieldId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 攻打皇城
    public void ReqCityBattle(int cityID)
    {

        // cityID goes into m_iCityID.
        CityBattleReq packet = new CityBattleReq();
        packet.m_iCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 创建角色
    public void CreateRole(String name, int icon, int sex, int country)
    {
        // name, icon, sex and country each go into their own field, with no range checks here.
        CreateRolePktReq packet = new CreateRolePktReq();
        packet.m_str_name = name;
        packet.m_iIcon = icon;
        packet.m_i_sex = sex;
        packet.m_i_country = country;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

    }

    // 辞退武将
    public void DismissHero(long heroId)
    {
        // heroId goes into m_iHeroID.
        DismissHeroPktReq packet = new DismissHeroPktReq();
        packet.m_iHeroID = heroId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 放逐武将
    public void HeroTransferReq(long heroId)
    {
        // The packet class is HeroTransfer, not a *Req type; heroId goes into m_iHeroID.
        HeroTransfer packet = new HeroTransfer();
        packet.m_iHeroID = heroId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 重发获取将领军队
    public void SearchHeroGetArmys()
    {
        // Field-less request.
        ReqSearchHeroGetArmy packet = new ReqSearchHeroGetArmy();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    // 查看武将
    public void SearchHero(long appointHeroId, int searchType)
    {
        // appointHeroId goes into m_iAppointHeroID and searchType into m_iSearchType.
        SearchHeroPktReq packet = new SearchHeroPktReq();
        packet.m_iAppointHeroID = appointHeroId;
        packet.m_iSearchType = searchType;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取搜索武将
    public void GetLastSearchHero()
    {
        // Field-less request.
        GetLastSearchHeroReq packet = new GetLastSearchHeroReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取搜索武将信息，给金币
    public void GiveSearchHeroGold(int heroTableID)
    {
        // Sends only the table id.
        GiveSearchHeroGold packet = new GiveSearchHeroGold();
        packet.m_iHeroTableID = heroTableID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取搜索武将信息，给兵
    public void GiveSearchHeroFight(int heroTableID, long[] armyIDs)
    {
        // Sends the table id together with a copy of the army list.
        GiveSearchHeroFight packet = new GiveSearchHeroFight();
        packet.m_iHeroTableID = heroTableID;
        // Allocates a fresh array and copies into it, so later edits to armyIDs do not reach the
        // packet. A null armyIDs throws NullReferenceException at Length, and an empty one sends
        // an empty list.
        packet.m_lstArmyIDs = new long[armyIDs.Length];
        armyIDs.CopyTo(packet.m_lstArmyIDs, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 雇佣搜索武将
    public void HireSearchHero(int tableID)
    {
        // tableID goes into m_iTableID.
        HireSearchHeroPktReq packet = new HireSearchHeroPktReq();
        packet.m_iTableID = tableID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 点击建造等级1的建筑时使用该协议
    public void ReqCreateBuild(long fieldId, int buildIndex, int itemId, long[] lstHero)
    {
        // lstHero is stored by reference, as in ReqUpLevelBuild. itemId goes into m_iItemID and
        // buildIndex into m_iBuildingIndex.
        CreateBuildPktReq packet = new CreateBuildPktReq();
        packet.m_iBuildingIndex = buildIndex;
        packet.m_iFieldID = fieldId;
        packet.m_iItemID = itemId;
        packet.m_lstHeros = lstHero;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 侧面板取消任命
    public void RemoveFieldManagerInBuildingInfo(long fieldID)
    {
        // Sends the in-building-info packet. RemoveFieldManager sends RemoveFieldManagerReq with
        // the same m_lFieldID field.
        RemoveFieldManagerInBuildingInfo packet = new RemoveFieldManagerInBuildingInfo();
        packet.m_lFieldID = fieldID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 侧面板任命
    public void AppointFieldManagerInBuildingInfo(long heroID, long fieldID)
    {
        // The in-building-info counterpart of AppointFieldManager, with the same m_lFieldID and
        // m_lHeroID fields but a different packet class.
        AppointFieldManagerInBuildInfoReq packet = new AppointFieldManagerInBuildInfoReq();
        packet.m_lFieldID = fieldID;
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 拆除建筑
    public void ReqRemoveBuild(long fieldId, long buildId)
    {
        // buildId goes into m_iBuildingID and fieldId into m_iFieldID.
        RemoveBuildPktReq packet = new RemoveBuildPktReq();
        packet.m_iBuildingID = buildId;
        packet.m_iFieldID = fieldId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 兵营征兵
    public void ReqTrainSoldier(long fieldId, int num, int itemId)
    {
        // The itemId argument is stored in m_iTableID, and num in m_iNum.
        TrainSoldierPktReq packet = new TrainSoldierPktReq();
        packet.m_iFieldID = fieldId;
        packet.m_iTableID = itemId;
        packet.m_iNum = num;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 建筑升级
    public void ReqUpLevelBuild(long fieldId, long buildId, long[] lstHero)
    {
        // lstHero is assigned by reference, not copied.
        UpLevelBuildPktReq packet = new UpLevelBuildPktReq();
        packet.m_lstHeros = lstHero;
        packet.m_iFieldID = fieldId;
        packet.m_iBuildingID = buildId;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 以军队名义挑战怪物
    public void ReqMonsterAddAllArmy(long[] armyLst)
    {
        // armyLst is stored by reference in m_vecArmyID.
        MonsterAddAllArmyReq packet = new MonsterAddAllArmyReq();
        packet.m_vecArmyID = armyLst;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 查询上次副本
    public void ReqMonsterLastTime()
    {
        // Field-less request.
        MonsterLastTimeReq packet = new MonsterLastTimeReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 挑战怪物
    public void ReqMonsterFightEx(long mapID, int pos, long[] armyID, int[] armyNum)
    {
        // Both arrays are assigned by reference. Nothing here checks that armyID and armyNum have
        // the same length.
        MonsterFightExPktReq packet = new MonsterFightExPktReq();
        packet.m_lID = mapID;
        packet.m_iPos = pos;
        packet.m_vecArmyID = armyID;
        packet.m_vecArmyNum = armyNum;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取可挑战怪物军队信息
    public void ReqMonsterArmy()
    {
        // Field-less request.
        MonsterArmyPktReq packet = new MonsterArmyPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 进入挑战怪物
    public void ReqMonsterEnter(int id)
    {
        // id goes into m_iID.
        MonsterEnterPktReq packet = new MonsterEnterPktReq();
        packet.m_iID = id;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 地下城重制
    public void ReqMonsterReset(long id, int nTimes)
    {
        // nTimes is stored in m_iReset.
        MonsterResetPktReq packet = new MonsterResetPktReq();
        packet.m_lID = id;
        packet.m_iReset = nTimes;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 道具合成
    public void ReqItemCompose(int itemTableID)
    {
        // itemTableID goes into m_iItemTableID.
        ReqItemCompose packet = new ReqItemCompose();
        packet.m_iItemTableID = itemTableID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求聊天
    public void ReqChat(int chatType, string text, string privateTargetRoleName)
    {
        // Logs the chat type, text and target name before sending. All three go into the packet
        // unchanged, even when the target name is empty or null.
        GameLog.Log("ReqChat : " + chatType + "  " + text + " " + privateTargetRoleName);
        ChatPackReq packet = new ChatPackReq();
        packet.m_iChatType = chatType;
        packet.m_strText = text;
        packet.m_strTargetName = privateTargetRoleName;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //任务完成
    public void ReqMissionFnished(int taskID)
    {
        // taskID goes into m_nMissionID.
        MissionFnishReq packet = new MissionFnishReq();
        packet.m_nMissionID = taskID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求邮件
    public void ReqMail()
    {
        // Field-less request.
        MailReq packet = new MailReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //发送邮件
    public void ReqSendMail(string content, string title, string sendToName)
    {
        // content, title and sendToName go into m_strContent, m_strTitle and m_strToRoleName.
        MailSendReq packet = new MailSendReq();
        packet.m_strContent = content;
        packet.m_strTitle = title;
        packet.m_strToRoleName = sendToName;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //发送BUG
    public void ReqSendBug(string info)
    {

        // info goes into m_strContent.
        BugSendReq packet = new BugSendReq();
        packet.m_strContent = info;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //删除邮件
    public void ReqDeleteMail(long mailID)
    {
        // ReqDeleteMail and ReqReadMail share the m_nMailID field and differ only in packet type.
        MailDeleteReq packet = new MailDeleteReq();
        packet.m_nMailID = mailID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //读取邮件
    public void ReqReadMail(long mailID)
    {
        // mailID goes into m_nMailID.
        MailReadReq packet = new MailReadReq();
        packet.m_nMailID = mailID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //邮件添加好友
    public void MailAddBuddy(long roleID)
    {
        // Sends MailAddBuddy with m_lRoleID. This is a different packet from AddBuddy, which uses
        // m_i_roleID.
        MailAddBuddy packet = new MailAddBuddy();
        packet.m_lRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取领地信息
    public void GetFieldList()
    {
        // Field-less request.
        GetFieldListReq packet = new GetFieldListReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //任命军曹
    public void AppointFieldManager(long heroID, long fieldID)
    {
        // The field-list counterpart of AppointFieldManagerInBuildingInfo, using a separate packet
        // class.
        AppointFieldManagerInFieldListReq packet = new AppointFieldManagerInFieldListReq();
        packet.m_lFieldID = fieldID;
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //取消任命军曹
    public void RemoveFieldManager(long fieldID)
    {
        // fieldID goes into m_lFieldID.
        RemoveFieldManagerReq packet = new RemoveFieldManagerReq();
        packet.m_lFieldID = fieldID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //移动领地
    public void MoveField(long fieldID, int cityID)
    {
        // MoveField and RebuildField have the same shape (m_iCityID and m_lFieldID) and differ
        // only in packet type.
        MoveFieldReq packet = new MoveFieldReq();
        packet.m_iCityID = cityID;
        packet.m_lFieldID = fieldID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //重建领地
    public void RebuildField(long fieldID, int cityID)
    {
        // cityID goes into m_iCityID and fieldID into m_lFieldID.
        RebuildFieldReq packet = new RebuildFieldReq();
        packet.m_iCityID = cityID;
        packet.m_lFieldID = fieldID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //ShopReq
    public void ReqShop()
    {
        // Shows the loading view before sending the field-less shop request.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        ShopReq packet = new ShopReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取单个道具信息
    public void ReqItemPrice(int nItemID)
    {
        // Shows the loading view before sending; nItemID goes into m_nItemID.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        ItemReq packet = new ItemReq();
        packet.m_nItemID = nItemID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqShopBuy(int itemID, int count, bool ack)
    {
        // The ack flag is stored in m_bRes.
        ShopBuyReq packet = new ShopBuyReq();
        packet.m_nItemID = itemID;
        packet.m_nCount = count;
        packet.m_bRes = ack;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

        // The loading view is shown after Send here, so an exception from Send leaves it hidden.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
    }

    // 请求购买点数 
    public void SendReqBuyPoint(long ID)
    {
        // SendReqBuyPoint and SendBuyPoint both put the id in m_nMapID; only the packet type
        // differs.
        ReqBuyPoint packet = new ReqBuyPoint();
        packet.m_nMapID = ID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 购买点数 
    public void SendBuyPoint(long ID)
    {
        // ID goes into m_nMapID.
        BuyPoint packet = new BuyPoint();
        packet.m_nMapID = ID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    //创建军团
    public void CreateLegion(string legionName)
    {
        // legionName goes into m_strLegionName.
        CreateLegionPktReq packet = new CreateLegionPktReq();
        packet.m_strLegionName = legionName;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //改变团长宣言
    public void ChangeNotice(string notice)
    {
        // notice goes into m_strNotice.
        ChangeNoticePktReq packet = new ChangeNoticePktReq();
        packet.m_strNotice = notice;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取加入的军团列表
    public void GetJoinLegionList()
    {
        // Field-less request.
        GetJoinLegionListPktReq packet = new GetJoinLegionListPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取军团排名列表
    public void GetRankingLegionList()
    {
        // Field-less request.
        LegionGetRankingListReq packet = new LegionGetRankingListReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求加入哪一个军团
    public void JoinLegion(long legionID)
    {
        // legionID goes into m_iLegionID.
        JoinLegionPktReq packet = new JoinLegionPktReq();
        packet.m_iLegionID = legionID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //向军团长请求改名
    public void RenameLegion(string name)
    {
        // name goes into m_strName.
        RenameLegionPktReq packet = new RenameLegionPktReq();
        packet.m_strName = name;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取军团资产
    public void GetLegionBase()
    {
        // Field-less request.
        GetLegionPropertyPktReq packet = new GetLegionPropertyPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求取消国王征召 
    public void CancelRequestLegionMobilize(int cityID)
    {
        // cityID goes into m_nCityID, with the n prefix rather than i.
        CnacelRequestMobilizePktReq packet = new CnacelRequestMobilizePktReq();
        packet.m_nCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取请求加入列表
    public void GetLegionAskMember()
    {
        // Field-less request.
        GetLegionAskMemberPktReq packet = new GetLegionAskMemberPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //离开军团
    public void QuitLegion()
    {
        // QuitLegion sends CancelLegionPktReq with no fields.
        CancelLegionPktReq packet = new CancelLegionPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //解散军团
    public void DissolutionLegion(long legionID)
    {
        // legionID goes into m_nLegionID.
        DissolutionLegionPktReq packet = new DissolutionLegionPktReq();
        packet.m_nLegionID = legionID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取军团列表
    public void GetLegionMember()
    {
        // Field-less request.
        GetLegionMemberPktReq packet = new GetLegionMemberPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //拒绝加入军团请求 
    public void RemoveLegionAskMember(long roleID)
    {
        // The accept and reject requests both carry only m_iRoleID and differ only in packet type.
        RemoveLegionAskMemberPktReq packet = new RemoveLegionAskMemberPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //接受请求请求 
    public void AddLegionAskMember(long roleID)
    {
        // roleID goes into m_iRoleID.
        AddLegionAskMemberPktReq packet = new AddLegionAskMemberPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 晋升职位
    public void UpLegionMemberPosition(long roleID)
    {
        // The promote, demote, shift-leader and remove requests below all carry only m_iRoleID.
        UpLegionMemberPositionPktReq packet = new UpLegionMemberPositionPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //降级职位 
    public void DownLegionMemberPosition(long roleID)
    {
        // roleID goes into m_iRoleID.
        DownLegionMemberPositionPktReq packet = new DownLegionMemberPositionPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //昭告天下，并替换团长 
    public void ShiftLegionLeader(long roleID)
    {
        // roleID goes into m_iRoleID.
        ShiftLegionLeaderPktReq packet = new ShiftLegionLeaderPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //驱逐成员 
    public void RemoveLegionMember(long roleID)
    {
        // roleID goes into m_iRoleID.
        RemoveLegionMemberPktReq packet = new RemoveLegionMemberPktReq();
        packet.m_iRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //召集军团成员
    public void LegionCreateMobilize(int cityID, int time)
    {
        MobilizeLegionMemberPktReq packet = new MobilizeLegionMemberPktReq();
        packet.m_iCityID = cityID;
        // The time is scaled by 60 before sending, so time = 5 sends 300. Any time above 35791394
        // makes the product exceed the int range.
        packet.m_iTime = time * 60;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //参战
    public void JoinMobilize(int mobilizeID, long armyID)
    {
        // mobilizeID is stored in m_iMobilizeIndex and armyID in m_nArmyID.
        JoinMobilizePktReq packet = new JoinMobilizePktReq();
        packet.m_iMobilizeIndex = mobilizeID;
        packet.m_nArmyID = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //退出征召
    public void CancelLegionMobilize(long armyID)
    {
        // armyID goes into m_nArmyID.
        CancelLegionMobilizePktReq packet = new CancelLegionMobilizePktReq();
        packet.m_nArmyID = armyID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取军团 征召列表 
    public void GetLegionMobilize()
    {
        // Field-less request.
        GetLegionMobilizePktReq packet = new GetLegionMobilizePktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

    }

    // 超时请求 
    public void GetLegionTimeOverReq()
    {
        // Field-less request.
        LegionTimeOverPktReq packet = new LegionTimeOverPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //取消申请消息 
    public void CancelRequest(long legionID)
    {
        // legionID goes into m_nLegionID.
        CancelRequestLegionPktReq packet = new CancelRequestLegionPktReq();
        packet.m_nLegionID = legionID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    /// <summary>
    /// Unlike the next four country requests, this one does not show the loading view.
    /// </summary>
    public void GetCountryBase()
    {
        GetCountryBasePktReq packet = new GetCountryBasePktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void GetCountryElection()
    {
        // 国家选举
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        // Sent after the loading view is shown.
        GetCountryElectionPktReq packet = new GetCountryElectionPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void GetCountryPolitics()
    {
        // 国家内政
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        // Sent after the loading view is shown.
        GetCountryPoliticsPktReq packet = new GetCountryPoliticsPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    public void GetCountryMalitray()
    {
        // 国家军事
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        // Sent after the loading view is shown.
        GetCountryMilitaryPktReq packet = new GetCountryMilitaryPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    public void GetCountryReward()
    {
        // 国家奖赏
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
        // Sent after the loading view is shown.
        GetCountryRewardPktReq packet = new GetCountryRewardPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 国王选举请求 
    public void JoinCountryElection()
    {
        // Field-less request.
        CountryElectionJoinPktReq packet = new CountryElectionJoinPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 国王投票 
    public void TicketCountryElection(long roleID)
    {
        // roleID goes into m_lRoleID.
        CountryElectionTicketPktReq packet = new CountryElectionTicketPktReq();
        packet.m_lRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 开辟领地 
    public void ExpandCityField(int cityID)
    {
        // cityID goes into m_iCityID.
        CountryCityFieldPktReq packet = new CountryCityFieldPktReq();
        packet.m_iCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    // 改变皇城战斗值 
    public void ChangeCityBattleValue(int cityID, int battleValue)
    {
        // cityID goes into m_iCityID and battleValue into m_iBattleValue.
        CountryCityOrderPktReq packet = new CountryCityOrderPktReq();
        packet.m_iCityID = cityID;
        packet.m_iBattleValue = battleValue;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 皇城征收 
    public void CountryCityCall(int index, int cityID)
    {
        // index goes into m_iCallIndex and cityID into m_iCityID.
        CountryCityCallPktReq packet = new CountryCityCallPktReq();
        packet.m_iCallIndex = index;
        packet.m_iCityID = cityID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    // 国王领取工资的请求 
    public void CountrySalary()
    {
        // Field-less request.
        CountrySalaryPktReq packet = new CountrySalaryPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //往巴特拉奉献纳贡
    public void CountryGod()
    {
        // Sends a field-less CountryCodItem packet.
        CountryCodItem packet = new CountryCodItem();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 国王任命 
    public void CountryAppoint(int type, String name)
    {
        // type goes into m_iType and name into m_strName.
        CountryAppointPktReq packet = new CountryAppointPktReq();
        packet.m_iType = type;
        packet.m_strName = name;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 改变公告
    public void CountryNotice(String notice)
    {
        // notice goes into m_strNotice.
        CountryNoticeReq packet = new CountryNoticeReq();
        packet.m_strNotice = notice;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 国家历史事件 
    public void CountryEventLog(int index, int num)
    {
        // The two ints go into m_iEventIndex and m_iEventNum, with no range checks here.
        GetCountryEventLogPktReq packet = new GetCountryEventLogPktReq();
        packet.m_iEventIndex = index;
        packet.m_iEventNum = num;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    // 离开国家
    public void LeaveCountryReq(int nCountryID)
    {
        // nCountryID goes into m_nCountryID.
        ReqLeaveCountry packet = new ReqLeaveCountry();
        packet.m_nCountryID = nCountryID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void SelectLeaveCountryReq()
    {
        // Field-less request; the loading view is shown only after Send returns.
        ReqSelectLeaveCountry packet = new ReqSelectLeaveCountry();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
    }

    // 获取可入侵的皇城
    public void ReqSneakAttackCountry(int countryID)
    {
        // countryID goes into m_iCountryID.
        SneakAttackCityReq packet = new SneakAttackCityReq();
        packet.m_iCountryID = countryID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取可入侵的地区
    public void ReqSneakAttackRole(long roleID)
    {
        // roleID goes into m_lTargetRoleID.
        SneakAttackRoleFieldReq packet = new SneakAttackRoleFieldReq();
        packet.m_lTargetRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取可复仇领地信息
    public void ReqSneakAttackRevenge()
    {
        // Field-less request.
        SneakAttackRevengeReq packet = new SneakAttackRevengeReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取可复仇的角色
    public void SneakAttackCanRevengeRoles()
    {
        // Shows the loading view before sending.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        SneakAttackCanRevengeRolesReq packet = new SneakAttackCanRevengeRolesReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 获取全国城市状态
    public void ReqSneakGetAllCountryCityState()
    {
        // Shows the loading view before sending.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        ReqSneakGetAllCountryCityState packet = new ReqSneakGetAllCountryCityState();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 复仇前获取入侵者信息
    public void SneakAttackRevengeRoleLook(long pvpID)
    {
        // pvpID goes into m_lPvpID.
        SneakAttackRevengeRoleLookReq packet = new SneakAttackRevengeRoleLookReq();
        packet.m_lPvpID = pvpID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 复仇攻击
    public void SneakAttackRevengeAttack(long roleID)
    {
        // roleID goes into m_lTargetRoleID.
        SneakAttackRevengeAttack packet = new SneakAttackRevengeAttack();
        packet.m_lTargetRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 暗袭军队部署情况
    public void SneakGetArmyDeploy()
    {
        // Field-less request.
        SneakGetArmyDeployReq packet = new SneakGetArmyDeployReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 改变暗袭部署情况
    public void SneakSaveArmyDeployChange(long[] armys)
    {
        SneakSaveArmyDeployChange packet = new SneakSaveArmyDeployChange();
        // Copies armys into a new array, so the caller can reuse its array. A null armys throws
        // NullReferenceException before Send.
        packet.m_lstArmyDeploy = new long[armys.Length];
        armys.CopyTo(packet.m_lstArmyDeploy, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 请求玩家信息
    public void ReqReadPlayerInfo(long id)
    {
        // id goes into m_nPlayerID.
        ReadOtherPlayerInfoPktReq packet = new ReadOtherPlayerInfoPktReq();
        packet.m_nPlayerID = id;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求个性签名
    public void ReqSignature(String text)
    {
        SignaturePkrReq packet = new SignaturePkrReq();
        packet.m_strText = text;
        // Logs the signature text after filling the packet and before the send.
        GameLog.Log("ReqSignature text is:" + text);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求排名
    public void ReqRankingTotleInfo(int start, int end)
    {
        // start goes into m_iStartIndex and end into m_iEndIndex; nothing here checks that start
        // is not greater than end.
        ReqRankingTotalInfo packet = new ReqRankingTotalInfo();
        packet.m_iStartIndex = start;
        packet.m_iEndIndex = end;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqRankingMatchRoleInfo()
    {
        // Shows the loading view before sending.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        ReqRankingMatchRoleInfo packet = new ReqRankingMatchRoleInfo();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqRankingMatch(long roleID, long[] armyIDs)
    {
        ReqRankingMatch packet = new ReqRankingMatch();
        packet.m_lRoleID = roleID;
        // Copies armyIDs into a packet-owned array; a null armyIDs throws NullReferenceException
        // here.
        packet.m_lstArmyIDs = new long[armyIDs.Length];
        armyIDs.CopyTo(packet.m_lstArmyIDs, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqRankingReward()
    {
        // Field-less request.
        ReqRankingReward packet = new ReqRankingReward();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqRankingMatchArmyDeploy(long roleID)
    {
        // roleID goes into m_lRoleID.
        ReqRankingMatchArmyDeploy packet = new ReqRankingMatchArmyDeploy();
        packet.m_lRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求冲关排名
    public void ReqLevelRankInfo()
    {
        // Field-less request.
        ReqLevelRanking packet = new ReqLevelRanking();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求战力排名
    public void ReqWarRankInfo()
    {
        // Field-less request.
        ReqWarRanking packet = new ReqWarRanking();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 军队自动补兵
    public void ArmyAutoSupple(long[] armyIDs)
    {
        ArmyAutoSuppleReq packet = new ArmyAutoSuppleReq();

        // Copies armyIDs into a packet-owned array.
        packet.m_lstArmyIDs = new long[armyIDs.Length];
        armyIDs.CopyTo(packet.m_lstArmyIDs, 0);

        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //新手导航存盘
    public void ReqGuideSave(int guideID)
    {
        ReqGuideSave packet = new ReqGuideSave();

        // guideID goes into m_iGuideID.
        packet.m_iGuideID = guideID;

        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 领取礼品码
    public void GiftGetReq(long giftID)
    {
        GiftGetReq packet = new GiftGetReq();
        // giftID goes into m_lGiftID.
        packet.m_lGiftID = giftID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 系统消息公告
    public void ReqSystemNoticeList()
    {
        // Field-less request.
        ReqSystemNoticeList packet = new ReqSystemNoticeList();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqYeePay(int gold)
    {
        ReqYeePay packet = new ReqYeePay();
        // The gold argument is stored in the packet's num field.
        packet.num = gold;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 充值比例
    public void ReqRechargeRate()
    {
        // Field-less request.
        RechargeRate packet = new RechargeRate();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void RechargePayID(int num, int type)
    {
        // Logs through Unity's Debug.Log rather than GameLog.Log.
        Debug.Log("RechargePayID :" + num + " " + type);

        RechargePayID packet = new RechargePayID();
        packet.m_iPayNum = num;
        packet.m_iType = type;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }
    public void RechargeVIPPayID(int num, int type)
    {
        // Same field pair as RechargePayID, m_iPayNum and m_iType, but a different packet type and
        // no log line.
        RechargeVIPPayID packet = new RechargeVIPPayID();
        packet.m_iPayNum = num;
        packet.m_iType = type;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqCountryWarMapInfo()
    {
        // Field-less request.
        CountryWarMapInfoReq packet = new CountryWarMapInfoReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqSelfCountryMap()
    {
        Debug.Log("请求自己国家的地图");
        // Field-less request, logged through Debug.Log.
        SelfCountryMapReq packet = new SelfCountryMapReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqOtherCountryMap(int nCountryID)
    {
        Debug.Log("请求其它国家的地图");

        // nCountryID goes into m_iCountry.
        OtherCountryMapReq packet = new OtherCountryMapReq();
        packet.m_iCountry = nCountryID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqInvadeList()
    {
        Debug.Log("请求入侵列表");
        // Field-less request.
        InvadeListReq packet = new InvadeListReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqEnterSelfCitySP(int nPveLevel)
    {
        Debug.Log("请求进入自己国家城市据点 " + nPveLevel);
        // nPveLevel goes into m_iPveLevel.
        EnterSelfCityStrongPoint packet = new EnterSelfCityStrongPoint();
        packet.m_iPveLevel = nPveLevel;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqOtherCitySP(int nCountry, int nPvpLevel)
    {
        Debug.Log("请求进入其它国家城市据点" + nCountry + "  " + nPvpLevel);
        // nCountry goes into m_iCountryID and nPvpLevel into m_iPvpLevel.
        EnterOtherCitySPReq packet = new EnterOtherCitySPReq();
        packet.m_iCountryID = nCountry;
        packet.m_iPvpLevel = nPvpLevel;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqGetArmyList()
    {
        Debug.Log("请求军队列表");
        // Field-less request.
        GetArmyList packet = new GetArmyList();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqOtherCountryWar(int nCountry, int nLevel, int nPoint, long[] armyList)
    {
        // 预留
    }

    public void ReqPveWar(int nLevel, int nPoint, long[] armyList)
    {
        // Reads armyList.Length for the log line, so a null list throws NullReferenceException
        // before any packet is built.
        Debug.Log("PVE战斗  第" + nLevel + "关   " + nPoint + "号据点  " + armyList.Length);
        Pve_FightReq packet = new Pve_FightReq();
        packet.m_iPvpLevel = nLevel;
        packet.m_iPvpPoint = nPoint;
        // nLevel and nPoint land in the m_iPvpLevel and m_iPvpPoint fields of Pve_FightReq. The
        // army list is copied into a packet-owned array.
        packet.m_iArmyArray = new long[armyList.Length];
        armyList.CopyTo(packet.m_iArmyArray, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqPvpWar(int nCountry, int nLevel, int nPoint, long[] armyList)
    {
        Debug.Log("PVP战斗 国家" + nCountry + " 等级 " + nLevel + " 据点 " + nPoint);
        // The log line does not touch armyList, so a null list first throws when Length is read.
        Pvp_FightReq packet = new Pvp_FightReq();
        packet.m_iCountry = nCountry;
        packet.m_iPvpLevel = nLevel;
        packet.m_iPvpPoint = nPoint;
        packet.m_iArmyArray = new long[armyList.Length];
        armyList.CopyTo(packet.m_iArmyArray, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqPvpConfirm()
    {
        Debug.Log("PVP确定");
        // Sends a field-less Pve_ConfirmReq.
        Pve_ConfirmReq packet = new Pve_ConfirmReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqPvpCancel(int nCountry, int nPvpLevel, int nPvpPoint)
    {
        //预留 皇城功能
    }

    public void ReqInvadeArmyList(long roleID)
    {
        Debug.Log("攻打入侵列表前，获取军队信息");
        Invade_ArmyListReq packet = new Invade_ArmyListReq();
        // The role id is stored in nRoleID, which has no m_ prefix.
        packet.nRoleID = roleID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqInvadeFight(long nRoleID, long[] army)
    {
        Debug.Log("攻打入侵者" + nRoleID);
        Invade_FightReq packet = new Invade_FightReq();
        packet.m_iRoleID = nRoleID;
        // Copies army into a packet-owned array after storing the target role id.
        packet.m_iArmyList = new long[army.Length];
        army.CopyTo(packet.m_iArmyList, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqActiveQuestList()
    {
        // Field-less request.
        ActiveQuestListPktReq packet = new ActiveQuestListPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqActiveQuestReward(int questID, int index)
    {
        // questID goes into m_iID and index into m_iIndex.
        ActiveQuestRewardPktReq packet = new ActiveQuestRewardPktReq();
        packet.m_iID = questID;
        packet.m_iIndex = index;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    //请求训练将领的基本属性
    public void ReqTrainBase(long heroID)
    {
        // The training requests below that take a hero id put it in m_lHeroID and differ only in
        // packet type.
        TrainBasePktReq packet = new TrainBasePktReq();
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求训练将领的修炼加成
    public void ReqTrainPro(long heroID)
    {
        // heroID goes into m_lHeroID.
        TrainProPktReq packet = new TrainProPktReq();
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //获取训练将领的基本属性和修炼加成
    public void ReqTrainHeroInfo(long heroID)
    {
        // heroID goes into m_lHeroID.
        TrainHeroInfoPktReq packet = new TrainHeroInfoPktReq();
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求训练将领剩余升级时间
    public void ReqTrainSpeedupTufei()
    {
        // The only training request here with no hero id.
        TrainSpeedupTufeiPktReq packet = new TrainSpeedupTufeiPktReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求停止训练将领
    public void ReqTrainStop(long heroID)
    {
        // heroID goes into m_lHeroID.
        TrainStopPktReq packet = new TrainStopPktReq();
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求获得训练将领的剩余升级时间
    public void ReqTrainTufei(long heroID)
    {
        // heroID goes into m_lHeroID.
        TrainTufeiPktReq packet = new TrainTufeiPktReq();
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求矿山掠夺游戏是否开启
    public void RobMonsterGetState()
    {
        // Field-less request.
        RobMonsterGetState packet = new RobMonsterGetState();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求野心掠夺场景列表
    public void ReqRobMonsterGetScene()
    {
        // Field-less request.
        ReqRobMonsterGetScene packet = new ReqRobMonsterGetScene();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求进入野心掠夺场景
    public void ReqRobMonsterEnterScene(int id)
    {
        ReqRobMonsterEnterScene packet = new ReqRobMonsterEnterScene();
        // This packet uses a lowercase id field.
        packet.id = id;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求野心掠夺场景中部署军队
    public void ReqRobMonsterDeployArmy(int sceneID, long[] armys)
    {
        ReqRobMonsterDeployArmy packet = new ReqRobMonsterDeployArmy();
        packet.sceneID = sceneID;
        // Copies armys into armyIDs, a packet-owned array; a null armys throws here.
        packet.armyIDs = new long[armys.Length];
        armys.CopyTo(packet.armyIDs, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求离开野心掠夺场景
    public void ReqRobMonsterLeaveScene(int sceneID)
    {
        ReqRobMonsterLeaveScene packet = new ReqRobMonsterLeaveScene();
        // Logs the scene id before setting it on the packet.
        GameLog.Log("sceneID = " + sceneID);
        packet.id = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }



    //在当前场景攻击怪物
    public void ReqRobMonsterAttackMonster(int sceneID, int monsterID)
    {
        ReqRobMonsterAttackMonster packet = new ReqRobMonsterAttackMonster();
        packet.sceneID = sceneID;
        packet.monsterID = monsterID;
        // Logs only the monster id; the scene id goes into the packet but not into the log.
        GameLog.Log("ReqRobMonsterAttackMonster ：" + monsterID);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }
    //请求刷新野心掠夺场景中的怪物
    public void RobMonsterRefreshMonster(int sceneID)
    {
        RobMonsterRefreshMonster packet = new RobMonsterRefreshMonster();
        // sceneID goes into sceneID.
        packet.sceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求签到礼品信息
    public void ReqSignGiftInfo()
    {
        // Field-less request.
        ReqSignGiftInfo packet = new ReqSignGiftInfo();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //登录签到礼品领取
    public void ReqSignGiftGetLoginGift()
    {
        // Field-less request.
        ReqSignGiftGetLoginGift packet = new ReqSignGiftGetLoginGift();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //累计签到礼品领取
    public void ReqSignGiftGetCountGift(int signID)
    {
        ReqSignGiftGetCountGift packet = new ReqSignGiftGetCountGift();
        // signID goes into m_iSignID.
        packet.m_iSignID = signID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }
    //领取签到奖励
    public void ReqSignGiftSign()
    {
        // Field-less request.
        ReqSignGiftSign packet = new ReqSignGiftSign();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

	// VIP
    public void VIPRoleCurInfo()
    {
        // Field-less request.
        VIPRoleCurInfo packet = new VIPRoleCurInfo();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }
	//领取vip返利
    public void VIPGetGoldReturn()
    {
        // Field-less request.
        VIPGetGoldReturn packet = new VIPGetGoldReturn();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 将领成长使用
    public void HeroGrowItemUse(int type, long heroID)
    {
        HeroGrowItemUse packet = new HeroGrowItemUse();
        // type goes into m_iType and heroID into m_lHeroID.
        packet.m_iType = type;
        packet.m_lHeroID = heroID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }



    // 参加短信分享获取活动信息
    public void ReqSMSShareGetInfo()
    {
        // Field-less request.
        ReqSMSShareGetInfo packet = new ReqSMSShareGetInfo();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求短信分享已发送短信给指定手机号码
    public void ReqSMSShareSendSuccess( string phoneNum )
    {
        // The phone number is written to the log and then to m_strPhoneNum.
        GameLog.Log("ReqSMSShareSendSuccess " + phoneNum);
        ReqSMSShareSendSuccess packet = new ReqSMSShareSendSuccess();
        packet.m_strPhoneNum = phoneNum;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 请求深渊怪物的场景列表
    public void ReqAbyssMonsterSceneList()
    {
        // Field-less request.
        ReqAbyssMonsterSceneList packet = new ReqAbyssMonsterSceneList();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求深渊挑战布兵
    public void ReqAbyssMonsterDeployArmy(int sceneID, long[] armys)
    {
        ReqAbyssMonsterDeployArmy packet = new ReqAbyssMonsterDeployArmy();
        // Copies armys into a packet-owned array before setting the scene id; a null armys throws
        // at Length.
        packet.m_lstArmys = new long[armys.Length];
        armys.CopyTo(packet.m_lstArmys, 0);
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    // 请求使用道具
    public void ReqReqAbyssMonsterUseItem(int sceneID, int itemID, int mapIndex)
    {
        // sceneID goes into m_iSceneID, itemID into m_iItemID and mapIndex into m_iMapIndex.
        ReqAbyssMonsterUseItem packet = new ReqAbyssMonsterUseItem();
        packet.m_iSceneID = sceneID;
        packet.m_iItemID = itemID;
        packet.m_iMapIndex = mapIndex;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求攻击深渊怪物
    public void ReqAbyssMonsterAttMonster(int monsterIndex, int sceneID, int step)
    {
        // Watch the argument order when calling: it is monsterIndex, then sceneID, then step, and
        // each is set on the field of the same name.
        ReqAbyssMonsterAttMonster packet = new ReqAbyssMonsterAttMonster();
        packet.m_iMonsterIndex = monsterIndex;
        packet.m_iStep = step;
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求进入深渊挑战场景
    public void ReqAbyssMonsterEnterScene(int sceneID)
    {
        ReqAbyssMonsterEnterScene packet = new ReqAbyssMonsterEnterScene();
        // sceneID goes into m_iSceneID.
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }



    // 请求深渊挑战进入BOSS挑战
    public void ReqAbyssMonsterAttBoss(int sceneID)
    {
        ReqAbyssMonsterAttBoss packet = new ReqAbyssMonsterAttBoss();
        // sceneID goes into m_iSceneID.
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    /// <summary>
    /// boss挑战部署军队
    /// </summary>
    public void ReqAbyssMonsterDeployBoss(int sceneID, long[] armyIDS)
    {
        ReqAbyssMonsterDeployBoss packet = new ReqAbyssMonsterDeployBoss();
        packet.m_iSceneID = sceneID;
        // The deploy array always has exactly 5 slots. Passing 3 ids leaves slots 3 and 4 at 0,
        // and passing more than 5 makes CopyTo throw ArgumentException before Send.
        packet.m_lstDeployArmys = new long[5];  
        armyIDS.CopyTo(packet.m_lstDeployArmys, 0);                 
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }





    //请求深渊挑战进入自动攻打
    public void ReqAbyssAutoBattleEnter(int sceneID)
    {
        ReqAbyssAutoBattleEnter packet = new ReqAbyssAutoBattleEnter();
        // sceneID goes into m_iSceneID.
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    //请求开始自动攻打
    public void ReqAbyssMonsterStartAutoBattle(int sceneID, int num, bool auto)
    {
        ReqAbyssMonsterStartAutoBattle packet = new ReqAbyssMonsterStartAutoBattle();
        // num goes into m_iSelectNum and auto into m_bAutoSuppleArmy.
        packet.m_iSceneID = sceneID;
        packet.m_iSelectNum = num;
        packet.m_bAutoSuppleArmy = auto;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求继续自动攻打
    public void ReqAbyssAutoBattleAttack(int sceneID)
    {
        ReqAbyssAutoBattleAttack packet = new ReqAbyssAutoBattleAttack();
        // sceneID goes into m_iSceneID.
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求停止自动攻打
    public void ReqAbyssMonsterAutoBattleCancel(int sceneID)
    {
        ReqAbyssMonsterAutoBattleCancel packet = new ReqAbyssMonsterAutoBattleCancel();
        // sceneID goes into m_iSceneID.
        packet.m_iSceneID = sceneID;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }


    //深渊怪物请求使用通关宝典
    public void ReqAbyssMonsterUsePassItem()
    {
        // Field-less request.
        ReqAbyssMonsterUsePassItem packet = new ReqAbyssMonsterUsePassItem();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求进入虎牢关
    public void ReqTigerEnter()
    {
        // Field-less request.
        TigerEnterReq packet = new TigerEnterReq();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求选择军队
    public void ReqTigerSelectArmy(int nType, int nNum)
    {
        TigerSelectArmyReq packet = new TigerSelectArmyReq();
        packet.m_iArmyType = nType;
        packet.m_iArmyNum = nNum;
        // Logs the values read back from the packet, so it shows exactly what was stored.
        Debug.Log("packet.m_iArmyType = " + packet.m_iArmyType + " packet.m_iArmyNum = " + packet.m_iArmyNum);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求开始战斗
    public void ReqTigerStart(int[] posList, int[] numList)
    {
        // Both arrays are stored by reference, not copied.
        TigerStartReq packet = new TigerStartReq();
        packet.m_vecNum = numList;
        packet.m_vecPos = posList;

        // Builds a log line of the counts, with four spaces before each entry. For example,
        // numList {2, 3} appends "    2    3" after the label. A null array throws in the loop
        // before Send.
        string str = "\npacket.m_vecNum  ";
        for (int i = 0; i < packet.m_vecNum.Length; ++i)
        {
            str += "    " + packet.m_vecNum[i];
        }

        string str2 = "\npacket.m_vecPos  ";
        for (int i = 0; i < packet.m_vecPos.Length; ++i)
        {
            str2 += "    " + packet.m_vecPos[i];
        }

        // Logs both lines in a single call before sending.
        Debug.Log(" ReqTigerStart " + str + str2);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求武道会进入验证
    public void ReqPeakEnter()
    {
        Debug.Log("dfsdfsdf");

        // Field-less request.
        ReqPeakEnter packet = new ReqPeakEnter();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求武道会退出
    public void ReqPeakExit()
    {
        // Field-less request.
        ReqPeakExit packet = new ReqPeakExit();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求武道会自动匹配
    public void ReqPeakAuto()
    {
        // Field-less request.
        ReqPeakAuto packet = new ReqPeakAuto();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //离开战场
    public void ReqPeakArmyExit()
    {
        // Field-less request.
        ReqPeakArmyExit packet = new ReqPeakArmyExit();
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求武道会信息
    public void ReqPeakInfo(int level, int index)
    {
        // ReqPeakInfo and ReqPeakJoinQueue take level and index and differ only in packet type.
        ReqPeakInfo packet = new ReqPeakInfo();
        packet.m_iIndex = index;
        packet.m_iLevel = level;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    //请求进入等待队列
    public void ReqPeakJoinQueue(int level, int index)
    {
        // level goes into m_iLevel and index into m_iIndex.
        ReqPeakJoinQueue packet = new ReqPeakJoinQueue();
        packet.m_iIndex = index;
        packet.m_iLevel = level;
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }

    public void ReqPeakBattleDeploy(int level, int index, long[] armys)
    {
        ReqPeakBattleDeploy packet = new ReqPeakBattleDeploy();
        packet.m_iIndex = index;
        packet.m_iLevel = level;
        // Unlike ReqAbyssMonsterDeployBoss, this array is sized to the input, so any number of
        // armies is copied.
        packet.m_lstDeployArmys = new long[armys.Length];
        armys.CopyTo(packet.m_lstDeployArmys, 0);
        m_cSessionMgr.Send(SESSION_DEFINE.GAME_SESSION, packet);
    }
}
