/*
 * Builds a global help list with one row per entry of the HelpGlobalTableManager table, where each
 * row's Enter button jumps to the feature that row names. CreateGUI runs once, instantiating the
 * panel and stacking rows 60 units apart through AddChildBtn. Each row's GUIIndex is bound to its
 * Enter handler and comes back to OnEnter as arg[0]. OnEnter hides the panel, then either opens a
 * screen directly or shows the loading screen and sends a server request, depending on that index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;

public class GUIGlobalHelp : GUIBase
{
    /// <summary>
    /// These values are matched against HelpGlobalTable.GUIIndex in OnEnter; a row whose index
    /// matches none of them only hides the panel.
    /// </summary>
    const int HELP_GLOBAL_GUI_MMT = 1;
    const int HELP_GLOBAL_GUI_ABYSS = 2;
    const int HELP_GLOBAL_SNEAK = 3;
    const int HELP_GLOBAL_GUI_FIELD_ATTACK_MONSTER = 4;
    const int HELP_GLOBAL_GUI_JJC = 5;
    const int HELP_GLOBAL_GUI_RobMonster = 6;
    const int HELP_GLOBAL_GUI_HERO_Info = 7;
    const int HELP_GLOBAL_GUI_HERO_Train = 8;
    const int HELP_GLOBAL_GUI_ITEM_COMPLETE = 9;
    const int HELP_GLOBAL_GUI_ITEM_LEVELUP = 10;
	
	public GUIGlobalHelp(GUIManager guiMgr) : base(guiMgr) 
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}

    private const string RES_MAIN = "GUIHelp/Help_Global";
    private const string RES_HELP_CHILD = "GUIHelp/Help_GlobalChild";

    private const string GUI_BTNS_CLOSE = "Buttons/Close";
    private const string GUI_HELP_CHILD_PARENT = "Dats";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_LABEL_DESC = "Desc";
    private const string GUI_BUTTON_ENTER = "Enter";

    private GameObject m_cResHelpChild;
    private GameObject m_cHelpChildParent;
    private GameObject m_ObjRoleObj;
    /// <summary>
    /// Position for the next row; AddChildBtn places a row here and then advances it.
    /// </summary>
    private Vector3 m_cVectorRoleNextPos = Vector3.zero;
    /// <summary>
    /// Per-row step: starting from zero, rows land at y = 0, -60, -120 and so on.
    /// </summary>
    private Vector3 m_cVectorRoleDis = new Vector3(0, -60, 0);

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Does nothing when the panel is not showing, so the offset reset and the move happen only
        // on a real hide.
        if (!IsShow())
            return;

        // Resets where the next row would go; rows already built keep their positions, since
        // CreateGUI does not rebuild them on a later Show.
        m_cVectorRoleNextPos = Vector3.zero;
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            // m_ObjRoleObj holds the last row AddChildBtn created, so this loop destroys that
            // row's children before the base teardown.
            int childCount = m_ObjRoleObj.transform.childCount;
            for (int i = 0; i < childCount;i++ )
            {
                Transform childtran = m_ObjRoleObj.transform.GetChild(i);
                UnityEngine.Object.Destroy(childtran.gameObject);
            }
        }
        base.Destory();
    }

    void CreateGUI()
    {
        if (m_cGUIObject != null)
            return;

        GameObject root = GameObject.Find("ROOT/Anchor_Center");//test code

        GameObject oRes = Resources.Load(RES_MAIN) as GameObject;
        // The row prefab is loaded before any rows are built; AddChildBtn adds nothing if this
        // load returned null.
        m_cResHelpChild = Resources.Load(RES_HELP_CHILD) as GameObject;

        m_cGUIObject = UnityEngine.Object.Instantiate(oRes) as GameObject;

        SetParent(root.transform);

        GUIComponentEvent guiEvent;
        GameObject oObj = m_cGUIObject.transform.Find(GUI_BTNS_CLOSE).gameObject;
        guiEvent = oObj.AddComponent<GUIComponentEvent>();
        guiEvent.AddIntputDelegate(OnClose);

        m_cHelpChildParent = m_cGUIObject.transform.Find(GUI_HELP_CHILD_PARENT).gameObject;

        List<HelpGlobalTable> helpLines = Game.Base.Singleton<HelpGlobalTableManager>.GetInstance().GetAllTable();
        // Null table entries are skipped, and rows are added in table order, which sets their
        // top-to-bottom order on screen.
        for (int i = 0; i < helpLines.Count; i++)
        {
            if (helpLines[i] != null)
                AddChildBtn(helpLines[i]);
        }
    }

    public override void Initialize()
    {
    }

    public void AddChildBtn(HelpGlobalTable helpLine)
    {
        if (m_cResHelpChild == null)
            return;

        m_ObjRoleObj = UnityEngine.Object.Instantiate(m_cResHelpChild) as GameObject;
        m_ObjRoleObj.transform.parent = m_cHelpChildParent.transform;
        m_ObjRoleObj.transform.localScale = Vector3.one;
        // Places the row at the running offset, then moves the offset down; for example the third
        // row sits at (0, -120, 0) and leaves the next one at (0, -180, 0).
        m_ObjRoleObj.transform.localPosition = m_cVectorRoleNextPos;
        m_cVectorRoleNextPos += m_cVectorRoleDis;

        UILabel lab_name = m_ObjRoleObj.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel lab_desc = m_ObjRoleObj.transform.Find(GUI_LABEL_DESC).GetComponent<UILabel>();
        GameObject obj_btn = m_ObjRoleObj.transform.Find(GUI_BUTTON_ENTER).gameObject;

        lab_name.text = helpLine.Name;
        lab_desc.text = helpLine.Desc;

        GUIComponentEvent guiEvent;
        guiEvent = obj_btn.AddComponent<GUIComponentEvent>();
        // GUIIndex is stored with the delegate and handed back as arg[0]; OnEnter unboxes it with
        // an int cast, so the table field must hold an int.
        guiEvent.AddIntputDelegate(OnEnter, helpLine.GUIIndex);
    }

    void OnOpenSingle(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    break;
                }
        }
    }

    void OnEnter(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
					int type = (int)arg[0];
					// The help panel is hidden before the chosen feature opens, whatever the
					// index.
					Hiden();
					switch(type)
					{
				    case HELP_GLOBAL_GUI_MMT:
						{
							// The MMT entry changes scene, shows the loading screen and requests
							// both the country war map and the player's own country map.
							Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeMMT();
							m_cGUIMgr.GetGUILoading().Show();
							Game.Base.Singleton<SendAgent>.GetInstance().ReqCountryWarMapInfo();
							Game.Base.Singleton<SendAgent>.GetInstance().ReqSelfCountryMap();
						}
						break;
				    case HELP_GLOBAL_GUI_ABYSS:
						{
							m_cGUIMgr.GetGUILoading().Show();
							Game.Base.Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
						}
						break;
				    case HELP_GLOBAL_SNEAK:
					    {
							m_cGUIMgr.GetGUISneakAttackField().Show();
							m_cGUIMgr.GetGUISneakAttackField().ShowTag(0);
						}
						break;
				    case HELP_GLOBAL_GUI_FIELD_ATTACK_MONSTER:
						{
							Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    		Game.Base.Singleton<SendAgent>.GetInstance().ReqMonsterLastTime();
						}
						break;
				    case HELP_GLOBAL_GUI_JJC:
						{
							m_cGUIMgr.GetGUIRanking().Show();
						}
						break;
				    case HELP_GLOBAL_GUI_RobMonster:
						{
							m_cGUIMgr.GetGUILoading().Show();
							Game.Base.Singleton<SendAgent>.GetInstance().ReqRobMonsterGetScene();
						}
						break;
				    case HELP_GLOBAL_GUI_HERO_Info:
						{
							m_cGUIMgr.GetRoleHeroInfo().Show();
							m_cGUIMgr.GetRoleHeroInfo().ShowTag(1);
							m_cGUIMgr.GetRoleHeroInfo().Refresh();
						}
						break;
				    case HELP_GLOBAL_GUI_HERO_Train:
						{
							m_cGUIMgr.GetGUITrainHero().Show();
							Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
							// Training data is requested for the Id of the main hero taken from
							// the role's hero property.
							Game.Base.Singleton<SendAgent>.GetInstance().ReqTrainHeroInfo(Role.ROLE.GetHeroProperty().GetMainHero().Id);
						}
						break;
				    case HELP_GLOBAL_GUI_ITEM_COMPLETE:
						{
							m_cGUIMgr.GetGUIItemCompose().Show();
						}
						break;
				    case HELP_GLOBAL_GUI_ITEM_LEVELUP:
						{
							m_cGUIMgr.GetGUIItemLevelUp().Show();
						}
						break;
					}
               	    // Logged after every click, including one whose index matched no case.
               	    Debug.Log("进入相关功能");
                }
                break;
        }
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                }
                break;
        }
    }
}
