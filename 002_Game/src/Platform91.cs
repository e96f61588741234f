/*
 * Bridges one Android platform's login and payment into the game: ShowPayment forwards a purchase
 * to a Java method on the current Unity activity. The login and payment callbacks, each given a
 * string argument, drive the loading overlay, the login request to the server and the return to
 * the login scene.
 */
using System;

using UnityEngine;

using Game.Base;
using Game.Utili;




public class Platform91 : PlatformBase
{
    public Platform91()
    {
    }

    public void ShowPayment(string payID, int money,string ip)
    {
        GameLog.Log("ShowPaymentShowPaymentShowPayment");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The activity is looked up on every call, and the Java side must define a method named
        // Payment that takes these three values in this order.
        jo.Call("Payment", payID, money, ip);
    }



    public override void OnLoginCallBack(string arg)
    {
        GameLog.Log("OnLoginCallBack 91 : " + arg);
        m_bIsLogined = true;
        // arg is expected as "id,sid"; fields past the second are ignored, and fewer than two make
        // args[1] throw.
        string[] args = arg.Split(',');
        string id = args[0];
        string sid = args[1];

        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
        SendAgent.GetInstance().ReqLogin91Ex(id, sid);
    }
    public override void OnLoginCancelCallBack(string arg)
    {


        // Acts only before a successful login; once OnLoginCallBack has set m_bIsLogined, a cancel
        // is ignored.
        if (!m_bIsLogined)
        {
            //显示ＬＯＧＩＮ界面
            GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
            if (loading.IsShow())
            {
                loading.Hiden();
            }
            SendAgent.GetInstance().DisconnectLogin();
            //跳转到登陆场景
            GameManager.GetInstance().GetSceneMgr().ChangeLogin();
        }
    }

    public override void OnPaymentSuccessCallBack(string arg)
    {
        GameLog.Log("物品购买成功");
    }

    public override void OnPaymentFailCallBack(string arg)
    {
        GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        GameLog.Log("物品购买失败");

    }


    public override string[] FUNCTION_BTNS
    {
        get { return new string[] { }; }
    }
    public override string LOGO_BACK_COLOR
    {
        get { return "000000"; }
    }
}
