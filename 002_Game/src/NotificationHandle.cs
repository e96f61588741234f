/*
 * Records a notification count by type and refreshes the menus that show it. The count is stored
 * with the notification singleton before any refresh runs. Some types also trigger extra work
 * further down.
 */
using Game.Base;
using Game.Network;

// 40
public class NotificationHandle : HandleBase
{
    public NotificationHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.NOTIFICATION;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        NotificationPktAck pkt = (NotificationPktAck)packet;
        int type = pkt.m_nNotificationType;
        // The raw type is cast to the enum with no range check, and is also kept as an int for the
        // checks below.
        NotiFictionType notificationType = (NotiFictionType)type;
        int count = pkt.m_nNotificationCount;
        Singleton<Notification>.GetInstance().SetNotification(notificationType, count);
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        GUINotification notification = Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification();
        if (notification.IsShow())
        {
            notification.Refresh();
        }

        // For type 2, a count of zero or less (for example 0 or -1) hides the legion mobilize
        // panel; a count of 1 leaves it alone.
        if (type == 2 && count <= 0)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionMobilize().Hiden();
        }

        // For types 0, 5 and 6 the main menu gets a second refresh, but only while it is shown.
        if (type == 0 || type == 5 || type == 6)
        {
            GUIMainMenu mainMenu = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu();
            if (mainMenu.IsShow())
            {
                mainMenu.RefreshNotification();
            }
        }
        return true;
    }
}
