/*
 * Handles the reply for entering one of the player's own cities. The city index comes from
 * "pveLevel" and the point value from "pvePoint". The handler points the strong-point list at the
 * role's own country, refreshes it and shows it. If the main window's m_iSwitchToCity flag is set,
 * it then goes on to request the own-country map and switch to the city list.
 */
using UnityEngine;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

public class EnterSelfCitySPAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_CITY_OWN_POINTS).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {
        EnterSelfCitySPAck pc_msg = new EnterSelfCitySPAck();
        pc_msg.m_iCityIndex = data.GetInt("pveLevel");
        // "pvePoint" is stored in m_iMonsterLevel, and the handler passes it on as the list's
        // IPoint.
        pc_msg.m_iMonsterLevel = data.GetInt("pvePoint"); 
        return pc_msg;
    }
}

class EnterSelfCitySPAck : PacketBase
{
    public int m_iCityIndex;
    public int m_iMonsterLevel;

    public EnterSelfCitySPAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_CITY_OWN_POINTS).ToString();
    }
}

class EnterSelfCitySPAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_CITY_OWN_POINTS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        EnterSelfCitySPAck pc_msg = (EnterSelfCitySPAck)packet;
        GUIStrongPointList guiStrongPointList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUISPList;
        guiStrongPointList.ICurShowCityIndex = pc_msg.m_iCityIndex;
        guiStrongPointList.IPoint = pc_msg.m_iMonsterLevel;
        // The country is taken from the role, not from the packet, because this reply is only for
        // the player's own cities.
        guiStrongPointList.ICurShowCountryID = Role.ROLE.GetBaseProperty().CountryID;
        guiStrongPointList.Refresh();
        GUIMMTMain gui_main = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
        gui_main.ShowGUIStrongPointList();

        // The flag is reset to 0 before the map request, so a later reply of this kind does not
        // trigger the switch again.
        if (gui_main.m_iSwitchToCity == 1)
        {
            gui_main.m_iSwitchToCity = 0;
            // The loading overlay, hidden at the top of this handler, is shown again to cover the
            // ReqSelfCountryMap request sent next.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqSelfCountryMap();
            gui_main.CGUICityList.ICurShowCountryID = Role.ROLE.GetBaseProperty().CountryID;
            gui_main.ShowGUIMMTCityList();
        }
        return true;
    }
}
