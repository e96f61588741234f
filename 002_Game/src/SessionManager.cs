/*
 * Owns a fixed array of network sessions indexed by SESSION_DEFINE and routes connect, send,
 * disconnect and per-frame updates to the right slot. Initialize must run first to build the array
 * and register this manager with SendAgent. The game and login sessions must then be created, each
 * with its own dispatch factory, before they are connected or used. Destory disconnects everything
 * and drops the array, so a later Initialize starts over.
 */
using UnityEngine;

using Game.Base;
using Game.Network;

/// <summary>
/// SESSION管理
/// </summary>
public class SessionManager
{
    /// <summary>
    /// SESSION缓冲数组
    /// </summary>
    private Session[] m_lstSession;

    private DispatchFactory<GameDispatch> m_cGameDispatchFactory;

    private DispatchFactory<LoginDispatch> m_cLoginDispatchFactory;

    public SessionManager()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialize()
    {
        // Repeated calls keep the existing array and its sessions instead of replacing them.
        if (m_lstSession != null)
        {
            return;
        }
        m_lstSession = new Session[(int)SESSION_DEFINE.MAX_SESSION];
        SendAgent.GetInstance().SetSessionMgr(this);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void Destory()
    {
        GameManager.GetInstance().GetSessionMgr().DisconnectAllSession();
        m_lstSession = null;
    }

    public void CreateGameSession()
    {
        // Calling this again replaces the slot's session and factory without disconnecting the old
        // session.
        m_cGameDispatchFactory = new DispatchFactory<GameDispatch>();
        m_lstSession[(int)SESSION_DEFINE.GAME_SESSION] = new Session(m_cGameDispatchFactory);
    }

    public void CreateLoginSession()
    {
        m_cLoginDispatchFactory = new DispatchFactory<LoginDispatch>();
        m_lstSession[(int)SESSION_DEFINE.LOGIN_SESSION] = new Session(m_cLoginDispatchFactory);
    }

    /// <summary>
    /// 退出程序
    /// </summary>
    public void OnApplicationQuit()
    {
        DisconnectAllSession();
    }

    /// <summary>
    /// 断开所有连接
    /// 应用退出时调用
    /// </summary>
    public void DisconnectAllSession()
    {
        if (m_lstSession == null)
        {
            return;
        }
        // Only connected sessions are disconnected; empty slots and idle sessions are skipped.
        foreach (Session session in m_lstSession)
        {
            if (session != null && session.IsConnect())
            {
                session.Disconnect();
                
                //断开连接后处理

                GameLog.Log("Session " + session.ToString());
            }
        }
    }

    /// <summary>
    /// 连接到指定地址
    /// </summary>
    /// <param name="define">SESSION定义</param>
    /// <param name="ip">BELINK IP</param>
    /// <param name="port">PORT</param>
    public void Connect(SESSION_DEFINE define, string ip, int port)
    {
        // MAX_SESSION is the array length, not a real slot, so it is ignored; the slot for define
        // must already hold a session created by its Create method.
        if (define == SESSION_DEFINE.MAX_SESSION)
        {
            return;
        }

        //连接
        m_lstSession[(int)define].Connect(ip, port);
    }

    /// <summary>
    /// 是否已经连接
    /// </summary>
    /// <param name="define"></param>
    /// <returns></returns>
    public bool IsConnect(SESSION_DEFINE define)
    {
        // Unlike Disconnect, this has no guards: the slot must exist, and MAX_SESSION would index
        // past the array.
        return m_lstSession[(int)define].IsConnect();
    }

    /// <summary>
    /// 断开连接
    /// </summary>
    /// <param name="define"></param>
    public void Disconnect(SESSION_DEFINE define)
    {
        GameLog.Log("Disconnect =" + define);
        // Each guard returns quietly, so calling this for a missing, uncreated or already closed
        // session does nothing beyond the log line.
        if (define == SESSION_DEFINE.MAX_SESSION)
        {
            return;
        }
		if (m_lstSession == null)
		{
			return;
		}
        if (m_lstSession[(int)define] == null)
        {
            return;
        }
        if (!m_lstSession[(int)define].IsConnect())
        {
            return;
        }
        m_lstSession[(int)define].Disconnect();
    }

    /// <summary>
    /// 发送网络数据包
    /// </summary>
    /// <param name="define"></param>
    /// <param name="packet"></param>
    public void Send(SESSION_DEFINE define, PacketBase packet)
    {
        if (define == SESSION_DEFINE.MAX_SESSION)
        {
            return;
        }
        if (m_lstSession[(int)define] == null)
        {
            return;
        }
        m_lstSession[(int)define].Send(packet);
    }

    /// <summary>
    /// 网络层的Update
    /// </summary>
    public bool Update()
    {
        // Ticks every created session each frame; Initialize must have run first, since the array
        // is null until then. Always returns true.
        foreach (Session session in m_lstSession)
        {
            if (session != null)
            {
                session.Update();
            }
        }
        return true;
    }

    public Session GetSession(SESSION_DEFINE define)
    {
        // Returns null for a slot whose Create method has not run.
        return m_lstSession[(int)define];
    }
}
