/*
 * Shows the rob monster battle window on entry, with no music change. On exit it destroys that
 * window and then the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class RobMonsterBattleScene : SceneBase
{
    public RobMonsterBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_ROB_MONSTER_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattle().Show();
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
