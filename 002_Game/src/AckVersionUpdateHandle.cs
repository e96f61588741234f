/*
 * Passes a version-update reply to the update manager and keeps the loading overlay on screen with
 * its connect flag cleared.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckVersionUpdateHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.GAME_VERSION_UPDATE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckVersionUpdate pkt = (AckVersionUpdate)packet;

        // The text arrives with literal backslash-n pairs, which become real line breaks here.
        string newString = pkt.m_strText.Replace("\\n", "\n");

        Singleton<GameUpdateManager>.GetInstance().DownloadAndInstallApk(pkt.m_strUpdateHttp, pkt.m_bNeedUpdate, newString);


        GUILoading gui = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        
        if (gui.IsShow() == false)
        {
            gui.Show();
        }
        
        gui.m_cbConnect = false;



        return true;
    }
} // class AckVersionUpdateHandle
