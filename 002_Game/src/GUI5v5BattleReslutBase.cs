/*
 * Shows a 5v5 battle result panel with five rows for each side and a win or fail banner. CreateGUI
 * loads and instantiates the prefab under the centre anchor, then caches every row label, the
 * result sprite and the OK button. Before calling Refresh, the caller fills both army lists and
 * sets the two rates, IWinType and LostArmy. Refresh then writes those values into the cached
 * labels. CreateGUI must run before Refresh, because the label arrays hold null until then. Hiden
 * empties both lists and moves the panel out of view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.Base;

public class GUI5v5BattleReslutBase : GUIBase
{
    /// <summary>
    /// Refresh picks one of these sprite names: IWinType 1 gives the win sprite, and any other
    /// value gives the fail sprite.
    /// </summary>
    private const string SPRITE_BATTLE_WIN = "ShengLi";
    private const string SPRITE_BATTLE_FAIL = "ShiBai";

    private const string RES_MAIN               
        = "GUIBattle/BattleResult/BattleResult5v5";

    /// <summary>
    /// A row index from 0 to 4 and a suffix are appended to these prefixes. For example,
    /// "Dats/PlayerArmy" + 2 + "/Num" gives "Dats/PlayerArmy2/Num".
    /// </summary>
    private const string GUI_PLAYER_PART        = "Dats/PlayerArmy";
    private const string GUI_ENEMY_PART         = "Dats/EnemyArmy";

    private const string GUI_ARMY_NAME          = "/Name";
    private const string GUI_ARMY_LEVEL         = "/Level";
    private const string GUI_ARMY_TYPE          = "/Type";
    private const string GUI_ARMY_NUM           = "/Num";
    private const string GUI_ARMY_LOST          = "/Lost";
    private const string GUI_ARMY_RE            = "/Re";

    private const string GUI_OK_BUTTON          = "Ok";

    private const string GUI_RESULT             = "Dats/Result";

    private UISprite m_cBattleResult;

    private GameObject                  m_cBtnOk;

    private int                         m_iBattleType;

    /// <summary>
    /// These multipliers turn lost soldiers into the Re column for each side, and the result is
    /// rounded up.
    /// </summary>
    private float m_fPlayerRate;
    private float m_fEnemyRate;

    /// <summary>
    /// The default of 0 shows the fail sprite until a caller sets 1.
    /// </summary>
    private int m_iWinType = 0;

    public GUI5v5BattleReslutBase(GUIManager mgr)
        : base(mgr)
    {
        // The constructor fixes the panel on the GUI_PANEL2 layer.
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public GameObject CBtnOk
    {
        get { return m_cBtnOk; }
        set { m_cBtnOk = value; }
    }

    public int BattleType
    {
        get { return m_iBattleType; }
        set { m_iBattleType = value; }
    }

    public float FPlayerRate
    {
        get { return m_fPlayerRate; }
        set { m_fPlayerRate = value; }
    }

    public float FEnemyRate
    {
        get { return m_fEnemyRate; }
        set { m_fEnemyRate = value; }
    }

    /// <summary>
    /// Each array has one slot per prefab row, indexed 0 to 4. CreateGUI fills them and Refresh
    /// writes into them.
    /// </summary>
    private UILabel[] m_lstPlayerArmyHero = new UILabel[5];
    private UILabel[] m_lstPlayerArmyType = new UILabel[5];
    private UILabel[] m_lstPlayerArmyNum = new UILabel[5];
    private UILabel[] m_lstPlayerArmyLevel = new UILabel[5];

    private UILabel[] m_lstPlayerArmyRe = new UILabel[5];
    private UILabel[] m_lstPlayerArmyLost = new UILabel[5];

    private UILabel[] m_lstEnemyArmyHero = new UILabel[5];
    private UILabel[] m_lstEnemyArmyType = new UILabel[5];
    private UILabel[] m_lstEnemyArmyNum = new UILabel[5];
    private UILabel[] m_lstEnemyArmyLevel = new UILabel[5];

    private UILabel[] m_lstEnemyArmyRe = new UILabel[5];
    private UILabel[] m_lstEnemyArmyLost = new UILabel[5];

    /// <summary>
    /// When this is false, a player row whose SoldierNum is exactly 1 shows a cost of 1, whatever
    /// its losses.
    /// </summary>
    private bool m_LostArmy = true;

    public bool LostArmy
    {
        get { return m_LostArmy; }
        set { m_LostArmy = value; }
    }

    /// <summary>
    /// The caller supplies these lists. Refresh shows at most the first five entries, and Hiden
    /// clears the lists so one battle's data is not shown for the next.
    /// </summary>
    private List<Result5v5ArmyInfo> m_lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
    private List<Result5v5ArmyInfo> m_lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();

    internal List<Result5v5ArmyInfo> LstPlayerArmyInfo
    {
        get { return m_lstPlayerArmyInfo; }
        set { m_lstPlayerArmyInfo = value; }
    }

    internal List<Result5v5ArmyInfo> LstEnemyArmyInfo
    {
        get { return m_lstEnemyArmyInfo; }
        set { m_lstEnemyArmyInfo = value; }
    }

    public int IWinType
    {
        get { return m_iWinType; }
        set { m_iWinType = value; }
    }

    public override void Initialize()
    {

    }

    /// <summary>
    /// Returns false and does nothing if the panel object already exists, so the cached labels stay
    /// as they are. Returns true after instantiating and caching.
    /// </summary>
    public virtual bool CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return false;
        }

        // The parent is found by its scene path, and the prefab by its Resources path.
        GameObject kAnchorParent = GameObject.Find("ROOT/Anchor_Center");

        GameObject kPerfab = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(kPerfab) as GameObject;

        SetParent(kAnchorParent.transform);

        // Every row, on both sides, needs all six children. Each Find result is used at once, with
        // no null check.
        for (int i = 0; i < 5; i++)
        {
            m_lstPlayerArmyHero[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_NAME).GetComponent<UILabel>();
            m_lstPlayerArmyLevel[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_LEVEL).GetComponent<UILabel>();
            m_lstPlayerArmyType[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_TYPE).GetComponent<UILabel>();
            m_lstPlayerArmyNum[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_NUM).GetComponent<UILabel>();
            m_lstPlayerArmyLost[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_LOST).GetComponent<UILabel>();
            m_lstPlayerArmyRe[i] = m_cGUIObject.transform.Find(GUI_PLAYER_PART + i + GUI_ARMY_RE).GetComponent<UILabel>();

            m_lstEnemyArmyHero[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_NAME).GetComponent<UILabel>();
            m_lstEnemyArmyLevel[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_LEVEL).GetComponent<UILabel>();
            m_lstEnemyArmyType[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_TYPE).GetComponent<UILabel>();
            m_lstEnemyArmyNum[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_NUM).GetComponent<UILabel>();
            m_lstEnemyArmyLost[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_LOST).GetComponent<UILabel>();
            m_lstEnemyArmyRe[i] = m_cGUIObject.transform.Find(GUI_ENEMY_PART + i + GUI_ARMY_RE).GetComponent<UILabel>();
        }
        // The result sprite and the OK button are looked up once here, not on every Refresh.
        m_cBattleResult = m_cGUIObject.transform.Find(GUI_RESULT).GetComponent<UISprite>();
        m_cBtnOk = m_cGUIObject.transform.Find(GUI_OK_BUTTON).gameObject;
        return true;
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Hiden()
    {
        // The lists are cleared before the base call, so a later Refresh without new data blanks
        // every row.
        m_lstPlayerArmyInfo.Clear();
        m_lstEnemyArmyInfo.Clear();

        // Parks the panel at 65535 on each axis, far outside the visible area.
        SetLocalPos(Vector3.one * 65535f);


        base.Hiden();
    }

    public override void Refresh()
    {
        // Each of the five rows is written on every call. Rows past a list's count are set to
        // empty text, which wipes text left from an earlier battle.
        for (int i = 0; i < 5; i++)
        {
            if (i < m_lstPlayerArmyInfo.Count)
            {
                Result5v5ArmyInfo kArmyInfo = m_lstPlayerArmyInfo[i];
                m_lstPlayerArmyHero[i].text = kArmyInfo.HeroName;
                m_lstPlayerArmyLevel[i].text = kArmyInfo.HeroLevel.ToString();
                // The soldier type ID is resolved to a display name through SoldierTableManager.
                m_lstPlayerArmyType[i].text = Singleton<SoldierTableManager>.GetInstance().GetSoldier(kArmyInfo.SoldierType).Name;
                m_lstPlayerArmyNum[i].text = kArmyInfo.SoldierNum.ToString();
                // Lost is SoldierNum minus SoldierLeftNum.
                m_lstPlayerArmyLost[i].text = (kArmyInfo.SoldierNum - kArmyInfo.SoldierLeftNum).ToString();
                // Example: 10 soldiers with 3 left and a rate of 0.25 gives 7 lost, and 7 * 0.25 =
                // 1.75 rounds up to 2. With no losses, the cost stays 0.
                int cost = 0;
                if (kArmyInfo.SoldierNum - kArmyInfo.SoldierLeftNum > 0)
                {
                    cost = Mathf.CeilToInt((kArmyInfo.SoldierNum - kArmyInfo.SoldierLeftNum) * m_fPlayerRate);
                }

                // This check runs after the rate calculation, so it overrides it. With LostArmy
                // false and one soldier, the cost becomes 1 even when nothing was lost.
                if (m_LostArmy == false && kArmyInfo.SoldierNum == 1)
                {
                    cost = 1;
                }

                m_lstPlayerArmyRe[i].text = cost.ToString();
            }
            else
            {
                m_lstPlayerArmyHero[i].text = string.Empty;
                m_lstPlayerArmyLevel[i].text = string.Empty;
                m_lstPlayerArmyType[i].text = string.Empty;
                m_lstPlayerArmyNum[i].text = string.Empty;
                m_lstPlayerArmyLost[i].text = string.Empty;
                m_lstPlayerArmyRe[i].text = string.Empty;
            }

            if (i < m_lstEnemyArmyInfo.Count)
            {
                Result5v5ArmyInfo kArmyInfo = m_lstEnemyArmyInfo[i];
                m_lstEnemyArmyHero[i].text = kArmyInfo.HeroName;
                m_lstEnemyArmyLevel[i].text = kArmyInfo.HeroLevel.ToString();
                m_lstEnemyArmyType[i].text = Singleton<SoldierTableManager>.GetInstance().GetSoldier(kArmyInfo.SoldierType).Name;
                m_lstEnemyArmyNum[i].text = kArmyInfo.SoldierNum.ToString();
                m_lstEnemyArmyLost[i].text = (kArmyInfo.SoldierNum - kArmyInfo.SoldierLeftNum).ToString();
                // The enemy cost is computed directly. It has neither the positive-loss check nor
                // the LostArmy override used for the player.
                m_lstEnemyArmyRe[i].text = Mathf.CeilToInt((kArmyInfo.SoldierNum - kArmyInfo.SoldierLeftNum) * m_fEnemyRate).ToString();
            }
            else
            {
                m_lstEnemyArmyHero[i].text = string.Empty;
                m_lstEnemyArmyLevel[i].text = string.Empty;
                m_lstEnemyArmyType[i].text = string.Empty;
                m_lstEnemyArmyNum[i].text = string.Empty;
                m_lstEnemyArmyLost[i].text = string.Empty;
                m_lstEnemyArmyRe[i].text = string.Empty;
            }
        }

        // The banner is chosen only after all rows are written, and then the base Refresh runs.
        m_cBattleResult.spriteName = (m_iWinType == 1 ? SPRITE_BATTLE_WIN : SPRITE_BATTLE_FAIL);

        base.Refresh();
    }
}
