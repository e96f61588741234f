/*
 * Passes app updates to the Android activity: DownloadAndInstallApk calls its GameUpdate method
 * with the must-update flag, URL and text. Both callbacks hide the loading screen, and cancel also
 * returns to login.
 */
using UnityEngine;
using Game.Base;

public class GameUpdateManager : Singleton<GameUpdateManager>
{
	private bool NEED_UPDATE = true;
	
	public GameUpdateManager()
	{
		
	}
	
	public void DownloadAndInstallApk(string url, bool mustUpdate, string content)
	{
		if(!NEED_UPDATE)
			return;
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("GameUpdate", (mustUpdate == true), url, content);
	}
	
	public void UpdateCancelCallBack()
	{
		GUILoading gui = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(gui.IsShow())
			gui.Hiden();
		GameManager.GetInstance().GetSceneMgr().ChangeLogin();
	}
	
	public void UpdateDelayCallBack()
	{
		GUILoading gui = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(gui.IsShow())
			gui.Hiden();
	}
}
