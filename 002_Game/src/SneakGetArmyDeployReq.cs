/*
 * Sends SNEAK_GET_ARMY_DEPLOY with an empty payload and takes no input. Its counterpart,
 * SneakSaveArmyDeployChange, sends an army id list.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
///请求士兵布阵信息
/// </summary>
internal class SneakGetArmyDeployReq : PacketBase
{
    public SneakGetArmyDeployReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.SNEAK_GET_ARMY_DEPLOY;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
