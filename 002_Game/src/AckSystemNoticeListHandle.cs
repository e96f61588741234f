/*
 * Rebuilds the system notice list from a reply, but only while the notice panel is open; if the
 * panel is closed, the packet's data is dropped. Either way, the loading screen is closed
 * afterwards if it is showing.
 */
using Game.Base;
using Game.Network;

// 500
public class AckSystemNoticeListHandle : HandleBase
{
    public AckSystemNoticeListHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SYSTEM_NOTICE_LIST;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSystemNoticeList pkt = (AckSystemNoticeList)packet;
        GUISystemNoticeList noticeList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISystemNoticeList();
        if (noticeList.IsShow())
        {
            // Clearing first stops notices from an earlier reply from piling up with the new ones.
            noticeList.m_lstNoticeDats.Clear();
            // The packet carries one array per field, and the loop bound is the title count. Every
            // other array must therefore hold at least as many entries; for example, 3 titles read
            // indices 0 to 2 of each array.
            for (int i = 0; i < pkt.m_lstTitles.Length; i++)
            {
                NoticeDat notice = new NoticeDat();
                notice.isNew = pkt.m_lstIsNew[i];
                notice.isTop = pkt.m_lstIsTop[i];
                notice.title = pkt.m_lstTitles[i];
                notice.time = pkt.m_lstTimes[i];
                notice.content = pkt.m_lstNotice[i];
                noticeList.m_lstNoticeDats.Add(notice);
            }
            noticeList.Refresh();
        }

        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }
}
