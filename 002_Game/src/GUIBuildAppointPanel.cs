/*
 * Drives a panel where the player assigns up to three heroes to either construct a new building on
 * a field or upgrade an existing one, then sends that request. A caller first sets the context
 * with SetBuild or SetBuildUpgrade and shows the panel. Hero slots live in a three-entry ID array
 * where 0 means empty, and every refresh recomputes the build time from those IDs. Picking an
 * empty slot hides this panel and opens a separate hero picker, which later calls AppointHero to
 * fill the remembered slot. Hiding only moves the panel off-screen, so the instance and its slot
 * state survive until Destory.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;


public class GUIBuildAppointPanel : GUIBase
{


    #region RES GUI PATH
    //资源路径
    private const string RES_MAIN = "GUIBuildAppointHero/AppointHeroBuild";
    private const string RES_HERO_BTN = "GUIBuildAppointHero/HeroBuildButton";

    //图片路径
    private const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";
    private const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";
    private const string GUI_ATLAS_HERO_MALE = "Atlas/Hero/Hero_Man_icon";
    private const string GUI_ATLAS_HERO_FEMALE = "Atlas/Hero/Hero_Woman_icon";

    //组件名字
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_BTN_OK = "All_Button/Yes";
    private const string GUI_BTN_QUANBU = "All_Button/QuanBu";
    private const string GUI_LABEL_TIME = "Dats/Time";
    private const string GUI_HERO_BTN_PARENT = "Dats/HerosParent";
    private const string GUI_LABEL_TITLE = "Dats/Title";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_SPRITE_ICON = "Icon";
    private const string GUI_LABEL_LEVEL = "Level";

    #endregion


    #region GUI OBJ
    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";

    /// <summary>
    /// Mode switch read by OnOkBtn: build mode sends a create request and bumps the local building
    /// count, while upgrade mode sends an upgrade request for m_iBuildID.
    /// </summary>
    private const int APPOINT_TYPE_BUILD = 0;
    private const int APPOINT_TYPE_UPGRADE = 1;

    /// <summary>
    /// Found in Initialize and used as the parent in CreateGUI, so Initialize has to run before the
    /// first Show.
    /// </summary>
    private GameObject m_cAnchor = null;

    //按钮
    private GameObject[] m_lstHerosBtn = new GameObject[3];				//人物按钮
    private GameObject[] m_arrHerosIcon = new GameObject[3];
    private GameObject m_cClose = null;									//关闭按钮
    private GameObject m_cOk = null;									    //OK
    private GameObject m_cQuanBu = null;	                                //全部

    //文字
    private UILabel m_cLabelTime = null;	                    //建筑所需时间

    //组件
    private GameObject m_cHeroBtnParent = null;				//将领按钮父节点

    //文字
    private UILabel m_cLabelTitle = null;					//标题


    //prefab
    private GameObject m_cResHeroBtn = null;					//将领按钮预设
    #endregion

    //排列位置
    private Vector3 m_vectorNextPos = Vector3.zero;			//下一个位置
    /// <summary>
    /// Horizontal spacing for the three hero buttons, which are placed at x = 0, 110 and 220 under
    /// the parent node.
    /// </summary>
    private Vector3 m_vectorDis = new Vector3(110f, 0, 0);	//间距


    /// <summary>
    /// Remembered by OnHeroBtn so that AppointHero, called after the picker closes, knows which
    /// slot to fill.
    /// </summary>
    private int m_iCurrentSelectHeroBtnIndex = 0;				//当前选择的将领按钮序号
    /// <summary>
    /// Slot values are hero IDs, with 0 as the empty marker, and the loops in this class walk
    /// indices 0 to 2.
    /// </summary>
    private long[] m_lstHerosID = new long[3];				//将领ID 最多3个

    /// <summary>
    /// The three fields below form the build context set by SetBuild, and OnOkBtn sends them with
    /// the create request.
    /// </summary>
    private long m_iFiledID = 0;				//标记地块ID
    private int m_iBuildIndex = 0;				//标记建筑序号
    private int m_iTableID = 0;					//标记建筑ID

    /// <summary>
    /// Only set and used in upgrade mode, where it names the building being upgraded on m_iFiledID.
    /// </summary>
    private long m_iBuildID = 0;				//标记建筑ID
    
    private int m_iAppointType = 0;

    public GUIBuildAppointPanel(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_CREATE_BUILDING_APPOINT;
    }

    public long[] LstHerosID
    {
        get { return m_lstHerosID; }
        set { m_lstHerosID = value; }
    }

    public override void Initialize()
    {
        m_cAnchor = GameObject.Find(GUI_MAIN_PATH);
    }

    /// <summary>
    /// Runs its body once per instance, since a live m_cGUIObject makes it return at once. Destory
    /// clears that object, so the next Show builds it again.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject prefeb = Resources.Load(RES_MAIN) as GameObject;
        m_cResHeroBtn = Resources.Load(RES_HERO_BTN) as GameObject;


        m_cGUIObject = Object.Instantiate(prefeb) as GameObject;
        m_cGUIObject.name = "GUIBuildAppointPanel" + m_iID;

        SetParent(m_cAnchor.transform);
        SetLocalPos(0, 0);
        SetLocalPos(-50);

        //获取组件
        m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
        m_cOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        m_cQuanBu = m_cGUIObject.transform.Find(GUI_BTN_QUANBU).gameObject;
        m_cHeroBtnParent = m_cGUIObject.transform.Find(GUI_HERO_BTN_PARENT).gameObject;
        m_cLabelTitle = m_cGUIObject.transform.Find(GUI_LABEL_TITLE).GetComponent<UILabel>();

        //创建英雄按钮
        if (m_cResHeroBtn != null)
        {
            m_vectorNextPos = Vector3.zero;
            // Each button gets its slot index as the delegate argument, which OnHeroBtn reads back
            // as obj[0].
            for (int i = 0; i < 3; ++i)
            {
                GameObject pObj = Object.Instantiate(m_cResHeroBtn) as GameObject;
                GameObject pIcon = pObj.transform.Find(GUI_SPRITE_ICON).gameObject;
                pObj.name = "HeroButton" + i;

                // Starts with the icon hidden so an empty slot shows no portrait until
                // SetHeroButton fills it.
                pIcon.gameObject.SetActiveRecursively(false);

                pObj.transform.parent = m_cHeroBtnParent.transform;
                pObj.transform.localScale = Vector3.one;
                pObj.transform.localPosition = m_vectorNextPos;
                m_vectorNextPos += m_vectorDis;

                GUIComponentEvent pCompEvent = pObj.AddComponent<GUIComponentEvent>();
                pCompEvent.AddIntputDelegate(this.OnHeroBtn, i);

                m_lstHerosBtn[i] = pObj;
                m_arrHerosIcon[i] = pIcon;
            }
        }
        GUIComponentEvent comp = m_cClose.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(this.OnCloseBtn);

        comp = m_cOk.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(this.OnOkBtn);


        comp = m_cQuanBu.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(this.OnAddAll);
    }

    public void ClearHeroIDs()
    {
        for (int i = 0; i < 3; ++i)
        {
            m_lstHerosID[i] = 0;
        }
    }

    /// <summary>
    /// Redraws every slot from the ID array and writes back each found hero's Id. It then
    /// recomputes the time label from the table ID, all three IDs (zeros included) and the field's
    /// manager hero. It reads labels made in CreateGUI, so the panel must have been shown once
    /// before it is called.
    /// </summary>
    private void RefreshGUI()
    {
        //设置名称
        m_cLabelTitle.text = Game.Base.Singleton<BuildTableManager>.GetInstance().GetBuild(m_iTableID).Name;


        for (int i = 0; i < 3; ++i)
        {
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lstHerosID[i]);
            if (hero != null)
            {
                //更新ID
                m_lstHerosID[i] = hero.Id;
            }

            SetHeroButton(i, hero);
        }

        long managerHeroID = Role.ROLE.GetFieldProperty().GetField(m_iFiledID).ManagerHeroID;

        //建筑时间
        long createBuildTime = (long)GameLogicManager.CalCulateBuildingTime(m_iTableID, m_lstHerosID, managerHeroID);

        // The computed time is multiplied by 1000 before formatting, so a result of 90 reaches the
        // formatter as 90000.
        m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(createBuildTime * 1000);

        CheckGuide();
    }


    public override void Refresh()
    {
        base.Refresh();
    }


    /// <summary>
    /// Resets all slots and asks the hero property for the highest-Intelligence hero it allows to
    /// be appointed, passing the now all-zero ID array. That hero goes into slot 0, and RefreshGUI
    /// then redraws all three slots and the time. It returns true on every path.
    /// </summary>
    public bool RefreshHighestIntelligenceHero()
    {
        //设置名称
        m_cLabelTitle.text = Game.Base.Singleton<BuildTableManager>.GetInstance().GetBuild(m_iTableID).Name;

        ClearHeroIDs();
        Hero hero = Role.ROLE.GetHeroProperty().GetCanAppointHighestIntelligenceHero(m_lstHerosID);
        if (hero != null)
        {
            m_lstHerosID[0] = hero.Id;
            SetHeroButton(0, hero);
        }
        long managerHeroID = Role.ROLE.GetFieldProperty().GetField(m_iFiledID).ManagerHeroID;

        //建筑时间
        long createBuildTime = (long)GameLogicManager.CalCulateBuildingTime(m_iTableID, m_lstHerosID, managerHeroID);

        m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(createBuildTime * 1000);

        RefreshGUI();
        return true;
    }

    /// <summary>
    /// The "all" button fills the slots automatically. It sorts heroes best-first with
    /// OnCompareHero and takes the first ones that are neither armying nor already appointed, up to
    /// three. It then brings the panel back on-screen and refreshes.
    /// </summary>
    private void OnAddAll(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

            List<Hero> lstHeros = Role.ROLE.GetHeroProperty().GetHeros();
            // Sorts the list returned by GetHeros in place with the comparer below.
            lstHeros.Sort(this.OnCompareHero);

            ClearHeroIDs();
            int index = 0;
            for (int i = 0; i < lstHeros.Count; ++i)
            {
                Hero hero = lstHeros[i];
                if (hero.IsArmying == false && hero.IsAppoint == false)
                {
                    SetHeroButton(index, hero);
                    m_lstHerosID[index] = hero.Id;
                    ++index;
                }

                // Stops once three heroes are placed (index 0, 1 and 2). With fewer free heroes,
                // the remaining slots stay empty.
                if (index > 2)
                {
                    break;
                }
            }


            SetLocalPos(0f, 0f);
            RefreshGUI();
        }
    }

    /// <summary>
    /// Comparison for List.Sort. It returns 0 for two heroes with equal Intelligence and equal
    /// TableID.
    /// </summary>
    private int OnCompareHero(Hero hero1, Hero hero2)
    {
        int result = 0;
        // Sorts descending by Intelligence: 80 against 65 gives -1, so the 80 hero comes first.
        // For equal Intelligence, 70 and 70 with TableID 101 against 105 also gives -1, so the
        // lower TableID leads.
        if (hero1.Intelligence > hero2.Intelligence)
        {
            result = -1;

        }
        else if (hero1.Intelligence < hero2.Intelligence)
        {
            result = 1;
        }
        else
        {
            if (hero1.TableID < hero2.TableID)
            {
                result = -1;
            }
            else if (hero1.TableID > hero2.TableID)
            {
                result = 1;
            }
        }
        return result;
    }

    //关闭
    private void OnCloseBtn(GUI_INPUT_INFO info, object[] arg)
    {

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// Compares the table's wood, iron, food and money costs with the player's stock in that order
    /// and returns the first shortfall as 1, 2, 3 or 4, or 0 when all suffice. If both wood and
    /// iron are short, only 1 is returned.
    /// </summary>
    public int CheckBuildingCreate(int buildID)
    {
        //检查资源数量是否足够
        BuildTable buildTable = Game.Base.Singleton<BuildTableManager>.GetInstance().GetBuild(buildID);
        BaseProperty baseProp = Role.ROLE.GetBaseProperty();


        int wood = buildTable.DecWoodNum;
        int iron = buildTable.DecIronNum;
        int food = buildTable.DecFoodNum;
        int money = buildTable.DecMoneyNum;


        if (baseProp.WoodNum < wood)
        {
            return 1;
        }

        if (baseProp.IronNum < iron)
        {
            return 2;
        }

        if (baseProp.FoodNum < food)
        {
            return 3;
        }

        if (baseProp.MoneyNum < money)
        {
            return 4;
        }
        return 0;
    }

    //确定
    private void OnOkBtn(GUI_INPUT_INFO info, object[] arg)
    {

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // An empty selection shows error message 1017 and stops before any resource check or
            // request.
            if (TrimListHeroID().Length <= 0)
            {
                ErrorMessageTable errorMsg =
                    Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1017);
                string hintText = errorMsg.MessageText;
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(hintText);
                return;
            }

            // In upgrade mode m_iTableID holds the next level's table ID, set by SetBuildUpgrade,
            // so the costs checked are those of the upgraded building.
            int checkRet = CheckBuildingCreate(m_iTableID);
            if (checkRet != 0)
            {
                string hint = string.Empty;
                // Maps each CheckBuildingCreate code to a hint naming the missing resource and the
                // building type that produces it, with a fallback for any other code.
                switch (checkRet)
                {
                    case 1:
                        hint = "[c88383]木材[-]不足，升级或建造【[c88383]林场[-]】可以提高[c88383]木材[-]收入数量! ";
                        break;
                    case 2:
                        hint = "[c88383]铁矿[-]不足，升级或建造【[c88383]矿场[-]】可以提高[c88383]铁矿[-]收入数量! ";
                        break;
                    case 3:
                        hint = "[c88383]粮食[-]不足，升级或建造【[c88383]农田[-]】可以提高[c88383]粮食[-]收入数量!";
                        break;
                    case 4:
                        hint = "[c88383]铜钱[-]不足，升级或建造【[c88383]钱庄[-]】可以提高[c88383]铜钱[-]收入数量!";
                        break;
                    default:
                        hint = "未知错误";
                        break;
                }

                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(hint);
                return;
            }

            if (m_iAppointType == APPOINT_TYPE_BUILD)
            {
                this.m_cGUIMgr.GetGUILoading().Show();

                //任命将领
                Game.Base.Singleton<SendAgent>.GetInstance().ReqCreateBuild(m_iFiledID, m_iBuildIndex, m_iTableID, TrimListHeroID());

                //更新已建造数量
                BaseProperty baseProp = Role.ROLE.GetBaseProperty();
                RoleLevelExTable levelTable = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(baseProp.Level);
                // The count is bumped locally right after the request is sent, for five known
                // table IDs only. Each ID maps to a slot in M_ArrBulidNum and a per-level cap, and
                // any other table ID leaves slot at -1 so nothing changes.
                int maxNum = 1;
                int slot = -1;
                switch (m_iTableID)
                {
                    case 30000:
                        maxNum = levelTable.TreeFarmNum;
                        slot = 0;
                        break;
                    case 30100:
                        maxNum = levelTable.MaxMineNum;
                        slot = 1;
                        break;
                    case 30200:
                        maxNum = levelTable.MaxFarmNum;
                        slot = 2;
                        break;
                    case 30300:
                        maxNum = levelTable.MaxRoomNum;
                        slot = 3;
                        break;
                    case 30500:
                        maxNum = levelTable.MaxBarracksNum;
                        slot = 4;
                        break;
                }

                if (slot >= 0)
                {
                    int curNum = baseProp.M_ArrBulidNum[slot];
                    // The count grows only while below the cap, or always when the cap is 0. With
                    // a cap of 3, a count of 2 becomes 3, but a count of 3 stays 3.
                    if (maxNum > curNum || maxNum == 0)
                    {
                        baseProp.M_ArrBulidNum[slot]++;
                    }
                }
            }
            else if (m_iAppointType == APPOINT_TYPE_UPGRADE)
            {//任命建筑物升级城员
                Game.Base.Singleton<SendAgent>.GetInstance().ReqUpLevelBuild(m_iFiledID, m_iBuildID, TrimListHeroID());
                this.m_cGUIMgr.GetGUILoading().Show();
            }

            // Runs after a request in either mode; the error paths above return earlier and leave
            // the panel open.
            Hiden();
        }
    }

    /// <summary>
    /// Two passes: the first counts non-zero IDs to size the result, and the second copies them in
    /// slot order. For example, {0, 12, 0} gives {12}, and an all-zero array gives an empty array.
    /// </summary>
    private long[] TrimListHeroID()
    {

        //获得有个数
        int count = 0;
        foreach (long id in m_lstHerosID)
        {
            if (id != 0)
            {
                ++count;
            }
        }

        long[] newLstHerosID = new long[count];

        int index = 0;
        foreach (long id in m_lstHerosID)
        {
            if (id != 0)
            {
                newLstHerosID[index] = id;
                ++index;
            }
        }

        return newLstHerosID;
    }

    /// <summary>
    /// An empty slot opens the hero picker. A filled slot is cleared instead, deselecting that
    /// hero.
    /// </summary>
    private void OnHeroBtn(GUI_INPUT_INFO info, object[] obj)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int index = (int)obj[0];
            m_iCurrentSelectHeroBtnIndex = index;
            if (m_lstHerosID[index] == 0)
            {//进入添加界面
                GUIAppointHeroCreateBuilding pAppointPanle = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAppointHeroCreateBuilding();
                // The picker's filter list is rebuilt from all three slot values, zeros included,
                // so heroes already placed here can be excluded there.
                pAppointPanle.LstFilterHeroIDs.Clear();
                foreach (long heroId in LstHerosID)
                {
                    pAppointPanle.LstFilterHeroIDs.Add(heroId);
                }

                pAppointPanle.Show();
                pAppointPanle.Refresh();
                //设置不显示本界面
                Hiden();
            }
            else
            {//撤销选择将领
                m_lstHerosID[index] = 0;

                // With at least one hero left, a full refresh recomputes the time. With none, only
                // the cleared slot is reset and the label is set to zero time directly, without
                // calling the time calculation.
                bool canCalc = false;
                for (int i = 0; i < m_lstHerosID.Length; ++i)
                {
                    if (m_lstHerosID[i] != 0)
                    {
                        canCalc = true;
                        break;
                    }
                }

                if (canCalc)
                {
                    RefreshGUI();
                }
                else
                {
                    SetHeroButton(index, null);
                    m_cLabelTime.text = "00:00:00";
                }
            }

        }
    }

    /// <summary>
    /// A null hero hides the slot's icon and blanks its name and level. Otherwise it fills icon,
    /// level and a quality-coloured name, and heroes with player quality are drawn with the player
    /// icon set.
    /// </summary>
    private void SetHeroButton(int index, Hero hero)
    {
        GameObject pObj = m_lstHerosBtn[index];
        UILabel pName = pObj.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel pLevel = pObj.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UISprite pIcon = pObj.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();

        if (hero != null)
        {
            bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;

            Game.Utili.GameGUIUtility.GUISetHeroIconBig(pIcon, hero.Icon, isPlayer);
            pLevel.text = hero.Level.ToString();
            pName.text = hero.GetHeroQualityColor() + hero.Name;
            pName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
            m_arrHerosIcon[index].SetActiveRecursively(true);
        }
        else
        {
            m_arrHerosIcon[index].SetActiveRecursively(false);
            pName.text = string.Empty;
            pLevel.text = string.Empty;
        }
    }

    //添加一个将领，并且退回
    public void AppointHero(long heroID)
    {

        Hero pHero = Role.ROLE.GetHeroProperty().GetHero(heroID);
        SetHeroButton(m_iCurrentSelectHeroBtnIndex, pHero);
        m_lstHerosID[m_iCurrentSelectHeroBtnIndex] = heroID;
        SetLocalPos(0f, 0f);
        RefreshGUI();
    }

    /// <summary>
    /// Setting the object to null lets a later Show run CreateGUI again from scratch.
    /// </summary>
    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            GameObject.Destroy(m_cGUIObject);
        }
        m_cGUIObject = null;
    }

    //任命
    public void SetBuild(long fileldID, int buildIndex, int itemID)
    {
        m_iAppointType = APPOINT_TYPE_BUILD;

        ClearHeroIDs();
        m_iFiledID = fileldID;
        m_iBuildIndex = buildIndex;
        m_iTableID = itemID;
    }

    /// <summary>
    /// Derives the table ID from the existing building's table entry NextID, so the title, costs
    /// and time all refer to the next level. It ends with RefreshGUI, so the GUI must already
    /// exist.
    /// </summary>
    public void SetBuildUpgrade(long fieldID, long buildingID)
    {
        m_iAppointType = APPOINT_TYPE_UPGRADE;

        ClearHeroIDs();
        m_iFiledID = fieldID;
        m_iBuildID = buildingID;

        int itemID = Role.ROLE.GetFieldProperty().GetField(m_iFiledID).GetBuilding(m_iBuildID).ItemID;
        BuildTable table = Game.Base.Singleton<BuildTableManager>.GetInstance().GetBuild(itemID);
        m_iTableID = table.NextID;

        RefreshGUI();
    }

    /// <summary>
    /// Starts the guide only when the base check passes and the current guide step targets this
    /// panel's ID.
    /// </summary>
    public override bool CheckGuide()
    {
        bool ret = base.CheckGuide();
        if (ret)
        {
            if (Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
            }
        }

        return ret;
    }

    public override void Show()
    {
        // On later calls this is a no-op, and the panel is just moved back to the origin.
        CreateGUI();

        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Resume()
    {
        SetLocalPos(0f, 0f);
        base.Resume();
    }

    public override void Hiden()
    {
        // Hides by moving the panel 10000 units away on every axis instead of destroying it, which
        // keeps the slot IDs and build context for when it is shown again.
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }
}
