/*
 * Singleton that owns the client's subsystem managers, creates them in its constructor and hands
 * them out through getters. MainClient drives it: Initialize once, Update on each fixed step, and
 * Destory, OnApplicationQuit and OnApplicationPause from the matching Unity events. SignOut tears
 * the managers down and reloads the current Unity level to restart the client.
 */
using UnityEngine;

using Game.Base;

public class GameManager : Singleton<GameManager>
{
	GUIManager m_cGUIMgr;
	RoleManager m_cRoleMgr;
	SessionManager m_cSessionMgr;
	SceneManager m_cSceneMgr;
	TDManager m_c_TDMgr;
	SoundManager m_cSoundManager;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GameManager"/> class.
	/// </summary>
	public GameManager ()
	{
		// Package, phone and server-center information is read from GameGlobal before any manager
		// is created.
		GameGlobal.GetPacketAndPhoneInfo();
		GameGlobal.GetServerCenterAndAuth();
		m_cGUIMgr = new GUIManager();
		m_cRoleMgr = new RoleManager();
		m_cSessionMgr = new SessionManager();
		m_c_TDMgr = new TDManager ();
		
		m_cSceneMgr = new SceneManager();
		m_cSoundManager = new SoundManager();
	}

	public SessionManager GetSessionMgr()
	{
		return m_cSessionMgr;
	}
	
	public SoundManager GetSoundManager()
	{
		return m_cSoundManager;
	}
	
	public GUIManager GetGUIMgr()
	{
		return m_cGUIMgr;	
	}
	
	public RoleManager GetRoleMgr()
	{
		return m_cRoleMgr;
	}
	public TDManager GetTDMgr()
	{
		return m_c_TDMgr;
	}
	
	public SceneManager GetSceneMgr()
	{
		return m_cSceneMgr;
	}
	
	public void Initialize()
	{	
		// RoleManager has no Initialize step. The title scene is entered after the session is set
		// up and before sound starts.
		m_c_TDMgr.Initialize();
		
		m_cGUIMgr.Initialize();
		
		m_cSessionMgr.Initialize();
		
		m_cSceneMgr.ChangeTitle();
		
		m_cSoundManager.Initialize();
	}
	
	public bool Update()
	{
		m_cGUIMgr.Update();
		m_cSessionMgr.Update();
		m_c_TDMgr.Update();
		m_cRoleMgr.Update();
		m_cSoundManager.Update();
		
		Singleton<LogicCallManager>.GetInstance().Update();
		
		return true;
	}

	public bool Render()
	{
		return true;
	}

	public void Destory ()
	{
		m_cGUIMgr.Destory();
		m_cSessionMgr.Destory();
		m_c_TDMgr.Destroy();
	}
	
	public void OnApplicationQuit()
	{
		GameGlobal.SaveGUI();
		
		m_cSessionMgr.OnApplicationQuit();
	}
	
	public void OnApplicationPause(bool isPause)
	{
		if(isPause)
		{
			m_cGUIMgr.GetGUILoading().Hiden();
			Singleton<PlatformManager>.GetInstance().AppPause();	
			GameGlobal.SaveGUI();
		}
		else
		{
			
		}
	}
	
	/// <summary>
	/// Signs out whatever the answer, since isYes and arg are not read.
	/// </summary>
	public void OnPressYesNo(bool isYes,object arg)
	{
		SignOut();
	}
	
	public void SignOut()
	{
		
		Destory();
		Singleton<GUIGuideManager>.GetInstance().IsGuide = false;
			
		Singleton<Notification>.GetInstance().ClearNotification();
		
		
		m_cGUIMgr.HidenAll();
		// CurScene must be set at this point, because OnExit is called on it directly before the
		// scene is cleared.
		m_cSceneMgr.CurScene.OnExit();
		m_cSceneMgr.CurSceneID = -1;
		m_cSceneMgr.CurScene = null;
		Singleton<ChatManager>.GetInstance().ClearAllChatDats();
		GameGlobal.SaveGUI();
		Application.LoadLevel(Application.loadedLevel);
		

	}
}
