/*
 * Parses the city list reply for one area. It reads the area ID, then builds one City per entry of
 * "cityList" with its state, time left, country, ruin flag and fief ID.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

// 106
public class AreaCityPktAck : PacketBase
{
    public struct City
    {
        public int areaID;
        public int cityID;
        public int cityState;
        public int stateLeftTime;
        public int countryID;
        public bool m_bIsRuin;
        public int m_iRuinLeftTime;
        public long m_iMyFiefID;
    }
    public int m_iAreaId;
    /// <summary>
    /// Initialised at declaration, so the list is empty rather than null when "cityList" is
    /// missing.
    /// </summary>
    public List<City> m_lstCitys = new List<City>();

    public AreaCityPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.CITY_LIST;
    }
}
public class AreaCityPktAckFactory : PacketFactory
{
    public AreaCityPktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.CITY_LIST;
    }

    public override PacketBase Create(SFSObject data)
    {
        AreaCityPktAck pkt = new AreaCityPktAck();
        pkt.m_iAreaId = data.GetInt("areaID");
        ISFSArray msg = data.GetSFSArray("cityList");
        if (msg != null)
        {
            for (int i = 0; i < msg.Size(); i++)
            {
                ISFSObject item = msg.GetSFSObject(i);
                AreaCityPktAck.City city = new AreaCityPktAck.City();
                // Each city carries its own area ID in addition to the packet's top-level one.
                city.areaID = item.GetInt("areaID");
                city.cityID = item.GetInt("cityID");
                city.cityState = item.GetInt("cityState");
                city.countryID = item.GetInt("countryID");
                // Several fields come from keys with other names: "fieldID" fills m_iMyFiefID,
                // "isRemained" fills m_bIsRuin and "leftTime" fills stateLeftTime.
                city.m_iMyFiefID = item.GetLong("fieldID");
                city.m_bIsRuin = item.GetBool("isRemained");
                city.stateLeftTime = item.GetInt("leftTime");
                city.m_iRuinLeftTime = item.GetInt("ruinLeftTime");
                // City is a struct, so the list stores a copy made after all fields are set.
                pkt.m_lstCitys.Add(city);
            }
        }
        return pkt;
    }
}
