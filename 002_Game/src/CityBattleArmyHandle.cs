/*
 * Handles the city garrison reply by hiding the loading overlay and passing the packet's army list
 * and count to the city battle army info window.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

/// <summary>
/// 城池驻军信息回复
/// </summary>
public class CityBattleArmyHandle : HandleBase
{
    public CityBattleArmyHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CITY_BATTLE_ARMY;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        CityBattleArmyPktAck cityarmyInfo = (CityBattleArmyPktAck)packet;

        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        // 更新界面信息
        GUICityBattleArmyInfo gui = GameManager.GetInstance().GetGUIMgr().GetCityBattleArmyInfo();

        // The count travels separately from the army list, and both are passed to Refresh.
        gui.Refresh(cityarmyInfo.m_lstCityArmys, cityarmyInfo.m_iCount); 

        return true;
    }
}
