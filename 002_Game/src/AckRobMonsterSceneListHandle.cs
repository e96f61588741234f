/*
 * Handles command 700 by giving the scene list to the scene-select panel, showing it, and then
 * closing the loading panel if it is open.
 */
using Game.Base;
using Game.Network;
using Game.Utili;

class AckRobMonsterSceneListHandle : HandleBase
{
    

    public  AckRobMonsterSceneListHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterSceneList ack = (AckRobMonsterSceneList)packet;
        GUIRobMonsterSelectScene gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterSelectScene();
        // The list is assigned before Show, so the panel opens with it.
        gui.LstScene = ack.m_lstScene;
        gui.Show();
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((700));
    }
}
