/*
 * On entering the tiger screen, closes loading and hands the positions and items to the tiger
 * panel. It then sets the entry panel's counts, switches scene and sets a soldier type.
 */
using Game.Base;
using Game.Network;

// 800
internal class TigerEnterAckHandle : HandleBase
{
    public TigerEnterAckHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_ENTER;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        TigerEnterAck pkt = (TigerEnterAck)packet;

        GUITiger tiger = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger();
        tiger.ArrayPos = pkt.m_lstPos;
        tiger.ArrayItems = pkt.m_lstItemIDs;
        // Zeroing both values makes the next army selection replace, rather than add to, the
        // soldier count, because the select handler adds only when both are nonzero.
        tiger.ILeftSoldierNum = 0;
        tiger.ILeftSoldierType = 0;

        GUITigerEntry tigerEntry = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITigerEnter();
        tigerEntry.ILeftNum = pkt.m_iLeftNum;
        tigerEntry.ITotolNum = pkt.m_iTotalNum;
        tigerEntry.Refresh();

        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeTiger();
        // Soldier type 8 is set after the scene change.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITigerEnter().SetSoldierType(8);
        return true;
    }
}
