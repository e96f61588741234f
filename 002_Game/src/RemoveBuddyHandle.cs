/*
 * Removes the role ID in the reply from the friend, black or private chat list, chosen by the
 * reply type. It then refreshes the buddy screen.
 */
using Game.Network;
using Game.Base;

public class RemoveBuddyHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.REMOVE_BUDDY).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        RemoveBuddyPktAck packetAck = (RemoveBuddyPktAck)packet;

        BuddyProperty buddyProperty = Role.ROLE.GetBuddyProperty();
        switch (packetAck.m_iType)
        {
            case 0://好友
                buddyProperty.RemoveBuddy(packetAck.m_iRoleID);
                break;
            case 1://黑名单
                buddyProperty.RemoveBlackList(packetAck.m_iRoleID);
                break;
            case 2://悄悄话
                buddyProperty.RemovePrivateChat(packetAck.m_iRoleID);
                break;
        }

        GUIBuddy cGUIBuddy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuddy();
        // Unlike the add reply, this refresh runs whether or not the screen is shown. For types
        // other than 0, 1 and 2, nothing is removed but the refresh still runs.
        cGUIBuddy.Refresh();
        return true;
    }
}
