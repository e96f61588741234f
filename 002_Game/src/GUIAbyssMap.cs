/*
 * Runs one abyss dungeon map as a grid of tiles. Tiles stay fogged until the role comes within two
 * steps, and clicks become a shortest-path walk that Update plays one tile at a time. Walking onto
 * or clicking next to a monster sends an attack request, and collected items sit in a side list
 * from which they can be dragged onto tiles. NewMap loads the map state from the scene table, and
 * Show builds the tile and item objects from it. Hiden destroys those objects and remembers the
 * scroll offset for the next Show. Every method shares the tile type, fog and role position
 * arrays, which persist between Show calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Game.Base;
using Game.Utili;

using CodeTitans.JSon;

/// <summary>
/// Every per-tile array here uses one index, i = y * width + x. For example, on a 5-wide map tile
/// (3, 2) is index 13.
/// </summary>
public class GUIAbyssMap : GUIBase
{
    /// <summary>
    /// Fog sprites, picked per tile with the same row-and-index parity rule that Show uses for
    /// ground images.
    /// </summary>
    private const string GUI_SPRITE_BLACK1 = "cover1";
    private const string GUI_SPRITE_BLACK2 = "cover2";
    private const string RES_MAIN = "GUIAbyssMonster/AbyssMonsterMap";
    private const string RES_MAP_UNIT = "GUIAbyssMonster/AbyssUnit";
    private const string RES_ITEM_UNIT = "GUIAbyssMonster/AbyssItemUnit";//道具显示
    private const string GUI_BTN_CLOSE = "Buttons/Quit";
    private const string GUI_BTN_PROFECT = "Buttons/Profect";
    private const string GUI_BTN_NEXT = "Buttons/Next";
    private const string GUI_OBJ_ITEM_PARENT = "ItemParent";
    private const string GUI_OBJ_PARENT = "Parent";
    private const string GUI_SPRITE_DRAG_ICON = "DragIcon/Icon";
    private const string GUI_LABEL_STEP = "Dats/StepNum";
    private const string GUI_LABEL_MONSTER_NUM = "Dats/MonsterNum";
    private const string GUI_LABEL_PERFECT_STEP = "Dats/PrefectStep";

    private const string GUI_OBJ_EXP = "Exp";
    private const string GUI_BTN_AUTO = "Buttons/Auto";

    private const string GUI_LABEL_ITEM_NAME = "Name";
    private const string GUI_LABEL_ITEM_CONTENT = "Txt";
    private const string GUI_SPRITE_ITEM_ICON = "Icon";
    private const string GUI_LABEL_ITEM_NUM = "Num";
    private const string GUI_SPRITE_ICON = "Icon";			//地图格子显示
    private const string GUI_SPRITE_BOX = "Back";
    private const string GUI_SPRITE_DROP_ICON = "DropIcon";
    private const string GUI_LABEL_DROP_NUM = "DropNum";

    /// <summary>
    /// Prefabs loaded once in CreateGUI and cloned for each grid tile and each item row.
    /// </summary>
    private GameObject m_cResMapUnit;
    private GameObject m_cResMapItemUnit;

    private GameObject m_cObjMapParent;
    private GameObject m_cObjItemParent;
    private GameObject m_cObjExp;
    private UISprite m_cSpriteDragItem;
    private UILabel m_cLabelStepNum;
    private UILabel m_cLabelMonsterNum;
    private UILabel m_cLabelProfectStep;
    private UIDraggablePanel m_cMapDragAblePanel;
    private GameObject m_cBtnProfect;
    private GameObject m_cAuto;
    /// <summary>
    /// The first field is the tile under a dragged item that could accept one, and the second is
    /// the tile whose icon now has the highlight suffix; -1 means none. Update makes the second
    /// follow the first.
    /// </summary>
    private int m_iCurDragMapIndex = -1;
    private int m_iCurMapTileAniIndex = -1;
    private float m_fMapTileAniSpeed = 1.0f;

    /// <summary>
    /// Key for the scene, type and help tables, and sent with most server requests.
    /// </summary>
    private int m_iMapID = 1;
    private int m_iMapTileW;
    private int m_iMapTileH;
    private int m_iRoleEntryIndex;
    private int m_iRoleX;
    private int m_iRoleY;

    /// <summary>
    /// Sized width * height in each Show; Hiden sets the object array to null after destroying the
    /// tiles.
    /// </summary>
    private GameObject[] m_lstTileUnits;//格子
    private UISprite[] m_lstTileUnitsIcon;
    private UISprite[] m_lstTileUnitsBox;
    private UISprite[] m_lstTileUnitsDropIcon;
    private UILabel[] m_lstTileUnitsDropNum;
    /// <summary>
    /// Tile type 0 is ground, 1 a monster, 2 a chest and 3 a teleport, going by the branches below;
    /// other values take their image from the type table. A fog entry is nonzero while its tile is
    /// hidden.
    /// </summary>
    private int[] m_lstTileType;
    private int[] m_lstTileShow;

    //移动状态
    private bool m_bIsMoveing;
    private float m_fMoveStartTime;
    private GameObject m_cMoveObj;
    /// <summary>
    /// Offsets revealed around the role: every (dx, dy) with |dx| + |dy| &lt;= 2, thirteen in all,
    /// starting with the role's own tile.
    /// </summary>
    private int[,] m_lstView = { { 0, 0 }, { -1, 0 }, { -2, 0 }, { 1, 0 }, { 2, 0 }, { 0, 1 }, { 0, 2 }, { 0, -1 }, { 0, -2 }, { -1, -1 }, { 1, -1 }, { -1, 1 }, { 1, 1 } };
    private int[,] m_lstMovePos = { { -1, 0 }, { 1, 0 }, { 0, -1 }, { 0, 1 } };
    /// <summary>
    /// Remaining route as {x, y} pairs, without the start tile; Update takes steps from the front.
    /// Seek may return null, so every user checks for null first.
    /// </summary>
    private List<int[]> m_lstSeekRoad = new List<int[]>();
    /// <summary>
    /// Seconds each route step waits before the role lands on it.
    /// </summary>
    private float m_fMoveSpeed = 0.3f;

    /// <summary>
    /// Map panel position taken in CreateGUI. Hiden stores the scrolled offset from it in
    /// m_cDragPos, and a zero offset makes Show reset the scroll instead of restoring it.
    /// </summary>
    private Vector3 m_cDefaultDragPos;
    private int m_iCurStep;

    private int m_iLeftMonsterNum;
    /// <summary>
    /// Item rows keyed by item ID; m_mapGetItems holds the counts, which can include IDs that have
    /// no row.
    /// </summary>
    private Dictionary<int, GameObject> m_mapItemObjs = new Dictionary<int, GameObject>();
    private Vector3 m_cDragPos = Vector3.zero;
    private Dictionary<int, int> m_mapGetItems = new Dictionary<int, int>();
    private int m_iProfectStep;
    private bool m_bProfect;
    private bool m_bBossBron;

    /// <summary>
    /// Experience to announce on the next Show; AddExpEffect and Update set it back to 0 once
    /// shown.
    /// </summary>
    private int m_iGetExp;
    private float m_fExpEffectStartTime;
    private bool m_bHasComplete;
    private bool m_bLastBattleFail;

    public GUIAbyssMap( GUIManager guiMgr ) : base(guiMgr)
    {
		m_eLayer = GUILAYER.GUI_PANEL;
    }

    public int IMapID
    {
        set { m_iMapID = value; }
        get { return m_iMapID; }
    }

    public int IMapTileW
    {
        get { return m_iMapTileW; }
    }
    public int IMapTileH
    {
        get { return m_iMapTileH; }
    }
    public int IRoleX
    {
        set { m_iRoleX = value; }
        get { return m_iRoleX; }
    }
    public int IRoleY
    {
        set { m_iRoleY = value; }
        get { return m_iRoleY; }
    }
    public int[] LstTileType
    {
        set { m_lstTileType = value; }
        get { return m_lstTileType; }
    }
    /// <summary>
    /// The setter also writes the step label, so it needs CreateGUI to have run first.
    /// </summary>
    public int ICurStep
    {

        set
        {
            m_iCurStep = value;
            m_cLabelStepNum.text = m_iCurStep.ToString();
        }
        get { return m_iCurStep; }
    }
    public int ILeftMonsterNum
    {
        get { return m_iLeftMonsterNum; }
        set { m_iLeftMonsterNum = value; }
    }
    /// <summary>
    /// Replacing this dictionary changes what Show lists and what AddItem counts into; NewMap
    /// clears the one held.
    /// </summary>
    public Dictionary<int, int> MapGetItems
    {
        get { return m_mapGetItems; }
        set { m_mapGetItems = value; }
    }
    public bool BProfect
    {
        get { return m_bProfect; }
        set { m_bProfect = value; }
    }
    public bool BBossBron
    {
        set { m_bBossBron = value; }
        get { return m_bBossBron; }
    }

    public int IGetExp
    {
        get { return m_iGetExp; }
        set { m_iGetExp = value; }
    }
    public bool BHasComplete
    {
        set { m_bHasComplete = value; }
        get { return m_bHasComplete; }
    }

    public bool BLastBattleFail
    {
        set { m_bLastBattleFail = value; }
        get { return m_bLastBattleFail; }
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// Builds the panel once; later calls return at once because m_cGUIObject is already set, so
    /// child lookups and button handlers are bound only one time.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject cAnchorCenter = GameObject.Find("ROOT/Anchor_Center");
        m_cResMapUnit = Resources.Load(RES_MAP_UNIT) as GameObject;
        m_cResMapItemUnit = Resources.Load(RES_ITEM_UNIT) as GameObject;
        // The main prefab is cloned and placed under the centre anchor, and all later Find paths
        // are relative to it.
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(cAnchorCenter.transform);

        m_cObjMapParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
        m_cObjItemParent = m_cGUIObject.transform.Find(GUI_OBJ_ITEM_PARENT).gameObject;


        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cObjExp = m_cGUIObject.transform.Find(GUI_OBJ_EXP).gameObject;
        m_cSpriteDragItem = m_cGUIObject.transform.Find(GUI_SPRITE_DRAG_ICON).GetComponent<UISprite>();
        m_cLabelStepNum = m_cGUIObject.transform.Find(GUI_LABEL_STEP).GetComponent<UILabel>();
        m_cLabelMonsterNum = m_cGUIObject.transform.Find(GUI_LABEL_MONSTER_NUM).GetComponent<UILabel>();
        m_cLabelProfectStep = m_cGUIObject.transform.Find(GUI_LABEL_PERFECT_STEP).GetComponent<UILabel>();
        m_cAuto = m_cGUIObject.transform.Find(GUI_BTN_AUTO).gameObject;

        m_cBtnProfect = m_cGUIObject.transform.Find(GUI_BTN_PROFECT).gameObject;

        // The drag icon stays hidden until an item drag starts in OnItem.
        m_cSpriteDragItem.enabled = false;
        m_cMapDragAblePanel = m_cObjMapParent.GetComponent<UIDraggablePanel>();

        // Saved before any scrolling, so it is the reference for the offset that Hiden stores.
        m_cDefaultDragPos = m_cObjMapParent.transform.localPosition;

        GUIComponentEvent cCompEvent = cBtnClose.AddComponent<GUIComponentEvent>();
        cCompEvent.AddIntputDelegate(OnClose);
        cCompEvent = m_cAuto.AddComponent<GUIComponentEvent>();
        cCompEvent.AddIntputDelegate(OnAuto);

        cCompEvent = m_cBtnProfect.AddComponent<GUIComponentEvent>();
        cCompEvent.AddIntputDelegate(OnProfect);

    }

    /// <summary>
    /// Shows the experience banner and stamps its start time, which Update uses to fade it in over
    /// one second and hide it after two.
    /// </summary>
    void AddExpEffect()
    {
        m_fExpEffectStartTime = GameGUIUtility.GameRunTime();
        GameObject cHeroObj = m_lstTileUnits[m_iRoleY * m_iMapTileW + m_iRoleX];
        Vector3 vHeroPos = cHeroObj.transform.parent.TransformPoint(cHeroObj.transform.localPosition);
        Vector3 vPos = new Vector3(0, 0, -80);
        m_cObjExp.SetActiveRecursively(true);
        m_cObjExp.transform.localPosition = vPos;
        UILabel cText = m_cObjExp.transform.Find("Text").GetComponent<UILabel>();
        cText.text = "英雄获得经验 ："+m_iGetExp.ToString();
        // Cleared here so the same gain is not shown again on the next Show.
        m_iGetExp = 0;

    }

    /// <summary>
    /// Builds the whole map view from the current state, so NewMap (or the property setters) must
    /// have prepared width, height, tile types, fog and role position. It then raises whichever
    /// prompt the state calls for and restores the scroll.
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        // Every per-tile array is reallocated here, which fits the fresh tile objects created
        // below after Hiden destroyed the old ones.
        int iNumTile = m_iMapTileW * m_iMapTileH;

        m_bIsMoveing = false;
        m_cLabelStepNum.text = m_iCurStep.ToString();
        m_cLabelMonsterNum.text = m_iLeftMonsterNum.ToString();
        m_lstTileUnits = new GameObject[iNumTile];
        m_lstTileUnitsIcon = new UISprite[iNumTile];
        m_lstTileUnitsBox = new UISprite[iNumTile];
        m_lstTileUnitsDropIcon = new UISprite[iNumTile];
        m_lstTileUnitsDropNum = new UILabel[iNumTile];

        AbyssMonsterSceneTable cSceneTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterSceneTable(m_iMapID);
        // Reads the perfect-clear step limit from the scene table just for the goal text.
        m_cLabelProfectStep.text = "        " + cSceneTable.IProfectStep.ToString() + "步内击败所有怪物和BOSS！";

        for (int i = 0; i < m_iMapTileW * m_iMapTileH; ++i)
        {
            m_lstTileUnits[i] = GameObject.Instantiate(m_cResMapUnit) as GameObject;
            m_lstTileUnits[i].transform.parent = m_cObjMapParent.transform;
            m_lstTileUnits[i].transform.localScale = Vector3.one;
            // Tiles are 64 units apart, laid out left to right and downward. For example, with
            // width 5, index 7 goes to (128, -64).
            m_lstTileUnits[i].transform.localPosition = new Vector3(i % m_iMapTileW * 64, i / m_iMapTileW * -64, 0.0f);

            m_lstTileUnitsIcon[i] = m_lstTileUnits[i].transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
            m_lstTileUnitsBox[i] = m_lstTileUnits[i].transform.Find(GUI_SPRITE_BOX).GetComponent<UISprite>();
            m_lstTileUnitsDropIcon[i] = m_lstTileUnits[i].transform.Find(GUI_SPRITE_DROP_ICON).GetComponent<UISprite>();
            m_lstTileUnitsDropNum[i] = m_lstTileUnits[i].transform.Find(GUI_LABEL_DROP_NUM).GetComponent<UILabel>();
            m_lstTileUnitsDropIcon[i].enabled = false;
            m_lstTileUnitsDropNum[i].text = string.Empty;

            // In debug mode, an attack request is sent for every monster tile, with step 1.
            if (GameGlobal.debugMode && m_lstTileType[i] == 1)
            {
                Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAttMonster(i, m_iMapID, 1);
            }


            //填写信息
            if (i == m_iRoleY * m_iMapTileW + m_iRoleX)
            {
                m_lstTileUnitsIcon[i].spriteName = "p"+Role.ROLE.GetBaseProperty().RoleSex.ToString() + "0"+ (Role.ROLE.GetBaseProperty().IconIndex + 1).ToString();
                m_lstTileUnitsBox[i].enabled = true;
            }

            else if (m_lstTileShow[i] != 0)
            {
                int iY = i / m_iMapTileW;
                if ((iY) % 2 == 1)
                {
                    m_lstTileUnitsIcon[i].spriteName = (i % 2 == 0) ? GUI_SPRITE_BLACK1 : GUI_SPRITE_BLACK2;
                    m_lstTileUnitsBox[i].enabled = false;
                }
                else
                {
                    m_lstTileUnitsIcon[i].spriteName = (i % 2 == 0) ? GUI_SPRITE_BLACK2 : GUI_SPRITE_BLACK1;
                    m_lstTileUnitsBox[i].enabled = false;
                }
            }
            else if (m_lstTileType[i] == 1)   //小怪
            {
                // The monster image is the icon of the first hero in the monster group that the
                // scene table assigns to this tile index.
                MonsterGroupTable cGroupTable = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(cSceneTable.LstMonsterGroupID[i]);
                HeroTable cHeroTable = Singleton<HeroTableManager>.GetInstance().GetHero(cGroupTable.LstHeros[0]);
                m_lstTileUnitsIcon[i].spriteName = "m" + cHeroTable.Icon;
                m_lstTileUnitsBox[i].enabled = true;

                // A drop item ID of 0 means no drop, and the small icon stays disabled.
                if (cSceneTable.LstMonsterDropItemID[i] != 0)
                {
                    ItemTable cItemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cSceneTable.LstMonsterDropItemID[i]);
                    m_lstTileUnitsDropIcon[i].enabled = true;
                    m_lstTileUnitsDropIcon[i].spriteName = cItemTable.Img + "_s";
                    m_lstTileUnitsDropNum[i].text = "x" + cSceneTable.LstMonsterDropItemNum[i];
                }
            }
            else if (m_lstTileType[i] == 2)     //宝箱
            {
                AbyssMonsterTypeTable cTypeTable =  Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[i]);
                m_lstTileUnitsIcon[i].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[i].enabled = false;
            }
            else if (m_lstTileType[i] == 3)     //传送
            {
                AbyssMonsterTypeTable cTypeTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[i]);
                m_lstTileUnitsIcon[i].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[i].enabled = false;
            }
            else if (m_lstTileType[i] == 0)
            {
                // Ground tiles alternate the scene's two images. For example, with width 4, tile 5
                // (row 1, odd index) gets StrMapTileImg2 and tile 4 gets StrMapTileImg1.
                int iY = i / m_iMapTileW;
                if ((iY) % 2 == 1)
                {
                    m_lstTileUnitsIcon[i].spriteName = (i % 2 == 0) ? cSceneTable.StrMapTileImg1 : cSceneTable.StrMapTileImg2;
                    m_lstTileUnitsBox[i].enabled = false;
                }
                else
                {
                    m_lstTileUnitsIcon[i].spriteName = (i % 2 == 0) ? cSceneTable.StrMapTileImg2 : cSceneTable.StrMapTileImg1;
                    m_lstTileUnitsBox[i].enabled = false;
                }
            }
            else
            {
                AbyssMonsterTypeTable cTypeTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[i]);
                m_lstTileUnitsIcon[i].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[i].enabled = false;
            }

            // Each tile passes its own index to OnUnit through the event arguments.
            GUIComponentEvent cCompEvent = m_lstTileUnits[i].AddComponent<GUIComponentEvent>();
            cCompEvent.AddIntputDelegate(OnUnit, i);

        }

        ///////道具
        int iPosIndex = 0;
        foreach (int iItemID in m_mapGetItems.Keys)
        {
            int iItenNum  = m_mapGetItems[iItemID];
            if (iItenNum <= 0)
            {
                continue;
            }
            GameObject cItemObj = GameObject.Instantiate(m_cResMapItemUnit) as GameObject;
            cItemObj.transform.parent = m_cObjItemParent.transform;
            cItemObj.transform.localScale = Vector3.one;
            cItemObj.transform.localPosition = new Vector3(0,iPosIndex*-110,0);
            UISprite cItemImg = cItemObj.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
            UILabel cItemName = cItemObj.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();
            UILabel cItemContent = cItemObj.transform.Find(GUI_LABEL_ITEM_CONTENT).GetComponent<UILabel>();
            UILabel cItemNum = cItemObj.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();

            ItemTable cTable = Singleton<ItemTableManager>.GetInstance().GetItem(iItemID);
            cItemImg.spriteName = cTable.Img;
            cItemName.text = cTable.Name;
            cItemContent.text = cTable.Describe;
            cItemNum.text = iItenNum.ToString();
            GUIComponentEvent cCompEvent = cItemObj.AddComponent<GUIComponentEvent>();
            cCompEvent.AddIntputDelegate(OnItem, iItemID);

            // Dictionary.Add throws on a repeated key, so this depends on Hiden having cleared
            // m_mapItemObjs since the last Show.
            m_mapItemObjs.Add(iItemID, cItemObj);
            iPosIndex++;
        }
        NGUITools.MarkParentAsChanged(m_cObjItemParent);

        // Runs after the tiles exist because it writes their sprites; it clears the fog around the
        // role's current position.
        OpenBlackTitle();


        // A pending boss prompt takes priority; the "cleared" message only appears when no boss is
        // pending and no monsters remain.
        if (m_bBossBron)
        {
            m_cGUIMgr.GetMessage().ShowMessageYesNo("是否打BOSS？", OnMsgBossYesNo);

        }
        else
        {
            if (m_iLeftMonsterNum == 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("恭喜通关！", OnMsgCompleteYesNo);
                  
            }

        }


  
        // The offset was saved by Hiden; NewMap sets it back to zero, so a new map opens at the
        // default scroll.
        if (m_cDragPos.Equals(Vector3.zero))
        {
            m_cMapDragAblePanel.ResetPosition();
        }
        else
        {
            m_cMapDragAblePanel.MoveRelative(m_cDragPos);
        }


        //战败显示小玩家提升数据
        AbyssHelpTable cAHelper = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterHelpTable(m_iMapID);

        // After a lost battle, the help panel opens if this map has a help table; otherwise the
        // fail panel opens, but only for map IDs up to 15.
        if (m_bLastBattleFail)
        {
            
            if (cAHelper != null)
            {
                GUIAbyssHelp cAbyssHelp = m_cGUIMgr.GetGUIAbyssHelp();
                cAbyssHelp.ITabIndex = m_iMapID;
                cAbyssHelp.Show();
            }
            else if(m_iMapID <= 15)
            {
                //战斗失败提升
                m_cGUIMgr.GetGUIAbyssBattleFail().Show();
            }
        }


        if (m_iGetExp != 0)
        {
            AddExpEffect();
        }
        else
        {
            m_cObjExp.SetActiveRecursively(false);
        }
        // The perfect-clear button is enabled only while the map is not yet marked perfect.
        GameGUIUtility.SetGreenImageButtonEnable(m_cBtnProfect, !m_bProfect);
        // Show places the panel at the origin, and Hiden moves it 10000 units away.
        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// Agreeing sends the boss attack request for this map; declining does nothing.
    /// </summary>
    private void OnMsgBossYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAttBoss(m_iMapID);
        }
    }

    /// <summary>
    /// Only the "yes" answer advances the map index in the abyss list and asks the server for the
    /// scene list.
    /// </summary>
    private void OnMsgCompleteYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            m_cGUIMgr.GetGUIAbyssList().AddMapIndex();
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
        }
    }

    /// <summary>
    /// Resets all per-map state from the scene table: monster count, size, a copy of the tile types
    /// (so later edits leave the table alone), entry position and full fog. Show must follow to
    /// build the tiles.
    /// </summary>
    public void NewMap()
    {
        m_bBossBron = false;
        m_mapGetItems.Clear();
        m_cDragPos = Vector3.zero;
        m_bLastBattleFail = false;
        AbyssMonsterSceneTable cSceneTab = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterSceneTable(m_iMapID);
        m_iLeftMonsterNum = cSceneTab.IMonsterNum;
        m_iMapTileW = cSceneTab.IMapWidth;
        m_iMapTileH = cSceneTab.IMapHeight;
        m_lstTileType = new int[cSceneTab.LstMonsterType.Length];
        cSceneTab.LstMonsterType.CopyTo(m_lstTileType, 0);
        m_iRoleEntryIndex = cSceneTab.IEntryPosIndex;
        m_lstTileShow = new int[m_iMapTileW * m_iMapTileH];
        m_iCurStep = 0;
        for (int i = 0; i < m_iMapTileW * m_iMapTileH; ++i)
        {
            m_lstTileShow[i] = 1;
        }
        // The entry index is split into coordinates. For example, entry 13 on a 5-wide map puts
        // the role at (3, 2).
        m_iRoleX = cSceneTab.IEntryPosIndex % m_iMapTileW;
        m_iRoleY = cSceneTab.IEntryPosIndex / m_iMapTileW;
    }

    /// <summary>
    /// Tears the view down but keeps map state (types, fog, role, counts), so a later Show rebuilds
    /// the same map where it left off.
    /// </summary>
    public override void Hiden()
    {
        // Stores how far the player has scrolled the map so the next Show can MoveRelative by the
        // same amount.
        m_cDragPos = m_cMapDragAblePanel.transform.localPosition - m_cDefaultDragPos;
        SetLocalPos(Vector3.one * 10000);
        if (m_lstSeekRoad != null)
        {
            m_lstSeekRoad.Clear();
        }

        // Unity's Destroy only takes effect at the end of the frame, so childCount and GetChild
        // indices stay valid while this loop runs.
        for (int i = 0; i < m_cObjMapParent.transform.childCount; ++i)
        {
            GameObject.Destroy(m_cObjMapParent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < m_cObjItemParent.transform.childCount; ++i)
        {
            GameObject.Destroy(m_cObjItemParent.transform.GetChild(i).gameObject);
        }

        m_mapItemObjs.Clear();
        m_lstTileUnits = null;


        base.Hiden();

    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Returns false while hidden. Otherwise it runs the banner fade, the route walk and the drag
    /// highlight in that order, then defers to the base update.
    /// </summary>
    public override bool Update()
    {
        if (!m_bShow)
        {
            return false;
        }

        if (m_cObjExp.active)
        {
            float fRateTime = GameGUIUtility.GameRunTime() - m_fExpEffectStartTime;
            UIPanel cPanel = m_cObjExp.GetComponent<UIPanel>();
            // The alpha rises linearly over the first second. For example, 0.5 s after the start
            // it is 0.5.
            if (fRateTime <= 1.0f)
            {
                cPanel.alpha = Mathf.Lerp(0, 1.0f, fRateTime / 1.0f);
            }
            if (fRateTime >= 2.0f)
            {
                m_iGetExp = 0;
                m_cObjExp.SetActiveRecursively(false);
            }
        }

        //路径自动行走
        if (m_lstSeekRoad == null)
        {
            m_lstSeekRoad = new List<int[]>();
        }

        // A new route starts its first step timer on the next frame in which no step is pending.
        if (m_lstSeekRoad.Count > 0 && m_bIsMoveing == false)
        {
            m_bIsMoveing = true;
            m_fMoveStartTime = GameGUIUtility.GameRunTime();
        }


        if (m_bIsMoveing)
        {
            int[] iPos = m_lstSeekRoad[0];
            int iX = iPos[0];
            int iY = iPos[1];

            float fRate = GameGUIUtility.GameRunTime() - m_fMoveStartTime;
            // Each step lands once m_fMoveSpeed (0.3 s) has passed. The step is removed from the
            // route before its tile is acted on.
            if (fRate > m_fMoveSpeed)
            {
                int iP = iY * m_iMapTileW + iX;
                m_bIsMoveing = false;
                m_lstSeekRoad.RemoveAt(0);
                // Reaching a monster tile sends the attack and returns before the role moves or
                // the step count changes; the rest of the route stays queued.
                if (m_lstTileType[iP] == 1)
                {

                    m_cGUIMgr.GetGUILoading().Show();
                    Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAttMonster(iP, m_iMapID, m_iCurStep);
                    return true;
                }
                else if (m_lstTileType[iP] == 3) //传送
                {
                    // A teleport adds its type table's IEffectVal on top of the normal one-step
                    // increment below. For example, an effect of 2 turns 10 steps into 13.
                    m_iCurStep += Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(3).IEffectVal;
                    m_iRoleX = iX;
                    m_iRoleY = iY;

                    OpenBlackTitle();
                }
                else
                {
                    m_iRoleX = iX;
                    m_iRoleY = iY;

                    OpenBlackTitle();

                }
                // The count goes up for every landed step that is not a monster, and the label is
                // refreshed.
                m_iCurStep++;
                m_cLabelStepNum.text = m_iCurStep.ToString();

                m_fMoveStartTime = GameGUIUtility.GameRunTime();
            }

        }

        if (m_cSpriteDragItem.enabled)
        {
            // The highlight only changes when the target tile changes. The old tile gets its plain
            // type image back, and the new one gets the "liang" variant of its type image.
            if (m_iCurDragMapIndex != m_iCurMapTileAniIndex)
            {
                if (m_iCurMapTileAniIndex != -1)
                {
                    AbyssMonsterTypeTable cType = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[m_iCurMapTileAniIndex]);
                    m_lstTileUnitsIcon[m_iCurMapTileAniIndex].spriteName = cType.StrImg;
                }

                m_iCurMapTileAniIndex = m_iCurDragMapIndex;

                if (m_iCurMapTileAniIndex != -1)
                {
                    AbyssMonsterTypeTable cType = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[m_iCurMapTileAniIndex]);
                    m_lstTileUnitsIcon[m_iCurMapTileAniIndex].spriteName = cType.StrImg + "liang";

                }
            }

        }

        return base.Update();
    }

    /// <summary>
    /// Turns a click on a revealed tile into an attack, a route, or nothing. Fogged tiles and
    /// clicks during a step timer are ignored.
    /// </summary>
    void OnUnit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int iTile = (int)arg[0];
            if (m_lstTileShow[iTile] != 0)
            {
                return;
            }

            if (m_bIsMoveing)
            {
                return;
            }
            //如果是怪物
            if (m_lstTileType[iTile] == 1)
            {
                int iPosX = iTile % m_iMapTileW;
                int iPosY = iTile / m_iMapTileW;
                Debug.Log(iPosX + " " + iPosY + " " + m_iRoleX + " " + m_iRoleY);
                // Only orthogonal neighbours count as adjacent. For example, a role at (2, 3) can
                // attack a monster at (3, 3) or (2, 4), but not one at (3, 4).
                if ((Mathf.Abs(iPosX - m_iRoleX) == 1 && Mathf.Abs(iPosY - m_iRoleY) == 0) ||
                    (Mathf.Abs(iPosX - m_iRoleX) == 0 && Mathf.Abs(iPosY - m_iRoleY) == 1))
                {
                    m_cGUIMgr.GetGUILoading().Show();
                    Singleton<SendAgent>.GetInstance().ReqAbyssMonsterAttMonster(iTile, m_iMapID, m_iCurStep);
                    // An adjacent attack cancels any queued route.
                    if (m_lstSeekRoad != null)
                    {
                        m_lstSeekRoad.Clear();
                    }
                    m_bIsMoveing = false;
                    return;
                }
                else
                {
                    // Seek treats monster tiles as blocked, so the target is marked as ground just
                    // for this search and restored afterwards. The route then ends on the monster,
                    // and Update attacks when it arrives.
                    m_lstTileType[iTile] = 0;
                    m_lstSeekRoad = Seek(m_iRoleX, m_iRoleY, iPosX, iPosY);
                    m_lstTileType[iTile] = 1;
                }
                return;
            }

            if (m_lstTileType[iTile] == 2)
            {
                //宝箱不能点
                return;
            }

            if (m_lstTileType[iTile] == 3)
            {

                m_lstSeekRoad = Seek(m_iRoleX, m_iRoleY, iTile % m_iMapTileW, iTile / m_iMapTileW);
                m_fMoveStartTime = GameGUIUtility.GameRunTime() - 2.0f;

                return;
            }

            //获得点击位置的行走路线
            m_lstSeekRoad = Seek(m_iRoleX, m_iRoleY, iTile % m_iMapTileW, iTile / m_iMapTileW);
            m_fMoveStartTime = GameGUIUtility.GameRunTime() - 2.0f;
        }
    }


    /// <summary>
    /// Finds a route from the start tile to the end tile. It returns the tiles after the start as
    /// {x, y} pairs, or null when the end cannot be reached or equals the start. Passable tiles are
    /// the revealed ones of type 0 or 3.
    /// </summary>
    List<int[]> Seek(int startX, int startY, int endX, int endY)
    {
        int[,] shows = new int[m_iMapTileW, m_iMapTileH];
        for (int x = 0; x < m_iMapTileW; ++x)
        {
            for (int y = 0; y < m_iMapTileH; ++y)
            {
                int iP = y * m_iMapTileW + x;
                if (m_lstTileShow[iP] == 0)
                {
                    shows[x, y] = (m_lstTileType[iP] == 0 || m_lstTileType[iP] == 3) ? 0 : 1;//如果第二参数为0为对应地上没有怪物
                }
                else
                {
                    shows[x, y] = 1;
                }
            }
        }


        int iCX = startX - endX;
        int iCY = startY - endY;
        // An orthogonal neighbour that is passable is returned as a one-step route without running
        // the full search.
        if ((iCX == 0 && Mathf.Abs(iCY) == 1) || (iCY == 0 && Mathf.Abs(iCX) == 1))
        {
            if (shows[endX, endY] == 0)
            {
                List<int[]> cSList = new List<int[]>();
                cSList.Add(new int[] { endX, endY });
                return cSList;
            }
        }

        // This value stands for "no edge". Twice it still fits in an int, so the sums in the
        // relaxation step cannot overflow.
        int iNoEdge = 16777215;
        int[] iDist = new int[m_iMapTileW * m_iMapTileH];
        int[] iSettled = new int[m_iMapTileW * m_iMapTileH];
        int[] iPrev = new int[m_iMapTileW * m_iMapTileH];
        // Dense N-by-N cost matrix with N = width * height. Memory and time grow with N squared,
        // so a 20 x 20 map needs a 400 x 400 matrix.
        int[,] iEdgeCost = new int[m_iMapTileW * m_iMapTileH, m_iMapTileW * m_iMapTileH];
        int[,] iNeighbours = new int[,] { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };

        for (int a = 0; a < m_iMapTileW * m_iMapTileH; ++a)
        {
            for (int b = 0; b < m_iMapTileW * m_iMapTileH; ++b)
            {
                iEdgeCost[a, b] = iNoEdge;
            }

        }

        for (int x = 0; x < m_iMapTileW; ++x)
        {
            for (int y = 0; y < m_iMapTileH; ++y)
            {
                if (shows[x, y] != 0)
                {
                    continue;
                }
                for (int p = 0; p < 4; ++p)
                {
                    int iX = x + iNeighbours[p, 0];
                    int iY = y + iNeighbours[p, 1];
                    if (iX >= 0 && iY >= 0 && iX < m_iMapTileW && iY < m_iMapTileH && shows[iX, iY] == 0)
                    {
                        int iTileType = m_lstTileType[iY * m_iMapTileW + iX];
                        // A link between two passable neighbours costs 1 plus the type of one of
                        // its ends, whichever loop pass writes last. A link touching a teleport
                        // can cost 4 against 1 for plain ground, so routes prefer ground.
                        iEdgeCost[iY * m_iMapTileW + iX, y * m_iMapTileW + x] = 1 + iTileType;
                        iEdgeCost[y * m_iMapTileW + x, iY * m_iMapTileW + iX] = 1 + iTileType;
                    }//比较每个点四周，两点之间的距离

                }
            }
        }


        int iCount = m_iMapTileW * m_iMapTileH;
        int iP0 = startY * m_iMapTileW + startX;
        // A predecessor of -1 means none. Neighbours of the start keep -1, and that is why the start
        // itself is left out of the path.
        for (int a = 0; a < iCount; ++a)
        {
            iDist[a] = iEdgeCost[iP0, a];
            iSettled[a] = 0;
            iPrev[a] = -1;
        }
        iSettled[iP0] = 1;

        // Plain Dijkstra: each round settles the nearest unsettled tile and relaxes every other
        // tile through it. It stops early when only unreachable tiles remain.
        for (int i = 1; i < iCount; ++i)
        {
            int iMinDist = iNoEdge;
            int iNearest = -1;
            for (int a = 0; a < iCount; ++a)
            {
                if (iSettled[a] == 0 && iDist[a] < iMinDist)
                {
                    iNearest = a;
                    iMinDist = iDist[a];
                }
            }

            if (iMinDist == iNoEdge || iNearest == -1)
            {
                break;
            }

            iSettled[iNearest] = 1;

            for (int a = 0; a < iCount; ++a)
            {
                if (iSettled[a] == 0 && iDist[a] > iEdgeCost[iNearest, a] + iDist[iNearest])
                {
                    iDist[a] = iEdgeCost[iNearest, a] + iDist[iNearest];
                    iPrev[a] = iNearest;
                }
            }

        }




        // The path is traced backward from the end through the predecessors and then reversed. An
        // unreachable end keeps predecessor -1, which leaves a one-entry list.
        int iP1 = endY * m_iMapTileW + endX;

        List<int[]> cSeek = new List<int[]>();
        while (true)
        {

            if (iP1 < 0)
            {
                break;
            }

            cSeek.Add(new int[] { iP1 % m_iMapTileW, iP1 / m_iMapTileW });
            iP1 = iPrev[iP1];
        }
        cSeek.Reverse();

        if (cSeek.Count <= 1)
        {
            return null;
        }
        return cSeek;

    }


    /// <summary>
    /// 解除周围的迷雾
    /// </summary>
    void OpenBlackTitle()
    {
        // Reveals every in-bounds tile within the view offsets and redraws it. This also clears
        // drop markers, which are then redrawn only for monsters that have a drop.
        for (int n = 0; n < m_lstView.GetLength(0); ++n)
        {
            int iX = m_iRoleX + m_lstView[n, 0];
            int iY = m_iRoleY + m_lstView[n, 1];
            if (iX < 0 || iX >= m_iMapTileW)
            {
                continue;
            }
            if (iY < 0 || iY >= m_iMapTileH)
            {
                continue;
            }
            int iP = iY * m_iMapTileW + iX;
            m_lstTileShow[iP] = 0;

            AbyssMonsterSceneTable cSceneTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterSceneTable(m_iMapID);
            m_lstTileUnitsDropIcon[iP].enabled = false;
            m_lstTileUnitsDropNum[iP].text = string.Empty;
            // The role's own tile always gets the player sprite, whatever type lies under it.
            if (iP == m_iRoleY * m_iMapTileW + m_iRoleX)
            {
                m_lstTileUnitsIcon[iP].spriteName = "p" + Role.ROLE.GetBaseProperty().RoleSex.ToString() + "0" + (Role.ROLE.GetBaseProperty().IconIndex + 1).ToString();
                m_lstTileUnitsBox[iP].enabled = true;
            }
            else if (m_lstTileType[iP] == 0)
            {
                int iY2 = iP / m_iMapTileW;
                if ((iY2) % 2 == 1)
                {
                    m_lstTileUnitsIcon[iP].spriteName = (iP % 2 == 0) ? cSceneTable.StrMapTileImg1 : cSceneTable.StrMapTileImg2;
                    m_lstTileUnitsBox[iP].enabled = false;
                }
                else
                {
                    m_lstTileUnitsIcon[iP].spriteName = (iP % 2 == 0) ? cSceneTable.StrMapTileImg2 : cSceneTable.StrMapTileImg1;
                    m_lstTileUnitsBox[iP].enabled = false;
                }
            }
            else if (m_lstTileType[iP] == 1)   //小怪
            {
                MonsterGroupTable cGroupTable = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(cSceneTable.LstMonsterGroupID[iP]);
                HeroTable cHeroTable = Singleton<HeroTableManager>.GetInstance().GetHero(cGroupTable.LstHeros[0]);
                m_lstTileUnitsIcon[iP].spriteName = "m" + cHeroTable.Icon;
                m_lstTileUnitsBox[iP].enabled = true;

                if (cSceneTable.LstMonsterDropItemID[iP] != 0)
                {
                    ItemTable cItemTable = Singleton<ItemTableManager>.GetInstance().GetItem(cSceneTable.LstMonsterDropItemID[iP]);
                    m_lstTileUnitsDropIcon[iP].enabled = true;
                    m_lstTileUnitsDropIcon[iP].spriteName = cItemTable.Img + "_s";
                    m_lstTileUnitsDropNum[iP].text = "x" + cSceneTable.LstMonsterDropItemNum[iP];
                }
            }
            else if (m_lstTileType[iP] == 2)     //宝箱
            {
                AbyssMonsterTypeTable cTypeTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[iP]);
                m_lstTileUnitsIcon[iP].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[iP].enabled = false;
            }
            else if (m_lstTileType[iP] == 3)     //传送
            {
                AbyssMonsterTypeTable cTypeTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[iP]);
                m_lstTileUnitsIcon[iP].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[iP].enabled = false;
            }
            else
            {
                AbyssMonsterTypeTable cTypeTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[iP]);
                m_lstTileUnitsIcon[iP].spriteName = cTypeTable.StrImg;
                m_lstTileUnitsBox[iP].enabled = false;
            }
        }
    }
    /// <summary>
    /// 增加道具
    /// </summary>
    /// <param name="itemID"></param>
    public void AddItem(int itemID, int num)
    {
        if (m_mapGetItems.ContainsKey(itemID))
        {
            m_mapGetItems[itemID] = m_mapGetItems[itemID] + num;
            if (m_mapItemObjs.ContainsKey(itemID))
            {
                GameObject cItemObj = m_mapItemObjs[itemID];
                UILabel cItemNum = cItemObj.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
                cItemNum.text = m_mapGetItems[itemID].ToString();

            }
        }
        else
        {

            int iPosIndex = 0;
            foreach (GameObject cRow in m_mapItemObjs.Values)
            {
                // Recovers each row's slot from its y position and takes one past the largest. For
                // example, rows at 0 and -220 give slots 1 and 3, so the new row goes to -330,
                // below any gaps left by removed rows.
                iPosIndex = Mathf.Max(iPosIndex, Mathf.RoundToInt(cRow.transform.localPosition.y / -110.0f) + 1);
            }
            m_mapGetItems.Add(itemID, num);
            GameObject cItemObj = GameObject.Instantiate(m_cResMapItemUnit) as GameObject;
            cItemObj.transform.parent = m_cObjItemParent.transform;
            cItemObj.transform.localScale = Vector3.one;
            cItemObj.transform.localPosition = new Vector3(0, iPosIndex * -110, 0);
            UISprite cItemImg = cItemObj.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
            UILabel cItemName = cItemObj.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();
            UILabel cItemContent = cItemObj.transform.Find(GUI_LABEL_ITEM_CONTENT).GetComponent<UILabel>();

            ItemTable cTable = Singleton<ItemTableManager>.GetInstance().GetItem(itemID);
            cItemImg.spriteName = cTable.Img;
            cItemName.text = cTable.Name;
            cItemContent.text = cTable.Describe;
            UILabel cItemNum = cItemObj.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
            cItemNum.text = num.ToString();
            GUIComponentEvent cCompEvent = cItemObj.AddComponent<GUIComponentEvent>();
            cCompEvent.AddIntputDelegate(OnItem, itemID);
            m_mapItemObjs.Add(itemID, cItemObj);

        }
    }

    /// <summary>
    /// 删除道具
    /// </summary>
    /// <param name="itemID"></param>
    public void RemoveItem(int itemID)
    {

        if (m_mapGetItems.ContainsKey(itemID))
        {
            int iNum = m_mapGetItems[itemID];
            iNum--;
            m_mapGetItems[itemID] = iNum;
            if (iNum <= 0)
            {
                GameObject.Destroy(m_mapItemObjs[itemID]);
                m_mapItemObjs.Remove(itemID);
                m_mapGetItems.Remove(itemID);
            }
            else
            {
                // Assumes a row exists for any counted ID; if it does not, the dictionary lookup
                // throws.
                UILabel cItemNum = m_mapItemObjs[itemID].transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();
                cItemNum.text = iNum.ToString();
            }
        }
    }



    /// <summary>
    /// Sets a tile's type and redraws its icon as a ground tile, whatever the new value. The frame
    /// and drop markers are left as they were.
    /// </summary>
    public void SetMapTileType(int mapPos, int val)
    {
        m_lstTileType[mapPos] = val;

        UISprite cSprite = m_lstTileUnits[mapPos].transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
        AbyssMonsterSceneTable cSceneTable = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterSceneTable(m_iMapID);
        int iY3 = mapPos / m_iMapTileW;
        if ((iY3) % 2 == 1)
        {
            cSprite.spriteName = (mapPos % 2 == 0) ? cSceneTable.StrMapTileImg1 : cSceneTable.StrMapTileImg2;
        }
        else
        {
            cSprite.spriteName = (mapPos % 2 == 0) ? cSceneTable.StrMapTileImg2 : cSceneTable.StrMapTileImg1;
        }



    }

    /// <summary>
    /// Hides the map, shows loading and asks for the scene list. Map state is kept, so the same map
    /// can be shown again.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

            Hiden();
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();//返回关卡列表
        }
    }

    void OnAuto(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Auto battle is offered only once the map is marked perfect; otherwise only a message
            // appears.
            if (!m_bProfect)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("当前关卡必须完美通关后才可挂机.");
                return;
            }
            Singleton<SendAgent>.GetInstance().ReqAbyssAutoBattleEnter(m_iMapID);
        }
    }

    void OnProfect(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Counts the hard-coded pass item held by the player; with none held, only a notice
            // appears and no request is sent.
            int num = Role.ROLE.GetItemProperty().GetItemNum(50248);
            if (num == 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("无通关神器道具, 无法直接完美通关");
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYesNo("需要使用一个通关神器可以完美通关。当前拥有" + num + "个通关神器。是否使用？", OnPressYesNo);
            }
        }
    }

    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterUsePassItem();
        }
    }

    /// <summary>
    /// Handles drag and drop of an item row onto the grid. The first DRAG event shows the drag
    /// icon, later ones move it and update the candidate tile, and a PRESS event with m_bDone false
    /// ends the drag and may send the use request.
    /// </summary>
    void OnItem(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {

            int iItemType = (int)arg[0];

            GameObject cItemObj = m_mapItemObjs[iItemType];
            ItemTable cTable = Singleton<ItemTableManager>.GetInstance().GetItem(iItemType);
            if (!info.m_bDone)
            {
                // The drag icon is hidden and any highlight is removed before the drop is checked,
                // so the grid is restored even when nothing is hit.
                m_cSpriteDragItem.enabled = false;
                m_iCurDragMapIndex = -1;


                if (m_iCurMapTileAniIndex != -1)
                {
                    AbyssMonsterTypeTable cType = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(m_lstTileType[m_iCurMapTileAniIndex]);
                    m_lstTileUnitsIcon[m_iCurMapTileAniIndex].spriteName = cType.StrImg;
                    m_iCurMapTileAniIndex = -1;

                }


                RaycastHit cRayHit;
                cRayHit = new RaycastHit();
                bool bIsHit = UICamera.Raycast(Input.mousePosition, out cRayHit);
                if (bIsHit)
                {
                    GameObject cObj = cRayHit.collider.gameObject;
                    for (int i = 0; i < m_lstTileUnits.Length; ++i)
                    {
                        // The drop only counts on a revealed tile that is not the role's, and
                        // whose type table names this exact item as its breaking item. The loop
                        // stops at the first tile matching the hit object.
                        if (m_lstTileUnits[i].Equals(cObj) && m_lstTileShow[i] == 0)
                        {
                            int iTyp = m_lstTileType[i];
                            AbyssMonsterTypeTable cTyp = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(iTyp);
                            if (cTyp == null)
                            {
                                continue;
                            }
                            if (cTyp.IBreakItemID == iItemType && (i != (m_iRoleY * m_iMapTileW + m_iRoleX)))
                            {
                                Singleton<SendAgent>.GetInstance().ReqReqAbyssMonsterUseItem(m_iMapID, iItemType, i);
                            }
                            break;

                        }
                    }
                }

            }
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int iItemType = (int)arg[0];
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            if (m_cSpriteDragItem.enabled)
            {
                Vector3 vItemPos;
                //拖动层
                Vector3 vPos = Input.mousePosition;
                // The pointer is turned into world space and then into the local space of the drag
                // icon's grandparent. This moves the icon's parent under the pointer while keeping
                // its depth.
                Vector3 vRealPos = UICamera.currentCamera.ScreenToWorldPoint(vPos);
                Vector3 vCameraPos = m_cSpriteDragItem.transform.parent.parent.InverseTransformPoint
                    (vRealPos.x, vRealPos.y, 0.0f);

                vItemPos.x = vCameraPos.x;
                vItemPos.y = vCameraPos.y;
                vItemPos.z = m_cSpriteDragItem.transform.parent.localPosition.z;
                m_cSpriteDragItem.transform.parent.localPosition = vItemPos;
                RaycastHit hit;
                hit = new RaycastHit();
                bool flag = UICamera.Raycast(Input.mousePosition, out hit);
                if (flag)
                {
                    GameObject go = hit.collider.gameObject;
                    for (int i = 0; i < m_lstTileUnits.Length; i++)
                    {
                        if (m_lstTileUnits[i].Equals(go))
                        {
                            int iTyp = m_lstTileType[i];
                            AbyssMonsterTypeTable cTyp = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterTypeTable(iTyp);
                            if (cTyp == null)
                            {
                                m_iCurDragMapIndex = -1;
                            }
                            else
                            {
                                bool bShow = m_lstTileShow[i] != 0;
                                bool bToPlayer = (i == (m_iRoleY * m_iMapTileW + m_iRoleX));

                                // While dragging, any revealed non-role tile whose type has a
                                // breaking item is highlighted, even if that item differs from the
                                // dragged one; the drop itself checks for an exact match.
                                if (cTyp.IBreakItemID != 0 && !bShow && !bToPlayer)
                                {
                                    m_iCurDragMapIndex = i;
                                }
                                else
                                {
                                    m_iCurDragMapIndex = -1;
                                }

                                break;
                            }
                        }
                    }
                }
            }
            else
            {

                int iItemType = (int)arg[0];

                GameObject cItemObj = m_mapItemObjs[iItemType];

                ItemTable cTable = Singleton<ItemTableManager>.GetInstance().GetItem(iItemType);

                // The drag icon starts at the item row's position in panel space. The fixed offset
                // of (23, -23) puts it beside the row, and -50 brings it forward.
                Vector3 vPos = cItemObj.transform.parent.TransformPoint(cItemObj.transform.localPosition);
                Vector3 vPos2 = m_cGUIObject.transform.InverseTransformPoint(vPos);
                m_cSpriteDragItem.enabled = true;
                m_cSpriteDragItem.spriteName = cTable.Img + "_drag";
                m_cSpriteDragItem.transform.parent.localPosition = vPos2 + new Vector3(23, -23, -50);
            }

        }

    }

}
