/*
 * Handles command 701 by closing the loading panel, then filling the deploy panel with the scene
 * ID and the player's armies, showing it and refreshing it.
 */
using Game.Base;
using Game.Network;

class AckRobMonsterEnterSceneHandle : HandleBase
{
    

    public  AckRobMonsterEnterSceneHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterEnterScene ack = (AckRobMonsterEnterScene)packet;
        
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        GUIRobMonsterDeploy gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterDeploy();
        gui.ISceneID = ack.m_iSceneID;
        gui.SetPlayerArmysInfo(ack.m_lstArmy);
        gui.Show();
        // Refresh follows Show, after the scene ID and armies are already set.
        gui.Refresh();
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((701));
    }
}
