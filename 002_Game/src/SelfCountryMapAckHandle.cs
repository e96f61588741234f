/*
 * Shows the player's own country on the country-war city list. While the main screen is shown, the
 * reply's pve level becomes the list's open level and the local role's country ID becomes its
 * shown country, then the list is redrawn. The loading overlay closes either way.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class SelfCountryMapAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OWN_CITIES;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        SelfCountryMapAck pkt = (SelfCountryMapAck)packet;

        GUIMMTMain gui = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
        if (gui.IsShow())
        {
            gui.CGUICityList.IOpenLevel = pkt.m_iPveLevel;
            gui.CGUICityList.ICurShowCountryID = Role.ROLE.GetBaseProperty().CountryID;
            gui.CGUICityList.Refresh();
        }

        GUILoading gui2 = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui2.IsShow())
        {
            gui2.Hiden();
        }

        return true;
    }

} // class SelfCountryMapAckHandle
