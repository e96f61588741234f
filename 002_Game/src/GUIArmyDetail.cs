/*
 * Displays the detail panel for the army whose ID is held in GameGlobal.CurrentArmyID: its hero,
 * skills, soldier stats, and the actions allowed in its current state. Show builds the prefab once
 * through CreateGUI. Refresh then reads the army, hero and soldier table data and shows or hides
 * buttons according to the army state. Dismiss and fall back ask for yes/no confirmation before
 * sending a request through SendAgent, and speed-up sends its request at once behind a loading
 * screen. The change-type, change-number and close buttons hide this panel and open another
 * window. Update keeps the speed-up gold cost current while that button is visible.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIArmyDetail : GUIBase 
{
    public string[] ARMY_STATE_NAME = { "移动","驻扎","进攻","防守","撤退","守卫" };

    //GUI路径定义
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    /// <summary>
    /// Resources path of the prefab that CreateGUI instantiates; the Buttons/ and Dats/ paths below
    /// are looked up under that instance.
    /// </summary>
    private const string RES_MAIN           = "GUIRoleArmys/ArmyDetail";
    private const string GUI_BTN_CLOSE      = "Buttons/Close";
    private const string GUI_BTN_CHANGE_NUM = "Buttons/ChangeNum";
    private const string GUI_BTN_CHANGE_TYPE = "Buttons/ChangeType";
    private const string GUI_BTN_DISMISS    = "Buttons/Dismiss";
    private const string GUI_BTN_FALL_BACK  = "Buttons/FallBack";
    private const string GUI_BTN_SPEED_UP   = "Buttons/SpeedUp";
    private const string GUI_LABEL_ARMY_ATTACK = "Dats/ArmyAttack";
    private const string GUI_LABEL_ARMY_DAMAGE = "Dats/ArmyDamage";
    private const string GUI_LABEL_ARMY_DEFANCE = "Dats/ArmyDefance";
    private const string GUI_LABEL_ARMY_HP     = "Dats/ArmyHp";
    private const string GUI_LABEL_ARMY_RANGE    = "Dats/ArmyRange";
    private const string GUI_LABEL_ARMY_SPEED    = "Dats/ArmySpeed";
    private const string GUI_LABEL_FIGHT_POINT   = "Dats/FightPoint";
    private const string GUI_SPRITE_HERO_ICON    = "Dats/HeroIcon";
    private const string GUI_LABEL_HERO_NAME     = "Dats/HeroName";
    private const string GUI_LABEL_INTELLIGENCE  = "Dats/Intelligence";
    private const string GUI_SPRITE_SKILL1_ICON  = "Dats/SkillIcon1";
    private const string GUI_SPRITE_SKILL2_ICON  = "Dats/SkillIcon2";
    private const string GUI_LABEL_SKILL1_NAME   = "Dats/SkillName1";
    private const string GUI_LABEL_SKILL2_NAME   = "Dats/SkillName2";
    private const string GUI_LABEL_SOLDIER_NUM   = "Dats/SoldierNum";
    private const string GUI_SPRITE_SOLDIER_TYPE = "Dats/SoldierType";
    private const string GUI_LABEL_STRENGTH      = "Dats/Strength";
    
    /// <summary>
    /// These three names are looked up under the speed-up button, not under the panel root, so they
    /// are relative to Buttons/SpeedUp.
    /// </summary>
    private const string GUI_LABEL_SPD_GOLD_NUM  = "Num";
    private const string GUI_LABEL_CUR_MARCH_TIME  = "CurMarchTime";
    private const string GUI_LABEL_AFTER_MARCH_TIME = "AfterMarchTime";
    
    private UILabel  m_cLabelArmyAttack;
    private UILabel  m_cLabelArmyDamage;
    private UILabel  m_cLabelArmyDefance;
    private UILabel  m_cLabelArmyHp;
    private UILabel  m_cLabelArmyRange;
    private UILabel  m_cLabelArmySpeed;
    private UILabel  m_cLabelFightPoint;
    private UILabel  m_cLabelHeroName;
    private UILabel  m_cLabelHeroIntelligence;
    private UILabel  m_cLabelHeroSkill1Name;
    private UILabel  m_cLabelHeroSkill2Name;
    private UILabel  m_cLabelSoldierNum;
    private UISprite m_cSpriteSoldierType;
    private UILabel  m_cLabelHeroStrength;
    private UISprite m_cSpriteHeroIcon;
    private UISprite m_cSpriteHeroSkill1Icon;
    private UISprite m_cSpriteHeroSkill2Icon;
    private UILabel  m_cLabelCurMarchTime;
    private UILabel  m_cLabelAfterMarchTime;

    private UILabel  m_cLabelSpdGoldNum;
    
    private GameObject m_cBtnChangeSoldierNum;
    private GameObject m_cBtnChangeSoldierType;
    private GameObject m_cBtnFallBack;
    private GameObject m_cBtnDismissArmy;
    private GameObject m_cBtnSpeedUp;

    /// <summary>
    /// Created on the first change-type click and reused afterwards; Destory tears it down along
    /// with this panel.
    /// </summary>
    private GUIChangeArmyType m_cGUIChangeArmyType;
    
    private int m_lArmyID = -1;
	
	/// <summary>
	/// Only sets the layer; no GameObject is built until the first Show calls CreateGUI.
	/// </summary>
	public GUIArmyDetail(GUIManager guiMgr):base(guiMgr) 
    {
        m_eLayer = GUILAYER.GUI_PANEL;
   	}
    
    public int LArmyID
    {
        get { return m_lArmyID; }
        set { m_lArmyID = value; }
    }
    
    /// <summary>
    /// Returns early once m_cGUIObject exists, so the prefab is instantiated and the input handlers
    /// are attached only once, however often Show runs. Each Find assumes its path exists in the
    /// prefab; a missing child makes the following gameObject or GetComponent access throw.
    /// </summary>
    private void CreateGUI()
    {
        if(m_cGUIObject!=null)
            return;
                                
        // The anchor is found by its scene path, and SetParent attaches the new instance under it.
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = (GameObject)GameObject.Instantiate(Resources.Load(RES_MAIN));
        SetParent(anchor.transform);
        
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cBtnChangeSoldierNum = m_cGUIObject.transform.Find(GUI_BTN_CHANGE_NUM).gameObject;
        m_cBtnChangeSoldierType = m_cGUIObject.transform.Find(GUI_BTN_CHANGE_TYPE).gameObject;
        m_cBtnDismissArmy = m_cGUIObject.transform.Find(GUI_BTN_DISMISS).gameObject;
        m_cBtnFallBack = m_cGUIObject.transform.Find(GUI_BTN_FALL_BACK).gameObject;
        m_cBtnSpeedUp = m_cGUIObject.transform.Find(GUI_BTN_SPEED_UP).gameObject;

        m_cLabelArmyAttack = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_ATTACK).GetComponent<UILabel>();
        m_cLabelArmyDamage = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_DAMAGE).GetComponent<UILabel>();
        m_cLabelArmyDefance = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_DEFANCE).GetComponent<UILabel>();
        m_cLabelArmyHp = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_HP).GetComponent<UILabel>();
        m_cLabelArmyRange = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_RANGE).GetComponent<UILabel>();
        m_cLabelArmySpeed = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_SPEED).GetComponent<UILabel>();
        m_cLabelFightPoint = m_cGUIObject.transform.Find(GUI_LABEL_FIGHT_POINT).GetComponent<UILabel>();
        m_cLabelHeroName = m_cGUIObject.transform.Find(GUI_LABEL_HERO_NAME).GetComponent<UILabel>();
        m_cLabelHeroIntelligence = m_cGUIObject.transform.Find(GUI_LABEL_INTELLIGENCE).GetComponent<UILabel>();
        m_cLabelHeroSkill1Name = m_cGUIObject.transform.Find(GUI_LABEL_SKILL1_NAME).GetComponent<UILabel>();
        m_cLabelHeroSkill2Name = m_cGUIObject.transform.Find(GUI_LABEL_SKILL2_NAME).GetComponent<UILabel>();
        m_cLabelSoldierNum = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_NUM).GetComponent<UILabel>();
        m_cSpriteSoldierType = m_cGUIObject.transform.Find(GUI_SPRITE_SOLDIER_TYPE).GetComponent<UISprite>();
        m_cLabelHeroStrength = m_cGUIObject.transform.Find(GUI_LABEL_STRENGTH).GetComponent<UILabel>();
        m_cSpriteHeroIcon = m_cGUIObject.transform.Find(GUI_SPRITE_HERO_ICON).GetComponent<UISprite>();
        m_cSpriteHeroSkill1Icon = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL1_ICON).GetComponent<UISprite>();
        m_cSpriteHeroSkill2Icon = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL2_ICON).GetComponent<UISprite>();
        
        m_cLabelSpdGoldNum = m_cBtnSpeedUp.transform.Find(GUI_LABEL_SPD_GOLD_NUM).GetComponent<UILabel>();
        m_cLabelCurMarchTime = m_cBtnSpeedUp.transform.Find(GUI_LABEL_CUR_MARCH_TIME).GetComponent<UILabel>();
        m_cLabelAfterMarchTime = m_cBtnSpeedUp.transform.Find(GUI_LABEL_AFTER_MARCH_TIME).GetComponent<UILabel>();
        // Both march time labels start blank.
        m_cLabelCurMarchTime.text = string.Empty;
        m_cLabelAfterMarchTime.text = string.Empty;
        
        // Each button gets its own GUIComponentEvent; every handler receives all input types and
        // acts only on CLICK.
        GUIComponentEvent comp = btnClose.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnClose);
        
        comp = m_cBtnChangeSoldierNum.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnChangeArmySoldierNum);
        
        comp = m_cBtnChangeSoldierType.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnChangeArmyType);
        
        comp = m_cBtnDismissArmy.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnDismiss);
        
        comp = m_cBtnFallBack.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnFallBack);
        
        comp = m_cBtnSpeedUp.AddComponent<GUIComponentEvent>();
        comp.AddIntputDelegate(OnSpeedUp);
    }
    
    public override void Initialize ()  
    {
    }
    
    /// <summary>
    /// Looks up the army by GameGlobal.CurrentArmyID, then its hero and its soldier table row, with
    /// no null check on any of them, so the current army ID must be valid before Show or Resume
    /// runs.
    /// </summary>
    public override void Refresh ()
    {
        PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
        SoldierTable soldierTb = SoldierTableManager.GetInstance().GetSoldier(army.SoldierType);
        
        // Fall back is offered only while the army is in the move state.
        if(army.ArmyState==GAME_DEFINE.ARMY_STATE_MOVE)
        {
            m_cBtnFallBack.SetActiveRecursively(true);
        }
        else
        {
            m_cBtnFallBack.SetActiveRecursively(false);
        }
        
        // showDismiss is true for the camp and PVP states. It also decides below whether the
        // soldier type and number can be changed, so all three actions follow the same states.
        bool showDismiss = army.ArmyState==GAME_DEFINE.ARMY_STATE_CAMP||army.ArmyState==GAME_DEFINE.ARMY_STATE_PVP;
        if(showDismiss)
        {
            m_cBtnDismissArmy.SetActiveRecursively(true);
        }
        else
        {
            m_cBtnDismissArmy.SetActiveRecursively(false);
        }
        //行军中才能才能开启高速行军
        if(army.ArmyState==GAME_DEFINE.ARMY_STATE_MOVE)
        {
            m_cBtnSpeedUp.SetActiveRecursively(true);
            // Sets the gold cost now; Update rewrites it every frame while the button stays
            // active.
            m_cLabelSpdGoldNum.text = army.IMarchGold.ToString();
        }
        else
        {
            m_cBtnSpeedUp.SetActiveRecursively(false);
        }
        //行军中不能更换兵种
        if(showDismiss)
        {
            // The change-type button stays visible and is only switched between enabled and
            // disabled, whereas the change-number button is hidden outright.
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnChangeSoldierType,true);
            m_cBtnChangeSoldierNum.SetActiveRecursively(true);
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBtnChangeSoldierType,false);
            m_cBtnChangeSoldierNum.SetActiveRecursively(false);
        }

        // The icon helper is told whether the hero's quality equals the player quality.
        bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
        GameGUIUtility.GUISetHeroIconBig(m_cSpriteHeroIcon,hero.Icon,isPlayer);
        m_cLabelHeroName.text = hero.GetHeroQualityColor()+hero.Name ;
        m_cLabelHeroName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
        m_cLabelHeroStrength.text = "武力 "+hero.Strength;
        m_cLabelHeroIntelligence.text = "智力 "+hero.Intelligence;
        // Skill slot 0 is read without a null check. Slot 1 may have no skill: its name is then
        // blanked and its icon disabled, and the icon is enabled again when a later refresh finds
        // a skill.
        SkillTable skill1 = SkillTableManager.GetInstance().GetSkill(hero.Skills[0]);
        m_cLabelHeroSkill1Name.text = skill1.Name;
        m_cSpriteHeroSkill1Icon.spriteName = skill1.Img;
        SkillTable skill2 = SkillTableManager.GetInstance().GetSkill(hero.Skills[1]);
        if(skill2==null)
        {
            m_cLabelHeroSkill2Name.text = string.Empty;
            m_cSpriteHeroSkill2Icon.enabled = false;
        }
        else
        {
            m_cSpriteHeroSkill2Icon.enabled = true;
            m_cLabelHeroSkill2Name.text = skill2.Name;
            m_cSpriteHeroSkill2Icon.spriteName = skill2.Img;
        }

        // Offsets from the two equipment slots are summed, and an empty (null) slot adds nothing.
        // DamageAdd feeds Damage and MoveAdd feeds Speed below.
        ItemBase equipItem1 = hero.GetEquipItemByIndex(0);
        ItemBase equipItem2 = hero.GetEquipItemByIndex(1);

        int DamageAdd = 0;
        int MoveAdd = 0;
        int HpAdd = 0;
        float AttackAdd = 0;
        if (equipItem1 != null)
        {
            DamageAdd += equipItem1.IDamageOffset;
            HpAdd += equipItem1.IHpOffset;
            AttackAdd += equipItem1.FAttackSpeedOffset;
            MoveAdd += equipItem1.IMoveSpeedOffset;
        }

        if (equipItem2 != null)
        {
            DamageAdd += equipItem2.IDamageOffset;
            HpAdd += equipItem2.IHpOffset;
            AttackAdd += equipItem2.FAttackSpeedOffset;
            MoveAdd += equipItem2.IMoveSpeedOffset;
        }

        // The hero's genius for this soldier type is a percentage. For example, Hurt 50, equipment
        // damage +10 and genius 20 give rate 0.2 and Damage (50+10)*1.2 = 72, truncated to an int.
        float rate = Role.ROLE.GetHeroProperty().GetHeroSoldierGenius(army.ArmyHeroID, army.SoldierType) / 100.0f;
        int Damage = (int)((soldierTb.Hurt + DamageAdd) * (1 + rate));
        // Hp comes from GameLogicManager for this hero and soldier type, not from the table plus
        // equipment.
        int Hp = GameLogicManager.CalcSoldierHp(hero.Id, army.SoldierType);
        int Speed = soldierTb.Speed + MoveAdd;
        // Attack adds the hero's Strength, and Defence adds the hero's Intelligence, to the table
        // values.
        int Attack = soldierTb.Attack + hero.Strength;
        int Defence = soldierTb.Defence + hero.Intelligence;

        // Shows the current soldier count against the hero's Leader value as the cap.
        m_cLabelSoldierNum.text = army.SoldierNum+"/"+hero.Leader;
        m_cLabelFightPoint.text = "总战斗力 "+army.FightPoint;
        m_cSpriteSoldierType.spriteName = "SoldierType"+army.SoldierType;   
        // Each stat shows the table value, followed by a dash, the bracketed tag and the computed
        // value only when the computed value is larger. For example, table Attack 30 with Strength
        // 12 shows "30-[719970]42", while Strength 0 shows just "30". Range has no bonus, so it
        // shows only the table value.
        m_cLabelArmyAttack.text = soldierTb.Attack.ToString() + (Attack > soldierTb.Attack ? "-[719970]" + Attack.ToString() : string.Empty);
        m_cLabelArmyDamage.text = soldierTb.Hurt.ToString() + (Damage > soldierTb.Hurt ? "-[719970]" + Damage.ToString() : string.Empty);
        m_cLabelArmyDefance.text = soldierTb.Defence.ToString() + (Defence > soldierTb.Defence ? "-[719970]" + Defence.ToString() : string.Empty);
        m_cLabelArmyHp.text = soldierTb.Hp.ToString() + (Hp > soldierTb.Hp ? "-[719970]" + Hp.ToString() : string.Empty);
        m_cLabelArmyRange.text = soldierTb.AttackRange.ToString();
        m_cLabelArmySpeed.text = soldierTb.Speed.ToString() + (Speed > soldierTb.Speed ? "-[719970]" + Speed.ToString() : string.Empty);

        base.Refresh ();
    }
        
    /// <summary>
    /// CreateGUI must run before Refresh, because Refresh writes into the components it finds.
    /// Moving the panel to the origin undoes the off-screen position set by Hiden.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        base.Show();
        Refresh();
        SetLocalPos(0, 0);
    }
    
    /// <summary>
    /// Refreshes before base.Resume, so the panel returns showing current army data.
    /// </summary>
    public override void Resume()
    {
        Refresh();
        SetLocalPos(0,0);
        base.Resume();
    }
    
    /// <summary>
    /// Parks the panel 100000 units away on every axis instead of destroying it, so its components
    /// survive and Show only needs to move it back.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one*100000);
        base.Hiden();
    }

    /// <summary>
    /// Destroys the child change-type window first and clears the field, so a later click creates a
    /// fresh one.
    /// </summary>
    public override void Destory()
    {
        if (m_cGUIChangeArmyType != null)
	    {
            m_cGUIChangeArmyType.Destory();
            m_cGUIChangeArmyType = null;
	    }

        base.Destory();
    }

    /// <summary>
    /// Polls only while the panel is shown and the speed-up button is active, which Refresh allows
    /// only in the move state. It then rewrites the gold cost from the current army each frame.
    /// </summary>
    public override bool Update ()
    {
        if (IsShow() && m_cBtnSpeedUp.active)
        {
            PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
            m_cLabelSpdGoldNum.text = army.IMarchGold.ToString();
        }

        return base.Update();
    }
    
    /// <summary>
    /// Closing returns to the armies list.
    /// </summary>
    private void OnClose(GUI_INPUT_INFO info,  object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIRoleArmysInfo().Show();
            Hiden();
        }
    }
    
    /// <summary>
    /// The confirmation text is message 2010 from the error message table; the dismiss request
    /// itself is sent only from OnPressMessage on a yes.
    /// </summary>
    private void OnDismiss(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string text = ErrorMessageTableManager.GetInstance().GetErrorMessage(2010).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYesNo(text,OnPressMessage,null);
        }
    }

    /// <summary>
    /// Confirms with string 3006; the request is sent from OnFallBackMessage.
    /// </summary>
    private void OnFallBack(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string text = GAMESTRING.STRING(3006);
            m_cGUIMgr.GetMessage().ShowMessageYesNo(text, OnFallBackMessage, null);
        }
    }

    /// <summary>
    /// A no answer does nothing.
    /// </summary>
    private void OnFallBackMessage(bool isYes, object[] arg)
    {
        if (isYes)
        {
            SendAgent.GetInstance().FallBackArmy(GameGlobal.CurrentArmyID);
        }
    }
    
    /// <summary>
    /// Sends the request with no confirmation, because the cost is already shown on the button; the
    /// loading screen is shown first.
    /// </summary>
    private void OnSpeedUp(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqMarchArmyAddSpeed(GameGlobal.CurrentArmyID);
        }
    }

    /// <summary>
    /// On yes, sends the dismiss request, hides the panel and returns to the armies list without
    /// waiting for a reply.
    /// </summary>
    private void OnPressMessage(bool isYes, object[] arg)
    {
        if(isYes)
        {
            SendAgent.GetInstance().DismissArmy(GameGlobal.CurrentArmyID);
            Hiden();
            m_cGUIMgr.GetGUIRoleArmysInfo().Show();
        }
    }
    
    /// <summary>
    /// Hides this panel, reuses or creates the change-type window, passes it the current army's
    /// hero ID, and shows it.
    /// </summary>
    private void OnChangeArmyType(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            if(m_cGUIChangeArmyType==null)
            {
                m_cGUIChangeArmyType = new GUIChangeArmyType(m_cGUIMgr);
            }
            PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
            m_cGUIChangeArmyType.LHeroID = hero.Id;
            m_cGUIChangeArmyType.Show();
        }
    }
    
    /// <summary>
    /// The order matters. Show runs first so the child builds its components, SetSoldierNum then
    /// loads the data, and Refresh draws it. The idle count is the player's stock of this soldier
    /// type, and autoSupple false keeps the army's current count as the starting selection.
    /// </summary>
    private void OnChangeArmySoldierNum(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType==GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            
            PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
            SoldierTable soldierTb = SoldierTableManager.GetInstance().GetSoldier(army.SoldierType);
            
            GUIArmyDetailChangeArmyNum changeArmyNumGUI = m_cGUIMgr.GetGUIArmyDetailChangeArmyNum();
            changeArmyNumGUI.Show();
            changeArmyNumGUI.SetSoldierNum(army.SoldierType,army.SoldierNum,hero.Leader,
                Role.ROLE.GetBaseProperty().GetSoldierNum(army.SoldierType),false);
            changeArmyNumGUI.Refresh();
        }
    }    
}
