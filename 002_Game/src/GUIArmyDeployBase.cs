/*
 * Runs a pre-battle deployment panel made of three parts: a scrollable list of the player's
 * armies, five deployment slots, and an enemy part that shows the enemy armies, shows closed
 * slots, or shows a notice instead. CreateGUI builds the panel once. Callers then supply data
 * through SetPlayerArmysInfo, SetPlayerArmyDeploy and SetEnemyArmyInfos, choose an enemy mode with
 * EnemyDeployOpen, EnemyDeployClose or AddNotice, and call Refresh, which destroys and rebuilds
 * every list container and slot card from that data. The two input handlers share the slot-to-army
 * array m_lstPlayerDeployID, the per-army container and selection maps, and the drag fields, and
 * keep them in step as armies are clicked, moved between slots or dragged out of the list. Presses
 * and clicks end in RefreshFightPoint, which combines the fight points of deployed armies as the
 * square root of their summed squares.
 */
using System.Collections.Generic;
using System;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUIArmyDeployBase : GUIBase
{
    /// <summary>
    /// Slot counts that size the player slot array and the enemy slot array; the GUI paths are
    /// built with indices 0 up to these counts minus one.
    /// </summary>
    public const int MAX_BATTLE_DEPLOY_PLAYER = 5;
    public const int MAX_BATTLE_DEPLOY_ENEMY = 5;
    /// <summary>
    /// These equal the literal thresholds 50 and 0.6 that the list drag handler uses to decide
    /// between scrolling the list and dragging an army out of it.
    /// </summary>
    public const float DRAG_EFFECT_WIDTH = 50.0f;
    public const float DRAG_EFFECT_SWITCH = 0.6f;

    /// <summary>
    /// Sprite names for the back of an enemy slot: the first is used when the enemy deployment is
    /// shown, the second when it is closed.
    /// </summary>
    public const string SPRITE_ARMY_BACK_SHOW = "List_Frame";
    public const string SPRITE_ARMY_BACK_CLOSE = "secret";


    /// <summary>
    /// Resource paths loaded with Resources.Load: the main panel, the prefabs for the list
    /// container and the army card, the two effect atlases, the enemy part and the notice part.
    /// </summary>
    private const string RES_MAIN = "GUIArmyDeploy/ArmyDeploy";
    private const string RES_PLAYER_ARMY_CONTAINER = "GUIArmyDeploy/PlayerArmyContainer";
    private const string RES_PLAYER_ARMY = "GUIArmyDeploy/PlayerArmyObj";
    private const string RES_ATLAS_EFFECT = "Atlas/Effect/DeployEffect";
    private const string RES_ATLAS_ICON_OTHER = "Atlas/Icon/Other_icon";
    private const string RES_OBJ_ENEMY_DEPLOY = "GUIArmyDeploy/EnemyDeployPart";
    private const string RES_OBJ_INFO_PART = "GUIArmyDeploy/Info_Part";

    /// <summary>
    /// Child paths looked up with transform.Find under the panel root, or under the enemy part for
    /// the enemy fight point label and slots.
    /// </summary>
    private const string GUI_BTN_CANCEL = "All_Button/Cancel";
    private const string GUI_BTN_FIGHT = "All_Button/Fight";
    private const string GUI_OBJ_PLAYER_ARMY_PARENT = "Dats/PlayerArmys";
    private const string GUI_PLAYER_DEPLOY = "Dats/PlayerDeploy";
    /// <summary>
    /// Appended to GUI_PLAYER_DEPLOY together with a slot index, so slot 2 resolves to
    /// "Dats/PlayerDeploy/ArmyParent2".
    /// </summary>
    private const string GUI_DEPLOY_PLAYER_ARMY_PARENT = "/ArmyParent";
    private const string GUI_DARG = "DragParent";
    private const string GUI_BTN_ARMY_SUPPLE = "All_Button/ArmyAutoSupple";
    private const string GUI_LABEL_PLAYER_FIGHT_POINT = "Dats/PlayerDeploy/PlayerFightPoint";
    private const string GUI_OBJ_EFFECT_PARENT = "Dats/EffectParent";
    private const string GUI_OBJ_ENEMY_DEPLOY_PARENT = "Dats/EnemyDeployParent";
    private const string GUI_LABEL_ENEMY_FIGHT_POINT = "EnemyFightPoint";
    /// <summary>
    /// Suffixed with the slot index, giving the enemy slot names "Army0" to "Army4".
    /// </summary>
    private const string GUI_DEPLOY_ENEMY_ARMY = "Army";
    private const string GUI_LABEL_INFO = "Panel/Text";

    /// <summary>
    /// Child names inside an army card or list container, shared by the player cards, the list
    /// containers and the enemy slots.
    /// </summary>
    private const string ARMY_NAME = "Name";
    private const string ARMY_NUM = "ArmyNum";
    private const string ARMY_ICON = "Icon";
    private const string ARMY_BACK = "Back";
    private const string ARMY_ICON_BACK = "IconBack";
    private const string ARMY_LV = "LV";
    private const string ARMY_CONTAIN_LABEL_STATE = "State";
    private const string ARMY_CONTAIN_PARENT = "Parent";
    public const string ARMY_CONTAIN_IS_SELECT = "IsSelect";

    /// <summary>
    /// Prefabs cached by CreateGUI and instantiated again on every Refresh and every drag or add.
    /// </summary>
    private GameObject m_cResPlayerArmyContainer = null;
    private GameObject m_cResPlayerObj = null;

    private GameObject m_cPlayerArmyContainerParent = null;
    private UILabel m_cLabelPlayerFightPoint = null;
    private UILabel m_cLabelEnemyFightPoint = null;
    private GameObject m_cEnemyPartParent = null;

    /// <summary>
    /// Holds the dragged card while it follows the pointer, so the card is not clipped by the list
    /// or bound to a slot.
    /// </summary>
    public GameObject m_cDragParent = null;

    /// <summary>
    /// Non-null only while a drag is in progress. It is set when a drag starts and cleared to null
    /// once the drop has been resolved.
    /// </summary>
    public GameObject m_cDragItem = null;
    protected GameObject m_cBtnFight = null;
    protected GameObject m_cBtnQuit = null;
    protected GameObject m_cEffectParent = null;

    /// <summary>
    /// Set by EnemyDeployOpen, cleared by EnemyDeployClose and AddNotice. Refresh fills enemy
    /// slots, and RefreshFightPoint shows the enemy fight point, only when it is true.
    /// </summary>
    private bool m_bShowEnemyDeploy = false;

    /// <summary>
    /// The slot objects in slot order; index i here matches index i of m_lstPlayerDeployID.
    /// </summary>
    protected GameObject[] m_lstPlayerDeployParentObjs = new GameObject[MAX_BATTLE_DEPLOY_PLAYER];
    protected GameObject[] m_lstEnemyDeployObjs = new GameObject[MAX_BATTLE_DEPLOY_ENEMY];

    /// <summary>
    /// Both maps are keyed by army ID and rebuilt by Refresh. The second map is true while that
    /// army sits in a slot; a true value blocks clicking that container again or dragging it out
    /// again.
    /// </summary>
    public Dictionary<long, GameObject> m_mapPlayerArmyContainerObjs = new Dictionary<long, GameObject>();
    public Dictionary<long, bool> m_mapPlayerArmyContainerSelect = new Dictionary<long, bool>();


    /// <summary>
    /// Army ID per slot, with 0 meaning an empty slot. The input handlers and Hiden write into this
    /// array directly.
    /// </summary>
    protected long[] m_lstPlayerDeployID = new long[MAX_BATTLE_DEPLOY_PLAYER];

    /// <summary>
    /// ID of the army being dragged, or -1 when no drag is active.
    /// </summary>
    public long m_lDragArmyID = -1;


    /// <summary>
    /// Army data by ID. Refresh lays containers out in this map's enumeration order, which follows
    /// the sorted order used in SetPlayerArmysInfo.
    /// </summary>
    public Dictionary<long, DeployPlayerArmyInfo> m_mapPlayerArmyInfos = new Dictionary<long, DeployPlayerArmyInfo>();
    private List<DeployEnemyArmyInfo> m_lstEnemyInfos = new List<DeployEnemyArmyInfo>();

    /// <summary>
    /// Drag mode flags for list containers. isMoving locks the gesture into scrolling and isDraging
    /// into dragging a card out; both are reset on press.
    /// </summary>
    public bool isMoving = false;
    public bool isDraging = false;


    /// <summary>
    /// Running totals of the pointer deltas for the current list gesture. They are compared against
    /// the thresholds and reset on press.
    /// </summary>
    public float m_fDragDistanceX = 0.0f;
    public float m_fDragDistanceY = 0.0f;
    /// <summary>
    /// Layout cursor for list containers. Each container steps 78 units down, so the third
    /// container sits at y = -156 before any scroll offset.
    /// </summary>
    public Vector3 m_cVectorNextPlayerArmyPos = Vector3.zero;
    public Vector3 m_cVectorNextPlayerArmyDis = new Vector3(0, -78, 0);
    /// <summary>
    /// Current vertical scroll of the list and its upper bound. Refresh sets the bound; the drag
    /// handler clamps the offset to the range 0 to the bound.
    /// </summary>
    public float m_fDragContainerOffsetY = 0.0f;
    public float m_fDragContainerMaxOffsetY = 0.0f;

    /// <summary>
    /// Read only in CreateGUI, so setting it to false has to happen before CreateGUI to hide the
    /// auto-supply button.
    /// </summary>
    protected bool m_bSuppleSoldierEnable = true;

    /// <summary>
    /// When false, slot clicks do not remove armies and the list container handler ignores every
    /// input.
    /// </summary>
    protected bool m_bAddOrRemoveArmyEnable = true;

    /// <summary>
    /// Created by AddEffectFight and advanced once per frame in Update.
    /// </summary>
    private TDAnimation m_cAni;

    /// <summary>
    /// Supplied from outside through the setter below; it is only shown, rounded up, by
    /// RefreshFightPoint.
    /// </summary>
    private float m_fEnemyFightPoint = 0.0f;

    public float FEnemyFightPoint
    {
        set { m_fEnemyFightPoint = value; }
    }


    //------------------------------------------------------------------------

    public GUIArmyDeployBase(GUIManager guiMgr) :
           base(guiMgr)
    {
        // Places this GUI on the panel layer managed by GUIManager.
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    //------------------------------------------------------------------------
    public override void Initialize()
    {
    }

    //------------------------------------------------------------------------------
    protected virtual bool CreateGUI()
    {
        // Makes creation one-shot: a second call returns false and leaves the existing panel
        // untouched.
        if (m_cGUIObject != null)
        {
            return false;
        }

        GameObject parent = GameObject.Find("ROOT/Anchor_Center").gameObject;
        GameObject obj = (GameObject)Resources.Load(RES_MAIN);
        m_cResPlayerArmyContainer = (GameObject)Resources.Load(RES_PLAYER_ARMY_CONTAINER);
        m_cResPlayerObj = (GameObject)Resources.Load(RES_PLAYER_ARMY);

        // Instantiates the panel and attaches it under the screen-centre anchor before any
        // children are looked up.
        m_cGUIObject = (GameObject)GameObject.Instantiate(obj);
        this.SetParent(parent.transform);


        m_cLabelPlayerFightPoint = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_FIGHT_POINT).GetComponent<UILabel>();
        m_cLabelPlayerFightPoint.text = "我军战斗力:";
        m_cEnemyPartParent = m_cGUIObject.transform.Find(GUI_OBJ_ENEMY_DEPLOY_PARENT).gameObject;
        m_cEffectParent = m_cGUIObject.transform.Find(GUI_OBJ_EFFECT_PARENT).gameObject;
        GameObject btnArmySupple = m_cGUIObject.transform.Find(GUI_BTN_ARMY_SUPPLE).gameObject;
        m_cBtnQuit = m_cGUIObject.transform.Find(GUI_BTN_CANCEL).gameObject;
        m_cBtnFight = m_cGUIObject.transform.Find(GUI_BTN_FIGHT).gameObject;
        m_cPlayerArmyContainerParent = m_cGUIObject.transform.Find(GUI_OBJ_PLAYER_ARMY_PARENT).gameObject;
        m_cDragParent = m_cGUIObject.transform.Find(GUI_DARG).gameObject;

        // Deactivates the auto-supply button when supplying is turned off for this screen.
        if (!m_bSuppleSoldierEnable)
        {
            btnArmySupple.SetActiveRecursively(false);
        }

        // Caches each slot object and registers OnPlayerDeploy on it. The slot index is passed as
        // arg[0], which is how the handler knows which slot fired.
        for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
        {
            m_lstPlayerDeployParentObjs[i] = m_cGUIObject.transform.Find(GUI_PLAYER_DEPLOY + GUI_DEPLOY_PLAYER_ARMY_PARENT + i).gameObject;
            GUIComponentEvent evt = m_lstPlayerDeployParentObjs[i].AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(this.OnPlayerDeploy, new object[] { i });
        }

        GUIComponentEvent componentDispath = btnArmySupple.AddComponent<GUIComponentEvent>();
        componentDispath.AddIntputDelegate(this.OnAutoArmySupple);

        return true;
    }

    //-------------------------------------------------------------------------
    protected void AddEffectFight()
    {
        // The first sprite in the effect atlas is the start frame. TDAnimation then plays the
        // "idel" sequence in ping-pong mode, and Update advances it each frame.
        UIAtlas atlas = (UIAtlas)Resources.Load(RES_ATLAS_EFFECT, typeof(UIAtlas));
        UISprite uiPlayEffect = NGUITools.AddSprite(this.m_cEffectParent, atlas, atlas.spriteList[0].name);
        m_cAni = new TDAnimation(atlas, uiPlayEffect);
        m_cAni.Play("idel", TDAnimationMode.PingPong);

        // Adds a centred flag sprite at pixel-perfect size, offset a little down and toward the
        // camera on top of the effect.
        UISprite uiFlag = NGUITools.AddSprite(this.m_cEffectParent,
            (UIAtlas)Resources.Load(RES_ATLAS_ICON_OTHER, typeof(UIAtlas)), "Zhan");
        uiFlag.pivot = UIWidget.Pivot.Center;
        uiFlag.MakePixelPerfect();
        uiFlag.transform.localPosition = new Vector3(0, -10, -15);
    }

    //---------------------------------------------------------------------
    public void SetAutoArmySupple(long[] armyIDs, int[] soldierNums)
    {
        // The two arrays are read in parallel, so soldierNums needs at least as many entries as
        // armyIDs, and every ID has to exist in m_mapPlayerArmyInfos. Each army's soldier count is
        // overwritten. If any new count is below its hero's Leader value, one message is shown
        // after the loop; with leaders of 100 and counts of 100 and 80, one message appears. The
        // fight point is not recomputed here.
        bool res = true;
        for (int i = 0; i < armyIDs.Length; i++)
        {
            long armyID = armyIDs[i];
            int soldierNum = soldierNums[i];

            DeployPlayerArmyInfo armyInfo = m_mapPlayerArmyInfos[armyID];
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.heroID);
            armyInfo.soldierNum = soldierNum;
            if (armyInfo.soldierNum < hero.Leader)
            {
                res = false;
            }
        }

        if (!res)
        {
            string strings = GAMESTRING.STRING(3007);
            GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(strings);
        }
    }


    //------------------------------------------------------------------------
    public void SetPlayerArmyDeploy(long[] armys)
    {
        // The array is stored by reference, so later slot edits and the zeroing done in Hiden
        // write into the caller's array.
        m_lstPlayerDeployID = armys;
    }

    //-------------------------------------------------------------------------
    public void SetPlayerArmysInfo(List<DeployPlayerArmyInfo> armys)
    {
        // The map is replaced, not cleared. The caller's list is sorted in place by OnCompare
        // before insertion, and a duplicate armyID makes Add throw.
        m_mapPlayerArmyInfos = new Dictionary<long, DeployPlayerArmyInfo>();
        armys.Sort(new System.Comparison<DeployPlayerArmyInfo>(this.OnCompare));
        foreach (DeployPlayerArmyInfo armyInfo in armys)
        {
            m_mapPlayerArmyInfos.Add(armyInfo.armyID, armyInfo);
        }
    }

    //-------------------------------------------------------------------------
    public int OnCompare(DeployPlayerArmyInfo armyInfo1, DeployPlayerArmyInfo armyInfo2)
    {
        // Orders armies for the list. Armies whose state GetArmyContainState reports as true go
        // after the others. After that, higher hero Quality comes first, then higher Level, then
        // higher Exp. For example, Quality 3 against 2 returns -1, so the first army leads. With
        // equal quality and levels 10 against 12 it returns 1, so the second army leads.
        int isNone = 0;
        Hero hero1 = Role.ROLE.GetHeroProperty().GetHero(armyInfo1.heroID);
        Hero hero2 = Role.ROLE.GetHeroProperty().GetHero(armyInfo2.heroID);
        bool handle1 = m_cGUIMgr.GetGUIMonsterArmyList().GetArmyContainState(armyInfo1.armyState);
        bool handle2 = m_cGUIMgr.GetGUIMonsterArmyList().GetArmyContainState(armyInfo2.armyState);

        // When exactly one of the two armies has a true state, that army goes last, and this step
        // decides the order before any hero comparison.
        if (handle1 != handle2)
        {
            if (handle1)
            {
                isNone = 1;
            }
            else
            {
                isNone = -1;
            }
            return isNone;
        }

        if (hero1.Quality > hero2.Quality)
        {
            isNone = -1;
        }
        if (hero1.Quality < hero2.Quality)
        {
            isNone = 1;
        }
        if (hero1.Quality == hero2.Quality)
        {
            // With equal quality, the army with the lower level sorts later. When levels are also
            // equal, Exp decides; equal Exp yields 1.
            isNone = (hero1.Level > hero2.Level) ? -1 : 1;
            if (hero1.Level == hero2.Level)
            {
                isNone = (hero1.Exp > hero2.Exp) ? -1 : 1;
            }
        }

        return isNone;
    }

    //-------------------------------------------------------------------------
    public void SetEnemyArmyInfos(List<DeployEnemyArmyInfo> armys)
    {
        // The previously stored list is emptied in place before the field takes the caller's list
        // by reference.
        if (m_lstEnemyInfos != null)
        {
            m_lstEnemyInfos.Clear();
        }

        m_lstEnemyInfos = armys;
    }

    //-------------------------------------------------------------------------
    public void RefreshFightPoint()
    {
        // Combines deployed armies as sqrt(sum of squares): two armies of 300 and 400 give
        // sqrt(90000 + 160000) = 500. Empty slots (ID 0) are skipped, and a null slot array leaves
        // the total at 0.
        double totalFightPoint = 0;
        if (m_lstPlayerDeployID != null)
        {
            for (int i = 0; i < m_lstPlayerDeployID.Length; i++)
            {
                long armyID = m_lstPlayerDeployID[i];

                if (armyID != 0)
                {
                    if (m_mapPlayerArmyInfos.ContainsKey(armyID))
                    {
                        DeployPlayerArmyInfo armyInfo = m_mapPlayerArmyInfos[armyID];

                        float fightPoi = (float)GameLogicManager.CalCulaArmyFightPoint(armyInfo.heroID, armyInfo.soldierNum, armyInfo.soldierType);

                        totalFightPoint = totalFightPoint + Math.Pow(fightPoi, 2);
                    }
                    else
                    {
                        // A slot holding an ID that has no info is reset to empty as a side
                        // effect, so it also stops counting in later passes.
                        m_lstPlayerDeployID[i] = 0;
                    }
                }
            }
            totalFightPoint = Math.Sqrt(totalFightPoint);
        }

        // The total is rounded up for display, so 499.2 shows as 500.
        m_cLabelPlayerFightPoint.text = "我军战斗力:" + Math.Ceiling(totalFightPoint);
        if (m_bShowEnemyDeploy)
        {
            // The enemy label exists whenever this flag is true, because EnemyDeployOpen assigns
            // the label before setting the flag.
            m_cLabelEnemyFightPoint.text = "敌军战斗力:" + Mathf.Ceil(m_fEnemyFightPoint);
        }
        else
        {
            // In the closed or notice mode the label may never have been created, hence the null
            // check.
            if (m_cLabelEnemyFightPoint != null)
            {
                m_cLabelEnemyFightPoint.text = string.Empty;
            }

        }
    }

    //------------------------------------------------------------------------
    public override bool Update()
    {
        // Advances the fight effect's frame animation when AddEffectFight has created it.
        if (m_cAni != null)
        {
            m_cAni.Update();
        }
        return base.Update();
    }

    //-------------------------------------------------------------------------
    public override void Refresh()
    {
        // Starts a full rebuild. Unity's Destroy only takes effect at the end of the frame, so
        // indexing GetChild(i) up to the original child count still reaches every old container.
        m_mapPlayerArmyContainerObjs.Clear();
        m_mapPlayerArmyContainerSelect.Clear();
        int playerCount = m_cPlayerArmyContainerParent.transform.childCount;
        for (int i = 0; i < playerCount; i++)
        {
            GameObject.Destroy(m_cPlayerArmyContainerParent.transform.GetChild(i).gameObject);
        }
        m_cVectorNextPlayerArmyPos = Vector3.zero;
        for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
        {
            // Removes the card in each slot; CreatePlayerObj names every card "PlayerArmyObj",
            // which is what this Find relies on.
            Transform deploy = m_lstPlayerDeployParentObjs[i].transform.Find("PlayerArmyObj");
            if (deploy != null)
            {
                GameObject.Destroy(deploy.gameObject);
            }
        }

        int PlayerIndex = 0;
        foreach (DeployPlayerArmyInfo armyInfo in m_mapPlayerArmyInfos.Values)
        {
            // Finds the slot this army occupies, or -1 when it is not deployed.
            int depIndex = -1;
            for (int j = 0; j < m_lstPlayerDeployID.Length; j++)
            {
                if (m_lstPlayerDeployID[j] == armyInfo.armyID)
                {
                    depIndex = j;
                    break;
                }
            }
            GameObject contain = (GameObject)GameObject.Instantiate(m_cResPlayerArmyContainer);
            // Containers are named Player0, Player1 and so on, and each one is placed one step
            // below the previous.
            contain.name = "Player" + PlayerIndex++;
            contain.transform.parent = m_cPlayerArmyContainerParent.transform;
            contain.transform.localScale = Vector3.one;
            contain.transform.localPosition = m_cVectorNextPlayerArmyPos;
            m_cVectorNextPlayerArmyPos += m_cVectorNextPlayerArmyDis;

            UILabel labelState = contain.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_LABEL_STATE).GetComponent<UILabel>();
            GameObject goParent = contain.transform.Find(ARMY_CONTAIN_PARENT).gameObject;
            GameObject goSelect = contain.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
            goSelect.SetActiveRecursively(false);
            // The virtual state check picks one of two fixed texts and colour pairs. The same flag
            // is also passed to the container's input handler, where a true value blocks
            // click-to-add and drag-out.
            bool handle = SetArmyContainState(labelState, armyInfo);
            if (handle)
            {
                labelState.text = "忙";
                labelState.color = NGUITools.ParseColor("C88383", 0);
                labelState.effectColor = NGUITools.ParseColor("564c4c", 0);
            }
            else
            {
                labelState.text = "闲";
                labelState.color = NGUITools.ParseColor("719970", 0);
                labelState.effectColor = NGUITools.ParseColor("564c4c", 0);
            }

            GameObject armyObj = CreatePlayerObj(armyInfo, goParent);
            // The list card's collider is turned off so that the card itself never becomes the
            // raycast hit the drop code compares against.
            armyObj.collider.enabled = false;

            GUIComponentEvent event1 = contain.AddComponent<GUIComponentEvent>();
            // arg[0] is the army ID and arg[1] the state flag, which OnPlayerArmyContainer casts
            // back to long and bool.
            event1.AddIntputDelegate(this.OnPlayerArmyContainer, new object[] { armyInfo.armyID, handle });

            m_mapPlayerArmyContainerObjs.Add(armyInfo.armyID, contain);
            m_mapPlayerArmyContainerSelect.Add(armyInfo.armyID, false);

            // A deployed army also gets a card in its slot, and its container shows the selected
            // marker with a short scale-in pop.
            if (depIndex != -1)
            {
                GameObject obj = m_lstPlayerDeployParentObjs[depIndex];
                GameObject objArmy = CreatePlayerObj(armyInfo, obj);
                objArmy.collider.enabled = false;

                GameObject goContainer = m_mapPlayerArmyContainerObjs[armyInfo.armyID];
                goSelect = goContainer.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                goSelect.SetActiveRecursively(true);
                iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);
                m_mapPlayerArmyContainerSelect[armyInfo.armyID] = true;
            }
        }

        // Enemy infos fill the enemy slots in list order; entries beyond the fifth are ignored.
        if (m_bShowEnemyDeploy)
        {
            if (m_lstEnemyInfos != null)
            {
                
                for (int i = 0; i < m_lstEnemyInfos.Count; i++)
                {
                    if (i >= m_lstEnemyDeployObjs.Length)
                    {
                        break;
                    }
                    GameObject enemys = m_lstEnemyDeployObjs[i];
                    DeployEnemyArmyInfo armyInfo = m_lstEnemyInfos[i];
                    SoldierTable soldierTable = SoldierTableManager.GetInstance().GetSoldier(armyInfo.soldierType);

                    UISprite armyIcon = enemys.transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();
                    UILabel armyName = enemys.transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
                    UILabel armyNum = enemys.transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();

                    HeroTable heroTable = HeroTableManager.GetInstance().GetHero(armyInfo.heroTableID);
                    // An enemy whose hero table is missing leaves its slot blank and moves on to
                    // the next.
                    if (heroTable == null)
                    {
                        armyIcon.enabled = false;
                        armyName.text = string.Empty; 
                        armyName.text = string.Empty;
                        armyNum.text = string.Empty;
                        continue;
                    }


                    // The player's hero uses the army's own head icon. Others use the table icon.
                    bool isPlayer = heroTable.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
                    if (isPlayer)
                    {
                        GameGUIUtility.GUISetHeroIconMiddle(armyIcon, armyInfo.heroIcon.ToString(), isPlayer);
                    }
                    else
                    {
                        GameGUIUtility.GUISetHeroIconMiddle(armyIcon, heroTable.Icon, isPlayer);
                    }

                    // The name is prefixed with the quality colour derived from the table's
                    // quality and heroTraner, and the outline uses the quality outline colour.
                    armyName.text = Hero.GetHeroQualityColor(heroTable.Quality, armyInfo.heroTraner) + armyInfo.heroName;
                    armyName.effectColor = (Color)Hero.GetHeroQualityOutLineColor(heroTable.Quality);

                    // The soldier line is written only when the soldier table is found; otherwise
                    // the slot keeps the empty text set when it was opened.
                    if (soldierTable != null)
                    {
                        armyNum.text = soldierTable.Name + " " + armyInfo.soldierNum;
                    }
                }
            }
        }

        // Total list height is the container count times 78. Subtracting the clip height gives the
        // scroll bound; for example, 10 containers (780) in a 400-high clip give 380. When
        // everything fits the bound is zero or negative, and the drag handler then does not
        // scroll.
        float sum = -m_mapPlayerArmyContainerObjs.Values.Count * m_cVectorNextPlayerArmyDis.y;
        float height = m_cPlayerArmyContainerParent.GetComponent<UIPanel>().clipRange.w;
        m_fDragContainerMaxOffsetY = sum - height;
        // The fight point is recomputed here because the slot IDs may have been replaced before
        // this call.
        RefreshFightPoint();
        base.Refresh();
    }

    //-------------------------------------------------------------------------
    public GameObject CreatePlayerObj(DeployPlayerArmyInfo armyInfo, GameObject parent)
    {
        // Builds one army card from the player's hero and the soldier table. The card is named
        // "PlayerArmyObj" so slot code can find it. With a null parent it is left at the scene
        // root.
        SoldierTable soldierTable = SoldierTableManager.GetInstance().GetSoldier(armyInfo.soldierType);
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.heroID);

        GameObject armyObj = (GameObject)GameObject.Instantiate(m_cResPlayerObj);
        armyObj.name = "PlayerArmyObj";

        if (parent != null)
        {
            armyObj.transform.parent = parent.transform;
            armyObj.transform.localScale = Vector3.one;
            armyObj.transform.localPosition = Vector3.zero;

            // Tells NGUI the hierarchy changed so the card is picked up by the new parent's panel.
            NGUITools.MarkParentAsChanged(parent);
        }

        UISprite armyIcon = armyObj.transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();
        UILabel armyName = armyObj.transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
        UILabel armyNum = armyObj.transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();
        UILabel armyLV = armyObj.transform.Find(GUIArmyDeployBase.ARMY_LV).GetComponent<UILabel>();

        // The player's own hero quality is flagged so the icon helper can treat the icon
        // differently.
        bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
        GameGUIUtility.GUISetHeroIconMiddle(armyIcon, hero.Icon, isPlayer);

        armyName.text = hero.GetHeroQualityColor() + hero.Name;
        armyName.effectColor = (Color)Hero.GetHeroQualityOutLineColor(hero.Quality);

        armyNum.text = soldierTable.Name + " " + armyInfo.soldierNum;

        armyLV.text = "Lv" + hero.Level;


        return armyObj;
    }

    //---------------------------------------------------------------------
    //检查武将是否要对应可选择的武将
    protected virtual bool SetArmyContainState(UILabel state, DeployPlayerArmyInfo armyInfo)
    {
        // Returns true for armyState 0, 2, 4 or 6. Refresh shows that result through the state
        // text and colours and passes it to the container's handler. Subclasses can override the
        // rule.
        bool handle = false;

        if (armyInfo.armyState == 0 ||
            armyInfo.armyState == 2 ||
            armyInfo.armyState == 4 ||
            armyInfo.armyState == 6)
        {
            handle = true;
        }
        return handle;
    }

    //---------------------------------------------------------------------
    protected void EnemyDeployClose()
    {
        // Builds the closed variant of the enemy part. Each enemy slot is cached as Army0 to
        // Army4, and its icon, name and count are hidden, with the back sprite switched to the
        // closed sprite.
        GameObject enemyDeploy = (GameObject)GameObject.Instantiate(Resources.Load(RES_OBJ_ENEMY_DEPLOY));
        enemyDeploy.transform.parent = m_cEnemyPartParent.transform;
        enemyDeploy.transform.localPosition = Vector3.zero;
        enemyDeploy.transform.localScale = Vector3.one;

        m_cLabelEnemyFightPoint = enemyDeploy.transform.Find(GUI_LABEL_ENEMY_FIGHT_POINT).GetComponent<UILabel>();
        m_cLabelEnemyFightPoint.text = string.Empty;

        // This first pass caches the enemy slot objects; the second pass below reads them back.
        for (int i = 0; i < m_lstEnemyDeployObjs.Length; i++)
        {
            m_lstEnemyDeployObjs[i] = enemyDeploy.transform.Find(GUI_DEPLOY_ENEMY_ARMY + i).gameObject;
            UISprite armyIcon = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();
            UILabel armyName = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
            UILabel armyNum = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();

            armyIcon.enabled = false;
            armyName.text = string.Empty;
            armyNum.text = string.Empty;
        }

        foreach (GameObject deploy in m_lstEnemyDeployObjs)
        {
            UISprite back = deploy.transform.Find(GUIArmyDeployBase.ARMY_BACK).GetComponent<UISprite>();
            UISprite iconBack = deploy.transform.Find(GUIArmyDeployBase.ARMY_ICON_BACK).GetComponent<UISprite>();
            UILabel armyNum = deploy.transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();
            UILabel armyName = deploy.transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
            UISprite armyIcon = deploy.transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();

            armyIcon.enabled = false;
            back.spriteName = SPRITE_ARMY_BACK_CLOSE;
            iconBack.enabled = false;
            armyNum.enabled = false;
            armyName.enabled = false;
        }

        m_cLabelEnemyFightPoint.text = string.Empty;
        // With the flag false, Refresh leaves the enemy slots alone and RefreshFightPoint blanks
        // the enemy label.
        m_bShowEnemyDeploy = false;
    }

    //-------------------------------------------------------------------------
    protected void EnemyDeployOpen()
    {
        // Same construction as the closed variant, but the icons, texts and icon backs are enabled
        // and the back uses the shown sprite. Setting the flag lets Refresh fill the slots and
        // RefreshFightPoint print the enemy fight point.
        GameObject enemyDeploy = (GameObject)GameObject.Instantiate(Resources.Load(RES_OBJ_ENEMY_DEPLOY));
        enemyDeploy.transform.parent = m_cEnemyPartParent.transform;
        enemyDeploy.transform.localPosition = Vector3.zero;
        enemyDeploy.transform.localScale = Vector3.one;

        m_cLabelEnemyFightPoint = enemyDeploy.transform.Find(GUI_LABEL_ENEMY_FIGHT_POINT).GetComponent<UILabel>();
        m_cLabelEnemyFightPoint.text = "敌军战斗力:";

        for (int i = 0; i < m_lstEnemyDeployObjs.Length; i++)
        {
            m_lstEnemyDeployObjs[i] = enemyDeploy.transform.Find(GUI_DEPLOY_ENEMY_ARMY + i).gameObject;
            UISprite armyIcon = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();
            UILabel armyName = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
            UILabel armyNum = m_lstEnemyDeployObjs[i].transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();

            armyIcon.enabled = false;
            armyName.text = string.Empty;
            armyNum.text = string.Empty;
        }

        foreach (GameObject deploy in m_lstEnemyDeployObjs)
        {
            UISprite back = deploy.transform.Find(GUIArmyDeployBase.ARMY_BACK).GetComponent<UISprite>();
            UISprite iconBack = deploy.transform.Find(GUIArmyDeployBase.ARMY_ICON_BACK).GetComponent<UISprite>();
            UILabel armyNum = deploy.transform.Find(GUIArmyDeployBase.ARMY_NUM).GetComponent<UILabel>();
            UILabel armyName = deploy.transform.Find(GUIArmyDeployBase.ARMY_NAME).GetComponent<UILabel>();
            UISprite armyIcon = deploy.transform.Find(GUIArmyDeployBase.ARMY_ICON).GetComponent<UISprite>();

            armyIcon.enabled = true;
            back.spriteName = SPRITE_ARMY_BACK_SHOW;
            iconBack.enabled = true;
            armyNum.enabled = true;
            armyName.enabled = true;
        }

        m_bShowEnemyDeploy = true;
    }

    //-------------------------------------------------------------------------
    protected void AddNotice(string str)
    {
        // Puts a text notice into the enemy part in place of enemy slots. The flag is cleared so
        // Refresh does not try to fill enemy slots.
        GameObject objInfo = (GameObject)GameObject.Instantiate(Resources.Load(RES_OBJ_INFO_PART));
        objInfo.transform.parent = m_cEnemyPartParent.transform;
        objInfo.transform.localPosition = Vector3.zero;
        objInfo.transform.localScale = Vector3.one;

        UILabel miscInfo = objInfo.transform.Find(GUI_LABEL_INFO).GetComponent<UILabel>();
        miscInfo.text = str;

        m_bShowEnemyDeploy = false;
    }

    //---------------------------------------------------------------------
    public override void Hiden()
    {
        // Clears all per-session data. The slot IDs are zeroed inside the array passed to
        // SetPlayerArmyDeploy, so the caller's array is reset too.
        m_mapPlayerArmyInfos.Clear();
        m_mapPlayerArmyContainerObjs.Clear();
        m_mapPlayerArmyContainerSelect.Clear();
        m_lstEnemyInfos.Clear();

        // Same deferred-Destroy pattern as Refresh: every child still exists while the index loop
        // runs.
        int playerCount = m_cPlayerArmyContainerParent.transform.childCount;
        for (int i = 0; i < playerCount; i++)
        {
            GameObject.Destroy(m_cPlayerArmyContainerParent.transform.GetChild(i).gameObject);
        }

        m_cVectorNextPlayerArmyPos = Vector3.zero;
        for (int i = 0; i < m_lstPlayerDeployParentObjs.Length; i++)
        {
            Transform deployParent = m_lstPlayerDeployParentObjs[i].transform.Find("PlayerArmyObj");
            if (deployParent != null)
            {
                GameObject.Destroy(deployParent.gameObject);
            }
            m_lstPlayerDeployID[i] = 0;
        }

        // Enemy part children are destroyed only once a fight point label has been assigned, which
        // only EnemyDeployOpen and EnemyDeployClose do.
        if (m_cLabelEnemyFightPoint != null)
        {
            Debug.Log("Destroy EnemyDeploy");
            playerCount = m_cEnemyPartParent.transform.childCount;
            for (int i = 0; i < playerCount; i++)
            {
                GameObject.Destroy(m_cEnemyPartParent.transform.GetChild(i).gameObject);
            }
        }

        base.Hiden();
    }

    //---------------------------------------------------------------------
    public override void Destory()
    {
        // The base teardown runs first; only then are the maps and the enemy list emptied.
        base.Destory();

        m_mapPlayerArmyContainerObjs.Clear();
        m_mapPlayerArmyContainerSelect.Clear();
        m_mapPlayerArmyInfos.Clear();
        m_lstEnemyInfos.Clear();
    }

    //----------------------------------------------------------------------------
    protected void OnPlayerDeploy(GUI_INPUT_INFO info, object[] arg)
    {
        // arg[0] is the index of the slot the handler was registered on, and the drop code treats
        // that slot as where the drag started. While m_bDone is set, a press does nothing.
        // Otherwise, with a drag active, the drop is resolved with a UI raycast at the pointer.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {
            int nIndex = (int)arg[0];
            long armyID = m_lstPlayerDeployID[nIndex];
            GameObject armyObj = m_lstPlayerDeployParentObjs[nIndex];

            if (info.m_bDone)
            {
            }
            else if (m_cDragItem != null)
            {
                RaycastHit hit;
                hit = new RaycastHit();

                bool ishit = UICamera.Raycast(Input.mousePosition, ref hit);

                if (ishit)
                {
                    GameObject dragStopHitObj = hit.collider.gameObject;

                    int playerIndex = -1;
                    for (int i = 0; i < this.m_lstPlayerDeployParentObjs.Length; i++)
                    {
                        if (dragStopHitObj.Equals(this.m_lstPlayerDeployParentObjs[i]))
                        {
                            playerIndex = i;
                            break;
                        }
                    }

                    if (playerIndex != -1)
                    {
                        // Dropping onto an occupied slot swaps the two armies. If army 11 is
                        // dragged from slot 0 onto slot 3 holding army 22, slot 3 becomes 11, the
                        // card for 22 tweens back into slot 0, and slot 0 becomes 22.
                        if (this.m_lstPlayerDeployID[playerIndex] != 0)
                        {
                            long stopHitArmyID = m_lstPlayerDeployID[playerIndex];

                            m_cDragItem.transform.parent = dragStopHitObj.transform;

                            NGUITools.MarkParentAsChanged(dragStopHitObj);
                            m_cDragItem.transform.localScale = Vector3.one;
                            // iTween's default is set to local space, so the MoveTo target of
                            // Vector3.zero is the new parent's local origin.
                            iTween.Defaults.isLocal = true;
                            iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);

                            m_lstPlayerDeployID[playerIndex] = this.m_lDragArmyID;

                            GameObject stopHitArmyObj = m_lstPlayerDeployParentObjs[playerIndex].transform.Find("PlayerArmyObj").gameObject;
                            stopHitArmyObj.transform.parent = armyObj.transform;
                            NGUITools.MarkParentAsChanged(armyObj);

                            iTween.MoveTo(stopHitArmyObj, Vector3.zero, 0.5f);

                            m_lstPlayerDeployID[nIndex] = stopHitArmyID;
                        }
                        else
                        {
                            m_cDragItem.transform.parent = dragStopHitObj.transform;

                            NGUITools.MarkParentAsChanged(dragStopHitObj);
                            m_cDragItem.transform.localScale = Vector3.one;
                            iTween.Defaults.isLocal = true;
                            iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);

                            // Dropping onto an empty slot moves the army: the origin slot becomes
                            // empty and the target slot takes the dragged ID.
                            m_lstPlayerDeployID[nIndex] = 0;
                            m_lstPlayerDeployID[playerIndex] = this.m_lDragArmyID;
                        }
                    }
                    else
                    {
                        // A hit on anything other than a slot returns the card to its origin slot
                        // and restores the ID there, which the drag start had cleared.
                        m_cDragItem.transform.parent = armyObj.transform;
                        NGUITools.MarkParentAsChanged(armyObj);
                        m_cDragItem.transform.localScale = Vector3.one;
                        iTween.Defaults.isLocal = true;
                        iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);

                        m_lstPlayerDeployID[nIndex] = this.m_lDragArmyID;
                    }
                }

                // The drag state is cleared whether or not the ray hit anything.
                this.m_lDragArmyID = -1;
                m_cDragItem = null;
            }

            RefreshFightPoint();
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int nIndex = (int)arg[0];
            long armyID = m_lstPlayerDeployID[nIndex];
            GameObject armyObj = m_lstPlayerDeployParentObjs[nIndex];

            // Clicking a filled slot removes that army when removal is allowed: its card is
            // destroyed, its list container is unmarked, and the slot becomes empty.
            if (armyID != 0 && m_bAddOrRemoveArmyEnable)
            {
                GameObject.Destroy(armyObj.transform.Find("PlayerArmyObj").gameObject);

                GameObject armyContainerObj = m_mapPlayerArmyContainerObjs[armyID];
                GameObject goSelect = armyContainerObj.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                goSelect.SetActiveRecursively(false);
                m_mapPlayerArmyContainerSelect[armyID] = false;
                m_lstPlayerDeployID[nIndex] = 0;
            }
            RefreshFightPoint();
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            int nIndex = (int)arg[0];
            long armyID = m_lstPlayerDeployID[nIndex];
            GameObject armyObj = m_lstPlayerDeployParentObjs[nIndex];

            // The first drag event on a filled slot starts a drag, unless the card still has an
            // iTween component from a running tween.
            if (m_cDragItem == null && armyID != 0)
            {
                GameObject dragArmy = armyObj.transform.Find("PlayerArmyObj").gameObject;

                iTween dragITween = dragArmy.GetComponent<iTween>();
                if (dragITween != null)
                {
                    return;
                }

                m_cDragItem = dragArmy;

                // The card is moved under the drag parent while keeping its world position, so it
                // does not jump. The slot is then cleared and the dragged ID remembered until the
                // drop.
                Vector3 worldPos = m_cDragItem.transform.parent.TransformPoint(m_cDragItem.transform.localPosition);
                m_cDragItem.transform.parent = m_cDragParent.transform;
                Vector3 dragPos = m_cDragParent.transform.InverseTransformPoint(worldPos);
                m_cDragItem.transform.localPosition = dragPos;

                m_lstPlayerDeployID[nIndex] = 0;
                this.m_lDragArmyID = armyID;

                NGUITools.MarkParentAsChanged(m_cDragParent);
            }
            else if (m_cDragItem != null)
            {
                Vector3 vec;

                // Later drag events convert the pointer to drag-parent space and place the card at
                // a fixed offset of -100 on x and +35 on y from the pointer.
                Vector3 ss = Input.mousePosition;
                Vector3 inputPos = UICamera.currentCamera.ScreenToWorldPoint(ss);

                Vector3 vec1 = m_cDragItem.transform.parent.InverseTransformPoint(inputPos.x, inputPos.y, 0);
                vec.x = vec1.x - 100;
                vec.y = vec1.y + 35;
                vec.z = 0;
                m_cDragItem.transform.localPosition = vec;
            }
        }
    }

    //-------------------------------------------------------------------------
    protected virtual void OnPlayerArmyContainer(GUI_INPUT_INFO info, object[] arg)
    {
        // All list input is ignored when adding and removing armies is disabled.
        if (!m_bAddOrRemoveArmyEnable)
        {
            return;
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {
            long armyID = (long)arg[0];
            bool handle = (bool)arg[1];

            // A container whose army is already deployed ignores presses, so it cannot start or
            // finish a drag-out.
            bool isSelected = m_mapPlayerArmyContainerSelect[armyID];

            if (isSelected)
            {
                return;
            }

            // While m_bDone is set, the gesture totals and mode flags are reset so the next
            // gesture starts fresh.
            if (info.m_bDone)
            {
                m_fDragDistanceX = 0.0f;
                m_fDragDistanceY = 0.0f;
                isDraging = false;
                isMoving = false;
            }
            else if (m_cDragItem != null)
            {
                m_fDragDistanceX = 0.0f;
                m_fDragDistanceY = 0.0f;

                isDraging = false;
                isMoving = false;

                RaycastHit hit;
                hit = new RaycastHit();

                bool ishit = UICamera.Raycast(Input.mousePosition, ref hit);

                if (ishit)
                {
                    GameObject dragStopHitObj = hit.collider.gameObject;

                    int playerIndex = -1;
                    for (int i = 0; i < this.m_lstPlayerDeployParentObjs.Length; i++)
                    {
                        if (dragStopHitObj.Equals(this.m_lstPlayerDeployParentObjs[i]))
                        {
                            playerIndex = i;
                            break;
                        }
                    }

                    if (playerIndex != -1)
                    {
                        // Dropping a list copy onto an occupied slot replaces that army: the
                        // occupant's card is destroyed and its container unmarked, and the dragged
                        // army's container is marked.
                        if (this.m_lstPlayerDeployID[playerIndex] != 0)
                        {
                            long stopHitArmyID = m_lstPlayerDeployID[playerIndex];

                            GameObject stopHitArmyObj = m_lstPlayerDeployParentObjs[playerIndex].transform.Find("PlayerArmyObj").gameObject;
                            GameObject.Destroy(stopHitArmyObj);

                            GameObject goContainerObj = m_mapPlayerArmyContainerObjs[stopHitArmyID];
                            GameObject goSelect = goContainerObj.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                            goSelect.SetActiveRecursively(false);
                            m_mapPlayerArmyContainerSelect[stopHitArmyID] = false;

                            goContainerObj = m_mapPlayerArmyContainerObjs[this.m_lDragArmyID];
                            goSelect = goContainerObj.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                            goSelect.SetActiveRecursively(true);
                            iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);
                            m_mapPlayerArmyContainerSelect[this.m_lDragArmyID] = true;


                            m_cDragItem.transform.parent = dragStopHitObj.transform;

                            NGUITools.MarkParentAsChanged(dragStopHitObj);
                            m_cDragItem.transform.localScale = Vector3.one;
                            iTween.Defaults.isLocal = true;
                            iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);

                            m_lstPlayerDeployID[playerIndex] = this.m_lDragArmyID;
                        }
                        else
                        {
                            // Dropping onto an empty slot places the copy there and marks the
                            // dragged army's container as deployed.
                            m_cDragItem.transform.parent = dragStopHitObj.transform;
                            m_cDragItem.transform.localScale = Vector3.one;
                            iTween.Defaults.isLocal = true;
                            iTween.MoveTo(m_cDragItem, Vector3.zero, 0.5f);

                            GameObject goContainerObj = m_mapPlayerArmyContainerObjs[this.m_lDragArmyID];
                            GameObject goSelect = goContainerObj.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                            goSelect.SetActiveRecursively(true);
                            iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);

                            m_mapPlayerArmyContainerSelect[armyID] = true;

                            m_lstPlayerDeployID[playerIndex] = armyID;
                        }
                    }
                    else
                    {
                        // A drop away from every slot, or with no raycast hit, destroys the copy
                        // and changes no slot.
                        GameObject.Destroy(m_cDragItem);
                    }
                }
                else
                {
                    GameObject.Destroy(m_cDragItem);
                }

                this.m_lDragArmyID = -1;
                m_cDragItem = null;
            }
            RefreshFightPoint();
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long armyID = (long)arg[0];
            bool handle = (bool)arg[1];

            // A container with a true state flag cannot be added by clicking, and neither can one
            // already deployed.
            if (handle)
            {
                return;
            }

            bool isSelected = m_mapPlayerArmyContainerSelect[armyID];

            if (isSelected)
            {
                return;
            }

            // The clicked army goes into the first empty slot: with slots [11, 0, 22, 0, 0] it
            // lands in slot 1. When all slots are full nothing happens.
            for (int i = 0; i < m_lstPlayerDeployID.Length; i++)
            {
                if (m_lstPlayerDeployID[i] == 0)
                {
                    GameObject armyObj = CreatePlayerObj(m_mapPlayerArmyInfos[armyID], m_lstPlayerDeployParentObjs[i]);

                    GameObject goContainerObj = m_mapPlayerArmyContainerObjs[armyID];
                    // The new card starts at the container's position converted into slot space,
                    // then tweens to the slot centre while scaling up from 0.01.
                    Vector3 worldPos = goContainerObj.transform.parent.TransformPoint(goContainerObj.transform.localPosition);
                    Vector3 pos = m_lstPlayerDeployParentObjs[i].transform.InverseTransformPoint(worldPos);

                    armyObj.transform.localPosition = pos;

                    armyObj.collider.enabled = false;

                    iTween.Defaults.isLocal = true;
                    iTween.MoveTo(armyObj, Vector3.zero, 0.5f);
                    iTween.ScaleFrom(armyObj, new Vector3(0.01f, 0.01f, 0.01f), 0.5f);

                    m_lstPlayerDeployID[i] = armyID;

                    GameObject goContainer = m_mapPlayerArmyContainerObjs[armyID];
                    GameObject goSelect = goContainer.transform.Find(GUIArmyDeployBase.ARMY_CONTAIN_IS_SELECT).gameObject;
                    goSelect.SetActiveRecursively(true);
                    iTween.ScaleFrom(goSelect, goSelect.transform.localScale * 1.5f, 0.2f);


                    m_mapPlayerArmyContainerSelect[armyID] = true;
                    break;
                }
            }
            RefreshFightPoint();
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            long armyID = (long)arg[0];
            bool hanlde = (bool)arg[1];

            // Deltas accumulate over the gesture. percent is |dx / dy|; for example, dx 60 and dy
            // 200 give 0.3, which locks the gesture into scrolling, while dx 60 and dy 50 give
            // 1.2, which allows a drag-out. When dy is still 0 the float division yields infinity,
            // or NaN when both totals are 0.
            float moveX = info.m_vecDelta.x;
            float moveY = info.m_vecDelta.y;

            m_fDragDistanceX += moveX;
            m_fDragDistanceY += moveY;

            float percent = Mathf.Abs(m_fDragDistanceX / m_fDragDistanceY);

            // Until a drag-out starts, every event scrolls the list. The offset is clamped to the
            // range 0 to the bound, but only when the bound is positive: at offset 370 with a
            // bound of 380, moveY 20 clamps to 380.
            if (!this.isDraging)
            {
                if (m_fDragDistanceX > 50 && percent < 0.6f)
                {
                    isMoving = true;
                    isDraging = false;
                }

                if (m_fDragContainerMaxOffsetY > 0)
                {
                    if (m_fDragContainerOffsetY + moveY > m_fDragContainerMaxOffsetY)
                    {
                        m_fDragContainerOffsetY = m_fDragContainerMaxOffsetY;
                    }
                    else if (m_fDragContainerOffsetY + moveY < 0)
                    {
                        m_fDragContainerOffsetY = 0;
                    }
                    else
                    {
                        m_fDragContainerOffsetY += moveY;
                    }                    
                }

                // Containers are laid out again from the top in map order, each shifted by the
                // scroll offset.
                m_cVectorNextPlayerArmyPos = Vector3.zero;
                foreach (GameObject army in m_mapPlayerArmyContainerObjs.Values)
                {
                    Vector3 vec = m_cVectorNextPlayerArmyPos;
                    vec.y += m_fDragContainerOffsetY;
                    army.transform.localPosition = vec;
                    m_cVectorNextPlayerArmyPos += m_cVectorNextPlayerArmyDis;
                }
            }

            // Once isMoving is set, this gesture can no longer drag an army out; deployed armies
            // are also excluded.
            if (!isMoving)
            {
                bool checkChangePos = m_mapPlayerArmyContainerSelect[armyID];

                if (checkChangePos)
                {
                    return;
                }

                if (m_fDragDistanceX > 50 && percent >= 0.6f)
                {
                    isMoving = false;
                    isDraging = true;

                    // A container with a true state flag never enters drag mode, even when the
                    // gesture passes the thresholds.
                    if (hanlde)
                    {
                        isDraging = false;
                    }
                }

                if (isDraging)
                {
                    // The first drag-mode event creates a collider-less copy under the drag parent
                    // at the container's position and records its ID. Later events only move the
                    // copy.
                    if (m_cDragItem == null)
                    {
                        m_cDragItem = CreatePlayerObj(m_mapPlayerArmyInfos[armyID], m_cDragParent);
                        GameObject armyContainerObj = m_mapPlayerArmyContainerObjs[armyID];

                        Vector3 worldPos = armyContainerObj.transform.parent.TransformPoint(armyContainerObj.transform.localPosition);
                        Vector3 pos = m_cDragParent.transform.InverseTransformPoint(worldPos);
                        m_cDragItem.transform.localPosition = pos;

                        m_cDragItem.collider.enabled = false;
                        this.m_lDragArmyID = armyID;
                    }

                    Vector3 vec;

                    Vector3 ss = Input.mousePosition;
                    Vector3 inputPos = UICamera.currentCamera.ScreenToWorldPoint(ss);

                    // The copy follows the pointer with the same -100, +35 offset that the slot
                    // drag uses.
                    Vector3 vec1 = m_cDragItem.transform.parent.InverseTransformPoint(inputPos.x, inputPos.y, 0);
                    vec.x = vec1.x - 100;
                    vec.y = vec1.y + 35;
                    vec.z = 0;
                    m_cDragItem.transform.localPosition = vec;
                }
            }
        }
    }

    //-------------------------------------------------------------------------
    private void OnAutoArmySupple(GUI_INPUT_INFO info, object[] arg)
    {
        // Gathers the deployed army IDs in slot order and sends them as one supply request while
        // the loading GUI is shown. With no army deployed, a message is shown instead.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            List<long> armys = new List<long>();
            foreach (long armyID in m_lstPlayerDeployID)
            {
                if (armyID != 0)
                {
                    armys.Add(armyID);
                }
            }

            if (armys.Count != 0)
            {
                m_cGUIMgr.GetGUILoading().Show();
                SendAgent.GetInstance().ArmyAutoSupple(armys.ToArray());
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("没有可补充的军队");
            }
        }
    }
}
