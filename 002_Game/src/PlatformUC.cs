/*
 * UC platform bridge. The login callback sets m_bIsLogined through the base, keeps the argument as
 * sid and sends it to the server login request. A cancel returns to the login scene only if no
 * login has succeeded. Confirmed exit first calls the base AppExit, which invokes the Java
 * AppExit, then quits Unity.
 */
using UnityEngine;
using Game.Base;

public class PlatformUC:PlatformBase {
	/// <summary>
	/// The argument from the last login callback, overwritten on each login.
	/// </summary>
	string sid;
	public PlatformUC():base(){
		
	}
	
	public void ShowPayment(int money,string arg){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment", money, arg);
	}
	
	public override void ShowLogin(){
		base.ShowLogin ();
	}
	
	public override void OnLoginCallBack(string arg){

		base.OnLoginCallBack (arg);
		sid=arg;
		GameLog.Log ("OnLoginCallBack");

		GameGlobal.ResetGUI ();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqLoginUCEx(sid);
	}
	
	public override void OnLoginCancelCallBack(string arg){


		string msg = arg;
		GameLog.Log ("OnLoginCancelCallBack  : msg = " + msg);
		// Once a login has succeeded, a later cancel is logged but leaves the connection and scene
		// alone.
		if(!m_bIsLogined){
			GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
			if(loading.IsShow()){
				loading.Hiden();
			}
			Singleton<SendAgent>.GetInstance ().DisconnectLogin ();
			Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
		}
	}
	
	public override void AppExit(){
		if(!Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().IsShow()){
			string strMsg = GAMESTRING.STRING(2501);
			Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(strMsg,OnPressMessage);
		}
	}
	
	/// <summary>
	/// base.AppExit runs before Application.Quit so the Java AppExit call is made before Unity
	/// quits.
	/// </summary>
	private void OnPressMessage(bool isYes,object[] arg){
		if(isYes){
			base.AppExit ();
			Application.Quit();
		}
	}
	
	public override void OnLogoutSuccessCallBack(){
		base.OnLogoutSuccessCallBack ();
	}
	
	public override void OnPaymentSuccessCallBack(string arg){
	}
	
	public override void OnPaymentFailCallBack(string arg){
		GUILoading loading = Singleton<GameManager>.GetInstance ().GetGUIMgr ().GetGUILoading ();
		if (loading.IsShow ()) {
			loading.Hiden ();
		}
	}
	
	public override string[] FUNCTION_BTNS{
		get{return new string[0];}
	}
	
	public override string LOGO_BACK_COLOR{
		get{return "1f1f1f";}
	}

}
