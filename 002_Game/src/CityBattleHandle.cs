/*
 * Handles a city battle result. It loads the battle view from the packet, switches to the city
 * battle scene, and fills the result window with the win type and per-troop-type soldier figures.
 * Starting totals for each side are summed from the army lists by type id, while the remaining
 * counts come straight from the packet's own fields.
 */
using Game.Base;
using Game.Network;
using Game.Utili;

class CityBattleHandle : BattleHandleBase
{
    public CityBattleHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CITY_BATTLE;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CityBattlePktAck info = (CityBattlePktAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        GUICityBattle guiCityBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetCityBattle();
        BattleHandle(packet, guiCityBattle);

        GUIBattleResult guiResult = Singleton<GameManager>.GetInstance().GetGUIMgr().GetBattleResult();
        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeCityBattle();
        guiResult.IWinType = info.m_iWinType;

        int iInfantryNum = 0;
        int iArcherNum = 0;
        int iCavalryNum = 0;
        int iChariotNum = 0;
        // Type ids 8, 4, 2 and 1 feed the infantry, archer, cavalry and chariot totals; any other
        // id is ignored. Two type-8 armies of 300.7 and 200 give 300 + 200 = 500, since each float
        // is truncated before adding.
        foreach (BattleArmyEx ba in info.m_lstAttackArmys)
        {
            switch (ba.m_iTypeID)
            {
                case 8: iInfantryNum += (int)ba.m_fNum; break;
                case 4: iArcherNum += (int)ba.m_fNum; break;
                case 2: iCavalryNum += (int)ba.m_fNum; break;
                case 1: iChariotNum += (int)ba.m_fNum; break;
            }
        }
        guiResult.IAttackInfantryMaxNum = iInfantryNum;
        guiResult.IAttackArcherMaxNum = iArcherNum;
        guiResult.IAttackCavalryMaxNum = iCavalryNum;
        guiResult.IAttackChariotMaxNum = iChariotNum;
        // The counters are reset so the defence totals do not include attacking soldiers.
        iInfantryNum = 0;
        iArcherNum = 0;
        iCavalryNum = 0;
        iChariotNum = 0;
        foreach (BattleArmyEx ba in info.m_lstDefenceArmys)
        {
            switch (ba.m_iTypeID)
            {
                case 8: iInfantryNum += (int)ba.m_fNum; break;
                case 4: iArcherNum += (int)ba.m_fNum; break;
                case 2: iCavalryNum += (int)ba.m_fNum; break;
                case 1: iChariotNum += (int)ba.m_fNum; break;
            }
        }
        guiResult.IDefenceInfantryMaxNum = iInfantryNum;
        guiResult.IDefenceArcherMaxNum = iArcherNum;
        guiResult.IDefenceCavalryMaxNum = iCavalryNum;
        guiResult.IDefenceChariotMaxNum = iChariotNum;

        // These remaining counts are the packet's own figures, not derived from the army lists.
        guiResult.IAttackInfantryNum = info.m_iAttackInfantryNum;
        guiResult.IAttackArcherNum = info.m_iAttackArcherNum;
        guiResult.IAttackCavalryNum = info.m_iAttackCavalryNum;
        guiResult.IAttackChariotNum = info.m_iAttackChariotNum;
        guiResult.IDefenceInfantryNum = info.m_iDefenceInfantryNum;
        guiResult.IDefenceArcherNum = info.m_iDefenceArcherNum;
        guiResult.IDefenceCavalryNum = info.m_iDefenceCavalryNum;
        guiResult.IDefenceChariotNum = info.m_iDefenceChariotNum;
        return true;
    }

}
