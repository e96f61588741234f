/*
 * Shows the peak battle window on entry. On exit it destroys that window and then the GUI manager,
 * with no per-frame work of its own.
 */
using UnityEngine;
using Game.Base;

public class PeakBattleScene : SceneBase
{
    public PeakBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_PEAK_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPeakBattle().Show();
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPeakBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
