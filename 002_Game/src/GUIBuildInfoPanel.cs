/*
 * Shows a detail panel for one building in one field. The panel is built lazily from Resources
 * prefabs under the centre anchor and is hidden by moving it off screen. SetBuilding stores the
 * field and building IDs and calls Refresh. Refresh clears the old sections under the Dats/Parent
 * node, then clones the government, barracks, upgrade-cost or upgrade-in-progress sections that
 * match the building's type and state. Buttons are wired through GUIComponentEvent to handlers
 * that either open other panels through GUIManager or send requests through SendAgent, usually
 * after a yes/no dialog. Update refreshes the countdown label and progress slider about once per
 * second while the panel is shown. Show, through CreateGUI, must run before SetBuilding or
 * Refresh, because those dereference the title, parent and remove-button references that CreateGUI
 * caches.
 */
using Game.Base;
using Game.Utili;
using UnityEngine;

/// <summary>
/// Panel registered under GUI_BUILDINFO_LEVELUP on the panel layer. Its only per-building state is
/// the pair mFieldID and mBuildingID, and each handler looks the building up again through these
/// two IDs instead of holding a Building reference.
/// </summary>
public class GUIBuildInfoPanel : GUIBase
{
    #region 消息提示

    private const string MSG_RESOURCES_NOT_ENOUGH = "资源不够";
    /// <summary>
    /// Used by OnUpgrage when no idle hero exists, and it replaces any resource message chosen
    /// there.
    /// </summary>
    private const string MSG_NO_HERO_TO_APPOINT = "没有空闲英雄";

    #endregion

    #region 建筑UI

    private const float SOLDIER_BAR_WIDTH = 609;

    private const float SOLDIER_BAR_HEIGHT = 23;

    /// <summary>
    /// Local Y offsets of the cloned sections under mParent. Government and barracks sit at 0 and
    /// the two upgrade sections at -110, so a type section and an upgrade section stack without
    /// overlapping.
    /// </summary>
    private const float GUI_GOVERMENT_POS_Y = 0;

    private const float GUI_BARRACK_POS_Y = 0;

    private const float GUI_UPGRADE_POS_Y = -110;

    private const float GUI_UPGRADEING_POS_Y = -110;

    /// <summary>
    /// Looked up by GameObject.Find in Initialize, so this path must exist in the scene at that
    /// moment or CreateGUI later fails on SetParent.
    /// </summary>
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";

    /// <summary>
    /// The main prefab is instantiated once in CreateGUI; the four section prefabs below are kept
    /// only as templates and cloned again on every Refresh.
    /// </summary>
    private const string RES_MAIN = "GUIBuild/BuildInfo";

    private const string RES_UPGRADE_DATA = "GUIBuild/Upgrade_data";

    private const string RES_UPGRADEING = "GUIBuild/Upgradeing";

    private const string RES_GOVERNMENT = "GUIBuild/Government";

    private const string RES_BARRACKS = "GUIBuild/BarracksInfo";

    /// <summary>
    /// This and the following paths are resolved from the panel root, so they must match the
    /// BuildInfo prefab hierarchy exactly; Transform.Find returns null on a mismatch and the
    /// following .gameObject or GetComponent throws.
    /// </summary>
    private const string GUI_BTN_CLOSE = "All_Button/Close_Button";

    private const string GUI_BTN_GIVEUP = "All_Button/GiveUPButton";

    private const string GUI_LABEL_INFO = "Dats/Build_ explain_Label";

    private const string GUI_LABEL_LEVEL = "Dats/Build_LV_Label";

    private const string GUI_LABEL_FUNCTION = "Dats/Build_ function_Label";

    private const string GUI_LABEL_TITLE = "Dats/Title";

    private const string GUI_SPRITE_ICON = "Dats/Icon";

    //ui结构信息 解耦需要
    private const string GUI_PARENT = "Dats/Parent";

    //政府详情ui结构信息
    private const string GUI_LABEL_GOVERMENT_HERO = "HeroName";

    /// <summary>
    /// From here the names are looked up under the cloned government section, not the panel root.
    /// </summary>
    private const string GUI_SPRITE_GOVERMENT_HERO_ICON = "HeroIcon";

    private const string GUI_LABEL_GOVERMENT_HERO_SKILL_NAME = "SkillName";

    private const string GUI_LABEL_GOVERMENT_HERO_SKILL_DESCRIPT = "SkillDescript";

    private const string GUI_LABLE_GOVERMENT_HERO_SKILL_EFFECT = "SkillEffect";

    private const string GUI_BTN_GOVERMENT_APPOINT = "Appoint";

    //升级ui结构信息
    private const string GUI_LABEL_CONDITION_WOOD = "condition_Wood";

    /// <summary>
    /// The condition labels, effect label and upgrade button are looked up under the cloned
    /// Upgrade_data section.
    /// </summary>
    private const string GUI_LABEL_CONDITION_IRON = "condition_Iron";

    private const string GUI_LABEL_CONDITION_FOOD = "condition_Food";

    private const string GUI_LABEL_CONDITION_MONEY = "condition_Money";

    private const string GUI_LABEL_EFFECT = "Effect_name";

    private const string GUI_BTN_UPGRADE = "Up_Button";

    //正在升级ui结构信息
    private const string GUI_LABEL_TIME = "ProgressBar/Time";

    /// <summary>
    /// The time label is a child of this same ProgressBar node in the cloned Upgradeing section,
    /// and the hero frames and buttons below are looked up in that section too.
    /// </summary>
    private const string GUI_SLIDER_PROGRESS = "ProgressBar";

    private const string GUI_HERO1_NAME = "Name_1";

    private const string GUI_HERO1_ICON = "Hero_Frame_1";

    private const string GUI_HERO2_NAME = "Name_2";

    private const string GUI_HERO2_ICON = "Hero_Frame_2";

    private const string GUI_HERO3_NAME = "Name_3";

    private const string GUI_HERO3_ICON = "Hero_Frame_3";

    private const string GUI_BTN_CANCEL = "March_Button";

    private const string GUI_BTN_SPEED_UP = "SpeedUp";

    //兵营建筑状态详情界面UI结构信息
    private const string GUI_SOLDIER_MAX = "Dats/MaxSoldier";

    /// <summary>
    /// Looked up under the cloned barracks section, which has its own Dats node.
    /// </summary>
    private const string GUI_SOLDIER_NUM = "Dats/Soldier";

    private const string GUI_BTN_INFANTRY = "Dats/Infantry";

    private const string GUI_BTN_ARCHER = "Dats/Archer";

    private const string GUI_BTN_KNIGHT = "Dats/Knight";

    private const string GUI_BTN_EQUIP = "Dats/Equip";

    private const string GUI_LABEL_INFANTRY_NUM = "Dats/InfantryNum";

    private const string GUI_LABEL_ARCHER_NUM = "Dats/ArcherNum";

    private const string GUI_LABEL_KNIGHT_NUM = "Dats/KnightNum";

    private const string GUI_LABEL_EQUIP_NUM = "Dats/EquipNum";

    // 用于兵种节点
    private const string GUI_SOLDIER_TYPE_SELECT = "Effect";

    #endregion

    #region 变量

    /// <summary>
    /// Section templates loaded in CreateGUI. If any load fails the field stays null, and the
    /// matching Add method then returns without adding that section.
    /// </summary>
    private GameObject mResGovernmentInfo;

    private GameObject mResUpgrade;

    private GameObject mResUpgradeing;

    private GameObject mResBarrack;

    /// <summary>
    /// Found once in Initialize and used as the parent of the panel root.
    /// </summary>
    private GameObject mCAnchor;

    /// <summary>
    /// Container for the per-building sections. ClearAllExInfo destroys every child of it at the
    /// start of each Refresh.
    /// </summary>
    private GameObject mParent;

    /// <summary>
    /// Remove button, shown or hidden on every Refresh according to type and state.
    /// </summary>
    private GameObject mBtnGiveUp;

    private UILabel mTitle;

    //建筑详情
    private UILabel mBarrackSoldierNumLabel;

    /// <summary>
    /// Cached by AddUpgradeing for Update. Once ClearAllExInfo destroys the section, Unity's
    /// overloaded == makes these references compare equal to null, so Update's null checks stop
    /// touching them.
    /// </summary>
    private UILabel mLabelUpgradingTime;

    private UISlider mSliderUpgradingTime;

    //建筑ID
    private long mBuildingID;

    /// <summary>
    /// Set together with mBuildingID in SetBuilding. Hiden does not clear either ID, so confirm
    /// callbacks that fire after the panel hides still target the same building.
    /// </summary>
    private long mFieldID;

    //当前选中要任命的英雄ID
    private long mLCurSelectHeroID;

    //上次刷新时间
    private float mLastTime;

    private Vector3 mVectorNextPos = Vector3.zero;

    private Vector3 mVectorDis = new Vector3(0, 200, 0);

    #endregion

    #region 系统函数

    /// <summary>
    /// The ID set here is also what CheckGuide compares with the guide table to decide whether to
    /// start a guide step.
    /// </summary>
    public GUIBuildInfoPanel(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_iID = GUI_DEFINE.GUI_BUILDINFO_LEVELUP;
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Takes the baseline time for the once-per-second throttle in Update.
    /// </summary>
    public override void Initialize()
    {
        mCAnchor = GameObject.Find(GUI_ANCHOR);
        mLastTime = GameGUIUtility.GameRunTime();
    }

    #endregion

    #region UIinterface

    /// <summary>
    /// Runs once per panel object: the guard returns early while the root exists. The close and
    /// remove handlers below are therefore attached only once, while section handlers are attached
    /// to fresh clones on every Refresh.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        mResGovernmentInfo = Resources.Load(RES_GOVERNMENT) as GameObject;
        mResUpgrade = Resources.Load(RES_UPGRADE_DATA) as GameObject;
        mResUpgradeing = Resources.Load(RES_UPGRADEING) as GameObject;
        mResBarrack = Resources.Load(RES_BARRACKS) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;
        SetParent(mCAnchor.transform);
        SetLocalPos(0, 0);
        SetLocalPos(-100);
        // These cached references outlive Refresh calls, because only the children of mParent are
        // destroyed there.
        mBtnGiveUp = m_cGUIObject.transform.Find(GUI_BTN_GIVEUP).gameObject;
        mTitle = m_cGUIObject.transform.Find(GUI_LABEL_TITLE).GetComponent<UILabel>();
        GameObject btn_close = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        mParent = m_cGUIObject.transform.Find(GUI_PARENT).gameObject;
        // Both handlers take an empty argument array, since the IDs they act on come from the
        // panel's fields.
        GUIComponentEvent oce = btn_close.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnClose, new object[0]);
        oce = mBtnGiveUp.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnGiveUp, new object[0]);
    }

    //设置数据
    public override void Refresh()
    {
        // Sections are added as new clones on every call, so they are cleared first; without this,
        // repeated refreshes would stack copies under mParent.
        ClearAllExInfo();
        Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
        Building building = field != null ? field.GetBuilding(mBuildingID) : null;
        // A missing field or building hides the panel instead of drawing stale data.
        if (field == null || building == null)
        {
            Hiden();
            return;
        }
        // The level and texts come from the table row for the building's ItemID, not from the
        // Building object itself.
        BuildTable buildTable = BuildTableManager.GetInstance().GetBuild(building.ItemID);
        mTitle.text = BuildTableManager.GetInstance().GetBuild(building.ItemID).Name;
        UILabel LV = m_cGUIObject.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        LV.text = buildTable.Level.ToString();
        UILabel info = m_cGUIObject.transform.Find(GUI_LABEL_INFO).GetComponent<UILabel>();
        info.text = BuildTableManager.GetInstance().GetBuild(building.ItemID).Describe;
        UILabel function = m_cGUIObject.transform.Find(GUI_LABEL_FUNCTION).GetComponent<UILabel>();
        function.text = BuildTableManager.GetInstance().GetBuild(building.ItemID).FunctionDes;
        UISprite icon = m_cGUIObject.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
        icon.spriteName = BuildTableManager.GetInstance().GetBuild(building.ItemID).Img;
        icon.MakePixelPerfect();
        // The remove button is hidden while the building is upgrading and for
        // the main hall. Every other case shows it again, because the panel object is reused.
        if (building.State == (int) Building.BUILDING_STATE_UPGRADEING || buildTable.Type == Building.BUILDING_TYPE_MAIN)
        {
            mBtnGiveUp.SetActiveRecursively(false);
        }
        else
        {
            mBtnGiveUp.SetActiveRecursively(true);
        }

        // Each type chooses its extra section, either the government or the barracks info. Every
        // type then shows either the next-level cost (when the state is BUILDING_STATE_NOMAL) or the
        // upgrade-in-progress view (for any other state).
        int buildType = BuildTableManager.GetInstance().GetBuild(building.ItemID).Type;
        if (buildType == (int) (Building.BUILDING_TYPE_MAIN))
        {
            AddGovernmentInfo(building);
            if (building.State == (int) (Building.BUILDING_STATE_NOMAL))
            {
                AddUpgrade(building);
            }
            else
            {
                AddUpgradeing(building);
            }
        }
        else if (buildType == (int) (Building.BUILDING_TYPE_HOUSE))
        {
            if (building.State == (int) (Building.BUILDING_STATE_NOMAL))
            {
                AddUpgrade(building);
            }
            else
            {
                AddUpgradeing(building);
            }
        }
        else if (buildType == (int) (Building.BUILDING_TYPE_BARRACK))
        {
            AddSoldierInfo(building);
            if (building.State == (int) (Building.BUILDING_STATE_NOMAL))
            {
                AddUpgrade(building);
            }
            else
            {
                AddUpgradeing(building);
            }
        }
        else
        {
            if (building.State == (int) (Building.BUILDING_STATE_NOMAL))
            {
                AddUpgrade(building);
            }
            else
            {
                AddUpgradeing(building);
            }
        }
        // The guide check runs after every section exists, and base.Refresh runs last.
        CheckGuide();
        base.Refresh();
    }

    //关闭按钮
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        // Every handler in this panel acts only on CLICK input; other input types are ignored.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnGiveUp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The prompt text is taken from the error table by ID. The panel hides at once, and
            // the remove request is sent only if the player answers yes in OnPressYesNo.
            var em = ErrorMessageTableManager.GetInstance().GetErrorMessage(3302);
            string msg = em.MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYesNo(msg, OnPressYesNo, null);
            Hiden();
        }
    }

    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // This only sends the request; the panel does not update itself here.
            SendAgent.GetInstance().ReqRemoveBuild(mFieldID, mBuildingID);
        }
    }

    //查看地块 拜访
    private void OnLook(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUICityInfo().Show();
            Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
            SendAgent.GetInstance().ReqCityInfo(field.CityID);
        }
    }

    //取消
    private void OnCancel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Same confirm-then-request pattern as removal: the cancel request is sent only from
            // OnCancelConfirm on yes.
            m_cGUIMgr.GetMessage().ShowMessageYesNo("确定取消建筑升级?", OnCancelConfirm, null);
            Hiden();
        }
    }

    private void OnCancelConfirm(bool bCancel, object[] obj)
    {
        if (bCancel)
        {
            SendAgent.GetInstance().ReqCancelLevelUp(mFieldID, mBuildingID);
        }
    }

    //加速
    private void OnSpeedUp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Remaining time is LeftNeedTime minus LCurPassTime, the same quantity shown in the
            // countdown label.
            Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
            Building building = field.GetBuilding(mBuildingID);
            int needItemNum = GameLogicManager.CalcSpeedUpNeedItemNum(building.LeftNeedTime - building.LCurPassTime);
            // The speed-up panel's properties are set before Show, and the price request is sent
            // afterwards.
            m_cGUIMgr.GetGUIBuildAddSpeed().INeedItemNum = needItemNum;
            m_cGUIMgr.GetGUIBuildAddSpeed().IFieldID = mFieldID;
            m_cGUIMgr.GetGUIBuildAddSpeed().IBuildingID = mBuildingID;
            m_cGUIMgr.GetGUIBuildAddSpeed().Show();
            // 请求加速道具的价格信息
            SendAgent.GetInstance().ReqItemPrice((int) COST_TYPE.BUILD_SPEED_UP);
        }
    }

    //更换英雄
    private void OnChangeAppointHero(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The building and field IDs are set before Show and Refresh so that the
            // change-appoint panel draws the right building.
            GUIBuildChangeAppoint appoint = m_cGUIMgr.GetGUIBuildChangeAppoint();
            appoint.LBuildID = mBuildingID;
            appoint.LFiledID = mFieldID;
            appoint.Show();
            appoint.Refresh();
            Hiden();
        }
    }

    //升级
    private void OnUpgrage(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            FieldProperty fieldProperty = Role.ROLE.GetFieldProperty();
            // A checkResult of 0 means the resources suffice. The appoint panel opens only when
            // this holds and at least one hero comes back from GetHeros(false).
            int checkResult = fieldProperty.CheckLevelUpBuildingRes(mFieldID, mBuildingID);
            bool heroIsIdle = Role.ROLE.GetHeroProperty().GetHeros(false).Count > 0 ? true : false;
            if (checkResult == 0 && heroIsIdle)
            {
                GUIBuildAppointPanel gui_AppointPanel = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAppointPanel();
                gui_AppointPanel.Show();
                gui_AppointPanel.SetBuildUpgrade(mFieldID, mBuildingID);
                bool hasHighestIntelligenceHero = gui_AppointPanel.RefreshHighestIntelligenceHero();
                Hiden();
            }
            else
            {
                string msg = string.Empty;
                // checkResult is matched against GAME_DEFINE.RESOURCES_* to name the first resource
                // that is short. Any other nonzero value falls through to a generic message.
                switch (checkResult)
                {
                    case (int) GAME_DEFINE.RESOURCES_WOOD:
                        msg = "[c88383]木材[-]不足，升级或建造【[c88383]林场[-]】可以提高[c88383]木材[-]收入数量! ";
                        break;
                    case (int) GAME_DEFINE.RESOURCES_IRON:
                        msg = "[c88383]铁矿[-]不足，升级或建造【[c88383]矿场[-]】可以提高[c88383]铁矿[-]收入数量! ";
                        break;
                    case (int) GAME_DEFINE.RESOURCES_FOOD:
                        msg = "[c88383]粮食[-]不足，升级或建造【[c88383]农田[-]】可以提高[c88383]粮食[-]收入数量!";
                        break;
                    case (int) GAME_DEFINE.RESOURCES_MONEY:
                        msg = "[c88383]铜钱[-]不足，升级或建造【[c88383]钱庄[-]】可以提高[c88383]铜钱[-]收入数量!";
                        break;
                    case 0:
                        msg = "资源充足，可以建造!";
                        break;
                    default:
                        msg = "未知错误";
                        break;
                }
                // The no-idle-hero message replaces any resource message. For example, with wood
                // short and no idle hero only the hero message is shown. This is also the only way
                // to reach case 0 in the switch above.
                if (!heroIsIdle)
                {
                    msg = MSG_NO_HERO_TO_APPOINT;
                }
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(msg);
            }
        }
    }

    //步兵训练
    private void OnInfantry(GUI_INPUT_INFO info, object[] obj)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = Role.ROLE.GetBaseProperty().ISoldierNum;
            int capa = Role.ROLE.GetBaseProperty().ISoldierCapacity;
            // Only exact equality with the capacity blocks training; the message comes from the
            // error table entry BUILD_CONDITION_LEVEL_NOT_ENOUGH.
            if (num == capa)
            {
                ErrorMessageTable em = ErrorMessageTableManager.GetInstance().GetErrorMessage(ERROR_DEFINE.BUILD_CONDITION_LEVEL_NOT_ENOUGH);
                string msg = em.MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            }
            else
            {
                GUITrainSoldier trainSoldier = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITrainSoldier();
                trainSoldier.Show();
                // The training panel is shown first and then given the field and soldier type.
                trainSoldier.SetSoldierType(mFieldID, (int) GAME_DEFINE.SOLDIER_TYPE_INFANTRY);
            }
        }
    }

    //弓兵训练
    private void OnArcher(GUI_INPUT_INFO info, object[] obj)
    {
        // Same capacity check and flow as infantry, opening training for archers.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = Role.ROLE.GetBaseProperty().ISoldierNum;
            int capa = Role.ROLE.GetBaseProperty().ISoldierCapacity;
            if (num == capa)
            {
                ErrorMessageTable em = ErrorMessageTableManager.GetInstance().GetErrorMessage(ERROR_DEFINE.BUILD_CONDITION_LEVEL_NOT_ENOUGH);
                string msg = em.MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            }
            else
            {
                GUITrainSoldier trainSoldier = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITrainSoldier();
                trainSoldier.Show();
                trainSoldier.SetSoldierType(mFieldID, (int) GAME_DEFINE.SOLDIER_TYPE_ARCHER);
            }
        }
    }

    //骑兵训练
    private void OnKnight(GUI_INPUT_INFO info, object[] obj)
    {
        // Same capacity check and flow as infantry, opening training for knights.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = Role.ROLE.GetBaseProperty().ISoldierNum;
            int capa = Role.ROLE.GetBaseProperty().ISoldierCapacity;
            if (num == capa)
            {
                ErrorMessageTable em = ErrorMessageTableManager.GetInstance().GetErrorMessage(ERROR_DEFINE.BUILD_CONDITION_LEVEL_NOT_ENOUGH);
                string msg = em.MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            }
            else
            {
                GUITrainSoldier trainSoldier = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITrainSoldier();
                trainSoldier.Show();
                trainSoldier.SetSoldierType(mFieldID, (int) GAME_DEFINE.SOLDIER_TYPE_KNIGHT);
            }
        }
    }

    //器械
    private void OnEquip(GUI_INPUT_INFO info, object[] obj)
    {
        // Same capacity check and flow as infantry, opening training for the equipment type.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int num = Role.ROLE.GetBaseProperty().ISoldierNum;
            int capa = Role.ROLE.GetBaseProperty().ISoldierCapacity;
            if (num == capa)
            {
                ErrorMessageTable em = ErrorMessageTableManager.GetInstance().GetErrorMessage(ERROR_DEFINE.BUILD_CONDITION_LEVEL_NOT_ENOUGH);
                string msg = em.MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(msg);
            }
            else
            {
                GUITrainSoldier trainSoldier = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUITrainSoldier();
                trainSoldier.Show();
                trainSoldier.SetSoldierType(mFieldID, (int) GAME_DEFINE.SOLDIER_TYPE_EQUIP);
            }
        }
    }

    //为城镇增加政府界面
    private void AddGovernmentInfo(Building building)
    {
        // Adds the government section for the main hall. It shows the field's manager hero and, if
        // that hero's first skill is an appoint-type skill, the skill's name, description and
        // effect.
        if (mResGovernmentInfo == null)
        {
            return;
        }
        GameObject governmentInfo = GameObject.Instantiate(mResGovernmentInfo) as GameObject;
        // Unlike the rest of the panel, the field is reached here through GameManager's main role,
        // keyed by building.FieldID.
        Field field = Game.Base.Singleton<GameManager>.GetInstance().GetRoleMgr().GetMainRole().GetFieldProperty().GetField(building.FieldID);
        governmentInfo.transform.parent = mParent.transform;
        governmentInfo.transform.localPosition = new Vector3(0, GUI_GOVERMENT_POS_Y, 0);
        governmentInfo.transform.localScale = Vector3.one;
        UILabel heroName = governmentInfo.transform.Find(GUI_LABEL_GOVERMENT_HERO).GetComponent<UILabel>();
        UISprite heroIconse = governmentInfo.transform.Find(GUI_SPRITE_GOVERMENT_HERO_ICON).GetComponent<UISprite>();
        UILabel skillName = governmentInfo.transform.Find(GUI_LABEL_GOVERMENT_HERO_SKILL_NAME).GetComponent<UILabel>();
        UILabel desc = governmentInfo.transform.Find(GUI_LABEL_GOVERMENT_HERO_SKILL_DESCRIPT).GetComponent<UILabel>();
        UILabel effect = governmentInfo.transform.Find(GUI_LABLE_GOVERMENT_HERO_SKILL_EFFECT).GetComponent<UILabel>();
        GameObject btn_appoint = governmentInfo.transform.Find(GUI_BTN_GOVERMENT_APPOINT).gameObject;
        UISprite sprBtn = btn_appoint.transform.Find("Txt").GetComponent<UISprite>();
        // A ManagerHeroID of 0 means no manager is appointed, and the button sprite switches
        // between the JieChu and WeiRen images accordingly.
        if (field.ManagerHeroID != 0)
        {
            sprBtn.spriteName = "JieChu";
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(field.ManagerHeroID);
            heroName.text = hero.GetHeroQualityColor() + hero.Name;
            heroName.effectColor = Hero.GetHeroQualityOutLineColor((int)hero.Quality);
            bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
            GameGUIUtility.GUISetHeroIconMiddle(heroIconse, hero.Icon, isPlayer);
            // Only the hero's first skill is read; any other use-time type shows the table's
            // no-active-skill message in place of the name.
            SkillTable skillTable = SkillTableManager.GetInstance().GetSkill(hero.Skills[0]);
            if (skillTable.UseTime == (int) GAME_DEFINE.SKILL_USETIME_TYPE_APPOINT_HEAD)
            {
                skillName.text = skillTable.Name;
                desc.text = skillTable.Dec;
                // The rate is truncated to an int before display, so for example 12.7 shows as
                // 12%.
                int rate = (int) GameLogicManager.GetSkillEffectRate(hero.Skills[0], hero.Strength, hero.Intelligence, hero.Leader);
                // The property name is taken from SKILL_EFFECT_PROPERTY indexed by the skill's
                // AffectType.
                effect.text = GAME_DEFINE.SKILL_EFFECT_PROPERTY[skillTable.AffectType] + ": " + rate + "%";
            }
            else
            {
                string errMes =
                    Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(
                        ERROR_DEFINE.SKILL_NONE_ACTIVE_SKILL).MessageText;
                skillName.text = errMes;
                desc.text = string.Empty;
                effect.text = string.Empty;
            }
        }
        else //如果没有任命
        {
            sprBtn.spriteName = "WeiRen";
            // The icon is turned off only in this clone, and the next Refresh makes a fresh clone,
            // so it never needs switching back on.
            heroIconse.gameObject.SetActiveRecursively(false);
            heroName.text = string.Empty;
            skillName.text = string.Empty;
            desc.text = string.Empty;
            effect.text = string.Empty;
        }
        // The same button handles both appointing and dismissing; OnGovermentAppoint decides which
        // by reading the field again at click time.
        GUIComponentEvent ce = btn_appoint.AddComponent<GUIComponentEvent>();
        ce.AddIntputDelegate(OnGovermentAppoint, new object[0]);
    }

    //为建筑增加升级表
    private void AddUpgrade(Building building)
    {
        if (mResUpgrade == null)
        {
            return;
        }
        GameObject upglabelLv = GameObject.Instantiate(mResUpgrade) as GameObject;
        upglabelLv.name = "Upgrade_data";
        BuildTable build = BuildTableManager.GetInstance().GetBuild(building.ItemID);
        // The next-level row holds the cost of the upgrade, looked up through the current row's
        // NextID.
        BuildTable buildNext = BuildTableManager.GetInstance().GetBuild(build.NextID);
        upglabelLv.transform.parent = mParent.transform;
        upglabelLv.transform.localPosition = new Vector3(0, GUI_UPGRADE_POS_Y, 0);
        upglabelLv.transform.localScale = Vector3.one;
        UILabel labelConditionWood = upglabelLv.transform.Find(GUI_LABEL_CONDITION_WOOD).GetComponent<UILabel>();
        UILabel labelConditionIron = upglabelLv.transform.Find(GUI_LABEL_CONDITION_IRON).GetComponent<UILabel>();
        UILabel labelConditionFood = upglabelLv.transform.Find(GUI_LABEL_CONDITION_FOOD).GetComponent<UILabel>();
        UILabel labelConditionMoney = upglabelLv.transform.Find(GUI_LABEL_CONDITION_MONEY).GetComponent<UILabel>();
        // A NextID of 0 means there is no next level: every cost reads 0, the button is shown
        // disabled, no click handler is attached, and the effect label is left as the prefab has
        // it.
        if (build.NextID == 0)
        {
            labelConditionWood.text = "0";
            labelConditionIron.text = "0";
            labelConditionFood.text = "0";
            labelConditionMoney.text = "0";
            GameObject btn_upgrade = upglabelLv.transform.Find(GUI_BTN_UPGRADE).gameObject;
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_upgrade, false);
            return;
        }
        labelConditionWood.text = buildNext.DecWoodNum.ToString();
        labelConditionIron.text = buildNext.DecWoodNum.ToString();
        labelConditionFood.text = buildNext.DecWoodNum.ToString();
        labelConditionMoney.text = buildNext.DecWoodNum.ToString();
        UILabel effect = upglabelLv.transform.Find(GUI_LABEL_EFFECT).GetComponent<UILabel>();
        effect.text = build.UplevelEffect;
        float sWood = Role.ROLE.GetBaseProperty().WoodNum;
        float sFood = Role.ROLE.GetBaseProperty().FoodNum;
        float sIron = Role.ROLE.GetBaseProperty().IronNum;
        float sMoney = Role.ROLE.GetBaseProperty().MoneyNum;
        // Each label is coloured by comparing the required amount with the player's stock, which
        // is truncated from float to long first.
        GameGUIUtility.SetLabelColor(labelConditionWood, buildNext.DecWoodNum, (long) sWood);
        GameGUIUtility.SetLabelColor(labelConditionIron, buildNext.DecIronNum, (long) sIron);
        GameGUIUtility.SetLabelColor(labelConditionFood, buildNext.DecFoodNum, (long) sFood);
        GameGUIUtility.SetLabelColor(labelConditionMoney, buildNext.DecMoneyNum, (long) sMoney);
        // The final texts show each resource's own cost from the next-level row.
        labelConditionWood.text = buildNext.DecWoodNum.ToString();
        labelConditionIron.text = buildNext.DecIronNum.ToString();
        labelConditionFood.text = buildNext.DecFoodNum.ToString();
        labelConditionMoney.text = buildNext.DecMoneyNum.ToString();
        GameObject btn = upglabelLv.transform.Find(GUI_BTN_UPGRADE).gameObject;
        GUIComponentEvent oce = btn.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnUpgrage, new object[0]);
    }

    //为建筑添加升级详情
    private void AddUpgradeing(Building building)
    {
        // Adds the in-progress view: countdown, progress bar, cancel and speed-up buttons, and up
        // to three appointed heroes.
        if (mResUpgradeing == null)
        {
            return;
        }
        GameObject upingInfo = GameObject.Instantiate(mResUpgradeing) as GameObject;
        upingInfo.name = "Upgradeing";
        BuildTable build = BuildTableManager.GetInstance().GetBuild(building.ItemID);
        HeroProperty hp = Role.ROLE.GetHeroProperty();
        upingInfo.transform.parent = mParent.transform;
        upingInfo.transform.localPosition = new Vector3(0, GUI_UPGRADEING_POS_Y, 0);
        upingInfo.transform.localScale = Vector3.one;
        // Cached so that Update can keep these widgets moving without rebuilding the section.
        mLabelUpgradingTime = upingInfo.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
        mSliderUpgradingTime = upingInfo.transform.Find(GUI_SLIDER_PROGRESS).GetComponent<UISlider>();
        UILabel heroName1 = upingInfo.transform.Find(GUI_HERO1_NAME).GetComponent<UILabel>();
        UISlicedSprite heroIcon1 = upingInfo.transform.Find(GUI_HERO1_ICON).GetComponent<UISlicedSprite>();
        UILabel heroName2 = upingInfo.transform.Find(GUI_HERO2_NAME).GetComponent<UILabel>();
        UISlicedSprite heroIcon2 = upingInfo.transform.Find(GUI_HERO2_ICON).GetComponent<UISlicedSprite>();
        UILabel heroName3 = upingInfo.transform.Find(GUI_HERO3_NAME).GetComponent<UILabel>();
        UISlicedSprite heroIcon3 = upingInfo.transform.Find(GUI_HERO3_ICON).GetComponent<UISlicedSprite>();
        GameObject btn_cancel = upingInfo.transform.Find(GUI_BTN_CANCEL).gameObject;
        GameObject btn_speedUp = upingInfo.transform.Find(GUI_BTN_SPEED_UP).gameObject;
        GUIComponentEvent oce = btn_cancel.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnCancel, new object[0]);
        oce = btn_speedUp.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnSpeedUp, new object[0]);
        // All three hero frames open the same change-appoint flow, whatever slot is clicked.
        oce = (heroIcon1).gameObject.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnChangeAppointHero, new object[0]);
        oce = (heroIcon2).gameObject.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnChangeAppointHero, new object[0]);
        oce = (heroIcon3).gameObject.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnChangeAppointHero, new object[0]);
        long fieldManagerID = Role.ROLE.GetFieldProperty().GetField(building.FieldID).ManagerHeroID;
        // The calculated build time is multiplied by 1000 to match the units of LeftNeedTime minus
        // LCurPassTime. For example, 60 becomes 60000, and with 15000 remaining the slider is set
        // to (60000 - 15000) / 60000 = 0.75.
        long totalTime = (long) (GameLogicManager.CalCulateBuildingTime(building.ItemID, building.LstAppointHeroID, fieldManagerID)*1000);
        mLabelUpgradingTime.text = GameGUIUtility.UNIXTimeToTimeString(building.LeftNeedTime - building.LCurPassTime);
        mSliderUpgradingTime.sliderValue = (float)((totalTime - (float)(
                                               building.LeftNeedTime - building.LCurPassTime)) / totalTime);
        // Slots 0, 1 and 2 are read. An ID of 0 marks an empty slot, whose name is cleared and
        // whose frame sprite is disabled.
        long firstHeroID = building.GetAppointHeroID(0);
        long secondHeroID = building.GetAppointHeroID(1);
        long thirdHeroID = building.GetAppointHeroID(3 - 1);
        if (firstHeroID != 0)
        {
            heroIcon1.enabled = true;
            Hero firstHero = hp.GetHero(firstHeroID);
            heroName1.text = firstHero.GetHeroQualityColor() + firstHero.Name;
            heroName1.effectColor = Hero.GetHeroQualityOutLineColor((int)firstHero.Quality );
            bool firstHeroIsPlayer = firstHero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
            GameGUIUtility.GUISetHeroIconMiddle(heroIcon1, firstHero.Icon, firstHeroIsPlayer);
        }
        else
        {
            heroName1.text = string.Empty;
            heroIcon1.enabled = false;
        }
        if (secondHeroID != 0)
        {
            heroIcon2.enabled = true;
            Hero secondHero = hp.GetHero(secondHeroID);
            heroName2.text = secondHero.GetHeroQualityColor() + secondHero.Name;
            heroName2.effectColor = Hero.GetHeroQualityOutLineColor((int)secondHero.Quality);
            bool secondHeroIsPlayer = secondHero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
            GameGUIUtility.GUISetHeroIconMiddle(heroIcon2, secondHero.Icon, secondHeroIsPlayer);
        }
        else
        {
            heroName2.text = string.Empty;
            heroIcon2.enabled = false;
        }
        if (thirdHeroID != 0)
        {
            heroIcon3.enabled = true;
            Hero thirdHero = hp.GetHero(thirdHeroID);
            heroName3.text = thirdHero.GetHeroQualityColor() + thirdHero.Name;
            heroName3.effectColor = Hero.GetHeroQualityOutLineColor((int)thirdHero.Quality);
            bool thirdHeroIsPlayer = thirdHero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
            GameGUIUtility.GUISetHeroIconMiddle(heroIcon3, thirdHero.Icon, thirdHeroIsPlayer);
        }
        else
        {
            heroName3.text = string.Empty;
            heroIcon3.enabled = false;
        }
    }

    /**
     * @检查 建造建筑 前置条件
     **/

    public bool CheckBuildCondition(int tableID)
    {
        // Returns true when the build row at tableID has no prerequisite (type or level is 0) or
        // when any building in the current field has the required type at or above the required
        // level. For example, a requirement of type 3 level 5 is met by a type 3 building at level
        // 6.
        int conditionBuildType = BuildTableManager.GetInstance().GetBuild(tableID).ConditionType;
        int conditionLevel = BuildTableManager.GetInstance().GetBuild(tableID).ConditionLevel;
        bool result = false;
        Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
        if (conditionBuildType == 0 || conditionLevel == 0)
        {
            result = true;
            return result;
        }
        // Stops at the first building that meets the requirement; if none does, the result stays
        // false.
        foreach (Building builds in field.GetAllBuilding())
        {
            if (builds.Type == conditionBuildType && builds.Level >= conditionLevel)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /**
     * @增加兵营详情
     **/

    //为建筑增加兵营信息
    private void AddSoldierInfo(Building building)
    {
        // Adds the barracks section with the soldier totals and one training button per soldier
        // type.
        if (mResBarrack == null)
        {
            return;
        }
        GameObject barracksInfo = GameObject.Instantiate(mResBarrack) as GameObject;
        barracksInfo.name = "BarracksInfo";
        Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
        barracksInfo.transform.parent = mParent.transform;
        barracksInfo.transform.localPosition = new Vector3(0, GUI_BARRACK_POS_Y, 0);
        barracksInfo.transform.localScale = Vector3.one;
        UILabel labelBarrackSoldierMax = barracksInfo.transform.Find(GUI_SOLDIER_MAX).GetComponent<UILabel>();
        mBarrackSoldierNumLabel = barracksInfo.transform.Find(GUI_SOLDIER_NUM).GetComponent<UILabel>();
        GameObject btn_infantry = barracksInfo.transform.Find(GUI_BTN_INFANTRY).gameObject;
        GameObject btn_archer = barracksInfo.transform.Find(GUI_BTN_ARCHER).gameObject;
        GameObject btn_knight = barracksInfo.transform.Find(GUI_BTN_KNIGHT).gameObject;
        GameObject btn_equip = barracksInfo.transform.Find(GUI_BTN_EQUIP).gameObject;
        UILabel infNum = barracksInfo.transform.Find(GUI_LABEL_INFANTRY_NUM).GetComponent<UILabel>();
        UILabel archerNum = barracksInfo.transform.Find(GUI_LABEL_ARCHER_NUM).GetComponent<UILabel>();
        UILabel knightNum = barracksInfo.transform.Find(GUI_LABEL_KNIGHT_NUM).GetComponent<UILabel>();
        UILabel equipNum = barracksInfo.transform.Find(GUI_LABEL_EQUIP_NUM).GetComponent<UILabel>();
        GUIComponentEvent oce = btn_infantry.AddComponent<GUIComponentEvent>();
        // Each button is passed itself as the argument, though the training handlers do not read
        // their argument.
        oce.AddIntputDelegate(OnInfantry, new object[] { btn_infantry });
        oce = btn_archer.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnArcher, new object[] { btn_archer });
        oce = btn_knight.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnKnight, new object[] { btn_knight });
        oce = btn_equip.AddComponent<GUIComponentEvent>();
        oce.AddIntputDelegate(OnEquip, new object[] { btn_equip });
        // All numbers are read from the role's base property at Refresh time and are not updated
        // while the panel stays open.
        labelBarrackSoldierMax.text = Role.ROLE.GetBaseProperty().ISoldierCapacity.ToString();
        mBarrackSoldierNumLabel.text = Role.ROLE.GetBaseProperty().ISoldierNum.ToString();
        infNum.text = Role.ROLE.GetBaseProperty().InfantryNum.ToString();
        archerNum.text = Role.ROLE.GetBaseProperty().ArcherNUM.ToString();
        knightNum.text = Role.ROLE.GetBaseProperty().KnightNum.ToString();
        equipNum.text = Role.ROLE.GetBaseProperty().EquipNum.ToString();
    }

    /// <summary>
    /// Destroys every section under mParent. The child count is read once, and Unity's Destroy
    /// takes effect only at the end of the frame, so every GetChild(i) in the loop still finds its
    /// child.
    /// </summary>
    private void ClearAllExInfo()
    {
        mVectorNextPos = Vector3.zero;
        for (int i = 0, iEnd = mParent.transform.childCount; i < iEnd; i++)
        {
            Transform tran = mParent.transform.GetChild(i);
            GameObject.Destroy(tran.gameObject);
        }
    }

    /// <summary>
    /// Only the root is destroyed. Nulling m_cGUIObject lets the next Show rebuild the panel
    /// through CreateGUI.
    /// </summary>
    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            GameObject.Destroy(m_cGUIObject);
        }
        m_cGUIObject = null;
    }

    #endregion

    #region DataFunction

    /// <summary>
    /// Public entry point: stores the IDs and redraws straight away, so the panel must already be
    /// created.
    /// </summary>
    public void SetBuilding(long fieldID, long buildingID)
    {
        mFieldID = fieldID;
        mBuildingID = buildingID;
        Refresh();
    }

    #endregion

    /// <summary>
    /// Returns false while hidden. Otherwise, at most once per second, it redraws the countdown and
    /// slider of an in-progress section that is still alive.
    /// </summary>
    public override bool Update()
    {
        if (!IsShow())
        {
            return false;
        }
        float deltaTime = GameGUIUtility.GameRunTime() - mLastTime;
        if (deltaTime > 1f)
        {
            if (mLabelUpgradingTime != null)
            {
                Building building = Role.ROLE.GetFieldProperty().GetField(mFieldID).GetBuilding(mBuildingID);
                mLabelUpgradingTime.text = GameGUIUtility.UNIXTimeToTimeString(building.LeftNeedTime - building.LCurPassTime);
            }
            if (mSliderUpgradingTime != null)
            {
                Building building = Role.ROLE.GetFieldProperty().GetField(mFieldID).GetBuilding(mBuildingID);
                BuildTable build = BuildTableManager.GetInstance().GetBuild(building.ItemID);
                long fieldManagerID = Role.ROLE.GetFieldProperty().GetField(building.FieldID).ManagerHeroID;
                long totalTime = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, building.LstAppointHeroID, fieldManagerID) * 1000);
                // The same progress fraction as in AddUpgradeing, computed as elapsed time over
                // total time despite its name.
                float leftTime = (totalTime - (building.LeftNeedTime - building.LCurPassTime)) / (float)totalTime;
                // A value of zero or below is raised to 0.1, so for example a fraction of 0 at the
                // very start still draws a short bar.
                if (leftTime <= 0)
                {
                    leftTime = 0.1f;
                }
                mSliderUpgradingTime.sliderValue = leftTime;
            }
            // The overshoot is carried over to keep a steady one-second rhythm. For example, a
            // deltaTime of 1.3 sets the baseline 0.3 s back, so the next refresh comes about 0.7 s
            // later.
            mLastTime = GameGUIUtility.GameRunTime() - (deltaTime - 1.0f);
        }
        return true;
    }

    /// <summary>
    /// Builds the panel on first use, then moves it back on screen, since Hiden parks it far off
    /// screen.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Resume()
    {
        SetLocalPos(0, 0);
        base.Resume();
    }

    /// <summary>
    /// Hiding moves the panel to (10000, 10000) instead of deactivating it, so its sections and
    /// cached widgets stay alive until the next Refresh clears them.
    /// </summary>
    public override void Hiden()
    {
        mBarrackSoldierNumLabel = null;
        SetLocalPos(10000, 10000);
        base.Hiden();
    }

    /***************
     * 指派类功能
     *******************/

    //为政府任命英雄
    private void OnGovermentAppoint(GUI_INPUT_INFO info, object[] arg)
    {
        // With no manager it hides and opens the appoint-manager panel; with a manager it sends a
        // dismiss request for the field and shows the loading panel.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Field field = Role.ROLE.GetFieldProperty().GetField(mFieldID);
            if (field.ManagerHeroID == 0)
            {
                Hiden();
                GUIAppointHeroFieldManagerInBuildInfo appointUI = m_cGUIMgr.GetGUIAppointHeroFieldManagerInBuildInfo();
                appointUI.Show();
                appointUI.Refresh();
            }
            else
            {
                SendAgent.GetInstance().RemoveFieldManagerInBuildingInfo(mFieldID);
                m_cGUIMgr.GetGUILoading().Show();
            }
        }
    }

    /// <summary>
    /// Stores the chosen hero, sends the appoint request for the current field, shows the loading
    /// panel, and re-shows this panel through base.Show without CreateGUI, so the panel must
    /// already exist.
    /// </summary>
    public void AppointHero(long heroID)
    {
        mLCurSelectHeroID = heroID;
        SendAgent.GetInstance().AppointFieldManagerInBuildingInfo(mLCurSelectHeroID, mFieldID);
        m_cGUIMgr.GetGUILoading().Show();
        SetLocalPos(0, 0);
        base.Show();
    }

    /**
     * 
     * 引导检查
     * 
     * */

    public override bool CheckGuide()
    {
        // A guide step starts only when the base check is active and the current guide row targets
        // this panel's ID.
        bool active = base.CheckGuide();
        if (active && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return active;
    }
}
