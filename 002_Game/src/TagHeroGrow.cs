/*
 * Builds and fills a hero training panel. For one selected hero it shows strength, intelligence
 * and four aptitude values against their caps, the resource cost of the next step for each, and
 * how many of each matching training item the role holds. Show builds the panel once through
 * CreateGUI, reads the hero chosen by LCurHeroID from Role.ROLE, and writes every label, slider
 * and add button. RefreshHero and RefreshItem redo the stat part and the item-count part while the
 * panel is open. Each add button's click handler checks the hero's quality and the matching
 * item-count label, then shows the loading GUI and sends HeroGrowItemUse with a per-row code. The
 * item-count labels' enabled flags are shared by the refresh code and the handlers, so a refresh
 * must run before a click can give a current answer.
 */
using UnityEngine;

/// <summary>
/// A GUIBase panel for one hero at a time. The hero is known only by m_lCurHeroID and no hero
/// object is kept between calls, so every method fetches it again from Role.ROLE.
/// </summary>
public class TagHeroGrow : GUIBase
{
    //加力量
    const int ID_ADD_STRENGTH = 50051;
    //加智力
    const int ID_ADD_INTELLIGENCE = 50052;
    //加步兵资质
    const int ID_ADD_INFANTRY = 50104;
    //加弓兵资质
    const int ID_ADD_ARCHER = 50105;
    //加骑兵资质
    const int ID_ADD_KNIGHT = 50106;
    //加攻防资质
    const int ID_ADD_EQUIP = 50107;

    /// <summary>
    /// Resources path of the panel prefab; CreateGUI loads and instantiates it once, on the first
    /// Show.
    /// </summary>
    const string RES_MAIN = "GUIHero/HeroInfoAndTrain/TagHeroTrain";
    /// <summary>
    /// These paths are resolved with Transform.Find relative to the panel root, and the Dats
    /// entries name the six row roots. A wrong path makes Find return null, so the GetComponent or
    /// gameObject access after it throws.
    /// </summary>
    const string GUI_LABEL_NAME = "Dats/Name";
    const string GUI_OBJ_STRENGTH = "Dats/Strength";
    const string GUI_OBJ_INTELLIGENCE = "Dats/Intelligence";
    const string GUI_OBJ_INFANTRY = "Dats/Infantry";
    const string GUI_OBJ_ARCHER = "Dats/Archer";
    const string GUI_OBJ_KNIGHT = "Dats/Knight";
    const string GUI_OBJ_EQUIP = "Dats/Equip";
    /// <summary>
    /// Names from here down are looked up under each of the six row roots. Every row needs an Add
    /// child with its own Num label, plus Num, Slider, Wood, Iron, Food and Money children. The
    /// row's Num shows value/cap, while Add/Num shows the item count.
    /// </summary>
    const string GUI_BTN_ADD = "Add";
    const string GUI_LABEL_ADD_NUM = "Add/Num";
    const string GUI_SLIDER_NUM = "Slider";
    const string GUI_LABEL_NUM = "Num";
    const string GUI_LABEL_WOOD = "Wood";
    const string GUI_LABEL_IRON = "Iron";
    const string GUI_LABEL_FOOD = "Food";
    const string GUI_LABEL_MONEY = "Money";

    /// <summary>
    /// Fill bars, one per row; Show and RefreshHero set each to the value divided by its cap.
    /// </summary>
    UISlider m_cSliderStr;
    UISlider m_cSliderInt;
    UISlider m_cSliderInfantry;
    UISlider m_cSliderArcher;
    UISlider m_cSliderKnight;
    UISlider m_cSliderEquip;

    /// <summary>
    /// Hero name label; its text gets the hero's quality colour prefix and its outline colour comes
    /// from the quality.
    /// </summary>
    UILabel m_cLbName;

    /// <summary>
    /// Row text in the form value/cap, for example 120/200.
    /// </summary>
    UILabel m_cLbStr;
    UILabel m_cLbInt;
    UILabel m_cLbInfantry;
    UILabel m_cLbArcher;
    UILabel m_cLbKnight;
    UILabel m_cLbEquip;

    /// <summary>
    /// Item-count labels on the add buttons. Their enabled flag is also the stock test the click
    /// handlers use: false means the last refresh saw zero of that item.
    /// </summary>
    UILabel m_cLbStrNum;
    UILabel m_cLbIntNum;
    UILabel m_cLbInfantryNum;
    UILabel m_cLbArcherNum;
    UILabel m_cLbKnightNum;
    UILabel m_cLbEquipNum;

    /// <summary>
    /// Add buttons. Each is active only while its value is below the cap, and each carries one
    /// GUIComponentEvent added in CreateGUI.
    /// </summary>
    GameObject m_cBtnAddStr;
    GameObject m_cBtnAddInt;
    GameObject m_cBtnAddInfantry;
    GameObject m_cBtnAddArcher;
    GameObject m_cBtnAddKnight;
    GameObject m_cBtnAddEquip;

    /// <summary>
    /// Per-row cost labels for the next training step, grouped by resource here and in the three
    /// groups below. A row with no cost entry shows a dash in all four.
    /// </summary>
    UILabel m_cLbStrCostWoodNum;
    UILabel m_cLbIntCostWoodNum;
    UILabel m_cLbInfantryCostWoodNum;
    UILabel m_cLbArcherCostWoodNum;
    UILabel m_cLbKnightCostWoodNum;
    UILabel m_cLbEquipCostWoodNum;

    UILabel m_cLbStrCostIronNum;
    UILabel m_cLbIntCostIronNum;
    UILabel m_cLbInfantryCostIronNum;
    UILabel m_cLbArcherCostIronNum;
    UILabel m_cLbKnightCostIronNum;
    UILabel m_cLbEquipCostIronNum;

    UILabel m_cLbStrCostFoodNum;
    UILabel m_cLbIntCostFoodNum;
    UILabel m_cLbInfantryCostFoodNum;
    UILabel m_cLbArcherCostFoodNum;
    UILabel m_cLbKnightCostFoodNum;
    UILabel m_cLbEquipCostFoodNum;

    UILabel m_cLbStrCostMoneyNum;
    UILabel m_cLbIntCostMoneyNum;
    UILabel m_cLbInfantryCostMoneyNum;
    UILabel m_cLbArcherCostMoneyNum;
    UILabel m_cLbKnightCostMoneyNum;
    UILabel m_cLbEquipCostMoneyNum;

    /// <summary>
    /// -1 means no hero is selected. Show then skips all hero data and only makes the panel
    /// visible, and RefreshHero does nothing.
    /// </summary>
    long m_lCurHeroID = -1;                     // 当前选择英雄ID

    /// <summary>
    /// Only forwards the GUI manager to the base; no widget exists until Show.
    /// </summary>
    public TagHeroGrow(GUIManager guiMgr) : base(guiMgr)
    {
    }

    /// <summary>
    /// Selected hero ID, read by every method here.
    /// </summary>
    public long LCurHeroID
    {
        get
        {
            return m_lCurHeroID;
        }
        set
        {
            // Assigning does not redraw; call Show or RefreshHero afterwards to display the new
            // hero.
            m_lCurHeroID = value;
        }
    }

    /// <summary>
    /// Left empty: the panel is built lazily by CreateGUI from Show rather than here.
    /// </summary>
    public override void Initialize()
    {

    }

    /// <summary>
    /// Instantiates the prefab, caches every row's widgets in the fields above, then hooks the six
    /// add buttons to their click handlers.
    /// </summary>
    void CreateGUI()
    {
        // Returns early once the panel exists. Repeated Show calls therefore neither instantiate a
        // second copy nor add a second GUIComponentEvent and handler to each button.
        if (m_cGUIObject != null)
        {
            return;
        }

        // If the path does not resolve, Resources.Load returns null and Instantiate throws before
        // any widget field is set.
        m_cGUIObject = MonoBehaviour.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        m_cLbName = m_cGUIObject.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();

        // Row roots are locals because only their children are kept in fields.
        GameObject cObjStr = m_cGUIObject.transform.Find(GUI_OBJ_STRENGTH).gameObject;
        GameObject cObjInt = m_cGUIObject.transform.Find(GUI_OBJ_INTELLIGENCE).gameObject;
        GameObject cObjInfantry = m_cGUIObject.transform.Find(GUI_OBJ_INFANTRY).gameObject;
        GameObject cObjArcher = m_cGUIObject.transform.Find(GUI_OBJ_ARCHER).gameObject;
        GameObject cObjKnight = m_cGUIObject.transform.Find(GUI_OBJ_KNIGHT).gameObject;
        GameObject cObjEquip = m_cGUIObject.transform.Find(GUI_OBJ_EQUIP).gameObject;

        // Each row has the same child name, so the six lookups differ only in the row root.
        m_cLbStr = cObjStr.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cLbInt = cObjInt.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cLbInfantry = cObjInfantry.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cLbArcher = cObjArcher.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cLbKnight = cObjKnight.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cLbEquip = cObjEquip.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();

        // Add buttons; the Add/Num labels found next sit under them.
        m_cBtnAddStr = cObjStr.transform.Find(GUI_BTN_ADD).gameObject;
        m_cBtnAddInt = cObjInt.transform.Find(GUI_BTN_ADD).gameObject;
        m_cBtnAddInfantry = cObjInfantry.transform.Find(GUI_BTN_ADD).gameObject;
        m_cBtnAddArcher = cObjArcher.transform.Find(GUI_BTN_ADD).gameObject;
        m_cBtnAddKnight = cObjKnight.transform.Find(GUI_BTN_ADD).gameObject;
        m_cBtnAddEquip = cObjEquip.transform.Find(GUI_BTN_ADD).gameObject;


        // Add/Num is a child of the Add button, so deactivating a button in Show also hides its
        // count label.
        m_cLbStrNum = cObjStr.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();
        m_cLbIntNum = cObjInt.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();
        m_cLbInfantryNum = cObjInfantry.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();
        m_cLbArcherNum = cObjArcher.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();
        m_cLbKnightNum = cObjKnight.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();
        m_cLbEquipNum = cObjEquip.transform.Find(GUI_LABEL_ADD_NUM).GetComponent<UILabel>();

        // Fill bars for the six rows.
        m_cSliderStr = cObjStr.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();
        m_cSliderInt = cObjInt.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();
        m_cSliderInfantry = cObjInfantry.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();
        m_cSliderArcher = cObjArcher.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();
        m_cSliderKnight = cObjKnight.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();
        m_cSliderEquip = cObjEquip.transform.Find(GUI_SLIDER_NUM).GetComponent<UISlider>();

        // Cost labels, one per resource per row: 24 in all across this block and the three below.
        m_cLbStrCostWoodNum = cObjStr.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        m_cLbIntCostWoodNum = cObjInt.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        m_cLbInfantryCostWoodNum = cObjInfantry.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        m_cLbArcherCostWoodNum = cObjArcher.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        m_cLbKnightCostWoodNum = cObjKnight.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();
        m_cLbEquipCostWoodNum = cObjEquip.transform.Find(GUI_LABEL_WOOD).GetComponent<UILabel>();

        m_cLbStrCostIronNum = cObjStr.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        m_cLbIntCostIronNum = cObjInt.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        m_cLbInfantryCostIronNum = cObjInfantry.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        m_cLbArcherCostIronNum = cObjArcher.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        m_cLbKnightCostIronNum = cObjKnight.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();
        m_cLbEquipCostIronNum = cObjEquip.transform.Find(GUI_LABEL_IRON).GetComponent<UILabel>();

        m_cLbStrCostFoodNum = cObjStr.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        m_cLbIntCostFoodNum = cObjInt.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        m_cLbInfantryCostFoodNum = cObjInfantry.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        m_cLbArcherCostFoodNum = cObjArcher.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        m_cLbKnightCostFoodNum = cObjKnight.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();
        m_cLbEquipCostFoodNum = cObjEquip.transform.Find(GUI_LABEL_FOOD).GetComponent<UILabel>();

        m_cLbStrCostMoneyNum = cObjStr.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
        m_cLbIntCostMoneyNum = cObjInt.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
        m_cLbInfantryCostMoneyNum = cObjInfantry.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
        m_cLbArcherCostMoneyNum = cObjArcher.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
        m_cLbKnightCostMoneyNum = cObjKnight.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();
        m_cLbEquipCostMoneyNum = cObjEquip.transform.Find(GUI_LABEL_MONEY).GetComponent<UILabel>();

        // The local cComp is reused for each button. Each AddComponent call creates a new
        // GUIComponentEvent on that button, and AddIntputDelegate registers that row's handler on
        // it.
        GUIComponentEvent cComp = m_cBtnAddStr.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddStr);

        cComp = m_cBtnAddInt.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddInt);

        cComp = m_cBtnAddInfantry.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddInfantry);

        cComp = m_cBtnAddArcher.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddArcher);

        cComp = m_cBtnAddKnight.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddKinght);

        cComp = m_cBtnAddEquip.AddComponent<GUIComponentEvent>();
        cComp.AddIntputDelegate(OnAddEquip);

    }

    /// <summary>
    /// Handles the strength add button. The request code 32 is the same value Show passes to
    /// GetHeroTrainResT for the strength row. The other five handlers follow the same steps with
    /// 16, 8, 4, 2 and 1.
    /// </summary>
    void OnAddStr(GUI_INPUT_INFO info, object[] arg)
    {
        // Only CLICK input acts; any other input type reaching the delegate is ignored.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The hero is fetched again by m_lCurHeroID at click time rather than taken from the
            // last Show.
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            // Heroes of quality 2 or lower cannot be trained, so an error message is shown and
            // nothing is sent. Quality 2 stops here; quality 3 goes on.
            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");                
                return;
            }

            // Uses the count label's enabled flag as the stock check instead of asking the item
            // property again. Show and RefreshItem set it false when the count was 0, so the
            // answer is only as current as the last of those calls.
            if (m_cLbStrNum.enabled == true)
            {
                // The loading GUI is shown before sending; this class never hides it again.
                m_cGUIMgr.GetGUILoading().Show();
                // Sends the strength code and the hero ID. No label changes here, so the screen
                // only updates when RefreshHero or RefreshItem is called later.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(32, m_lCurHeroID);
            }
            else
            {
                // With no item in stock, looks up the strength item's table entry for its name and
                // shows it with a fixed suffix in a yes-only message.
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_STRENGTH);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }

    /// <summary>
    /// Intelligence version of OnAddStr, with the same quality gate and stock test, using the
    /// intelligence count label and item ID.
    /// </summary>
    void OnAddInt(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");
                return;
            }

            // An enabled label means the last refresh found at least one intelligence item.
            if (m_cLbIntNum.enabled == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                // 16 matches the intelligence row's GetHeroTrainResT code in Show.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(16, m_lCurHeroID);
            }
            else
            {
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_INTELLIGENCE);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }

    /// <summary>
    /// Infantry aptitude version of OnAddStr, using the infantry count label and item ID.
    /// </summary>
    void OnAddInfantry(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");
                return;
            }

            if (m_cLbInfantryNum.enabled == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                // 8 matches the infantry row's cost lookup code.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(8, m_lCurHeroID);
            }
            else
            {
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_INFANTRY);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }

    /// <summary>
    /// Archer aptitude version of OnAddStr, using the archer count label and item ID.
    /// </summary>
    void OnAddArcher(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");
                return;
            }

            if (m_cLbArcherNum.enabled == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                // 4 matches the archer row's cost lookup code.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(4, m_lCurHeroID);
            }
            else
            {
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_ARCHER);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }

    /// <summary>
    /// Knight aptitude version of OnAddStr, using the knight count label and item ID.
    /// </summary>
    void OnAddKinght(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");
                return;
            }

            if (m_cLbKnightNum.enabled == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                // 2 matches the knight row's cost lookup code.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(2, m_lCurHeroID);
            }
            else
            {
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_KNIGHT);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }

    /// <summary>
    /// Equip aptitude version of OnAddStr, using the equip count label and item ID.
    /// </summary>
    void OnAddEquip(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);

            if (cHero.Quality <= 2)
            {
                GameError.ErrorMessage("不能增加普通英雄的属性");
                return;
            }

            if (m_cLbEquipNum.enabled == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                // 1 matches the equip row's cost lookup code; the six codes are distinct powers of
                // two from 1 to 32.
                Game.Base.Singleton<SendAgent>.GetInstance().HeroGrowItemUse(1, m_lCurHeroID);
            }
            else
            {
                ItemTable cItemData = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(ID_ADD_EQUIP);
                m_cGUIMgr.GetMessage().ShowMessageYes(cItemData.Name + " 不足");
                return;
            }
        }
    }


    /// <summary>
    /// Builds the panel if needed, fills it for the selected hero, then makes it visible through
    /// base.Show. The hero part repeats RefreshHero and the item counts repeat RefreshItem, so a
    /// change to one copy must also be made in the others.
    /// </summary>
    public override void Show()
    {
        // Must run before any widget field is used, since the first Show is where the widgets are
        // found.
        CreateGUI();

        // With no hero selected, the widgets keep what they showed before, or their prefab
        // defaults on first use.
        if(m_lCurHeroID != -1)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);
            int bonusStr = 0;
            int bonusInt = 0;
            ItemBase[] equs = cHero.GetAllEquItem();
            // Sums the strength and intelligence each equipped item adds at its star level,
            // skipping null slots, so the bonus can be subtracted from the hero's total.
            foreach (ItemBase i in cHero.GetAllEquItem())
            {
                if (i != null)
                {
                    bonusStr += GameLogicManager.GetItemLevelUpValueSTR(i.Strength, i.StarLevel);
                    bonusInt += GameLogicManager.GetItemLevelUpValueINT(i.Intelligence, i.StarLevel);
                }
            }

            // Trainable value = stored base - one point per level above 1 - equipment bonus.
            // Example: ISrcStrength 150, Level 11, bonusStr 20 gives 150 - 10 - 20 = 120. At Level
            // 1 no level points are subtracted.
            int iStrData = cHero.ISrcStrength - (cHero.Level - 1) - bonusStr;
            int iIntData = cHero.ISrcIntelligence - (cHero.Level - 1) - bonusInt;

            //突破英雄按当前属性计算
            if (cHero.ITransfer >= 1)
            {
                // For ITransfer of 1 or more, the current Strength and Intelligence replace the
                // ISrc values, with the same level and equipment subtraction.
                iStrData = cHero.Strength - (cHero.Level - 1) - bonusStr;
                iIntData = cHero.Intelligence  - (cHero.Level - 1) - bonusInt;
            }

            // The name's colour prefix and outline both come from the hero's quality.
            m_cLbName.text = cHero.GetHeroQualityColor() + cHero.Name;
            m_cLbName.effectColor = Hero.GetHeroQualityOutLineColor(cHero.Quality);

            // iAttributeMax caps strength and intelligence; iAptitudeMax caps the four aptitudes.
            int iAttributeMax = 0;
            int iAptitudeMax = 0;

            // A hero with ITransfer == 1 gets higher caps: 340 for strength and intelligence and
            // 120 for each aptitude. Any other value uses 200 and 100.
            if (cHero.ITransfer == 1)
            {
                iAttributeMax = 340;
                iAptitudeMax = 120;
            }
            else
            {
                iAttributeMax = 200;
                iAptitudeMax = 100;
            }

            // Text is value/cap: with iStrData 120 and cap 200 the strength row reads 120/200.
            m_cLbStr.text = iStrData + "/" + iAttributeMax.ToString();
            m_cLbInt.text = iIntData + "/" + iAttributeMax.ToString();
            m_cLbInfantry.text = cHero.GeniusInfantry + "/" + iAptitudeMax.ToString();
            m_cLbArcher.text = cHero.GeniusArcher + "/" + iAptitudeMax.ToString();
            m_cLbKnight.text = cHero.GeniusKnight + "/" + iAptitudeMax.ToString();
            m_cLbEquip.text = cHero.GeniusEquip + "/" + iAptitudeMax.ToString();

            // Float division gives the fill fraction, so 120 / 200 = 0.6. Without the casts,
            // integer division would give 0 for any value under the cap.
            m_cSliderStr.sliderValue = (float)iStrData / (float)iAttributeMax;
            m_cSliderInt.sliderValue = (float)iIntData / (float)iAttributeMax;
            // Aptitudes use their own cap: 60 of 100 gives 0.6, and 60 of 120 gives 0.5.
            m_cSliderInfantry.sliderValue = (float)cHero.GeniusInfantry / (float)iAptitudeMax;
            m_cSliderArcher.sliderValue = (float)cHero.GeniusArcher / (float)iAptitudeMax;
            m_cSliderKnight.sliderValue = (float)cHero.GeniusKnight / (float)iAptitudeMax;
            m_cSliderEquip.sliderValue = (float)cHero.GeniusEquip / (float)iAptitudeMax;

            // A button stays active only while the value is strictly below its cap. At 200/200 the
            // button and its count label are hidden, so its handler cannot be clicked.
            m_cBtnAddStr.SetActiveRecursively(iStrData < iAttributeMax ? true : false);
            m_cBtnAddInt.SetActiveRecursively(iIntData < iAttributeMax ? true : false);
            // Aptitude buttons compare against iAptitudeMax: a value of 100 hides the button when
            // the cap is 100 but not when it is 120.
            m_cBtnAddInfantry.SetActiveRecursively(cHero.GeniusInfantry < iAptitudeMax ? true : false);
            m_cBtnAddArcher.SetActiveRecursively(cHero.GeniusArcher < iAptitudeMax ? true : false);
            m_cBtnAddKnight.SetActiveRecursively(cHero.GeniusKnight < iAptitudeMax ? true : false);
            m_cBtnAddEquip.SetActiveRecursively(cHero.GeniusEquip < iAptitudeMax ? true : false);

            // Cost entries are keyed by a per-row code and the current value. For ITransfer 1, the
            // strength and intelligence key is shifted down by 40, so a value of 250 looks up
            // entry 210; other heroes use the value as is.
            HeroTrainResourcesTable cStrCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(32, cHero.ITransfer == 1 ? iStrData - 40 : iStrData);
            HeroTrainResourcesTable cIntCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(16, cHero.ITransfer == 1 ? iIntData - 40 : iIntData);
            // Aptitude costs use the raw aptitude value with no shift, whatever ITransfer is.
            HeroTrainResourcesTable cInfantryCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(8, cHero.GeniusInfantry);
            HeroTrainResourcesTable cArcherCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(4, cHero.GeniusArcher);
            HeroTrainResourcesTable cKnightCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(2, cHero.GeniusKnight);
            HeroTrainResourcesTable cEquipCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(1, cHero.GeniusEquip);

            // A null entry means there is no cost for this code and value; the else branch shows
            // dashes instead.
            if (cStrCostData != null)
            {
                // Each call gets the cost and the role's stock of the same resource, read from the
                // base property at this moment.
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostWoodNum, cStrCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostIronNum, cStrCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostFoodNum, cStrCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostMoneyNum, cStrCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                // Costs are written as plain numbers; their colour comes from the calls above.
                m_cLbStrCostWoodNum.text = cStrCostData.IWood.ToString();
                m_cLbStrCostIronNum.text = cStrCostData.IIron.ToString();
                m_cLbStrCostFoodNum.text = cStrCostData.IFood.ToString();
                m_cLbStrCostMoneyNum.text = cStrCostData.IMoney.ToString();
            }
            else
            {
                // Calls SetLabelColor with zero cost and zero stock, so these labels are still
                // recoloured when no entry exists.
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostWoodNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostIronNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostFoodNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostMoneyNum, 0,0);

                // A dash marks a missing cost entry.
                m_cLbStrCostWoodNum.text = "-";
                m_cLbStrCostIronNum.text = "-";
                m_cLbStrCostFoodNum.text = "-";
                m_cLbStrCostMoneyNum.text = "-";                
            }

            // Intelligence costs, with the same pattern and dash fallback as strength.
            if (cIntCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostWoodNum, cIntCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostIronNum, cIntCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostFoodNum, cIntCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostMoneyNum, cIntCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbIntCostWoodNum.text = cIntCostData.IWood.ToString();
                m_cLbIntCostIronNum.text = cIntCostData.IIron.ToString();
                m_cLbIntCostFoodNum.text = cIntCostData.IFood.ToString();
                m_cLbIntCostMoneyNum.text = cIntCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostWoodNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostIronNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostFoodNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostMoneyNum, 0,0);

                m_cLbIntCostWoodNum.text = "-";
                m_cLbIntCostIronNum.text = "-";
                m_cLbIntCostFoodNum.text = "-";
                m_cLbIntCostMoneyNum.text = "-";
            }


            // Infantry costs, with the same pattern.
            if (cInfantryCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostWoodNum, cInfantryCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostIronNum, cInfantryCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostFoodNum, cInfantryCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostMoneyNum, cInfantryCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbInfantryCostWoodNum.text = cInfantryCostData.IWood.ToString();
                m_cLbInfantryCostIronNum.text = cInfantryCostData.IIron.ToString();
                m_cLbInfantryCostFoodNum.text = cInfantryCostData.IFood.ToString();
                m_cLbInfantryCostMoneyNum.text = cInfantryCostData.IMoney.ToString();               
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostWoodNum, 0,0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostMoneyNum, 0, 0);

                m_cLbInfantryCostWoodNum.text = "-";
                m_cLbInfantryCostIronNum.text = "-";
                m_cLbInfantryCostFoodNum.text = "-";
                m_cLbInfantryCostMoneyNum.text = "-";
            }

            // Archer costs, with the same pattern.
            if (cArcherCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostWoodNum, cArcherCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostIronNum, cArcherCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostFoodNum, cArcherCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostMoneyNum, cArcherCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbArcherCostWoodNum.text = cArcherCostData.IWood.ToString();
                m_cLbArcherCostIronNum.text = cArcherCostData.IIron.ToString();
                m_cLbArcherCostFoodNum.text = cArcherCostData.IFood.ToString();
                m_cLbArcherCostMoneyNum.text = cArcherCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostMoneyNum, 0, 0);

                m_cLbArcherCostWoodNum.text = "-";
                m_cLbArcherCostIronNum.text = "-";
                m_cLbArcherCostFoodNum.text = "-";
                m_cLbArcherCostMoneyNum.text = "-";
            }


            // Knight costs, with the same pattern.
            if (cKnightCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostWoodNum, cKnightCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostIronNum, cKnightCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostFoodNum, cKnightCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostMoneyNum, cKnightCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbKnightCostWoodNum.text = cKnightCostData.IWood.ToString();
                m_cLbKnightCostIronNum.text = cKnightCostData.IIron.ToString();
                m_cLbKnightCostFoodNum.text = cKnightCostData.IFood.ToString();
                m_cLbKnightCostMoneyNum.text = cKnightCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostMoneyNum, 0, 0);

                m_cLbKnightCostWoodNum.text = "-";
                m_cLbKnightCostIronNum.text = "-";
                m_cLbKnightCostFoodNum.text = "-";
                m_cLbKnightCostMoneyNum.text = "-";
            }

            // Equip costs, with the same pattern.
            if (cEquipCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostWoodNum, cEquipCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostIronNum, cEquipCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostFoodNum, cEquipCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostMoneyNum, cEquipCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbEquipCostWoodNum.text = cEquipCostData.IWood.ToString();
                m_cLbEquipCostIronNum.text = cEquipCostData.IIron.ToString();
                m_cLbEquipCostFoodNum.text = cEquipCostData.IFood.ToString();
                m_cLbEquipCostMoneyNum.text = cEquipCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostMoneyNum, 0, 0);

                m_cLbEquipCostWoodNum.text = "-";
                m_cLbEquipCostIronNum.text = "-";
                m_cLbEquipCostFoodNum.text = "-";
                m_cLbEquipCostMoneyNum.text = "-";
            }


            //训练课本/
            int iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_STRENGTH);
            // Counts of the six training items. A zero count disables the label, which hides the
            // number and makes the click handler report a shortage. A non-zero count enables the
            // label and writes the number.
            if (iStrNum == 0 )
            {
                m_cLbStrNum.enabled = false;
            }
            else
            {
                m_cLbStrNum.enabled = true;
                m_cLbStrNum.text = iStrNum.ToString();
            }

            // iStrNum is reused for every item in turn, not only strength.
            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_INTELLIGENCE);
            if (iStrNum == 0)
            {
                m_cLbIntNum.enabled = false;
            }
            else
            {
                m_cLbIntNum.enabled = true;
                m_cLbIntNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_INFANTRY);
            if (iStrNum == 0)
            {
                m_cLbInfantryNum.enabled = false;
            }
            else
            {
                m_cLbInfantryNum.enabled = true;
                m_cLbInfantryNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_ARCHER);
            if (iStrNum == 0)
            {
                m_cLbArcherNum.enabled = false;
            }
            else
            {
                m_cLbArcherNum.enabled = true;
                m_cLbArcherNum.text = iStrNum.ToString();
            }

            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_KNIGHT);
            if (iStrNum == 0)
            {
                m_cLbKnightNum.enabled = false;
            }
            else
            {
                m_cLbKnightNum.enabled = true;
                m_cLbKnightNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_EQUIP);
            if (iStrNum == 0)
            {
                m_cLbEquipNum.enabled = false;
            }
            else
            {
                m_cLbEquipNum.enabled = true;
                m_cLbEquipNum.text = iStrNum.ToString();
            }

        }

        // Runs whether or not a hero was filled, so the panel becomes visible even with ID -1.
        base.Show();
    }

    //刷新当前数据
    public void RefreshHero()
    {
        // Redraws only an open panel with a hero selected. It does not call CreateGUI, so it needs
        // Show to have built the widgets, and it leaves the item-count labels to RefreshItem.
        if (m_bShow && m_lCurHeroID != -1)
        {
            Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);
            // Here the name is written before the stat computation, unlike Show; the result is the
            // same.
            m_cLbName.text = cHero.GetHeroQualityColor() + cHero.Name;
            m_cLbName.effectColor = Hero.GetHeroQualityOutLineColor(cHero.Quality);

            int bonusStr = 0;
            int bonusInt = 0;
            ItemBase[] equs = cHero.GetAllEquItem();
            foreach (ItemBase i in cHero.GetAllEquItem())
            {
                if (i != null)
                {
                    // Same equipment bonus sum as Show, recomputed on every refresh.
                    bonusStr += GameLogicManager.GetItemLevelUpValueSTR(i.Strength, i.StarLevel);
                    bonusInt += GameLogicManager.GetItemLevelUpValueINT(i.Intelligence, i.StarLevel);
                }
            }

            // Same trainable value formula as Show, e.g. 150 - (11 - 1) - 20 = 120.
            int iStrData = cHero.ISrcStrength - (cHero.Level - 1) - bonusStr;
            int iIntData = cHero.ISrcIntelligence - (cHero.Level - 1) - bonusInt;

            //突破英雄按当前属性计算
            if (cHero.ITransfer >= 1)
            {
                // Heroes with ITransfer 1 or more again use current attributes.
                iStrData = cHero.Strength - (cHero.Level - 1) - bonusStr;
                iIntData = cHero.Intelligence  - (cHero.Level - 1) - bonusInt;
            }

            int iAttributeMax = 0;
            int iAptitudeMax = 0;

            // Same caps as in Show: 340 and 120 when ITransfer == 1, otherwise 200 and 100.
            if (cHero.ITransfer == 1)
            {
                iAttributeMax = 340;
                iAptitudeMax = 120;
            }
            else
            {
                iAttributeMax = 200;
                iAptitudeMax = 100;
            }

            // Labels, sliders, buttons and costs below repeat Show step for step, using the caps
            // chosen above.
            m_cLbStr.text = iStrData + "/" + iAttributeMax.ToString();
            m_cLbInt.text = iIntData + "/" + iAttributeMax.ToString();
            m_cLbInfantry.text = cHero.GeniusInfantry + "/" + iAptitudeMax.ToString();
            m_cLbArcher.text = cHero.GeniusArcher + "/" + iAptitudeMax.ToString();
            m_cLbKnight.text = cHero.GeniusKnight + "/" + iAptitudeMax.ToString();
            m_cLbEquip.text = cHero.GeniusEquip + "/" + iAptitudeMax.ToString();

            // Fill fractions come from the new values, e.g. 130 / 200 = 0.65.
            m_cSliderStr.sliderValue = (float)iStrData / (float)iAttributeMax;
            m_cSliderInt.sliderValue = (float)iIntData / (float)iAttributeMax;
            m_cSliderInfantry.sliderValue = (float)cHero.GeniusInfantry / (float)iAptitudeMax;
            m_cSliderArcher.sliderValue = (float)cHero.GeniusArcher / (float)iAptitudeMax;
            m_cSliderKnight.sliderValue = (float)cHero.GeniusKnight / (float)iAptitudeMax;
            m_cSliderEquip.sliderValue = (float)cHero.GeniusEquip / (float)iAptitudeMax;

            // Buttons are checked again on each refresh, so a button hidden earlier becomes active
            // again whenever its value is below the cap.
            m_cBtnAddStr.SetActiveRecursively(iStrData < iAttributeMax ? true : false);
            m_cBtnAddInt.SetActiveRecursively(iIntData < iAttributeMax ? true : false);
            m_cBtnAddInfantry.SetActiveRecursively(cHero.GeniusInfantry < iAptitudeMax ? true : false);
            m_cBtnAddArcher.SetActiveRecursively(cHero.GeniusArcher < iAptitudeMax ? true : false);
            m_cBtnAddKnight.SetActiveRecursively(cHero.GeniusKnight < iAptitudeMax ? true : false);
            m_cBtnAddEquip.SetActiveRecursively(cHero.GeniusEquip < iAptitudeMax ? true : false);

            // Same 40-point key shift for ITransfer 1 strength and intelligence as in Show.
            HeroTrainResourcesTable cStrCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(32, cHero.ITransfer == 1 ? iStrData - 40 : iStrData);
            HeroTrainResourcesTable cIntCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(16, cHero.ITransfer == 1 ? iIntData - 40 : iIntData);
            HeroTrainResourcesTable cInfantryCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(8, cHero.GeniusInfantry);
            HeroTrainResourcesTable cArcherCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(4, cHero.GeniusArcher);
            HeroTrainResourcesTable cKnightCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(2, cHero.GeniusKnight);
            HeroTrainResourcesTable cEquipCostData = Game.Base.Singleton<HeroTrainResourcesTableManager>.GetInstance().GetHeroTrainResT(1, cHero.GeniusEquip);

            // Cost labels with the dash fallback, as in Show.
            if (cStrCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostWoodNum, cStrCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostIronNum, cStrCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostFoodNum, cStrCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostMoneyNum, cStrCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbStrCostWoodNum.text = cStrCostData.IWood.ToString();
                m_cLbStrCostIronNum.text = cStrCostData.IIron.ToString();
                m_cLbStrCostFoodNum.text = cStrCostData.IFood.ToString();
                m_cLbStrCostMoneyNum.text = cStrCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbStrCostMoneyNum, 0, 0);

                m_cLbStrCostWoodNum.text = "-";
                m_cLbStrCostIronNum.text = "-";
                m_cLbStrCostFoodNum.text = "-";
                m_cLbStrCostMoneyNum.text = "-";
            }

            if (cIntCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostWoodNum, cIntCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostIronNum, cIntCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostFoodNum, cIntCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostMoneyNum, cIntCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbIntCostWoodNum.text = cIntCostData.IWood.ToString();
                m_cLbIntCostIronNum.text = cIntCostData.IIron.ToString();
                m_cLbIntCostFoodNum.text = cIntCostData.IFood.ToString();
                m_cLbIntCostMoneyNum.text = cIntCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbIntCostMoneyNum, 0, 0);

                m_cLbIntCostWoodNum.text = "-";
                m_cLbIntCostIronNum.text = "-";
                m_cLbIntCostFoodNum.text = "-";
                m_cLbIntCostMoneyNum.text = "-";
            }


            if (cInfantryCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostWoodNum, cInfantryCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostIronNum, cInfantryCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostFoodNum, cInfantryCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostMoneyNum, cInfantryCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbInfantryCostWoodNum.text = cInfantryCostData.IWood.ToString();
                m_cLbInfantryCostIronNum.text = cInfantryCostData.IIron.ToString();
                m_cLbInfantryCostFoodNum.text = cInfantryCostData.IFood.ToString();
                m_cLbInfantryCostMoneyNum.text = cInfantryCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbInfantryCostMoneyNum, 0, 0);

                m_cLbInfantryCostWoodNum.text = "-";
                m_cLbInfantryCostIronNum.text = "-";
                m_cLbInfantryCostFoodNum.text = "-";
                m_cLbInfantryCostMoneyNum.text = "-";
            }

            if (cArcherCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostWoodNum, cArcherCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostIronNum, cArcherCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostFoodNum, cArcherCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostMoneyNum, cArcherCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbArcherCostWoodNum.text = cArcherCostData.IWood.ToString();
                m_cLbArcherCostIronNum.text = cArcherCostData.IIron.ToString();
                m_cLbArcherCostFoodNum.text = cArcherCostData.IFood.ToString();
                m_cLbArcherCostMoneyNum.text = cArcherCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbArcherCostMoneyNum, 0, 0);

                m_cLbArcherCostWoodNum.text = "-";
                m_cLbArcherCostIronNum.text = "-";
                m_cLbArcherCostFoodNum.text = "-";
                m_cLbArcherCostMoneyNum.text = "-";
            }


            if (cKnightCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostWoodNum, cKnightCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostIronNum, cKnightCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostFoodNum, cKnightCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostMoneyNum, cKnightCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbKnightCostWoodNum.text = cKnightCostData.IWood.ToString();
                m_cLbKnightCostIronNum.text = cKnightCostData.IIron.ToString();
                m_cLbKnightCostFoodNum.text = cKnightCostData.IFood.ToString();
                m_cLbKnightCostMoneyNum.text = cKnightCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbKnightCostMoneyNum, 0, 0);

                m_cLbKnightCostWoodNum.text = "-";
                m_cLbKnightCostIronNum.text = "-";
                m_cLbKnightCostFoodNum.text = "-";
                m_cLbKnightCostMoneyNum.text = "-";
            }

            if (cEquipCostData != null)
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostWoodNum, cEquipCostData.IWood, Role.ROLE.GetBaseProperty().WoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostIronNum, cEquipCostData.IIron, Role.ROLE.GetBaseProperty().IronNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostFoodNum, cEquipCostData.IFood, Role.ROLE.GetBaseProperty().FoodNum);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostMoneyNum, cEquipCostData.IMoney, Role.ROLE.GetBaseProperty().MoneyNum);

                m_cLbEquipCostWoodNum.text = cEquipCostData.IWood.ToString();
                m_cLbEquipCostIronNum.text = cEquipCostData.IIron.ToString();
                m_cLbEquipCostFoodNum.text = cEquipCostData.IFood.ToString();
                m_cLbEquipCostMoneyNum.text = cEquipCostData.IMoney.ToString();
            }
            else
            {
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostWoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostIronNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostFoodNum, 0, 0);
                Game.Utili.GameGUIUtility.SetLabelColor(m_cLbEquipCostMoneyNum, 0, 0);

                m_cLbEquipCostWoodNum.text = "-";
                m_cLbEquipCostIronNum.text = "-";
                m_cLbEquipCostFoodNum.text = "-";
                m_cLbEquipCostMoneyNum.text = "-";
            }
        }
    }

    //刷新当前训练课本数量显示
    public void RefreshItem()
    {
        // Only updates an open panel. It does not check m_lCurHeroID, because the item counts read
        // here belong to the role, not to the hero.
        if (m_bShow)
        {
            // Same enable/disable rule as the end of Show: after a zero count, an add click shows
            // the shortage message instead of sending.
            int iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_STRENGTH);
            if (iStrNum == 0)
            {
                m_cLbStrNum.enabled = false;
            }
            else
            {
                // A non-zero count enables the label, so the matching add click sends a request.
                m_cLbStrNum.enabled = true;
                m_cLbStrNum.text = iStrNum.ToString();
            }

            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_INTELLIGENCE);
            if (iStrNum == 0)
            {
                m_cLbIntNum.enabled = false;
            }
            else
            {
                m_cLbIntNum.enabled = true;
                m_cLbIntNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_INFANTRY);
            if (iStrNum == 0)
            {
                m_cLbInfantryNum.enabled = false;
            }
            else
            {
                m_cLbInfantryNum.enabled = true;
                m_cLbInfantryNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_ARCHER);
            if (iStrNum == 0)
            {
                m_cLbArcherNum.enabled = false;
            }
            else
            {
                m_cLbArcherNum.enabled = true;
                m_cLbArcherNum.text = iStrNum.ToString();
            }

            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_KNIGHT);
            if (iStrNum == 0)
            {
                m_cLbKnightNum.enabled = false;
            }
            else
            {
                m_cLbKnightNum.enabled = true;
                m_cLbKnightNum.text = iStrNum.ToString();
            }


            iStrNum = Role.ROLE.GetItemProperty().GetItemNum(ID_ADD_EQUIP);
            if (iStrNum == 0)
            {
                m_cLbEquipNum.enabled = false;
            }
            else
            {
                m_cLbEquipNum.enabled = true;
                m_cLbEquipNum.text = iStrNum.ToString();
            }

        }
    }

    /// <summary>
    /// Moves the panel before hiding it through the base.
    /// </summary>
    public override void Hiden()
    {
        // Moves the panel root to local position (110000, 110000, 110000) before the base hide
        // runs.
        SetLocalPos(Vector3.one * 110000);
        base.Hiden();
    }

    /// <summary>
    /// Clears the selection before the base teardown.
    /// </summary>
    public override void Destory()
    {
        // Reset to -1, so a later Show draws no hero until LCurHeroID is set again.
        m_lCurHeroID = -1;
        base.Destory();
    }

}
