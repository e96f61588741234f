/*
 * Unity component whose public methods receive comma-separated strings or plain events from native
 * platform code and store the parsed platform values in GameGlobal. Login, logout, update,
 * payment, contact and SMS results are forwarded unchanged to the PlatformManager and
 * GameUpdateManager singletons.
 */
using UnityEngine;
using System;

//这个用来作为回调类，提供给android和ios调用
public class GameExtendComponent : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
    	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
	
	//活动渠道包更新数据
    public void SetActivityMetaDat(string dat)
    {
        // dat must hold at least three comma-separated fields: publish channel, server-center
        // address and auth address. Fewer fields throw IndexOutOfRangeException, and extra ones
        // are ignored.
        string[] arr = dat.Split(',');
        GameGlobal.PublishChannel = arr[0];
        GameGlobal.HTTP_SERVERCENTER_ADDRESS = arr[1];
        GameGlobal.HTTP_AUTH_ADDRESS = arr[2];
        GameLog.Log("SetActivityMetaDat = " + arr[0] + " " + arr[1] + " " + arr[2]);
    }
    
	//设置游戏包版本号
    public void SetGameVersion(string version)
    {
        // Expected as code,name; the first field must parse as an int or int.Parse throws.
        string[] arr = version.Split(',');
        GameGlobal.VERSION_CODE = int.Parse(arr[0]);
        GameGlobal.VERSION = arr[1];
        GameLog.Log("SetGameVersion = " + version);
    }

	public void LoginCallBack(string arg)
	{
		GameLog.Log("login :" + arg);
	
		// The raw argument is passed on unparsed; PlatformManager decides what it means.
		Game.Base.Singleton<PlatformManager>.GetInstance().PlatformLoginCallBack(arg);
	}
	
	/// <summary>
	/// 登录取消回调
	/// </summary>
	/// <param name="arg"></param>
	public void LoginCancelCallBack(string arg)
    {
        Game.Base.Singleton<PlatformManager>.GetInstance().PlatformLoginCancelCallBack(arg);
    }
	
	/// <summary>
	/// 退出登录后的回调
	/// </summary>
	public void OnLogoutSuccessCallBack()
	{
		Game.Base.Singleton<PlatformManager>.GetInstance().PlatformLogout();
	}

	
	/// <summary>
	/// 更新多说不更新
	/// </summary>
	public void GameUpdateCancelCallBack()
	{
		Game.Base.Singleton<GameUpdateManager>.GetInstance().UpdateCancelCallBack();
	}
	
	/// <summary>
	/// 游戏更新多久再提醒回调
	/// </summary>
	public void GameUpdateDelayCallBack()
	{
		Game.Base.Singleton<GameUpdateManager>.GetInstance().UpdateDelayCallBack();
	}
    
	
	
	public void OnPaymentSuccessCallBack(string arg)
    {
        Game.Base.Singleton<PlatformManager>.GetInstance().OnPaymentSuccessCallBack(arg);
    }
	
	public void OnPaymentFailCallBack(string arg)
	{
		Game.Base.Singleton<PlatformManager>.GetInstance().OnPaymentFailCallBack(arg);
	}
	
	
	public void OnGetAllContactCallBack(string args)
	{
		Game.Base.Singleton<PlatformManager>.GetInstance().OnGetAllContactCallBack(args);		
	}
	
	public void OnSendSMSSuccessCallBack(string tel)
    {
        Game.Base.Singleton<PlatformManager>.GetInstance().OnSendSMSSuccessCallBack(tel);
    }
	
	public void OnSendSMSFailCallBack(string tel)
	{
		Game.Base.Singleton<PlatformManager>.GetInstance().OnSendSMSFailCallBack(tel);
	}
	
	
	//读取平台的一些信息，给服务端做checkcode 的加密
	public void SetPhoneInfo(string phoneInfo)
	{
		// Needs five fields in this order: IMEI, IMSI, phone, model, SDK. A value that itself
		// contains a comma would shift every later field.
		string[] phoneArray = phoneInfo.Split(',');
		GameGlobal.IMEI = phoneArray[0];
		GameGlobal.IMSI = phoneArray[1];
		GameGlobal.PHONE = phoneArray[2];
		GameGlobal.PHONEMODEL = phoneArray[3];
		GameGlobal.SDK = phoneArray[4];
		Debug.Log("SetPhoneInfo = " + phoneInfo);
	}
	
}
