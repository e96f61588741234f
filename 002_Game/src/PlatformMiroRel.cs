/*
 * Sends each payment channel to its own Java method on the current Unity activity and keeps login
 * inside the game's own login/register panel. The exit path asks for confirmation through the
 * shared message box before quitting. A payment failure clears the loading overlay left by the
 * purchase request. The login callbacks are empty, so nothing here reacts to an external login
 * result.
 */
using UnityEngine;

using Game.Base;
using Game.Utili;




class PlatformMiroRel : PlatformBase
{
    /// <summary>
    /// Codes sent to WiiPayPayment; ShowWiiPayPayment picks one according to its num argument (2,
    /// 4, 6, 8 or 10).
    /// </summary>
    private const string WIIPAY_2_CODE = "0001";
    private const string WIIPAY_4_CODE = "0002";
    private const string WIIPAY_6_CODE = "0003";
    private const string WIIPAY_8_CODE = "0004";
    private const string WIIPAY_10_CODE = "0005";
    public PlatformMiroRel()
    {
    }

    public override string[] FUNCTION_BTNS
    {
        get { return new string[] { }; }
    }

    public override string LOGO_BACK_COLOR
    {
        get { return "ffffff"; }
    }

    /// <summary>
    /// Opens the forum page in the system browser through Application.OpenURL.
    /// </summary>
    public override void ShowForum()
    {
        Application.OpenURL("http://bbs.forum.example");
    }
    /// <summary>
    /// 支付宝支付
    /// </summary>
    /// <param name="sign"></param>
    public void ShowAliPayPayment(string sign)
    {
        GameLog.Log("ShowAliPayPayment : " + sign);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The Java method name must match exactly, and each payment method here targets a
        // different one.
        jo.Call("AliPayment", sign);
    }

    public void ShowYingTongPayPayment(string sign)
    {
        GameLog.Log("ShowYingTongPayPayment : " + sign);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The Java method called is YinTongPayment, spelled differently from this C# method's
        // name.
        jo.Call("YinTongPayment", sign);
    }

    public void ShowUnionPayment(string tn)
    {
        GameLog.Log("ShowUnionPayment : " + tn);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("UnionPayment", tn);
    }

    public void ShowWiiPayPayment(int num, string orderID, string ip)
    {
        GameLog.Log("ShowWiiPayPayment : " + num + " " + orderID + " " + ip);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Any num other than 2, 4, 6, 8 or 10 falls through the switch, so no Java call is made
        // and nothing reports it.
        switch (num)
        {
            case 2:
                jo.Call("WiiPayPayment", WIIPAY_2_CODE, orderID, ip);
                break;
            case 4:
                jo.Call("WiiPayPayment", WIIPAY_4_CODE, orderID, ip);
                break;
            case 6:
                jo.Call("WiiPayPayment", WIIPAY_6_CODE, orderID, ip);
                break;
            case 8:
                jo.Call("WiiPayPayment", WIIPAY_8_CODE, orderID, ip);
                break;
            case 10:
                jo.Call("WiiPayPayment", WIIPAY_10_CODE, orderID, ip);
                break;
        }
    }

    public void ShowShenZhouPayment(string tradeNum, string money, string notifyUrl, string serverip)
    {
        GameLog.Log("ShowShenZhouPayment : " + tradeNum + " " + money + " " + notifyUrl + " " + serverip);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShenZhouPayment", tradeNum, money, notifyUrl, serverip);
    }

    public override void ShowLogin()
    {
        // A loading overlay may still be up from an earlier request, so it is hidden before the
        // login/register panel is shown.
        GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }

        GUILoginOrReg login = GameManager.GetInstance().GetGUIMgr().GetGUILoginOrReg();
        login.Show();
    }


    public override void AppExit()
    {
        // Skips the prompt when a message box is already open, so repeated exit requests do not
        // stack dialogs; the prompt text comes from string table entry 2501.
        if (!GameManager.GetInstance().GetGUIMgr().GetMessage().IsShow())
        {
            string outString = GAMESTRING.STRING(2501);
            GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(outString, OnPressMessage);
        }

    }

    /// <summary>
    /// Yes/no handler for the exit prompt; only a yes answer quits, and arg is not used.
    /// </summary>
    void OnPressMessage(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Application.Quit();
        }
    }

    public override void OnLoginCallBack(string arg)
    {
    }
    public override void OnLoginCancelCallBack(string arg)
    {
    }

    public override void OnPaymentSuccessCallBack(string arg)
    {
        GameLog.Log("支付成功");
    }

    public override void OnPaymentFailCallBack(string arg)
    {
        // The purchase flow may have left the loading overlay up, so it is hidden before the
        // failure text in arg is logged.
        GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        GameLog.Log("支付失败 : " + arg);
    }
}
