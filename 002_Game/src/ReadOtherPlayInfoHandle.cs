/*
 * Handles command 242 by closing the loading panel, copying the other player's name, sprite index,
 * legion, signature, building and service values, country, office, level, role ID and sex into a
 * new PlayerInfo, and showing it in the read-player panel.
 */
using Game.Base;
using Game.Network;

public class ReadOtherPlayInfoHandle : HandleBase
{
	
	
	public  ReadOtherPlayInfoHandle()
	{
	}
	
	public override string GetCmd()
	{

        return "" + ((242));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        ReadOtherPlayerInfoPktAck info = (ReadOtherPlayerInfoPktAck)packet;
        // A fresh PlayerInfo is built for each packet, so no field from an earlier view is carried
        // over.
        PlayerInfo playerInfo = new PlayerInfo();
        playerInfo.m_strPlayerName = info.m_strPlayerName;
        playerInfo.m_nSpriteIndex = info.m_nSprireIndex;
        playerInfo.m_strLegionName = info.m_strLegionName;
        playerInfo.m_strSignNature = info.m_strSignNature;
        playerInfo.m_nBuildingValue = info.m_nBuildingValue;
        playerInfo.m_nCountryID = info.m_nCountryID;
        playerInfo.m_nCountryOffice = info.m_nCountryOffice;
        playerInfo.m_nPlayerLevel = info.m_nPlayerLevel;
        playerInfo.m_nRoleID = info.m_nRoleID;
        playerInfo.m_nServiceValue = info.m_nServiceValue;
        playerInfo.m_nSex = info.m_nSex;
        
        GUIReadPlayerInfo gui= Singleton<GameManager>.GetInstance().GetGUIMgr().GetReadPlayerInfo();
        // Show is called before SetRoleInfo.
        gui.Show();
        gui.SetRoleInfo(playerInfo);
        return true;
    }
}
