/*
 * Drives the battle-select panel: it fills five hero slots from LstPlayerArmys, spawns an
 * animated, clickable sprite for each entry of LstMonster, and counts down a monster refresh
 * timer, a monster end timer and an attack cooldown. Callers set the properties before Show or
 * before calling RefreshArmy or RefreshMonster. Update ticks the sprites and timers on each frame
 * while the panel is shown. Monster positions persist in MapMonsterPos across shows until
 * ResetMonsterPos clears them. Clicking a monster sends an attack request, and Leave sends a leave
 * request after the player confirms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIRobMonsterBattleSelect : GUIBase
{
#region UI define

    private const string RES_MAIN = "GUIRobMonster/RobMonsterBattleSelect";

    private const string GUI_OBJ_ARMYPARENT = "ArmyParent";
    private const string GUI_BTN_LEAVE = "Leave";
    private const string GUI_LABEL_TIME = "Time";

    private const string GUI_OBJ_MONSTER_PARENT = "MonsterParent";
	private const string GUI_OBJ_CDTIME = "CDTime";

    private const string GUI_OBJ_ARMY = "Army";

    private const string GUI_LABEL_NAME = "HeroName";
    private const string GUI_LABEL_ARMY_NUM = "Army_num";
    private const string GUI_LABEL_LV = "LV";
    /// <summary>
    /// Same text as GUI_OBJ_ARMY; the lookup that fills m_lstArmyType uses GUI_OBJ_ARMY to find the
    /// child named "Army" inside each slot.
    /// </summary>
    private const string GUI_LABEL_ARMY_TYPE = "Army";

    private const string GUI_SPRITE_ARMY_ICON = "Icon";

	private const string GUI_LABEL_CD_TIME = "Txt";
#endregion
	
	GameObject m_cObjCDTime;
	UILabel m_clabelCDTime;
	
	/// <summary>
	/// Each array holds five entries, one per slot, indexed like LstPlayerArmys, so that array may
	/// have at most five entries.
	/// </summary>
	UILabel[] m_lstArmyName;
	UILabel[] m_lstArmyNum;
	UILabel[] m_lstArmyLv;
	UILabel[] m_lstArmyType;
	UISprite[] m_lstArmyIcon;
	
	UILabel m_cLabelTime;
	
	GameObject m_cObjMonsterParent;
	/// <summary>
	/// Keyed by monster ID; holds the sprites currently spawned, while m_mapMonsterPos keeps their
	/// positions after the sprites are destroyed.
	/// </summary>
	Dictionary<Int32, TDArmy> m_mapMonsterArmy = new Dictionary<Int32, TDArmy>();
	Dictionary<Int32, Vector2> m_mapMonsterPos = new Dictionary<Int32, Vector2>();

	DeployPlayerArmyInfo[] m_lstPlayerArmys;
	public Dictionary<Int32, Vector2> MapMonsterPos
	{ get {return m_mapMonsterPos;} set {m_mapMonsterPos = value;}}
	public DeployPlayerArmyInfo[] LstPlayerArmys
	{ get {return m_lstPlayerArmys;} set{m_lstPlayerArmys = value;}}
	
	/// <summary>
	/// The timer values are in milliseconds, since elapsed seconds are multiplied by 1000 before
	/// being subtracted; -1 means unset.
	/// </summary>
	Int64 m_lLeftTime = -1;
	Int64 m_lMaxLeftTime = -1;
	Int64 m_lEndtime = -1;
	/// <summary>
	/// The GameRunTime value at the moment m_lLeftTime and m_lEndtime were measured; both
	/// countdowns are computed from it.
	/// </summary>
	float m_fLeftTimeStartTime;
	
	
	public Int64 LLeftTime
	{ get {return m_lLeftTime;} set{m_lLeftTime = value;}}
	
	public Int64 LMaxLeftTime
	{ get {return m_lMaxLeftTime;} set{m_lMaxLeftTime = value;}}
	
	public Int64 LEndtime
	{ get {return m_lEndtime;} set{m_lEndtime = value;}}
	public float FLeftTimeStartTime
	{ get {return m_fLeftTimeStartTime;} set{m_fLeftTimeStartTime = value;}}
	
	Int32 m_iSceneID;
	public Int32 ISceneID
	{ get {return m_iSceneID;} set{m_iSceneID = value;}}
	
	List<RobMonster> m_lstMonster;
	public List<RobMonster> LstMonster
	{ get {return m_lstMonster;} set {m_lstMonster = value;}}
	
	Int64 m_lCDTime;
	/// <summary>
	/// The GameRunTime value at the moment LCDTime was measured.
	/// </summary>
	float m_fCDTimeStartTime;
	public Int64 LCDTime
	{ 
		get {return m_lCDTime;} 
		set {
			m_lCDTime = value;
			// Needs CreateGUI to have run when the panel is shown; a nonzero cooldown makes the
			// cooldown display visible again.
			if(m_lCDTime != 0 && m_bShow)
				m_cObjCDTime.SetActiveRecursively(true);
			}
	}
	
	public float FCDTimeStartTime
	{ get {return m_fCDTimeStartTime;} set{m_fCDTimeStartTime = value;}}
	
	
	
    public GUIRobMonsterBattleSelect(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }
	
    public override void Initialize()
    {
		
    }
	
    /// <summary>
    /// Runs only once, because m_cGUIObject is kept; it instantiates the prefab under
    /// ROOT/Anchor_Center and caches the labels.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
            return;

        GameObject parent = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(parent.transform);

        GameObject objArmyParent = m_cGUIObject.transform.Find(GUI_OBJ_ARMYPARENT).gameObject;
        GameObject objLeave = m_cGUIObject.transform.Find(GUI_BTN_LEAVE).gameObject;
        GameObject objTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).gameObject;
		
		m_cObjMonsterParent = m_cGUIObject.transform.Find(GUI_OBJ_MONSTER_PARENT).gameObject;
		m_cObjCDTime = m_cGUIObject.transform.Find(GUI_OBJ_CDTIME).gameObject;
		m_clabelCDTime = m_cObjCDTime.transform.Find(GUI_LABEL_CD_TIME).GetComponent<UILabel>();
		m_lstArmyName = new UILabel[5];
		m_lstArmyNum = new UILabel[5];
		m_lstArmyLv = new UILabel[5];
		m_lstArmyType = new UILabel[5];
		m_lstArmyIcon = new UISprite[5];
		
		// The children Army1 to Army5 map to indices 0 to 4.
		for(int i=1;i<6;i++)
		{
			GameObject dObjArmy = objArmyParent.transform.Find(GUI_OBJ_ARMY+i).gameObject;
			
			m_lstArmyName[i-1] = dObjArmy.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
			m_lstArmyNum[i-1]  = dObjArmy.transform.Find(GUI_LABEL_ARMY_NUM).GetComponent<UILabel>();
			m_lstArmyLv[i-1]   = dObjArmy.transform.Find(GUI_LABEL_LV).GetComponent<UILabel>();
			m_lstArmyType[i-1] = dObjArmy.transform.Find(GUI_OBJ_ARMY).GetComponent<UILabel>();
			m_lstArmyIcon[i-1] = dObjArmy.transform.Find(GUI_SPRITE_ARMY_ICON).GetComponent<UISprite>();
		}
		
		m_cLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
		
		GUIComponentEvent leaveEvent = objLeave.AddComponent<GUIComponentEvent>();
		leaveEvent.AddIntputDelegate(OnLeave);
    }
	
    public override void Show()
    {
        CreateGUI();
		
		// Empty slots (null entries) have their texts cleared and their icon hidden.
		if(m_lstPlayerArmys != null)
		{
			for(int i=0;i<m_lstPlayerArmys.Length;i++)
			{
				DeployPlayerArmyInfo info = m_lstPlayerArmys[i];
		
				if(info != null)
				{
					Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.heroID);
					SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(info.soldierType);
					
					m_lstArmyName[i].text = hero.GetHeroQualityColor() + hero.Name;
					m_lstArmyName[i].effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
					m_lstArmyNum[i].text = info.soldierNum.ToString();
					m_lstArmyLv[i].text = GUI_LABEL_LV + hero.Level;
					m_lstArmyType[i].text = soldier.Name;
					m_lstArmyIcon[i].enabled = true;

                    GameGUIUtility.GUISetHeroIconMiddle(m_lstArmyIcon[i], hero.Icon,hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER);
				}
				else
				{
					m_lstArmyName[i].text = string.Empty;
					m_lstArmyNum[i].text =  string.Empty;
					m_lstArmyLv[i].text =   string.Empty;
					m_lstArmyType[i].text = string.Empty;
					m_lstArmyIcon[i].enabled = false;
				}
			}
			
			// Each else binds to the nearest if. When the next refresh comes before the end, the
			// refresh countdown is shown; otherwise the end countdown is shown. These texts are
			// written only when LstPlayerArmys is set, and Update replaces them with live values.
			if(m_lLeftTime != -1)
				if(m_lLeftTime < m_lEndtime)
					m_cLabelTime.text = "刷怪时间 "+GameGUIUtility.UNIXTimeToTimeString(m_lLeftTime);
				else
					m_cLabelTime.text = "怪物撤离时间 "+GameGUIUtility.UNIXTimeToTimeString(m_lEndtime);
			else
				m_cLabelTime.text = string.Empty;
		}
		
		if(m_lstMonster != null)
		{
			// Hiden destroys the sprite objects but leaves their entries, so the map is emptied
			// here before respawning.
			m_mapMonsterArmy.Clear();
			foreach(RobMonster monster in m_lstMonster)
			{
				float[,] array = SoldierTableManager.GetInstance().GetSoldierPosition(monster.MonsterTypeID).Poss;
				SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(monster.MonsterTypeID);
				
				Vector2 instPos;
				if(m_mapMonsterPos.ContainsKey(monster.ID))
				{
					instPos = m_mapMonsterPos[monster.ID];
				}
				else
				{
					// A random point within radius 200, stored so later shows and RefreshMonster
					// put the same monster in the same place.
					instPos = UnityEngine.Random.insideUnitCircle * 200;
					m_mapMonsterPos.Add(monster.ID,instPos);
				}
				
				// Lower sprites get a larger depth, e.g. y = 150 gives 50 and y = -100 gives 300;
				// z is likewise set to half of y.
				int depth = Mathf.Abs((Int32)(instPos.y)-200);
				
				UIAtlas atlas = (Resources.Load (soldier.DefenceImg) as GameObject).GetComponent<UIAtlas>();
				TDArmy tdambush = new TDArmy(m_cObjMonsterParent.transform, atlas, array, array.GetLength(0),depth);
		
		        tdambush.PlayAnimation("idle", TDAnimationMode.Loop,1);
				
				tdambush.SetLocalPos(new Vector3(instPos.x,instPos.y,instPos.y*0.5f));
				NGUITools.AddWidgetCollider(tdambush.TDObj);
		        GUIComponentEvent armyEvent = tdambush.TDObj.AddComponent<GUIComponentEvent>();
		        // The monster ID travels as the handler argument and is read back as arg[0] in
		        // OnMonster.
		        armyEvent.AddIntputDelegate(OnMonster, monster.ID);
				
				m_mapMonsterArmy.Add(monster.ID,tdambush);
			}
		}

		if(m_lCDTime != 0)
		{
			// Remaining cooldown is the stored value minus elapsed time; e.g. 30000 ms stored and
			// 12.5 s elapsed leaves 17500 ms. Once it goes negative, it is zeroed and the display
			// is hidden.
			float aTime = Game.Utili.GameGUIUtility.GameRunTime() - m_fCDTimeStartTime;
			Int64 leftCDTime = m_lCDTime-(Int64)(aTime*1000);
			
			if(leftCDTime <0)
			{
				m_lCDTime = 0;
				leftCDTime = 0;
				m_cObjCDTime.SetActiveRecursively(false);
			}
			
			m_clabelCDTime.text = Game.Utili.GameGUIUtility.UNIXTimeToTimeString(leftCDTime);
		}
		else
		{
			m_cObjCDTime.SetActiveRecursively(false);
			m_clabelCDTime.text = string.Empty;
		}
		
		
		
		SetLocalPos(0,0);
        base.Show();
    }
	
    public override void Hiden()
    {
		// Only the sprite objects are destroyed; their map entries and stored positions stay until
		// the next Show.
		foreach(TDArmy tdarmy in m_mapMonsterArmy.Values)
		{
			UnityEngine.Object.Destroy(tdarmy.TDObj);
		}
        SetLocalPos(Vector3.one*10000);
        base.Hiden();
    }

    public override void Destory()
    {
		// Only the map entries are dropped here; the sprite objects are destroyed in Hiden.
		m_mapMonsterArmy.Clear();
		m_lstArmyName = null;
		m_lstArmyNum = null;
		m_lstArmyLv = null;
		m_lstArmyType = null;
		m_lstArmyIcon = null;
		m_cLabelTime = null;
        base.Destory();
    }
	
	public override bool Update ()
	{
        // Returns false while hidden, so nothing ticks.
        if (!m_bShow)
            return false;
		
		
		if (m_mapMonsterArmy != null)
		{
			foreach(TDArmy tdarmy in m_mapMonsterArmy.Values)
			{
				tdarmy.Update();
			}
		}
		
		if(m_lLeftTime != -1 && m_lEndtime != -1)
		{
			// Both countdowns share m_fLeftTimeStartTime. Example: left 60000, end 300000, and 61
			// s elapsed gives refresh -1000 and end 239000.
			float aTime = Game.Utili.GameGUIUtility.GameRunTime() - m_fLeftTimeStartTime;
			Int64 refreshLeftTime 	= m_lLeftTime-(Int64)(aTime*1000);
			Int64 endLeftTime 		= m_lEndtime-(Int64)(aTime*1000);
			// When the refresh time passes, the refresh countdown restarts from LMaxLeftTime, the
			// end time is rebased onto the new start (239000 in the example), the clock is
			// restarted, and the server is asked for new monsters.
			if(refreshLeftTime <0 && m_lLeftTime != -1)
			{
				refreshLeftTime = 0;
				m_lLeftTime = LMaxLeftTime;
				m_lEndtime = Math.Max(endLeftTime, 0);
				m_fLeftTimeStartTime = Game.Utili.GameGUIUtility.GameRunTime();
				SendAgent.GetInstance().RobMonsterRefreshMonster(m_iSceneID);
			}
			
			// When the end time passes, every sprite in LstMonster is removed, so LstMonster must
			// be set. Setting m_lEndtime to -1 stops this block on later frames, so the label
			// keeps the final text written below in this same frame.
			if(endLeftTime <0 && m_lEndtime != -1)
			{
				endLeftTime = 0;
				m_lEndtime = -1;
				foreach(RobMonster monster in LstMonster)
				{
					RemoveMonsterTD(monster.ID);
				}
			}
			
			// After a rebase, both fields hold remaining times from the same start, so comparing
			// them picks which countdown comes first.
			if(m_lLeftTime < m_lEndtime)
				m_cLabelTime.text = "刷怪时间 "+GameGUIUtility.UNIXTimeToTimeString(refreshLeftTime);
			else if(endLeftTime>0)
				m_cLabelTime.text = "怪物撤离时间 "+GameGUIUtility.UNIXTimeToTimeString(endLeftTime);
			else
				m_cLabelTime.text = "怪物已经撤退了";
		}
		
		if(m_lCDTime != 0)
		{
			float aTime = Game.Utili.GameGUIUtility.GameRunTime() - m_fCDTimeStartTime;
			Int64 leftCDTime = m_lCDTime-(Int64)(aTime*1000);
			
			if(leftCDTime <0)
			{
				m_lCDTime = 0;
				leftCDTime = 0;
				m_cObjCDTime.SetActiveRecursively(false);
			}
			
			m_clabelCDTime.text = Game.Utili.GameGUIUtility.UNIXTimeToTimeString(leftCDTime);
		}
		
        return base.Update();
	}
	
	/// <summary>
	/// Forgets all stored positions, so the next spawn picks fresh random spots.
	/// </summary>
	public void ResetMonsterPos()
	{
		if(m_mapMonsterPos != null)
		{
			m_mapMonsterPos.Clear();
		}
	}
	
	void OnLeave(GUI_INPUT_INFO info,params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Only a click opens the yes/no dialog; the reply goes to OnPressYesNo.
			m_cGUIMgr.GetMessage().ShowMessageYesNo("确认退出？\n" + "[C88383]" + "(退出后此次活动不能再进入了)" + "[-]",OnPressYesNo);
		}
	}
	
	void OnPressYesNo(bool isYes,params object[] arg)
	{
		if(isYes)
		{
			// Clearing the armies and setting m_lLeftTime to -1 keeps a later Show or Update from
			// redrawing the slots and timers.
			m_lstPlayerArmys = null;
			m_lLeftTime = -1;
			SendAgent.GetInstance().ReqRobMonsterLeaveScene(m_iSceneID);
			Hiden();
		}	
	}
	
	/// <summary>
	/// IDs with no spawned sprite are ignored.
	/// </summary>
	public void RemoveMonsterTD(Int32 monsterID)
	{
		if(m_mapMonsterArmy.ContainsKey(monsterID))
		{
			UnityEngine.Object.Destroy(m_mapMonsterArmy[monsterID].TDObj);
			m_mapMonsterArmy.Remove(monsterID);
		}
	}
	
	/// <summary>
	/// Spawns sprites only for monsters that have none yet. It removes nothing, so monsters dropped
	/// from LstMonster keep their sprites until RemoveMonsterTD or Hiden.
	/// </summary>
	public void RefreshMonster()
	{
        if(m_lstMonster != null)
		{
			foreach(RobMonster monster in m_lstMonster)
			{
                if(m_mapMonsterArmy.ContainsKey(monster.ID))
				{
					continue;
				}
				float[,] array = SoldierTableManager.GetInstance().GetSoldierPosition(monster.MonsterTypeID).Poss;
				SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(monster.MonsterTypeID);
				
				Vector2 instPos;
				if(m_mapMonsterPos.ContainsKey(monster.ID))
				{
					instPos = m_mapMonsterPos[monster.ID];
				}
				else
				{
					instPos = UnityEngine.Random.insideUnitCircle * 200;
					m_mapMonsterPos.Add(monster.ID,instPos);
				}
				
				int depth = Mathf.Abs((Int32)(instPos.y)-200);
				
				UIAtlas atlas = (Resources.Load (soldier.DefenceImg) as GameObject).GetComponent<UIAtlas>();
				TDArmy tdambush = new TDArmy(m_cObjMonsterParent.transform, atlas, array, array.GetLength(0),depth);
		
		        tdambush.PlayAnimation("idle", TDAnimationMode.Loop,1);
				
				tdambush.SetLocalPos(new Vector3(instPos.x,instPos.y,instPos.y*0.5f));
				NGUITools.AddWidgetCollider(tdambush.TDObj);
		        GUIComponentEvent armyEvent = tdambush.TDObj.AddComponent<GUIComponentEvent>();
		        armyEvent.AddIntputDelegate(OnMonster, monster.ID);
				
				m_mapMonsterArmy.Add(monster.ID,tdambush);
			}
		}
	}
	
	/// <summary>
	/// Same slot filling as Show, for updating armies while the panel is open; it expects CreateGUI
	/// to have run.
	/// </summary>
	public void RefreshArmy()
	{
        Debug.Log("m_lstPlayerArmys =  "+m_lstPlayerArmys);
        if(m_lstPlayerArmys != null)
		{
			for(int i=0;i<m_lstPlayerArmys.Length;i++)
			{
				DeployPlayerArmyInfo info = m_lstPlayerArmys[i];
		
				if(info != null)
				{
                    Debug.Log("info,armyID = " + info.armyID);
                    Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.heroID);
					SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(info.soldierType);
					
					m_lstArmyName[i].text = hero.GetHeroQualityColor() + hero.Name;
					m_lstArmyName[i].effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
					m_lstArmyNum[i].text = info.soldierNum.ToString();
					m_lstArmyLv[i].text = GUI_LABEL_LV + hero.Level;
					m_lstArmyType[i].text = soldier.Name;
					m_lstArmyIcon[i].enabled = true;

                    GameGUIUtility.GUISetHeroIconMiddle(m_lstArmyIcon[i], hero.Icon, hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER);
                }
				else
				{
                    Debug.Log("info,armyID = null");
                    m_lstArmyName[i].text = string.Empty;
					m_lstArmyNum[i].text =  string.Empty;
					m_lstArmyLv[i].text =   string.Empty;
					m_lstArmyType[i].text = string.Empty;
					m_lstArmyIcon[i].enabled = false;
				}
			}
		}
	}
	
	void OnMonster(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{	
			Boolean hasArmy = false;
			// LstPlayerArmys must be non-null here; any non-null slot counts as an army still
			// available.
			foreach(DeployPlayerArmyInfo dInfo in LstPlayerArmys)
			{
				if(dInfo != null)
				{
					hasArmy = true;
				}
			}
			
			if(!hasArmy)
			{
				m_cGUIMgr.GetMessage().ShowMessageYes("您的士兵没有了!");
				return;
			}
			
			// While the cooldown is running, the click does nothing and shows no message.
			// Otherwise the loading view is shown before the attack request is sent.
			if(m_lCDTime == 0)
			{
				Int32 monsterID = (Int32)arg[0];
				m_cGUIMgr.GetGUILoading().Show();
				SendAgent.GetInstance().ReqRobMonsterAttackMonster(m_iSceneID,monsterID);
			}
		}
	}
}
