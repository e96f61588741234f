/*
 * Plays out a tiger start result. It closes loading and logs the reply. It then copies the stop
 * position, win flag, jump positions and won items to the tiger panel and starts its animation.
 */
using Game.Base;
using Game.Network;
using UnityEngine;

// 803
internal class TigerStartAckHandle : HandleBase
{
    public TigerStartAckHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_START;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        TigerStartAck pkt = (TigerStartAck)packet;

        // Reads Length from m_iPoss and m_iWinItemID, so both arrays must be set.
        string log = "TigerStartAckHandle  Win = " + pkt.m_bWin + "Pos = " + pkt.m_iPos + "WinNum = " + pkt.m_iWinNum + "m_iPoss.Length = " + pkt.m_iPoss.Length;
        for (int i = 0; i < pkt.m_iPoss.Length; i++)
        {
            log += "m_iPoss[" + i + "] = " + pkt.m_iPoss[i];
        }
        log += "m_iWinItemID.Length = " + pkt.m_iWinItemID.Length;
        // m_iWinItemNum is read at each index of m_iWinItemID, so it must be at least as long; for
        // example, 2 IDs need 2 counts.
        for (int i = 0; i < pkt.m_iWinItemID.Length; i++)
        {
            log += "ItemID = " + pkt.m_iWinItemID[i] + " Num = " + pkt.m_iWinItemNum[i];
        }
        Debug.Log(log);

        GUITiger tiger = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger();
        tiger.IStopPos = pkt.m_iPos;
        tiger.BIsWin = pkt.m_bWin;
        // The jump count is the array length; for example, 3 positions give 3 jumps.
        tiger.IJumpNum = pkt.m_iPoss.Length;
        // An empty array sets the count to 0 but leaves the panel's previous jump positions in
        // place.
        if (pkt.m_iPoss.Length > 0)
        {
            tiger.IJumpPos = pkt.m_iPoss;
        }
        tiger.IWinNum = pkt.m_iWinNum;
        tiger.IWinItemID = pkt.m_iWinItemID;
        tiger.IWinItemNum = pkt.m_iWinItemNum;
        // ShowAnim runs last, after every value has been set.
        tiger.ShowAnim();
        return true;
    }
}
