/*
 * Records itself as the current scene, shows the tiger entry and tiger windows and plays music. It
 * ticks the tiger window every frame. On exit it destroys the loading, message and both tiger
 * windows, then the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class TigerScene : SceneBase
{
    public TigerScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_TIGER;
    }

    public override void OnEnter()
    {

        // Set before either window is shown.
        GameGlobal.CurrentScene = GUI_DEFINE.GAME_SCENE_TIGER;

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITigerEnter().Show();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger().Show();

        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(2, "BGM_01");
    }

    public override void OnExit()
    {
        // Loading and message windows are destroyed too, though this scene never shows them
        // itself.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITigerEnter().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // Only the main tiger window is ticked each frame; the entry window gets no update here.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITiger().Update();
        return base.Update();
    }
}
