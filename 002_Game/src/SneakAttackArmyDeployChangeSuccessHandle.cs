/*
 * Once the server confirms a sneak deployment change, a shown sneak battle deploy screen is closed
 * and the sneak attack field is opened on tab 0. If the deploy screen is hidden, nothing happens.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class SneakAttackArmyDeployChangeSuccessHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_ARMY_DEPLOY_CHANGE_SUCCESS;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GUISneakBattleDeploy gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattleDeploy();

        if (gui.IsShow())
        {
            gui.Hiden();
            GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField().Show();
            GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField().ShowTag(0);    //默认显示偷袭
        }

        return true;
    }
}
