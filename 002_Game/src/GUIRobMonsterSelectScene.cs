/*
 * Lists the entries of LstScene as buttons stacked vertically. Only those whose inclusive level
 * range contains the player's level and whose Enter flag is set are made clickable, and clicking
 * one sends an enter request for that scene ID. Hiden destroys the buttons, so every Show rebuilds
 * them from the current LstScene.
 */
using System;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIRobMonsterSelectScene : GUIBase
{
    #region button define

    /// <summary>
    /// Entry n is placed at y = n × -80, so the third entry (n = 2) sits at -160.
    /// </summary>
    private const float SCENE_BTN_DISTANCE_Y = -80.0f;
    private const string RES_MAIN = "GUIRobMonster/RobMonsterScene";
    private const string RES_SCENE_BTN = "GUIRobMonster/SceneBtn";

    private const string GUI_BTN_CLOSE = "Buttons/Close";

    private const string GUI_OBJ_PARENT = "SceneParent";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_LABEL_REQUIRE = "Require";
    private const string GUI_LABEL_DESC = "Descript";
    private const string GUI_SPRITE_BACK = "Back";
    #endregion 

    RobMonsterScene[] m_lstScene;

    GameObject m_cResSceneBtn;
    GameObject m_cObjParent;
    public RobMonsterScene[] LstScene
    {  get {return m_lstScene;} set{m_lstScene = value;}   }
    public GUIRobMonsterSelectScene(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }
    public override void Initialize()
    {
    }

    void CreateGUI()
    {
        if (m_cGUIObject != null)
            return;

        GameObject parent = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        // The button prefab is only loaded here; Show makes one copy of it per scene.
        m_cResSceneBtn = Resources.Load(RES_SCENE_BTN) as GameObject;
        SetParent(parent.transform);

        GameObject objBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cObjParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
        GUIComponentEvent btnCloseEvent = objBtnClose.AddComponent<GUIComponentEvent>();
        btnCloseEvent.AddIntputDelegate(OnClose);
    }

    public override void Show()
    {
        CreateGUI();

        if (m_lstScene != null)
        {
            Int32 cur = 0;
            foreach (RobMonsterScene info in m_lstScene)
            {
                GameObject obj = UnityEngine.Object.Instantiate(m_cResSceneBtn) as GameObject;
                obj.transform.parent = m_cObjParent.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0, cur * SCENE_BTN_DISTANCE_Y, 0);

                UILabel labelName = obj.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
                UILabel labelRequire = obj.transform.Find(GUI_LABEL_REQUIRE).GetComponent<UILabel>();
                UILabel labelDesc = obj.transform.Find(GUI_LABEL_DESC).GetComponent<UILabel>();
                UISprite spriteBack = obj.transform.Find(GUI_SPRITE_BACK).GetComponent<UISprite>();

                labelName.text = info.Name;
                labelRequire.text = "条件：玩家声望等级" + info.RequireLevel + " - " + info.MaxLevel + "级别";
                labelDesc.text = info.Descript;

                // Both bounds are inclusive: with RequireLevel 10 and MaxLevel 20, levels 10
                // through 20 qualify, provided Enter is also true.
                if (Role.ROLE.GetBaseProperty().Level<=info.MaxLevel && Role.ROLE.GetBaseProperty().Level>=info.RequireLevel && info.Enter)
                {
                    spriteBack.spriteName = "Choose_BackGround_sm";
                    GUIComponentEvent sceneEvent = obj.AddComponent<GUIComponentEvent>();
                    sceneEvent.AddIntputDelegate(OnScene, info.ID);
                }
                else
                {
                    // Greyed-out entries get no click handler, and their image button is disabled.
                    obj.GetComponent<UIImageButton>().enabled = false;
                    spriteBack.spriteName = "Choose_BackGround_huitai_sm";
                }

                cur++;
            }
        }

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Unity's Destroy takes effect at the end of the frame, so the child count and indices
        // stay fixed during the loop.
        Int32 cout = m_cObjParent.transform.GetChildCount();
        for (Int32 i = 0; i < cout; i++)
        {
            UnityEngine.Object.Destroy(m_cObjParent.transform.GetChild(i).gameObject);
        }

        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    void OnScene(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // arg[0] is the scene ID bound when the button was created. The list is hidden and the
            // loading view shown before the enter request is sent.
            Int32 iSceneID = (Int32)arg[0];
            m_cGUIMgr.GetGUILoading().Show();
            Hiden();
            SendAgent.GetInstance().ReqRobMonsterEnterScene(iSceneID);
        }
    }
}
