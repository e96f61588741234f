/*
 * Shows the strong points of one city as a draggable map of buttons inside the main panel's parent
 * object. CreateGUI builds the prefab once and binds the buttons City1, City2 and so on.
 * CreatePoint labels them with names from the level map table. Refresh decides which buttons are
 * visible, greyed or clickable from the country and m_iPoint. A click checks bag space and the
 * revenge countdown in GUIMMTMain, then opens the own-country or other-country deploy panel and
 * requests the army list.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class GUIStrongPointList : GUIBase
{
    const string RES_MAIN = "GUIMMT/SPList";

    const string GUI_CITY = "City";
    const string GUI_BACK = "Back";
    const string GUI_ROOT = "ROOT";
    const string GUI_BACKGROUND = "Background";

    const string GUI_LABEL_CITY_NUM = "Label";

    /// <summary>
    /// One-based index of the last clicked strong point, stored before the deploy panel opens.
    /// </summary>
    public int m_iSelectSPIndex;

    UnityEngine.GameObject m_cback;
    UnityEngine.GameObject m_cParent;

    UIRoot m_cRoot;

    int m_iCurShowCountryID;
    int m_iCurShowCityIndex;

    /// <summary>
    /// Keys are zero-based button positions, which CreatePoint and Refresh index directly. The
    /// click argument for the same button is its key plus one.
    /// </summary>
    Dictionary<int, GameObject> m_mapCountryBtns = new Dictionary<int, GameObject>();
    /// <summary>
    /// Own-country progress that Refresh reads and that is passed on to the deploy panel.
    /// </summary>
    int m_iPoint;

    public GUIStrongPointList(GUIManager guiMgr,GameObject parent) :
            base(guiMgr)
    {
        m_cParent = parent;
        m_iID = GUI_DEFINE.GUI_PVE_MMT_SP;
    }

    public int ICurShowCountryID
    {
        get { return m_iCurShowCountryID; }
        set { m_iCurShowCountryID = value; }
    }

    public int ICurShowCityIndex
    {
        get { return m_iCurShowCityIndex; }
        set { m_iCurShowCityIndex = value; }
    }

    public int IPoint
    {
        get { return m_iPoint; }
        set { m_iPoint = value; }
    }

    public override void Initialize()
    {

    }

    /// <summary>
    /// CreateGUI must run before CreatePoint, which must run before Refresh. Labels depend on the
    /// bound buttons, and Refresh then sets their state.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        CreatePoint();
        Refresh();
        
        SetLocalPos(0.0f, 0.0f);
        CheckGuide();
        base.Show();
    }

    /// <summary>
    /// Puts the dragged map back at the origin, then moves the view 100000 units off screen on each
    /// axis. Unlike the main panel, it does not return early when already hidden.
    /// </summary>
    public override void Hiden()
    {
        if (null != m_cGUIObject)
        {
            m_cGUIObject.transform.localPosition = Vector3.zero;
        }
        SetLocalPos(Vector3.one * 100000.0f);
        base.Hiden();
    }

    /// <summary>
    /// Builds once per instance. The number of buttons bound comes from GetPassOnMap for the
    /// player's own country ID. Each needs a child named City plus its one-based number, with a
    /// Label child; otherwise Find returns null and the gameObject access throws.
    /// </summary>
    public void CreateGUI()
    {
        if (null != m_cGUIObject)
        {
            return;
        }

        


        m_cRoot = GameObject.Find(GUI_ROOT).GetComponent<UIRoot>();
        GameObject pObj = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(pObj) as GameObject;

        SetParent(m_cParent.transform);

        m_cback = m_cGUIObject.transform.Find(GUI_BACK).gameObject;
        UITexture spriteBack = m_cback.GetComponent<UITexture>();

        {
            GUIComponentEvent com;
            //创建地图
            List<GameLevelMapTable> lst = Game.Base.Singleton<GameLevelMapTableManager>.GetInstance().GetPassOnMap(Role.ROLE.GetBaseProperty().CountryID);
            for (int i = 0; i < lst.Count; i++)
            {
                GameObject obj = m_cGUIObject.transform.Find(GUI_CITY + (i + 1)).gameObject;
                UILabel uiLabel = obj.transform.Find(GUI_LABEL_CITY_NUM).GetComponent<UILabel>();

                com = obj.AddComponent<GUIComponentEvent>();
                com.AddIntputDelegate(OnCountry, i + 1);

                m_mapCountryBtns.Add(i, obj);
            }            
            
        }
        {
            GUIComponentEvent com = m_cback.AddComponent<GUIComponentEvent>();
            com.AddIntputDelegate(OnDrag);
        }
	}


    void OnDrag(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG == info.m_eType)
        {
            float w = m_cback.transform.localScale.x;
            float h = m_cback.transform.localScale.y;

            float tw = 779;
            float th = 387;

            // Bounds against the fixed 779 by 387 size. A background scale of 1200 by 600 gives
            // maxWidth -210.5 and minWidth 210.5, so x stays within -210.5..210.5. It also gives
            // maxHeight -141.5 and minHeight 71.5, so y stays within -141.5..71.5. If a side is
            // not larger than the fixed size, x is pinned to 0 or y to -35.
            float maxWidth = (tw <= w) ? (tw - w) / 2.0f : 0.0f;
            float minWidth = (tw <= w) ? (tw - w) / -2.0f : 0.0f;

            float maxHeight = (th <= h) ? (h - th) / -2.0f - 35.0f : -35;
            float minHeight = (th <= h) ? (h - th) / 2.0f - 35.0f : -35;

                Vector3 result = m_cGUIObject.transform.localPosition;
                float tempx = result.x + info.m_vecDelta.x;
                float tempy = result.y + info.m_vecDelta.y;

                // minWidth acts as the upper bound and maxWidth as the lower one; the height pair
                // works the same way.
                if (tempx >= minWidth)
                {
                    tempx = minWidth;
                }

                if (tempx <= maxWidth)
                {
                    tempx = maxWidth;
                }

                if (tempy >= minHeight)
                {
                    tempy = minHeight;
                }

                if (tempy <= maxHeight)
                {
                    tempy = maxHeight;
                }

                result.x = tempx;
                result.y = tempy;

                m_cGUIObject.transform.localPosition = result;
        }
    }

    /// <summary>
    /// The map ID comes from m_iCurShowCountryID and m_iCurShowCityIndex. The resulting list must
    /// not have more entries than there are bound buttons, since each index is looked up directly
    /// in m_mapCountryBtns.
    /// </summary>
    public void CreatePoint()
    {
        int iCountryId = (ICurShowCountryID == 0) ? Role.ROLE.GetBaseProperty().CountryID : ICurShowCountryID;
        
        int MapId = Game.Base.Singleton<GameLevelTableManager>.GetInstance().GetMapID(m_iCurShowCountryID, m_iCurShowCityIndex);

        List<GameLevelMapTable> lst = Game.Base.Singleton<GameLevelMapTableManager>.GetInstance().GetPassOnMap(MapId);
        
        for (int i = 0; i < lst.Count; i++)
        {
            string nameString = lst[i].Name;
            UILabel uiLabel = m_mapCountryBtns[i].transform.Find(GUI_LABEL_CITY_NUM).GetComponent<UILabel>();
            uiLabel.text = nameString;
        }
        
    }

    /// <summary>
    /// The checks run in order, and each shows a message and returns. First comes a full bag, where
    /// the item count is at or above MaxCapacity; then an active revenge countdown in GUIMMTMain.
    /// </summary>
    void OnCountry(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            //检查是否已满背包
            if (Role.ROLE.GetItemProperty().GetAllItem().Count >= Role.ROLE.GetItemProperty().MaxCapacity)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("背包已满，请整理背包后，再打怪!!");
                return;
            }
            if (m_cGUIMgr.GetGUIMMTMain().m_iInvadeTime>0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("请等待倒计时结束后，再次发起战斗");
                return;
            }
           
            int iId = (int)arg[0];
            m_iSelectSPIndex = iId;


            // The own country goes to the regular deploy panel with country, city and point. Other
            // countries use the other-country deploy panel, which takes its city index from the
            // main panel's CGUISPList.
            if (ICurShowCountryID == Role.ROLE.GetBaseProperty().CountryID)
            {
                m_cGUIMgr.GetGUIMMTMain().m_iShowMonster = 1;
                GUIMMTBattleDeploy deployGUI = GameManager.GetInstance().GetGUIMgr().GetGUIMMTBattleDeploy();
                deployGUI.IShowCountryID = ICurShowCountryID;
                deployGUI.ICity = ICurShowCityIndex;
                deployGUI.IPoint = m_iPoint;
                deployGUI.Show();
                SendAgent.GetInstance().ReqGetArmyList();
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            }
            else
            {
                m_cGUIMgr.GetGUIMMTMain().m_iShowMonster = 1;
                GUIMMTOtherCountryBattleDeploy deployGUI = GameManager.GetInstance().GetGUIMgr().GetGUIMMTOtherCountryBattleDeploy();
                deployGUI.ICountryID = ICurShowCountryID;
                deployGUI.ICityIndex = m_cGUIMgr.GetGUIMMTMain().CGUISPList.ICurShowCityIndex;
                deployGUI.Show();
                SendAgent.GetInstance().ReqGetArmyList();
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            }

            
        }
    }


    /// <summary>
    /// For other countries, every button is shown, disabled, and greyed by replacing its sprite
    /// name with its first character plus _grey. The last button is then reset to the first
    /// character alone and enabled, so only it can be clicked. For example, sprite a1 becomes
    /// a_grey, or a for the last button.
    /// </summary>
    public override void Refresh()
    {
        //非本国
        if (m_iCurShowCountryID != Role.ROLE.GetBaseProperty().CountryID)
        {
            for(int i = 0; i < m_mapCountryBtns.Count; i++)
            {
                m_mapCountryBtns[i].SetActiveRecursively(true);
                string tempString = m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName;
                m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName = tempString[0] + "_grey";
                m_mapCountryBtns[i].collider.enabled = false;
            }
            string stempString = m_mapCountryBtns[m_mapCountryBtns.Count-1].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName;
            m_mapCountryBtns[m_mapCountryBtns.Count-1].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName = stempString[0].ToString();
            m_mapCountryBtns[m_mapCountryBtns.Count-1].collider.enabled = true;
            return;
        }

        //本国
        if (m_iPoint >= 0)
        {
            Debug.Log("本国据点。。。");
            for (int i = 0; i < m_mapCountryBtns.Count; i++)
            {
                if (m_iPoint - 1 > i)
                {
                    m_mapCountryBtns[i].SetActiveRecursively(true);
                    string tempString = m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName;
                    m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName = tempString[0] + "_grey";
                    m_mapCountryBtns[i].collider.enabled = false;
                }
                else if (m_iPoint - 1 == i)
                {
                    m_mapCountryBtns[i].SetActiveRecursively(true);
                    string tempString = m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName;
                    m_mapCountryBtns[i].transform.Find(GUI_BACKGROUND).GetComponent<UISprite>().spriteName = tempString[0].ToString();
                    m_mapCountryBtns[i].collider.enabled = true;
                }
                else
                {
                    m_mapCountryBtns[i].SetActiveRecursively(false);
                }
            }
        }
        base.Update();
    }

    public override bool CheckGuide()
    {
        bool bGuide = base.CheckGuide();
        if (bGuide)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }

        return bGuide;
    }

    public override void Destory()
    {
        base.Destory();
    }

}
