/*
 * Handles the threaten-hero battle result reply. It hides the loading overlay, passes the packet
 * to BattleHandle with the threaten-hero battle window, and switches to that battle scene. It then
 * fills the result window with a fixed player rate, the win type, and per-army summaries.
 * Attacking armies fill the player list and defending armies fill the enemy list.
 */
using System.Collections.Generic;

using Game.Network;
using Game.Base;
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Utili;

/// <summary>
/// 威胁英雄战斗结果回复
/// </summary>
public class AckThreatenHeroBattleInfoHandle : BattleHandleBase
{
    public AckThreatenHeroBattleInfoHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.THREATEN_HERO_BATTLE_INFO;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        AckThreatenHeroBattleInfo rlt = (AckThreatenHeroBattleInfo)packet;
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        GUIThreatenHeroBattle threatenHeroBattle = GameManager.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattle();
        BattleHandle(packet, threatenHeroBattle);

        GameManager.GetInstance().GetSceneMgr().ChangeThreatenHeroBattle();

        GUIThreatenHeroBattleResult GUIResult = GameManager.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattleResult();
        // The player rate is fixed at 0, and FEnemyRate is not assigned by this handler.
        GUIResult.FPlayerRate = 0.0f;
        GUIResult.IWinType = rlt.m_iWinType;

        // 显示战斗结果
        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

        // Each attacking army gives one entry; float soldier counts are truncated to int.
        foreach (BattleArmyEx army in rlt.m_lstAttackArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5attackarmys.Add(info);
        }

        GUIResult.LstPlayerArmyInfo = result5v5attackarmys;

        foreach (BattleArmyEx army in rlt.m_lstDefenceArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5defencearmys.Add(info);
        }

        GUIResult.LstEnemyArmyInfo = result5v5defencearmys;

        return true;
    }
}
