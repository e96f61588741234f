/*
 * Parses the area list reply into one Area per entry of "areaList". Each Area holds its ID, city
 * count, country ID, state, fief count and the array of countries. The handler for command 100
 * turns these into area objects.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

// 100
public class AreaInfoPktAck : PacketBase
{
    public struct Area
    {
        public int AreaID;
        public int CityNum;
        public int CountryID;
        public int State;
        public int FiefNum;
        public string Reward;
        public int[] HaveCountries;
    }
    
    /// <summary>
    /// Empty rather than null when "areaList" is missing, so the handler's loop then does nothing.
    /// </summary>
    public List<Area> m_lstArea = new List<Area>();

    public AreaInfoPktAck()
    {
        m_strPacketCmd = "" + 100;
    }
}
public class AreaInfoPktAckFactory : PacketFactory
{
    public AreaInfoPktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + 100;
    }

    public override PacketBase Create(SFSObject data)
    {
        AreaInfoPktAck pkt = new AreaInfoPktAck();
        ISFSArray msg = data.GetSFSArray("areaList");
        if (msg != null)
        {
            for (int i = 0; i < msg.Count; i++)
            {
                ISFSObject item = msg.GetSFSObject(i);
                AreaInfoPktAck.Area area = new AreaInfoPktAck.Area();
                area.AreaID = item.GetInt("areaID");
                area.CityNum = item.GetInt("cityNum");
                area.CountryID = item.GetInt("countryID");
                // The key "areaState" fills State, and "fieldNum" fills FiefNum.
                area.State = item.GetInt("areaState");
                area.FiefNum = item.GetInt("fieldNum");
                area.HaveCountries = item.GetIntArray("countries");
                // Area is a struct, so the list stores a copy of the filled value.
                pkt.m_lstArea.Add(area);
            }
        }
        return pkt;
    }
}
