using Sfs2X.Requests;

namespace Game.Network
{
    /// <summary>
    /// 网络数据包基类。A request builds its extension request in GetRequire; a reply only carries
    /// the fields its factory read.
    /// </summary>
    public abstract class PacketBase
    {
        /// <summary>
        /// 命令号, the extension command the packet goes out under.
        /// </summary>
        public string m_strPacketCmd;

        public virtual ExtensionRequest GetRequire()
        {
            return null;
        }
    }

    /// <summary>
    /// Builds the packet of one reply command from the server's parameters.
    /// </summary>
    public abstract class PacketFactory
    {
        public abstract string GetPacketCmd();

        public abstract PacketBase Create(Sfs2X.Entities.Data.SFSObject data);
    }

    /// <summary>
    /// Acts on the packet of one reply command.
    /// </summary>
    public abstract class HandleBase
    {
        public abstract string GetCmd();

        public abstract bool Excute(Dispatch dispatch, PacketBase packet);
    }
}
