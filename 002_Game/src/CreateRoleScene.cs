/*
 * Shows the first role creation window on entry. On exit it destroys both creation windows and
 * then the GUI manager.
 */
using UnityEngine;
using Game.Base;

public class CreateRoleScene : SceneBase
{
    public CreateRoleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_CREATE_ROLE;
    }

    public override void OnEnter()
    {
        
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCreateRoleOne().Show();
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCreateRoleOne().Destory();
        // The second window is destroyed as well, although OnEnter shows only the first.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCreateRoleTwo().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
