/*
 * Shows a left-anchored reminder panel listing up to six tasks, first those the role can complete
 * and then those it can accept, each as a cloned entry with an icon and the task's condition text.
 * CreateGUI builds the panel once and wires its two buttons: one slides the panel open or closed
 * with a position tween, the other opens the mission GUI. Refresh rebuilds the entries from the
 * role's task data and then reruns the guide check. Update closes an open panel after
 * GUI_SHOW_TIME when auto-close is allowed and the panel was not opened by hand. Hiden moves the
 * whole GUI off-screen rather than destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

/*
* 任务ICON提醒GUI
*/

public class GUIMissionRemind : GUIBase
{
        private const float GUI_SHOW_TIME = 3.0f;   // 可完成任务或接受新任务时，ICON显示时间
        private const int MAX_SHOW_MISSION_NUM = 6; // 最大显示数量

        private const string ICON_SPRITE_NAME_MISSION_COMPLETE = "GG";      // 可完成任务ICON
        private const string ICON_SPRITE_NAME_MISSION_ADVANCE = "GT";       // 可接受任务ICON

	private const string GUI_ANCHOR 	    = "Anchor_Left";			// 锚点
	private const string RES_MAIN 		    = "GUIMissionRemind/MissionRemind";			// GUI主要资源
	private const string RES_MISSION_CONTAIN= "GUIMissionRemind/MissionRemindContain";  // 任务GUI资源
	
	private const string GUI_BTN_SHOW   = "Buttons/ShowBtn";                    // 显示按钮
        private const string GUI_BTN_REMIND = "Buttons/RemindBtn";                  // 提示按钮
	
	private const string GUI_OBJ_PARENT = "Buttons/RemindBtn/Parent"; // 任务GUI的父亲节点
        private const string GUI_TWEEN_OBJ  = "Buttons";        // 位置移动组件对象
        private const string GUI_GAN_TAN_HAO = "Buttons/GanTanHao"; // 感叹号
        
        private const string GUI_SPRITE_ICON = "Icon"; // 图片
        private const string GUI_LABEL_TXT = "Txt"; // 文本


	/// <summary>
	/// The tween endpoints differ only in x, so opening slides the panel 249 units to the right and
	/// closing slides it back.
	/// </summary>
	private Vector3 MISSION_REMIND_START_POS = new Vector3(0f, -70.0f, 0f); // 初始位置
	private Vector3 MISSION_REMIND_END_POS = new Vector3(249f, -70.0f, 0f); // 结束位置

	
	/// <summary>
	/// Added to m_cVectorMissionPosNext after each entry, so entries stack 25 units apart going
	/// down.
	/// </summary>
	private Vector3 m_cVectorMissionPosDis = new Vector3(0.0f, -25.0f, 0f); // 任务GUI间隔位置
	
	
	private GameObject m_cResMissionRemind; // 任务提醒预制（需要赋值）
	private GameObject m_cMissionParent;    // 任务GUI的父亲对象（需要赋值）
	
	private GameObject m_cGanTanHao;        // 感叹号
	
	private Vector3 m_cVectorMissionPosNext; // 下一个任务GUI的位置
	
	private TweenPosition m_cTweenPosition; // 位置移动组件（需要赋值）
        private bool m_bIsContainShow; // 内容框是否弹出
        private bool m_bCanAutoClose;   // 能否自动收回内容框
        private bool m_bIsManual;       // 是否手动弹出
        /// <summary>
        /// Time counted by Update since ShowMissionRemind last reset it to 0.
        /// </summary>
        private float m_iCurShowTime;   // 当前显示时间


        
        public GUIMissionRemind(GUIManager guiMgr)
            : base(guiMgr)
	{
	m_eLayer = GUILAYER.GUI_MENU;
	m_iID = GUI_DEFINE.GUI_MISSION_REMIND;
	}
	
	#region 属性
	public bool BIsContainShow
	{
		get{return m_bIsContainShow;}
	}
	
	public bool BCanAutoClose
	{
	    get{return m_bCanAutoClose;}
	    set{m_bCanAutoClose = value;}
	}
	
	public bool BIsManual
	{
	    get{return m_bIsManual;}
	    set{m_bIsManual = value;}
	}
	#endregion
	
	#region base region
	public override void Show()
	{
		// CreateGUI returns at once when the object already exists, so repeated Show calls reuse
		// it; SetLocalPos undoes the off-screen offset set by Hiden.
		CreateGUI();
	    SetLocalPos(0f, 0f);
	    // Hiden clears this flag, so showing again after a hide starts with the panel closed.
	    if (m_bIsContainShow)
	    {
	        ShowMissionRemind();
	    }
	    base.Show();
	}
	
	public override bool CheckGuide()
	{
	    bool bResult = base.CheckGuide();
	    // Acts only when the base check passes and the current guide step targets this GUI.
	    if (bResult && GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
	    {
	        // Fills the list and puts the sliding object straight at the open position, without
	        // playing the tween and without setting m_bIsContainShow; auto-close is switched off
	        // first.
	        if (!m_bIsContainShow)
	        {
	            m_bCanAutoClose = false;
	            RefreshMissionRemindContain();
	            
	            GameObject obj = m_cGUIObject.transform.Find(GUI_TWEEN_OBJ).gameObject;
	            obj.transform.localPosition = MISSION_REMIND_END_POS;
	        }
	        
	        GUIGuideManager.GetInstance().StartGuide();
	    }
	    return bResult;
	}
	
	public override void Hiden()
	{
		// Both flags are reset so the next Show starts closed and not in manual mode; the 10000
		// offset moves the GUI off-screen while keeping it alive.
		m_bIsContainShow = false;
		m_bIsManual = false;
	    SetLocalPos(Vector3.one * 10000);
	    base.Hiden();
	}
	
	public override void Destory()
	{
	   base.Destory();
	}

	void CreateGUI()
	{
		if(m_cGUIObject != null)
		    return;
		GameObject objAnchor = GameObject.Find(GUI_ANCHOR);

		// The entry prefab is only loaded here; RefreshMissionRemindContain clones it once per
		// listed task.
		m_cResMissionRemind = Resources.Load(RES_MISSION_CONTAIN) as GameObject;
		m_cGUIObject = GameObject.Instantiate(Resources.Load( RES_MAIN )) as GameObject;
		SetParent(objAnchor.transform);
		
		
		m_cTweenPosition = m_cGUIObject.transform.Find(GUI_TWEEN_OBJ).GetComponent<TweenPosition>();
		m_cTweenPosition.from = MISSION_REMIND_START_POS;
		m_cTweenPosition.to = MISSION_REMIND_END_POS;
		
		m_cGanTanHao = m_cGUIObject.transform.Find(GUI_GAN_TAN_HAO).gameObject;
		
		GameObject btnRemind = m_cGUIObject.transform.Find(GUI_BTN_REMIND).gameObject;
		GameObject btnShow = m_cGUIObject.transform.Find(GUI_BTN_SHOW).gameObject;
		
		
		m_cMissionParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
		
		// ShowBtn toggles the sliding panel, and RemindBtn opens the mission GUI.
		GUIComponentEvent comEvent = btnShow.AddComponent<GUIComponentEvent>();
		comEvent.AddIntputDelegate(OnShow);
		
		comEvent = btnRemind.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnShowMissionGUI);
	
	}
	
	public override void Initialize()
	{
	}
	#endregion

	#region logic region
	private void RefreshMissionRemindContain()
	{
	    // Old entries are destroyed and the next position is reset to the top before refilling.
	    ClearAllMissionObj();
	    
		// 填充任务数量
		bool bShowGanTanHao = false;
		int iShowNum = 0;
		TaskProperty taskProperty = Role.ROLE.GetTaskProperty();
		List<Task> completeTask = taskProperty.GetAllCompleteAbilityTask();
        List<Task> advanceTask = taskProperty.GetAllAdvanceTask();
		
		foreach (Task task in completeTask)
		{
		    // The counter is tested before it is incremented, so counts 0 to 5 pass and the
		    // seventh attempt breaks; the accept loop shares this counter, so both lists together
		    // create at most six entries.
		    if (iShowNum++ >= MAX_SHOW_MISSION_NUM)
		        break;
		        
			GameObject objIcon = (GameObject)GameObject.Instantiate(m_cResMissionRemind);
			objIcon.transform.parent = m_cMissionParent.transform;
			objIcon.transform.localScale = Vector3.one;
			// After the reset to (10, 25), the entries sit at y 25, 0, -25, -50, -75 and -100.
			objIcon.transform.localPosition = m_cVectorMissionPosNext;
			m_cVectorMissionPosNext += m_cVectorMissionPosDis;
			
			UISprite icon = objIcon.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
			icon.spriteName = ICON_SPRITE_NAME_MISSION_COMPLETE;
			icon.MakePixelPerfect();
			
			
            UILabel txt = objIcon.transform.Find(GUI_LABEL_TXT).GetComponent<UILabel>();
            txt.text = task.ConditionDescribe;

			// Any completable task shows the exclamation mark and turns auto-close off; nothing in
			// this method turns it back on.
			bShowGanTanHao = true;
			m_bCanAutoClose = false;
		}
		
		foreach (Task task in advanceTask)
		{
		    if (iShowNum++ >= MAX_SHOW_MISSION_NUM)
		        break;
            
            // The loop ends at the first acceptable task whose IShowLeft is 0, so tasks after it
            // are not listed either.
            if (task.IShowLeft == 0)
                break;
            
            GameObject objIcon = (GameObject)GameObject.Instantiate(m_cResMissionRemind);
            objIcon.transform.parent = m_cMissionParent.transform;
            objIcon.transform.localScale = Vector3.one;
            objIcon.transform.localPosition = m_cVectorMissionPosNext;
            m_cVectorMissionPosNext += m_cVectorMissionPosDis;
            
            UISprite icon = objIcon.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
            icon.spriteName = ICON_SPRITE_NAME_MISSION_ADVANCE;
            icon.MakePixelPerfect();
            
            
            UILabel txt = objIcon.transform.Find(GUI_LABEL_TXT).GetComponent<UILabel>();
            txt.text = task.ConditionDescribe;
		}
                
		m_cGanTanHao.SetActiveRecursively(bShowGanTanHao);
	}
	
	public override void Refresh()
	{
	    if (m_cGUIObject == null)
	        return;
        
        // Refresh does nothing until Show has created the GUI; after the rebuild, the guide check
        // may put the panel at its open position.
        RefreshMissionRemindContain();
        
        CheckGuide();
	    
	    base.Refresh();
	}
            
	private void ClearAllMissionObj()
	{
		int iChildNum = m_cMissionParent.transform.childCount;
		
		// Destroy is deferred to the end of the frame in Unity, so the children stay in place and
		// GetChild(i), with the count read before the loop, still reaches each of them.
		for (int i = 0; i < iChildNum; i++)
		{
			GameObject obj = m_cMissionParent.transform.GetChild(i).gameObject;
			GameObject.Destroy(obj);
		}
		
		// 把位置初始化
		m_cVectorMissionPosNext = new Vector3(10.0f, 25f, 0);
	}

	public override bool Update()
	{
	    // Counting runs only while the panel is open, auto-close is allowed and the panel was not
	    // opened manually; each call adds Time.fixedDeltaTime, whatever the real frame time.
	    if (m_bIsContainShow && m_bCanAutoClose && !m_bIsManual)
        {
            m_iCurShowTime += Time.fixedDeltaTime;
            if (m_iCurShowTime > GUI_SHOW_TIME)
            {
                // The timer is not reset here; clearing m_bIsContainShow stops the counting until
                // ShowMissionRemind restarts it from 0.
                CloseMissionRemind();
            }
        }
        return base.Update();
	}
	
	public void ShowMissionRemind()
	{
	    // Play(true) runs the tween forward from the start to the end position.
	    m_cTweenPosition.Play(true);
	    m_bIsContainShow = true;
	    m_iCurShowTime = 0;
	}
	
	public void CloseMissionRemind()
	{
	    m_bIsContainShow = false;
	    m_cTweenPosition.Play(false);
	}
	
	// 响应菜单显示按钮
    private void OnShow(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Opening by button marks the panel manual, which Update exempts from auto-close;
            // closing by button clears that mark.
            if (m_bIsContainShow)
            {
                CloseMissionRemind();
                m_bIsManual = false;
            }
            else
            {
                ShowMissionRemind();
                m_bIsManual = true;
            }
        }
    }
    
    // 响应打开任务UI
    private void OnShowMissionGUI(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
		    m_cGUIMgr.GetGUIMission().Show();
		    // The panel closes here only when auto-close is allowed, so a list containing
		    // completable tasks stays open.
		    if (m_bCanAutoClose)
		    {
		        CloseMissionRemind();
		    }
		}
	}
	#endregion
}
