/*
 * Clears the current fief, records the world scene and shows the loading window. It then requests
 * the area list and shows the world window with music. On exit it destroys the world window and
 * then the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class WorldScene : SceneBase
{
    public WorldScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_WORLD;
    }

    public override void OnEnter()
    {
        // Reset to -1 on every entry to the world map.
        GameGlobal.CurrentFief = -1;
        GameGlobal.CurrentScene = GUI_DEFINE.GAME_SCENE_WORLD;

        // The loading window is shown before the area list request is sent.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        Singleton<SendAgent>.GetInstance().ReqAreaList();

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIWord().Show();

        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(2, "BGM_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIWord().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
