/*
 * Abstract base for each platform's bridge to the Android side. Apart from the empty Init, each
 * outgoing method fetches currentActivity from com.unity3d.player.UnityPlayer and invokes a named
 * Java method on it. Results come back through the OnXxxCallBack methods, which subclasses
 * override to finish login or payment. m_bIsLogined is the shared state: the login callback sets
 * it, the logout callback clears it, and ShowLogin reads it. The contact and SMS callbacks are not
 * virtual and feed the SMS share GUIs directly.
 */
using System;
using UnityEngine;
using Game.Base;

/// <summary>
/// 与平台对应的类。跟据版本的配置
/// </summary>
public abstract class PlatformBase {
	
	
	/// <summary>
	/// Changed only by OnLoginCallBack and OnLogoutSuccessCallBack here. ShowLogin and some
	/// subclass cancel handlers read it.
	/// </summary>
	protected bool m_bIsLogined = false;//是否已经登陆 
	
	public abstract string[] FUNCTION_BTNS{get;}
	public abstract string LOGO_BACK_COLOR{get;}
	
	public abstract void OnLoginCancelCallBack(string arg);
	public abstract void OnPaymentSuccessCallBack(string arg);
	public abstract void OnPaymentFailCallBack(string arg);

	protected PlatformBase(){}
	
	public virtual void Init(){
	}
	public virtual void GetAllContact(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("GetAllContact");
	}
	public virtual void SendSMS(string content,string name,string tel){
		GameLog.Log ("SendSMS : "+content+"  "+name+"  "+tel);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SendSMS", content,name,tel);
	}
	/// <summary>
	/// When already logged in, it asks the Java side to log out first, then always asks it to log
	/// in. The flag itself changes only when the callbacks arrive.
	/// </summary>
	public virtual void ShowLogin(){
		if(m_bIsLogined){
			ShowLogout();
		}
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("Login");
	}
	public virtual void ShowLogout(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("Logout");
	}
	public virtual void ShowCommunity(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("OpenMemberCenter");
	}
	
	public virtual void ShowForum(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Forum");
	}

	public virtual void ShowFeedBack(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("FeedBack");
	}
	
	public virtual void AppExit(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("AppExit");
	}

	public virtual void AppPause(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("AppPause");
	}

	
	/// <summary>
	/// arg is passed unchanged as the single argument of the Java Payment method. Several
	/// subclasses add their own ShowPayment overloads with other argument lists.
	/// </summary>
	public virtual void ShowPayment(string arg){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("Payment",arg);
	}
	
	public virtual void OnLoginCallBack(string arg){
		m_bIsLogined = true;
		GameLog.Log ("OnLoginCallBack  = " + m_bIsLogined);

	}
	public virtual void OnLogoutSuccessCallBack(){
		m_bIsLogined = false;
		GameLog.Log ("OnLogoutSuccessCallBack  = " + m_bIsLogined);
	}

	/// <summary>
	/// names and tels are each split at '|' into arrays, e.g. "A|B" gives {"A","B"}. The loading
	/// panel is hidden only after the share panel is shown, and only if it is showing.
	/// </summary>
	public void OnGetAllContactCallBack(string names,string tels){
		GUISMSShare guiSMSShare = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUISMSShare ();
		guiSMSShare.LstNames = names.Split('|');
		guiSMSShare.LstTels = tels.Split('|');		
		guiSMSShare.Show ();
		GUILoading loading = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUILoading ();
		if(loading.IsShow()){
			loading.Hiden();	
		}

	}
	
	/// <summary>
	/// A result for a phone number is recorded only while the progress panel is showing. A callback
	/// arriving after it closes is dropped.
	/// </summary>
	public void OnSendSMSSuccessCallBack(string tel){
		GUISMSShareProgress prog = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUISMSShareProgress ();
		Debug.Log("OnSendSMSSuccessCallBack "+tel);
		if (prog.IsShow ()) {
			prog.SaveSMSSuccess (tel);
		}
	}
	
	public void OnSendSMSFailCallBack(string tel){
		GUISMSShareProgress prog = Singleton<GameManager> . GetInstance (). GetGUIMgr () . GetGUISMSShareProgress ();
		if (prog.IsShow ()) {
			prog.SaveSMSFail(tel);
		}
	}
}
