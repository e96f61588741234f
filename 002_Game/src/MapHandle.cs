/*
 * Builds the client-to-server requests for the country war map, its PvE and PvP strongpoints and
 * the invade flow, with one class per command. Each constructor stores its command as the decimal
 * text of a PACKET_REQ value. Each GetRequire packs the public fields into a new SFSObject under
 * fixed key names and wraps it in a SmartFoxServer ExtensionRequest. Callers set the public fields
 * first and then call GetRequire. The object is rebuilt on every call, so a field changed between
 * calls shows up in the next request.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求

public class CountryWarMapInfoReq : Game.Network.PacketBase
{
    public CountryWarMapInfoReq()
    {
        // The command string is the enum's integer written as text, so an enum value of 57 becomes
        // "57". Every constructor in this file follows this pattern.
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_MAP_INFO;
    }

    public override ExtensionRequest GetRequire()
    {
        // No parameters are sent; the command string alone identifies this request.
        SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

/// <summary>
/// Asks for another country's PvP strongpoints at one level, sending both ints as countryID and
/// pvpLevel.
/// </summary>
public class EnterOtherCitySPReq : Game.Network.PacketBase
{
    public int m_iCountryID;

    public int m_iPvpLevel;

    public EnterOtherCitySPReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_POINTS;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("countryID", m_iCountryID);
        sfso.PutInt("pvpLevel", m_iPvpLevel);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

/// <summary>
/// The own-country counterpart sends only the PvE level and no country ID.
/// </summary>
public class EnterSelfCityStrongPoint : Game.Network.PacketBase
{
    public int m_iPveLevel;

    public EnterSelfCityStrongPoint()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVE_POINTS;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("pveLevel", m_iPveLevel);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class GetArmyList : Game.Network.PacketBase
{
    public GetArmyList()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_MAP_ARMYS;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class InvadeListReq : Game.Network.PacketBase
{

    public InvadeListReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_INVADELIST;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

/// <summary>
/// Sends the target role as a 64-bit roleID.
/// </summary>
public class Invade_ArmyListReq : Game.Network.PacketBase
{
    public long nRoleID;
    public Invade_ArmyListReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_INVADE_MYARMYLIST;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutLong("roleID", nRoleID);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}


public class Invade_FightReq : Game.Network.PacketBase
{
    public long m_iRoleID;
    public long[] m_iArmyList;//allow 5
    /// <summary>
    /// This is an instance field, not a const. Field initializers run before the constructor body,
    /// so the array below is allocated with 5 slots.
    /// </summary>
    public int MAX_ARMYNUM = 5;

    public Invade_FightReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_INVADE_FIGHT;
        // New slots hold 0, so any slot the caller leaves unset goes out as army ID 0. Reassigning
        // MAX_ARMYNUM after construction does not resize this array.
        m_iArmyList = new long[MAX_ARMYNUM];
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutLong("roleID", m_iRoleID);
        // The array is sent as it stands. With the default allocation, that is all 5 entries,
        // whether filled or not.
        sfso.PutLongArray("armyIDs", m_iArmyList);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class OtherCountryMapReq : Game.Network.PacketBase
{
    public int m_iCountry;
    public OtherCountryMapReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_CITIES;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("countryID", m_iCountry);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

/// <summary>
/// Carries the same four keys as Pvp_FightReq; the two requests differ only in their command.
/// </summary>
public class OtherCountryWarReq : Game.Network.PacketBase
{
    public int m_iCountryID;
    public int m_iPvpLevel;
    public int m_iPvpPoint;
    /// <summary>
    /// The constructor does not allocate this array, so the caller assigns the army IDs before
    /// calling GetRequire.
    /// </summary>
    public long[] m_iArmyArray;

    public OtherCountryWarReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_CITY_POINT;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("countryID", m_iCountryID);
        sfso.PutInt("pvpLevel", m_iPvpLevel);
        sfso.PutInt("pvpPoint", m_iPvpPoint);
        sfso.PutLongArray("armyIDs", m_iArmyArray);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class Pve_FightReq : Game.Network.PacketBase
{
    public int m_iPvpLevel;
    public int m_iPvpPoint;
    /// <summary>
    /// The constructor does not allocate this array either; the caller fills it.
    /// </summary>
    public long[] m_iArmyArray;

    public Pve_FightReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVE_FIGHT;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        // The fields have Pvp in their names but are written under the pveLevel and pvePoint keys,
        // and no country ID is sent.
        sfso.PutInt("pveLevel", m_iPvpLevel);
        sfso.PutInt("pvePoint", m_iPvpPoint);
        sfso.PutLongArray("armyIDs", m_iArmyArray);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class Pve_CancelReq : Game.Network.PacketBase
{
    public int m_country;
    public int m_pvpLevel;
    public int m_pvpPoint;

    public Pve_CancelReq()
    {
        // Uses the PvP cancel command and sends the country, level and point under their PvP keys.
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_CANCEL;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("countryID", m_country);
        sfso.PutInt("pvpLevel", m_pvpLevel);
        sfso.PutInt("pvpPoint", m_pvpPoint);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class Pve_ConfirmReq : Game.Network.PacketBase
{
    public Pve_ConfirmReq()
    {
        // Sends the PvP confirm command with an empty parameter object.
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_CONFIRM;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class Pvp_FightReq : Game.Network.PacketBase
{
    public int m_iCountry;
    public int m_iPvpLevel;
    public int m_iPvpPoint;
    public long[] m_iArmyArray;

    public Pvp_FightReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVP_FIGHT;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("countryID", m_iCountry);
        sfso.PutInt("pvpLevel", m_iPvpLevel);
        sfso.PutInt("pvpPoint", m_iPvpPoint);
        sfso.PutLongArray("armyIDs", m_iArmyArray);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class SelfCountryMapReq : Game.Network.PacketBase
{
    public SelfCountryMapReq()
    {
        // Unlike OtherCountryMapReq, this request sends no country ID.
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.COUNTRYWAR_PVE_CITIES;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}
#endregion
