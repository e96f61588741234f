/*
 * Adds the role from the reply to one of three buddy lists, chosen by the reply type. It then
 * refreshes the buddy screen if that screen is shown.
 */
using Game;
using Game.Base;
using Game.Network;


public class AddBuddyHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ADD_BUDDY).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AddBuddyPktAck packetAck = (AddBuddyPktAck)packet;

        BuddyProperty buddyProperty = Role.ROLE.GetBuddyProperty();
        // Type values other than 0, 1 and 2 match no case, so nothing is added. The screen is
        // still refreshed when visible.
        switch (packetAck.m_iType)
        {
            case 0://好友
                buddyProperty.AddBuddy(packetAck.m_cBuddyRole);
                break;
            case 1://黑名单
                buddyProperty.AddBlackList(packetAck.m_cBuddyRole);
                break;
            case 2://悄悄话
                buddyProperty.AddPrivateChat(packetAck.m_cBuddyRole);
                break;
        }
        GUIBuddy cGUIBuddy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuddy();
        if (cGUIBuddy.IsShow())
        {
            cGUIBuddy.Refresh();
        }
        return true;
    }
}
