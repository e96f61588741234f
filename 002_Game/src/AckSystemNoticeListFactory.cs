/*
 * Splits each noticeList row into five parallel arrays of equal length. The server's order is
 * kept, so index i in every array refers to the same notice.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSystemNoticeListFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.SYSTEM_NOTICE_LIST;
    }

    public override PacketBase Create(SFSObject data)
    {


        AckSystemNoticeList packct = new AckSystemNoticeList();



        ISFSArray pS = data.GetSFSArray("noticeList");

        // The reply must carry noticeList, since its Count is read directly; zero rows give five
        // empty arrays.
        int count = pS.Count;

        packct.m_lstNotice = new string[count];
        packct.m_lstTimes = new long[count];
        packct.m_lstTitles = new string[count];
        packct.m_lstIsNew = new bool[count];
        packct.m_lstIsTop = new bool[count];


        for (int i = 0; i < count; i++)
        {
            ISFSObject pData = pS.GetSFSObject(i);

            // Title, body, send time and the top and new flags of one row all land at index i.
            packct.m_lstTitles[i] = pData.GetUtfString("title");
            packct.m_lstNotice[i] = pData.GetUtfString("notice");
            packct.m_lstTimes[i] = pData.GetLong("sendTime");
            packct.m_lstIsTop[i] = pData.GetBool("isTop");
            packct.m_lstIsNew[i] = pData.GetBool("isNew");

        }

        return packct;


    }
}
