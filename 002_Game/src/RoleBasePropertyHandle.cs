/*
 * Handles command 240 by building a new Role from the packet and making it the main role, then,
 * when the current scene is login or earlier or create-role, loading the GUI and moving to the
 * scene GameGlobal holds. The base and hero properties of a fresh Role are filled, SetMainRole is
 * called, and then level, level caps, buffs and troop counts are set through Role.ROLE. After the
 * scene step, it sets the hero-search badge, asks the server for revenge targets, loads monster
 * map data, and refreshes the role info panel's buffs if that panel is shown.
 */
using Game.Base;
using Game.Network;
using Game.Utili;
using System.Collections.Generic;


/**
 *角色属性消息
 */
public class RoleBasePropertyHandle : HandleBase
{


    

    public  RoleBasePropertyHandle()
    {
    }

    public override string GetCmd()
    {
        return "" + ((240));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {

        RoleBasePropertyPktAck roleBaseProperty = (RoleBasePropertyPktAck)packet;

        // A fresh Role is made on every packet, so any field the packet does not carry starts from
        // whatever init gives it.
        Role role = new Role();
        role.init();
        BaseProperty baseProperty = (role.GetBaseProperty());
        baseProperty.RoleName = roleBaseProperty.m_strRoleName;
        baseProperty.CountryID = roleBaseProperty.m_iRoleCountryID;
        baseProperty.BattleValue = roleBaseProperty.m_iServiceValue;

        baseProperty.WoodNum = roleBaseProperty.m_iWoodNum;
        baseProperty.IronNum = roleBaseProperty.m_iIronNum;
        baseProperty.FoodNum = roleBaseProperty.m_iFoodNum;
        baseProperty.MoneyNum = roleBaseProperty.m_iMoneyNum;
        (role.GetHeroProperty()).HireNum = roleBaseProperty.m_iHireNum;

        baseProperty.ID = roleBaseProperty.m_iRoleID;

        baseProperty.OutputWood = roleBaseProperty.m_iOutputWood;
        baseProperty.OutputFood = roleBaseProperty.m_iOutputFood;
        baseProperty.OutputIron = roleBaseProperty.m_iOutputIron;
        baseProperty.OutputMoney = roleBaseProperty.m_iOutputMoney;
        baseProperty.Gold = roleBaseProperty.m_iGold;
        baseProperty.BuildValue = roleBaseProperty.m_iBuildValue;

        baseProperty.RoleSex = roleBaseProperty.m_iRoleSex;
        baseProperty.IconIndex = roleBaseProperty.m_iIconIndex;
        baseProperty.FieldNum = roleBaseProperty.m_iFieldNum;

        baseProperty.LegionID = roleBaseProperty.m_lLegionID;
        baseProperty.LegionOfficePosition = roleBaseProperty.m_iLegionOffset;
        baseProperty.IGuideIndex = roleBaseProperty.m_iGuideID;
        baseProperty.M_ArrBulidNum = roleBaseProperty.m_arr_BuildNum;
        // SetStartTime is stamped with the current run time while the resources and outputs above
        // are written.
        baseProperty.SetStartTime = GameGUIUtility.GameRunTime();
        baseProperty.ChangedCountry = roleBaseProperty.m_changedCountry;
        // The role is installed here. The later steps read and write through Role.ROLE instead of
        // the local variable, except the area lookups below, which still read role.
        Singleton<GameManager>.GetInstance().GetRoleMgr().SetMainRole(role);
        /**
			 * 角色升级数据
			 */
        BaseProperty pro = Role.ROLE.GetBaseProperty();
        pro.Level = roleBaseProperty.m_iLevel;
        // The caps come from the level-table row for the packet's level, so the level must be set
        // first; for example, level 5 reads the field, hero, farm, room, mine, tree farm and
        // barracks limits for level 5.
        RoleLevelExTable levelExAttrib = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(pro.Level);
        pro.MaxFieldNum = levelExAttrib.FieldNum;
        pro.HeroMaxNum = levelExAttrib.MaxHeroNum;
        pro.BuildFarmMaxNum = levelExAttrib.MaxFarmNum;
        pro.BuildHouseMaxNum = levelExAttrib.MaxRoomNum;
        pro.BuildMineMaxNum = levelExAttrib.MaxMineNum;
        pro.BuildWoodMaxNum = levelExAttrib.TreeFarmNum;
        pro.BuildCampMaxNum = levelExAttrib.MaxBarracksNum;

        //加载buff
        if (roleBaseProperty.m_lstBuffIDs != null)
        {
            // Buffs are replaced only when the packet has an ID list; when it is null, LstBuff is
            // not assigned here.
            pro.LstBuff = new List<Buff>();
            for (int i = 0; i < roleBaseProperty.m_lstBuffIDs.Length; i++)
            {
                Buff buff = new Buff();
                buff.m_iID = roleBaseProperty.m_lstBuffIDs[i];
                // Times are read at the same index as the IDs, so m_lstBuffTimes must be at least
                // as long as m_lstBuffIDs.
                buff.m_lLeftTime = roleBaseProperty.m_lstBuffTimes[i];
                buff.m_fBuffStartTime = GameGUIUtility.GameRunTime();
                // The left time is divided by 1000, so 90000 gives 90; every buff gets the same
                // run-time start stamp.
                buff.m_iCurTime = buff.m_lLeftTime / 1000;
                pro.LstBuff.Add(buff);
            }
        }

        pro.InfantryNum = roleBaseProperty.m_iInfantryNum;
        pro.ArcherNUM = roleBaseProperty.m_iArcherNum;
        pro.KnightNum = roleBaseProperty.m_iKnightNum;
        pro.EquipNum = roleBaseProperty.m_iEquipNum;

        int sceneID = Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID;
        // Scene loading only happens at or before the login scene, or in the create-role scene;
        // otherwise only the data is refreshed.
        if (sceneID <= GUI_DEFINE.GAME_SCENE_LOGIN || sceneID == GUI_DEFINE.GAME_SCENE_CREATE_ROLE)
        {
            GameGlobal.LoadGUI();
            // The switch chooses by GameGlobal.CurrentScene, not by the scene ID read above.
            switch (GameGlobal.CurrentScene)
            {
                case GUI_DEFINE.GAME_SCENE_AREA:
                    // With no area chosen yet (-1), the first area in MapAreas whose Country
                    // matches the role's country becomes current; the default case below does the
                    // same.
                    if (GameGlobal.CurrentArea == -1)
                    {
                        AreaTable tb = null;
                        foreach (AreaTable val in Singleton<AreaTableManager>.GetInstance().MapAreas.Values)
                        {
                            if (val.Country == role.GetBaseProperty().CountryID)
                            {
                                tb = val;
                                break;
                            }
                        }
                        GameGlobal.CurrentArea = tb.ID;
                        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                    }
                    else
                    {
                        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                    }
                    break;
                case GUI_DEFINE.GAME_SCENE_FIELD:
                    // The loading panel is shown before the field scene loads, and the field info
                    // request is sent for GameGlobal.CurrentFief.
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                    Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                    break;
                case GUI_DEFINE.GAME_SCENE_WORLD:
                    Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeWorld();
                    break;
                default:
                    if (GameGlobal.CurrentArea == -1)
                    {
                        AreaTable tb = null;
                        foreach (AreaTable val in Singleton<AreaTableManager>.GetInstance().MapAreas.Values)
                        {
                            if (val.Country == role.GetBaseProperty().CountryID)
                            {
                                tb = val;
                                break;
                            }
                        }
                        GameGlobal.CurrentArea = tb.ID;
                        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                    }
                    else
                    {
                        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
                    }
                    break;
            }
        }
        int roleLevel = Role.ROLE.GetBaseProperty().Level;
        RoleLevelExTable levelExAttribs = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(roleLevel);
        int userHeroNum = Role.ROLE.GetHeroProperty().GetHeros().Count;
        int notificationNum = 0;
        // The badge is the number of hero slots still free and is never negative: MaxHeroNum 5
        // with 3 heroes gives 2, and with 6 heroes gives 0.
        if (levelExAttribs.MaxHeroNum - userHeroNum > 0)
        {
            notificationNum = levelExAttribs.MaxHeroNum - userHeroNum;
        }
        Singleton<Notification>.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, notificationNum);
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();
        //获取可以报父之仇的玩家
        Singleton<SendAgent>.GetInstance().SneakAttackCanRevengeRoles();
        GameGlobal.LoadMonsterMapData();
        GUIRoleInfo gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo();
        if (gui.IsShow())
        {
            // CleanOldBufList runs before RefreshBuff.
            gui.CleanOldBufList();
            gui.RefreshBuff();
        }

        return true;
    }
}
