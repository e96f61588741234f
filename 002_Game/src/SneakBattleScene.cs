/*
 * Shows the sneak battle window with battle music on entry. It ticks it each frame and destroys
 * it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class SneakBattleScene : SceneBase
{
    public SneakBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_SNEAK_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattle().Show();

        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // Window update runs before the base Update, which returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattle().Update();
        return base.Update();
    }
}
