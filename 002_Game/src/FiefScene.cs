/*
 * Records itself as the current scene and opens the main menu, role info, fief map, mini chat,
 * mission reminder and notification windows with background music. On exit it destroys some of
 * these windows before the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class FiefScene : SceneBase
{
    public FiefScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_FIELD;
    }

    public override void OnEnter()
    {
        // Set first, so GameGlobal already names this scene when the windows below are shown.
        GameGlobal.CurrentScene = GUI_DEFINE.GAME_SCENE_FIELD;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Show();
        // Chat and mission reminder are refreshed right after Show so they start with current
        // content.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Refresh();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind().Refresh();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(2, "BGM_01");
    }

    public override void OnExit()
    {
        // Main menu, role info and mission reminder get no individual Destory here; only the GUI
        // manager teardown follows.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
