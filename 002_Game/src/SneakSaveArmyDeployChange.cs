/*
 * Sends SNEAK_SAVE_ARMY_DEPLOY_CHANGE with the army id array as longs under "listArmy". The whole
 * array is sent on each call, not just the entries that changed.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 保存玩家自己布阵的内容
/// </summary>
internal class SneakSaveArmyDeployChange : PacketBase
{
    public long[] m_lstArmyDeploy;
    public SneakSaveArmyDeployChange()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.SNEAK_SAVE_ARMY_DEPLOY_CHANGE;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLongArray("listArmy", m_lstArmyDeploy);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }    
}
