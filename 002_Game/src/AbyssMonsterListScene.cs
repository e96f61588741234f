/*
 * Scene for the abyss monster list, built like the battle scene. Entering shows the list GUI.
 * Leaving hides all GUIs, then destroys the list GUI and the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class AbyssMonsterListScene : SceneBase {
	
	public AbyssMonsterListScene ()
	{
		m_iSceneID = GUI_DEFINE.GAME_SCENE_ABYSS_LIST;
	}
	public override void OnEnter ()
	{
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssList().Show();
	}
	public override void OnExit ()
	{
		Singleton<GameManager>.GetInstance().GetGUIMgr().HidenAll();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssList().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
	}
	public override bool Update ()
	{
		return base.Update ();
	}
}
