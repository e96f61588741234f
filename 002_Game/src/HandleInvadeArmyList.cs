/*
 * Handles the reply that opens the invade deploy window. The factory reads two optional arrays:
 * the player's own armies from "armyList" and the target's armies from "targetArmyList". The
 * handler turns the player armies into deploy rows, shows the invade deploy window, gives it both
 * lists and refreshes it.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

class InvadeArmyListAck : PacketBase
{
    /// <summary>
    /// Both lists stay null unless the factory finds their arrays, because the constructor does not
    /// create them.
    /// </summary>
    public List<ArmyInfo> m_InvadeArmyInfo;
    public List<DeployEnemyArmyInfo> m_EnemyArmyInfos;

    public InvadeArmyListAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_INVADE_MYARMYLIST).ToString();
    }
}

public class InvadeArmyListAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_INVADE_MYARMYLIST).ToString();
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        InvadeArmyListAck pc_msg = new InvadeArmyListAck();

        // An absent "armyList" leaves m_InvadeArmyInfo null. The handler then treats it as an
        // empty list.
        ISFSArray arr_army = data.GetSFSArray("armyList");
        if (arr_army != null)
        {
            pc_msg.m_InvadeArmyInfo = new List<ArmyInfo>();
            for (int i = 0; i < arr_army.Count; i++)
            {
                ISFSObject sfo_army = arr_army.GetSFSObject(i);

                ArmyInfo info = new ArmyInfo();
                info.nArmyID = sfo_army.GetLong("armyID");
                info.nSoldierType = sfo_army.GetInt("soldierType");
                info.nSoldierNum = sfo_army.GetInt("soldierNum");
                info.nHeroID = sfo_army.GetLong("heroID");
                info.nState = sfo_army.GetInt("state");

                pc_msg.m_InvadeArmyInfo.Add(info);
            }
        }
        // An absent "targetArmyList" leaves m_EnemyArmyInfos null, and that null is passed
        // unchanged to SetEnemyArmyInfos in the handler.
        ISFSArray ArmyList = data.GetSFSArray("targetArmyList");
        Debug.Log("enemyArmys .targetList == " + ArmyList);
        if (ArmyList != null)
        {
            pc_msg.m_EnemyArmyInfos = new List<DeployEnemyArmyInfo>();
            for (int i = 0; i < ArmyList.Count; i++)
            {
                ISFSObject sfo_army = ArmyList.GetSFSObject(i);

                DeployEnemyArmyInfo info = new DeployEnemyArmyInfo();
                // Enemy details come straight from the packet: icon, sex, hero type, soldiers,
                // name and the "reborned" value. The ArmyList handler instead looks these up in
                // the hero and monster tables.
                info.heroIcon = sfo_army.GetInt("iconType");
                info.heroSex = sfo_army.GetInt("sex");
                info.heroTableID = sfo_army.GetInt("heroType");
                info.soldierNum = sfo_army.GetInt("soldierNum");
                info.soldierType = sfo_army.GetInt("soldierType");
                info.heroName = sfo_army.GetUtfString("name");
                info.heroTraner = sfo_army.GetInt("reborned");
                pc_msg.m_EnemyArmyInfos.Add(info);
            }
        }

        return pc_msg;
    }
}

class InvadeArmyListAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_INVADE_MYARMYLIST).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        InvadeArmyListAck pc_msg = (InvadeArmyListAck)packet;
        int n_size = pc_msg.m_InvadeArmyInfo == null ? 0 : pc_msg.m_InvadeArmyInfo.Count;

        List<DeployPlayerArmyInfo> lstArmy = new List<DeployPlayerArmyInfo>();
        for (int i = 0; i < n_size; ++i)
        {
            DeployPlayerArmyInfo playerArmy = new DeployPlayerArmyInfo();
            playerArmy.armyID = pc_msg.m_InvadeArmyInfo[i].nArmyID;
            playerArmy.armyState = pc_msg.m_InvadeArmyInfo[i].nState;
            // As in the army-list handler, cityID is set to 0 because the reply carries no city.
            playerArmy.cityID = 0;
            playerArmy.heroID = pc_msg.m_InvadeArmyInfo[i].nHeroID;
            playerArmy.soldierNum = pc_msg.m_InvadeArmyInfo[i].nSoldierNum;
            playerArmy.soldierType = pc_msg.m_InvadeArmyInfo[i].nSoldierType;
            lstArmy.Add(playerArmy);
        }

        GUIMMTInvadeBattleDeploy PlayerInvadeBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTInvadeBattleDeploy();
        // Unlike the deploy handlers in the army-list reply, this window is shown unconditionally.
        // Show runs before the data is set, and Refresh runs last to redraw with both lists.
        PlayerInvadeBattleDeploy.Show();
        PlayerInvadeBattleDeploy.SetPlayerArmysInfo(lstArmy);
        PlayerInvadeBattleDeploy.SetEnemyArmyInfos(pc_msg.m_EnemyArmyInfos);
        PlayerInvadeBattleDeploy.Refresh();
        return true;
    }
}
