/*
 * Lenovo platform bridge. The login callback resets the GUI, shows loading and passes its argument
 * unchanged to the server login request. Any login cancel hides loading, disconnects and returns
 * to the login scene. Payment results do nothing, and exit asks for confirmation before quitting.
 */
using UnityEngine;
using Game.Base;

public class PlatformLenovo:PlatformBase {

	public PlatformLenovo() :base() {

	}


	public override string[] FUNCTION_BTNS{
		get{return new string[0];}
	}
	
	public override string LOGO_BACK_COLOR{
		get{return "ffffff";}
	}

	/// <summary>
	/// Passes price, payID and ip to the Java Payment method in that order.
	/// </summary>
	public void ShowPayment(int price,string payID,string ip){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment", price, payID, ip);
	}

	public override void OnLoginCallBack(string arg){
		string retargs=arg;
		GameGlobal.ResetGUI ();
		Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqLoginLenovo (retargs);
	}
	
	/// <summary>
	/// Runs without checking m_bIsLogined, so any argument value leads to disconnecting and the
	/// login scene.
	/// </summary>
	public override void OnLoginCancelCallBack(string arg){
		GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
		if(loading.IsShow()){
			loading.Hiden();
		}
		if(arg.Equals("cancel")){

		}

		Debug.Log ("OnLoginCancelCallBack "+arg);
		Singleton<SendAgent>.GetInstance().DisconnectLogin();
		Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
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
