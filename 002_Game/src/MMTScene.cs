/*
 * Records itself as the current scene, shows the MMT main window and plays background music. It
 * ticks the main window every frame. On exit it destroys each MMT window it knows of, then the GUI
 * manager.
 */
using UnityEngine;
using Game.Base;

public class MMTScene : SceneBase
{
    public MMTScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_MMT;
    }

    public override void OnEnter()
    {

        // Stored before the window is shown, so GameGlobal reflects this scene first.
        GameGlobal.CurrentScene = GUI_DEFINE.GAME_SCENE_MMT;

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().Show();

        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(2, "BGM_01");
    }

    public override void OnExit()
    {
        {
            // Every MMT window is destroyed, not only the main one opened in OnEnter, since any of
            // them may have been shown during the scene.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattle().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleDeploy().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleResult().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTCompleteReward().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTCountryList().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTInvadeBattleDeploy().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTLookInvade().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMsgInfo().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTOtherCountryBattleDeploy().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTReward().Destory();
            Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
        }
    }

    public override bool Update()
    {
        // Only the main MMT window is ticked here; base Update returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().Update();
        return base.Update();
    }
}
