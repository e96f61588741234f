/*
 * Handles command 243 by writing soldier capacity and soldier count into the main role's base
 * property, then refreshing the build info panel if it is shown.
 */
using Game.Base;
using Game.Network;

public class AckGetRoleSoldierHandle : HandleBase
{
    

    public  AckGetRoleSoldierHandle()
    {
    }

    public override string GetCmd()
    {
        return "" + ((243));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckGetRoleSoldier ack = (AckGetRoleSoldier)packet;
        BaseProperty pro = Role.ROLE.GetBaseProperty();
        pro.ISoldierCapacity = ack.m_iSoldierCapacity;
        pro.ISoldierNum = ack.m_iSoldierNum;
        GUIBuildInfoPanel panel = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();
        // The counts are stored even when the panel is hidden; only the refresh depends on IsShow.
        if (panel.IsShow())
        {
            panel.Refresh();
        }

        return true;
    }
}
