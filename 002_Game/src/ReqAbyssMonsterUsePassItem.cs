/*
 * Sends ABYSS_MONSTER_USE_PASS_ITEM with an empty payload. It carries no scene or item id, so only
 * the command string identifies the request.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterUsePassItem : PacketBase
{
    public ReqAbyssMonsterUsePassItem()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_USE_PASS_ITEM;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
