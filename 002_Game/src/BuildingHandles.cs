/*
 * Keeps the main role's fields, buildings, soldiers and resources in step with server replies.
 * Each handler class pairs a packet code from GetCmd with an Excute that casts the packet and
 * writes into the role's FieldProperty or BaseProperty, the city manager or GameGlobal. Most
 * handlers then refresh only the panels that report IsShow. Building counts in M_ArrBulidNum are
 * lowered here by building type. RoleResourcesHandle compares the old level against
 * RoleLevelExTable before it overwrites the level caps, so its level-up message depends on that
 * order.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Network;
using Game.Utili;

#region 城池相关
/// <summary>
/// Sets a field's manager hero from an appoint reply and refreshes the build info panel if it is
/// open.
/// </summary>
public class AckAppointFieldManagerInBuildInfoHandle : HandleBase
{
    public AckAppointFieldManagerInBuildInfoHandle() : base()
	{
	}

    public override string GetCmd()
	{
		return "" + (int)PACKET_ACK.APPOINT_FIELD_MANAGER_IN_BUILDING_INFO;
	}

    //委派成功后返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAppointFieldManagerInBuildInfo pktAck = packet as AckAppointFieldManagerInBuildInfo;
        // The field must already be in FieldProperty, because the handler writes to the result
        // directly.
        Field field = Role.ROLE.GetFieldProperty().GetField(pktAck.m_lFieldID);

        field.ManagerHeroID = pktAck.m_lHeroID;

        GUIBuildInfoPanel ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();

        if (ui.IsShow())
            ui.Refresh();

        var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (pkg.IsShow())
            pkg.Hiden();

        return true;
    }
}
/// <summary>
/// Clears a field's manager and lowers the role's per-type building count once for every building
/// on that field.
/// </summary>
public class AckRemoveFieldManagerInBuildingInfoHandle : HandleBase
{
    public AckRemoveFieldManagerInBuildingInfoHandle() : base()
	{
	}

    public override string GetCmd() 
	{
        return "" + (int)PACKET_ACK.REMOVE_FIELD_MANAGER_IN_BUILDING_INFO;
	}

    //去除管理者后 返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRemoveFieldManagerInBuildingInfo pktAck = packet as AckRemoveFieldManagerInBuildingInfo;

        Field field = Role.ROLE.GetFieldProperty().GetField(pktAck.m_lFieldID);

        // Zero is the value written when the manager is removed.
        field.ManagerHeroID = 0;

        // Each building Type is scaled by 100 and matched against fixed codes. Type 301 gives
        // 30100 and lowers FARM_NUM, while a type not listed, such as 304, changes no count.
        foreach (Building building in field.GetAllBuilding())
        {
            switch (building.Type * 100)
            {
                case 30000:
                    Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.CAMP_NUM]--;
                    break;
                case 30100:
                    Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.FARM_NUM]--;
                    break;
                case 30200:
                    Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.HOUSE_NUM]--;
                    break;
                case 30300:
                    Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.MINE_NUM]--;
                    break;
                case 30500:
                    Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.WOOD_NUM]--;
                    break;
            }
        }
        
        GUIBuildInfoPanel ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();

        if (ui.IsShow())
            ui.Refresh();

        var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (pkg.IsShow())
            pkg.Hiden();

        return true;
    }
}

/// <summary>
/// Removes one building from its field and from the fief map, then lowers the matching
/// building-type count.
/// </summary>
public class DeleteBuildHandle : HandleBase
{
    public DeleteBuildHandle() : base()
	{
	}

    public override string GetCmd()
	{
        return "" + (int)PACKET_ACK.BUILDING_REMOVE;
	}

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        DeleteBuildPktAck pktAck = packet as DeleteBuildPktAck;
        Field field = Role.ROLE.GetFieldProperty().GetField(pktAck.m_iFieldID);


        // The building is fetched before RemoveBuilding so that its BuildingIndex and Type can
        // still be read for the map removal and the count update.
        Building building = field.GetBuilding(pktAck.m_iBuildingID);
        int removeIndex = building.BuildingIndex;
        
        field.RemoveBuilding(pktAck.m_iBuildingID);
       
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap().RemoveBuilding(removeIndex);

        // Uses the same type-to-slot mapping as the manager-removal handler, for example Type 303
        // gives 30300 and lowers MINE_NUM.
        switch (building.Type * 100)
        {
            case 30000:
                Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.CAMP_NUM]--;
                break;

            case 30100:
                Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.FARM_NUM]--;
                break;

            case 30200:
                Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.HOUSE_NUM]--;
                break;

            case 30300:
                Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.MINE_NUM]--;
                break;

            case 30500:
                Role.ROLE.GetBaseProperty().M_ArrBulidNum[(int)BuildType.WOOD_NUM]--;
                break;
        }
        return true;
    }
}

/// <summary>
/// Detaches a removed field from its city, clears the current fief if it was that field, reloads
/// the area, and refreshes any open build, city or area panel.
/// </summary>
public class DeleteFiefHandle : HandleBase
{
    public DeleteFiefHandle() : base()
	{
	}

    public override string GetCmd()
	{
        return "" + (int)PACKET_ACK.REMOVE_FIELD;
	}

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        DeleteFiefPktAck pktAck = packet as DeleteFiefPktAck;

        ObjCity city = Singleton<CityManager>.GetInstance().GetCity(pktAck.m_iCityID);

        // The comparison must run before MyFieldID is zeroed. In the other order the current fief
        // would never match and would keep pointing at the removed field.
        if (GameGlobal.CurrentFief == city.MyFieldID)
        {
            // CurrentFief is cleared to -1 here, while the city's MyFieldID is cleared to 0 below.
            GameGlobal.CurrentFief = -1;
        }

        city.MyFieldID = 0;

        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();

        GUIBuildInfoPanel ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();

        if (ui.IsShow())
            ui.Refresh();

        GUICityInfo cityUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICityInfo();

        // The city panel is refreshed with the city object itself rather than an ID.
        if (cityUI.IsShow())
            cityUI.Refresh(city);

        GUIAreaMap areaUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAreaMap();

        if (areaUI.IsShow())
            areaUI.Refresh();
        return true;
    }
}

/// <summary>
/// Builds a Building from a start-building reply, stores it on its field, and refreshes the fief
/// map and build info panel if they are open.
/// </summary>
public class FiefBuildHandle : HandleBase
{
    private int m_iCityID;
    public FiefBuildHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.BUILDING_INFO;
    }

    //开始建造后 返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        FiefBuildPktAck pktAck = packet as FiefBuildPktAck;

        Building building = new Building();
        building.FieldID = pktAck.m_cBuildInfo.FiefID;
        building.ItemID = pktAck.m_cBuildInfo.ItemID;
        building.AreaID = pktAck.m_cBuildInfo.AreaID;
        building.CityID = pktAck.m_cBuildInfo.CityID;
        building.BuildingIndex = pktAck.m_cBuildInfo.BuildIndex;
        building.State = pktAck.m_cBuildInfo.State;
        building.LeftNeedTime = pktAck.m_cBuildInfo.leftTime;
        // LStartTime records when the reply arrived locally, as the run time times 1000 truncated
        // to long, so 12.3456 becomes 12345.
        building.LStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
        building.ID = pktAck.m_cBuildInfo.BuildID;

        // Appointed heroes are optional. When present, each array position i is passed as the slot
        // index.
        if (pktAck.m_cBuildInfo.heroids != null)
        {
            for (int i = 0; i < pktAck.m_cBuildInfo.heroids.Length; ++i)
            {
                building.SetAppointHeroID(i, pktAck.m_cBuildInfo.heroids[i]);
            }
        }

        // The building goes to the field named by the packet's FiefID, which must already exist in
        // FieldProperty.
        Role.ROLE.GetFieldProperty().GetField(building.FieldID).SetBuilding(building);

        GUIFiefMap map = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap();
        if (map.IsShow())
            map.Refresh();

        GUIBuildInfoPanel ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();

        if (ui.IsShow())
            ui.Refresh();

        var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (pkg.IsShow())
            pkg.Hiden();

        return true;
    }
}
/// <summary>
/// Rebuilds one field from a full field-info reply, creating it if unknown, and makes it the
/// current fief.
/// </summary>
public class FieldInfoHandle : HandleBase
{
    public FieldInfoHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.FIELD_INFO;
    }

    //请求领地信息后返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        FieldInfoPktAck pktAck = packet as FieldInfoPktAck;

        Field field = Role.ROLE.GetFieldProperty().GetField(pktAck.m_iFieldID);

        // For an unknown field ID, a new Field is created and added to FieldProperty before any of
        // its values are set.
        if (field == null)
        {
            Field newfield = new Field();
            Role.ROLE.GetFieldProperty().AddField(newfield);
            field = newfield;
        }
        
        field.ID = pktAck.m_iFieldID;
        field.CityID = pktAck.m_iCityID;
        field.ManagerHeroID = pktAck.m_iManagerHero;
        
        // All buildings are removed first, so the packet's list replaces what was there instead of
        // merging with it; an empty m_lstBuilds leaves the field with no buildings.
        field.RemoveAllBuilding();

        foreach (FieldInfoPktAck.Build build in pktAck.m_lstBuilds)
        {
            Building building = new Building();
            building.ID = build.m_iBuildID;
            building.ItemID = build.m_iItemID;
            building.State = build.m_iStatus;
            building.BuildingIndex = build.m_iIndex;
            building.LeftNeedTime = build.m_iLeftTime;
            building.LStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
            building.FieldID = pktAck.m_iFieldID;

            if (build.herosID != null)
            {
                for (int i = 0; i < build.herosID.Length; ++i)
                {
                    building.SetAppointHeroID(i, build.herosID[i]);
                }
            }

            field.AddBuilding(building);
        }

        // Unlike the field-list handler, this handler switches GameGlobal.CurrentFief to the
        // received field.
        GameGlobal.CurrentFief = field.ID;

        GUIFiefMap map = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap();
        // Rob-monster timing is copied only while the fief map is open; a closed map does not
        // receive these values from this reply.
        if (map.IsShow())
        {
            map.LRobMonsterLeftTime = pktAck.m_lRobMonsterLeftTime;
            map.IRobMonsterState = pktAck.m_iRobMonsterState;
            map.LRobMonsterStartTime = GameGUIUtility.GameRunTime();
            map.Refresh();
        }

        GUIRoleInfo roleInfoMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo();
        if (roleInfoMap.IsShow())
            roleInfoMap.Refresh();

        return true;
    }
}
/// <summary>
/// Overwrites the role's four soldier counts from the packet and refreshes the build info panel if
/// it is open.
/// </summary>
public class SoldierNumHandle : HandleBase
{
    public SoldierNumHandle()
    {
        
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.FIELD_SOLDIER;
    }

    //刷新领地士兵数量
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        SoldierNumPktAck pktAck = packet as SoldierNumPktAck;


        Role.ROLE.GetBaseProperty().InfantryNum = pktAck.m_iInfantryNum;
        Role.ROLE.GetBaseProperty().ArcherNUM = pktAck.m_iArcherNum;
        Role.ROLE.GetBaseProperty().KnightNum = pktAck.m_iKnightNum;
        Role.ROLE.GetBaseProperty().EquipNum = pktAck.m_iEquipNum;

        GUIBuildInfoPanel ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();

        if (ui.IsShow())
            ui.Refresh();

        return true;
    }
}
public class RoleFieldListHandle : HandleBase
{
    public RoleFieldListHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.ROLE_FIELD_LIST;
    }

    //获取角色领地列表后返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        RoleFieldListPktAck pktAck = packet as RoleFieldListPktAck;

        // Only fields already known locally get their city and manager updated, and entries with
        // unknown IDs are not added. The full packet list still goes to the field list panel.
        foreach (RoleFieldListPktAck.Field_Struct field_struct in pktAck.m_lstFields)
        {
            Field field = Role.ROLE.GetFieldProperty().GetField(field_struct.m_iId);
            if (field != null)
            {
                field.CityID = field_struct.m_iCityID;
                field.ManagerHeroID = field_struct.m_lHeroID;
            }
        }

        GUIFieldList ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldList();
        if(ui.IsShow())
            ui.Refresh(pktAck.m_lstFields);

        return true;
    }
}
/// <summary>
/// Stores the role's food, iron, wood and money output from the packet.
/// </summary>
public class RoleOutputResourcesHandle : HandleBase
{
    public RoleOutputResourcesHandle()
    {
        
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.ROLE_OUTPUT_RESOURCES;
    }

    //角色领地资源产量 返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        RoleOutputResourcesPktAck pktAck = packet as RoleOutputResourcesPktAck;

        // The role is read through GetRoleMgr().GetMainRole(), while the other handlers here use
        // Role.ROLE.
        Role role = Singleton<GameManager>.GetInstance().GetRoleMgr().GetMainRole();

        BaseProperty baseProperty = role.GetBaseProperty();

        baseProperty.OutputFood = pktAck.m_iOutputFood;
        baseProperty.OutputIron = pktAck.m_iOutputIron;
        baseProperty.OutputWood = pktAck.m_iOutputWood;
        baseProperty.OutputMoney = pktAck.m_iOutputMoney;

        // GUIRoleInfo is refreshed whether or not it is showing, unlike most panels in this file.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Refresh();

        return true;
    }
}

/// <summary>
/// Applies a full resource and level update to the role. On a level change it first builds a
/// message that compares the current caps with the level table, then stores the new level and its
/// caps. Afterwards it refreshes the money panels, the fief map, the hero-search notification and
/// the buff view.
/// </summary>
public class RoleResourcesHandle : HandleBase
{
    public RoleResourcesHandle()
    {
        
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.ROLE_RESOURCE;
    }

    //角色资源返回
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        RoleResourcesPktAck pktAck = packet as RoleResourcesPktAck;

        BaseProperty bpr = Role.ROLE.GetBaseProperty();

        bpr.WoodNum = pktAck.m_i_wood;
        bpr.IronNum = pktAck.m_i_iron;
        bpr.FoodNum = pktAck.m_i_food;
        bpr.MoneyNum = pktAck.m_i_money;
        bpr.Gold = pktAck.m_i_gold;
        bpr.BuildValue = pktAck.m_iBuildValue;
        bpr.FieldNum = pktAck.m_iFiledNum;

        // SetStartTime stamps the local run time at which these amounts arrived.
        bpr.SetStartTime = GameGUIUtility.GameRunTime();

        // When buff IDs are present the buff list is replaced by a new one; a null array leaves
        // the old list as it was. m_lstBuffTimes is read at the same index as the IDs, and
        // m_iCurTime uses integer division, so 65500 gives 65.
        if (pktAck.m_lstBuffIDs != null)
        {
            bpr.LstBuff = new List<Buff>();
            for (int i = 0; i < pktAck.m_lstBuffIDs.Length; ++i)
            {
                Buff buff = new Buff();
                buff.m_iID = pktAck.m_lstBuffIDs[i];
                buff.m_lLeftTime = pktAck.m_lstBuffTimes[i];
                buff.m_fBuffStartTime = GameGUIUtility.GameRunTime();
                buff.m_iCurTime = buff.m_lLeftTime / 1000;
                bpr.LstBuff.Add(buff);
            }
        }


        // Both lookups run before bpr.Level is overwritten, so roleLevelExOldTable is the row for
        // the level held before this packet.
        RoleLevelExTable roleLevelExOldTable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(bpr.Level);
        RoleLevelExTable roleLevelExMaxTable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(GAME_DEFINE.MAX_ROLE_LEVEL);

        // The message is built only when the level changes. The caps compared below still hold the
        // values written for the old level by an earlier run of this handler.
        if (bpr.Level != pktAck.m_iLevel)
        {
            GUIMessage msg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage();

            string str = GAMESTRING.STRING(3012, bpr.Level, pktAck.m_iLevel);
            // The field count takes one of three cases: below the old row's FieldNum, equal to the
            // top level's FieldNum, or otherwise, where a loop counts levels.
            if (bpr.FieldNum < roleLevelExOldTable.FieldNum) // level升到过大
            {
                str += GAMESTRING.STRING(3013, bpr.FieldNum, roleLevelExOldTable.FieldNum);
            }
            else if (roleLevelExMaxTable.FieldNum == bpr.FieldNum) // 已经最大数量
            {
                str += GAMESTRING.STRING(3015, bpr.FieldNum);
            }
            else // 没到下一等级
            {
                int upNum = 0;
                // Counts levels from the new level upward while the table's FieldNum stays at or
                // below the old row's. With a new level of 5, FieldNum 3 at levels 5 and 6, 4 at
                // level 7, and an old cap of 3, upNum is 2. The loop stops before
                // roleLevelExMaxTable.Level, so the top level itself is never counted.
                for (int i = pktAck.m_iLevel; i < roleLevelExMaxTable.Level; i++)
                {
                    RoleLevelExTable temptable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(i);
                    if (temptable.FieldNum > roleLevelExOldTable.FieldNum)
                        break;

                    upNum++; // 增加了多少级
                }
                str += GAMESTRING.STRING(3014, bpr.FieldNum, upNum);
            }

            // The hero cap uses the same three-way test and counting loop with HeroMaxNum and
            // MaxHeroNum.
            if (bpr.HeroMaxNum < roleLevelExOldTable.MaxHeroNum) // level升到过大
            {
                str += GAMESTRING.STRING(3016, bpr.HeroMaxNum, roleLevelExOldTable.MaxHeroNum);
            }
            else if (roleLevelExMaxTable.MaxHeroNum == bpr.HeroMaxNum) // 已经最大数量
            {
                str += GAMESTRING.STRING(3018, bpr.HeroMaxNum);
            }
            else // 没到下一等级
            {
                int upNum = 0;
                for (int i = pktAck.m_iLevel; i < roleLevelExMaxTable.Level; i++)
                {
                    RoleLevelExTable temptable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(i);
                    if (temptable.MaxHeroNum > roleLevelExOldTable.MaxHeroNum)
                        break;

                    upNum++; // 增加了多少级
                }
                str += GAMESTRING.STRING(3017, bpr.HeroMaxNum, upNum);
            }
            // buildCount limits the building notes. The first type whose cap is below the old row
            // gets a full line, the second adds a single suffix string, and any after that add
            // nothing. If farm, mine and wood are all below, farm gets the line, mine appends the
            // suffix, and wood adds nothing.
            int buildCount = 0;
            if (bpr.BuildCampMaxNum < roleLevelExOldTable.MaxBarracksNum)
            {
                str += GAMESTRING.STRING(3019, "兵营", bpr.BuildCampMaxNum, roleLevelExOldTable.MaxBarracksNum);
                buildCount++; 
            }
            if (bpr.BuildFarmMaxNum < roleLevelExOldTable.MaxFarmNum)
            {
                if (buildCount == 1)
                    str += "等";
                else if (buildCount == 0)
                    str += GAMESTRING.STRING(3019, "农场", bpr.BuildFarmMaxNum, roleLevelExOldTable.MaxFarmNum);

                buildCount++;
            }
            if (bpr.BuildHouseMaxNum < roleLevelExOldTable.MaxRoomNum)
            {
                if (buildCount == 1)
                    str += "等";
                else if (buildCount == 0)
                    str += GAMESTRING.STRING(3019, "钱庄", bpr.BuildHouseMaxNum, roleLevelExOldTable.MaxRoomNum);
               
                buildCount++;
            }
            if (bpr.BuildMineMaxNum < roleLevelExOldTable.MaxMineNum)
            {
                
                if(buildCount == 1)
                    str += "等";
                else if (buildCount == 0)
                    str += GAMESTRING.STRING(3019, "矿场", bpr.BuildMineMaxNum, roleLevelExOldTable.MaxMineNum);

                buildCount++;
            }
            if (bpr.BuildWoodMaxNum < roleLevelExOldTable.TreeFarmNum)
            {
                if (buildCount == 1)
                    str += "等"; 
                else if (buildCount == 0)
                    str += GAMESTRING.STRING(3019, "木场", bpr.BuildWoodMaxNum, roleLevelExOldTable.TreeFarmNum);
                buildCount++;
            }
            msg.ShowMessageYes(str);
        }
      

        // The new level and its caps are written only after the message, so the comparisons above
        // saw the old values.
        bpr.Level = pktAck.m_iLevel;

        RoleLevelExTable roleLevelEx = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(bpr.Level);

        bpr.MaxFieldNum = roleLevelEx.FieldNum;
        bpr.HeroMaxNum = roleLevelEx.MaxHeroNum;
        bpr.BuildFarmMaxNum = roleLevelEx.MaxFarmNum;
        bpr.BuildHouseMaxNum = roleLevelEx.MaxRoomNum;
        bpr.BuildMineMaxNum = roleLevelEx.MaxMineNum;
        bpr.BuildWoodMaxNum = roleLevelEx.TreeFarmNum;
        bpr.BuildCampMaxNum = roleLevelEx.MaxBarracksNum;
        //刷新数据

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Refresh();
        // Shop money and bag money and gold are refreshed without an IsShow check.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIShop().RefreshMoney();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag().RefreshMoneyGold();
        if (Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap().IsShow())
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap().Refresh();
        }

        // The hero-search notification count is the new level's MaxHeroNum minus the heroes owned,
        // floored at zero: a cap of 8 with 10 heroes gives 0, and a cap of 8 with 5 heroes gives
        // 3.
        int lv = Role.ROLE.GetBaseProperty().Level;
        RoleLevelExTable valueEx = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(lv);
        int hcount = Role.ROLE.GetHeroProperty().GetHeros().Count;
        int hcounter = 0;
        if (valueEx.MaxHeroNum - hcount > 0)
        {
            hcounter = valueEx.MaxHeroNum - hcount;
        }
        Singleton<Notification>.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, hcounter);
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        TagHeroGrow tagHeroGrow = Singleton<GameManager>.GetInstance().GetGUIMgr().GetRoleHeroInfo().TagHeroGrow;
        if (tagHeroGrow != null && tagHeroGrow.IsShow())
            tagHeroGrow.RefreshHero();

        GUIRoleInfo roleInfoMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo();
        if (roleInfoMap.IsShow())
        {
            roleInfoMap.CleanOldBufList();
            roleInfoMap.RefreshBuff();
        }

        return true;
    }
}
#endregion
