/*
 * Two hero request builders with the same shape. Each sends one hero ID as a long under "heroID",
 * and only the command set in the constructor separates dismissing a hero from transferring one.
 * The ID is read when GetRequire runs, so assign it first.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network;

public class DismissHeroPktReq : PacketBase
{
    public long m_iHeroID;
    public DismissHeroPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.HERO_DISMISS;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("heroID", m_iHeroID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

public class HeroTransfer : PacketBase
{
    public long m_iHeroID;
    public HeroTransfer()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.HERO_TRANSFER;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("heroID", m_iHeroID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
