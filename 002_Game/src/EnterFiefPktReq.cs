/*
 * Sends ENTER_FIEF with m_iFiefID as a long. The payload key is "fieldID", so the fief id goes out
 * under the field key.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 进入领地
/// </summary>
public class EnterFiefPktReq : PacketBase
{
    public long m_iFiefID;

    public EnterFiefPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ENTER_FIEF;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutLong("fieldID", m_iFiefID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
