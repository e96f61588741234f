/*
 * Replays a battle from a list of recorded events on a UI panel, using army sprites, skill
 * effects, floating damage numbers and per-army soldier bars. CreateGUI must run first: it builds
 * the panel and the WarPoint parent that SetBattleInfoDat needs before it will spawn anything.
 * SetBattleInfoDat sorts the events by round and then sequence index, and creates one army object,
 * one count record and one HUD widget per army, all keyed by ArmyID. Update is driven each frame:
 * it runs every pending event of the current round and sequence index together, and moves to the
 * next index once none are left. When the events run out it keeps animating for 2.5 seconds, then
 * shows the result GUI.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class GUIBattleBase : GUIBase
{
    /// <summary>
    /// Per-army troop counts used by the bars and damage steps. m_fMaxNum holds the starting
    /// SoldierNum and is the divisor for both the bar fill and the visible-sprite count. m_fNowNum
    /// is replaced by each hit's remaining count. In the hit code a position type of 1 trims
    /// sprites from the front, and any other value trims from the back.
    /// </summary>
    public class UIBattleArmyInfo
    {
        /// <summary>
        /// 1前 2后 3中
        /// </summary>
        public int m_iPositionType;
        public float m_fMaxNum;
        public float m_fNowNum;
        public int m_iSoldierType;
    }
    protected const string GUI_ANCHOR = "ROOT/Anchor_Center";
    protected const string RES_MAIN = "GUIBattle/Battle/BattleMap";

    protected const string RES_BATTLE_ARMY = "GUIBattle/Battle/BattleArmy";
    protected const string RES_HURT_NUM = "GUIBattle/Battle/BattleHurtNum";

    protected const string GUI_SPRITE_HERO_ICON = "Icon";
    protected const string GUI_LABEL_SOLDIER_NUM = "Num";
    protected const string GUI_SLIDER_SOLDIER = "Soldier";

    protected const string GUI_WAR_POINT = "WarPoint";
    protected const string GUI_BTN_EXIT = "Quit";
    protected const string GUI_BTN_ATT = "Top/Attack";
    protected const string GUI_BTN_DEF = "Top/Defence";

    protected const string GUI_STRING_EFFECT = "Display/FireEffect";
    protected const string GUI_FIRE = "Atlas/Battle/Battle_FireEffedt";
    /// <summary>
    /// Looping fire animation on the panel. Update advances it every frame, even when no battle is
    /// loaded.
    /// </summary>
    TDAnimation m_cFireEffect = null;
    GameObject m_cResFire;

    protected GameObject m_cAnchor;
    protected GameObject m_cWarPoint;

    protected GameObject m_cBtnQuit;
    protected GameObject m_cBtnAtt;
    protected GameObject m_cBtnDef;
    protected GameObject m_cResHurtNum;
    protected GameObject m_cResBattleArmyInfo;

    /// <summary>
    /// Floating damage labels, kept in step with m_lstHurtNumTime. Index i of each list refers to
    /// the same label, so both lists are always added to and removed from together.
    /// </summary>
    protected List<UILabel> m_lstHurtNumObj = new List<UILabel>();
    protected List<float> m_lstHurtNumTime = new List<float>();

    /// <summary>
    /// The four maps share ArmyID as their key: the army sprite object, its count record, its HUD
    /// widget, and the skill effect that army is currently casting. m_mapSkill holds at most one
    /// skill per army, because Dictionary.Add throws if that army's earlier skill is still present.
    /// </summary>
    protected Dictionary<long, ArmyObject> m_mapBattle = new Dictionary<long, ArmyObject>();
    protected Dictionary<long, UIBattleArmyInfo> m_mapUIBattle = new Dictionary<long, UIBattleArmyInfo>();
    protected Dictionary<long, GameObject> m_mapBattleArmyInfo = new Dictionary<long, GameObject>();
    protected Dictionary<long, SkillBase> m_mapSkill = new Dictionary<long, SkillBase>();

    protected List<BattleArmy> m_lstAttackArmys = null;
    protected List<BattleArmy> m_lstDefineArmys = null;

    protected List<BattleInfoDat> m_lstBattleInfoDats = null;

    /// <summary>
    /// Index of the first event of the current round. Each frame's scan starts here, so finished
    /// rounds are not walked again.
    /// </summary>
    protected int m_iRoundIndex = 0;

    protected int m_iRound = 0;
    protected int m_iSeqIndex = 0;
    /// <summary>
    /// Set on the frame m_iSeqIndex was just advanced. If the next frame finds no pending event at
    /// the new index, the round ends.
    /// </summary>
    protected bool m_bSeqIndexInc = false;

    protected int m_iDoneNum = 0;
    /// <summary>
    /// m_bDone means no new events will be started; m_fDoneStartTime is when that happened, and it
    /// times the 2.5 s tail. m_bEnd is set once the tail is over and the result GUI has been shown.
    /// </summary>
    protected bool m_bDone = false;

    protected bool m_bEnd = false;
    protected float m_fDoneStartTime = 0;

    /// <summary>
    /// Panel shown and refreshed when the replay ends.
    /// </summary>
    GUIBase m_cResGUI = null;

    public GUIBattleBase(GUIManager guiMgr,GUIBase resGUI)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_cResGUI = resGUI;
    }

    protected GUIBase CResultGUI
    {
        get { return m_cResGUI; }
        set { m_cResGUI = value; }
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// Builds the panel under the scene's center anchor and caches the child objects and prefabs
    /// that later steps use. It returns false without doing anything if the panel already exists.
    /// The damage-number and army-HUD prefabs are only loaded here and instantiated later, per hit
    /// and per army.
    /// </summary>
    protected bool CreateGUI()
    {
        if (m_cGUIObject != null)
            return false;

        // GameObject.Find returns null when no such object exists, and SetParent below then
        // dereferences it.
        m_cAnchor = GameObject.Find(GUI_ANCHOR);

        GameObject objPrefab = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(objPrefab) as GameObject;

        m_cResHurtNum = Resources.Load(RES_HURT_NUM) as GameObject;

        m_cResBattleArmyInfo = Resources.Load(RES_BATTLE_ARMY) as GameObject;

        SetParent(m_cAnchor.transform);

        m_cWarPoint = m_cGUIObject.transform.Find(GUI_WAR_POINT).gameObject;

        m_cBtnQuit = m_cGUIObject.transform.Find(GUI_BTN_EXIT).gameObject;
        m_cBtnAtt = m_cGUIObject.transform.Find(GUI_BTN_ATT).gameObject;
        m_cBtnDef = m_cGUIObject.transform.Find(GUI_BTN_DEF).gameObject;

        GameObject fireObj = m_cGUIObject.transform.Find(GUI_STRING_EFFECT).gameObject;
        UISprite fireSprite = fireObj.GetComponent<UISprite>();
        UIAtlas fireAtlas = Resources.Load(GUI_FIRE, typeof(UIAtlas)) as UIAtlas;
        fireSprite.atlas = fireAtlas;
        m_cFireEffect = new TDAnimation(fireAtlas, fireSprite);
        // The fire sprite gets the loaded atlas first, then a looping animation that Update
        // advances each frame.
        m_cFireEffect.Play("idel", TDAnimationMode.Loop);
        return true;
    }

    public override void Show()
    {
        // Resets the panel to the origin, which undoes the offset applied by Hiden.
        SetLocalPos(0, 0);
        base.Show();
    }

    protected virtual void OnEndBattle()
    {
        
    }

    public override void Hiden()
    {
        if (!IsShow())
            return;
        // Hiding parks the panel at a large offset before calling the base hide. Show moves it
        // back.
        SetLocalPos(Vector3.one * 1048575);
     
        base.Hiden();
    }

    /// <summary>
    /// Tears down everything the replay created: it stops the fire effect, removes army objects
    /// from the object manager, and destroys the HUD widgets, skills and damage labels. The maps
    /// and lists are cleared so that a later SetBattleInfoDat starts empty.
    /// </summary>
    public override void Destory()
    {
        if (m_cFireEffect != null)
        {
            m_cFireEffect.Stop();
            m_cFireEffect = null;
        }

        foreach (ArmyObject obj in m_mapBattle.Values)
        {
            Singleton<CObjectManager>.GetInstance().RemoveObject(obj);
        }

        foreach (GameObject obj in m_mapBattleArmyInfo.Values)
        {
            GameObject.Destroy(obj);
        }

        m_mapBattle.Clear();
        m_mapBattleArmyInfo.Clear();
        m_mapUIBattle.Clear();

        foreach (SkillBase skill in m_mapSkill.Values)
        {
            skill.Destory();
        }
        m_mapSkill.Clear();

        foreach (UILabel label in m_lstHurtNumObj)
        {
            if (label != null && label.gameObject!=null)
                GameObject.Destroy(label.gameObject);
        }
        m_lstHurtNumObj.Clear();
        m_lstHurtNumTime.Clear();

        base.Destory();
    }

    /// <summary>
    /// Advances the replay by one frame. It returns true only on frames where events were
    /// processed, and false while idle, in the end tail, or after the end. Events are grouped by
    /// (round, sequence index), and every event in the current group runs in parallel until each
    /// one marks itself done. Example with events (1,0),(1,0),(1,1),(2,0): the two seq-0 events
    /// run; once both are done the index moves to 1. When (1,1) is done it moves to 2. The next
    /// frame finds nothing at seq 2, so the round becomes 2 and the scan start jumps to index 3. A
    /// gap in sequence indices therefore ends the round early.
    /// </summary>
    public override bool Update()
    {
        if (m_cFireEffect != null)
        {
            if(m_cFireEffect.IsPlay())
                m_cFireEffect.Update();
        }

        // Nothing to replay until SetBattleInfoDat has both stored events and built armies.
        if (m_lstBattleInfoDats == null || m_mapBattle.Count <= 0)
            return false;

        if (m_bEnd)
            return false;

        // End tail: for 2.5 s only the labels, skills and object manager keep animating, and no
        // events start. After that, OnEndBattle runs and the result GUI is shown, exactly once,
        // because m_bEnd blocks every later frame.
        if (m_bDone)
        {
            if (GameGUIUtility.GameRunTime() - m_fDoneStartTime < 2.5f)
            {
                // Same label fade as the main path below; i only advances when nothing was removed
                // at index i.
                for (int i = 0; i < m_lstHurtNumObj.Count; )
                {
                    float dt = GameGUIUtility.GameRunTime() - m_lstHurtNumTime[i];
                    if (dt > 0.6f)
                    {
                        GameObject.Destroy(m_lstHurtNumObj[i].gameObject);
                        m_lstHurtNumObj.RemoveAt(i);
                        m_lstHurtNumTime.RemoveAt(i);
                    }
                    else
                    {
                        if (dt > 0.2f)
                        {
                            m_lstHurtNumObj[i].alpha = Mathf.Lerp(1, 0f, (dt - 0.2f) / (0.6f - 0.2f));
                        }
                        m_lstHurtNumObj[i].transform.localPosition -= Vector3.up*1.5f;
                        i++;
                    }
                }

                // Finished skills are collected first and removed afterwards, because changing a
                // Dictionary while enumerating it throws.
                List<CSkillNormal> lstDelSkill = new List<CSkillNormal>();
                foreach (CSkillNormal skill in m_mapSkill.Values)
                {
                    if (!skill.Update())
                        lstDelSkill.Add(skill);
                }
                foreach (CSkillNormal skill in lstDelSkill)
                {
                    m_mapSkill.Remove(skill.GetArmyID());
                }

                Singleton<CObjectManager>.GetInstance().Update();
            }
            else
            {
                m_bEnd = true;
                OnEndBattle();

                m_cResGUI.Show();
                m_cResGUI.Refresh();
            }
            return false;
        }

        // The replay finishes once m_iDoneNum reaches the event count. With an empty event list
        // this happens on the first frame.
        if (m_iDoneNum >=m_lstBattleInfoDats.Count)
        {
            m_bDone = true;
            m_fDoneStartTime = GameGUIUtility.GameRunTime();
            return false;
        }

        // Stays true only if the scan finds no pending event for the current round and sequence
        // index.
        bool bRoundOver = true;
        int iRoundIndex = m_iRoundIndex;

        for (; iRoundIndex < m_lstBattleInfoDats.Count; iRoundIndex++)
        {
            BattleInfoDat info = m_lstBattleInfoDats[iRoundIndex];

            // The list is sorted, so the first event of a later round ends the scan. iRoundIndex
            // then points at it and becomes the next round's start.
            if (info.m_iRound > m_iRound)
                break;

            if (info.m_bDone || info.m_iRound != m_iRound || info.m_iSeqIndex != m_iSeqIndex)
                continue;
            
            bRoundOver = false;
            ArmyObject armyOb = null;
            UIBattleArmyInfo armyInfo = null;
            if (m_mapBattle.ContainsKey(info.m_lID))
            {
                armyOb = m_mapBattle[info.m_lID];
            }
            if (m_mapUIBattle.ContainsKey(info.m_lID))
            {
                armyInfo = m_mapUIBattle[info.m_lID];
            }

            // Events whose army has no sprite or no count record are skipped. bRoundOver is
            // already false at this point, so they still hold the group open.
            if (armyOb == null || armyInfo==null)
                continue;

            StateControl armyState = armyOb.GetStateControl();
            switch (info.m_iState)
            {
                // An attack runs in two stages. The first frame starts the attack command and any
                // type-2 attack skill. Later frames wait for the hit time, then apply the hit
                // once, and mark the event done when both armies are idle and neither side's skill
                // is still running.
                case (int)eSTATE_TYPE.STATE_ATTACK:
                    {
                        ArmyObject targetArmyOb = null;
                        UIBattleArmyInfo targetArmyInfo = null;
                        if (m_mapBattle.ContainsKey(info.m_lTarget))
                        {
                            targetArmyOb = m_mapBattle[info.m_lTarget];
                        }
                        if (m_mapUIBattle.ContainsKey(info.m_lTarget))
                        {
                            targetArmyInfo = m_mapUIBattle[info.m_lTarget];
                        }
                        if (targetArmyOb == null || targetArmyInfo == null)
                        {
                            Debug.LogError(" targetArmyOb == null");
                            break;
                        }

                        StateControl targetArmyState = targetArmyOb.GetStateControl();
                        if (!info.m_bStart)
                        {
                            info.m_bStart = true;

                            info.m_fStartTime = GameGUIUtility.GameRunTime();

                            armyState.CmdAttack(targetArmyOb);

                            // Only skills whose table Type is 2 get a visual effect. The effect is
                            // keyed by the attacker's ID, which the completion check below looks
                            // up.
                            if (info.m_iAttackSkillID != 0)
                            {
                                SkillTable skill = Singleton<SkillTableManager>.GetInstance().GetSkill(info.m_iAttackSkillID);

                                if (skill != null && skill.Type == 2)
                                {
                                    CSkillNormal cSkill = new CSkillNormal(info.m_iAttackSkillID, info.m_lID);
                                    cSkill.SetSrcObject(armyOb, armyInfo);
                                    cSkill.SetTarObject(targetArmyOb, targetArmyInfo);
                                    cSkill.SetParent(m_cWarPoint.transform);
                                    m_mapSkill.Add(info.m_lID, cSkill);
                                }
                            }
                        }
                        else
                        {
                            // Done only when neither army has a current command and no attack
                            // skill (keyed by attacker) or defence skill (keyed by target) remains
                            // in m_mapSkill.
                            if ((armyState.GetCurrentCmdState() == null && targetArmyState.GetCurrentCmdState()== null) && 
                                (!(info.m_iAttackSkillID > 0 && m_mapSkill.ContainsKey(info.m_lID)) &&
                                 !(info.m_iDefenceSkillID > 0 && m_mapSkill.ContainsKey(info.m_lTarget))  ))
                            {
                                info.m_bDone = true;
                                break;
                            }

                            // The hit delay comes from the attack skill's HitTime when it is a
                            // type-2 skill, and otherwise from the attacker's soldier HitTime in
                            // the else branch.
                            SkillTable skill = Singleton<SkillTableManager>.GetInstance().GetSkill(info.m_iAttackSkillID);
                            if (skill != null && skill.Type == 2)
                            {
                                float dt = GameGUIUtility.GameRunTime() - info.m_fStartTime;
                                // m_bSecondStart makes the hit apply exactly once, on the first
                                // frame past the hit time.
                                if (dt > skill.HitTime && !info.m_bSecondStart)
                                {
                                    info.m_bSecondStart = true;
                                    SkillTable defenceskill = Singleton<SkillTableManager>.GetInstance().GetSkill(info.m_iDefenceSkillID);
                                    if (info.m_iDefenceSkillID > 0 && defenceskill.Type == 2)
                                    {
                                        CSkillNormal cSkill = new CSkillNormal(info.m_iDefenceSkillID, info.m_lTarget);
                                        cSkill.SetSrcObject(targetArmyOb,targetArmyInfo);
                                        cSkill.SetTarObject(armyOb, armyInfo);
                                        cSkill.SetParent(m_cWarPoint.transform);
                                        m_mapSkill.Add(info.m_lTarget, cSkill);
                                    }

                                    //////////////创建伤害数字
                                    UILabel txt = (GameObject.Instantiate(m_cResHurtNum) as GameObject).GetComponent<UILabel>();

                                    txt.transform.parent = m_cWarPoint.transform;
                                    txt.transform.localScale = new Vector3(23, 30, 1);
                                    txt.text = info.m_iHurtValue.ToString();
                                    txt.transform.localPosition = new Vector3(targetArmyOb.GetLocalPos().x, targetArmyOb.GetLocalPos().y- 30, 2);

                                    m_lstHurtNumObj.Add(txt);
                                    m_lstHurtNumTime.Add(GameGUIUtility.GameRunTime());
                                    ///////////计算自己的兵数量
                                    int nowShowNum = targetArmyOb.GetNum();
                                    // Visible sprites scale with the remaining troops, rounded up.
                                    // Example: GetMaxNum 10, starting 500 troops, 230 left:
                                    // 230*10/500 = 4.6, which becomes 5. With 7 sprites showing, 2
                                    // are removed.
                                    int shouldShowNum = (int)Mathf.Ceil(info.m_iArmyNum * targetArmyOb.GetMaxNum() / targetArmyInfo.m_fMaxNum);
                                    if (nowShowNum > shouldShowNum)
                                    {
                                        if (targetArmyInfo.m_iPositionType == 1)
                                            targetArmyOb.RemoveNumFront(nowShowNum - shouldShowNum);
                                        else
                                            targetArmyOb.RemoveNumBack(nowShowNum - shouldShowNum);
                                    }
                                    // m_iArmyNum is the target's troop count after this hit; the
                                    // HUD loop below reads it.
                                    targetArmyInfo.m_fNowNum = info.m_iArmyNum;
                                    targetArmyState.CmdHurt();
                                }
                            }
                            else
                            {
                                SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(armyInfo.m_iSoldierType);

                                float dt = GameGUIUtility.GameRunTime() - info.m_fStartTime;
                                // Same hit stage as the skill branch, timed by the soldier table
                                // instead. This branch also handles attacks with no skill at all.
                                if (dt > soldier.HitTime && !info.m_bSecondStart)
                                {
                                    info.m_bSecondStart = true;
                                    SkillTable defenceskill = Singleton<SkillTableManager>.GetInstance().GetSkill(info.m_iDefenceSkillID);
                                    if (info.m_iDefenceSkillID > 0 && defenceskill.Type == 2)
                                    {
                                        CSkillNormal cSkill = new CSkillNormal(info.m_iDefenceSkillID, info.m_lTarget);
                                        cSkill.SetSrcObject(targetArmyOb, targetArmyInfo);
                                        cSkill.SetTarObject(armyOb, armyInfo);
                                        cSkill.SetParent(m_cWarPoint.transform);
                                        m_mapSkill.Add(info.m_lTarget, cSkill);
                                    }

                                    //////////////创建伤害数字
                                    UILabel txt = (GameObject.Instantiate(m_cResHurtNum) as GameObject).GetComponent<UILabel>();

                                    txt.transform.parent = m_cWarPoint.transform;
                                    txt.transform.localScale = new Vector3(23, 30, 1);
                                    txt.text = info.m_iHurtValue.ToString();
                                    txt.transform.localPosition = new Vector3(targetArmyOb.GetLocalPos().x, targetArmyOb.GetLocalPos().y-30, 2);

                                    m_lstHurtNumObj.Add(txt);
                                    m_lstHurtNumTime.Add(GameGUIUtility.GameRunTime());
                                    ///////////计算自己的兵数量
                                    int nowShowNum = targetArmyOb.GetNum();
                                    // Same rounding as the skill branch: ceil(remaining * visible
                                    // maximum / starting count).
                                    int shouldShowNum = (int)Mathf.Ceil(info.m_iArmyNum * targetArmyOb.GetMaxNum() / targetArmyInfo.m_fMaxNum);
                                    if (nowShowNum > shouldShowNum)
                                    {
                                        if (targetArmyInfo.m_iPositionType == 1)
                                            targetArmyOb.RemoveNumFront(nowShowNum - shouldShowNum);
                                        else
                                            targetArmyOb.RemoveNumBack(nowShowNum - shouldShowNum);
                                    }
                                    targetArmyInfo.m_fNowNum = info.m_iArmyNum;
                                    targetArmyState.CmdHurt();
                                }
                            }
                        }
                    }
                    break;
                // Death destroys the sprite and removes it from the object manager in one frame.
                // The army's entries stay in the maps, so later lookups by its ID still succeed.
                case (int)eSTATE_TYPE.STATE_DIE:
                    if (!info.m_bStart)
                    {
                        info.m_bStart = true;

                        armyOb.Destory();
                        Singleton<CObjectManager>.GetInstance().RemoveObject(armyOb);
                        info.m_bDone = true;

                    }
                    break;
                // Idle places the army directly on the grid cell (m_vecPos slot 0 is x, slot 1 is
                // y) and finishes in the same frame.
                case (int)eSTATE_TYPE.STATE_IDLE:
                    if (!info.m_bStart)
                    {
                        info.m_bStart = true;
                        Vector2 posLocal = new Vector2(Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[info.m_iPosX, info.m_iPosY, 0],
                                                       Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[info.m_iPosX, info.m_iPosY, 1]);
                        armyOb.SetLocalPos(posLocal);
                        armyState.Idle();
                        info.m_bDone = true;
                    }
                    break;
                // Move issues one timed move command, then waits on later frames until the state
                // control reports no current command.
                case (int)eSTATE_TYPE.STATE_MOVE:
                    if (!info.m_bStart)
                    {
                        info.m_bStart = true;

                        Vector2 posLocal = new Vector2(Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[info.m_iPosX, info.m_iPosY, 0],
                                                       Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[info.m_iPosX, info.m_iPosY, 1]);
                        armyState.CmdMoveTo(posLocal, 1f);
                    }
                    else
                    {
                        if (armyState.GetCurrentCmdState() == null)
                        {
                            info.m_bDone = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }//end for

        // No pending events twice in a row (once after a sequence advance) closes the round. A
        // single empty frame only advances the sequence index. Any pending event clears the flag.
        if (bRoundOver == true && m_bSeqIndexInc)
        {
            m_iSeqIndex = 0;
            m_iRound++;
            m_bSeqIndexInc = false;
            m_iRoundIndex = iRoundIndex;
        }else if (bRoundOver == true)
        {
            m_iSeqIndex++;
            m_bSeqIndexInc = true;
        }
        else
        {
            m_bSeqIndexInc = false;
        }

        // Reaching the end of the list by round stepping also finishes the replay.
        if (m_iRoundIndex >= m_lstBattleInfoDats.Count)
        {
            m_bDone = true;
        }

        // Each label drifts down 1.5 units per frame. It fades from alpha 1 to 0 between 0.2 s and
        // 0.6 s, and is destroyed after 0.6 s. Example: at dt = 0.4, (0.4-0.2)/0.4 = 0.5, so alpha
        // is 0.5.
        for (int i = 0; i < m_lstHurtNumObj.Count; )
        {
            float dt = GameGUIUtility.GameRunTime() - m_lstHurtNumTime[i];
            if (dt > 0.6f)
            {
                GameObject.Destroy(m_lstHurtNumObj[i].gameObject);
                m_lstHurtNumObj.RemoveAt(i);
                m_lstHurtNumTime.RemoveAt(i);
            }
            else
            {
                if (dt > 0.2f)
                {
                    m_lstHurtNumObj[i].alpha = Mathf.Lerp(1, 0f, (dt - 0.2f) / (0.6f - 0.2f));
                }
                m_lstHurtNumObj[i].transform.localPosition -= Vector3.up * 1.5f;
                i++;
            }
        }

        List<CSkillNormal> lstDelSkillObject = new List<CSkillNormal>();
        foreach (CSkillNormal skill in m_mapSkill.Values)
        {
            if (!skill.Update())
                lstDelSkillObject.Add(skill);
        }
        foreach (CSkillNormal skill in lstDelSkillObject)
        {
            m_mapSkill.Remove(skill.GetArmyID());
        }

        // Keeps each army's HUD on top of its sprite and refreshes its bar and count. Once the
        // count drops to zero or below, the widget is destroyed. The indexer on m_mapUIBattle
        // relies on both maps being filled together in SetBattleInfoDat.
        foreach (long lkey in m_mapBattle.Keys)
        {
            ArmyObject armyOb = m_mapBattle[lkey];
            UIBattleArmyInfo armyInfo = m_mapUIBattle[lkey];

            if (m_mapBattleArmyInfo.ContainsKey(lkey))
            {
                GameObject obj = m_mapBattleArmyInfo[lkey];
                if (armyInfo.m_fNowNum <= 0)
                {
                    GameObject.Destroy(m_mapBattleArmyInfo[lkey]);
                    m_mapBattleArmyInfo.Remove(lkey);
                }
                else
                {
                    Vector2 posLocal = armyOb.GetLocalPos();
                    obj.transform.localPosition = new Vector3(posLocal.x, posLocal.y, 1);
                    UILabel num = obj.transform.Find(GUI_LABEL_SOLDIER_NUM).GetComponent<UILabel>();
                    UISlider slider = obj.transform.Find(GUI_SLIDER_SOLDIER).GetComponent<UISlider>();
                    if (armyInfo.m_fMaxNum == 0)
                    {
                        GameLog.Log("MaxSoldier error");
                    }
                    slider.sliderValue = armyInfo.m_fNowNum / armyInfo.m_fMaxNum;
                    // The label shows the count rounded up, so 0.3 troops displays as 1.
                    int iFloorNum = (int)Mathf.Ceil(armyInfo.m_fNowNum);
                    num.text = iFloorNum.ToString();
                }
            }
        }

        Singleton<CObjectManager>.GetInstance().Update();
        return true;
    }

    /// <summary>
    /// Loads a battle for replay. The event list is sorted in place, so the caller's list is
    /// reordered. If CreateGUI has not run yet, it stops after storing and sorting, and no armies
    /// are built. Otherwise it resets the replay to round 1, sequence 0, discards everything from a
    /// previous battle, and spawns attackers and then defenders.
    /// </summary>
    public void SetBattleInfoDat(List<BattleInfoDat> dats, List<BattleArmy> attArmys, List<BattleArmy> defArmys)
    {
        m_lstDefineArmys = defArmys;
        m_lstAttackArmys = attArmys;

        m_lstBattleInfoDats = dats;
        m_lstBattleInfoDats.Sort(BattleInfoCompare);

        if (m_cWarPoint == null)
            return;

        m_iDoneNum = 0;
        m_bDone = false;
        m_bEnd = false;
        m_fDoneStartTime = 0;

        m_iRound = 1;
        m_iSeqIndex = 0;
        m_iRoundIndex = 0;
        m_bSeqIndexInc = false;
        foreach (ArmyObject armyOb in m_mapBattle.Values)
        {
            armyOb.Destory();
        }
        m_mapBattle.Clear();
        m_mapUIBattle.Clear();

        foreach (GameObject obj in m_mapBattleArmyInfo.Values)
        {
            GameObject.Destroy(obj);
        }
        m_mapBattleArmyInfo.Clear();

        foreach (UILabel label in m_lstHurtNumObj)
        {
            GameObject.Destroy(label.gameObject);
        }
        m_lstHurtNumObj.Clear();
        m_lstHurtNumTime.Clear();

        foreach (SkillBase skill in m_mapSkill.Values)
        {
            skill.Destory();
        }
        m_mapSkill.Clear();

        // Attackers use the soldier's AttackImg atlas and defenders use DefenceImg; the rest of
        // the setup is the same. ArmyID must be unique across both lists, because each
        // Dictionary.Add throws on a duplicate key.
        foreach (BattleArmy battleArmy in m_lstAttackArmys)
        {
            SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(battleArmy.Type);
            float[,] posInfos = Singleton<SoldierTableManager>.GetInstance().GetSoldierPosition(battleArmy.Type).Poss;
            UIAtlas atlas = (Resources.Load(soldier.AttackImg) as GameObject).GetComponent<UIAtlas>();
            TDArmy tdArmy = new TDArmy(m_cWarPoint.transform,atlas,posInfos, posInfos.GetLength(0), 0);

            ArmyObject armyOb = Singleton<CObjectManager>.GetInstance().CreateArmy(tdArmy);
            UIBattleArmyInfo armyInfo = new UIBattleArmyInfo();

            // The HUD widget registers itself in m_mapBattleArmyInfo; the returned object is not
            // needed here.
            CreateArmyInfo(battleArmy);

            armyInfo.m_iPositionType = battleArmy.PositionType;
            armyInfo.m_fMaxNum = battleArmy.SoldierNum;
            armyInfo.m_fNowNum = battleArmy.SoldierNum;
            armyInfo.m_iSoldierType = battleArmy.Type;

            Vector2 pos = new Vector2(Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[battleArmy.PosX, battleArmy.PoxY, 0],
                                           Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[battleArmy.PosX, battleArmy.PoxY, 1]);
            armyOb.SetLocalPos(pos);

            armyOb.GetStateControl().Idle();

            m_mapUIBattle.Add(battleArmy.ArmyID, armyInfo);
            m_mapBattle.Add(battleArmy.ArmyID, armyOb);
        }

        foreach (BattleArmy battleArmy in m_lstDefineArmys)
        {
            SoldierTable soldier = Singleton<SoldierTableManager>.GetInstance().GetSoldier(battleArmy.Type);
            float[,] posInfos = Singleton<SoldierTableManager>.GetInstance().GetSoldierPosition(battleArmy.Type).Poss;
            UIAtlas atlas = (Resources.Load(soldier.DefenceImg) as GameObject).GetComponent<UIAtlas>();
            TDArmy tdArmy = new TDArmy(m_cWarPoint.transform, atlas,posInfos, posInfos.GetLength(0), 0);

            ArmyObject armyOb = Singleton<CObjectManager>.GetInstance().CreateArmy(tdArmy);
            UIBattleArmyInfo armyInfo = new UIBattleArmyInfo();

            CreateArmyInfo(battleArmy);

            armyInfo.m_iPositionType = battleArmy.PositionType;
            armyInfo.m_fMaxNum = battleArmy.SoldierNum;
            armyInfo.m_fNowNum = battleArmy.SoldierNum;
            armyInfo.m_iSoldierType = battleArmy.Type;

            Vector2 pos = new Vector2(Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[battleArmy.PosX, battleArmy.PoxY, 0],
                                           Singleton<SoldierTableManager>.GetInstance().GetBattlePosition().m_vecPos[battleArmy.PosX, battleArmy.PoxY, 1]);
            armyOb.SetLocalPos(pos);
            armyOb.GetStateControl().Idle();

            m_mapUIBattle.Add(battleArmy.ArmyID, armyInfo);
            m_mapBattle.Add(battleArmy.ArmyID, armyOb);
        }
    }

    /// <summary>
    /// Instantiates one HUD widget for an army under WarPoint, sets its hero icon and initial bar,
    /// and hooks a click handler that receives the BattleArmy. This first fill is measured against
    /// MaxSoldierNum. Update later measures against the starting SoldierNum stored in m_fMaxNum.
    /// Example: 300 of 500 shows 0.6 here and 1.0 after the first refresh.
    /// </summary>
    GameObject CreateArmyInfo(BattleArmy battleArmy)
    {
        HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(battleArmy.HeroTableID);

        GameObject infoObj = GameObject.Instantiate(m_cResBattleArmyInfo) as GameObject;
        infoObj.transform.parent = m_cWarPoint.transform;
        infoObj.transform.localPosition = Vector3.zero;
        infoObj.transform.localScale = Vector3.one;

        UISprite spr = infoObj.transform.Find(GUI_SPRITE_HERO_ICON).GetComponent<UISprite>();
        // The player's hero takes its icon from the army's HeroIcon value. All others use the icon
        // named in the hero table.
        if (hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER)
        {
            GameGUIUtility.GUISetHeroIconSmall(spr, battleArmy.HeroIcon.ToString(), true);
        }
        else
        {
            GameGUIUtility.GUISetHeroIconSmall(spr, hero.Icon, false);
        }

        UISlider soldier = infoObj.transform.Find(GUI_SLIDER_SOLDIER).GetComponent<UISlider>();
        if (battleArmy.MaxSoldierNum == 0)
        {
            GameLog.Log("MaxSoldier error");
        }
        soldier.sliderValue = ((float)battleArmy.SoldierNum)/((float)battleArmy.MaxSoldierNum);
        UILabel soldierNum = infoObj.transform.Find(GUI_SLIDER_SOLDIER).GetComponent<UILabel>();
        GUIComponentEvent compInfo = infoObj.AddComponent<GUIComponentEvent>();
        compInfo.AddIntputDelegate(OnArmyInfo, new object[] { battleArmy });
        m_mapBattleArmyInfo.Add(battleArmy.ArmyID, infoObj);
        return infoObj;
    }
    /// <summary>
    /// Click handler for HUD widgets; arg carries the BattleArmy given when the delegate was
    /// registered.
    /// </summary>
    void OnArmyInfo(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            BattleArmy ArmyInfo = (BattleArmy)arg[0];
        }
    }

    /// <summary>
    /// Orders events by round, then by sequence index, which the grouping in Update depends on.
    /// List.Sort is not stable, so events with equal keys may come out in any order.
    /// </summary>
    int BattleInfoCompare(BattleInfoDat tmpA, BattleInfoDat tmpB)
    {
        if (tmpA.m_iRound > tmpB.m_iRound)
            return 1;
        else if (tmpA.m_iRound < tmpB.m_iRound)
            return -1;
        else
        {
            if (tmpA.m_iSeqIndex > tmpB.m_iSeqIndex)
                return 1;
            else if (tmpA.m_iSeqIndex < tmpB.m_iSeqIndex)
                return -1;
            else
                return 0;
        }
    }
}
