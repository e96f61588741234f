/*
 * Parses the all-army info reply. CityInfo holds four soldier counts for one city. The factory
 * builds one CityInfo per entry of "soldierList", plus a separate one for active soldiers, and
 * reads three overall soldier totals. Each count field is filled from a payload key named after
 * its soldier kind.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

/// <summary>
/// The constructor zeroes every field, so any field the factory leaves unset reads 0.
/// </summary>
public class CityInfo
{
    public int m_nCityID;
    public int m_nBubing;
    public int m_nGongBing;
    public int m_nQibing;  
    public int m_nQixie;

    public CityInfo()
    {
        m_nCityID = 0;
        m_nBubing = 0;
        m_nGongBing = 0;
        m_nQibing = 0;
        m_nQixie = 0;

    }
}

// 121
public class AllArmyInfoPktAck : PacketBase
{
    public List<CityInfo> m_lstCityInfos;
    public CityInfo m_ArmySolider;
    public int m_soldierNum;
    public int m_activeSoldierNum;
    public int m_soldierCapacity;

    public AllArmyInfoPktAck()
    {
        // Literal command key "121", the same string the factory returns.
        m_strPacketCmd = "" + 121;
    }
}

public class AllArmyInfoPktAckFactory : PacketFactory
{
    public AllArmyInfoPktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + 121;
    }

    public override PacketBase Create(SFSObject data)
    {
        var pkt = new AllArmyInfoPktAck();

        ISFSArray msg = data.GetSFSArray("soldierList");
        if (msg != null)
        {
            // The list is created only when "soldierList" is present; otherwise m_lstCityInfos
            // stays null rather than empty.
            pkt.m_lstCityInfos = new List<CityInfo>();

            for (int i = 0; i < msg.Count; i++)
            {
                ISFSObject item = msg.GetSFSObject(i);
                CityInfo tmpCity = new CityInfo();
                tmpCity.m_nCityID = item.GetInt("cityID");
                // "footSoldierNum" fills m_nBubing, "bowSoldierNum" fills m_nGongBing,
                // "knightSoldierNum" fills m_nQibing and "equipSoldierNum" fills m_nQixie.
                tmpCity.m_nBubing = item.GetInt("footSoldierNum");
                tmpCity.m_nGongBing = item.GetInt("bowSoldierNum");
                tmpCity.m_nQibing = item.GetInt("knightSoldierNum");
                tmpCity.m_nQixie = item.GetInt("equipSoldierNum");

                pkt.m_lstCityInfos.Add(tmpCity);
            }
        }
        
        // The active-soldier CityInfo is never given a city ID, so its m_nCityID stays 0.
        pkt.m_ArmySolider = new CityInfo();
        // "activeSoldierInfo" is used without a null check, so the payload must carry it.
        ISFSObject msg2 = data.GetSFSObject("activeSoldierInfo");
        pkt.m_ArmySolider.m_nBubing = msg2.GetInt("footSoldierNum");
        pkt.m_ArmySolider.m_nGongBing = msg2.GetInt("bowSoldierNum");
        pkt.m_ArmySolider.m_nQibing = msg2.GetInt("knightSoldierNum");
        pkt.m_ArmySolider.m_nQixie = msg2.GetInt("equipSoldierNum");

		pkt.m_soldierNum = data.GetInt("soldierNum");
		pkt.m_activeSoldierNum = data.GetInt("activeSoldierNum");
		pkt.m_soldierCapacity = data.GetInt("soldierCapacity");
        return pkt;
    }
}
