using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Game.Network
{
    /// <summary>
    /// 消息分发。Holds the factory and the handle registered for each reply command, and hears what
    /// happens to its session.
    /// </summary>
    public class Dispatch
    {
        public Session m_cSession;

        private Dictionary<string, PacketFactory> m_mapFactory = new Dictionary<string, PacketFactory>();
        private Dictionary<string, HandleBase> m_mapHandle = new Dictionary<string, HandleBase>();

        public void RegistFactory(PacketFactory factory)
        {
            m_mapFactory[factory.GetPacketCmd()] = factory;
        }

        public void RegistHandle(HandleBase handle)
        {
            m_mapHandle[handle.GetCmd()] = handle;
        }

        /// <summary>
        /// A reply is built by the factory registered for its command, then handed to the handle
        /// registered for it. A command with no factory is skipped.
        /// </summary>
        public void OnPacket(string cmd, SFSObject data)
        {
            PacketFactory factory;
            if (!m_mapFactory.TryGetValue(cmd, out factory))
            {
                Debug.Log("Dispatch: no factory for cmd " + cmd);
                return;
            }
            PacketBase packet = factory.Create(data);
            HandleBase handle;
            if (packet != null && m_mapHandle.TryGetValue(cmd, out handle))
            {
                handle.Excute(this, packet);
            }
        }

        public virtual void OnConnect()
        {
        }

        public virtual void OnDisconnect(string reason)
        {
        }

        public virtual void OnLogin()
        {
        }

        public virtual void OnLoginError()
        {
        }

        public virtual void OnLoginout()
        {
        }
    }

    /// <summary>
    /// Makes the dispatch of a session.
    /// </summary>
    public abstract class DispatchFactory
    {
        public abstract Dispatch Create();
    }

    public class DispatchFactory<T> : DispatchFactory where T : Dispatch, new()
    {
        public override Dispatch Create()
        {
            return new T();
        }
    }
}
