/*
 * Handles the area list reply. It closes the loading screen and turns each area in the packet into
 * an area object registered with the area manager. It then shows and refreshes the world view, and
 * refreshes the role info panel if that panel is open.
 */
using Game.Base;
using Game.Network;

// 100
public class GetAreaHandle : HandleBase
{
    public GetAreaHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        // Literal key "100", the same string the area info packet sets.
        return "" + 100;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        AreaInfoPktAck pkt = (AreaInfoPktAck)packet;
        foreach (AreaInfoPktAck.Area area in pkt.m_lstArea)
        {
            // Makes one object per area in the packet; the counts, country, state and country list
            // are copied onto it after it is handed to the manager.
            ObjArea objArea = new ObjArea(area.AreaID);
            Singleton<AreaManager>.GetInstance().AddArea(objArea);
            objArea.CityNum = area.CityNum;
            objArea.CountryID = area.CountryID;
            objArea.State = area.State;
            objArea.FieldNum = area.FiefNum;
            objArea.HaveCountries = area.HaveCountries;
        }

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIWord().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIWord().Refresh();

        GUIRoleInfo roleInfo = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo();
        if (roleInfo.IsShow())
        {
            roleInfo.Refresh();
        }
        return true;
    }
}
