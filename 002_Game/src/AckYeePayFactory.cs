/*
 * Creates an AckYeePay from a recharge reply, reading payID as a string and the "ratio" key as a
 * float into rate.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;


public class AckYeePayFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.YEEPAY_RECHARGE;
    }
    public override PacketBase Create(SFSObject data)
    {

        return new AckYeePay
        {
            payID = data.GetUtfString("payID"),
            rate = data.GetFloat("ratio")
        };
    }
}
