/*
 * Notification bar on the left anchor that shows one clickable icon per pending notice. The only
 * count it checks is the legion mobilize count from the Notification singleton. Show builds the
 * bar once, then Refresh destroys the old icons and rebuilds them from the current counts, so
 * Refresh needs the bar to exist first. Clicking the mobilize icon asks the server for the
 * player's armies and the mobilize data, then opens the legion mobilize panel.
 */
using System;
using System.Collections.Generic;

using Game.Utili;
using Game.Base;

using UnityEngine;

public class GUINotification : GUIBase
{
    private const string GUI_POS_PATH = "ROOT/Anchor_Left";
    private const string GUI_RES_PATH = "GUINoitification/Notification";
    private const string GUI_RES_EACH_LEFT_PATH = "GUINoitification/NotificationBtn";
    private const string GUI_OBJ_PARENT = "lists";

    private const float GUI_FLOAT_OBJ_DISTANCE_Y = -60f;            //对象高度

    /// <summary>
    /// Template for one icon. It is loaded once and instantiated for each notice.
    /// </summary>
    private UnityEngine.Object  m_cNotificationObj      =   null;   //提示对象
    private GameObject          m_cNotificationParent   =   null;   //父节点
    private List<GameObject>  m_listGameObj       =   new List<GameObject>();   //提示对象列表
    private List<NotiFictionType> m_listLeftNotifications = new List<NotiFictionType>();    //英雄剩余提示列表

    public GUINotification(GUIManager mgr):base(mgr)
    {
        m_eLayer=GUILAYER.GUI_MENU1;
    }

    private void CreateGUI()
    {
        if (null == m_cGUIObject)
        {
            GameObject cAnchor = GameObject.Find(GUI_POS_PATH);
            m_cGUIObject = (GameObject)GameObject.Instantiate(Resources.Load(GUI_RES_PATH));
            m_cNotificationObj = Resources.Load(GUI_RES_EACH_LEFT_PATH);
            // Icons are parented under this child, and ClearObject removes them by walking its
            // children.
            m_cNotificationParent = m_cGUIObject.transform.FindChild(GUI_OBJ_PARENT).gameObject;
            SetParent(cAnchor.transform);
        }
    }

    public override void Refresh()
    {
        ClearObject();

        //召集令提示
        int iLegionMobilizeNum = Singleton<Notification>.GetInstance().GetNotification(NotiFictionType.NOTIFICATION_TYPE_LEGION_MOBILIZE);
        // The icon appears only when the count is above zero.
        if (0 < iLegionMobilizeNum)
        {
            GameObject cLegionMobilizedObj = GameObject.Instantiate(m_cNotificationObj) as GameObject;

            cLegionMobilizedObj.transform.parent = m_cNotificationParent.transform;
            cLegionMobilizedObj.transform.localScale = Vector3.one;
            // The icon sits at the parent's origin, since only one icon is ever placed.
            cLegionMobilizedObj.transform.localPosition = new Vector3(0f, 0f, 0f);

            UISprite sp = cLegionMobilizedObj.GetComponentInChildren<UISprite>();
            string strImage = string.Empty;
            GUIComponentEvent arg = cLegionMobilizedObj.AddComponent<GUIComponentEvent>();

            strImage = "DongYuan_small_icon";
            sp.spriteName = strImage;

            arg.AddIntputDelegate(OnLegionMobilize);
            m_listGameObj.Add(cLegionMobilizedObj);
        }

        base.Refresh();
    }
    private void OnLegionMobilize(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Requests the player's armies before the mobilize data, then opens the panel without
            // waiting for either reply.
            Singleton<SendAgent>.GetInstance().PlayerArmyGetPlayerAllArmys();
            Singleton<SendAgent>.GetInstance().GetLegionMobilize();
            m_cGUIMgr.GetGUILegionMobilize().Show();
        }
    }
    //清楚提示对象
    private void ClearObject()
    {
        // Unity's Destroy takes effect at the end of the frame, so the children stay in place and
        // the indices remain valid while this loop runs.
        int iCount = m_cNotificationParent.transform.GetChildCount();
        for(int i=0; i<iCount; i++)
        {
            GameObject.Destroy(m_cNotificationParent.transform.GetChild(i).gameObject);
        }
        m_listGameObj.Clear();
    }

    //移除提示
    public void RemoveNotification(NotiFictionType type)
    {
        // Removing a type that is not in the list does nothing.
        if(m_listLeftNotifications.Contains(type))
            m_listLeftNotifications.Remove(type);
    }

    public override void Initialize()
    {
    }
    public override void Show()
    {
        // CreateGUI has to run before Refresh, because Refresh clears children of the parent
        // object that CreateGUI finds.
        CreateGUI();
        Refresh();
        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Hiden()
    {
        // Moves the bar out of view. Show moves it back to the origin.
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Destory()
    {
        // Hides the bar and removes its icons before the base class tears the panel down.
        Hiden();

        ClearObject();

        base.Destory();
    }
}
