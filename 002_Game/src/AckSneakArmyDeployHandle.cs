/*
 * Sends one sneak-attack army deployment reply to each deploy screen that can use it: the normal
 * sneak, border defence and revenge sneak screens. Each shown screen gets the same army list and
 * deployment and redraws, and hidden ones are skipped, so several screens may update at once. The
 * loading overlay is closed last.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckSneakArmyDeployHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_ARMY_DEPLOY;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSneakArmyDeploy pkt = (AckSneakArmyDeploy)packet;

        //普通偷袭战斗部署
        GUISneakBattleDeploy gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattleDeploy();

        if (gui.IsShow())
        {
            gui.SetPlayerArmysInfo(pkt.m_lstSneakArmyInfos);
            gui.SetPlayerArmyDeploy(pkt.m_lstArmyDeploy);
            gui.Refresh();
        }

        //边境防御战斗部署
        GUISneakDefenceArmyDeploy gui2 = GameManager.GetInstance().GetGUIMgr().GetGUISneakDefenceArmyDeploy();

        if (gui2.IsShow())
        {
            gui2.SetPlayerArmysInfo(pkt.m_lstSneakArmyInfos);
            gui2.SetPlayerArmyDeploy(pkt.m_lstArmyDeploy);
            gui2.Refresh();

            // Only the defence screen runs its guide check, and it does so after its refresh.
            gui2.CheckGuide();
        }

        //复仇偷袭战斗部署
        GUISneakRevengeBattleDeploy gui3 = GameManager.GetInstance().GetGUIMgr().GetGUISneakRevengeBattleDeploy();

        if (gui3.IsShow())
        {
            gui3.SetPlayerArmysInfo(pkt.m_lstSneakArmyInfos);
            gui3.SetPlayerArmyDeploy(pkt.m_lstArmyDeploy);
            gui3.Refresh();
        }

        GUILoading gui4 = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui4.IsShow())
        {
            gui4.Hiden();
        }

        return true;
    }
}
