/*
 * Applies a tiger army selection. It closes loading, logs the type and count, and updates the
 * tiger panel's soldier type and count. It then updates the entry panel's remaining count.
 */
using Game.Base;
using Game.Network;
using UnityEngine;

// 801
internal class TigerSelectArmyAckHandle : HandleBase
{
    public TigerSelectArmyAckHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_SELECT_ARMY;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        TigerSelectArmyAck pkt = (TigerSelectArmyAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        Debug.Log("TigerSelectArmyAckHandle  ArmyType = " + pkt.m_iArmyType + " Num = " + pkt.m_iArmyNum);

        GUITiger tiger = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger();
        // When type and count are both nonzero, the count is added to and the type replaced: type
        // 3 with 10, plus a reply of type 3 with 5, gives 15. If either is 0, as after entering,
        // the reply's values replace them, giving 5.
        if (tiger.ILeftSoldierType != 0 && tiger.ILeftSoldierNum != 0)
        {
            tiger.ILeftSoldierType = pkt.m_iArmyType;
            tiger.ILeftSoldierNum += pkt.m_iArmyNum;
        }
        else
        {
            tiger.ILeftSoldierType = pkt.m_iArmyType;
            tiger.ILeftSoldierNum = pkt.m_iArmyNum;
        }
        tiger.Refresh();

        // The remaining count is set and refreshed after the tiger panel.
        GUITigerEntry tigerEntry = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITigerEnter();
        tigerEntry.ILeftNum = pkt.m_iLeftNum;
        tigerEntry.Refresh();
        return true;
    }
}
