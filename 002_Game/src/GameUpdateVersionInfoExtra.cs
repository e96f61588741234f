/*
 * Defines the version-update-info packet, the factory that builds it from an SFSObject, and the
 * handler that displays it. The factory copies the "notice" string into m_strInfo. The handler
 * then hides any visible loading indicator and shows that text in the system notice box. The
 * packet, the factory and the handler use the same GAME_VERSION_UPDATE_INFO command string, which
 * links the three together.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

public class GameUpdateVersionInfo : PacketBase
{
     public string m_strInfo;

     public GameUpdateVersionInfo()
     {
        m_strPacketCmd = ((int)PACKET_ACK.GAME_VERSION_UPDATE_INFO).ToString();
     }
}
#region 工厂
public class GameUpdateVersionInfoFactory : PacketFactory
{
     public GameUpdateVersionInfoFactory()
     {

     }

     public override string GetPacketCmd()
     {
          return ((int)PACKET_ACK.GAME_VERSION_UPDATE_INFO).ToString();
     }

     public override PacketBase Create(SFSObject data)
     {
          GameUpdateVersionInfo pkt = new GameUpdateVersionInfo();
          pkt.m_strInfo = data.GetUtfString("notice");

         return pkt;
     }
}
#endregion
#region 处理器
class GameUpdateVersionInfoHandle : HandleBase
{
     public GameUpdateVersionInfoHandle()
     {

     }

     public override string GetCmd()
     {
          return ((int)PACKET_ACK.GAME_VERSION_UPDATE_INFO).ToString();
     }

     public override bool Excute(Dispatch dispatch, PacketBase packet)
     {
          GameUpdateVersionInfo extraInfo = (GameUpdateVersionInfo)packet;

          GUILoading guiLoading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
          if (guiLoading.IsShow())
          {
               guiLoading.Hiden();
          }
          GUIBoxSysNotice guiSysShow = GameManager.GetInstance().GetGUIMgr().GetGUIBoxSysNotice();

          // The text is assigned before Show is called, so the box is opened with this notice in
          // place.
          guiSysShow.ShowText = extraInfo.m_strInfo;
          guiSysShow.Show();
		  return true;
     }
}
#endregion
