/*
 * Shows the start game window with its music on entry. On exit it closes the login connection and
 * tears down the GUI manager.
 */
using UnityEngine;
using Game.Base ;

public class LoginScene : SceneBase
{
    public LoginScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_LOGIN;
    }
	public override void OnEnter()
	{
		Singleton<GameManager>.GetInstance ().GetGUIMgr ().GetGUIStartNewGame ().Show ();
		Singleton<GameManager>.GetInstance ().GetSoundManager ().PlayBGM (1, "BGM_load");
	}

	public override void OnExit()
	{
        // The login connection is closed before any GUI teardown.
        Singleton<SendAgent>.GetInstance().DisconnectLogin();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
	}

	public override bool Update()
	{
		return base.Update ();
	}
}
