/*
 * Rebuilds the whole bag from the server's item list. It sets current and maximum capacity,
 * removes every existing item, then creates one item per entry with its count, slot, id and star
 * level. An empty list leaves the bag empty. The bag window is refreshed if shown; the loading
 * window is not touched.
 */
using System;
using Game.Network;
using Game.Base;

/// <summary>
/// 取得道具背包信息
/// </summary>
public class BagInfoGetHandle : HandleBase
{
    public BagInfoGetHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_LIST_INFO;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        BagInfoPacketAck info = (BagInfoPacketAck)packet;
        int count = info.m_listBags.Count;
        Role.ROLE.GetItemProperty().CurCapacity = info.m_iPriPack;
        Role.ROLE.GetItemProperty().MaxCapacity = info.m_iMaxPack;
        // RemoveAll runs before the loop, so no item missing from the packet survives the rebuild.
        Role.ROLE.GetItemProperty().RemoveAll();
        for (int i = 0; i < count; i++)
        {
            int iTypeID = info.m_listBags[i].m_nTypeID;
            ItemBase itemTemp = new ItemBase(iTypeID);
            itemTemp.Count = info.m_listBags[i].m_nCount;
            itemTemp.Index = info.m_listBags[i].m_nBagIndex;
            itemTemp.ID = info.m_listBags[i].m_nID;
            itemTemp.StarLevel = info.m_listBags[i].m_iStartLevel;
            Role.ROLE.GetItemProperty().AddItem(itemTemp);
        }
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        return true;
    }
}
