/*
 * Handles a city state reply. It updates the cached city's ruin flag, status, status timer and
 * ruin timer, then refreshes the area map if it is visible.
 */
using Game.Network;
using Game.Base;
using Sfs2X.Entities.Data;
using Game.Utili;

/// <summary>
/// 城池状态信息回复
/// </summary>
public class CityStateInfoHandle : HandleBase
{
    public CityStateInfoHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CITY_STATE_INFO;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        CityStateInfoPktAck ackPkt = (CityStateInfoPktAck)packet;
        ObjCity city = Singleton<CityManager>.GetInstance().GetCity(ackPkt.m_iCityID);
        city.IsRuin = ackPkt.m_bRemained;
        city.Status = ackPkt.m_iCityState;
        city.StatusTime = ackPkt.m_iLeftTime;
        // The receipt time is stored with StatusTime so the countdown starts from this reply.
        city.StartStatusTime = GameGUIUtility.GameRunTime();
        city.RuinLeftTime = ackPkt.m_iRuinLeftTime;
        // 地图
        GUIAreaMap gui2 = GameManager.GetInstance().GetGUIMgr().GetGUIAreaMap();
        // Only the area map is refreshed here; other city windows are left as they are.
        if (gui2.IsShow())
        {
            gui2.Refresh();
        }
        return true;
    }
}
