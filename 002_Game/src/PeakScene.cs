/*
 * Shows the peak window on entry. On exit it destroys that window and then the GUI manager, adding
 * nothing per frame.
 */
using UnityEngine;
using Game.Base;

public class PeakScene : SceneBase
{
    public PeakScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_PEAK;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPeak().Show();
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPeak().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
