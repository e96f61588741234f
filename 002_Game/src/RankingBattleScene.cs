/*
 * Shows the ranking battle window with battle music on entry. It ticks that window every frame and
 * destroys it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class RankingBattleScene : SceneBase
{
    public RankingBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_RANKING_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRankingBattle().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRankingBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // Window update runs before the base call, which returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRankingBattle().Update();
        return base.Update();
    }
}
