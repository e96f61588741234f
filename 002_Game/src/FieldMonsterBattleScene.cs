/*
 * Shows the field monster battle window with battle music on entry. It ticks that window every
 * frame and destroys it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class FieldMonsterBattleScene : SceneBase
{
    public FieldMonsterBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_FIELD_MONSTER_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldMonsterBattle().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_01");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldMonsterBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // The battle window is ticked before the base Update, which always returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldMonsterBattle().Update();
        return base.Update();
    }
}
