using UnityEngine;
using System;
using Game.Base;


class PlatformManager : Singleton<PlatformManager>
{
	
	#region 变量
	
	//发行渠道
	public int PLATFORM_TYPE = 3;
	
	PlatformBase platform;

	bool m_bIsLogin = false;
	
	#endregion

	/// <summary>
	/// Channels that have no platform class here. Their ids follow the ones in GAME_DEFINE
	/// (PLATFORM_TYPE_*) and match none of them, so every channel built here takes the usual path.
	/// </summary>
	public class PlatformType
	{
		public const int SP_PLATFORM = 11;
		public const int ZX_PLATFORM = 12;
		public const int PPS_PLATFORM = 13;
		public const int MZWH_PLATFORM = 14;
		public const int Android_TaiWan = 15;
	}
	
	public PlatformManager ()
	{
		// PLATFORM_TYPE is fixed at 3 by its initializer when this runs; values with no case leave
		// platform null.
		switch(PLATFORM_TYPE){
		case 1:
			platform = new Platform91();
			break;
		case 2:
			platform = new PlatformDownjoy();
			break;
		case 3:
			platform = new PlatformUC();
			break;
		case 4:
			platform = new PlatformMiroRel();
			break;
		case 7:
			platform = new PlatformWDJ();
			break;
		case 8:
			platform = new PlatformNduo();
			break;
		case 9:
			platform = new PlatformLenovo();
			break;
		case 10:
			platform = new PlatformYaYaWan();
			break;
		}
	}
	
	/// <summary>
	/// Gets the platform.
	/// </summary>
	/// <value>
	/// The platform.
	/// </value>
	public PlatformBase Platform
	{
		get { return platform; }
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is login.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is login; otherwise, <c>false</c>.
	/// </returns>
	public bool BIsLogin {
		get { return m_bIsLogin; }
	}
	
	/// <summary>
	/// 获取登陆界面背景色.
	/// </summary>
	public string SPLogoBackColor
	{
		get
		{
			if( platform == null )
				return string.Empty;
			
			return platform.LOGO_BACK_COLOR;
		}
	}
	
	/// <summary>
	/// 初始化平台信息.
	/// </summary>
	public void Init()
	{
		// Init, GetAllContact, SendSMS, login and the result callbacks assume platform is not
		// null; only some members check.
		platform.Init();
	}
	
	/// <summary>
	/// 获取电话本
	/// </summary>
	public void GetAllContact()
	{	
		platform.GetAllContact();
	}
	
	/// <summary>
	/// 发送短信
	/// </summary>
	/// <param name="content">短信内容</param>
	/// <param name="tel">手机号码</param>
	public void SendSMS(string content,string name,string tel)
	{
		platform.SendSMS(content,name,tel);
	}
	
	/// <summary>
	/// 显示平台登陆界面.
	/// </summary>
	public void ShowPlatformLogin()
	{
		platform.ShowLogin();
	}
	
	public void ShowPlatformLoginOut()
	{
		platform.ShowLogout ();
	}
	
	/// <summary>
	/// Shows the platform community.
	/// </summary>
	public void ShowPlatformCommunity()
	{
		if (platform == null)
		{
			return;
		}
	
		platform.ShowCommunity();
	}
	
	/// <summary>
	/// Shows the platform forum.
	/// </summary>
	public void ShowPlatformForum()
	{
		if (platform == null)
		{
			return;
		}
	
		platform.ShowForum();
	}
	
	/// <summary>
	/// Shows the platform feedback.
	/// </summary>
	public void ShowPlatformFeedback()
	{
		if (platform == null)
		{
			return;
		}
	
		platform.ShowFeedBack();
	}
	
	/// <summary>
	/// 调用平台的充值接口
	/// </summary>
	/// <param name="arg">充值的参数</param>
	public void ShowPayment(string arg)
	{
		if (platform == null)
		{
			return;
		}
		
		platform.ShowPayment(arg);
	}
	
	/// <summary>
	/// 应用进程退出
	/// </summary>
	public void AppExit()
	{	
		if (platform == null)
		{
			return;
		}
		
		platform.AppExit();
	}
	
	/// <summary>
	/// 应用进程挂起
	/// </summary>
	public void AppPause()
	{
		if (platform == null)
		{
			return;
		}
		
		platform.AppPause();
	}
	#region 平台回调函数（回调函数在游戏线程中执行）
	
	/// <summary>
	/// 平台登录回调函数
	/// </summary>
	/// <param name="arg">arg</param>
	public void PlatformLoginCallBack(string arg)
	{
		if (platform == null)
		{
			return;
		}
		// Marked logged in before forwarding to the platform; no member shown resets this flag.
		m_bIsLogin = true;
		platform.OnLoginCallBack(arg);
		
	}
	
	/// <summary>
	///平台登录取消或失败回调函数
	/// </summary>
	/// <param name="arg">arg</param>
	public void PlatformLoginCancelCallBack(string arg)
	{	
		if (platform == null)
		{
			return;
		}
		
		GameLog.Log("PlatformLoginCancelCallBack " + arg);
		platform.OnLoginCancelCallBack(arg);
		//断开游戏连接
		SendAgent.GetInstance().DisconnectLogin();
		GameManager.GetInstance().GetSceneMgr().ChangeLogin();
	}
	
	/// <summary>
	///平台注销成功回调函数
	/// </summary>
	public void PlatformLogout()
	{
		if (platform == null)
		{
			return;
		}
		platform.OnLogoutSuccessCallBack();
	}
	
	/// <summary>
	///平台充值支付成功回调函数
	/// </summary>
	/// <param name="arg">arg</param>
	public void OnPaymentSuccessCallBack(string arg)
	{
		// Loading is shown before the platform handles the payment result.
		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
		platform.OnPaymentSuccessCallBack(arg);
	}
	
	public void OnPaymentFailCallBack(string arg)
	{
		platform.OnPaymentFailCallBack(arg);
	}
	
	/// <summary>
	/// 返回电话本后执行回调函数
	/// </summary>
	/// <param name="arg">传递的参数为:姓名,电话号码。姓名和电话号码的分隔符为","。</param>
	public void OnGetAllContactCallBack(string arg)
	{
		// Expects "name,phone"; with no comma arr[1] throws, and extra commas are ignored.
		string[] arr = arg.Split(new char[]{','});
		
		platform.OnGetAllContactCallBack(arr[0],arr[1]);
	}
	
	/// <summary>
	/// 短信返回成功之后执行的回调函数
	/// </summary>
	/// <param name="tel">手机号码</param>
	public void OnSendSMSSuccessCallBack(string tel)
	{
		platform.OnSendSMSSuccessCallBack(tel);
	}
	
	/// <summary>
	/// 短信返回失败执行的回调函数
	/// </summary>
	/// <param name="tel">手机号码</param>
	public void OnSendSMSFailCallBack(string tel)
	{
		platform.OnSendSMSFailCallBack(tel);
	}
	
	#endregion
	/// <summary>
	/// 获取功能按钮的资源路径
	/// </summary>
	public string[] GetFunctionButtons()
	{
		return platform.FUNCTION_BTNS;;
	}
}
