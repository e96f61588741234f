/*
 * Builds client-to-server request packets for a SmartFoxServer 2X extension, one small class per
 * game action, each deriving from PacketBase. Each constructor fixes m_strPacketCmd, mostly as the
 * decimal text of a PACKET_REQ value and in a few cases as a literal string, and each GetRequire
 * override copies the class's public fields into a new SFSObject under fixed keys and wraps it
 * with that command in an ExtensionRequest. A caller must construct the packet, fill its fields,
 * and only then call GetRequire, because field values are read at that moment and later changes do
 * not reach a request already built. No class keeps state between calls, so repeated GetRequire
 * calls give separate requests.
 */
using Game.Network;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;


#region Ranking

/// <summary>
/// Asks for the ranking reward; the request carries only its command and an empty parameter object.
/// </summary>
public class ReqRankingReward : PacketBase
{
    public ReqRankingReward()
    {
        // Casting the enum to int and calling ToString gives its value as decimal text, so an enum
        // value of 42 becomes the command name "42"; every PACKET_REQ-based constructor in this
        // file follows this same pattern.
        m_strPacketCmd = ((int)PACKET_REQ.RANKING_REWARD).ToString();
    }

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        // An empty SFSObject is still passed, so the request has a parameter object even when
        // there is nothing to send.
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class ReqRankingTotalInfo : PacketBase //获取总表信息
{

    public ReqRankingTotalInfo()
    {
        m_strPacketCmd = ((int)PACKET_REQ.RANKING_TOTAL_INFO).ToString();
    }
    /// <summary>
    /// Start of the requested slice of the ranking table, sent as "startIndex"; like m_iEndIndex it
    /// is 0 if the caller never sets it, so an untouched packet sends 0 and 0.
    /// </summary>
    public int m_iStartIndex;
    public int m_iEndIndex;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // Both indices are written unchanged, and nothing here checks that startIndex is not
        // greater than endIndex or that either is non-negative.
        data.PutInt("startIndex", m_iStartIndex);
        data.PutInt("endIndex", m_iEndIndex);
        return new ExtensionRequest(m_strPacketCmd, data);
    }

}
/// <summary>
/// Requests the war level ranking with no parameters; the RANKING_NEW_WARLEVEL command alone says
/// what is wanted.
/// </summary>
public class ReqWarRanking : PacketBase
{
    public ReqWarRanking()
    {
        m_strPacketCmd = ((int)PACKET_REQ.RANKING_NEW_WARLEVEL).ToString();
    }

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {

        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }


}


#endregion

#region Player Info

public class ReadOtherPlayerInfoPktReq : PacketBase
{
    /// <summary>
    /// Role ID of the player whose info is read, written with PutLong under "roleID"; it stays 0
    /// unless the caller sets it before GetRequire.
    /// </summary>
    public long m_nPlayerID;
    public ReadOtherPlayerInfoPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.READ_PLAYERINFO).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        data.PutLong("roleID", m_nPlayerID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class SignaturePkrReq : PacketBase      // 修改玩家的签名
{
    public SignaturePkrReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SIGNATURE).ToString();
    }
    /// <summary>
    /// New signature text, written as a UTF string under "signature" exactly as given; no length or
    /// content limit is applied in this class.
    /// </summary>
    public string m_strText;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        // Created through the ISFSObject interface and cast back to SFSObject for the
        // ExtensionRequest call; the cast holds because the instance made here is an SFSObject.
        ISFSObject data = new SFSObject();
        data.PutUtfString("signature", m_strText);
        return new ExtensionRequest(m_strPacketCmd, (SFSObject)data);
    }
}
#endregion

#region Search
/// <summary>
/// Declared with no access modifier, so this class, like the other modifier-less classes in this
/// file, is internal to its assembly.
/// </summary>
class GetLastSearchHeroReq : PacketBase//获取搜到的寻访英雄信息
{
    public GetLastSearchHeroReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SEARCH_HERO_GET_LAST).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

class GiveSearchHeroFight : PacketBase//将部队给寻访的英雄
{
    public GiveSearchHeroFight()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SEARCH_HERO_GIVE_FIGHT).ToString();
    }
    public int m_iHeroTableID;
    /// <summary>
    /// Army IDs handed to PutLongArray as one long array under "armyID" when GetRequire runs, so
    /// the array must be filled before that call.
    /// </summary>
    public long[] m_lstArmyIDs;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The same "tableID" key is used by GiveSearchHeroGold and HireSearchHeroPktReq; the three
        // requests are told apart only by their commands.
        data.PutInt("tableID", m_iHeroTableID);
        data.PutLongArray("armyID", m_lstArmyIDs);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

class GiveSearchHeroGold : PacketBase//将元宝给寻访
{
    public GiveSearchHeroGold()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SEARCH_HERO_GIVE_GOLD).ToString();
    }
    public int m_iHeroTableID;      //value英雄的表格ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("tableID", m_iHeroTableID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion
#region outland

public class HireSearchHeroPktReq : PacketBase//提取英雄
{
    public HireSearchHeroPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SEARCH_HERO_HIRE).ToString();
    }
    public int m_iTableID;      //value英雄的表格ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("tableID", m_iTableID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class SearchHeroPktReq : PacketBase  // 外域查找英雄
{
    public SearchHeroPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SEARCH_HERO_RANDOM).ToString();
    }
    /// <summary>
    /// Despite the i prefix this field is a long and is written with PutLong, so changing it to int
    /// would also change the wire type of "appointHeroID".
    /// </summary>
    public long m_iAppointHeroID;        //value指定查询的ID
    public int m_iSearchType;        //value查找类型
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLong("appointHeroID", m_iAppointHeroID);
        // The search mode goes under the key "search"; the key string, not the field name, is what
        // the request carries.
        data.PutInt("search", m_iSearchType);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region market

public class BuyPoint : PacketBase // 购买内政点数
{
    public BuyPoint()
    {
        m_strPacketCmd = ((int)PACKET_REQ.BUY_POINT).ToString();
    }
    public long m_nMapID;       // 地图的ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The map ID is written as a long under the plain key "ID", the same payload that
        // ReqBuyPoint sends.
        data.PutLong("ID", m_nMapID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class ItemReq : PacketBase           // 市场购买物品
{
    public ItemReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.GET_SINGLE_ITEM).ToString();
    }

    public int m_nItemID;       // 要购买的物品ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // Item ID goes out as an int under "itemID"; the Put method chosen sets the wire type, so
        // it must stay matched to what the receiving side reads.
        data.PutInt("itemID", m_nItemID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

/// <summary>
/// Carries exactly the same payload as BuyPoint, a long map ID under "ID"; only the REQ_BUY_POINT
/// command separates it from the buy itself.
/// </summary>
public class ReqBuyPoint : PacketBase //预购买内政点
{
    public ReqBuyPoint()
    {
        m_strPacketCmd = ((int)PACKET_REQ.REQ_BUY_POINT).ToString();
    }
    public long m_nMapID;       // 地图的ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLong("ID", m_nMapID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

#endregion

#region ShopBuy

public class ShopBuyReq : PacketBase
{
    public ShopBuyReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SHOP_BUY).ToString();
    }
    public int m_nItemID;       // 商店中物品的ID ,对应商店数据表
    public int m_nCount;        // 要购买的物品个数
    /// <summary>
    /// Boolean written under "res" next to the item and count; it is false unless the caller sets
    /// it.
    /// </summary>
    public bool m_bRes;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("itemID", m_nItemID);
        // The count is sent unchanged, so zero or negative values reach the request as they are.
        data.PutInt("count", m_nCount);
        data.PutBool("res", m_bRes);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}


/// <summary>
/// Requests every shop item; the GET_ALL_SHOP_ITEM command is the whole message and the parameter
/// object stays empty.
/// </summary>
public class ShopReq : PacketBase
{
    public ShopReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.GET_ALL_SHOP_ITEM).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region SigninGift


class ReqSignGiftGetCountGift : PacketBase //领取累计签到的礼物
{
    public ReqSignGiftGetCountGift()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SIGN_GIFT_GET_COUNT_GIFT).ToString();
    }
    public int m_iSignID;    //value签到ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The sign ID is written as an int under "signID"; it is the only parameter of this
        // request.
        data.PutInt("signID", m_iSignID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
/// <summary>
/// This class and the two sign-gift classes after it send no fields; each differs from the others
/// only in its PACKET_REQ command.
/// </summary>
class ReqSignGiftGetLoginGift : PacketBase //每日登录奖励
{
    public ReqSignGiftGetLoginGift()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SIGN_GIFT_GET_LOGIN_GIFT).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class ReqSignGiftInfo : PacketBase //请求签到礼包
{
    public ReqSignGiftInfo()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SIGN_GIFT_INFO).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class ReqSignGiftSign : PacketBase //签到
{
    public ReqSignGiftSign()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SIGN_GIFT_SIGN).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region SneakAttack

/// <summary>
/// Requests the state of country cities with an empty parameter object.
/// </summary>
class ReqSneakGetAllCountryCityState : PacketBase//请求进入探国城的状态
{
    public ReqSneakGetAllCountryCityState()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_GET_COUNTRY_CITY_STATE).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackCanRevengeRolesReq : PacketBase//请求可报复玩家
{
    public SneakAttackCanRevengeRolesReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_CAN_REVENGE_ROLES).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackCityReq : PacketBase//请求探访城池
{
    public SneakAttackCityReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_COUNTRY).ToString();
    }
    public int m_iCountryID;    //value国家ID

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The country ID is sent as an int under "countryID" and is 0 if never set.
        data.PutInt("countryID", m_iCountryID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackRevengeAttack : PacketBase//攻打被探访的目标玩家
{
    public SneakAttackRevengeAttack()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_REVENGE_ATTACK).ToString();
    }
    public long m_lTargetRoleID;    //value目标玩家的ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // Target role ID written with PutLong under "targetRoleID", the same key and type
        // SneakAttackRoleFieldReq uses under its own command.
        data.PutLong("targetRoleID", m_lTargetRoleID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackRevengeReq : PacketBase//请求报复
{
    public SneakAttackRevengeReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_CAN_REVENGE_ROLES).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackRevengeRoleLookReq : PacketBase//查看目标玩家的战力
{
    public SneakAttackRevengeRoleLookReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_REVENGE_ROLE_LOOK).ToString();
    }
    public long m_lPvpID;   //value攻打玩家的ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The key here is "pvpInfoID", unlike the "targetRoleID" key of the neighbouring
        // sneak-attack requests, even though both carry a long.
        data.PutLong("pvpInfoID", m_lPvpID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class SneakAttackRoleFieldReq : PacketBase //请求探访野地玩家
{
    public SneakAttackRoleFieldReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SNEAK_ATTACK_ROLE_FIELD).ToString();
    }
    public long m_lTargetRoleID;    //value目标玩家的ID
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // Same payload shape as SneakAttackRevengeAttack; only SNEAK_ATTACK_ROLE_FIELD sets this
        // request apart.
        data.PutLong("targetRoleID", m_lTargetRoleID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region VIP
/// <summary>
/// Claims the gold return with no parameters; the command alone identifies the action.
/// </summary>
class VIPGetGoldReturn : PacketBase	//处理元宝收益返还
{
    public VIPGetGoldReturn()
    {
        m_strPacketCmd = ((int)PACKET_REQ.VIP_GET_GOLD_RETURN).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
/// <summary>
/// Requests the current VIP recharge info with an empty parameter object.
/// </summary>
class VIPRoleCurInfo : PacketBase	//请求VIP充值信息
{
    public VIPRoleCurInfo()
    {
        m_strPacketCmd = ((int)PACKET_REQ.VIP_ROLE_CUR_INFO).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

#endregion

#region WorldMapPacket

public class GetAreaListPktReq : PacketBase//获取区域聊天列表
{
    public GetAreaListPktReq()
    {
        // The command is set from the literal string "100" rather than from PACKET_REQ, so it
        // stays the same whatever values the enum holds.
        m_strPacketCmd = "100";
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion




#region guide
public class ReqGuideSave : PacketBase
{
    public ReqGuideSave()
    {
        m_strPacketCmd = ((int)PACKET_REQ.GUIDE_SAVE).ToString();
    }
    /// <summary>
    /// Guide progress value kept in m_iGuideID but written under the key "guideIndex".
    /// </summary>
    public int m_iGuideID;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("guideIndex", m_iGuideID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region HeroGrowItemUse


class HeroGrowItemUse : PacketBase//提升内力
{
    public HeroGrowItemUse()
    {
        m_strPacketCmd = ((int)PACKET_REQ.HERO_GROW_ITEM_USE).ToString();
    }
    public long m_lItemID;  //value物品对应的唯一ID
    public long m_lHeroID;  //value英雄对应的ID
    public int m_iType; //value0增加类型 1所有

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // Item and hero IDs go out as longs and the type as an int; the receiver reads each key
        // with the type set by these Put calls.
        data.PutLong("itemID", m_lItemID);
        data.PutLong("heroID", m_lHeroID);
        data.PutInt("type", m_iType);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region PayRec

class RechargePayID : PacketBase //请求支付ID
{
    public RechargePayID()
    {
        // Literal command "3005", set directly instead of through PACKET_REQ, as the other two
        // recharge packets in this region also do.
        m_strPacketCmd = "3005";
    }
    public int m_iPayNum;   //value支付的序列ID
    public int m_iType; //value支付的序列类型

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("payNum", m_iPayNum);
        data.PutInt("type", m_iType);
        // m_strPacketCmd is already a string, so ToString returns the same text; keeping the
        // request in a local before returning gives the same result as returning it directly.
        ExtensionRequest request = new ExtensionRequest(m_strPacketCmd.ToString(), data);
        return request;
    }
}
public class RechargeRate : PacketBase	//充值比率
{
    public RechargeRate()
    {
        // Literal command "3004"; this request carries no parameters.
        m_strPacketCmd = "3004";
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        ExtensionRequest request = new ExtensionRequest(m_strPacketCmd.ToString(), data);
        return request;
    }
}
/// <summary>
/// Same payload as RechargePayID, payNum and type as ints; only the literal command "3006" differs.
/// </summary>
class RechargeVIPPayID : PacketBase //请求支付ID
{
    public RechargeVIPPayID()
    {
        m_strPacketCmd = "3006";
    }
    public int m_iPayNum;   //value支付序列号
    public int m_iType; //value支付类型
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("payNum", m_iPayNum);
        data.PutInt("type", m_iType);
        ExtensionRequest request = new ExtensionRequest(m_strPacketCmd.ToString(), data);
        return request;
    }
}
#endregion

#region Destiny

public class ReqRobMonsterAttackMonster : PacketBase
{
    public ReqRobMonsterAttackMonster()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_ATTACK_MONSTER).ToString();
    }

    /// <summary>
    /// The scene ID and monster ID are public and written as ints under keys that match their field
    /// names.
    /// </summary>
    public int sceneID;
    public int monsterID;

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        data.PutInt("sceneID", sceneID);
        data.PutInt("monsterID", monsterID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

internal class ReqRobMonsterDeployArmy : PacketBase
{
    public ReqRobMonsterDeployArmy()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_DEPLOY_ARMY).ToString();
    }

    public int sceneID;
    /// <summary>
    /// The army IDs are written as a long array under "armyIDs", a plural key unlike the "armyID"
    /// used by GiveSearchHeroFight.
    /// </summary>
    public long[] armyIDs;

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        data.PutInt("sceneID", sceneID);
        data.PutLongArray("armyIDs", armyIDs);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

internal class ReqRobMonsterEnterScene : PacketBase
{
    public ReqRobMonsterEnterScene()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_ENTER_SCENE).ToString();
    }

    /// <summary>
    /// Scene identifier, sent under "sceneID" even though the field itself is named id.
    /// </summary>
    public int id;

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        data.PutInt("sceneID", id);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

internal class ReqRobMonsterGetScene : PacketBase
{
    public ReqRobMonsterGetScene()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_GET_SCENE).ToString();
    }

    /// <summary>
    /// Takes no input; the request is just the ROB_MONSTER_GET_SCENE command with an empty object.
    /// </summary>
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

internal class ReqRobMonsterLeaveScene : PacketBase
{
    public ReqRobMonsterLeaveScene()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_LEAVE_SCENE).ToString();
    }

    /// <summary>
    /// As in ReqRobMonsterEnterScene, the id field is written under "sceneID".
    /// </summary>
    public int id;

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        data.PutInt("sceneID", id);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class RobMonsterGetState : PacketBase
{
    public RobMonsterGetState()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_GET_STATE).ToString();
    }

    /// <summary>
    /// Sends no parameters; only the ROB_MONSTER_GET_STATE command is carried.
    /// </summary>
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class RobMonsterRefreshMonster : PacketBase
{
    public RobMonsterRefreshMonster()
    {
        m_strPacketCmd = ((int)PACKET_REQ.ROB_MONSTER_REFRESH_MONSTER).ToString();
    }

    /// <summary>
    /// The scene ID is written as an int under "sceneID", the key shared by every scene-based
    /// request in this region.
    /// </summary>
    public int sceneID;

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        var data = new SFSObject();
        data.PutInt("sceneID", sceneID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

#endregion

#region role
public class GetRolePktReq : PacketBase
{
    public GetRolePktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.GET_ROLE).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // All four values are read from GameGlobal at the moment GetRequire runs, so the user ID,
        // key, phone type and phone model must already be set there; later changes are not in this
        // request.
        data.PutLong("userID", GameGlobal.m_lUserGID);
        data.PutLong("key", GameGlobal.m_lUserKEY);
        data.PutUtfString("phoneType", GameGlobal.PHONE);
        data.PutUtfString("phoneVersion", GameGlobal.PHONEMODEL);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

public class GetRoleSoldierReq : PacketBase         // 获取兵的改变信息，这个只在副本用到了 
{
    public GetRoleSoldierReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.GET_ROLE_SOLDIER).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        // Carries only the GET_ROLE_SOLDIER command with an empty parameter object.
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region SMSShareInfo
/// <summary>
/// Asks for the share info with no parameters.
/// </summary>
class ReqSMSShareGetInfo : PacketBase	//获取短信分享信息
{
    public ReqSMSShareGetInfo()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SMS_SHARE_GET_INFO).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
class ReqSMSShareSendSuccess : PacketBase	//短信发送成功
{
    public ReqSMSShareSendSuccess()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SMS_SHARE_SEND_SUCCESS).ToString();
    }
    public string m_strPhoneNum;	//value电话

    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The phone number is written as a UTF string under "phone" exactly as given; no
        // formatting or checking is done here.
        data.PutUtfString("phone", m_strPhoneNum);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region sys
public class ReqSystemNoticeList : PacketBase	//请求最新公告
{
    public ReqSystemNoticeList()
    {
        m_strPacketCmd = ((int)PACKET_REQ.SYSTEM_NOTICE_LIST).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        // The notice list request carries no parameters, only the SYSTEM_NOTICE_LIST command.
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion

#region MornInvocation

public class TigerEnterReq : PacketBase
{
    public TigerEnterReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TIGER_ENTER).ToString();
    }
    public string m_strContent;
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
public class TigerSelectArmyReq : PacketBase
{
    public TigerSelectArmyReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TIGER_SELECT_ARMY).ToString();
    }
    public int m_iArmyNum;  //value兵个数
    public int m_iArmyType; //value兵种类,1骑兵 2弓兵 3步兵；
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {

        SFSObject data = new SFSObject();
        // Count and troop type go out as two separate ints under "armyNum" and "armyType".
        data.PutInt("armyNum", m_iArmyNum);
        data.PutInt("armyType", m_iArmyType);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
public class TigerStartReq : PacketBase
{
    public TigerStartReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TIGER_START).ToString();
    }
    public int[] m_vecPos;  //value		数	兵种类，对应兵种选择中的部队类型
    public int[] m_vecNum;  //value		数	兵个数
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The two arrays are written as separate int arrays, "posList" and "numList"; nothing here
        // checks that their lengths match.
        data.PutIntArray("posList", m_vecPos);
        data.PutIntArray("numList", m_vecNum);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}

#endregion

#region Train

/// <summary>
/// This class and the three after it send one payload, the hero ID as a long under "heroID", and
/// differ only in their PACKET_REQ command.
/// </summary>
public class TrainBasePktReq : PacketBase
{
    public long m_lHeroID;
    public TrainBasePktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TRAIN_BASE_HERO_REQ).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        // The hero ID is 0 unless set before GetRequire, and the same value is then sent.
        data.PutLong("heroID", m_lHeroID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
public class TrainHeroInfoPktReq : PacketBase
{
    public long m_lHeroID;
    public TrainHeroInfoPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TRAIN_HERO_INFO_REQ).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLong("heroID", m_lHeroID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
public class TrainProPktReq : PacketBase
{
    public long m_lHeroID;
    public TrainProPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TRAIN_PRO_HERO_REQ).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLong("heroID", m_lHeroID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
public class TrainStopPktReq : PacketBase
{
    public long m_lHeroID;
    /// <summary>
    /// The one-line constructor sets the command the same way as the multi-line constructors around
    /// it.
    /// </summary>
    public TrainStopPktReq() { m_strPacketCmd = ((int)PACKET_REQ.TRAIN_STOP_HERO_REQ).ToString(); }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLong("heroID", m_lHeroID);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
/// <summary>
/// Unlike the four hero training requests above, this one sends no hero ID and has an empty
/// parameter object.
/// </summary>
public class TrainSpeedupTufeiPktReq : PacketBase
{
    public TrainSpeedupTufeiPktReq()
    {
        m_strPacketCmd = ((int)PACKET_REQ.TRAIN_SPEED_UP_TUFEI_REQ).ToString();
    }
    public override Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
#endregion
