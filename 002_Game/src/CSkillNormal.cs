/*
 * Plays one skill's visual sequence as a state machine that advances one step per Update call.
 * First it picks three effect paths from the skill table. It then spawns, follows and destroys a
 * spell effect on the source army, a shoot effect on the target and a hit effect on the target,
 * strictly in that order. Callers must set the parent and the source and target objects before the
 * first Update, because later states read them. Update returns true while the sequence runs and
 * false at state 12. Destory releases any effect still alive if the sequence is cut short.
 */
using UnityEngine;

using Game.Base;

public class CSkillNormal : SkillBase {

    /// <summary>
    /// Army this skill instance belongs to; it is only stored and handed back by GetArmyID.
    /// </summary>
    long m_lArmyID;

	/// <summary>
	/// Resource paths filled in state 1 from the skill table row and loaded in states 2, 5 and 8.
	/// </summary>
	string m_strEffectSpellPath;
	string m_strEffectShootPath;
	string m_strEffectHitPath;

	/// <summary>
	/// Live effects; each stays null when its resource did not load and is reset to null once
	/// destroyed, and the wait states treat null as already finished.
	/// </summary>
	TDEffect m_cEffectSpell;
	TDEffect m_cEffectShoot;
	TDEffect m_cEffectHit;
	ArmyObject		m_cSrcObject;
	/// <summary>
	/// Source army info; an m_iPositionType of 1 selects the defence paths, and any other value
	/// selects the attack paths.
	/// </summary>
	GUIBattleBase.UIBattleArmyInfo m_cSrcInfo;
	ArmyObject		m_cTarObject;
	GUIBattleBase.UIBattleArmyInfo m_cTarInfo;
	/// <summary>
	/// Transform every effect is created under.
	/// </summary>
	Transform m_cParent;


	public CSkillNormal(int id,long ArmyID) : base(id)
	{
        m_lArmyID = ArmyID;

		// The sequence runs from state 1 up to state 12.
		m_iState = 1;
		
		m_cEffectSpell = null;
		m_cEffectShoot = null;
		m_cEffectHit = null;
	}

    public int GetSkillID() { return m_iID; }
    public long GetArmyID() { return m_lArmyID; }

	public void SetParent(Transform parent)
	{
		m_cParent = parent;
	}
	
	public void SetSrcObject(ArmyObject obj,GUIBattleBase.UIBattleArmyInfo armyInfo)
	{
		m_cSrcObject = obj;
		m_cSrcInfo = armyInfo;
	}

	public void SetTarObject(ArmyObject obj,GUIBattleBase.UIBattleArmyInfo armyInfo)
	{
		m_cTarObject = obj;
		m_cTarInfo = armyInfo;
	}
	
    public override bool Update()
	{
		switch(m_iState)
		{
		case 1:
            {
                // The row is used without a check, so m_iID must name an existing skill.
                SkillTable table = Singleton<SkillTableManager>.GetInstance().GetSkill(m_iID);
                if (m_cSrcInfo.m_iPositionType == 1)
                {
                    m_strEffectSpellPath = table.DefenceSpellEffectPath;
                    m_strEffectShootPath = table.DefenceMagicEffectPath;
                    m_strEffectHitPath   = table.DefenceHitEffectPath;
                }
                else
                {
                    m_strEffectSpellPath = table.AttackSpellEffectPath;
                    m_strEffectShootPath = table.AttackMagicEffectPath;
                    m_strEffectHitPath = table.AttackHitEffectPath;
                }
            }
			// Each state takes its own Update call, so path selection and the spell load happen on
			// separate frames.
			m_iState ++;
			break;
		case 2:
            {
                // A missing prefab, or one without a UIAtlas, leaves m_cEffectSpell null, and
                // state 3 then moves straight on.
                GameObject go = Resources.Load(m_strEffectSpellPath) as GameObject;
                if (go != null)
                {
                    UIAtlas atlas = go.GetComponent<UIAtlas>();
                    if (atlas != null)
                    {
                        m_cEffectSpell = new TDEffect(m_cParent, atlas);
                        m_cEffectSpell.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 1.0f);
                        // x and y come from the source army, and z is forced to 1.
                        m_cEffectSpell.SetLocalPos(new Vector3(m_cSrcObject.GetLocalPos().x, m_cSrcObject.GetLocalPos().y, 1));
                    }
                }
            }
			m_iState ++;
			break;
		case 3:
			// Waits while the spell plays. Each frame the effect takes the source's full position,
			// including its own z, and is advanced once.
			if(m_cEffectSpell == null)
			{
				m_iState ++;
			}
			else
			{
				if(!m_cEffectSpell.IsPlay())
				{
					m_iState ++;
				}
				else
				{
					m_cEffectSpell.SetLocalPos (m_cSrcObject.GetLocalPos ());
					m_cEffectSpell.Update();
				}
			}
			break;
		// The spell is destroyed before the shoot effect loads, so at most one of the three
		// effects exists at any time.
		case 4:
			if(m_cEffectSpell != null)
			{
				m_cEffectSpell.Destory();
			}
			m_cEffectSpell = null;
			m_iState ++;
			break;
		// The shoot effect is created on the target, not on the source.
		case 5:
            {
                GameObject go = Resources.Load(m_strEffectShootPath) as GameObject;
                if (go != null)
                {
                    UIAtlas atlas = go.GetComponent<UIAtlas>();
                    if (atlas != null)
                    {
                        m_cEffectShoot = new TDEffect(m_cParent, atlas);
                        m_cEffectShoot.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 1.0f);
                        m_cEffectShoot.SetLocalPos(new Vector3(m_cTarObject.GetLocalPos().x, m_cTarObject.GetLocalPos().y, 1));
                    }
                }
            }
			m_iState ++;
			break;
		case 6:
			if(m_cEffectShoot == null)
			{
				m_iState ++;
			}
			else
			{
				if(!m_cEffectShoot.IsPlay())
				{
					m_iState ++;
				}
				else
				{
					// Follows the target's x and y each frame with z kept at 1.
					m_cEffectShoot.SetLocalPos (new Vector3 (m_cTarObject.GetLocalPos ().x, m_cTarObject.GetLocalPos ().y, 1));
					m_cEffectShoot.Update();
				}
			}
			break;
		case 7:
			if(m_cEffectShoot != null)
			{
				m_cEffectShoot.Destory();
			}
			m_cEffectShoot = null;
			m_iState ++;
			
			break;
		// Hit effect loads only after the shoot effect is gone; a failed load again leaves it
		// null.
		case 8:
            {
                GameObject go = Resources.Load(m_strEffectHitPath) as GameObject;
                if (go != null)
                {
                    UIAtlas atlas = go.GetComponent<UIAtlas>();
                    if (atlas != null)
                    {
                        m_cEffectHit = new TDEffect(m_cParent, atlas);
                        m_cEffectHit.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 1.0f);
                        m_cEffectHit.SetLocalPos(new Vector3(m_cTarObject.GetLocalPos().x, m_cTarObject.GetLocalPos().y, 1));
                    }
                }
            }
			m_iState ++;
			break;
		case 9:
			if(m_cEffectHit == null)
			{
				m_iState ++;
			}
			else
			{
				if(!m_cEffectHit.IsPlay())
				{
					m_iState ++;
				}
				else
				{
					m_cEffectHit.SetLocalPos (new Vector3 (m_cTarObject.GetLocalPos ().x, m_cTarObject.GetLocalPos ().y, 1));
					m_cEffectHit.Update();
				}
			}
			break;
		case 10:
			if(m_cEffectHit != null)
			{
				m_cEffectHit.Destory();
			}
			m_cEffectHit = null;
			m_iState ++;
			break;
		// Spare state that gives one more frame before Update reports the end.
		case 11:
			m_iState ++;
			break;
		// State is not changed here, so every later call keeps returning false.
		case 12:
			return false;
		}

		// Any state from 1 to 11 lands here and reports that the sequence is still running.
		return true;
	}

    /// <summary>
    /// Destroys whichever effects are still held and drops both army references; a second call
    /// finds nulls and does nothing more.
    /// </summary>
    public override void Destory()
	{
		if (m_cEffectHit != null) 
		{
			m_cEffectHit.Destory ();
		}
		m_cEffectHit = null;
		if (m_cEffectShoot != null) {
			m_cEffectShoot.Destory(); 
		}
		m_cEffectShoot = null;
		if (m_cEffectSpell != null) {
			m_cEffectSpell.Destory (); 
		}			
		m_cEffectSpell = null;
		m_cSrcObject = null;
		m_cTarObject = null;
	}
}
