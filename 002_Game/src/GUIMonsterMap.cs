/*
 * Shows a 7x7 monster map panel: a grid of clickable cells that starts hidden and is revealed as
 * the player's marker moves, plus labels for monster count, points, rate and recovery, and five
 * army slots. Show decodes the remaining monsters from the m_lPos bitmask and the revealed cells
 * from a saved global bitmask. It then paints each cell through OpenMap, which also sets m_vecMap,
 * the passable/blocked grid that Seek searches for paths. A click either requests a fight with a
 * monster next to the marker or plans a path, and Update then moves the marker one cell every
 * MOVE_SPEED seconds, revealing neighbours and saving after each step. Cells are addressed as [x,
 * y], and in bitmasks and server requests as the index x * 7 + y.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;
using System.Collections.Generic;

/// <summary>
/// Callers fill the public data fields and call SetArmyList before Show, because Show reads
/// m_vecDeployInfo, m_iRate and m_iMonsterTypeID without checking them.
/// </summary>
public class GUIMonsterMap : GUIBase
{
    const string RES_MAIN = "GUIMonster/GUIMonster";
    const string RES_MAP_UNIT = "GUIMonster/GUIMonsterMapUnit";
    /// <summary>
    /// Seconds between marker steps along a planned path; Update compares elapsed game time against
    /// it.
    /// </summary>
    const float MOVE_SPEED = 0.3f; 
    #region Data Struct
    const string GUI_ANCHOR = "ROOT/Anchor_Center";
    const string GUI_LEFT_MONSTER_NOW_NUM = "Left/MonsterNowNum";
    const string GUI_LEFT_TITLE = "Left/Title";
    const string GUI_LEFT_DES = "Left/Des";
    const string GUI_LEFT_TIME = "Left/Point";
    const string GUI_LEFT_RATE = "Left/Rate";
    const string GUI_LEFT_RECOVERY = "Left/Recovery";
    const string GUI_LEFT_RESET_BTN = "Left/ResetBtn";
    const string GUI_LEFT_EXIT_BTN = "Left/ExitBtn";
    const string GUI_BUY_POINT = "Left/Jia";
    const string GUI_MID_MAP_PARENT = "Mid/MapParent";

    const string GUI_RIGHT_CONFIG_BTN = "Right/ConfigBtn";
    const string GUI_RIGHT_AddSOILD_BTN = "Right/BuBingBtn";
    const string GUI_RIGHT_ARMY = "Right/ArmyParent/Army";
    const string GUI_RIGHT_ARMY_TYPE = "Army";
    const string GUI_RIGHT_ARMY_NUM = "Army_num";
    const string GUI_RIGHT_ARMY_HERONAME = "HeroName";
    const string GUI_RIGHT_ARMY_HEROICON = "Sprite (s1017)";
    const string GUI_RIGHT_ARMY_LV = "LV";

    GameObject m_cResMapUnit;
    /// <summary>
    /// Cell objects, their icon sprites and icon backgrounds, created once in Show and indexed [x,
    /// y] with x and y in 0..6.
    /// </summary>
    GameObject[,] m_vecObjMap = new GameObject[7,7];
    UISprite[,] m_vecSprMap = new UISprite[7,7];
    GameObject[,] m_vecIconBackMap = new GameObject[7,7];
    /// <summary>
    /// 1 where the cell has been revealed; Show clears it to 0 before decoding the saved bitmask.
    /// </summary>
    int[,] m_vecFlagMap = new int[7,7];
    /// <summary>
    /// 1 where a monster still stands; set from m_lPos and cleared by DisappearMonster.
    /// </summary>
    int[,] m_vecMonsterMap = new int[7,7];
    /// <summary>
    /// Path-finding grid where 0 is passable and 1 is blocked; Show fills it with 1 so hidden cells
    /// block movement, and OpenMap sets the real value when a cell is revealed.
    /// </summary>
    int[,] m_vecMap = new int[7,7];
    /// <summary>
    /// Cell holding the player's marker.
    /// </summary>
    int m_iRolePosX, m_iRolePosY;

    bool m_bStartSeek = false;
    /// <summary>
    /// Game time of the last marker step.
    /// </summary>
    float m_fStartGoTime = 0;
    /// <summary>
    /// Cells still to walk, next one first; Seek leaves the starting cell out.
    /// </summary>
    List<int[]> m_lstPath = null;

    MonsterMapTable m_cMapTable;
    //LEFT
    UILabel m_cTittle;
    UILabel m_cDes;
    UILabel m_cPoint;
    UILabel m_cRecovery;
    UILabel m_cRate;
    UILabel m_cMonsterNowNum;
    GameObject m_cResetBtn;
    GameObject m_cExitBtn;
    GameObject m_cBuyPoint;
    //MID
    GameObject m_cMapParent;
    //RIGHT
    GameObject m_cConfigBtn;
    GameObject m_cAddSolidBtn;
    /// <summary>
    /// Five army slots; m_vecArmyID and m_vecArmyIDNum hold each slot's army ID and soldier count,
    /// 0 for empty slots, and are sent with fight and refill requests.
    /// </summary>
    GameObject[] m_vecArmy = new GameObject[5];
    UILabel[] m_vecArmyType = new UILabel[5];
    UILabel[] m_vecArmyNum = new UILabel[5];
    UILabel[] m_vecHeroName = new UILabel[5];
    UISprite[] m_vecHeroIcon = new UISprite[5];
    UILabel[] m_vecHeroLv = new UILabel[5];
    long[] m_vecArmyID = new long[5];
    int[] m_vecArmyIDNum = new int[5];
    #endregion
    #region Data
    /// <summary>
    /// 1-based; Show and the save calls index the GameGlobal arrays with m_iMonsterTypeID - 1.
    /// </summary>
    public int m_iMonsterTypeID;
    public int m_iMapTableID;
    public long m_lMapID;
    public int m_iMonsterNum;
    /// <summary>
    /// Monster bitmask: bit i set means a monster at cell (i / 7, i % 7), so bit 9 is cell (1, 2).
    /// </summary>
    public long m_lPos;
    public int m_iLeftPoint;
    /// <summary>
    /// Must be at least 1, because Show reads LstSoldierRecovery[m_iRate - 1].
    /// </summary>
    public int m_iRate;
    /// <summary>
    /// Game time that the point recovery in Update counts from.
    /// </summary>
    public float m_fStartTime;
    public int m_ciMaxPoint;

    DeployPlayerArmyInfo[] m_vecDeployInfo;
    int m_iTargetX, m_iTargetY;
    #endregion

    /// <summary>
    /// Two ground sprites from the map table, alternated across cells by (x * 7 + y) % 2.
    /// </summary>
    public string[] m_vecMapSpriteName = new string[2];
    public GUIMonsterMap(GUIManager guiManager)
        : base(guiManager)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// Lets other code stop or resume marker movement; resuming needs m_lstPath to still hold
    /// cells.
    /// </summary>
    public bool StartSeek
    {
        get { return m_bStartSeek; }
        set { m_bStartSeek = value; }
    }
    public DeployPlayerArmyInfo[] VecDeployInfo
    {
        get { return m_vecDeployInfo; }
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// Builds the widgets on the first call only, then on every call refills the army slots,
    /// decodes the monster and revealed-cell bitmasks, repaints all 49 cells and places the marker.
    /// </summary>
    public override void Show()
    {
        if (m_cGUIObject == null)
        {
            m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = UnityEngine.GameObject.Find(GUI_ANCHOR).transform;
            m_cGUIObject.transform.localScale = Vector3.one;
            m_cGUIObject.transform.localPosition = Vector3.zero;

            m_cResMapUnit = Resources.Load(RES_MAP_UNIT) as GameObject;
            m_cMapParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_MID_MAP_PARENT);
            for (int iX = 0; iX < 7; ++iX)
            {
                for (int iY = 0; iY < 7; ++iY)
                {
                    m_vecObjMap[iX, iY] = Object.Instantiate(m_cResMapUnit) as GameObject;
                    m_vecObjMap[iX, iY].transform.parent = m_cMapParent.transform;
                    m_vecObjMap[iX, iY].transform.localScale = Vector3.one;
                    // Cells sit 65 units apart, so cell (2, 3) is at local position (130, 195).
                    m_vecObjMap[iX, iY].transform.localPosition = new Vector3(iX * 65, iY * 65);
                    GUIComponentEvent events = m_vecObjMap[iX, iY].AddComponent<GUIComponentEvent>();
                    // Each cell passes its own coordinates to OnMap as boxed ints, which OnMap
                    // unboxes from arg.
                    events.AddIntputDelegate(OnMap, new object[] { iX, iY });
                    m_vecSprMap[iX, iY] = m_vecObjMap[iX, iY].transform.Find("Icon").GetComponent<UISprite>();
                    m_vecIconBackMap[iX, iY] = m_vecObjMap[iX, iY].transform.Find("Back").gameObject;
                }
            }

            m_cMonsterNowNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_MONSTER_NOW_NUM);
            m_cTittle = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_TITLE);
            m_cDes = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_DES);
            m_cPoint = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_TIME);
            m_cRecovery = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_RECOVERY);
            m_cRate = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, GUI_LEFT_RATE);
            m_cMapParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_MID_MAP_PARENT);
            m_cResetBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_LEFT_RESET_BTN);
            m_cExitBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_LEFT_EXIT_BTN);
            m_cBuyPoint = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_BUY_POINT);
            m_cConfigBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_RIGHT_CONFIG_BTN);
            m_cAddSolidBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_RIGHT_AddSOILD_BTN);
            for (int i = 0; i < 5; i++)
            {
                // Slots are found as Army1 to Army5 under the right panel.
                m_vecArmy[i] = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_RIGHT_ARMY + (i + 1).ToString());
                m_vecArmyType[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_vecArmy[i], GUI_RIGHT_ARMY_TYPE);
                m_vecArmyNum[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_vecArmy[i], GUI_RIGHT_ARMY_NUM);
                m_vecHeroName[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_vecArmy[i], GUI_RIGHT_ARMY_HERONAME);
                m_vecHeroIcon[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_vecArmy[i], GUI_RIGHT_ARMY_HEROICON);
                m_vecHeroLv[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_vecArmy[i], GUI_RIGHT_ARMY_LV);
            }
            GUIComponentEvent resetEvent = m_cResetBtn.AddComponent<GUIComponentEvent>();
            resetEvent.AddIntputDelegate(OnReset);
            resetEvent = m_cExitBtn.AddComponent<GUIComponentEvent>();
            resetEvent.AddIntputDelegate(OnExit);
            resetEvent = m_cBuyPoint.AddComponent<GUIComponentEvent>();
            resetEvent.AddIntputDelegate(OnBuyPoint);
            resetEvent = m_cConfigBtn.AddComponent<GUIComponentEvent>();
            resetEvent.AddIntputDelegate(OnConfig);
            resetEvent = m_cAddSolidBtn.AddComponent<GUIComponentEvent>();
            resetEvent.AddIntputDelegate(OnAddSolider);

            
        }

        // Relies on SetArmyList having run; a null m_vecDeployInfo would throw here.
        for (int i = 0; i < m_vecArmy.Length; i++)
        {
            DeployPlayerArmyInfo deployInfo = m_vecDeployInfo[i];
            if (deployInfo != null)
            {
                SoldierTable soldierTable = SoldierTableManager.GetInstance().GetSoldier(deployInfo.soldierType);
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(deployInfo.heroID);
                m_vecArmyType[i].text = soldierTable.Name;
                m_vecArmyNum[i].text = deployInfo.soldierNum.ToString();
                m_vecHeroName[i].text = hero.GetHeroQualityColor() + hero.Name;
                m_vecHeroName[i].effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);

                m_vecHeroIcon[i].gameObject.active = true;
                m_vecHeroLv[i].text = "Lv"+hero.Level.ToString();

                bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
                GameGUIUtility.GUISetHeroIconMiddle(m_vecHeroIcon[i], hero.Icon, isPlayer);
            }
            else
            {
                m_vecArmyType[i].text = string.Empty;
                m_vecArmyNum[i].text = string.Empty;
                m_vecHeroName[i].text = string.Empty;
                m_vecHeroIcon[i].gameObject.active = false;
                m_vecHeroLv[i].text = string.Empty;
            }
        }

        // Every cell starts hidden, monster-free and blocked before the bitmasks are applied.
        for (int iY = 0; iY < 7; ++iY)
        {
            for (int iX = 0; iX < 7; ++iX)
            {
                m_vecMonsterMap[iX, iY] = 0;
                m_vecFlagMap[iX, iY] = 0;
                m_vecMap[iX, iY] = 1;
            }
        }
        long posFlag = m_lPos;
        long mapFlag = GameGlobal.m_vecMonsterMapData[m_iMonsterTypeID-1];
        m_iMonsterNum = 0;
        // Bit i of each mask maps to cell (i / 7, i % 7), lowest bit first; with m_lPos = 5, bits
        // 0 and 2 put monsters at (0, 0) and (0, 2) and the count is 2.
        for (int i = 0; i < 49; ++i)
        {
            m_vecMonsterMap[i / 7, i % 7] = (int)(posFlag & 1);
            m_iMonsterNum += m_vecMonsterMap[i / 7, i % 7];
            posFlag >>= 1;
            m_vecFlagMap[i / 7, i % 7] = (int)(mapFlag & 1);
            mapFlag >>= 1;
        }
        MonsterMapTypeTable mapTypeTable = MonsterTableManager.GetInstance().GetMonsterType(m_iMonsterTypeID);
        m_cMonsterNowNum.text = m_iMonsterNum.ToString();
        // Pads the count to two digits, so 7 shows as 07.
        if (m_cMonsterNowNum.text.Length < 2)
        {
            m_cMonsterNowNum.text = "0" + m_cMonsterNowNum.text;
        }
        m_cTittle.text = mapTypeTable.Name;
        m_cDes.text = mapTypeTable.Des;
        // Parsing the padded label still yields the count, so "00" leads to the reset prompt.
        if (int.Parse(m_cMonsterNowNum.text) <= 0)
        {
            UpdateReset();
        }
        
        
        m_cRate.text = "X " + m_iRate.ToString();
        // Recovery is a fraction shown as a percentage, so 0.05 becomes 5%; G7 keeps at most seven
        // significant digits.
        float fTemp = mapTypeTable.LstSoldierRecovery[m_iRate - 1];
        m_cRecovery.text = (fTemp*100).ToString("G7") + "%";
        m_ciMaxPoint = ConfigTableManager.GetInstance().IMonsterMaxPointNum;
        m_cPoint.text = string.Empty + m_iLeftPoint + "/" + m_ciMaxPoint;
        // The map table and ground sprites must be loaded before the loop below, since OpenMap
        // reads both.
        m_cMapTable = MonsterTableManager.GetInstance().GetMonsterMap(m_iMapTableID);
        m_vecMapSpriteName[0] = m_cMapTable.Surface[0];
        m_vecMapSpriteName[1] = m_cMapTable.Surface[1];
        for (int iY = 0; iY < 7; ++iY)
        {
            for (int iX = 0; iX < 7; ++iX)
            {
                if (m_vecFlagMap[iX, iY] == 0)
                {
                    // Since 7 is odd, (iX * 7 + iY) % 2 equals (iX + iY) % 2, a checkerboard: (0,
                    // 1) and (1, 0) get cover1, (1, 1) gets cover2.
                    if ((iX * 7 + iY) % 2 == 1)
                    {
                        m_vecSprMap[iX, iY].spriteName = "cover1";
                        m_vecIconBackMap[iX, iY].SetActiveRecursively(false);
                    }
                    else
                    {
                        m_vecSprMap[iX, iY].spriteName = "cover2";
                        m_vecIconBackMap[iX, iY].SetActiveRecursively(false);
                    }
                }
                else
                {
                    // Revealed cells get their real content and passability.
                    OpenMap(iX, iY);
                }
            }
        }

        m_iRolePosX = GameGlobal.m_vecMonsterPos[m_iMonsterTypeID - 1, 0];
        m_iRolePosY = GameGlobal.m_vecMonsterPos[m_iMonsterTypeID - 1, 1];
        // The marker sprite name joins p, the role's sex, 0 and IconIndex + 1, so an IconIndex of
        // 2 ends the name in 03.
        m_vecSprMap[m_iRolePosX, m_iRolePosY].spriteName = "p" + Role.ROLE.GetBaseProperty().RoleSex + "0" + (Role.ROLE.GetBaseProperty().IconIndex + 1);
        m_vecIconBackMap[m_iRolePosX, m_iRolePosY].SetActiveRecursively(true);
        // Brings the panel back to the origin after Hiden moved it away.
        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// Stores the array reference and copies each slot's army ID and soldier count, using 0 for
    /// null slots; the array needs at least five entries.
    /// </summary>
    public void SetArmyList(DeployPlayerArmyInfo[] armyLst)
    {
        m_vecDeployInfo = armyLst;
        for (int i = 0; i < 5; i++)
        {
            if (armyLst[i] != null)
            {
                m_vecArmyID[i] = armyLst[i].armyID;
                m_vecArmyIDNum[i] = armyLst[i].soldierNum;
            }
            else
            {
                m_vecArmyID[i] = 0;
                m_vecArmyIDNum[i] = 0;
            }
        }
    }

    /// <summary>
    /// Asks only when no monsters remain; the answer goes to OnAskReset.
    /// </summary>
    public void UpdateReset()
    {
        if (m_iMonsterNum <= 0)
        {
            m_cGUIMgr.GetMessage().ShowMessageYesNo(GAMESTRING.STRING(3002), OnAskReset);
        }
    }

    void OnAskReset(bool flag, object[] arg)
    {
        if (flag)
        {   //保存数据
            // Saves fresh map data for this monster type with the marker at (0, 0) before opening
            // the reset panel.
            GameGlobal.SaveMonsterMapData(m_iMonsterTypeID - 1, 0, 0, 131);
            m_cGUIMgr.GetGUIMonsterMapReset().MapID = m_lMapID;
            m_cGUIMgr.GetGUIMonsterMapReset().Show();
        }
    }

    /// <summary>
    /// Refreshes the five slots from m_vecDeployInfo as Show does, without rebuilding the panel;
    /// here the icon sprite's own active flag is toggled.
    /// </summary>
    public void UpdateArmyList()
    {
        for (int i = 0; i < m_vecArmy.Length; i++)
        {
            DeployPlayerArmyInfo deployInfo = m_vecDeployInfo[i];
            if (deployInfo != null)
            {
                SoldierTable soldierTable = SoldierTableManager.GetInstance().GetSoldier(deployInfo.soldierType);
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(deployInfo.heroID);
                m_vecArmyType[i].text = soldierTable.Name;
                m_vecArmyNum[i].text = deployInfo.soldierNum.ToString();
                m_vecHeroName[i].text = hero.GetHeroQualityColor() + hero.Name;
                m_vecHeroName[i].effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);

                m_vecHeroIcon[i].active = true;
                m_vecHeroLv[i].text = "Lv" + hero.Level.ToString();

                bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
                GameGUIUtility.GUISetHeroIconMiddle(m_vecHeroIcon[i], hero.Icon, isPlayer);
            }
            else
            {
                m_vecArmyType[i].text = string.Empty;
                m_vecArmyNum[i].text = string.Empty;
                m_vecHeroName[i].text = string.Empty;
                m_vecHeroIcon[i].active = false;
                m_vecHeroLv[i].text = string.Empty;
            }
        }
    }


    /// <summary>
    /// armyNum needs at least five entries; its value is stored for every slot, but the label and
    /// deploy info change only where the slot holds an army.
    /// </summary>
    public void SetArmyListNum(int[] armyNum)
    {
        for (int i = 0; i < m_vecArmyID.Length; i++)
        {
            if (m_vecArmyID[i] > 0)
            {
                m_vecArmyNum[i].text = armyNum[i].ToString();
                m_vecDeployInfo[i].soldierNum = armyNum[i];
            }
            else
            {
                m_vecArmyNum[i].text = string.Empty;
            }

            m_vecArmyIDNum[i] = armyNum[i];
        }
    }

    /// <summary>
    /// pos is the cell index x * 7 + y, as sent in fight requests, so pos 23 is cell (3, 2);
    /// nothing happens if no monster is there.
    /// </summary>
    public void DisappearMonster(int pos)
    {
        int x = pos / 7;
        int y = pos % 7;
        if (m_vecMonsterMap[x, y] == 1)
        {
            m_vecMonsterMap[x, y] = 0;
            m_iMonsterNum--;
            m_cMonsterNowNum.text = m_iMonsterNum.ToString();
            if (m_cMonsterNowNum.text.Length < 2)
            {
                m_cMonsterNowNum.text = "0" + m_cMonsterNowNum.text;
            }
            // Repaints the old marker cell with its terrain, then moves the marker onto the beaten
            // monster's cell, which OpenMap now treats as ground because its monster flag was
            // cleared above.
            OpenMap(m_iRolePosX, m_iRolePosY);
            m_iRolePosX = x;
            m_iRolePosY = y;
            OpenMap(m_iRolePosX, m_iRolePosY);
            m_vecSprMap[m_iRolePosX, m_iRolePosY].spriteName = "p" + Role.ROLE.GetBaseProperty().RoleSex + "0" + (Role.ROLE.GetBaseProperty().IconIndex + 1);
            m_vecIconBackMap[m_iRolePosX, m_iRolePosY].SetActiveRecursively(true);
            // Reveals the four orthogonal neighbours that lie inside the grid.
            int[,] iGridLoc = new int[,]{{0,1}, {1,0}, {0,-1}, {-1,0}};
            for (int i = 0; i < 4; ++i)
            {
                int iTX = m_iRolePosX + iGridLoc[i, 0];
                int iTY = m_iRolePosY + iGridLoc[i, 1];
                if (iTX >= 0 && iTY >= 0 && iTX < 7 && iTY < 7)
                {
                    OpenMap(iTX, iTY);
                }
            }
            // Saves the new marker position and revealed cells for this monster type.
            GameGlobal.SaveMonsterMapData(m_iMonsterTypeID - 1, m_iRolePosX, m_iRolePosY, m_vecFlagMap);
        }
    }

    /// <summary>
    /// Marks a cell revealed and paints it from the map table's type and ID: types 1 and 2 show a
    /// monster only while one remains, type 3 is an obstacle, and anything else, including a
    /// cleared monster cell, becomes passable ground.
    /// </summary>
    void OpenMap(int x, int y)
    {
        m_vecFlagMap[x, y] = 1;
        int iType = m_cMapTable.Map[x, y, 0];
        int iTypeID = m_cMapTable.Map[x, y, 1];
        bool bOpenFlag = false;
        switch (iType)
        {
            case 1:
                if (m_vecMonsterMap[x, y] == 1)
                {
                    bOpenFlag = true;
                    MonsterGroupTable mgTable = MonsterTableManager.GetInstance().GetMonsterGroup(iTypeID);
                    // The icon is that of the first hero in the monster group.
                    HeroTable hTable = HeroTableManager.GetInstance().GetHero(mgTable.LstHeros[0]);
                    m_vecSprMap[x, y].spriteName = "m" + hTable.Icon.ToString();
                    m_vecIconBackMap[x, y].SetActiveRecursively(true);
                    // Monster cells are blocked so paths go around them.
                    m_vecMap[x, y] = 1;
                    m_vecSprMap[x, y].color = new Color(1f, 1f, 1f);
                }
                break;
            case 2:
                if (m_vecMonsterMap[x, y] == 1)
                {
                    bOpenFlag = true;
                    MonsterGroupTable mgTable = MonsterTableManager.GetInstance().GetMonsterGroup(iTypeID);
                    HeroTable hTable = HeroTableManager.GetInstance().GetHero(mgTable.LstHeros[0]);
                    m_vecSprMap[x, y].spriteName = "m" + hTable.Icon.ToString();
                    m_vecIconBackMap[x, y].SetActiveRecursively(true);
                    m_vecMap[x, y] = 1;
                    m_vecSprMap[x, y].color = new Color(1f, 1f, 1f);
                }
                
                break;
            case 3:	//障碍物
                bOpenFlag = true;
                m_vecSprMap[x, y].spriteName = "stop";
                m_vecIconBackMap[x, y].SetActiveRecursively(false);
                m_vecMap[x, y] = 1;
                break;
            default:
                break;
        }
        //设置地图
        if (bOpenFlag == false)
        {
            // Ground alternates between the two surface sprites in the same checkerboard as the
            // covers.
            m_vecSprMap[x, y].spriteName = m_vecMapSpriteName[(x*7+y)%2];
            m_vecIconBackMap[x, y].SetActiveRecursively(false);
            m_vecMap[x, y] = 0;
            m_vecSprMap[x, y].color = new Color(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Handles clicks: hidden cells are ignored, a monster next to the marker starts a fight, and a
    /// distant monster or a passable cell starts a walk; revealed obstacles do nothing because they
    /// are blocked.
    /// </summary>
    void OnMap(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int x = (int)arg[0];
            int y = (int)arg[1];
            if (m_vecFlagMap[x, y] == 0)
            {
                return;
            }
            if (m_vecMonsterMap[x, y] == 1)
            {
                int iDistX = m_iRolePosX - x;
                int iDistY = m_iRolePosY - y;
                // Adjacent means one step up, down, left or right; diagonal cells do not count.
                if ((iDistX == 0 && Mathf.Abs(iDistY)==1) || (iDistY == 0 && Mathf.Abs(iDistX) == 1))
                {
                    m_cGUIMgr.GetGUILoading().Show();
                    m_bStartSeek = false;
                    //开始战斗
                    SendAgent.GetInstance().ReqMonsterFightEx(m_lMapID, x * 7 + y, m_vecArmyID, m_vecArmyIDNum);
                }
                else
                {
                    // The monster cell is opened only for this search so the path can end on it,
                    // then blocked again; Update requests the fight when the marker's next step is
                    // onto it.
                    m_vecMap[x, y] = 0;
                    m_lstPath = Seek(m_iRolePosX, m_iRolePosY, x, y);
                    m_vecMap[x, y] = 1;
                    if (m_lstPath != null)
                    {
                        m_bStartSeek = true;
                        // Backdating the start by MOVE_SPEED makes the first step happen on the
                        // next Update instead of after a full interval.
                        m_fStartGoTime = GameGUIUtility.GameRunTime() - MOVE_SPEED;
                    }
                    else
                    {
                        m_bStartSeek = false;
                    }
                }
                return;
            }
            if (m_vecMap[x, y] == 0)
            {
                m_lstPath = Seek(m_iRolePosX, m_iRolePosY, x, y);
                if (m_lstPath != null)
                {
                    m_bStartSeek = true;
                    m_fStartGoTime = GameGUIUtility.GameRunTime() - MOVE_SPEED;
                }
                else
                {
                    m_bStartSeek = false;
                }
            }
            
        }
    }

    /// <summary>
    /// Returns the cells to walk from start to end, excluding the start and ending with end, or
    /// null when end cannot be reached or equals the start. It runs Dijkstra's algorithm over 49
    /// nodes, one per cell at index x * 7 + y, with weight 1 between orthogonal neighbours that are
    /// both passable in m_vecMap.
    /// </summary>
    List<int[]> Seek(int startX, int startY, int endX, int endY)
    {
        //相邻位置特殊判断
        int iDistX = startX - endX;
        int iDistY = startY - endY;
        if ((iDistX == 0 && Mathf.Abs(iDistY) == 1) || (iDistY == 0 && Mathf.Abs(iDistX) == 1))
        {
            // A passable neighbour is returned directly as a one-step path.
            if (m_vecMap[endX, endY] == 0)
            {
                List<int[]> outLst = new List<int[]>();
                outLst.Add(new int[] { endX, endY });
                return outLst;
            }
        }
        // Means no edge; it is small enough that adding a path length to it in the relaxation
        // below cannot overflow int.
        int intMax = 16777215;//0xffffff
        int n = 49;
        int[] dist = new int[n];
        int[] flag = new int[n];
        int[] path = new int[n];
        int[,] weight = new int[n, n];
        int[,] iGridLoc = new int[,] { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };
        for (int i = 0; i < n; ++i)
            for (int j = 0; j < n; ++j)
                weight[i, j] = intMax;
        for (int y = 0; y < 7; ++y)
        {
            for (int x = 0; x < 7; ++x)
            {
                if (m_vecMap[x, y] == 0)
                {
                    for (int i = 0; i < 4; ++i)
                    {
                        int iTX = x + iGridLoc[i, 0];
                        int iTY = y + iGridLoc[i, 1];
                        if (iTX >= 0 && iTY >= 0 && iTX < 7 && iTY < 7)
                        {
                            if (m_vecMap[iTX, iTY] == 0)
                            {
                                // Edges are written both ways, so the matrix stays symmetric.
                                weight[iTX * 7 + iTY, x * 7 + y] = 1;
                                weight[x * 7 + y, iTX * 7 + iTY] = 1;
                            }
                        }
                    }
                }
            }
        }
        int curPoint, minDist;
        int iCount = 49;
        int startIndex = startX * 7 + startY;
        for(int i=0;i<iCount;++i)
        {
            // Neighbours of the start begin at distance 1 with predecessor -1, which is why the
            // rebuilt route stops before the start cell.
            dist[i] = weight[startIndex, i];
            flag[i] = 0;
            path[i] = -1;
        }
        flag[startIndex] = 1;
        // Each pass settles the closest unsettled cell and relaxes its neighbours; the loop ends
        // early once the remaining cells are unreachable.
        for (int i = 1; i < iCount; ++i)
        {
            minDist = intMax;
            curPoint = -1;
            for (int j = 0; j < iCount; ++j)
            {
                if (flag[j] == 0 && dist[j] < minDist)
                {
                    curPoint = j;
                    minDist = dist[j];
                }
            }
            if (minDist == intMax || curPoint == -1)
                break;

            flag[curPoint] = 1;
            for (int j = 0; j < iCount; ++j)
            {
                if (flag[j] == 0 && dist[j] > weight[curPoint, j] + dist[curPoint])
                {
                    dist[j] = weight[curPoint, j] + dist[curPoint];
                    path[j] = curPoint;
                }
            }
        }
        // Walks the predecessor chain back from end; from (0, 0) to (0, 2) through (0, 1) this
        // gives [(0, 2), (0, 1)], reversed to [(0, 1), (0, 2)].
        int curPathPoint = endX * 7 + endY;
        List<int[]> path2 = new List<int[]>();	//路线
        while (true)
        {
            if (curPathPoint < 0)
            {
                break;
            }
            path2.Add(new int[] { curPathPoint / 7, curPathPoint % 7 });
            curPathPoint = path[curPathPoint];
        }
        path2.Reverse();
        // A single entry means end has no predecessor, so it is unreachable or is the start
        // itself.
        if (path2.Count <= 1)
        {
            //无数据
            return null;
        }
        return path2;
    }

    void OnConfig(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            SendAgent.GetInstance().ReqMonsterArmy();
        }
    }

    void OnAddSolider(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {   //补兵,服务器自动关闭
            // Sends every slot's army ID, including 0 for empty slots.
            SendAgent.GetInstance().ReqMonsterAddAllArmy(m_vecArmyID);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }
    
    void OnExit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Clearing the walk flag keeps the marker from resuming its path when the panel is
            // shown again.
            Hiden();
            m_bStartSeek = false;
        }
    }

    void OnBuyPoint(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {//服务器自动关闭
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().SendReqBuyPoint(m_lMapID);
        }
    }

    void OnReset(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIMonsterMapReset().MapID = m_lMapID;
            m_cGUIMgr.GetGUIMonsterMapReset().Show();
        }
    }
    

    /// <summary>
    /// Hides by moving the panel far off screen rather than deactivating it; Show moves it back to
    /// the origin.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 1048575f);
        base.Hiden();
    }

    /// <summary>
    /// Returns false while hidden; otherwise refreshes the point display and, during a walk, takes
    /// one step per MOVE_SPEED seconds.
    /// </summary>
    public override bool Update()
    {
        if (!IsShow())
        {
            return false;
        }
        
        // Whole minutes since m_fStartTime times the per-minute recovery: 150 s with a recovery of
        // 3 gives 2 * 3 = 6 points, so 10 of 12 shows 12/12; only the label changes, m_iLeftPoint
        // is left as it is.
        int  iDeltaTime = (int)(GameGUIUtility.GameRunTime() - m_fStartTime) / 60;
        iDeltaTime *= (int)ConfigTableManager.GetInstance().FMonsterRecoverNum;
        int iTemp = m_iLeftPoint;
        // When the points are already at the maximum, nothing is added. Below it, the sum is
        // capped at the maximum.
        if (iTemp < m_ciMaxPoint)
        {
            iTemp = Mathf.Min(iTemp + iDeltaTime, m_ciMaxPoint);
        }
        m_cPoint.text = string.Empty + iTemp + "/" + m_ciMaxPoint;
        //移动战斗
        if (m_bStartSeek && GameGUIUtility.GameRunTime() - m_fStartGoTime > MOVE_SPEED)
        {
            m_fStartGoTime = GameGUIUtility.GameRunTime();
            int x = m_lstPath[0][0];
            int y = m_lstPath[0][1];
            // The path is consumed from the front, and an empty list ends the walk.
            m_lstPath.RemoveAt(0);
            if (m_lstPath.Count == 0)
            {
                m_bStartSeek = false;
            }
            //占用下一块
            if (m_vecMonsterMap[x, y] == 1)
            {
                // A fight is requested only if some slot holds an army; either way the walk stops,
                // the marker stays put, and base.Update is skipped this frame.
                bool bArmyFlag = false;
                for (int i = 0; i < 5; ++i)
                {
                    if (m_vecArmyID[i] != 0)
                    {
                        bArmyFlag = true;
                        break;
                    }
                }
                if (bArmyFlag)
                {
                    m_cGUIMgr.GetGUILoading().Show();
                    SendAgent.GetInstance().ReqMonsterFightEx(m_lMapID, x * 7 + y, m_vecArmyID, m_vecArmyIDNum);
                }
                m_bStartSeek = false;
                return true;
            }
            // Restores the terrain on the cell being left before the marker moves.
            OpenMap(m_iRolePosX, m_iRolePosY);
            m_iRolePosX = x;
            m_iRolePosY = y;
            m_vecSprMap[m_iRolePosX, m_iRolePosY].spriteName = "p" + Role.ROLE.GetBaseProperty().RoleSex + "0" + (Role.ROLE.GetBaseProperty().IconIndex + 1);
            m_vecIconBackMap[m_iRolePosX, m_iRolePosY].SetActiveRecursively(true);
            int[,] iGridLoc = new int[,] { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };
            for (int i = 0; i < 4; ++i)
            {
                int iTX = m_iRolePosX + iGridLoc[i, 0];
                int iTY = m_iRolePosY + iGridLoc[i, 1];
                if (iTX >= 0 && iTY >= 0 && iTX < 7 && iTY < 7)
                {
                    OpenMap(iTX, iTY);
                }
            }

            // Saves the marker position and revealed cells after every step.
            GameGlobal.SaveMonsterMapData(m_iMonsterTypeID - 1, m_iRolePosX, m_iRolePosY, m_vecFlagMap);
        }
        return base.Update();
    }
}
