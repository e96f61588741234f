/*
 * Closes the loading overlay and stores the shown country's ID and per-level has-attacked flags in
 * the main screen's city list, even while that screen is hidden. Only when the main screen is
 * shown does it switch to the city list and redraw it.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class OtherCountryMapAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OTHER_CITIES;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        OtherCountryMapAck pkt = (OtherCountryMapAck)packet;

        GUIMMTCityList cityList = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUICityList;

        cityList.ICurShowCountryID = pkt.m_iCountryID;
        cityList.LstHasAttacked = pkt.m_lstHasAttacked;

        GUIMMTMain gui = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain();
        if (gui.IsShow())
        {
            gui.ShowGUIMMTCityList();
            cityList.Refresh();
        }
        
        return true;
    }

} // class OtherCountryMapAckHandle
