/*
 * World area scene. Entering resets the selected fief and records this scene as current. It shows
 * loading and requests the cities of GameGlobal.CurrentArea from the server. It then opens the
 * area map with the main menu, role info, reminder, chat and notification panels and starts
 * background music. Leaving destroys the panels one by one and then the GUI manager.
 */
using Game.Base;
public class AreaScene : SceneBase {
	
	public AreaScene ()
	{
		m_iSceneID = GUI_DEFINE.GAME_SCENE_AREA;
	}
	public override void OnEnter ()
	{
		// Entering clears the selected fief to -1 and records GAME_SCENE_AREA, the same as m_iSceneID.
		GameGlobal . CurrentFief = -1 ;
		GameGlobal . CurrentScene = GUI_DEFINE.GAME_SCENE_AREA ;
		// The loading panel goes up before the city request is sent. The map and the other panels
		// are shown right after, without waiting for the reply.
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqAreaCity(GameGlobal . CurrentArea);
		 Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAreaMap().Show();  
		//主菜单 
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().Show();
		//角色信息
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Show();
		//通知提醒
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind().Show();
		// Refresh is called after Show, both here and for the chat panel below.
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind().Refresh();
		//聊天
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Show();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Refresh();
		//消息提示框
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification().Show();
		Singleton<GameManager>.GetInstance().GetSoundManager().PlayBGM (2, "BGM_01");
	}
	public override void OnExit ()
	{
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICityInfo().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAreaMap().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Destory();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMinChat().Destory();
		// The GUI manager's own Destory comes last, after each panel above.
		Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
	}
	public override bool Update ()
	{
		return base.Update ();
	}
}
