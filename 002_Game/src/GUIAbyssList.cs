/*
 * A paged map of abyss stages, with ten buttons per page laid out over one of two backgrounds and
 * styled from LstSceneDat. The caller sets LstSceneDat before Show. Show clamps the page, displays
 * today's remaining tries from GameGlobal, and calls RefreshSceneLst, which maps button i on page
 * m_iMapIndex to data index page*10+i. Prev and Next move the page and refresh. Clicking a stage
 * sends an enter request for its 1-based index and stores it in m_iNowAbyssIndex. AddMapIndex then
 * compares that stored index with the data to decide whether to advance the page.
 */
using System.Collections.Generic;
using Game.Base;
using UnityEngine;

public class GUIAbyssList : GUIBase
{
    const string RES_MAIN = "GUIAbyssMonster/AbyssSceneList";
    /// <summary>
    /// The first texture is used for page 0 and the second for every other page.
    /// </summary>
    const string RES_TEXTURE_BACK_1 = "GUIAbyssMonster/Back/PanSiDong_1";
    const string RES_TEXTURE_BACK_2 = "GUIAbyssMonster/Back/PanSiDong_2";

    const string GUI_BTN_CLOSE = "Buttons/Quit";
    const string GUI_BTN_RULE = "Buttons/Info";
    const string GUI_BTN_PREV = "Buttons/Prev";
    const string GUI_BTN_NEXT = "Buttons/Next";
    const string GUI_BTN_HELP = "Buttons/Help";

    const string GUI_OBJ_SCENE_LIST = "SceneList";
    const string GUI_LABEL_NUM = "Num";
    const string GUI_LABEL_SHOWINFO = "ShowInfo";

    const string GUI_UITEXTURE_BACK = "Back";
    const string GUI_BTN_SCENE = "Scene";
    //场景按钮

    const string GUI_SPRITE_SCENE_BACK = "Background";

    /// <summary>
    /// Child label under each scene button that shows the stage's 1-based number.
    /// </summary>
    const string GUI_LABEL_SCENE_STEP = "Army_shanghai";

    const string GUI_OBJ_PROFECT = "Profect";


    private UnityEngine.GameObject m_cBtnPrev;
    private UnityEngine.GameObject m_cBtnNext;
    /// <summary>
    /// Filled from the SceneList children named Scene01, Scene02 and so on. The position table has
    /// ten entries per layout and the page math uses ten, so the prefab is expected to hold ten
    /// buttons.
    /// </summary>
    private UnityEngine.GameObject[] m_lstBtnScene;
    private UnityEngine.GameObject m_cBtnHelp;

    private UILabel m_cLeftNum;
    private UILabel m_cShowHint;

    private Texture[] m_lstResBack;

    private List<AbyssDat> m_lstSceneDat;

    /// <summary>
    /// Indexed as [layout, button, x/y], where layout 0 is page 0 and layout 1 is every other page;
    /// for example, button 3 on page 0 is placed at (37, -28).
    /// </summary>
    private float[,,] m_lstSceneBtnPos = new float[,,]{
        {{430,-12},{320,-19},{201,-43},{37,-28},{-74,-118},{-87,-234},{88,-184},{271,-213},{397,-148},{489,-224}},
        {{397,75},{259,21},{103,52},{-1,14},{-109,-71},{-94,-203},{73,-177},{212,-110},{384,-117},{539,-201}},
    };


    UITexture m_cBackGround;

    /// <summary>
    /// Zero-based page; page p covers data indexes p*10 to p*10+9.
    /// </summary>
    private int m_iMapIndex;        //第几张图

    /// <summary>
    /// 1-based index of the stage last clicked, set in OnScene and read by AddMapIndex.
    /// </summary>
    int m_iNowAbyssIndex;


    public GUIAbyssList(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_iID = (GUI_DEFINE.GAME_GUI_ABYSSSCENE);
    }

    public List<AbyssDat> LstSceneDat
    {
        set { this.m_lstSceneDat = value; }
        get { return this.m_lstSceneDat; }
    }

    public override void Initialize()
    {
    }

    public void AddMapIndex()
    {
        //检查是否进入下一个地图
        if (m_lstSceneDat == null)
        {
            return;
        }

        // Stays 0 when every stage is complete, the same value as when the first stage is
        // incomplete.
        int iFirstNoComleteAbyss = 0;
        for (int i = 0; i < m_lstSceneDat.Count; i++)
        {
            if (!m_lstSceneDat[i].isComplete)
            {
                iFirstNoComleteAbyss = i;
                break;
            }
        }

        // Example: if m_iNowAbyssIndex is 10 and indexes 0–8 are complete but 9 is not,
        // iFirstNoComleteAbyss is 9 and 9+1 equals 10, so the page may advance. Index 0 never
        // advances, because iFirstNoComleteAbyss+1 is at least 1.
        if (m_iNowAbyssIndex % 10 == 0 && iFirstNoComleteAbyss + 1 == m_iNowAbyssIndex && m_lstSceneDat != null)
        {
            // With 20 entries, Count/10 is 2, so the page can reach at most 2 here; Show clamps it
            // again to MAX_ABYSS_MAP-1.
            if (m_iMapIndex + 1 <= m_lstSceneDat.Count / 10)
            {
                m_iMapIndex++;
            }
        }
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject cAnchorRoot = GameObject.Find("ROOT/Anchor_Center");

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        // Both backgrounds are loaded once here, and RefreshSceneLst only swaps between them.
        m_lstResBack = new Texture[2];
        m_lstResBack[0] = Resources.Load(RES_TEXTURE_BACK_1) as Texture;
        m_lstResBack[1] = Resources.Load(RES_TEXTURE_BACK_2) as Texture;

        SetParent(cAnchorRoot.transform);

        GameObject cClose   = this.m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject cRule    = this.m_cGUIObject.transform.Find(GUI_BTN_RULE).gameObject;
        GameObject cSceneList = this.m_cGUIObject.transform.Find(GUI_OBJ_SCENE_LIST).gameObject;

        m_cBackGround       = this.m_cGUIObject.transform.Find(GUI_UITEXTURE_BACK).GetComponent<UITexture>();

        m_lstBtnScene       = new GameObject[cSceneList.transform.childCount];

        m_cBtnPrev          = this.m_cGUIObject.transform.Find(GUI_BTN_PREV).gameObject;
        m_cBtnNext          = this.m_cGUIObject.transform.Find(GUI_BTN_NEXT).gameObject;
        m_cBtnHelp          = this.m_cGUIObject.transform.Find(GUI_BTN_HELP).gameObject;

        m_cLeftNum          = this.m_cGUIObject.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cShowHint         = this.m_cGUIObject.transform.Find(GUI_LABEL_SHOWINFO).GetComponent<UILabel>();

        m_cShowHint.text    = string.Empty;

        for(int iIndex = 0; iIndex < m_lstBtnScene.Length; iIndex++)
        {
            // Pads the number to two digits, so index 0 finds Scene01 and index 9 finds Scene10.
            string strCount = iIndex < 9 ? ("0" + (iIndex + 1)) : ((iIndex + 1).ToString());
            this.m_lstBtnScene[iIndex] = cSceneList.transform.Find(GUI_BTN_SCENE + strCount).gameObject;
        }

        GUIComponentEvent ev;
        ev = cClose.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnClose);

        ev = cRule.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnInfo);

        ev = m_cBtnPrev.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnPrev);

        ev = m_cBtnNext.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnNext);

        for (int i = 0; i < m_lstBtnScene.Length; i++)
        {
            ev = m_lstBtnScene[i].AddComponent<GUIComponentEvent>();
            // The extra argument is the button's 1-based slot on the page, read back as arg[0] in
            // OnScene.
            ev.AddIntputDelegate(OnScene, i + 1);
        }

        ev = m_cBtnHelp.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnHelp);
    }

    public override void Show()
    {
        CreateGUI();

        int iAbyssIndex = 0;
        foreach (AbyssDat dat in m_lstSceneDat)
        {
            if (dat.isComplete || dat.isPerfect)
            {
                iAbyssIndex = dat.mapID;
            }
            else
            {
                break;
            }
        }

        // Clamps the page in case AddMapIndex pushed it past the last map.
        if (m_iMapIndex >= GAME_DEFINE.MAX_ABYSS_MAP-1)
        {
            m_iMapIndex = GAME_DEFINE.MAX_ABYSS_MAP-1;
        }

        // Remaining tries are ABYSS_MAX_COUNT minus ABYSS_CUR_COUNT. The hint is only written when
        // that is zero or less, and nothing here resets it on later Shows.
        m_cLeftNum.text     = "今日剩余" + (GameGlobal.ABYSS_MAX_COUNT - GameGlobal.ABYSS_CUR_COUNT) +"次";
        if ((GameGlobal.ABYSS_MAX_COUNT - GameGlobal.ABYSS_CUR_COUNT) <= 0)
        {
            m_cShowHint.text    = "今日次数已经到0, 可以去论剑峰获得更多的资源";
            
        }

        RefreshSceneLst();

        SetLocalPos(0, 0);

        base.Show();

        // Runs after base.Show so any guide starts with the panel already visible.
        CheckGuide();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Destory()
    {
        m_lstResBack = null;
        base.Destory();
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Closing the list hides it and returns to the field scene for the current fief.
            this.Hiden();
            this.m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
            Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
        }
    }

    private void OnInfo(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            this.m_cGUIMgr.GetGUIAbyssMonsterRule().Show();
        }
    }

    private void OnScene(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // With no tries left, the help popup opens with tab index 999 and the stage is not
            // entered.
            if ((GameGlobal.ABYSS_MAX_COUNT - GameGlobal.ABYSS_CUR_COUNT) <= 0)
            {
                GUIAbyssHelp cGuiHelp = m_cGUIMgr.GetGUIAbyssHelp();
                cGuiHelp.ITabIndex = 999;
                cGuiHelp.Show();
                
                return;
            }


            // Example: page 1 and slot 3 give stage 13, which reads data index 12.
            int iIndex = m_iMapIndex * 10 + (int)arg[0];
            this.m_cGUIMgr.GetGUILoading().Show();
            // The map panel gets the stage's complete and perfect flags before the enter request
            // is sent.
            m_cGUIMgr.GetGUIAbyssMap().BHasComplete = m_lstSceneDat[iIndex - 1].isComplete;
            m_cGUIMgr.GetGUIAbyssMap().BProfect = m_lstSceneDat[iIndex - 1].isPerfect;
            m_iNowAbyssIndex = iIndex;
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterEnterScene(iIndex);
        }
    }

    private void OnHelp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIHelp guiHelp = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIHelp();
            guiHelp.StrResPath = "GUIAbyssMonster/Help_Abyss_Fail";
            guiHelp.Show();
        }
    }

    private void OnNext(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Stops at the last map, MAX_ABYSS_MAP-1; RefreshSceneLst also hides Next there.
            if (m_iMapIndex >= GAME_DEFINE.MAX_ABYSS_MAP - 1)
            {
                return;
            }
            
            m_iMapIndex++;

            RefreshSceneLst();
        }
    }

    private void OnPrev(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if(m_iMapIndex <= 0)
            {
                return;
            }

            m_iMapIndex--;

            RefreshSceneLst();
        }
    }

    /// <summary>
    /// Reads data indexes up to m_iMapIndex*10+9, so LstSceneDat must have at least that many
    /// entries plus one.
    /// </summary>
    private void RefreshSceneLst()
    {
        //刷新背景
        {
            m_cBackGround.mainTexture = m_lstResBack[m_iMapIndex == 0 ? 0 : 1];
        }

        for(int i = 0; i < m_lstBtnScene.Length; i++)
        {
            int iIndex = m_iMapIndex * 10 + i;

            m_lstBtnScene[i].transform.localPosition = new Vector3(m_lstSceneBtnPos[m_iMapIndex == 0 ? 0 : 1, i, 0], m_lstSceneBtnPos[m_iMapIndex == 0 ? 0 : 1, i, 1], 0);
            UISprite cBackSprite = m_lstBtnScene[i].transform.Find(GUI_SPRITE_SCENE_BACK).GetComponent<UISprite>();
            UILabel cStepLabel = m_lstBtnScene[i].transform.Find(GUI_LABEL_SCENE_STEP).GetComponent<UILabel>();
            cStepLabel.text = (iIndex + 1).ToString();

            bool bIsOpen = false;
            // A stage is open if it is the first overall or the one before it is complete; that
            // check can reach back onto the previous page, so index 10 looks at index 9.
            if (iIndex == 0)
            {
                bIsOpen = true;
            }
            else if (m_lstSceneDat[iIndex - 1].isComplete)
            {
                bIsOpen = true;
            }
            else
            {
                bIsOpen = false;
            }
            

            int iMapID = m_lstSceneDat[iIndex].mapID;

            // Precedence is perfect, then complete, then open, then locked. Only locked stages are
            // grayed to (93, 93, 93) and have their collider disabled so they can't be clicked.
            if (m_lstSceneDat[iIndex].isPerfect)
            {
                cBackSprite.spriteName = "WanMei";
                cBackSprite.color = new Color32(255, 255, 255, 255);

                m_lstBtnScene[i].transform.collider.enabled = true;
            }
            else if (m_lstSceneDat[iIndex].isComplete)
            {
                cBackSprite.spriteName = "TongKuan";
                cBackSprite.color = new Color32(255, 255, 255, 255);

                m_lstBtnScene[i].transform.collider.enabled = true;
            }
            else if (bIsOpen)
            {
                cBackSprite.spriteName = "Psd_n";
                cBackSprite.color = new Color32(255, 255, 255, 255);

                m_lstBtnScene[i].transform.collider.enabled = true;
            }
            else
            {
                cBackSprite.spriteName = "Psd_n";
                cBackSprite.color = new Color32(93, 93, 93, 255);



                m_lstBtnScene[i].transform.collider.enabled = false;
            }

            cBackSprite.MakePixelPerfect();
        }

        // Hides Next on the last map and Prev on the first map.
        m_cBtnNext.SetActiveRecursively(!(m_iMapIndex == GAME_DEFINE.MAX_ABYSS_MAP - 1));
        m_cBtnPrev.SetActiveRecursively(!(m_iMapIndex == 0));
    }

    /// <summary>
    /// Starts the guide only when the base check passes and the guide table targets this panel's
    /// ID, which is set in the constructor.
    /// </summary>
    public override bool CheckGuide()
    {
        bool bRet = base.CheckGuide();

        if (bRet)
        {
            if (Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                //开始引导
                Singleton<GUIGuideManager>.GetInstance().StartGuide();
            }
        }

        return bRet;
    }
}
