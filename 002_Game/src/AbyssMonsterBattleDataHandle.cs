/*
 * Handles the server's result for a battle against an ordinary monster on the abyss map. On a win
 * (win type 1) it advances the map's step count, moves the role onto the beaten monster's tile,
 * clears that tile, stores the remaining monster count and experience, and splits the dropped
 * items between the map and the reward window. On any other win type it only flags the last battle
 * as lost. In both cases it then hides the deploy window, hands the packet to the battle view,
 * switches scenes and fills the result window with both sides' armies.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Base;
using Game.Utili;

class AbyssMonsterBattleDataHandle : BattleHandleBase
{
    public AbyssMonsterBattleDataHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        // Returns the packet id's integer value as a decimal string.
        return string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DATA;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AbyssMonsterBattleData info = (AbyssMonsterBattleData)packet;

        GUIAbyssMap guiAbyssMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMap();

        // Win type 1 is the only value treated as a victory here; every other value goes to the
        // failure branch.
        if (info.m_iWinType == 1)
        {
            List<int> lstItemIDs = new List<int>();
            List<int> lstItemNum = new List<int>();

            // 走
            guiAbyssMap.ICurStep++;
            // The monster index is a row-major tile index: with a map width of 8, index 19 gives x
            // = 19 % 8 = 3 and y = 19 / 8 = 2.
            guiAbyssMap.IRoleX = info.m_iMonsterIndex % guiAbyssMap.IMapTileW;
            guiAbyssMap.IRoleY = info.m_iMonsterIndex / guiAbyssMap.IMapTileW;
            // The tile is cleared after the move, so the map no longer marks a monster where the
            // role now stands.
            guiAbyssMap.LstTileType[info.m_iMonsterIndex] = eTileType.None; // 没东西了

            // 数据更新
            guiAbyssMap.ILeftMonsterNum = info.m_iMonsterLeft;
            guiAbyssMap.IGetExp = info.m_iExp;
            // Item ids and counts are read in parallel by position, so m_lstItemNum must be at
            // least as long as m_lstItem.
            for (int i = 0; i < info.m_lstItem.Length; ++i)
            {
                // 胜利物品有可能存储在背包里的物品，有可能直接舍弃
                if (info.m_lstItem[i] == 56001 || info.m_lstItem[i] == 56002)
                {
                    // Items 56001 and 56002 go to the map's own store instead of the reward list,
                    // and are skipped entirely while debug mode is on.
                    if (!GameGlobal.debugMode)
                    {
                        guiAbyssMap.AddItem(info.m_lstItem[i], info.m_lstItemNum[i]);
                    }
                }
                else
                {
                    lstItemIDs.Add(info.m_lstItem[i]);
                    lstItemNum.Add(info.m_lstItemNum[i]);
                }
            }

            // 显示胜利掉落
            GUIAbyssMonsterBattleReward guiReward = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattleReward();
            // The reward window gets only the items not taken above, as arrays in drop order.
            guiReward.LstItemIDs = lstItemIDs.ToArray();
            guiReward.LstItemNum = lstItemNum.ToArray();

            lstItemIDs = null;
            lstItemNum = null;
        }
        else
        {
            // A loss changes no position, step or count on the map; only this flag is set.
            guiAbyssMap.BLastBattleFail = true;
        }

        AbyssBattleDeploy guiDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetAbyssBattleDeploy();
        if (guiDeploy.IsShow())
        {
            guiDeploy.Hiden();
        }
        GUIAbyssMonsterBattle guiAbyssMonsterBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattle();
        // BattleHandle copies the seed and both army lists into the battle view before the scene
        // switch that shows it.
        BattleHandle(packet, guiAbyssMonsterBattle);

        // In debug mode on the abyss list scene the handler stops here: no scene change, no result
        // data, and the loading window is left as it is.
        if (GameGlobal.debugMode && Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_ABYSS_LIST)
        {
            return true;
        }
        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeAbyssMonsterBattleScene();

        GUIAbyssMonsterBattleResult guiAbyssMonsterBattleResult = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattleResult();
        guiAbyssMonsterBattleResult.BIsBoss = false;
        guiAbyssMonsterBattleResult.IWinType = info.m_iWinType;
        // Enemy rate is 0 after a win and 1 otherwise; player rate is 0 either way.
        guiAbyssMonsterBattleResult.FEnemyRate = info.m_iWinType == 1 ? 0 : 1;
        guiAbyssMonsterBattleResult.FPlayerRate = 0;
        // Each army becomes one result row; the float soldier counts are truncated by the int
        // cast, so 12.9 becomes 12.
        List<Result5v5ArmyInfo> lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();
        foreach (BattleArmyEx bAE in info.m_lstAttackArmys)
        {
            Result5v5ArmyInfo rbI = new Result5v5ArmyInfo();
            rbI.HeroName = bAE.m_strHeroName;
            rbI.HeroLevel = bAE.m_iHeroLevel;
            rbI.SoldierType = bAE.m_iTypeID;
            rbI.SoldierNum = (int)bAE.m_fNum;
            rbI.SoldierLeftNum = (int)bAE.m_fnewNum;
            lstPlayerArmyInfo.Add(rbI);
        }
        guiAbyssMonsterBattleResult.LstPlayerArmyInfo = lstPlayerArmyInfo;
        foreach (BattleArmyEx bAE in info.m_lstDefenceArmys)
        {
            Result5v5ArmyInfo rbI = new Result5v5ArmyInfo();
            rbI.HeroName = bAE.m_strHeroName;
            rbI.HeroLevel = bAE.m_iHeroLevel;
            rbI.SoldierType = bAE.m_iTypeID;
            rbI.SoldierNum = (int)bAE.m_fNum;
            rbI.SoldierLeftNum = (int)bAE.m_fnewNum;
            lstEnemyArmyInfo.Add(rbI);
        }
        guiAbyssMonsterBattleResult.LstEnemyArmyInfo = lstEnemyArmyInfo;


        GUILoading guiLoading = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (guiLoading.IsShow())
        {
            guiLoading.Hiden();
        }

        return true;
    }
}
