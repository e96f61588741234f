/*
 * Sends TRAIN_SOLDIERS with the field id as a long under "fieldID", and the soldier count and
 * m_iTableID as ints under "num" and "tableID".
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 训练士兵
/// </summary>
public class TrainSoldierPktReq : PacketBase
{
    public int m_iNum;
    public long m_iFieldID;
    public int m_iTableID;

    public TrainSoldierPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.TRAIN_SOLDIERS;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutLong("fieldID", m_iFieldID);
        // The count is passed on as set, so a value of 0 or a negative value reaches the request
        // unchanged.
        sfsObject.PutInt("num", m_iNum);
        sfsObject.PutInt("tableID", m_iTableID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
