/*
 * Connect builds a fresh SmartFox client, hooks its connection, login, logout and extension events
 * to the private handlers, and starts connecting. Each handler turns its event into one call on
 * the dispatch that the factory made, and extension responses go to Dispatch.OnPacket by their
 * command string. Login and Send go out on the current client, so Connect must come first.
 */
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

namespace Game.Network
{
    /// <summary>
    /// 网络连接。One SmartFox connection and its dispatch: the client's events are taken in
    /// Update, once a frame, and handed to the dispatch.
    /// </summary>
    public class Session
    {
        private SmartFox m_cSmartFox;
        private Dispatch m_cDispatch;

        /// <summary>
        /// The back link is set before any event can arrive, so the dispatch and its handles can
        /// reach this session.
        /// </summary>
        public Session(DispatchFactory factory)
        {
            m_cDispatch = factory.Create();
            m_cDispatch.m_cSession = this;
        }

        public void Connect(string ip, int port)
        {
            // The old client's listeners come off before it disconnects, so nothing it raises
            // while closing reaches the dispatch.
            if (m_cSmartFox != null)
            {
                m_cSmartFox.RemoveAllEventListeners();
                m_cSmartFox.Disconnect();
            }
            m_cSmartFox = new SmartFox();
            m_cSmartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
            m_cSmartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            m_cSmartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
            m_cSmartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            m_cSmartFox.AddEventListener(SFSEvent.LOGOUT, OnLogout);
            m_cSmartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            m_cSmartFox.Connect(ip, port);
        }

        public bool IsConnect()
        {
            return m_cSmartFox != null && m_cSmartFox.IsConnected;
        }

        public void Disconnect()
        {
            if (m_cSmartFox != null)
            {
                m_cSmartFox.Disconnect();
            }
        }

        /// <summary>
        /// 登陆到区 zone.
        /// </summary>
        public void Login(string zone)
        {
            // Sends an empty user name and password with the zone; there is no null check here, so
            // Connect must have run.
            m_cSmartFox.Send(new LoginRequest("", "", zone));
        }

        public void Send(PacketBase packet)
        {
            // A packet whose GetRequire returns null, as PacketBase's does, is dropped without
            // notice, and so is any packet sent before Connect.
            ExtensionRequest request = packet.GetRequire();
            if (request != null && m_cSmartFox != null)
            {
                m_cSmartFox.Send(request);
            }
        }

        public void Update()
        {
            if (m_cSmartFox != null)
            {
                m_cSmartFox.ProcessEvents();
            }
        }

        private void OnConnection(BaseEvent evt)
        {
            // A failed attempt is reported as a login error, so the dispatch gets no separate
            // connect-failure call.
            if ((bool)evt.Params["success"])
            {
                m_cDispatch.OnConnect();
            }
            else
            {
                m_cDispatch.OnLoginError();
            }
        }

        private void OnConnectionLost(BaseEvent evt)
        {
            m_cDispatch.OnDisconnect((string)evt.Params["reason"]);
        }

        private void OnLogin(BaseEvent evt)
        {
            m_cDispatch.OnLogin();
        }

        private void OnLoginError(BaseEvent evt)
        {
            m_cDispatch.OnLoginError();
        }

        private void OnLogout(BaseEvent evt)
        {
            m_cDispatch.OnLoginout();
        }

        private void OnExtensionResponse(BaseEvent evt)
        {
            string cmd = (string)evt.Params["cmd"];
            // An exception from a factory or handle is logged with its command and stops here
            // rather than leaving the event handler.
            try
            {
                m_cDispatch.OnPacket(cmd, (SFSObject)evt.Params["params"]);
            }
            catch (Exception e)
            {
                Debug.LogError("cmd " + cmd + ": " + e);
            }
        }
    }
}
