/*
 * Request builders for item actions. Each constructor fixes the command string, and GetRequire
 * copies the public fields into a new SFSObject under fixed keys, so assign them before building.
 * Item IDs are sent as longs, except in ReqItemCompose, which sends an int. The sort request sends
 * no payload at all.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network; 

/*请求合成物品*/
class ReqItemCompose : PacketBase
{
    public int m_iItemTableID;
    public ReqItemCompose()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_COMPOSE;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // This is written with PutInt, unlike the long item IDs in the other classes here, so in
        // this request the key "itemID" holds an int.
        _data.PutInt("itemID", m_iItemTableID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}
/*宝物扩展武器*/
public class ItemLevelExtendPktReq : PacketBase
{
    public long m_lItemID;
    public long m_lTargetItemID;
    public ItemLevelExtendPktReq()
    {
        // The command is a literal number, not a PACKET_REQ member, so changes to that enum do not
        // affect it.
        m_strPacketCmd = string.Empty + 170;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("itemID", m_lItemID);
        _data.PutLong("targetItemID", m_lTargetItemID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*物品升级*/
public class ItemLevelUpPktReq : PacketBase
{
    public long m_lItemID;
    public ItemLevelUpPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_LEVEL_UP_REQ;

    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        _data.PutLong("itemID", m_lItemID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*物品丢弃*/
public class ReqItemDiscard : PacketBase
{
    public long m_nId;
    public ReqItemDiscard()
    {
        // The command is ITEM_SELL, and the item goes under the key "id" rather than "itemID".
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_SELL;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        _data.PutLong("id", m_nId);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*物品装备*/
public class ReqItemEquip : PacketBase
{
    public long m_iItemID;
    public ReqItemEquip()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_EQUIP;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // Only the item ID is sent; unlike ReqItemUnEquip, no hero ID is included.
        _data.PutLong("itemID", m_iItemID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*物品整理*/
public class ReqItemSort : PacketBase
{
    public ReqItemSort()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_SORT;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*物品卸载*/
public class ReqItemUnEquip : PacketBase
{
    public long m_iHeroID;
    public long m_iItemID;
    public ReqItemUnEquip()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_UNEQUIP;
    }
    /// <summary>
    /// Both the hero ID and the item ID are sent; either one goes out as 0 if it was never
    /// assigned.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        _data.PutLong("heroID", m_iHeroID);
        _data.PutLong("itemID", m_iItemID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*物品使用*/
public class ReqItemUse : PacketBase
{
    //property
    public long m_nID;
    public long m_nHeroID;
    public bool m_bAll;

    public ReqItemUse()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.ITEM_USE;
    }

    //function
    public override ExtensionRequest GetRequire()
    {
        // All three values are sent on every call, heroID even when it is 0 and isAll even when it
        // is false, so the payload always has the same three keys.
        ISFSObject _data = new SFSObject();

        _data.PutLong("id", m_nID);

        _data.PutLong("heroID", m_nHeroID);

        // m_bAll is written with PutBool as a real boolean, not as an int flag.
        _data.PutBool("isAll", m_bAll);

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}
