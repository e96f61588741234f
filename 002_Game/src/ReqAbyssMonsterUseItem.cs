/*
 * Uses an item at a map position: the scene id under "configID", the item id under "itemID" and
 * m_iMapIndex under "pos", all as ints. The monster attack request uses the same "pos" key.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterUseItem : PacketBase
{
    public int m_iSceneID;
    public int m_iItemID;
    public int m_iMapIndex;

    public ReqAbyssMonsterUseItem()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_USE_ITEM;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("configID", m_iSceneID);
        sfsObject.PutInt("itemID", m_iItemID);
        sfsObject.PutInt("pos", m_iMapIndex);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
