/*
 * Handles a city info reply. It looks up the city in the CityManager singleton and copies status,
 * ownership, fief, ruin, building value and troop counts onto it. It then refreshes each view that
 * can show this city. An unknown city ID is only logged.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

/// <summary>
/// 城池信息回复
/// </summary>
public class CityInfoHandle : HandleBase
{
    public CityInfoHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CITY_INFO;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        CityInfoPktAck cityPkt = (CityInfoPktAck)packet;
        ObjCity city = Singleton<CityManager>.GetInstance().GetCity(cityPkt.m_cCityInfo.CityID);
        // If the city ID is unknown, the handler logs it and returns true, so no fields are
        // updated and no views are refreshed.
        if (city == null)
        {
            GameLog.Log("cityPkt.m_cCityInfo.CityID = " + cityPkt.m_cCityInfo.CityID);
            return true;
        }
        city.Status = cityPkt.m_cCityInfo.Status;
        city.CountryID = cityPkt.m_cCityInfo.CountryID;
        city.MyFieldID = cityPkt.m_cCityInfo.m_iMyFief;
        city.IsRuin = cityPkt.m_cCityInfo.m_bIsRuin;
        city.FieldNum = cityPkt.m_cCityInfo.FiefNum;
        city.CountryField = cityPkt.m_cCityInfo.m_iCountryUpField;
        city.BattleValue = cityPkt.m_cCityInfo.m_iBuildingValue;
        city.InfantryNum = cityPkt.m_cCityInfo.InfantryNum;
        city.ArcherNum = cityPkt.m_cCityInfo.ArcherNum;
        city.CavalryNum = cityPkt.m_cCityInfo.cavalryNum;
        city.ChariotsNum = cityPkt.m_cCityInfo.chariotsNum;
        city.StatusTime = cityPkt.m_cCityInfo.LeftTime;
        // Stamping the current run time pairs it with StatusTime, so the remaining status time
        // counts from when this reply arrived.
        city.StartStatusTime = GameGUIUtility.GameRunTime();
        // 更新界面信息
        GUICityInfo gui = GameManager.GetInstance().GetGUIMgr().GetGUICityInfo();
        // The city info window is refreshed only when it is visible and showing this same city.
        if (gui.IsShow() && gui.ICityID == city.ID)
        {
            gui.Refresh(city);
        }

        // 地图
        GUIAreaMap gui2 = GameManager.GetInstance().GetGUIMgr().GetGUIAreaMap();
        // The area map is refreshed whenever it is visible, whichever city changed.
        if (gui2.IsShow())
        {
            gui2.Refresh();
        }

        GUICountryMilitary gui3 = GameManager.GetInstance().GetGUIMgr().GetCountry().GUICountryMilitary;
        // The military panel can be null; when it exists, its city info subpanel is refreshed only
        // if visible.
        if (gui3 != null)
        {
            GUICountryCityInfo gui4 = gui3.GUICountryCityInfo;
            if (gui4.IsShow())
            {
                gui4.Refresh(city);
            }
        }

        return true;
    }
}
