/*
 * Receives the country-war map reply, which carries a single "leftTime" value. The value is stored
 * on the main country-war window together with the current game run time, and the window is then
 * shown.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

public class CountryWarMapInfoAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_MAP_INFO).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        CountryWarMapInfoAck pc_msg = new CountryWarMapInfoAck();
        // Only "leftTime" is read; the packet defines no other fields.
        pc_msg.m_iOtherTime = data.GetInt("leftTime");
        return pc_msg;
    }
}

class CountryWarMapInfoAck : PacketBase
{
    public int m_iOtherTime;

    public CountryWarMapInfoAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_MAP_INFO).ToString();
    }
}

class CountryWarMapInfoHandle : HandleBase
{
    /// 命令名
   
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_MAP_INFO).ToString();
    }
	
    /// 执行
  
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CountryWarMapInfoAck pc_msg = (CountryWarMapInfoAck)packet;

        GUIMMTMain gui_main = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
        gui_main.LOtherTime = pc_msg.m_iOtherTime;
        // The run time at the moment the reply is handled is stored next to LOtherTime, giving the
        // window a reference point for the received time.
        gui_main.FStartTime1 = Game.Utili.GameGUIUtility.GameRunTime();
        gui_main.Show();
        return true;
    }
}
