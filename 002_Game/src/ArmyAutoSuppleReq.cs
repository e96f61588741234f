/*
 * Sends the ARMY_AUTO_SUPPLE command with m_lstArmyIDs as a long array under the "armyIDs" key.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class ArmyAutoSuppleReq : PacketBase
{

    public long[] m_lstArmyIDs;
    public ArmyAutoSuppleReq()
    {
        m_strPacketCmd = "" + (ushort)PACKET_REQ.ARMY_AUTO_SUPPLE;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutLongArray("armyIDs", m_lstArmyIDs);
        return new ExtensionRequest(m_strPacketCmd, data);
    }

    public override string ToString()
    {
        // Joins the IDs with a space after each one; for [7, 9] the logged list is "7 9 ".
        // m_lstArmyIDs must be set before this runs, since the loop reads it directly.
        string str = string.Empty;
        foreach (long id in m_lstArmyIDs)
        {
            str += id + " ";
        }
        return "[" + (ushort)PACKET_REQ.ARMY_AUTO_SUPPLE + "]自动补兵请求: m_lstArmyIDs = " + str;
    }

}
