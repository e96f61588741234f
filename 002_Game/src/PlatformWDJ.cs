/*
 * Passes the game name, item name, amount, order ID and IP to a Java Payment method on the current
 * Unity activity. A login result arrives as an "id,sid" string and triggers a GUI reset and a
 * server login request. A cancel before login returns to the login scene. Exit asks for
 * confirmation first.
 */
using System;

using UnityEngine;

using Game.Base;
using Game.Utili;

public class PlatformWDJ : PlatformBase
{
    public override string[] FUNCTION_BTNS
    {
        get { return new string[] { }; }
    }
    public override string LOGO_BACK_COLOR
    {
        get { return "ffffff"; }
    }
    public override void ShowLogout()
    {
        base.ShowLogout();
    }

    public void ShowPayment(string gameName, string itemName, long money, string payID,string ip)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // money is passed as a long, so the Java Payment method must accept a long in that
        // position.
        jo.Call("Payment", gameName, itemName, money, payID, ip);
    }

    public override void OnLoginCallBack(string arg)
    {
        // The split runs before base.OnLoginCallBack, so an arg with fewer than two
        // comma-separated fields throws before the base handler or the login request is reached.
        string[] args = arg.Split(',');
        string id = args[0];
        string sid = args[1];

        base.OnLoginCallBack(arg);

        GameGlobal.ResetGUI();
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
        SendAgent.GetInstance().ReqLoginWDJEx(id, sid);
    }
    public override void OnLoginCancelCallBack(string arg)
    {


        // Only acts while m_bIsLogined is false; it hides any loading overlay, drops the login
        // connection and returns to the login scene.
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
    }

    public override void OnPaymentFailCallBack(string arg)
    {
    }

    public override void AppExit()
    {
        if (!GameManager.GetInstance().GetGUIMgr().GetMessage().IsShow())
        {
            string outString = GAMESTRING.STRING(2501);
            GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(outString, OnPressMessage);
        }
    }

    void OnPressMessage(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Application.Quit();
        }
    }
}
