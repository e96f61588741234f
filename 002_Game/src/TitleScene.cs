/*
 * Shows the logo on entry. On exit it sends channel statistics over HTTP, swaps the logo for the
 * loading window and starts the version update request before tearing down the GUI manager. The
 * first report is one-time: it runs only until the server answers OK, and that result is saved in
 * the channel data loaded at the start of OnExit. A second report is sent on every exit, and only
 * a null response is logged.
 */
using UnityEngine;
using System.Net;
using System.IO;

using Game.Base;

public class TitleScene : SceneBase
{
    public TitleScene()
    {
        m_iSceneID = GUI_DEFINE.GAME_SCENE_TITLE;
    }

    public override void OnEnter()
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILogo().Show();
    }

    public override void OnExit()
    {
        // Channel data must be loaded first, because the check below reads PublishChannelMSG and
        // PublishChannel.
        GameGlobal.LoadChannelData();
        // Runs only while the flag is 0 and a channel name is set. Once the server replies "OK",
        // the flag becomes 1 and is saved, so later launches skip this request.
        if (GameGlobal.PublishChannelMSG == 0 && GameGlobal.PublishChannel.Equals(string.Empty) == false)
        {
            HttpWebResponse response;
            // Channel, device ID, phone type and model are passed as query parameters.
            response = GameUtili.GoHttp("http://stats.example/tongji/checkipex.php?mediaFlag=" + GameGlobal.PublishChannel + "&phoneID=" + GameGlobal.IMEI + "&phoneType=" + GameGlobal.PHONE + "&phoneVersion=" + GameGlobal.PHONEMODEL);

            if (response != null)
            {
                // The whole body is read as text and compared exactly; any other reply is only
                // logged, and the flag stays 0 for the next launch.
                StreamReader reader = new StreamReader(response.GetResponseStream());
                string reMsg = reader.ReadToEnd();
                if (reMsg == "OK")
                {
                    GameGlobal.PublishChannelMSG = 1;
                    GameGlobal.SaveChannelData();
                    Debug.Log("OK");
                }
                else
                {
                    Debug.Log(reMsg);
                }
            }
            else
            {
                Debug.Log("Network is unusual.");
            }
        }
        // Sent on every exit whatever the flag says; its body is never read.
        HttpWebResponse re1 = GameUtili.GoHttp("http://stats.example/tongji/checkip.php?mediaFlag=" + GameGlobal.PublishChannel + "&phoneID=" + GameGlobal.IMEI + "&phoneType=" + GameGlobal.PHONE + "&phoneVersion=" + GameGlobal.PHONEMODEL);
        if (re1 == null)
        {
            GameLog.Log("re1 null response .");
        }

        // The logo is removed and the loading window shown before the version update request is
        // made.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILogo().Destory();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        {
            //网络请求版本更新
            HTTPAgent.HTTPVersionUpdate(GameGlobal.VERSION_CODE, Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE);
        }

        Singleton<GameManager>.GetInstance().GetGUIMgr().Destory();
    }

    public override bool Update()
    {
        return base.Update();
    }
}
