/*
 * Shows the sneak battle look window with battle music on entry. It ticks that window every frame
 * and destroys it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class SneakBattleLookScene : SceneBase
{
    public SneakBattleLookScene()
    {
        m_iSceneID = GUI_DEFINE.GMAE_SCENE_SNEAK_BATTLE_LOOK;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattleLook().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattleLook().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // The window is ticked before the base call, which returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattleLook().Update();
        return base.Update();
    }
}
