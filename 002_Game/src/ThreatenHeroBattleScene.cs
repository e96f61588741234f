/*
 * Shows the threaten hero battle window with battle music on entry. It ticks that window every
 * frame and destroys it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class ThreatenHeroBattleScene : SceneBase
{
    public ThreatenHeroBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_THREATEN_HERO_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattle().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // The window is ticked before the base call, which always returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattle().Update();
        return base.Update();
    }
}
