/*
 * Removes a dismissed hero from the local role using the ID in the reply, redraws the hero list if
 * it is shown, recomputes the search-hero notification and closes the loading overlay.
 */
using Game.Network;
using Game.Base;

public class DismissHeroHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.DISMISS_HERO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        DismissHeroPktAck pkt = (DismissHeroPktAck)packet;
        long iUId = pkt.m_iHeroID;

        Role.ROLE.GetHeroProperty().RemoveHero(iUId);

        GUIRoleHerosInfo gui = GameManager.GetInstance().GetGUIMgr().GetRoleHeroInfo();
        if (gui.IsShow())
        {
            gui.Show();
        }

        //更新解散英雄后的可人用武将数量
        int iPlayerLv = Role.ROLE.GetBaseProperty().Level;
        RoleLevelExTable table = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(iPlayerLv);
        int heroSize = Role.ROLE.GetHeroProperty().GetHeros().Count;
        int tagNum = 0;
        // The count is the free hero slots for the role's level, floored at 0. For example, a max
        // of 8 with 10 heroes gives 0, and with 5 heroes gives 3.
        if ((table.MaxHeroNum - heroSize) > 0)
        {
            tagNum = table.MaxHeroNum - heroSize;
        }
        Singleton<Notification>.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, tagNum);
        GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        GUILoading gui2 = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui2.IsShow())
        {
            gui2.Hiden();
        }

        return true;
    }

}
