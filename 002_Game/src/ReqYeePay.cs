/*
 * Builds command 3006, which sends the public num field as an int under "gold"; num starts at 0,
 * so an unset request sends 0.
 */
using UnityEngine;
using Game.Network;
using Sfs2X.Entities.Data;
class ReqYeePay : PacketBase
{
    public int num = 0;

    public ReqYeePay()
        : base()
    {
        m_strPacketCmd = "" + 3006;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("gold", num);
        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd.ToString(), obj);
        return request;
    }
}
