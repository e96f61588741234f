/*
 * Downjoy platform bridge. Login results arrive as one comma-separated string. Its first four
 * fields fill the static MEMBER_ID, USER_NAME, NICK_NAME and TOKEN. The GUI is then reset and the
 * member ID and token are sent to the game server. Exit asks for confirmation first. A login
 * cancel while m_bIsLogined is false disconnects and returns to the login scene.
 */
using System;
using UnityEngine;
using Game.Base;
public class PlatformDownjoy : PlatformBase {
	//玩家ID
	public static string MEMBER_ID;
	//玩家用户名
	public static string USER_NAME;
	//玩家昵称
	public static string NICK_NAME;
	//token
	public static string TOKEN;


	public PlatformDownjoy(){
		GameLog.Log("PlatformDownjoy()");
	}
	
	
	public override void ShowLogin(){
		base.ShowLogin ();
	}
	
	public void ShowPayment(int money,string productName,string extInfo){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment", money, productName, extInfo);
	}
	
	/// <summary>
	/// The prompt is raised only when no message box is already showing, so repeated calls do not
	/// stack dialogs. Application.Quit runs only on Yes.
	/// </summary>
	public override void AppExit(){
		if(!Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().IsShow()){
			string strMsg = GAMESTRING.STRING(2501);
			Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(strMsg,OnPressMessage);
		}
	}
	
	
	private void OnPressMessage(bool isYes,object[] arg){
		if(isYes){
			Application.Quit();
		}
	}
	
	public override string[] FUNCTION_BTNS{
		get{return new string[0];}
	}
	
	public override string LOGO_BACK_COLOR{
		get{return "ffffff";}
	}
	
	
	/// <summary>
	/// Fields are taken by position, e.g. "m,u,n,t" gives MEMBER_ID m and TOKEN t. Fewer than four
	/// fields throws IndexOutOfRangeException before any request is sent.
	/// </summary>
	public override void OnLoginCallBack(string arg){
		string[] results = arg.Split (',');
		MEMBER_ID = results [0];
		USER_NAME = results [1];
		NICK_NAME = results [2];
		TOKEN = results [3];
		GameGlobal.ResetGUI ();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqLoginDownJoyEx (MEMBER_ID, TOKEN);
	}
	
	
	
	public override void OnLoginCancelCallBack(string arg){
		string msg = arg;
		if (!m_bIsLogined) {
			GUILoading loading = Singleton<GameManager>.GetInstance ().GetGUIMgr ().GetGUILoading ();
			if (loading.IsShow ()) {
				loading.Hiden ();
			}
			Singleton<SendAgent>.GetInstance ().DisconnectLogin ();
			Singleton<GameManager>.GetInstance ().GetSceneMgr ().ChangeLogin ();
		}
	}
	
	public override void OnPaymentSuccessCallBack(string arg){
		GameLog.Log ("支付成功");
	}
	
	public override void OnPaymentFailCallBack(string arg){
		GUILoading loading = Singleton<GameManager>.GetInstance ().GetGUIMgr ().GetGUILoading ();
		if (loading.IsShow ()) {
			loading.Hiden ();
		}
		GameLog.Log ("支付失败");
	}


}
