/*
 * Holds system notices as five parallel arrays. The same index in each array describes one notice,
 * as filled by its factory.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSystemNoticeList : PacketBase
{
    public long[] m_lstTimes;
    public string[] m_lstTitles;
    public string[] m_lstNotice;
    public bool[] m_lstIsNew;
    public bool[] m_lstIsTop;

    public AckSystemNoticeList()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.SYSTEM_NOTICE_LIST;
    }

}
