/*
 * Defines the sneak attack country state packet and the factory that reads it from an SFSObject.
 * The packet carries per-country city counts, the country list, the deployed army count, fight
 * point, protection time, sneak counts and a list of target roles. The factory copies each field
 * by its key and builds one SneakAttackCountryRoleDat for each entry of the role array.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X.Entities.Data;

/// <summary>
/// s->c
/// 偷袭范围状态
/// </summary>
internal class GetCountryState : PacketBase
{
    /// <summary>
    /// 国家城池数量
    /// </summary>
    public int[] m_lstCountryCityNum;
    /// <summary>
    /// 各路国家
    /// </summary>
    public int[] m_lstCountry;
    /// <summary>
    /// 已部署军队数量
    /// </summary>
    public int m_iDeployArmyNum;
    /// <summary>
    /// 已派遣战力
    /// </summary>
    public int m_iFightPoint;
    /// <summary>
    /// 军队保护剩余时间
    /// </summary>
    public long m_lProtectTime;
    /// <summary>
    /// 偷袭次数
    /// </summary>
    public int m_iSneakNum;
    /// <summary>
    /// 最大偷袭次数
    /// </summary>
    public int m_iMaxSneakNum;
    /// <summary>
    /// 偷袭目标
    /// </summary>
    public List<SneakAttackCountryRoleDat> m_lstAttackFields = new List<SneakAttackCountryRoleDat>();

    public GetCountryState()
    {
        m_strPacketCmd = ((int)PACKET_ACK.SNEAK_ATTACK_COUNTRY_STATE).ToString();
    }
}
public class GetCountryStateFactory : Game.Network.PacketFactory {

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.SNEAK_ATTACK_COUNTRY_STATE).ToString();
    }

    public override Game.Network.PacketBase Create(SFSObject data)
    {

        GetCountryState packet = new GetCountryState();

        // The city count and country arrays are read separately; the handler passes them together
        // to SetCountryState.
        packet.m_lstCountryCityNum = data.GetIntArray("cityNum");
        packet.m_lstCountry = data.GetIntArray("country");
        packet.m_iDeployArmyNum = data.GetInt("pvpArmyNum");
        packet.m_iFightPoint = data.GetInt("pvpFightPoint");
        // The leftTime key fills the protection time, and leftCount fills the sneak count.
        packet.m_lProtectTime = data.GetLong("leftTime");
        packet.m_iSneakNum = data.GetInt("leftCount");
        packet.m_iMaxSneakNum = data.GetInt("maxCount");

        // roleList must be present, because its Count is read without a null check. The list
        // starts empty, so no entries means no targets rather than null.
        ISFSArray arr = data.GetSFSArray("roleList");
        for (int i = 0, j = arr.Count; i < j; i++)
        {
            ISFSObject obj = arr.GetSFSObject(i);
            SneakAttackCountryRoleDat dat;
            dat = new SneakAttackCountryRoleDat();
            // Each role entry needs all nine keys: roleID and the four resources are longs,
            // roleName is a UTF string, and level, fightPoint and countryID are ints.
            dat.RoleID = obj.GetLong("roleID");
            dat.Name = obj.GetUtfString("roleName");
            dat.Food = obj.GetLong("food");
            dat.Wood = obj.GetLong("wood");
            dat.Iron = obj.GetLong("iron");
            dat.Money = obj.GetLong("money");
            dat.Level = obj.GetInt("level");
            dat.FightPoint = obj.GetInt("fightPoint");
            dat.countryID = obj.GetInt("countryID");
            packet.m_lstAttackFields.Add(dat);
        }
        return packet;
    }
}
