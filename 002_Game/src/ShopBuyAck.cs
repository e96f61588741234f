/*
 * Packet whose command string is "0" and which has no fields.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class ShopBuyAck : PacketBase
{
    public ShopBuyAck()
    {
        m_strPacketCmd = "0";
    }


}
