/*
 * Handles the hero search result. It stores the hire count on the role's hero property and hides
 * any loading indicator. If the search window is open, it passes the window the found table IDs
 * and the remaining time, refreshes it, and runs its guide check. HireNum is updated even when the
 * window is closed.
 */
using Game.Base;
using Game.Network;

//搜索武将返回
public class SearchHeroHandle : HandleBase
{
    public SearchHeroHandle()
    { 
        
    }

    public override string GetCmd()
    {
        return ((int)PACKET_ACK.SEARCH_HERO).ToString();      
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        SearchHeroPktAck pktAck = (SearchHeroPktAck)packet;

        Role.ROLE.GetHeroProperty().HireNum = pktAck.m_iHireNum;
        GUIManager guiMgr = GameManager.GetInstance().GetGUIMgr();
        GUILoading loading = guiMgr.GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        GUISearchHero searchHero = guiMgr.GetGUISearchHero();
        if (searchHero.IsShow())
        {
            searchHero.SetSearchResult(pktAck.m_lstTableID, pktAck.m_lLeaveTime);
            searchHero.Refresh();
			searchHero.CheckGuide();
        }
        return true;
    }
}
