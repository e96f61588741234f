/*
 * Replaces the whole buddy state with the server's. It hides the loading screen, clears the black,
 * private and friend lists, refills them from the reply's three lists, and refreshes the buddy
 * screen.
 */
using Game.Network;
using Game.Base;


public class RoleBuddyPropertyHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ROLE_BUDDY_PROPERTY).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        RoleBuddyPropertyPktAck packetAck = (RoleBuddyPropertyPktAck)packet;

        BuddyProperty buddyProperty = Role.ROLE.GetBuddyProperty();

        // Clearing first makes this a full replace; without it, entries dropped on the server
        // would remain locally.
        buddyProperty.ClearBlackList();
        buddyProperty.ClearPrivateList();
        buddyProperty.ClearBuddys();

        // Each of the three reply lists must be non-null, because foreach over null throws
        // NullReferenceException.
        foreach (BuddyRole obj in packetAck.m_Lstuddy)
        {
            buddyProperty.AddBuddy(obj);
        }

        foreach (BuddyRole obj in packetAck.m_LprivateList)
        {
            buddyProperty.AddPrivateChat(obj);
        }

        foreach (BuddyRole obj in packetAck.m_Lstlack)
        {
            buddyProperty.AddBlackList(obj);
        }
        
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuddy().Refresh();

        return true;
    }
}
