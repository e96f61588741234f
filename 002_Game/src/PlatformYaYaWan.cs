/*
 * YaYaWan platform bridge. The login callback marks the base as logged in and splits its argument
 * at commas into uid and token. It then resets the GUI, shows loading and sends both to the server
 * login request. Login cancel and payment results do nothing, and exit asks for confirmation
 * before quitting.
 */
using UnityEngine;
using Game.Base;

public class PlatformYaYaWan : PlatformBase {
	//UID
	string uid;
	string token;
	
	public PlatformYaYaWan():base(){
		
	}
	
	public override string[] FUNCTION_BTNS{
		get{return new string[0];}
	}

	public override string LOGO_BACK_COLOR{
		get{return "ffffff";}
	}
	public void ShowPayment(long money,int mentID,string payID,string ip){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment", money, mentID, payID, ip);
	}
	
	public override void OnLoginCallBack(string arg){
		base.OnLoginCallBack (arg);
		// Position decides meaning, e.g. "42,abc" gives uid 42 and token abc. An argument without
		// a comma throws IndexOutOfRangeException after m_bIsLogined is already set.
		string[] results = arg.Split (',');
		uid = results [0];
		token = results [1];
		GameLog.Log ("OnLoginCallBack  : uid = " + uid);
		GameGlobal.ResetGUI ();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqLoginYaYaWanEx(uid,token);
	}
	
	public override void OnLoginCancelCallBack(string arg){
	}
	
	public override void OnPaymentSuccessCallBack(string arg){
	}
	
	public override void OnPaymentFailCallBack(string arg){

	}
	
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
}
