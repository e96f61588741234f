/*
 * Handles command 706 by removing the dead monster from the battle-select panel's monster list and
 * position map, and from its display when the panel is shown.
 */
using Game.Base;
using Game.Network;
using System.Collections.Generic;

class AckRobMonsterMonsterDieHandle : HandleBase
{
    

    public  AckRobMonsterMonsterDieHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterMonsterDie ack = (AckRobMonsterMonsterDie)packet;
        GUIRobMonsterBattleSelect gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleSelect();
        // A linear search by ID. Only the first match is removed, and the loop then breaks, so the
        // removal inside the loop skips no element. With no match, nothing changes.
        for (int i = 0; i < gui.LstMonster.Count; i++)
        {
            int monsterID = gui.LstMonster[i].ID;
            if (monsterID == ack.monsterID)
            {
                gui.LstMonster.Remove(gui.LstMonster[i]);
                gui.MapMonsterPos.Remove(ack.monsterID);
                if (gui.IsShow())
                {
                    gui.RemoveMonsterTD(ack.monsterID);
                }
                break;
            }
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((706));
    }
}
