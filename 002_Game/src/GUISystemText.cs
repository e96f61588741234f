/*
 * Scrolls queued system announcements one at a time across a top-anchored label, and hides itself
 * when the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUISystemText : GUIBase {
	const string GUI_ANCHOR = "ROOT/Anchor_Top";			// GUI锚点
	const string RES_MAIN = "Message/SystemText";			// GUI主要资源
	const string GUI_TEXT = "text";
	GameObject	m_cCenter		= null;				/// 区域
	GameObject	m_cMsgBox		= null;				/// 聊天框
	UILabel		m_cSystemText	= null;				/// 系统公告
	List<MSG>	m_clsMsg		= new List<MSG>();	/// 信息列表
	/// <summary>
	/// Message currently scrolling; null means Update should fetch the next one.
	/// </summary>
	MSG			m_cstrShowMsg	= null;
	//
	public GUISystemText(GUIManager mgr) : base(mgr) {
		// 初始化数据
		m_eLayer = GUILAYER.GUI_MESSAGE;
	}
	// 初始化
	public override void Initialize() {
	}

	void CreateGUI() {
		if( m_cGUIObject != null ) return;
		m_cGUIObject = GameObject.Instantiate( Resources.Load( RES_MAIN ) ) as GameObject;
		// 聊天框架
		m_cMsgBox			= m_cGUIObject.gameObject;
		// 取得各种
		m_cSystemText		= m_cMsgBox.transform.Find( GUI_TEXT ).GetComponent<UILabel>();
		m_cSystemText.text = "系统公告";
		// 添加到锚点
		GameObject cGUIAnchor = GameObject.Find(GUI_ANCHOR);
		SetParent(cGUIAnchor.transform);
	}
	// 显示
	public override void Show() {
		// 如果显示状态
		if( IsShow() ) return;
		//
		CreateGUI();
		// 设置初始位置
		m_cSystemText.transform.localPosition = new Vector3( 250f, -80f );
		// 设置自身位置
		SetLocalPos(0f, 0f);
		// 显示
		base.Show();
	}
	// 每帧调用
	public override bool Update() {
		if( !IsShow() ) return false;
		if (m_cstrShowMsg != null) {
			Vector3 pos = m_cSystemText.transform.localPosition;
			// Moves one unit left per call, not per second.
			pos.x--;
			m_cSystemText.transform.localPosition = pos;

			// Ends the scroll once the text has passed its estimated width: for 10 characters at
			// font size 20 the limit is -10*20-285 = -485, reached 735 calls after starting at x
			// 250.
			if (m_cSystemText.transform.localPosition.x <= -m_cSystemText.text.Length*m_cSystemText.font.size-285) {
				m_cstrShowMsg = null;
				m_cSystemText.text = null;
				m_cSystemText.transform.localPosition = new Vector3(250f, -80f);
			}
			return base.Update();
		}

		// The pop runs before the peek: a head with nShowNum above 0 is decremented, and a head at
		// 0 or below is dropped, so a head starting at 2 scrolls twice and is removed on the third
		// idle call.
		PopSysMsg();
		m_cstrShowMsg = GetSysMsg();
		if (m_cstrShowMsg != null) {

			if (m_cstrShowMsg != null) {
				m_cSystemText.text = m_cstrShowMsg.strShowMsg;
				m_cSystemText.color = Color.red;
			}
		}
		else {
			// Update returns early whenever IsShow() is false, so a queued message scrolls only
			// after Show is called.
			Hiden();
		}

		// 调用自身函数
		return base.Update();
	}
	// 显示GUI
	public override void Hiden() {
		SetLocalPos(Vector3.one * 65535);
		base.Hiden();
	}
	// 销毁函数
	public override void Destory() {
		if( m_clsMsg != null ) m_clsMsg.Clear();
		Hiden();
		base.Destory();
	}
    // 添加系统信息
    public void PushSysMsg(MSG str) {
        m_clsMsg.Add(str);
    }
    // 取得消息
    public MSG GetSysMsg() {
        if (m_clsMsg.Count > 0)
            return m_clsMsg[0];
        return null;
    }
    // 清除系统信息
    public void ClearAllMsg() {
        m_clsMsg.Clear();
    }
    // 弹出系统信息
    public int PopSysMsg() {
        if (m_clsMsg.Count > 0 && m_clsMsg[0].nShowNum <= 0) {
            m_clsMsg.RemoveAt(0);
            return 1;
        }
        else if (m_clsMsg.Count > 0)
            m_clsMsg[0].nShowNum -= 1;
        return 2;
    }
}
