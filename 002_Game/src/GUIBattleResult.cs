/*
 * Shows the outcome of a battle as two sides of troop rows. Callers fill the public properties
 * with each side's current and maximum counts and a win type, then call Show. Show builds the
 * prefab once, writes each count pair into a label pair and a slider, sums the maxima into each
 * side's total, and picks the result sprite. The OK button hides the panel, then tries to return
 * to the last scene and falls back to an area change. Hiding moves the panel away instead of
 * destroying it, so the widgets cached in fields are reused on the next Show.
 */
using UnityEngine;
using Game.Base;

public class GUIBattleResult : GUIBase
{
	/// <summary>
	/// Sprite names that Show assigns to the result sprite: the first when m_iWinType is 1, the
	/// second for any other value.
	/// </summary>
	const string SPRITE_BATTLE_WIN = "ShengLi";
	const string SPRITE_BATTLE_FAIL = "ShiBai";

	/// <summary>
	/// Searched scene-wide with GameObject.Find in CreateGUI; the prefab is parented under it, so
	/// this object must exist in the loaded scene the first time Show runs.
	/// </summary>
	const string GUI_ANCHOR = "ROOT/Anchor_Center";

	const string RES_MAIN = "GUIBattle/BattleResult";

	/// <summary>
	/// Side prefixes are joined with a row name and a suffix to form transform paths, e.g.
	/// GUI_ATTACK_PARENT + GUI_SLIDER_ARCHER + GUI_PROGRESS_CUR_NUM gives "Attack/Archer/Cur".
	/// </summary>
	const string GUI_ATTACK_PARENT = "Attack/";
	const string GUI_DEFENCE_PARENT = "Defence/";
	const string GUI_BATTLE_TIME = "Dats/BattleTime";

	const string GUI_OK_BUTTON = "Ok_Button";

	/// <summary>
	/// Child name of the total label under each side prefix.
	/// </summary>
	const string GUI_SOLDIER_NUM = "SoldierTotal";
	/// <summary>
	/// Row names; each one names a slider object that also holds the Cur and Total labels for that
	/// row.
	/// </summary>
	const string GUI_SLIDER_ARCHER = "Archer";
	const string GUI_SLIDER_INFANTRY = "Infantry";
	const string GUI_SLIDER_KNIGHT = "Knight";
	const string GUI_SLIDER_EQUIP = "Equip";

	/// <summary>
	/// These suffixes begin with a slash, so appending one to a row path names a child of that
	/// row's slider object.
	/// </summary>
	const string GUI_PROGRESS_CUR_NUM = "/Cur";
	const string GUI_PROGRESS_TOTAL_NUM = "/Total";

	/// <summary>
	/// Path of the sprite whose spriteName is swapped between the win and fail names.
	/// </summary>
	const string GUI_WIN = "Dats/Battle_win";

	
	
	/// <summary>
	/// Every widget field below is null until CreateGUI runs, so any Set method called before the
	/// first Show would fail.
	/// </summary>
	UISprite m_cSpriteBattleResult;
	
	UILabel m_cBattleTime;


	GameObject m_cOkButton;

	/// <summary>
	/// Attack side widgets. Show feeds the Knight row from the Cavalry counts and the Equip row
	/// from the Chariot counts.
	/// </summary>
	UILabel m_cAttSoldierTotal;
	UISlider m_cAttInfantry;
	UILabel m_cAttInfantry_Cur;
	UILabel m_cAttInfantry_Total;
	UISlider m_cAttArcher;
	UILabel m_cAttArcher_Cur;
	UILabel m_cAttArcher_Total;
	UISlider m_cAttKnight;
	UILabel m_cAttKnight_Cur;
	UILabel m_cAttKnight_Total;
	UISlider m_cAttEquip;
	UILabel m_cAttEquip_Cur;
	UILabel m_cAttEquip_Total;

	/// <summary>
	/// Defence side widgets, found with the same paths under the defence prefix.
	/// </summary>
	UILabel m_cDefSoldierTotal;
	UISlider m_cDefInfantry;
	UILabel m_cDefInfantry_Cur;
	UILabel m_cDefInfantry_Total;
	UISlider m_cDefArcher;
	UILabel m_cDefArcher_Cur;
	UILabel m_cDefArcher_Total;
	UISlider m_cDefKnight;
	UILabel m_cDefKnight_Cur;
	UILabel m_cDefKnight_Total;
	UISlider m_cDefEquip;
	UILabel m_cDefEquip_Cur;
	UILabel m_cDefEquip_Total;

	/// <summary>
	/// Read only by Show, where the value 1 selects the win sprite.
	/// </summary>
	private int m_iWinType ;
	private long m_lSneakWoodNum ;
	private long m_lSneakIronNum ;
	private long m_lSneakFoodNum ;
	private long m_lSneakMoneyNum ;
	/// <summary>
	/// In each Num/MaxNum pair, Show passes Num as the current value and MaxNum as the total. The
	/// four MaxNum values of a side are also summed into that side's soldier total.
	/// </summary>
	private int m_iDefenceInfantryMaxNum ;
	private int m_iSneakItemTableID;
	private int m_iSneakItemNum ;
	private int m_iDefenceInfantryNum ;
	private int m_iDefenceArcherMaxNum ;
	private int m_iDefenceArcherNum ;
	private int m_iDefenceCavalryMaxNum ;
	private int m_iDefenceCavalryNum ;
	private int m_iDefenceChariotMaxNum ;
	private int m_iDefenceChariotNum ;
	private int m_iAttackInfantryMaxNum ;
	private int m_iAttackInfantryNum ;
	private int m_iAttackArcherMaxNum ;
	private int m_iAttackArcherNum ;
	private int m_iAttackCavalryMaxNum ;
	private int m_iAttackCavalryNum ;
	private int m_iAttackChariotMaxNum ;
	private int m_iAttackChariotNum ;

	
	
	GameObject m_cAnchor;

	/// <summary>
	/// Only the layer is set here; no GUI objects exist until Show calls CreateGUI.
	/// </summary>
	public GUIBattleResult(GUIManager mgr) : base(mgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
		
	}

	/// <summary>
	/// Plain pass-through properties. Show reads the fields when it is called, so they must be set
	/// before Show to appear on screen.
	/// </summary>
	public int IWinType
	{
		get { return m_iWinType; }
		set { m_iWinType = value; }
	}
	
	public long SneakWoodNum
	{
		get { return m_lSneakWoodNum; }
		set { m_lSneakWoodNum = value; }
	}
	
	public long SneakIronNum
	{
		get { return m_lSneakIronNum; }
		set { m_lSneakIronNum =value; }
	}
	
	public long SneakFoodNum
	{
		get { return m_lSneakFoodNum; }
		set { m_lSneakFoodNum = value; }
	}
	
	public long SneakMoneyNum
	{
		get { return m_lSneakMoneyNum; }
		set { m_lSneakMoneyNum = value; }
	}
	
	public int SneakItemTableID
	{
		get { return m_iSneakItemTableID; }
		set { m_iSneakItemTableID = value; }
	}
	
	public int SneakItemNum
	{
		get { return m_iSneakItemNum; }
		set { m_iSneakItemNum = value; }
	}
	
	public int IDefenceInfantryMaxNum
	{
		get { return m_iDefenceInfantryMaxNum; }
		set { m_iDefenceInfantryMaxNum = value; }
	}
	
	public int IDefenceInfantryNum
	{
		get { return m_iDefenceInfantryNum; }
		set { m_iDefenceInfantryNum = value; }
	}
	
	public int IDefenceArcherMaxNum
	{
		get { return m_iDefenceArcherMaxNum; }
		set { m_iDefenceArcherMaxNum = value; }
	}
	
	public int IDefenceArcherNum
	{
		get { return m_iDefenceArcherNum; }
		set { m_iDefenceArcherNum = value; }
	}
	
	public int IDefenceCavalryMaxNum
	{
		get { return m_iDefenceCavalryMaxNum; }
		set { m_iDefenceCavalryMaxNum = value; }
	}
	
	public int IDefenceCavalryNum
	{
		get { return m_iDefenceCavalryNum; }
		set { m_iDefenceCavalryNum = value; }
	}
	
	public int IDefenceChariotMaxNum
	{
		get { return m_iDefenceChariotMaxNum; }
		set { m_iDefenceChariotMaxNum = value; }
	}
	
	public int IDefenceChariotNum
	{
		get { return m_iDefenceChariotNum; }
		set { m_iDefenceChariotNum = value; }
	}
	
	public int IAttackInfantryMaxNum
	{
		get { return m_iAttackInfantryMaxNum; }
		set { m_iAttackInfantryMaxNum = value; }
	}
	
	public int IAttackInfantryNum
	{
		get { return m_iAttackInfantryNum; }
		set { m_iAttackInfantryNum = value; }
	}
	
	public int IAttackArcherMaxNum
	{
		get { return m_iAttackArcherMaxNum; }
		set { m_iAttackArcherMaxNum = value; }
	}
	
	public int IAttackArcherNum
	{
		get { return m_iAttackArcherNum; }
		set { m_iAttackArcherNum = value; }
	}
	
	public int IAttackCavalryMaxNum
	{
		get { return m_iAttackCavalryMaxNum; }
		set { m_iAttackCavalryMaxNum = value; }
	}
	
	public int IAttackCavalryNum
	{
		get { return m_iAttackCavalryNum; }
		set { m_iAttackCavalryNum = value; }
	}
	
	public int IAttackChariotMaxNum
	{
		get { return m_iAttackChariotMaxNum; }
		set { m_iAttackChariotMaxNum = value; }
	}
	
	public int IAttackChariotNum
	{
		get { return m_iAttackChariotNum; }
		set { m_iAttackChariotNum = value; }
	}


	/// <summary>
	/// Left empty; all building happens lazily in CreateGUI, driven by Show.
	/// </summary>
	public override void Initialize()
	{

	}

	/// <summary>
	/// Builds the panel at most once: after the first build m_cGUIObject is non-null and later
	/// calls return at once, so lookups and the button handler are not repeated.
	/// </summary>
	void CreateGUI()
	{
		if (m_cGUIObject != null)
		{
			return ;
		}

		// The anchor is found before the prefab is instantiated, because SetParent below needs its
		// transform.
		m_cAnchor = GameObject.Find(GUI_ANCHOR);

		GameObject pPrefab = Resources.Load(RES_MAIN) as GameObject;
		
		m_cGUIObject = Object.Instantiate(pPrefab) as GameObject;

		this.SetParent(m_cAnchor.transform);

		
		// All lookups use paths relative to the prefab root; any missing path makes Find return
		// null, and the chained .gameObject or GetComponent then throws.
		m_cOkButton = m_cGUIObject.transform.Find(GUI_OK_BUTTON).gameObject;
		
		m_cSpriteBattleResult = m_cGUIObject.transform.Find(GUI_WIN).GetComponent<UISprite>();
		
		m_cBattleTime = m_cGUIObject.transform.Find(GUI_BATTLE_TIME).GetComponent<UILabel>();

		// Each side has one plain total label outside the four slider rows.
		m_cAttSoldierTotal = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SOLDIER_NUM).GetComponent<UILabel>();
		m_cDefSoldierTotal = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SOLDIER_NUM).GetComponent<UILabel>();

		// Each row is fetched in the same order: Cur label, Total label, then the slider on the
		// row object itself.
		m_cAttInfantry_Cur = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_INFANTRY+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cAttInfantry_Total = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_INFANTRY+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cAttInfantry = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_INFANTRY).GetComponent<UISlider>();
		
		
		m_cAttArcher_Cur = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_ARCHER+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cAttArcher_Total = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_ARCHER+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cAttArcher = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_ARCHER).GetComponent<UISlider>();
		
		m_cAttKnight_Cur = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_KNIGHT+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cAttKnight_Total = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_KNIGHT+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cAttKnight = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_KNIGHT).GetComponent<UISlider>();
		
		m_cAttEquip_Cur = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_EQUIP+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cAttEquip_Total = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_EQUIP+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cAttEquip = m_cGUIObject.transform.Find(GUI_ATTACK_PARENT+GUI_SLIDER_EQUIP).GetComponent<UISlider>();



		// The same pattern for the defence side. Here only the first label has a null check, and
		// it only logs, so execution still continues.
		m_cDefInfantry_Cur = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_INFANTRY+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		if( m_cDefInfantry_Cur == null )
		{
			Debug.LogError( "error" );
		}
		m_cDefInfantry_Total = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_INFANTRY+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cDefInfantry = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_INFANTRY).GetComponent<UISlider>();
		
		
		m_cDefArcher_Cur = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_ARCHER+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cDefArcher_Total = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_ARCHER+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cDefArcher = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_ARCHER).GetComponent<UISlider>();
		
		m_cDefKnight_Cur = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_KNIGHT+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cDefKnight_Total = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_KNIGHT+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cDefKnight = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_KNIGHT).GetComponent<UISlider>();
		
		m_cDefEquip_Cur = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_EQUIP+GUI_PROGRESS_CUR_NUM).GetComponent<UILabel>();
		m_cDefEquip_Total = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_EQUIP+GUI_PROGRESS_TOTAL_NUM).GetComponent<UILabel>();
		m_cDefEquip = m_cGUIObject.transform.Find(GUI_DEFENCE_PARENT+GUI_SLIDER_EQUIP).GetComponent<UISlider>();

		
		// Because of the guard at the top, the handler component is added to the OK button only
		// once per built panel.
		GUIComponentEvent action = m_cOkButton.AddComponent<GUIComponentEvent>();
		action.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnOkButton));

	}

	/// <summary>
	/// Handles input from the OK button. Events other than a click are ignored.
	/// </summary>
	void OnOkButton(GUI_INPUT_INFO info, object[] arg)
	{

		if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			return;
		}
		// The panel is hidden before the scene change is requested.
		Hiden();
		GameLog.Log("BattleResult OnOkButton");


		// ReturnLastScene reports whether it could go back. When it returns false, ChangeArea is
		// used instead so that the player still leaves the result screen.
		bool backResult = Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
		if( !backResult )
		{
			Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
		}
	}

	/// <summary>
	/// The Set methods write straight to widgets, so they need CreateGUI to have run. They can be
	/// called after Show to overwrite values.
	/// </summary>
	public void SetBattleTime(string time)
	{
		m_cBattleTime.text = time;
	}

	public void SetAttackSoldierNum(int num)
	{
		m_cAttSoldierTotal.text = num.ToString();
	}

	public void SetDefenceSoldierNum(int num)
	{
		m_cDefSoldierTotal.text = num.ToString();
	}


	/// <summary>
	/// The label pair shows the raw numbers and the slider shows their ratio. For example, cur 30
	/// and total 120 give 0.25. A total of 0 or less gives 0, which avoids a float division that
	/// would yield infinity or NaN.
	/// </summary>
	public void SetAttackArcherDat(int curNum, int totalNum)
	{
		m_cAttArcher_Cur.text = curNum.ToString();
		m_cAttArcher_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cAttArcher.sliderValue = val;
	}

	public void SetAttackInfantryDat(int curNum, int totalNum)
	{
		m_cAttInfantry_Cur.text = curNum.ToString();
		m_cAttInfantry_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cAttInfantry.sliderValue = val;
	}

	/// <summary>
	/// The Knight row. Show passes the Cavalry counts here.
	/// </summary>
	public void SetAttackKninghtDat(int curNum, int totalNum)
	{
		m_cAttKnight_Cur.text = curNum.ToString();
		m_cAttKnight_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cAttKnight.sliderValue = val;
	}

	/// <summary>
	/// The Equip row. Show passes the Chariot counts here.
	/// </summary>
	public void SetAttackEquipDat(int curNum, int totalNum)
	{
		m_cAttEquip_Cur.text = curNum.ToString();
		m_cAttEquip_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cAttEquip.sliderValue = val;
	}


	/// <summary>
	/// The defence rows use the same ratio rule as the attack rows.
	/// </summary>
	public void SetDefenceArcherDat(int curNum, int totalNum)
	{
		m_cDefArcher_Cur.text = curNum.ToString();
		m_cDefArcher_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cDefArcher.sliderValue = val;
	}
	
	public void SetDefenceInfantryDat(int curNum, int totalNum)
	{
		m_cDefInfantry_Cur.text = curNum.ToString();
		m_cDefInfantry_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cDefInfantry.sliderValue = val;
	}
	
	public void SetDefenceKnightDat(int curNum, int totalNum)
	{
		m_cDefKnight_Cur.text = curNum.ToString();
		m_cDefKnight_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cDefKnight.sliderValue = val;
	}
	
	public void SetDefenceEquipDat(int curNum, int totalNum)
	{
		m_cDefEquip_Cur.text = curNum.ToString();
		m_cDefEquip_Total.text = totalNum.ToString();
		
		float val = totalNum<=0 ? 0.0f : ((float)curNum/(float)totalNum);
		m_cDefEquip.sliderValue = val;
	}

	public override void Destory()
	{
		base.Destory();
	}

	/// <summary>
	/// CreateGUI must come first, because every Set call below writes into widgets it creates.
	/// </summary>
	public override void Show()
	{
		CreateGUI();
	
		//防守
		SetDefenceInfantryDat( m_iDefenceInfantryNum, m_iDefenceInfantryMaxNum );
		SetDefenceArcherDat( m_iDefenceArcherNum, m_iDefenceArcherMaxNum );
		SetDefenceKnightDat( m_iDefenceCavalryNum, m_iDefenceCavalryMaxNum );
		SetDefenceEquipDat( m_iDefenceChariotNum, m_iDefenceChariotMaxNum );
		
		// The side total sums the maxima, not the current counts. For example, 100 + 50 + 20 + 10
		// gives 180 whatever the survivors are.
		SetDefenceSoldierNum(m_iDefenceInfantryMaxNum+m_iDefenceArcherMaxNum+m_iDefenceCavalryMaxNum+m_iDefenceChariotMaxNum);
		
		//进攻
		SetAttackInfantryDat( m_iAttackInfantryNum, m_iAttackInfantryMaxNum );
		SetAttackArcherDat( m_iAttackArcherNum, m_iAttackArcherMaxNum );
		SetAttackKninghtDat( m_iAttackCavalryNum, m_iAttackCavalryMaxNum );
		SetAttackEquipDat( m_iAttackChariotNum, m_iAttackChariotMaxNum );
		
		SetAttackSoldierNum(m_iAttackInfantryMaxNum+m_iAttackArcherMaxNum+m_iAttackCavalryMaxNum+m_iAttackChariotMaxNum);


			
		// Only 1 counts as a win. Zero, negative and any other value all show the fail sprite.
		if( m_iWinType == 1 )
		{
			m_cSpriteBattleResult.spriteName = SPRITE_BATTLE_WIN;
		}
		else
		{		
			m_cSpriteBattleResult.spriteName = SPRITE_BATTLE_FAIL;
		}

		// This resets the position that Hiden moves away, so a Show after a Hiden places the panel
		// at the origin again.
		this.SetLocalPos( 0.0f, 0.0f );
		base.Show();
	}

	public override void Hiden()
	{
		// Moves the panel to 65535 on every axis before the base hides it; the object stays alive
		// for reuse.
		SetLocalPos( Vector3.one*65535 );
		base.Hiden();
	}
	
	void OnSneakResultPressYesNo(bool isYes, object arg)
	{
		if (isYes)
		{

		}
	}
}
