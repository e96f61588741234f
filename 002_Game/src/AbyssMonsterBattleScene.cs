/*
 * Scene for the abyss monster battle. Entering shows its battle GUI. Leaving hides every GUI,
 * destroys the battle GUI, then tears down the GUI manager itself.
 */
using UnityEngine;
/// <summary>
///深渊魔物战斗场景 
/// </summary>
public class AbyssMonsterBattleScene : SceneBase {
	
	public AbyssMonsterBattleScene ()
	{
		m_iSceneID = GUI_DEFINE.GAME_SCENE_ABYSS_BATTLE;
	}
	public override void OnEnter ()
	{
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattle().Show();
	}
	public override void OnExit ()
	{
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().HidenAll();
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattle().Destory();
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
	}
	public override bool Update ()
	{
		return base.Update ();
	}
}
