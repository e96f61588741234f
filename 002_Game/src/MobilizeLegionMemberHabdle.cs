/*
 * Runs after a legion mobilization succeeds. If the mobilize-ready panel is open, it closes the
 * panel, shows a success message and requests the mobilization data again. If the panel is hidden,
 * the reply causes no action.
 */
using Game.Network;
using UnityEngine;
using Game;
using Game.Utili;
using Game.Base;

public class MobilizeLegionMemberHabdle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_MOBILIZE_MEMBER).ToString();
    }
    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        GUILegionMobilizeReady cLegionMobilizePanel = 
            Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionInfo.GUILegionMobilizeReady;
        if (cLegionMobilizePanel.IsShow())
        {
            cLegionMobilizePanel.Hiden();
            Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(" 军团动员成功 ");
            // 发送拉取消息请求。
            Game.Base.Singleton<SendAgent>.GetInstance().GetLegionMobilize();
        }
        return true;
    }
}
