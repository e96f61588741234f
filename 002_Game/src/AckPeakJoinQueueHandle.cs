/*
 * Opens the peak battle deploy screen for the table and level in a join-queue reply and loads the
 * player's armies into it.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckPeakJoinQueueHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_JOIN_QUEUE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckPeakJoinQueue pkt = (AckPeakJoinQueue)packet;

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }

        GUIPeakBattleDeploy gui = GameManager.GetInstance().GetGUIMgr().GetGUIPeakBattleDeploy();

        gui.ITableID = pkt.m_iTableID;
        gui.ILevel = pkt.m_iLevel;

        gui.SetPlayerArmysInfo(pkt.m_lstArmy);
        gui.Show();

        // When the server reports changed armies, the deployment is reset to five zeroed slots and
        // a message says the army state changed and asks for a new choice.
        if (pkt.m_bArmyChanged)
        {
            gui.SetPlayerArmyDeploy(new long[5]);
            GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("军队状态已经改变请重新选择");
        }

        // Refresh runs after any reset, so the cleared deployment is drawn.
        gui.Refresh();
        
        return true;
    }
} // class AckPeakJoinQueueHandle
