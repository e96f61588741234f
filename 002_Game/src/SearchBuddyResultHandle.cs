/*
 * Shows buddy search results. It hides the loading screen, then acts only if the buddy screen is
 * open. When the reply has no list, it shows error message 1409 from the error table; otherwise it
 * opens the search result view with the list.
 */
using Game.Network;
using Game.Base;

public class SearchBuddyResultHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.SEARCH_BUDDY_RESULT).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        SearchBuddyResultPktAck packetAck = (SearchBuddyResultPktAck)packet;
        GUIManager manager = Singleton<GameManager>.GetInstance().GetGUIMgr();
        GUIBuddy cGUIBuddy = manager.GetGUIBuddy();
        if (cGUIBuddy.IsShow())
        {
            // Only null counts as no result; an empty but non-null list still opens the result
            // view.
            if (packetAck.m_lstBuddy == null)
            {
                ErrorMessageTable cErrorMessgeTable = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1409);
                string strText = cErrorMessgeTable.MessageText;
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(strText);
            }
            else
    	    {
                cGUIBuddy.m_cGUISearchBuddyResult.Show();
                cGUIBuddy.m_cGUISearchBuddyResult.RefreshAllBuddyRoleDat(packetAck.m_lstBuddy);
            }
        }
        return true;
    }
}
