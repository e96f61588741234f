/*
 * Start screen on the background layer: a click anywhere on its root hides it and opens the login
 * background and login panel. CreateGUI also reads the saved sound setting and mutes the game when
 * it is 0. Show and Hiden only move the panel into view or off-screen.
 */
using System;
using CodeTitans.JSon;
using Game.Utili;
using UnityEngine;

public class GUIStartNewGame : GUIBase
{                                             
	private const string GUI_ANCHOR									= "ROOT/Anchor_Center";
	private const string RES_MAIN									= "GUIStartNewGame/StartNewGame";					// 主界面

	public GUIStartNewGame(GUIManager guiMgr)
		: base(guiMgr)
	{
	}

	public override void Initialize()
	{
		m_eLayer = GUILAYER.GUI_BACKGROUND;
	}

	public override void Show()
	{
		CreateGUI();
		SetLocalPos(0.0f, 0.0f);
	}
	
	public override void Hiden()
	{
		SetLocalPos(Vector3.one * 10000.0f);
	}

	public override void Destory()
	{
		base.Destory();
	}
	
	private void CreateGUI()
	{
		if(m_cGUIObject != null)
		{
			return;
		}

		GameObject root = GameObject.Find(GUI_ANCHOR);
		UnityEngine.Object prefab = Resources.Load(RES_MAIN) as GameObject;
		m_cGUIObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
		SetParent(root.transform);

		GUIComponentEvent compEvent = m_cGUIObject.AddComponent<GUIComponentEvent>();
		compEvent.AddIntputDelegate(OnKey);
		GameGlobal.ReadSoundSetting();
		if (GameGlobal.s_iSound == 0 )
		{
			GameManager.GetInstance().GetSoundManager().StopBGM();
			GameManager.GetInstance().GetSoundManager().BEnable = false;
		}

	}
	
	/// <summary>
	/// The system notice list and the HTTP notice request run only on the first click, guarded by
	/// GameGlobal.m_bNotic.
	/// </summary>
	private void OnKey(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Hiden();
			m_cGUIMgr.GetLoginBackGround().Show();
			m_cGUIMgr.GetGUILogin().Show();
            if (!GameGlobal.m_bNotic)
            {
                GameGlobal.m_bNotic = true;
                GameManager.GetInstance().GetGUIMgr().GetGUISystemNoticeList().Show();
                HTTPAgent.HTTPNotice();
            }
		}
	}

}
