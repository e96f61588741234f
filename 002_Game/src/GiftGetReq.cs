/*
 * Builds the request for getting a gift: the constructor fixes the command string from PACKET_REQ,
 * and GetRequire packs m_lGiftID under "giftID", so set the ID before calling it.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network;

public class GiftGetReq : PacketBase
{
    public long m_lGiftID;
    public GiftGetReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.GIFT_GET;
    }
    public override ExtensionRequest GetRequire()
    {
        
        ISFSObject _data = new SFSObject();
        _data.PutLong("giftID", m_lGiftID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}
