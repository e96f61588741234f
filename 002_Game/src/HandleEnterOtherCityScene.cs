/*
 * Handles the reply for viewing another country's city. The factory reads "countryID" and
 * "pvpLevel". The handler stores both on the strong-point list and shows that list only while the
 * main country-war window is visible.
 */
using UnityEngine;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

public class EnterOtherCitySPAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_CITY_OTHER_POINTS).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {
        EnterOtherCitySPAck pc_msg = new EnterOtherCitySPAck();
        pc_msg.m_iCountryID = data.GetInt("countryID");
        // The city index comes from "pvpLevel", in the same way the own-city reply uses
        // "pveLevel".
        pc_msg.m_iCityIndex = data.GetInt("pvpLevel");
        return pc_msg;
    }
}

class EnterOtherCitySPAck : PacketBase
{
    public int m_iCountryID;
    public int m_iCityIndex;

    public EnterOtherCitySPAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_CITY_OTHER_POINTS).ToString();
    }
}

class EnterOtherCitySPAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_CITY_OTHER_POINTS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        EnterOtherCitySPAck pc_msg = (EnterOtherCitySPAck)packet;
        GUIStrongPointList guiStrongPointList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUISPList;
        guiStrongPointList.ICurShowCountryID = pc_msg.m_iCountryID;
        // Unlike the own-city handler, no Refresh is called on the list here; only the country and
        // city index are set.
        guiStrongPointList.ICurShowCityIndex = pc_msg.m_iCityIndex;

        GUIMMTMain gui_main = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
        // When the main window is hidden, the values are still stored on the list, but nothing is
        // shown.
        if (gui_main.IsShow())
        {
            gui_main.ShowGUIStrongPointList();
        }
        return true;
    }
}
