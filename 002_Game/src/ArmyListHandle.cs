/*
 * Replaces the role's whole army list with the one in the server packet and updates field-to-city
 * links. All armies are cleared, then each entry is rebuilt and added with a local start time;
 * each field named in the packet is created if unknown and given its city id. The role's army
 * window is refreshed only when it is open.
 */
using Game.Network;
using Game.Base;

public class ArmyListHandle : HandleBase
{
    public ArmyListHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.PLAYER_ARMY_ALL;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        ArmyListPktAck info = (ArmyListPktAck)packet;
        // Clearing first drops any army absent from this packet instead of keeping it from an
        // earlier list.
        Role.ROLE.GetBattleProperty().ClearAllArmy();
        foreach (ArmyListPktAck.ArmyDat a in info.m_lstArmys)
        {
            PlayerArmy army = new PlayerArmy();
            army.ID = a.m_iArmyID;
            army.ArmyHeroID = a.m_iHeroID;
            army.SoldierType = a.m_iSoldierType;
            army.SoldierNum = a.m_iSoldierNum;
            army.HP = a.m_iHP;
            army.ArmyState = a.m_iState;
            army.StateTime = a.m_lStateTime;
            // The start time is the local run time at receipt, not a value from the packet.
            army.FStartStateTime = Game.Utili.GameGUIUtility.GameRunTime();
            army.CampCityID = a.m_iCampCity;
            army.TargetCityID = a.m_iTargetCity;
            army.MobilizeID = a.m_nMobilizeID;
            Role.ROLE.GetBattleProperty().AddOrChangeArmy(army);
        }
        FieldProperty fp = Role.ROLE.GetFieldProperty();
        foreach (ArmyListPktAck.FieldSoldier f in info.m_lstFieldsSoldier)
        {
            Field field = fp.GetField(f.m_iFieldID);
            // An unknown field id gets a new field holding only its id before the city id is set.
            if (field == null)
            {
                field = new Field();
                field.ID = f.m_iFieldID;
                fp.AddField(field);
            }
            field.CityID = f.m_iCityID;
        }
        GUIRoleArmysInfo guiroleArmysInfo = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleArmysInfo();
        if (guiroleArmysInfo.IsShow())
        {
            guiroleArmysInfo.Refresh();//角色军队信息界面刷新
        }
        return true;
    }
}
