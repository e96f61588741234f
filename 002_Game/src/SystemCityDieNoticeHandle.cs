/*
 * Shows a system city-die notice by opening the action message panel and then giving it the
 * packet's text.
 */
using Game.Base;
using Game.Network;

// 13
public class SystemCityDieNoticeHandle : HandleBase
{
    public SystemCityDieNoticeHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SYSTEM_CITY_DIE_NOTICE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        SystemCityDieNoticeAck pkt = (SystemCityDieNoticeAck)packet;
        GUIActionMessage actionMessage = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIActionMessage();
        actionMessage.Show();
        // The text is set after Show, on the panel that is already open.
        actionMessage.SetMsgText(pkt.msg);
        return true;
    }
}
