/*
 * Runs a battle-preparation panel where the player drags or clicks up to five of their armies into
 * deploy slots and sees the enemy line-up beside them. Show builds the panel once, and
 * SetPlayerArmyList then fills a scrollable row list. SetDePlayerArmyList places pre-chosen armies
 * into slots, and UpdateDeArmyNum later refreshes soldier counts. The rows and slots feed
 * OnPlayerArmy and OnPlayerDeploy, which share one drag proxy plus the selected ID, source and
 * drag-direction fields. Every drop target resets that state through ClearSelectArmy. The OK
 * button hands the slot contents to the monster map GUI, and the add-all button sends the slot IDs
 * in a request.
 */
using UnityEngine;
using Game.Base;

#pragma warning disable 0219
#pragma warning disable 0414
public class GUIMonsterArmyList : GUIBase
{

	/// <summary>
	/// Fixes the number of player deploy slots; it sizes m_vecPlayerDeployObjs, the initial
	/// m_vecPlayerDeployID and the array OnOK builds.
	/// </summary>
	public const int MAX_BATTLE_DEPLOY_PLAYER = 5;
	public const int MAX_BATTLE_DEPLOY_ENEMY = 5;
    /// <summary>
    /// Scroll bounds for the army list: the parent's y may range from ARMY_DRAG_MIN up to
    /// ARMY_DRAG_MIN plus one ARMY_DRAG_UNITY for each row beyond the first ARMY_SHOW_NUM rows.
    /// </summary>
    private const float ARMY_DRAG_MIN = 0.0f;
	private const float ARMY_DRAG_UNITY = 78f;
	private const int ARMY_SHOW_NUM = 5;
	/// <summary>
	/// Row offset: SetPlayerArmyList places row i at UNIT_VECTOR3 * i, so row 3 sits at y = -234
	/// under the list parent.
	/// </summary>
	private Vector3 UNIT_VECTOR3 = new Vector3(0, -ARMY_DRAG_UNITY, 0);

	public const string SPRITE_ARMY_BACK_SHOW = "List_Frame";
	public const string SPRITE_ARMY_BACK_CLOSE = "secret";

	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
	private const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";		
	private const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";	
	private const string GUI_ATLAS_HERO_MALE = "Atlas/Hero/Hero_Man_icon";			
	private const string GUI_ATLAS_HERO_FEMALE = "Atlas/Hero/Hero_Woman_icon";		


	private const string RES_MAIN = "GUIBattle/BattleReady/BattleReadyEx";

	private const string RES_PLAYER_ARMY = "GUIBattle/BattleReady/PlayerArmyEx";

	private const string RES_SELECT_ARMY = "GUIBattle/BattleReady/SelectArmy";
	

	private const string GUI_ADD_ALLARMY_BTN = "All_Button/BuBing";
	private const string GUI_BTN_CANCEL = "All_Button/Cancel";
	private const string GUI_BTN_FIGHT = "All_Button/Fight";
	

	/// <summary>
	/// Parent of the instantiated army rows; vertical dragging moves this object, not the rows
	/// themselves.
	/// </summary>
	private const string GUI_OBJ_PLAYER_ARMY_PARENT = "Dats/PlayerArmys/ArmyParent";

    private const string GUI_PLAYER_DEPLOY = "Dats/PlayerDeploy";		
    private const string GUI_ENEMY_DEPLOY = "Dats/EnemyDeploy";		
    /// <summary>
    /// Appended to a deploy path together with the slot index, so the enemy slot 3 child is found
    /// at "Dats/EnemyDeploy/Army3".
    /// </summary>
    private const string GUI_DEPLOY_ARMY = "/Army";					

	/// <summary>
	/// Child names looked up under every row, deploy slot and the drag proxy; all the Set...Army
	/// methods expect these children to exist.
	/// </summary>
	private const string ARMY_NAME = "Name";									
	private const string ARMY_NUM = "ArmyNum";									
	private const string ARMY_ICON = "Icon";									
	private const string ARMY_STATE = "select";									
	private const string ARMY_BACK = "Back";									
	private const string ARMY_ICON_BACK = "IconBack";									
    private const string ARMY_CUR_ARMYSTATE = "State1";
    private const string ARMY_Lv = "LV";


	private const string ARMY_SELECT_ICON_OBJ = "select";


	private const string GUI_OBJ_EFFECT_PARENT = "Dats/EffectParent";
	private const string RES_EFFECT_ATLAS = "Atlas/Effect/DeployEffect";

    
    /// <summary>
    /// Looping button effect created in Show and advanced from Update; it stays null until the
    /// first Show.
    /// </summary>
    private TDAnimation m_cAni;
    /// <summary>
    /// Deploy slot objects, indexed by slot; slot i matches m_vecPlayerDeployID[i].
    /// </summary>
    private UnityEngine.GameObject[] m_vecPlayerDeployObjs = new UnityEngine.GameObject[MAX_BATTLE_DEPLOY_PLAYER];
    private UnityEngine.GameObject[] m_vecEnemyDeployObjs = new UnityEngine.GameObject[MAX_BATTLE_DEPLOY_ENEMY];
    
	private UnityEngine.GameObject m_cResPlayerArmy = null;
    
    private UnityEngine.GameObject m_cPlayerArmyParent = null;

    private UnityEngine.GameObject m_cAddAllArmyBtn = null;
    private UnityEngine.GameObject m_cOKBtn = null;
    private UnityEngine.GameObject m_cExitBtn = null;

    private System.Collections.Generic.Dictionary<long, DeployPlayerArmyInfo> m_mapArmyInfos = null;

    /*玩家军队列表*/

    private System.Collections.Generic.List<UnityEngine.GameObject> m_lstObjPlayerArmy = null;
    /// <summary>
    /// The four lists are parallel and indexed by row: object, army ID, deployed flag and deployed
    /// marker. SetPlayerArmyList appends to all four together and Clear empties them together, so a
    /// given index refers to the same army in each.
    /// </summary>
    private System.Collections.Generic.List<long> m_lstPlayerAmy = null;
    private System.Collections.Generic.List<bool> m_lstSelectPlayerArmy = null;
	private System.Collections.Generic.List<UnityEngine.GameObject> m_lstSelectPlayerArmyIcon = null;

    /// <summary>
    /// Army ID held by each deploy slot, with 0 meaning empty; SetDePlayerArmyList may replace this
    /// array with the caller's array.
    /// </summary>
    private long[] m_vecPlayerDeployID = new long[MAX_BATTLE_DEPLOY_PLAYER];

    /// <summary>
    /// Drag proxy that follows the pointer while an army is dragged, and is parked at a distant
    /// position while idle.
    /// </summary>
    private UnityEngine.GameObject m_cSelectPlayerArmy = null;
    /// <summary>
    /// ID of the army being dragged, and whether the drag started from the list (SELECT_ARMY_ROLE)
    /// or from a deploy slot (SELECT_ARMY_DE); the DROP handlers branch on this.
    /// </summary>
    private long m_lSelectArmyID = 0;
    private int m_iSelectType = 0;

    /*选择军队*/
    private const int SELECT_ARMY_NONE = 0;
    private const int SELECT_ARMY_ROLE = 1;
    private const int SELECT_ARMY_DE = 2;

    /*拖拽军队列表*/
    private int m_iDrag = DRAG_NONE;
    /// <summary>
    /// Direction locked at the first drag event on a list row: vertical scrolls the list,
    /// horizontal moves the proxy; it goes back to DRAG_NONE in ClearSelectArmy.
    /// </summary>
    private const int DRAG_NONE = 0;
    private const int DRAG_VERTICAL = 1;
    private const int DRAG_HORIZONTAL = 2;

	/// <summary>
	/// Map type sent with the enter request in OnOK; the caller sets it before OK is pressed.
	/// </summary>
	public int m_iMapTypeID = 0;

    /// <summary>
    /// Creates the collections up front so Clear and the list setters can run on an empty state;
    /// the GUI objects themselves come from Show.
    /// </summary>
    public GUIMonsterArmyList(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
        m_mapArmyInfos = new System.Collections.Generic.Dictionary<long, DeployPlayerArmyInfo>();
        m_lstObjPlayerArmy = new System.Collections.Generic.List<UnityEngine.GameObject>();
        m_lstSelectPlayerArmy = new System.Collections.Generic.List<bool>();
        m_lstPlayerAmy = new System.Collections.Generic.List<long>();
		m_lstSelectPlayerArmyIcon = new System.Collections.Generic.List<UnityEngine.GameObject>();
    }


    public override void Initialize()
    {
	}

    /// <summary>
    /// Fills an enemy slot from table data; a heroTableID of 0 or below blanks the name, count and
    /// level and hides the icon, which is how Show and Clear reset slots.
    /// </summary>
    private void SetEnemyArmy(UnityEngine.GameObject obj, int heroTableID, int armyNum, int soldierType, int heroSex, string heroIcon, int nLevel)
    {
        UISprite icon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ARMY_ICON);
        UILabel name = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NAME);
        UILabel num = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NUM);

        UILabel lvObj = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_Lv);

        if (heroTableID <= 0)
        {
            icon.enabled = false;
            name.text = string.Empty;
            num.text = string.Empty;

            name.text = string.Empty;
            lvObj.text = string.Empty;
            return;
        }

        SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldierType);
        HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(heroTableID);
		// Heroes of player quality get the player icon set instead of the hero set inside
		// GUISetHeroIconMiddle.
		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;

		Game.Utili.GameGUIUtility.GUISetHeroIconMiddle(icon, heroIcon, isPlayer);
        // The quality colour prefix is concatenated into the label text, and the outline colour is
        // set from the same quality.
        name.text = Hero.GetHeroQualityColor(hero.Quality) + hero.Name;
        name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
        num.text = soldier.Name + " " + armyNum.ToString();

        // With nLevel 7 the label reads "Lv7".
        lvObj.text = "Lv" + nLevel.ToString();
    }


    /// <summary>
    /// 判断军队是否处于忙状态 areanStatus
    /// </summary>
    /// <returns><c>true</c>, if army container state was gotted, <c>false</c> otherwise.</returns>
    /// <param name="nArmyState">N army state.</param>
    public bool GetArmyContainState(int nArmyState)
    {
        // Returns true only for states 0, 2 and 4; every other value, including negative ones,
        // gives false.
        bool ret = false;
        switch( nArmyState )
        {
        case 0:
        case 2:
        case 4:
            ret = true;
            break;
        }

        return ret;
    }

    /// <summary>
    /// 设置军队状态  areanStatus
    /// </summary>
    /// <param name="state">军队状态</param>
    /// <param name="nArmyState">Army status.</param>
    protected bool SetArmyContainState( UILabel state, int nArmyState )
    {
        bool ret = false;

        // True selects the "忙" text and colours, and false the "闲" ones; the result is returned so
        // the caller can store it as the row's busy flag.
        ret = GetArmyContainState( nArmyState );
        if ( ret )
        {   //忙状态
            state.text = "忙";
            state.color = NGUITools.ParseColor("C88383",0);
            state.effectColor = NGUITools.ParseColor("564c4c",0);

        }
        else
        {   //闲状态
            state.text = "闲";
            state.color = NGUITools.ParseColor("719970",0);
            state.effectColor = NGUITools.ParseColor("564c4c",0);
        }

        return ret;
    }

    /// <summary>
    /// Same fill as SetEnemyArmy, but the displayed name comes from heroName rather than the hero
    /// table, so a renamed hero shows its own name.
    /// </summary>
    private void SetPlayerArmy(UnityEngine.GameObject obj, int heroType, string heroName, int armyNum, int soldierType, int sex, string iconType, int nLevel )
    {
        UISprite icon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ARMY_ICON);
        UILabel name = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NAME);
        UILabel num = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NUM);

        UILabel lvObj = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_Lv);

        if (heroType <= 0)
        {
            icon.enabled = false;
            name.text = string.Empty;
            num.text = string.Empty;

            name.text = string.Empty;
            lvObj.text = string.Empty;
            return;
        }

        SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldierType);
        HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(heroType);
        bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
        Game.Utili.GameGUIUtility.GUISetHeroIconMiddle(icon, iconType, isPlayer);
        // For a hero of quality q, the name becomes the colour prefix for q followed by heroName.
        name.text = Hero.GetHeroQualityColor(hero.Quality) + heroName;
        name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
        num.text = soldier.Name + " " + armyNum.ToString();

        lvObj.text = "Lv" + nLevel.ToString();
    }

	/// <summary>
	/// Fills one deploy slot; it is also called with heroType 0 to empty a slot whenever an army
	/// leaves it.
	/// </summary>
	private void SetDePlayerArmy(UnityEngine.GameObject obj, int heroType, string heroName, int armyNum, int soldierType, int sex, string iconType, int nLevel)
	{
		UISprite icon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ARMY_ICON);
		UILabel name = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NAME);
		UILabel num = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NUM);
		
		UILabel lvObj = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_Lv);
		
		if (heroType <= 0)
		{
			icon.enabled = false;
			name.text = string.Empty;
			num.text = string.Empty;
			
			name.text = string.Empty;
			lvObj.text = string.Empty;
			return;
		}
		
		SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldierType);
		HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(heroType);
		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		Game.Utili.GameGUIUtility.GUISetHeroIconMiddle(icon, iconType, isPlayer);
		name.text = Hero.GetHeroQualityColor(hero.Quality) + heroName;
		name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
		num.text = soldier.Name + " " + armyNum.ToString();
		
		lvObj.text = "Lv" + nLevel.ToString();
	}
	
	/// <summary>
	/// Fills the drag proxy with the dragged army, so the proxy looks like the row or slot it was
	/// lifted from.
	/// </summary>
	private void SetSelectPlayerArmy(UnityEngine.GameObject obj, int heroType, string heroName, int armyNum, int soldierType, int sex, string iconType, int nLevel)
	{
        UISprite icon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ARMY_ICON);
        UILabel name = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NAME);
        UILabel num = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_NUM);

        UILabel lvObj = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_Lv);
		
		if (heroType <= 0)
		{
			icon.enabled = false;
			name.text = string.Empty;
			num.text = string.Empty;
			
			name.text = string.Empty;
			lvObj.text = string.Empty;
			return;
		}
		
		SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldierType);
		HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(heroType);
		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		Game.Utili.GameGUIUtility.GUISetHeroIconMiddle(icon, iconType, isPlayer);
		name.text = Hero.GetHeroQualityColor(hero.Quality) + heroName;
		name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
		num.text = soldier.Name + " " + armyNum.ToString();
		
		lvObj.text = "Lv" + nLevel.ToString();
	}

    /// <summary>
    /// armyId and armyNum are parallel arrays; each known ID has its stored soldier count replaced
    /// and its label rewritten both in its deploy slot and in its list row.
    /// </summary>
    public void UpdateDeArmyNum(long[] armyId, int[] armyNum)
    {
        bool ret = true;

        for (int i = 0; i < armyId.Length; i++)
        {
            // IDs of 0 or below, and IDs not loaded by SetPlayerArmyList, are skipped silently.
            if (armyId[i] > 0 && m_mapArmyInfos.ContainsKey(armyId[i]))
            {
                DeployPlayerArmyInfo info = m_mapArmyInfos[armyId[i]];
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.heroID);

                // Any updated army holding fewer soldiers than its hero's Leader value marks the
                // batch; for example, a Leader of 100 with 80 soldiers triggers the message after
                // the loop.
                if (armyNum[i] < hero.Leader)
                {
                    ret = false;
                }
                // The stored count is updated in place, so a later OnOK or drag proxy shows the
                // new number.
                m_mapArmyInfos[armyId[i]].soldierNum = armyNum[i];

                SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(m_mapArmyInfos[armyId[i]].soldierType);
                // An army can be in at most one slot and one row, so each search stops at the
                // first match.
                for (int j = 0; j < m_vecPlayerDeployID.Length; j++)
                {
                    if (armyId[i] == m_vecPlayerDeployID[j])
                    {
                        GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_vecPlayerDeployObjs[j], ARMY_NUM).text = soldier.Name + " " + armyNum[i].ToString();
                        break;
                    }
                }

                for (int j = 0; j < m_lstPlayerAmy.Count; j++)
                {
                    if (m_lstPlayerAmy[j] == armyId[i])
                    {
                        GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_lstObjPlayerArmy[j], ARMY_NUM).text = soldier.Name + " " + armyNum[i].ToString();
                        break;
                    }
                }
            }
        }

        // Only one message is shown however many armies fall short.
        if (!ret)
        {
            string content = GAMESTRING.STRING(3007);
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(content);
        }
    }

    /// <summary>
    /// Resets the panel for a new set of data; Show must have run first, because the slots and the
    /// proxy are built there.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_vecEnemyDeployObjs.Length; i++)
        {
            // Passing 0 as the table ID takes the blanking branch of SetEnemyArmy.
            SetEnemyArmy(m_vecEnemyDeployObjs[i], 0,0,0,0, string.Empty,1);
        }

        for (int i = 0; i < m_vecPlayerDeployObjs.Length; i++)
		{
			SetDePlayerArmy(m_vecPlayerDeployObjs[i], 0, string.Empty, 0, 0, 0, string.Empty, 1);
			m_vecPlayerDeployID[i] = 0;
		}

        // Rows are destroyed before the lists are emptied, because those lists are the only
        // references to the rows held here.
        for (int i = 0; i < m_lstObjPlayerArmy.Count; i++)
        {
            GameObject.Destroy(m_lstObjPlayerArmy[i]);
        }
        m_lstObjPlayerArmy.Clear();
        m_lstSelectPlayerArmy.Clear();
        m_mapArmyInfos.Clear();
        m_lstPlayerAmy.Clear();
		m_lstSelectPlayerArmyIcon.Clear();

        // Same reset as ClearSelectArmy, done inline here.
        m_cSelectPlayerArmy.transform.localPosition = Vector3.one * 16777215;
        m_iSelectType = SELECT_ARMY_NONE;
        m_lSelectArmyID = 0;
        m_iDrag = DRAG_NONE;
    }


    /// <summary>
    /// Cancels any drag in progress: parks the proxy and forgets the dragged army, its source and
    /// its direction.
    /// </summary>
    private void ClearSelectArmy()
    {
        m_cSelectPlayerArmy.transform.localPosition = Vector3.one * 16777215;
        m_iSelectType = SELECT_ARMY_NONE;
        m_lSelectArmyID = 0;
        m_iDrag = DRAG_NONE;
    }


    /// <summary>
    /// Requires Show first, because rows are cloned from the prefab loaded there. Army IDs must be
    /// unique and absent from the map, since Dictionary.Add throws on a duplicate key, so Clear is
    /// needed before loading a second set.
    /// </summary>
    public void SetPlayerArmyList(System.Collections.Generic.List<DeployPlayerArmyInfo> armys)
    {
        foreach (DeployPlayerArmyInfo items in armys)
        {
            m_mapArmyInfos.Add(items.armyID, items);
        }
        // The map is keyed by ID and so is not affected by the order, but the sort fixes the
        // display order, because row i is positioned by its index after sorting.
        armys.Sort(m_cGUIMgr.GetGUISneakBattleDeploy().OnCompare);
        for (int i = 0; i < armys.Count; i++)
        {
            DeployPlayerArmyInfo info = armys[i];
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.heroID);
            GameObject obj = GameObject.Instantiate(m_cResPlayerArmy) as GameObject;
            obj.transform.parent = m_cPlayerArmyParent.transform;
            obj.transform.localScale = Vector3.one;
            // Rows stack downward from the parent's origin: 0, -78, -156, and so on.
            obj.transform.localPosition = UNIT_VECTOR3 * i;
            SetPlayerArmy(obj, hero.TableID, hero.Name, info.soldierNum, info.soldierType, hero.Sex,hero.Icon, hero.Level);

            UILabel state = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ARMY_CUR_ARMYSTATE);
            // The busy flag is computed once here and baked into the row's input delegate; later
            // state changes are not picked up by the row.
            bool ret = SetArmyContainState(state, info.armyState);

            // The marker starts hidden and is shown while the army occupies a deploy slot.
            GameObject select = GUI_FINDATION.GET_GAME_OBJECT(obj, ARMY_SELECT_ICON_OBJ);
			m_lstSelectPlayerArmyIcon.Add(select);
			select.active = false;

            m_lstObjPlayerArmy.Add(obj);
            m_lstPlayerAmy.Add(info.armyID);
            m_lstSelectPlayerArmy.Add(false);

            // The row passes its army ID and busy flag to OnPlayerArmy as arg[0] and arg[1].
            GUIComponentEvent evt = obj.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnPlayerArmy, info.armyID, ret);
        }
    }



    /// <summary>
    /// Needs SetPlayerArmyList first, because both marking the rows and filling the slots look up
    /// IDs loaded there. IDs not found in the map keep their slot ID but leave the slot display
    /// unchanged.
    /// </summary>
    public void SetDePlayerArmyList(long[] playerDeploys)
    {
		
        // The passed array becomes the live slot array, so later drags and clicks write into the
        // caller's array.
        m_vecPlayerDeployID = playerDeploys;

        for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
        {
            // Non-zero IDs have their row marked as deployed, which blocks a second click or drag
            // of that row.
            if (m_vecPlayerDeployID[i] != 0)
			{
				#region  隐藏已加入的
				for (int j = 0; j < m_lstPlayerAmy.Count; j++)
				{
					if (m_lstPlayerAmy[j] == m_vecPlayerDeployID[i])
					{
						m_lstSelectPlayerArmyIcon[j].active = true;  // 参与隐藏
						m_lstSelectPlayerArmy[j] = true;
						break;
					}
				}
				#endregion

				if (m_vecPlayerDeployID[i] == 0)
				{
					continue;
				}
				
				// IDs missing from the map are not drawn, yet they stay in m_vecPlayerDeployID, so
				// OnAddAllArmyBtn still sends them.
				bool ret = m_mapArmyInfos.ContainsKey(m_vecPlayerDeployID[i]);
				if (ret)
				{
					DeployPlayerArmyInfo info = m_mapArmyInfos[m_vecPlayerDeployID[i]];
					Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.heroID);
					SetDePlayerArmy(m_vecPlayerDeployObjs[i], hero.TableID, hero.Name, info.soldierNum, info.soldierType, hero.Sex, hero.Icon,hero.Level);
				}
                
            }
			
        }
    }



    /// <summary>
    /// Builds the panel only on the first call; later calls just move it back to the origin and
    /// show it.
    /// </summary>
    public override void Show()
    {  
        if (m_cGUIObject == null)
        {
            GameObject gameObj = GameObject.Find(GUI_ANCHOR).gameObject;
            UnityEngine.Object res =  UnityEngine.Resources.Load(RES_MAIN);
			// The row prefab is kept for SetPlayerArmyList to clone.
			m_cResPlayerArmy =  UnityEngine.Resources.Load(RES_PLAYER_ARMY) as GameObject;
            m_cGUIObject = GameObject.Instantiate(res) as GameObject;
            this.SetParent(gameObj.transform);
            m_cAddAllArmyBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_ADD_ALLARMY_BTN);
            m_cExitBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_BTN_CANCEL);
            m_cOKBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_BTN_FIGHT);

            // A single proxy object serves every drag, both from rows and from slots.
            m_cSelectPlayerArmy = GameObject.Instantiate(UnityEngine.Resources.Load(RES_SELECT_ARMY)) as GameObject;
            m_cSelectPlayerArmy.transform.parent = m_cGUIObject.transform;
            m_cSelectPlayerArmy.transform.localScale = Vector3.one;
            // Starts parked at a distant position until a drag places it.
            m_cSelectPlayerArmy.transform.localPosition = Vector3.one * 1048575;

            m_cPlayerArmyParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_OBJ_PLAYER_ARMY_PARENT);

			GameObject effectParent = m_cGUIObject.transform.Find(GUI_OBJ_EFFECT_PARENT).gameObject;

            for (int i = 0; i < m_vecEnemyDeployObjs.Length; i++)
            {
                // Enemy slots are only blanked here; they carry no input handler.
                m_vecEnemyDeployObjs[i] = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_ENEMY_DEPLOY + GUI_DEPLOY_ARMY + i);
                SetEnemyArmy(m_vecEnemyDeployObjs[i], 0,0,0,0,string.Empty,1);
            }

            for (int i = 0; i < m_vecPlayerDeployObjs.Length; i++)
            {
                m_vecPlayerDeployObjs[i] = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_PLAYER_DEPLOY + GUI_DEPLOY_ARMY + i);
				SetDePlayerArmy(m_vecPlayerDeployObjs[i], 0, string.Empty, 0, 0, 0,string.Empty, 1);
                // Each player slot passes its own index to OnPlayerDeploy as arg[0].
                GUIComponentEvent evt = m_vecPlayerDeployObjs[i].AddComponent<GUIComponentEvent>();
                evt.AddIntputDelegate(OnPlayerDeploy, i);
            }


            GUIComponentEvent evt1 = m_cExitBtn.AddComponent<GUIComponentEvent>();
            evt1.AddIntputDelegate(OnQuit);

            GUIComponentEvent evt2 = m_cOKBtn.AddComponent<GUIComponentEvent>();
            evt2.AddIntputDelegate(OnOK);

            GUIComponentEvent evt3 = m_cAddAllArmyBtn.AddComponent<GUIComponentEvent>();
            evt3.AddIntputDelegate(OnAddAllArmyBtn);
            // A handler on the panel root lets a drop on empty panel space cancel the drag.
            GUIComponentEvent evt4 = m_cGUIObject.AddComponent<GUIComponentEvent>();
            evt4.AddIntputDelegate(OnGUICollider);


			/* 准备按钮光效动画 */
			UISprite uisprite = effectParent.GetComponent<UISprite>();
			// The effect sprite takes the effect atlas so TDAnimation can switch its frames;
			// Update then drives the loop.
			UIAtlas __atlas = UnityEngine.Resources.Load(RES_EFFECT_ATLAS, typeof(UIAtlas)) as UIAtlas;
			uisprite.atlas = __atlas;
			m_cAni = new TDAnimation(__atlas, uisprite);
			m_cAni.Play("idel", TDAnimationMode.Loop); // 循环播放
        }

        // Undoes the offset that Hiden applies.
        this.SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Hiding moves the panel away by Vector3.one * 10000 instead of destroying it, so the rows
        // and slot state survive until Clear.
        this.SetLocalPos(Vector3.one*10000);
        base.Hiden();
    }

    public override void Destory()
    {

        // Adds nothing to base teardown; the rows, the proxy and the collections are not released
        // here.
        base.Destory();
    }


    private void OnPlayerDeploy(GUI_INPUT_INFO info, object[] arg)
    {
        // Slot index registered in Show, from 0 to MAX_BATTLE_DEPLOY_PLAYER - 1.
        int index = (int)arg[0];
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // A click on a filled slot empties it and unmarks its row so the army can be deployed
            // again; a click on an empty slot does nothing.
            if (m_vecPlayerDeployID[index] > 0)
            {
                SetDePlayerArmy(m_vecPlayerDeployObjs[index], 0, string.Empty, 0, 0, 0,string.Empty, 1);
                
                for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                {
                    if (m_lstPlayerAmy[i] == m_vecPlayerDeployID[index])
                    {
                        m_lstSelectPlayerArmy[i] = false;
						m_lstSelectPlayerArmyIcon[i].active = false;
                        break;
                    }
                }
                m_vecPlayerDeployID[index] = 0;
                ClearSelectArmy();
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {

        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            // Any drag on a filled slot starts a slot drag with no direction test, unlike list
            // rows; the first event sets up the proxy and every event then moves it by the delta.
            if (m_vecPlayerDeployID[index] > 0 && m_mapArmyInfos.ContainsKey(m_vecPlayerDeployID[index]))
            {
                if (m_iDrag == DRAG_NONE)
                {
                    m_iDrag = DRAG_HORIZONTAL;
                    m_lSelectArmyID = m_vecPlayerDeployID[index];
                    m_iSelectType = SELECT_ARMY_DE;
                    GameObject selObj = m_vecPlayerDeployObjs[index];
                    // The row's local position plus its parent's and grandparent's puts the proxy
                    // over the slot in the panel's frame; the -50 in z separates it in depth from
                    // the slots.
                    m_cSelectPlayerArmy.transform.localPosition = selObj.transform.localPosition + selObj.transform.parent.localPosition + selObj.transform.parent.parent.localPosition + new Vector3(0, 0, -50);
                    DeployPlayerArmyInfo armyInfo = m_mapArmyInfos[m_lSelectArmyID];
                    Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.heroID);
					SetSelectPlayerArmy(m_cSelectPlayerArmy, hero.TableID, hero.Name, armyInfo.soldierNum, armyInfo.soldierType, hero.Sex, hero.Icon,hero.Level);
                }
                m_cSelectPlayerArmy.transform.localPosition += new Vector3(info.m_vecDelta.x, info.m_vecDelta.y);
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            // A drop from the list onto a slot that already holds an army sends that army back to
            // the list unmarked, and the dragged army takes the slot.
            if (m_iSelectType == SELECT_ARMY_ROLE)
            {
                if (m_vecPlayerDeployID[index] > 0)
                {
                    for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                    {
                        if (m_lstPlayerAmy[i] == m_vecPlayerDeployID[index])
                        {
                            m_lstSelectPlayerArmy[i] = false;
							m_lstSelectPlayerArmyIcon[i].active = false;
                            break;
                        }
                    }
                }

                // The drop needs m_lSelectArmyID to be in the map, which the drag start ensured by
                // using only rows loaded through SetPlayerArmyList.
                DeployPlayerArmyInfo info1 = m_mapArmyInfos[m_lSelectArmyID];
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(info1.heroID);
				SetDePlayerArmy(m_vecPlayerDeployObjs[index], hero.TableID, hero.Name, info1.soldierNum, info1.soldierType, hero.Sex,hero.Icon,hero.Level);
                m_vecPlayerDeployID[index] = m_lSelectArmyID;
                for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                {
                    if (m_lstPlayerAmy[i] == m_lSelectArmyID)
                    {
                        m_lstSelectPlayerArmy[i] = true;
						m_lstSelectPlayerArmyIcon[i].active = true;
                        break;
                    }
                }

            }
            else if (m_iSelectType == SELECT_ARMY_DE)
            {
                // A drop from one slot onto a filled slot swaps the two. The source slot is found
                // by the dragged ID and receives the target's army before the target is
                // overwritten, so the target's ID must still be read at this point.
                if (m_vecPlayerDeployID[index] > 0)
                {
                    for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
                    {
                        if (m_vecPlayerDeployID[i] == m_lSelectArmyID)
                        {
                            DeployPlayerArmyInfo info1 = m_mapArmyInfos[m_vecPlayerDeployID[index]];
                            Hero hero = Role.ROLE.GetHeroProperty().GetHero(info1.heroID);
							SetDePlayerArmy(m_vecPlayerDeployObjs[i], hero.TableID, hero.Name, info1.soldierNum, info1.soldierType, hero.Sex,hero.Icon,hero.Level);
                            m_vecPlayerDeployID[i] = m_vecPlayerDeployID[index];
                            break;
                        }
                    }

                    DeployPlayerArmyInfo info2 = m_mapArmyInfos[m_lSelectArmyID];
                    Hero hero2 = Role.ROLE.GetHeroProperty().GetHero(info2.heroID);
					SetDePlayerArmy(m_vecPlayerDeployObjs[index], hero2.TableID, hero2.Name, info2.soldierNum, info2.soldierType, hero2.Sex, hero2.Icon,hero2.Level);
                    m_vecPlayerDeployID[index] = m_lSelectArmyID;
                }
                else
                {
                    // A drop from a slot onto an empty slot is a move: the target is drawn first,
                    // and the old slot is then found by the dragged ID and cleared.
                    DeployPlayerArmyInfo info2 = m_mapArmyInfos[m_lSelectArmyID];
                    Hero hero2 = Role.ROLE.GetHeroProperty().GetHero(info2.heroID);
					SetDePlayerArmy(m_vecPlayerDeployObjs[index], hero2.TableID, hero2.Name, info2.soldierNum, info2.soldierType, hero2.Sex,hero2.Icon,hero2.Level);
                    for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
                    {
                        if (m_vecPlayerDeployID[i] == m_lSelectArmyID)
                        {
                            m_vecPlayerDeployID[i] = 0;
							SetDePlayerArmy(m_vecPlayerDeployObjs[i], 0, string.Empty, 0, 0, 0,string.Empty, 1);
                            break;
                        }
                    }
                    // The target ID is assigned only after the search; assigning it earlier could
                    // let the search match the target slot instead of the source when the target
                    // has the lower index.
                    m_vecPlayerDeployID[index] = m_lSelectArmyID;
                }

            }
            // Every drop on a slot ends the drag, including drops with no selection type, which
            // change nothing.
            ClearSelectArmy();
        }
    }

    /// <summary>
    /// 角色军队选择列表
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnPlayerArmy(GUI_INPUT_INFO info, object[] arg)
    {
        // arg[0] is the army ID (named index here) and arg[1] the busy flag set when the row was
        // built.
        long index = (long)arg[0];
        bool ret = (bool)arg[1];

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // A busy army or an army already in a slot ignores clicks.
            if (ret)
            {
                return;
            }
            for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
            {
                if (m_vecPlayerDeployID[i] == index)
                {
                    return;
                }
            }

            // A click fills the first empty slot; when all five are filled the click does nothing
            // and the row stays unmarked.
            for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
            {
                if (m_vecPlayerDeployID[i] == 0)
                {
                    #region  隐藏已加入的
                    for (int j = 0; j < m_lstPlayerAmy.Count; j++)
                    {
                        if (m_lstPlayerAmy[j] == index)
                        {
							m_lstSelectPlayerArmyIcon[j].active = true;  // 参与隐藏
                            m_lstSelectPlayerArmy[j] = true;
                            break;
                        }
                    }
                    #endregion
                    m_vecPlayerDeployID[i] = index;
                    DeployPlayerArmyInfo armyInfo = m_mapArmyInfos[index];
                    Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.heroID);
					SetDePlayerArmy(m_vecPlayerDeployObjs[i], hero.TableID, hero.Name, armyInfo.soldierNum, armyInfo.soldierType, hero.Sex,hero.Icon,hero.Level);
                    break;
                }
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {
            
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            if (m_iDrag == DRAG_NONE)
            {
                // The first drag event picks the direction: rightward with |dy/dx| below 0.6 is a
                // horizontal pick-up, so (10, 4) gives 0.4 and a pick-up, while (10, 8) or (-10,
                // 0) scroll vertically.
                if (info.m_vecDelta.x > 0 && info.m_vecDelta.y / info.m_vecDelta.x < 0.6f && info.m_vecDelta.y / info.m_vecDelta.x > -0.6f)
                {
                    #region 已参与战斗,不允许拖动
                    // A deployed or busy army returns before m_iDrag is set, so the next drag
                    // event re-runs this test rather than scrolling.
                    for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                    {
                        if (m_lstPlayerAmy[i] == index)
                        {
                            if (m_lstSelectPlayerArmy[i])
                            {
                                return;
                            }
                            break;
                        }
                    }
                    #endregion
                    if (ret)
                    {
                        return;
                    }
                    m_iDrag = DRAG_HORIZONTAL;
                    m_lSelectArmyID = index;
                    m_iSelectType = SELECT_ARMY_ROLE;
                    for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                    {
                        if (m_lstPlayerAmy[i] == index)
                        {
                            GameObject selObj = m_lstObjPlayerArmy[i];
                            // Adding the list parent's local position keeps the proxy on the row
                            // as shown, even after the list has been scrolled.
                            m_cSelectPlayerArmy.transform.localPosition = selObj.transform.localPosition + selObj.transform.parent.localPosition + selObj.transform.parent.parent.localPosition + new Vector3(0, 0, -50);
                            DeployPlayerArmyInfo armyInfo = m_mapArmyInfos[index];
                            Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.heroID);
							SetSelectPlayerArmy(m_cSelectPlayerArmy, hero.TableID, hero.Name, armyInfo.soldierNum, armyInfo.soldierType, hero.Sex,hero.Icon,hero.Level);
                            break;
                        }
                    }
                }
                else
                {
                    m_iDrag = DRAG_VERTICAL;
                }
            }

            // The scroll is clamped; with 8 rows, itemNum is 3 and y stays within 0 to 234, which
            // lifts row 7 to where row 4 sits unscrolled. With 5 or fewer rows the list cannot
            // move.
            if (m_iDrag == DRAG_VERTICAL)
            {
                int itemNum = m_lstObjPlayerArmy.Count - ARMY_SHOW_NUM;
                if (itemNum < 0)
                {
                    itemNum = 0;
                }
                float _Ylimit = m_cPlayerArmyParent.transform.localPosition.y + info.m_vecDelta.y;
                if (_Ylimit <= ARMY_DRAG_MIN)
                {
                    _Ylimit = ARMY_DRAG_MIN;
                }
                else if (_Ylimit >= (ARMY_DRAG_MIN + itemNum * ARMY_DRAG_UNITY))
                {
                    _Ylimit = ARMY_DRAG_MIN + itemNum * ARMY_DRAG_UNITY;
                }
                m_cPlayerArmyParent.transform.localPosition = new Vector3(m_cPlayerArmyParent.transform.localPosition.x, _Ylimit,
                    m_cPlayerArmyParent.transform.localPosition.z);
            }
            else if (m_iDrag == DRAG_HORIZONTAL)
            {
                // Repeats the busy check for horizontal moves.
                if (ret)
                {
                    return;
                }
                m_cSelectPlayerArmy.transform.localPosition += new Vector3(info.m_vecDelta.x, info.m_vecDelta.y);
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            // Dropping an army dragged from a slot back onto the list takes it out of its slot and
            // unmarks its row.
            if (m_iSelectType == SELECT_ARMY_DE)
            {
                for (int i = 0; i < m_lstPlayerAmy.Count; i++)
                {
                    if (m_lstPlayerAmy[i] == m_lSelectArmyID)
                    {
                        m_lstSelectPlayerArmy[i] = false;
						m_lstSelectPlayerArmyIcon[i].active = false;
                        break;
                    }
                }
                for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
                {
                    if (m_vecPlayerDeployID[i] == m_lSelectArmyID)
                    {
                        SetDePlayerArmy(m_vecPlayerDeployObjs[i], 0, string.Empty, 0, 0, 0,string.Empty, 1);
                        m_vecPlayerDeployID[i] = 0;
                        break;
                    }
                }
            }
            // Drops from a list row onto the list change nothing and only cancel the drag.
            ClearSelectArmy();
        }
    }

	// 特效动画播放
	public override bool Update()
	{
		// m_cAni is null until Show has built the panel, so updates before then only run the base
		// logic.
		if (null != m_cAni)
			m_cAni.Update();
		return base.Update();
	}
   #region Receive Callback Function

    /// <summary>
    /// 退出界面
    /// </summary> 
    private void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        // A click hides the panel and cancels any drag; the slot contents are kept for the next
        // Show.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
			 Hiden();
			ClearSelectArmy();
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            ClearSelectArmy();
        }
    }

    /// <summary>
    /// 出兵挑战
    /// </summary>
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

            // Empty slots and IDs missing from the map stay null in this array, so the receiver
            // gets slot positions with gaps.
            DeployPlayerArmyInfo[] armys = new DeployPlayerArmyInfo[MAX_BATTLE_DEPLOY_PLAYER];
            

            bool showErrMess = false;
            for (int i = 0; i < m_vecPlayerDeployID.Length; i++ )
            {
                armys[i] = null;
                // showErrMess ends up true as soon as any slot holds a known army; when it stays
                // false, the text with ID 3001 is shown and nothing is sent.
                if (m_vecPlayerDeployID[i] != 0 && m_mapArmyInfos.ContainsKey(m_vecPlayerDeployID[i]))
                {
                    showErrMess = true;
                    armys[i] = m_mapArmyInfos[m_vecPlayerDeployID[i]];
                }
            }

            if (!showErrMess)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes(GAMESTRING.STRING(3001));
            }
            else
            {
				// The army list is handed over before branching, so both paths below see the same
				// selection.
				m_cGUIMgr.GetGUIMonsterMap().SetArmyList(armys);
				// When the map GUI is not shown, an enter request for m_iMapTypeID is sent and the
				// loading screen covers the wait; otherwise this panel hides and the open map
				// refreshes its army list.
				if (!m_cGUIMgr.GetGUIMonsterMap().IsShow() ) // 副本地图界面没有创建
				{
					Singleton<SendAgent>.GetInstance().ReqMonsterEnter( m_iMapTypeID );
					m_cGUIMgr.GetGUILoading().Show(); 
				}
				else
				{
					Hiden();
					m_cGUIMgr.GetGUIMonsterMap().UpdateArmyList();
				}
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            ClearSelectArmy();
        }
    }


    /// <summary>
    /// 补充军队
    /// </summary>
    private void OnAddAllArmyBtn(GUI_INPUT_INFO info, object[] arg)
    {
        // Needs at least one slot ID above 0; the whole slot array, zeros included, is then sent
        // in the request.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            bool ret = false;
            for (int i = 0; i < m_vecPlayerDeployID.Length; i++)
            {
                if (m_vecPlayerDeployID[i] > 0)
                {
                    ret = true;
                    break;
                }
            }
            if (ret)
            {
                // The loading screen is shown while the request is pending; counts are expected to
                // return through UpdateDeArmyNum.
                Singleton<SendAgent>.GetInstance().ReqMonsterAddAllArmy(m_vecPlayerDeployID);
                m_cGUIMgr.GetGUILoading().Show();
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("空的军队列表不能补充军队");
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            ClearSelectArmy();
        }
    }

    private void OnGUICollider(GUI_INPUT_INFO info, object[] arg)
    {
        // Drops on empty panel space cancel the drag without changing any slot.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP)
        {
            ClearSelectArmy();
        }
    }
    #endregion

}
