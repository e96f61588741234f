/*
 * Handles the monster-raid battle reply and updates the four windows tied to it. It switches to
 * the raid scene, then passes the packet to BattleHandle, shows the battle window, and restarts
 * the select window's cooldown. It also writes surviving soldier counts into the select window's
 * army slots, gives the reward window hero names, experience and items, and fills the result
 * window with the win type, rates and army summaries. The loading overlay is hidden only after all
 * of this is set.
 */
using System.Collections.Generic;

using Sfs2X.Entities.Data;

using Game.Base;
using Game.Utili;
using UnityEngine;

class AckRobMonsterBattleHandle : BattleHandleBase
{
    public AckRobMonsterBattleHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ROB_MONSTER_BATTLE;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        AckRobMonsterBattle monsterBattle = (AckRobMonsterBattle)packet;

        // Here the scene changes before BattleHandle and Show run, which is the reverse of the
        // order used by the peak and ranking handlers.
        GameManager.GetInstance().GetSceneMgr().ChangeRobMonsterBattleScene();

    	GUIRobMonsterBattle robMonsterBattle = GameManager.GetInstance().GetGUIMgr().GetGUIRobMonsterBattle();
        BattleHandle(packet, robMonsterBattle);
        robMonsterBattle.Show();

		GUIRobMonsterBattleSelect robSelect = GameManager.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleSelect();

        int i = 0;
        // Records the current run time together with the cooldown length, so the remaining
        // cooldown can be measured from the moment the reply arrived.
        robSelect.FCDTimeStartTime = GameGUIUtility.GameRunTime();
        robSelect.LCDTime = monsterBattle.m_lCDTime;

        // The index advances for every slot, including null ones, so slot k always reads
        // m_lstLeftArmyNum[k]. For example, slots [a, null, c] take left counts 0 and 2.
        foreach (DeployPlayerArmyInfo info in robSelect.LstPlayerArmys)
        {
        	if (info != null)
            	info.soldierNum = monsterBattle.m_lstLeftArmyNum[i];
            ++i;
        }

        // 显示掠夺资源
        GUIRobMonsterBattleReward rewardGUI = GameManager.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleReward();
        // The array is sized to the number of hero IDs in the packet.
        string[] strHeroName = new string[monsterBattle.m_lstHeroID.Length];

        i = 0;

        // The index advances only when a hero is found, so found names are packed at the front and
        // unused slots stay null. For example, IDs [x, y, z] with y unknown give [name x, name z,
        // null].
        foreach (long id in monsterBattle.m_lstHeroID)
        {
            Hero h = Role.ROLE.GetHeroProperty().GetHero(id);

            if (h != null)
            {
                strHeroName[i++] = h.Name;
            }
        }

        rewardGUI.SetArg(strHeroName, monsterBattle.m_lstHeroExp, monsterBattle.m_lstItem, monsterBattle.m_lstItemNum);

        // 战斗报告
    	GUIRobMonsterBattleResult result = GameManager.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleResult();
    	result.IWinType = monsterBattle.m_iWinType;
        // The enemy rate is 0 for win type 1 and 1 otherwise, and the player rate is always 0.
        result.FEnemyRate = monsterBattle.m_iWinType == 1 ? 0 : 1;
        result.FPlayerRate = 0.0f;

        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

        foreach (BattleArmyEx army in monsterBattle.m_lstAttackArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5attackarmys.Add(info);
        }

        result.LstPlayerArmyInfo = result5v5attackarmys;

		foreach (BattleArmyEx army in monsterBattle.m_lstDefenceArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5defencearmys.Add(info);
        }

        result.LstEnemyArmyInfo = result5v5defencearmys;

        // The overlay is hidden last, after every window has been filled.
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        return true;
    }
}
