/*
 * Shows the revenge battle window with battle music on entry. It ticks it each frame and destroys
 * it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class RevengeBattleScene : SceneBase
{
    public RevengeBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GMAE_SCENE_REVENGE_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRevengeBattle().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRevengeBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // Window update runs before the base call, which returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRevengeBattle().Update();
        return base.Update();
    }
}
