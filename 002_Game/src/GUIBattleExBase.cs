/*
 * Plays back a computed battle as an animated map panel: Show feeds the attacking and defending
 * armies into a BattleLogic seeded from LSeed, spawns one army object per army id, and builds a
 * 5-line by 2-side grid of hero cards. Each frame Update calls UpdateBattleDat, which waits until
 * no army object is running a command. It then consumes, per battle line, the head record of the
 * BattleRoundRecord that matches the current phase and round, and turns it into moves, attacks,
 * damage numbers, skill effects and card refreshes. Skill effects pause playback until they
 * finish. When the records run out, either another round is computed or the battle ends and the
 * result GUI is shown. CreateGUI must run before Show, because Show relies on the prefabs and
 * child objects it caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Game.Base;
using Game.Utili;

public class GUIBattleExBase : GUIBase
{
	/// <summary>
	/// Phase values are compared against a record's m_iState; UpdateBattleDat steps through them in
	/// the order FLY, MOVE, ATT, DIE, then back to FLY.
	/// </summary>
	private const int    PLAY_STATE_FLY = 6;
	private const int    PLAY_STATE_MOVE = 1;	
	private const int    PLAY_STATE_ATT = 4;
	private const int    PLAY_STATE_DIE = 5;	
	
    private const string RES_MAIN = "GUIBattle/Battle/BattleMap";
	protected const string RES_BATTLE_ARMY = "GUIBattle/Battle/BattleArmy";
	protected const string RES_HURT_NUM = "GUIBattle/Battle/BattleHurtNum";
	protected const string RES_ARMY_CARD = "GUIBattle/Battle/CardContent";
	
	protected const string GUI_SPRITE_HERO_ICON = "Icon";
	protected const string GUI_LABEL_SOLDIER_NUM = "Num";
	protected const string GUI_SLIDER_SOLDIER = "Soldier";
	private const string GUI_LABEL_CARD_NAME = "Name";
	private const string GUI_SPRITE_CARD_ICON = "Icon";
	private const string GUI_SLIDER_CARD_HP = "HpBar";	
	private const string GUI_LABEL_CARD_SKILL = "Skill";
	
	private const string GUI_SPRITE_CARD_SKILL_NAME = "Name";
	private const string GUI_SPRITE_CARD_SKILL_BACK = "Back";
	
	private const string GUI_LABEL_CARD_LEVEL = "Level";
	private const string GUI_LABEL_CARD_POINT = "Point";
	private const string GUI_OBJ_SLIDER_FOREGROUND = "HpBar/Foreground";	
	private const string GUI_OBJ_SLIDER_RED = "HpBar/Red";
	
	protected const string GUI_WAR_POINT = "WarPoint";	
	protected const string GUI_BTN_EXIT = "Quit";
	protected const string GUI_BTN_ATT = "Top/Attack";
	protected const string GUI_BTN_DEF = "Top/Defence";
	protected const string GUI_OBJ_ATTCARD = "Top/AttackCard";
	protected const string GUI_OBJ_DEFCARD = "Top/DefenceCard";
	
	
	/// <summary>
	/// Armies fed into BattleLogic by Show; either list may be null, and that side is then skipped.
	/// </summary>
	public    List<BattleArmyEx>             m_lstAttackArmys = new List<BattleArmyEx>();
    public    List<BattleArmyEx>             m_lstDefenceArmys = new List<BattleArmyEx>();
    /// <summary>
    /// Round data compared by CheckBattleSync; GetBattleInfo filters it by m_iRound.
    /// </summary>
    public    List<BattleInfoDat>            m_lstBattleInfoDat = new List<BattleInfoDat> ();

	/// <summary>
	/// Position table looked up once at construction; m_vecPos[x, y, 0] and [x, y, 1] give the
	/// local x and y of grid cell (x, y).
	/// </summary>
	private   BattlePositionTable      		battlePosT = Singleton<SoldierTableManager>.GetInstance ().GetBattlePosition ();
	private   float                    		m_fRoundTime = 3f;

	private   GameObject					m_cResHurtNum;
	private   GameObject                    m_cResCardArmyLeft;
	private   GameObject                    m_cResCardArmyRight;
	protected GameObject                    m_cResBattleArmyInfo;
	protected GameObject                    m_cWarPoint;
	protected GameObject					m_cObjAttCardParent;
	protected GameObject					m_cObjDefCardParent;
	
	public    GUIBase						m_cResGUI;
	private   long                         m_lSeed;
	public    BattleRoundRecord             m_cBattleRoundRecord;
    public    BattleLogic                   m_cBattleLogic;
	protected bool  						m_bIsEnd;
	protected bool							m_bIsPause;

    private   float                        m_fRoundStartTime;
	/// <summary>
	/// Army id to spawned army object; an entry is removed when its DIE record is played, so later
	/// lookups of that id would fail.
	/// </summary>
	protected Dictionary< long, ArmyObject>m_mapBattleArmyObj; 
	/// <summary>
	/// Active skill effects, keyed by the id passed to AddSkillEffect as tarArmyID; while it is
	/// non-empty, m_bIsPause stays true.
	/// </summary>
	protected Dictionary< long, SkillBase> m_mapSkill;
	/// <summary>
	/// Parallel lists: entry n of m_lstHurtNumTime is the spawn time of label n in m_lstHurtNumObj.
	/// </summary>
	protected List<UILabel>                m_lstHurtNumObj;
	protected List<float>                  m_lstHurtNumTime;
	protected GameObject[,]				   m_lstArmyCards;
	/// <summary>
	/// Time each card's skill banner was shown, with the same indices as m_lstArmyCards; 0 means no
	/// banner is showing.
	/// </summary>
	private   float[,]					   m_lstCardSkillTime;
	protected GameObject                   m_cBtnQuit;
	/// <summary>
	/// Current playback phase and the round within a computed batch; the round alternates between 0
	/// and 1.
	/// </summary>
	private int                            m_iPlayState;               
	private int                            m_iPlayRound;               

	public GUIBattleExBase( GUIManager guiMrg , GUIBase resGUI ) : base ( guiMrg )
	{
		m_eLayer = GUILAYER.GUI_PANEL ;
		m_cResGUI = resGUI;

	}

	/// <summary>
	/// Copied into BattleLogic inside Show, so it must be set before Show is called to take effect.
	/// </summary>
	public long LSeed
	{
		get{ return m_lSeed;}
		set{ m_lSeed = value;}
	}

    
	/// <summary>
	/// Returns, in list order, the entries of m_lstBattleInfoDat whose m_iRound equals round;
	/// returns an empty list when none match.
	/// </summary>
	private List<BattleInfoDat> GetBattleInfo( int round )
	{
		List<BattleInfoDat> datas = new List<BattleInfoDat>();
		foreach( BattleInfoDat dat in m_lstBattleInfoDat )
		{
			if( dat.m_iRound == round )
			{
				datas.Add( dat );
			}
		}

		return datas;
	}

	public override void Initialize()
	{

	}
	
	/// <summary>
	/// Runs cleanup only if the panel was shown. Army objects are unregistered from CObjectManager
	/// before the map is cleared, so the manager no longer updates them.
	/// </summary>
	public override void Destory()
	{
		if( m_bShow )
        {
			foreach( CObject val in m_mapBattleArmyObj.Values )
			{
				CObjectManager.GetInstance().RemoveObject(val);
			}

            m_lstAttackArmys = null;
            m_lstDefenceArmys = null;
			m_cBattleLogic.Clear ();
            m_cBattleLogic = null;
			m_cBattleRoundRecord = null;
			m_mapBattleArmyObj.Clear ();
			m_lstArmyCards = null;
			m_lstHurtNumObj = null;
			m_lstHurtNumTime = null;
		}

		base.Destory();
	}

	/// <summary>
	/// Returns false without changes when the panel already exists. Otherwise it loads the card,
	/// damage-number and army prefabs, instantiates the map under ROOT/Anchor_Center, caches the
	/// WarPoint and card parents, and wires the quit, attack and defence buttons to the handlers
	/// below.
	/// </summary>
	protected bool CreateGUI()
	{
		if( m_cGUIObject == null )
		{
			GameObject res;
			GameObject absPos;
			absPos = GameObject.Find("ROOT/Anchor_Center");
			m_cResCardArmyLeft = Resources.Load(GUIBattleExBase.RES_ARMY_CARD+"Left" ) as GameObject ;
			m_cResCardArmyRight = Resources.Load(GUIBattleExBase.RES_ARMY_CARD+"Right" ) as GameObject ;
			m_cResHurtNum = Resources.Load(GUIBattleExBase.RES_HURT_NUM) as GameObject;
			m_cResBattleArmyInfo = Resources.Load(GUIBattleExBase.RES_BATTLE_ARMY) as GameObject;
			res = Resources.Load(GUIBattleExBase.RES_MAIN) as GameObject;
			m_cGUIObject = UnityEngine.Object.Instantiate(res) as GameObject;
			SetParent(absPos.transform);
			m_cWarPoint = m_cGUIObject.transform.Find(GUI_WAR_POINT).gameObject;
			m_cObjAttCardParent = m_cGUIObject.transform.Find(GUI_OBJ_ATTCARD).gameObject;
			m_cObjDefCardParent = m_cGUIObject.transform.Find(GUI_OBJ_DEFCARD).gameObject;
			m_cBtnQuit = m_cGUIObject.transform.Find(GUI_BTN_EXIT).gameObject;
			GameObject objAtt = m_cGUIObject.transform.Find(GUI_BTN_ATT).gameObject;
			GameObject objDef = m_cGUIObject.transform.Find(GUI_BTN_DEF).gameObject;
			GUIComponentEvent compEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>() ;
            compEvent.AddIntputDelegate(OnQuit);
			compEvent = objAtt.AddComponent<GUIComponentEvent>();
			compEvent.AddIntputDelegate(OnAttack);
			compEvent = objDef.AddComponent<GUIComponentEvent>();
			compEvent.AddIntputDelegate(OnDefance);
		}
		else
		{
			return false;
		}
	
		return true;
	}

	/// <summary>
	/// Every call builds a fresh BattleLogic and clears all playback containers, so a reshow
	/// restarts the battle from the current army lists and seed.
	/// </summary>
	public override void Show()
    {
        m_bIsEnd = false;
        m_cBattleRoundRecord = new BattleRoundRecord();
        m_cBattleLogic = new BattleLogic(m_cBattleRoundRecord);
		m_cBattleLogic.LSeed = m_lSeed;
		
        if( m_lstAttackArmys != null )
		{
			foreach (BattleArmyEx val in m_lstAttackArmys)
			{
				m_cBattleLogic.AddBattleArmys(val);
			}
		}
        
        if( m_lstDefenceArmys != null )
		{
			foreach (BattleArmyEx val in m_lstDefenceArmys)
			{
				m_cBattleLogic.AddBattleArmys(val);
			}
		}
		
		m_mapBattleArmyObj = new Dictionary< long , ArmyObject>();
		m_mapSkill = new Dictionary<long,SkillBase>();
		m_lstHurtNumObj = new List<UILabel>();
		m_lstHurtNumTime = new List<float>();
		m_lstArmyCards = new GameObject[ 5 , 2 ];
		m_lstCardSkillTime = new float[ 5 , 2 ];
		// With no army grid, the panel is positioned and a message is shown, and the method
		// returns before RunStartWar and base.Show.
		if( m_cBattleLogic.VecBattleArmyse == null )
		{
			SetLocalPos( 0 , 0 );
			m_cGUIMgr.GetMessage().ShowMessageYes("没有部队参加战斗");
			return;
		}

        // Walks the 5-line by 12-column grid. An id already in the map is only logged, so each
        // army id gets exactly one spawned object.
        for (int i = 0; i < 5; i++)
		{
			for( int k = 0 ; k < 12 ; k ++)
			{
				BattleArmyEx armyEx = m_cBattleLogic.VecBattleArmyse[i , k ];
				if( armyEx == null )
				{
					continue;
				}

				if (m_mapBattleArmyObj.ContainsKey(armyEx.m_lID))
				{
					Debug.Log ("m_mapBattleArmyObj containKey = " + armyEx.m_lID + "" + armyEx.m_strHeroName);
				}
				else
				{
					SoldierTable st = Singleton<SoldierTableManager>.GetInstance().GetSoldier(armyEx.m_iTypeID);
					float[,] vecPos = Singleton<SoldierTableManager>.GetInstance().GetSoldierPosition( armyEx.m_iTypeID ).Poss;
					// The sprite atlas depends on the camp: the attack image for attackers and the
					// defence image otherwise.
					string sIcon = armyEx.m_iCampType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK ? st.AttackImg : st.DefenceImg;
					UIAtlas atlas = (Resources.Load(  sIcon ) as GameObject).GetComponent<UIAtlas>();
					TDArmy army = new TDArmy(m_cWarPoint.transform, atlas,vecPos , vecPos.GetLength( 0 ) , 0 );
					
					ArmyObject obj = CObjectManager.GetInstance().CreateArmy(army);
					
					Vector2 pos = new Vector2(Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[(int)armyEx.m_cPos.x, (int)armyEx.m_cPos.y, 0],
					                          Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[(int)armyEx.m_cPos.x, (int)armyEx.m_cPos.y, 1]);
					obj.SetLocalPos(pos);
					obj.GetStateControl().Idle();
					m_mapBattleArmyObj.Add(armyEx.m_lID, obj);
				}
			}
		}

	

		for( int i = 0 ; i < 5 ; i ++ )
		{
			GameObject obj = UnityEngine.Object.Instantiate( m_cResCardArmyLeft ) as GameObject;
			obj.transform.parent = m_cObjAttCardParent.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3( 0 , i * -97 , 0 );
			UILabel nameLabel = obj.transform.Find(GUI_LABEL_CARD_NAME).GetComponent<UILabel>();
			UISprite iconSprite = obj.transform.Find(GUI_SPRITE_CARD_ICON).GetComponent<UISprite>();
			UISlider hpSlider = obj.transform.Find(GUI_SLIDER_CARD_HP).GetComponent<UISlider>();
			GameObject skillObj = obj.transform.Find(GUI_LABEL_CARD_SKILL).gameObject;
			UILabel pointLabel = obj.transform.Find(GUI_LABEL_CARD_POINT).GetComponent<UILabel>();
			UILabel levelLabel = obj.transform.Find(GUI_LABEL_CARD_LEVEL).GetComponent<UILabel>();
			pointLabel.text = string.Empty;
			levelLabel.text = string.Empty;
			nameLabel.text = string.Empty;
			iconSprite.enabled = false;
			obj.SetActiveRecursively( false );
			skillObj.SetActiveRecursively( false );
			hpSlider.gameObject.SetActiveRecursively( false );
			hpSlider.sliderValue = 0;
			m_lstArmyCards[i , 0 ] = obj ;
			
			GameObject objr = UnityEngine.Object.Instantiate( m_cResCardArmyRight ) as GameObject;
			objr.transform.parent = m_cObjDefCardParent.transform;
			objr.transform.localScale = Vector3.one;
			objr.transform.localPosition = new Vector3( 0 , i * -97 , 0 );
			UILabel nameLabelr = objr.transform.Find(GUI_LABEL_CARD_NAME).GetComponent<UILabel>();
			UISprite iconSpriter = objr.transform.Find(GUI_SPRITE_CARD_ICON).GetComponent<UISprite>();
			UISlider hpSlider1 = objr.transform.Find(GUI_SLIDER_CARD_HP).GetComponent<UISlider>();
			GameObject skillObjr = objr.transform.Find(GUI_LABEL_CARD_SKILL).gameObject;
			UILabel pointLabel1 = objr.transform.Find(GUI_LABEL_CARD_POINT).GetComponent<UILabel>();
			UILabel levelLabel1 = objr.transform.Find(GUI_LABEL_CARD_LEVEL).GetComponent<UILabel>();
			pointLabel1.text = string.Empty;
			levelLabel1.text = string.Empty;
			nameLabelr.text = string.Empty;
			iconSpriter.enabled = false;
			objr.SetActiveRecursively( false );
			skillObjr.SetActiveRecursively( false );
			hpSlider1.gameObject.SetActiveRecursively( false );
			hpSlider1.sliderValue = 0;
			m_lstArmyCards[i , 1 ] = objr ;

			// Shows on the attack card the first attacking army found scanning from column 11
			// downward; the defence card takes the first defending army scanning from column 0
			// upward.
			for( int k = 11 ; k > 0 ; k -- )
			{
				BattleArmyEx attArmy = m_cBattleLogic.VecBattleArmyse[i , k ];
				if( attArmy != null && attArmy.m_iCampType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK )
				{
					SetCard( i , BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK , attArmy , false );
					break;
				}
			}

			for( int k = 0 ; k < 12 ; k ++ )
			{
				BattleArmyEx defArmy = m_cBattleLogic.VecBattleArmyse[i , k ];
				if( defArmy != null && defArmy.m_iCampType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE )
				{
					SetCard( i , BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE , defArmy , false );
					break;
				}
			}
		}
		
		// The first computed round is played starting from the FLY phase of round 0.
		m_cBattleLogic.RunStartWar();
		m_iPlayState = PLAY_STATE_FLY;                    
		m_iPlayRound = 0;
		
		
		SetLocalPos( 0 , 0 );
		base.Show();
	}
	
	public override void Hiden()
	{
		// Hides by moving the panel to 10000 on each axis rather than destroying it.
		SetLocalPos( Vector3.one * 10000 );
		
		base.Hiden();
		
	}



	
	/// <summary>
	/// True if any of the 5 battle lines has a head record in this phase and round; UpdateBattleDat
	/// uses it to decide when to advance the phase.
	/// </summary>
	private bool HaveStateRecord( int state , int round )
	{
		bool bHaveRecord = false;
		for (int i = 0; i < 5; i++)
		{
			BattleRecordDat dat = m_cBattleRoundRecord.PeekRecord( i );
			if( dat != null && dat.m_iState == state && dat.m_iRound == round )
			{
				bHaveRecord = true;
			}
		}
		return bHaveRecord;
	}
	
	/// <summary>
	/// Processes at most one record per battle line per call, and only the head of each line's
	/// queue; a record is taken only after its action has been issued, so skipped records are
	/// retried on a later frame.
	/// </summary>
	public void UpdateBattleDat()
    {
		// Any army object still running a command (not CMD_NULL) stops this frame's playback, so
		// animations of one phase finish before the next records play.
		foreach (ArmyObject obj in m_mapBattleArmyObj.Values)
		{
			if( obj.GetStateControl().GetCurrentCmdState() != null && obj.GetStateControl().GetCurrentCmdState().GetCmdType() != CmdStateBase.CMD_TYPE.CMD_NULL
			  || obj != null && obj.GetStateControl().GetCurrentCmdState() != null && obj.GetStateControl().GetCurrentCmdState().GetCmdType() != CmdStateBase.CMD_TYPE.CMD_NULL)
			{
				return;
			}
		}
		

		
		for (int i = 0; i < 5; i++)
		{
			BattleRecordDat dat = m_cBattleRoundRecord.PeekRecord( i );
			if( dat != null && dat.m_iState == m_iPlayState && dat.m_iRound == m_iPlayRound )
			{
				ArmyObject tarObj = m_mapBattleArmyObj[dat.m_lID];
				ArmyObject attObj = null;
				if( dat.m_lTargetID != 0 )
				{
					attObj = m_mapBattleArmyObj[dat.m_lID];
				}
				switch( dat.m_iState )
				{
				// Starts a 0.5 s move to the grid cell in the record and refreshes that line's
				// card for the mover's camp.
				case PLAY_STATE_MOVE:
				{
					ArmyObject obj = m_mapBattleArmyObj[dat.m_lID];
					int x = dat.m_iPosX;
					int y = dat.m_iPosY;
					Vector2 targetPos = new Vector2(battlePosT.m_vecPos[x, y, 0], battlePosT.m_vecPos[x, y, 1]);
					obj.GetStateControl().CmdMoveTo( targetPos , 0.5f );
					SetCard( i ,  dat.m_iCampType , m_cBattleLogic.GetBattleArmyEx( dat.m_lID ) , false );
                    m_cBattleRoundRecord.TakeRecord( i );
					break;
				}
				// Issues attack and hurt commands and spawns the damage number. A non-zero skill
				// id pauses playback and shows a skill banner: the attack skill on the attacker's
				// card, the defence skill on the other camp's card (camp ^ 1 turns 0 into 1 and 1
				// into 0).
				case PLAY_STATE_ATT:
			    {
					ArmyObject op = m_mapBattleArmyObj[dat.m_lID];
					ArmyObject top = m_mapBattleArmyObj[dat.m_lTargetID];
					
					op.GetStateControl().CmdAttack( top );
					top.GetStateControl().CmdHurt();
					AddHurtNumEffect( dat.m_iHurtValue.ToString() ,  top.GetLocalPos() );


					if( dat.m_iAttackSkillID != 0 )
					{
						m_bIsPause = true;
						AddSkillEffect( i , dat.m_iAttackSkillID , dat.m_lID , op , top ,dat.m_iCampType);
						AddCardSkill( i , dat.m_iCampType , dat.m_iAttackSkillID );
					}

					if( dat.m_iDefenceSkillID != 0 )
					{
						m_bIsPause = true;
						AddSkillEffect( i , dat.m_iDefenceSkillID , dat.m_lTargetID , top , op , dat.m_iCampType);
						AddCardSkill( i , dat.m_iCampType ^ 1 , dat.m_iDefenceSkillID );
					}

					SetCard( i , dat.m_iCampType , m_cBattleLogic.GetBattleArmyEx( dat.m_lID ) , false );
					SetCard( i , dat.m_iCampType ^ 1, m_cBattleLogic.GetBattleArmyEx( dat.m_lTargetID ) , false );

                    m_cBattleRoundRecord.TakeRecord( i );
					break;
				}
				// While the army is the source or target of an active skill, the record is left in
				// place for a later frame; otherwise the army jumps instantly to its new cell, its
				// new line's card is filled, and the card of m_iFlyOldBattleLine is cleared.
				case PLAY_STATE_FLY:
				{
					ArmyObject objF = m_mapBattleArmyObj[dat.m_lID];
					if( ArmyObjIsNotInSkill( objF ) )
					{
						break;
					}

					int x = dat.m_iPosX;
					int y = dat.m_iPosY;
					Vector2 fTarget = new Vector2(battlePosT.m_vecPos[x, y, 0], battlePosT.m_vecPos[x, y, 1]);
					objF.SetLocalPos(fTarget);
					SetCard( i ,  dat.m_iCampType , m_cBattleLogic.GetBattleArmyEx( dat.m_lID ) , false );
					SetCard( dat.m_iFlyOldBattleLine ,  dat.m_iCampType ,null , true );
                    m_cBattleRoundRecord.TakeRecord( i );
					break;
				}
				// Also deferred while a skill involves the army. The object is removed from the
				// map and the manager, and the card is refreshed with clear set to true, so it is
				// hidden if the logic no longer returns that army.
				case PLAY_STATE_DIE:
				{
					ArmyObject op = m_mapBattleArmyObj[dat.m_lID];
					if( ArmyObjIsNotInSkill( op ) )
					{
						break;
					}

					op.GetStateControl().CmdHurt();
					m_mapBattleArmyObj.Remove(dat.m_lID);
					CObjectManager.GetInstance().RemoveObject(op);
					SetCard( i ,  dat.m_iCampType , m_cBattleLogic.GetBattleArmyEx( dat.m_lID ) , true );
                    m_cBattleRoundRecord.TakeRecord( i );
					break;
				}
				}
			}
		}

		// Advances at most one phase per call, and only when no line still has a head record for
		// the current phase. After DIE, the round goes from 0 to 1, or from 1 back to 0 through
		// the modulo.
		if( m_iPlayState == PLAY_STATE_FLY && !HaveStateRecord( m_iPlayState , m_iPlayRound ) )
		{
			m_iPlayState = PLAY_STATE_MOVE ;
		}
		else if( m_iPlayState == PLAY_STATE_MOVE && !HaveStateRecord( m_iPlayState , m_iPlayRound ) )
		{
			m_iPlayState = PLAY_STATE_ATT ;
		}
		else if( m_iPlayState == PLAY_STATE_ATT && !HaveStateRecord( m_iPlayState , m_iPlayRound ) )
		{
			m_iPlayState = PLAY_STATE_DIE ;
		}
		else if( m_iPlayState == PLAY_STATE_DIE && !HaveStateRecord( m_iPlayState , m_iPlayRound ) )
		{
			m_iPlayState = PLAY_STATE_FLY ;
			m_iPlayRound ++ ;
			m_iPlayRound %= 2 ;
		}

        // Once every record has been consumed, the battle either ends (OnEndBattle, then the
        // result GUI is shown and refreshed) or another round is computed and playback restarts at
        // FLY, round 0.
        if (!m_bIsEnd && m_cBattleRoundRecord.isEmpty() )
        {
			if (m_cBattleLogic.IsBattleEnd())
			{
                m_bIsEnd = true;
				OnEndBattle();
				m_cResGUI.Show();
				m_cResGUI.Refresh();
			}
			else
			{
            	m_cBattleLogic.RunARound();
				m_iPlayState = PLAY_STATE_FLY;
				m_iPlayRound = 0;
			}

        }
    }

	/// <summary>
	/// Returns true when obj is the source or target of any active skill effect, and false
	/// otherwise, including when no skills are active.
	/// </summary>
	private bool ArmyObjIsNotInSkill( ArmyObject obj )
	{
		bool resualt = false;
		foreach( CSkillNormalEx skill in m_mapSkill.Values )
		{
			if( skill.GetSrcObject() == obj || skill.GetTarObject() == obj )
			{
				resualt = true;
				break;
			}
		}

		return resualt;
	}
    /// <summary>
    /// Returns false while hidden. Battle records are consumed only when the battle is running and
    /// not paused, but skill effects, objects, damage numbers and banners keep updating regardless.
    /// </summary>
    public override bool Update()
    {
		if( !IsShow() )
		{
			return false;
		}
		if( !m_bIsEnd && !m_bIsPause )
		{
       		UpdateBattleDat();
		}

		// Finished skills are collected first and removed after the loop, because removing from a
		// dictionary while enumerating it throws.
		List<CSkillNormalEx> removeList = new List<CSkillNormalEx>();
		foreach( CSkillNormalEx skillex in m_mapSkill.Values )
		{
			if( !skillex.Update() )
			{
				removeList.Add( skillex );
			}
		}

		foreach( CSkillNormalEx skillex in removeList )
		{
			m_mapSkill.Remove( skillex.GetArmyID() );
		}
		// Playback resumes only when no skill effect remains.
		if( m_mapSkill.Count == 0 )
		{
			m_bIsPause = false;
		}

		CObjectManager.GetInstance().Update();
		
		UpdateHurtNum();
		UpdateCardSkill();
		
		return true;
    }

	/// <summary>
	/// Spawns a damage label at the army's position under WarPoint and tweens it 30 units down over
	/// 1.5 s; UpdateHurtNum destroys it after about the same time.
	/// </summary>
	private void AddHurtNumEffect( string hurtNum , Vector2 pos )
	{
		GameObject obj = GameObject.Instantiate( m_cResHurtNum ) as GameObject ;
		UILabel label = obj.GetComponent<UILabel>();
		label.text = hurtNum;
		label.transform.parent = m_cWarPoint.transform;
		label.transform.localPosition = new Vector3( pos.x ,pos.y , 50 );
		label.transform.localScale = new Vector3(21 , 21 , 1 );
		// This iTween default makes the MoveTo below use local coordinates.
		iTween.Defaults.isLocal = true;
		iTween.MoveTo( obj , new Vector3( pos.x ,pos.y - 30 , 50 ) , 1.5f );
		m_lstHurtNumObj.Add( label ) ;
		m_lstHurtNumTime.Add( GameGUIUtility.GameRunTime() );
	}
	
	/// <summary>
	/// Shows the skill banner on the card of the given line and camp, using the skill id as the
	/// sprite name. It mirrors the back sprite for the attack side, slides the banner over 0.5 s
	/// between x = -63 and x = 233 (left to right for attack, right to left for defence), and
	/// stamps the time for UpdateCardSkill.
	/// </summary>
	private void AddCardSkill( int line , int battleType , int skillID)
	{
		GameObject objCard = m_lstArmyCards[ line , battleType ];
		GameObject skillObj = objCard.transform.Find(GUI_LABEL_CARD_SKILL).gameObject;
		UISprite back = skillObj.transform.Find(GUI_SPRITE_CARD_SKILL_BACK).GetComponent<UISprite>();

		UISprite skillIcon = skillObj.transform.Find(GUI_SPRITE_CARD_SKILL_NAME).GetComponent<UISprite>();
		skillIcon.spriteName = skillID.ToString();
		skillIcon.MakePixelPerfect();
		skillObj.SetActiveRecursively( true );
		back.transform.localPosition = Vector3.zero;
		back.transform.localRotation = Quaternion.identity;
		if( battleType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK )
		{
			back.transform.Rotate(180,0,180);
		}
		skillIcon.transform.localPosition = battleType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK ? new Vector3( 44, 3 , 0 ) : new Vector3( -44, 0 , 0 );
		back.MakePixelPerfect();
		iTween.Defaults.isLocal = true;
		if( battleType == BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK )
		{
			skillObj.transform.localPosition = new Vector3( -63 , - 30 , -80 );
			Hashtable ht = new Hashtable();
			ht.Add("position" , new Vector3( 233 , -30 , -80 ) );
			ht.Add("time" , 0.5f );
			iTween.MoveTo( skillObj.gameObject , ht );
		}
		else
		{
			skillObj.transform.localPosition = new Vector3( 233 , -30 , -80 );
			Hashtable ht = new Hashtable();
			ht.Add("position" , new Vector3( -63 , -30 , -80 ) );
			ht.Add("time" , 0.5f );
			iTween.MoveTo( skillObj.gameObject , ht );
		}
		m_lstCardSkillTime[line,battleType] = GameGUIUtility.GameRunTime();
		
	}

	/// <summary>
	/// Hides each card's skill banner once 3 s have passed since AddCardSkill and resets its time
	/// to 0, so a new skill on the same card restarts the 3 s.
	/// </summary>
	private void UpdateCardSkill()
	{
		for( int i = 0 ; i < 5 ; i ++ )
		{
			for( int k = 0 ;  k < 2 ; k ++ )
			{
				if( m_lstCardSkillTime[i,k] == 0)
				{
					continue;
				}
				float time = GameGUIUtility.GameRunTime() - m_lstCardSkillTime[i,k];
				if( time >= 3f )
				{
					GameObject objCard = m_lstArmyCards[ i , k ];
					GameObject skillObj = objCard.transform.Find(GUI_LABEL_CARD_SKILL).gameObject;
					skillObj.SetActiveRecursively( false );
					m_lstCardSkillTime[i,k] = 0;
				}
			}
		}
	}

	/// <summary>
	/// Refreshes one card. With an army, it shows the card while keeping the skill banner's
	/// previous visibility, and fills name, level, power, icon and HP. With no army and clear
	/// false, only the HP bar is zeroed and the rest is kept; with clear true, the card is emptied
	/// and hidden.
	/// </summary>
	private void SetCard( int line , int battleType , BattleArmyEx armyEx , bool clear )
	{
		GameObject obj = m_lstArmyCards[line,battleType];
		UILabel nameLabel = obj.transform.Find( GUI_LABEL_CARD_NAME ).GetComponent<UILabel>();
		UILabel pointLabel = obj.transform.Find( GUI_LABEL_CARD_POINT ).GetComponent<UILabel>();
		UILabel levelLabel = obj.transform.Find( GUI_LABEL_CARD_LEVEL ).GetComponent<UILabel>();
		UISprite sprite = obj.transform.Find( GUI_SPRITE_CARD_ICON ).GetComponent<UISprite>();
		UISlider hpSlider = obj.transform.Find( GUI_SLIDER_CARD_HP ).GetComponent< UISlider >();
		GameObject hpForeground = obj.transform.Find(GUI_OBJ_SLIDER_FOREGROUND).gameObject;
		GameObject skillObj = obj.transform.Find(GUI_LABEL_CARD_SKILL).gameObject;

		if( armyEx != null )
		{
			// SetActiveRecursively(true) on the card would also reveal the banner, so its state is
			// saved and restored.
			bool skillObjActive = skillObj.active;
			obj.SetActiveRecursively( true );
			skillObj.SetActiveRecursively( skillObjActive );
			HeroTable heroTable = Singleton<HeroTableManager>.GetInstance().GetHero(armyEx.m_iHeroID);
			nameLabel.text = Hero.GetHeroQualityColor( heroTable.Quality ) + armyEx.m_strHeroName;
			nameLabel.effectColor = Hero.GetHeroQualityOutLineColor( heroTable.Quality );
			// Camp 0 (the left card) puts the caption before the value; the other camp puts the
			// value first, mirroring the layout.
			if( battleType == 0 )
			{
				levelLabel.text = "等级:" + armyEx.m_iHeroLevel;
				pointLabel.text = "战斗力:" + armyEx.m_strArmyFightPoint;
			}
			else
			{
				levelLabel.text = armyEx.m_iHeroLevel + ":等级";
				pointLabel.text = armyEx.m_strArmyFightPoint + ":战斗力";
			}
			// Player-quality heroes use the army's own icon string; other heroes use the icon from
			// the hero table.
			if( heroTable.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER )
			{
				GameGUIUtility.GUISetHeroIconBattle( sprite , armyEx.m_strHeroIcon , true , battleType );
			}
			else
			{
				GameGUIUtility.GUISetHeroIconBattle( sprite , heroTable.Icon , false , battleType );
			}
			hpSlider.gameObject.SetActiveRecursively( true );
			// HP fraction is current HP over starting troops times unit HP; for example, 300 / (10
			// * 50) gives 0.6.
			float value = armyEx.m_fHp / ( armyEx.m_fSrcNum * armyEx.m_fUnitHp);
			float duiValue = Mathf.Abs( hpSlider.sliderValue - value );
			if( duiValue != 0 )
			{
				hpSlider.sliderValue = value;
			}
		}
		else
		{
			if( ! clear )
			{
				hpSlider.sliderValue = 0;
				return;
			}
			obj.SetActiveRecursively( false );
			nameLabel.text = string.Empty;
			levelLabel.text = string.Empty;
			pointLabel.text = string.Empty;
			sprite.enabled = false;
			hpSlider.gameObject.SetActiveRecursively( false );
		}
	}

	/// <summary>
	/// Convenience overload that refreshes both camps' cards on one line.
	/// </summary>
	private void SetCard( int line , BattleArmyEx attEx , BattleArmyEx defEx , bool attClear , bool defClear )
	{
		SetCard( line , BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK , attEx , attClear );
		SetCard( line , BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE , defEx , defClear );
	}

	/// <summary>
	/// Destroys damage labels older than 1.5 s and removes the matching entries from both parallel
	/// lists at the same index.
	/// </summary>
	private void UpdateHurtNum()
	{
		for( int i = 0 ; i < m_lstHurtNumTime.Count ; i ++ )
		{
			float time = m_lstHurtNumTime[i];
			float subTime = GameGUIUtility.GameRunTime() - time;
			if( subTime > 1.5f )
			{
				m_lstHurtNumTime.RemoveAt( i );
				UnityEngine.Object.Destroy( m_lstHurtNumObj[i]);
				m_lstHurtNumObj.RemoveAt( i );
			}
		}
	}

	/// <summary>
	/// Only skills whose table Type is 2 create an effect; others return without touching
	/// m_mapSkill. Dictionary.Add throws if an effect is already stored under the same key.
	/// </summary>
	private void AddSkillEffect( int line , int skillID , long tarArmyID, ArmyObject curArmyObj , 
	                            ArmyObject tarArmyObj , int srcCampType )
	{

		SkillTable skillTable = Singleton< SkillTableManager >.GetInstance().GetSkill( skillID );
		if( skillTable == null || skillTable.Type != 2 )
		{
			return ;
		}
		CSkillNormalEx baseSkillEx = new CSkillNormalEx( skillID , tarArmyID );
		baseSkillEx.SetSrcObject( curArmyObj , srcCampType );
		baseSkillEx.SetTarObject( tarArmyObj );
		baseSkillEx.SetParent( m_cWarPoint.transform );
		m_mapSkill.Add( tarArmyID , baseSkillEx );
	}
	
	/// <summary>
	/// Compares the server info for round - 1 with the local records, matching on id, state and
	/// damage. Unmatched entries are logged as errors, except state 8, which is logged as a warning
	/// with its random values.
	/// </summary>
	private void CheckBattleSync( int round , List< BattleRecordDat > records )
	{
		 
		 List< BattleInfoDat > lstDat = GetBattleInfo( round - 1);
		foreach( BattleInfoDat dat in lstDat )
		{
			bool bSync = false;
			foreach( BattleRecordDat record in records )
			{
				if( dat.m_lID == record.m_lID &&
				   dat.m_iState == record.m_iState &&
				   dat.m_iHurtValue == record.m_iHurtValue )
				{
					Debug.Log("****战斗消息同步成功 回合 " + dat.ToString() );
					bSync = true;
				}
			}
			if( !bSync )
			{
				if( dat.m_iState != 8 )
				{
					Debug.LogError( "同步错误" + dat.ToString() );
				}
				else
				{
					Debug.LogWarning( "服务器随机金额 " + dat.m_iAttackSkillID + "  " + dat.m_iDefenceSkillID + " " + dat.m_iRandomNum );
				}
			}
			
		} 
	}


    protected void OnQuit( GUI_INPUT_INFO info , object[] arg)
    {
    	if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
    	{
    	}
    }

    /// <summary>
    /// Virtual handler for the attack button wired in CreateGUI; a subclass overrides it to act on
    /// CLICK input.
    /// </summary>
    protected virtual void OnAttack(GUI_INPUT_INFO info, object[] arg)
    {
    	if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
    	{
    	}
    }

    /// <summary>
    /// Virtual handler for the defence button wired in CreateGUI; it reacts only to CLICK input.
    /// </summary>
    protected virtual void OnDefance(GUI_INPUT_INFO info, object[] arg)
    {
    	if ( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
    	{
    	}
    }

    /// <summary>
    /// Called once when the battle ends, before the result GUI is shown and refreshed.
    /// </summary>
    protected virtual void OnEndBattle()
    {
    }

}
