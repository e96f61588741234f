/*
 * Removes a dismissed army from the role's battle data, resets the globally selected army id to
 * -1, closes the army detail window if open, and refreshes the role army window if open.
 */
using Game.Network;
using Game.Base;

public class DismissArmyHandle : HandleBase
{
    public DismissArmyHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.DISMISS_ARMY;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        DismissArmyPktAck info = (DismissArmyPktAck)packet;
        long iARMYID = info.m_iArmyId;
        BattleProperty bp = Role.ROLE.GetBattleProperty();
        bp.RemoveArmy(iARMYID);
        // The current army id is reset whether or not it was the dismissed army.
        GameGlobal.CurrentArmyID = -1;
        GUIArmyDetail guiArmyDetail = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIArmyDetail();
        if (guiArmyDetail.IsShow())
            guiArmyDetail.Hiden();
        GUIRoleArmysInfo guiroleArmysInfo = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleArmysInfo();
        if (guiroleArmysInfo.IsShow())
        {
            guiroleArmysInfo.Refresh();//角色军队信息界面刷新
        }
        return true;
    }
}
