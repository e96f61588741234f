/*
 * Nduo platform bridge. ShowLogin does not call into Java: it hides loading and opens the game's
 * own login-or-register GUI. Payment goes to the Java Payment method, and a failed payment hides
 * loading. Exit asks for confirmation before quitting, and login cancel does nothing.
 */
using UnityEngine;
using Game.Base;

public class PlatformNduo : PlatformBase {
	
	
	public PlatformNduo():base(){
		
	}
	
	public override string[] FUNCTION_BTNS{
		get{return new string[0];}
	}
	
	public override string LOGO_BACK_COLOR{
		get{return "ffffff";}
	}
	
	/// <summary>
	/// The Java side receives Quantity, exOrderNo, price, ip in that order, which differs from the
	/// parameter order.
	/// </summary>
	public void ShowPayment(int Quantity,int price,string exOrderNo,string ip){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment", Quantity,exOrderNo,price,ip);
	}
	
	public override void ShowLogin(){
		GUILoading loading = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUILoading ();
		if(loading.IsShow()){
			loading.Hiden();
		}
		GUILoginOrReg guiLogin = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUILoginOrReg ();
		guiLogin.Show ();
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
	
	public override void OnLoginCancelCallBack(string arg){
	}
	
	public override void OnPaymentSuccessCallBack(string arg){
		GameLog.Log ("支付成功");
	}
	
	public override void OnPaymentFailCallBack(string arg){
		GUILoading loading = Singleton<GameManager>.GetInstance ().GetGUIMgr ().GetGUILoading ();
		if (loading.IsShow ()) {
			loading.Hiden ();
		}
		GameLog.Log ("支付失败 : "+arg);
	}

}
