/*
 * Notice board panel with a list of notice titles and a label that shows the content of the
 * clicked title. Show builds the panel once and caches the content label and the row parent.
 * SetNoticeList needs that parent, so it must run after the first Show.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

public class GUIGameNotice : GUIBase 
{
	const	string  GUI_ROOT			= "";
	const 	string  RES_MAIN			= "";
	const 	string	RES_UNIT			= "";
		
	const 	string	LAB_CONTENT			= "";
	const 	string 	UNITY_TITTLE_LAB 	= "";
	const 	string	UNITY_PARENT       	= "";
	
	UILabel		    m_cContentLab;
	GameObject		m_cUnityParent;
	
	/// <summary>
	/// Parallel lists where the row at index i displays the title of notice i.
	/// </summary>
	List<GameObject>	m_lstObj			= new List<GameObject>();
	List<NoticeDat>		m_lstNoticeData		= new List<NoticeDat>();
	
	
	
	
	public GUIGameNotice(GUIManager guimgr):base(guimgr)
	{
		
	}
	
	public override void	Initialize()
	{
	}
	
	public override void Show ()
	{
		base.Show();
		if(m_cGUIObject == null)
		{
			m_cGUIObject	= Object.Instantiate(Resources.Load(string.Empty))as GameObject;
			
			m_cGUIObject.transform.parent = GameObject.Find(string.Empty).transform;
			
			m_cGUIObject.transform.localScale	= Vector3.one;

			m_cContentLab	= GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, string.Empty);
			m_cUnityParent	= GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, string.Empty);
		}
		
		SetLocalPos(Vector3.zero);
	}
	
	public override void Hiden ()
	{
		base.Hiden();
		SetLocalPos(Vector3.one * 1048575f);
	}
	
	public void SetNoticeList(List<NoticeDat> lst)
	{
		//对旧数据的处理
		foreach(GameObject obj in m_lstObj)
		{
			// Rows from the previous list are destroyed before the new rows are built.
			Object.Destroy(obj);
		}
		
		m_lstObj.Clear();
		m_lstNoticeData.Clear();
		
		for(int i = 0; i < lst.Count; ++i)
		{
			NoticeDat data = lst[i];
			
			GameObject	obj	= Object.Instantiate(Resources.Load(string.Empty)) as GameObject;
			
			obj.transform.parent = m_cUnityParent.transform;
			// Rows stack 30 units downward; for example, the third row sits at y = -60.
			obj.transform.localPosition	= new Vector3(0, i * (-30), 0);
			
			UILabel 	lab = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, string.Empty);
			
			lab.text = data.title;
			
			GUIComponentEvent evt = obj.AddComponent<GUIComponentEvent>();
			
			// Each row's click carries its list index, which OnTittle uses to look up the notice.
			evt.AddIntputDelegate(OnTittle, new object[]{i});
			
			m_lstObj.Add(obj);
			m_lstNoticeData.Add(data);
		}
	}
	
	public override void Destory ()
	{
		base.Destory();
		m_lstNoticeData.Clear();
		m_lstObj.Clear();

	}
	
	void OnTittle(GUI_INPUT_INFO info, params object[] args)
	{
		if(info.m_eType  == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			int iIndex = (int)args[0];
			
			// Shows the content of the notice whose title row was clicked.
			NoticeDat dat = m_lstNoticeData[iIndex];
			m_cContentLab.text = dat.content;
		}
	}
}
