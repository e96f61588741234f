/*
 * Drives the hero training panel: it lists the player's heroes by quality, shows one hero's level,
 * experience and training state, and sends training requests to the server. Show builds the panel
 * object once, rebuilds the hero rows on every call, and fills the training limit and costs from
 * the table row for the player's level. Clicking a row requests that hero's training info.
 * ShowHero records a hero's id, training type, remaining time and training count, then rebinds the
 * training buttons to that hero. Update counts the remaining time down against the game clock and
 * requests fresh info once when it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class GUITrainHero : GUIBase {

    const string GUI_ROOT = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIHero/HeroTrain";
    const string RES_HERO = "GUIHero/HeroTrainUnit";

    const string GUI_CLOSE_BTN = "Buttons/Close";
    const string GUI_HERO_PARENT = "HeroParent";

    const string GUI_TRAIN_BASE_BTN = "Buttons/TrainBtn";
    const string GUI_TRAIN_BASE_STOP_BTN = "Buttons/TrainStopBtn";
    const string GUI_TRAIN_PRO_BTN = "Buttons/TrainProBtn";
    const string GUI_TRAIN_PRO_STOP_BTN = "Buttons/TrainProStopBtn";
    const string GUI_TUFEI_BTN = "Buttons/TuFeiBtn";
    const string GUI_TUFEI_SPEED_UP_BTN = "Buttons/TufeiSpeedupBtn";

    const string GUI_TRAIN_LEFT_TIME_LABEL = "Dats/TrainLeftTime";
    const string GUI_TRAIN_PRO_LEFT_TIME_LABEL = "Display/TrainProLeftTime";
    const string GUI_TUFEI_CD_LABEL = "Dats/TuFeiCD";

    const string GUI_HERO_INFO_ICON = "Dats/Tou/HeroIcon";
    const string GUI_HERO_INFO_NAME_LABEL = "Dats/HeroName";
    const string GUI_HERO_INFO_LEVEL_LABEL = "Dats/HeroLevel";
    const string GUI_HERO_INFO_EXP = "Dats/Exp";
    const string GUI_HERO_INFO_TRAIN_NUM = "Display/HeroNum";
    const string GUI_HERO_INFO_TRAIN_MAX_NUM = "Display/HeroMaxNum";

    const string GUI_TUFEI_NEED_YUANBAO_LABEL = "Display/GameObject/ResYuanbao";
    const string GUI_TRAIN_NEED_RES_FOOD_LABEL = "Dats/GameObject/ResFood";
    const string GUI_TRAIN_NEED_RES_WOOD_LABEL = "Dats/GameObject/ResWood";
    const string GUI_TRAIN_NEED_RES_IRON_LABEL = "Dats/GameObject/ResIron";
    const string GUI_TRAIN_NEED_RES_MONEY_LABEL = "Dats/GameObject/ResMoney";
    const string GUI_TRAIN_NEED_YUANBAO_LABEL = "Display/GameObject/ResYuanbao";

    const string GUI_HERO_INFO_TIP = "Display/Hero_Tip";

    const string GUI_HERO_UNITY_ICON = "HeroIcon";
    const string GUI_HERO_UNITY_NAME_LABEL = "HeroName";
    const string GUI_HERO_UNITY_SELECT_UI = "Select";

    GameObject m_cResHero = null;
    GameObject m_cCloseBtn = null;
    GameObject m_cHeroParent = null;

    GameObject m_cTrainBaseBtn = null;
    GameObject m_cTrainBaseStopBtn = null;
    GameObject m_cTrainProBtn = null;
    GameObject m_cTrainProStopBtn = null;
    UILabel m_cTrainLeftTimeLab = null;
    UILabel m_cTrainProLeftTimeLab = null;
    UISprite m_cHeroInfoIcon = null;
    UILabel m_cHeroInfoName = null;
    UILabel m_cHeroInfoLevel = null;
    UISlider m_cHeroInfoExp = null;
    UILabel m_cHeroInfoTrainNum = null;
    UILabel m_cHeroInfoTrainMaxNum = null;
    UILabel m_cTufeiNeedYUANBAOLabel = null;
    UILabel m_cTrainNeedFoodLabel = null;
    UILabel m_cTrainNeedWoodLabel = null;
    UILabel m_cTrainNeedIronLabel = null;
    UILabel m_cTrainNeedMoneyLabel = null;
    UILabel m_cTrainProNeedYuanBaoLabel = null;
    UILabel m_cHeroInfoTip = null;

    /// <summary>
    /// State of the hero last passed to ShowHero; Update and the button handlers read it.
    /// </summary>
    long m_lHeroID = 0;
    /// <summary>
    /// 0 shows both start buttons; 1 shows the base stop button and makes Update drive the base
    /// countdown; 2 does the same for the pro stop button and pro countdown.
    /// </summary>
    int m_iTrainType = 0;
    /// <summary>
    /// Remaining time in milliseconds as of m_fLeftStartTime; Update subtracts the elapsed seconds
    /// times 1000.
    /// </summary>
    int m_iTrainLeftTime = 0;
    float m_fLeftStartTime = 0.0f;
    /// <summary>
    /// Lets each countdown send only one refresh request; ShowHero resets it.
    /// </summary>
    bool m_bSendTime = false;
    int m_iTrainNum = 0;
    int m_iTrainMaxNum = 0;

    /// <summary>
    /// Parallel to m_lstHero: the id at i belongs to the row object at i.
    /// </summary>
    List<long> m_lstHeroID = new List<long>();
    List<GameObject> m_lstHero = new List<GameObject>();

	public GUITrainHero(GUIManager guiMrg) : base(guiMrg) 
	{
        m_eLayer = GUILAYER.GUI_PANEL1;
	}

    public override void Initialize()
    {
    }

    public override void Hiden()
    {
        base.Hiden();
        this.SetLocalPos(Vector3.one * 0xFFFFF);
    }

    /// <summary>
    /// base.Show runs first. The panel object and its child references are created only once, while
    /// hero rows are destroyed and rebuilt on every call so the list matches the current heroes.
    /// </summary>
    public override void Show()
    {
        base.Show();

        if (m_cGUIObject == null)
        {
            m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = GameObject.Find(GUI_ROOT).transform;
            m_cGUIObject.transform.localPosition = Vector3.zero;
            m_cGUIObject.transform.localScale = Vector3.one;
            m_cResHero = Resources.Load(RES_HERO) as GameObject;

            m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_CLOSE_BTN);
            m_cHeroParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_HERO_PARENT);
            m_cTrainBaseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_TRAIN_BASE_BTN);
            m_cTrainBaseStopBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_TRAIN_BASE_STOP_BTN);
            m_cTrainProBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_TRAIN_PRO_BTN);
            m_cTrainProStopBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_TRAIN_PRO_STOP_BTN);
            m_cTrainLeftTimeLab = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_LEFT_TIME_LABEL);
            m_cTrainProLeftTimeLab = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_PRO_LEFT_TIME_LABEL);
            m_cHeroInfoIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, GUI_HERO_INFO_ICON);
            m_cHeroInfoName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_HERO_INFO_NAME_LABEL);
            m_cHeroInfoLevel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_HERO_INFO_LEVEL_LABEL);
            m_cHeroInfoExp = GUI_FINDATION.GET_OBJ_COMPONENT<UISlider>(m_cGUIObject, GUI_HERO_INFO_EXP);
            m_cHeroInfoTrainNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_HERO_INFO_TRAIN_NUM);
            m_cHeroInfoTrainMaxNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_HERO_INFO_TRAIN_MAX_NUM);
            m_cTufeiNeedYUANBAOLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TUFEI_NEED_YUANBAO_LABEL);
            m_cTrainNeedFoodLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_NEED_RES_FOOD_LABEL);
            m_cTrainNeedWoodLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_NEED_RES_WOOD_LABEL);
            m_cTrainNeedIronLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_NEED_RES_IRON_LABEL);
            m_cTrainNeedMoneyLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_NEED_RES_MONEY_LABEL);
            m_cTrainProNeedYuanBaoLabel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_TRAIN_NEED_YUANBAO_LABEL);

            m_cTrainBaseBtn.AddComponent<GUIComponentEvent>();
            m_cTrainBaseStopBtn.AddComponent<GUIComponentEvent>();
            m_cTrainProBtn.AddComponent<GUIComponentEvent>();
            m_cTrainProStopBtn.AddComponent<GUIComponentEvent>();
            // Only the close button gets its handler here; the four training buttons are bound in
            // ShowHero.
            m_cCloseBtn.AddComponent<GUIComponentEvent>().AddIntputDelegate(OnClose, new object[] { });
        }

        for (int i = 0; i < m_lstHero.Count; ++i)
        {
            UnityEngine.Object.Destroy(m_lstHero[i]);
        }
        m_lstHero.Clear();
        m_lstHeroID.Clear();

        List<Hero> heros = Role.ROLE.GetHeroProperty().GetHeros();
        // Sorts the returned list in place, highest Quality first.
        heros.Sort(CompareHero);
        for (int i = 0; i < heros.Count; ++i)
        {
            Hero hero = heros[i];

            GameObject obj = UnityEngine.Object.Instantiate(m_cResHero) as GameObject;
            obj.transform.parent = m_cHeroParent.transform;
            obj.transform.localScale = Vector3.one;
            // Rows stack 60 units apart, so the row at i = 3 sits at y = -180.
            obj.transform.localPosition = new Vector3(0, i * -60, 0);

            UILabel name = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, GUI_HERO_UNITY_NAME_LABEL);
            UISprite icon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, GUI_HERO_UNITY_ICON);
            GameObject select = GUI_FINDATION.GET_GAME_OBJECT(obj, GUI_HERO_UNITY_SELECT_UI);

            select.SetActiveRecursively(false);

            GameGUIUtility.GUISetHeroIconMiddle(icon, hero.Icon, hero.TableID == 1000);

            name.text = hero.GetHeroQualityColor() + hero.Name;
            name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
            GUIComponentEvent heroBtn = obj.AddComponent<GUIComponentEvent>();
            // Each row's click carries the hero id and its row index.
            heroBtn.AddIntputDelegate(OnHero, new object[] { hero.Id, i });

            m_lstHero.Add(obj);
            m_lstHeroID.Add(hero.Id);
        }

        // Dragging ends up enabled only when there are more than six rows.
        m_cHeroParent.GetComponent<UIDraggablePanel>().enabled = true;

        if (heros.Count <= 6)
        {
            m_cHeroParent.GetComponent<UIDraggablePanel>().enabled = false;
        }

        // The training limit and costs come from the table row for the player's own level, not the
        // hero's.
        RoleLevelExTable exTable = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level);
        m_iTrainMaxNum = exTable.DrillHeroNum;
        m_cHeroInfoTrainMaxNum.text = "" + exTable.DrillHeroNum;
        m_cTrainNeedFoodLabel.text = "" + exTable.UseFood;
        m_cTrainNeedWoodLabel.text = "" + exTable.UseWood;
        m_cTrainNeedIronLabel.text = "" + exTable.UseIron;
        m_cTrainNeedMoneyLabel.text = "" + exTable.UseMoney;
        m_cTrainProNeedYuanBaoLabel.text = "" + Singleton<ConfigTableManager>.GetInstance().TRAIN_PRO_YUANBAO;

        this.SetLocalPos(Vector3.zero);
    }

    /// <summary>
    /// Descending Quality: with a = 5 and b = 3 the result is -2, so a sorts first.
    /// </summary>
    int CompareHero(Hero a, Hero b)
    {
        return b.Quality - a.Quality;
    }

    /// <summary>
    /// The countdown restarts from the current game time using trainLeftTime. The method then
    /// highlights the matching row, fills the info block and switches the button set for trainType.
    /// </summary>
    public void ShowHero(long id, int trainType, int trainLeftTime, int tufeiCD, int trainNum)
    {
        m_bSendTime = false;
        m_lHeroID = id;
        m_iTrainType = trainType;
        m_iTrainLeftTime = trainLeftTime;
        m_fLeftStartTime = GameGUIUtility.GameRunTime();
        m_iTrainNum = trainNum;

        Hero selectHero = Role.ROLE.GetHeroProperty().GetHero(id);
        RoleLevelTable curLeveT = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(selectHero.Level);
        // Row for one level below the hero's; when it is null, a new RoleLevelTable is used so the
        // subtraction below still works.
        RoleLevelTable preLevelT = Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(selectHero.Level - 1);
        RoleLevelExTable PlayerLevelT = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level);
        m_cHeroInfoLevel.text = "" + selectHero.Level;

        for (int i = 0; i < m_lstHero.Count; ++i)
        {
            if (m_lstHeroID[i] == selectHero.Id)
            {
                GUI_FINDATION.GET_GAME_OBJECT(m_lstHero[i], GUI_HERO_UNITY_SELECT_UI).SetActiveRecursively(true);
            }
            else
            {
                GUI_FINDATION.GET_GAME_OBJECT(m_lstHero[i], GUI_HERO_UNITY_SELECT_UI).SetActiveRecursively(false);
            }
        }

        long curExp = 0;
        if (preLevelT == null)
        {
            preLevelT = new RoleLevelTable();
        }
        curExp = selectHero.Exp - preLevelT.Experience;
        if (curExp < 0)
        {
            curExp = 0;
        }
        // Progress within the current level: with the lower row at 1000, the current row at 1500
        // and hero Exp at 1200, the slider shows 200 / 500 = 0.4.
        m_cHeroInfoExp.sliderValue = (float)(curExp) / (curLeveT.Experience - preLevelT.Experience);
        GameGUIUtility.GUISetHeroIconMiddle(m_cHeroInfoIcon, selectHero.Icon, selectHero.TableID == 1000);
        m_cHeroInfoName.text = selectHero.Name;
        m_cHeroInfoTrainNum.text = "" + trainNum.ToString();

        GUIComponentEvent trainBtn = null;
        // Type 0: both start buttons are shown, clickable and green, and both countdowns read
        // zero. RemoveInputDelegate before each add keeps handlers from piling up across calls.
        if (trainType == 0)
        {
            m_cTrainBaseStopBtn.SetActiveRecursively(false);
            m_cTrainBaseBtn.SetActiveRecursively(true);
            m_cTrainBaseBtn.GetComponent<Collider>().enabled = true;
            GameGUIUtility.SetGreenImageButtonEnable(m_cTrainBaseBtn,true);

            m_cTrainProStopBtn.SetActiveRecursively(false);
            m_cTrainProBtn.SetActiveRecursively(true);
            m_cTrainProBtn.GetComponent<Collider>().enabled = true;
            GameGUIUtility.SetGreenImageButtonEnable(m_cTrainProBtn, true);

            m_cTrainProLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);
            m_cTrainLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);

            trainBtn = m_cTrainBaseBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();
            trainBtn.AddIntputDelegate(OnTrainBase, new object[] { id });

            trainBtn = m_cTrainProBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();
            trainBtn.AddIntputDelegate(OnTrainPro, new object[] { id });
        }
        else if (trainType == 1)
        {
            // Type 1: the base stop button replaces base start, and the pro start button stays
            // visible with its collider off and its handlers removed. Only the stop button is
            // bound to this hero.
            m_cTrainBaseStopBtn.SetActiveRecursively(true);
            m_cTrainBaseBtn.SetActiveRecursively(false);
            m_cTrainProStopBtn.SetActiveRecursively(false);
            m_cTrainProBtn.SetActiveRecursively(true);
            m_cTrainProBtn.GetComponent<Collider>().enabled = false;
            GameGUIUtility.SetGreenImageButtonEnable(m_cTrainProBtn, false);
            m_cTrainProLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);
            m_cTrainLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(trainLeftTime);

            trainBtn = m_cTrainBaseStopBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();
            trainBtn.AddIntputDelegate(OnTrainStop, new object[] { id });

            trainBtn = m_cTrainProBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();
        }
        else if (trainType == 2)
        {
            // Type 2 mirrors type 1: the pro stop button replaces pro start, base start is
            // disabled with no handler, and the pro countdown shows the remaining time.
            m_cTrainBaseStopBtn.SetActiveRecursively(false);
            m_cTrainBaseBtn.SetActiveRecursively(true);
            m_cTrainProStopBtn.SetActiveRecursively(true);
            m_cTrainProBtn.SetActiveRecursively(false);
            m_cTrainBaseBtn.GetComponent<Collider>().enabled = false;
            GameGUIUtility.SetGreenImageButtonEnable(m_cTrainBaseBtn, false);
            m_cTrainProLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(trainLeftTime);
            m_cTrainLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);

            trainBtn = m_cTrainBaseBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();

            trainBtn = m_cTrainProStopBtn.GetComponent<GUIComponentEvent>();
            trainBtn.RemoveInputDelegate();
            trainBtn.AddIntputDelegate(OnTrainStop, new object[] { id });
        }
    }

    /// <summary>
    /// The countdown runs only while the panel is shown. Example: ShowHero gets 5000 ms at game
    /// time 10.0 s, so at 12.5 s the label shows 5000 - 2500 = 2500 ms. Negative results are
    /// clamped to zero.
    /// </summary>
    public override bool Update()
    {
        base.Update();

        if (this.IsShow())
        {
            int leftTime1 = m_iTrainLeftTime - (int)((GameGUIUtility.GameRunTime() - m_fLeftStartTime) * 1000);
            int leftTime2 = m_iTrainLeftTime - (int)((GameGUIUtility.GameRunTime() - m_fLeftStartTime) * 1000);

            if (leftTime1 < 0)
            {
                leftTime1 = 0;
            }
            if (leftTime2 < 0)
            {
                leftTime2 = 0;
            }

            if (m_iTrainType == 1)
            {
                m_cTrainLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(leftTime1);
                m_cTrainProLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);

                // When the countdown first reaches zero, a single info request is sent;
                // m_bSendTime blocks repeats until ShowHero clears it.
                if (leftTime1 <= 0 && !m_bSendTime)
                {
                    m_bSendTime = true;
                    Singleton<SendAgent>.GetInstance().ReqTrainHeroInfo(m_lHeroID);
                }
            }
            else if (m_iTrainType == 2)
            {
                m_cTrainLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(0);
                m_cTrainProLeftTimeLab.text = GameGUIUtility.UNIXTimeToTimeString(leftTime2);

                if (leftTime2 <= 0 && !m_bSendTime)
                {
                    m_bSendTime = true;
                    Singleton<SendAgent>.GetInstance().ReqTrainHeroInfo(m_lHeroID);
                }
            }
        }

        return true;
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Only a click hides the panel; other input types are ignored.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// Shows the loading overlay and sends a stop request for the hero id bound in ShowHero.
    /// </summary>
    void OnTrainStop(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long id = (long)(arg[0]);
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqTrainStop(id);
        }
    }

    /// <summary>
    /// Client-side limit check: m_iTrainNum comes from ShowHero and m_iTrainMaxNum from Show. With
    /// 3 of 3 used, error 1624 is shown and no request is sent.
    /// </summary>
    void OnTrainBase(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long id = (long)(arg[0]);

            if (m_iTrainNum >= m_iTrainMaxNum)
            {
                GameError.ErrorMessage(1624);
                return;
            }
            
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqTrainBase(id);
        }
    }

    /// <summary>
    /// Same limit check as base training, followed by a cost check: if the configured cost exceeds
    /// the player's Gold, error 1107 is shown instead. When both would fail, the limit error wins
    /// because it is checked first.
    /// </summary>
    void OnTrainPro(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long id = (long)(arg[0]);

            if (m_iTrainNum >= m_iTrainMaxNum)
            {
                GameError.ErrorMessage(1624);
                return;
            }

            if (Singleton<ConfigTableManager>.GetInstance().TRAIN_PRO_YUANBAO > Role.ROLE.GetBaseProperty().Gold)
            {
                GameError.ErrorMessage(1107);
                return;
            }

            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqTrainPro(id);
        }
    }

    /// <summary>
    /// Shows the loading overlay and requests training info for the clicked row's hero id.
    /// </summary>
    void OnHero(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long id = (long)arg[0];
            int index = (int)arg[1];
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqTrainHeroInfo(id);
        }
    }
}
