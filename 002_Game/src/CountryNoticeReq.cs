/*
 * Sends COUNTRY_NOTICE with m_strNotice as a UTF string under "notice". Unlike the chat request,
 * the text goes as a plain string, not as bytes.
 */
using Game.Network;
using Sfs2X.Requests;

internal class CountryNoticeReq : PacketBase
{
    public string m_strNotice;
    public CountryNoticeReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_NOTICE;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutUtfString("notice", m_strNotice);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
