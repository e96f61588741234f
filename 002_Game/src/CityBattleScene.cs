/*
 * Shows the city battle window and plays battle music on entry. It ticks that window every frame
 * and destroys it, then the GUI manager, on exit.
 */
using UnityEngine;
using Game.Base;

public class CityBattleScene : SceneBase
{
    public CityBattleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_CITY_BATTLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCityBattle().Show();
        Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM(3, "BATTLE_02");
    }

    public override void OnExit()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCityBattle().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        // The window is updated before the base call, which returns true.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCityBattle().Update();
        return base.Update();
    }
}
