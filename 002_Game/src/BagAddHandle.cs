/*
 * Adds one new item to the role's bag from the server packet, building it from the type id and
 * setting its id, count and slot index. The bag and build speed-up windows are then refreshed if
 * open. Unlike most bag handlers here it leaves the loading window alone.
 */
using System;
using Game.Network;
using Game.Base;

public class BagAddHandle : HandleBase
{
    public BagAddHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_ADD;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        BagInfoAddAck info = (BagInfoAddAck)packet;
        ItemBase item = new ItemBase(info.m_iTypeId);
        item.ID = info.m_iItemId;
        item.Count = info.m_iCount;
        item.Index = info.m_iIndex;
        Role.ROLE.GetItemProperty().AddItem(item);

        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        GUIBuildAddSpeed buildAddSpeed = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed();
        if (buildAddSpeed.IsShow())
        {
            buildAddSpeed.Refresh();
        }
        return true;
    }
}
