/*
 * Sends COUNTRY_GOD_ITEM with an empty payload. The class has no fields, so every instance builds
 * the same request.
 */
using Game.Network;
using Sfs2X.Requests;

public class CountryCodItem : PacketBase
{
    public CountryCodItem()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_GOD_ITEM;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
