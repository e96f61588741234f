/*
 * Same spell, shoot and hit effect sequence as the plain normal skill, one state per Update call.
 * Here the source side comes from a plain camp type number instead of an army info record, and
 * getters expose the source and target objects. SetParent, SetSrcObject and SetTarObject must be
 * called before the first Update, since states 2, 5 and 8 read them. Update returns false once
 * state 12 is reached. Destory frees any live effects.
 */
using UnityEngine;

using Game.Base;

public class CSkillNormalEx : SkillBase {

    /// <summary>
    /// Army id kept for GetArmyID only.
    /// </summary>
    private long m_lArmyID;

	/// <summary>
	/// Effect paths chosen in state 1 and loaded in states 2, 5 and 8.
	/// </summary>
	string m_strEffectSpellPath;
	string m_strEffectShootPath;
	string m_strEffectHitPath;
	
	/// <summary>
	/// Each effect is null when it did not load or after it was destroyed, and the wait states then
	/// move on at once.
	/// </summary>
	TDEffect m_cEffectSpell;
	TDEffect m_cEffectShoot;
	TDEffect m_cEffectHit;

	ArmyObject		m_cSrcObject;
	/// <summary>
	/// A camp type of 1 picks the defence paths; any other value picks the attack paths.
	/// </summary>
	int m_iSrcCampType;
	ArmyObject		m_cTarObject;
	/// <summary>
	/// Transform every effect is created under.
	/// </summary>
	Transform m_cParent;


    public CSkillNormalEx(int id, long ArmyID)
        : base(id)
	{
        m_lArmyID = ArmyID;

		// The sequence starts at state 1 and ends at state 12.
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
	
	public void SetSrcObject(ArmyObject obj,int campType)
	{
		m_cSrcObject = obj;
		m_iSrcCampType = campType;
	}

	public ArmyObject GetSrcObject()
	{
		return m_cSrcObject;
	}

	public void SetTarObject(ArmyObject obj)
	{
        m_cTarObject = obj;
	}

    public ArmyObject GetTarObject()
    {
        return m_cTarObject;
    }
	
    public override bool Update()
	{
		switch(m_iState)
		{
		case 1:
            {
                // The table row is used unchecked, so m_iID must exist in the skill table.
                SkillTable table = Singleton<SkillTableManager>.GetInstance().GetSkill(m_iID);
                if (m_iSrcCampType == 1)
                {
                    m_strEffectSpellPath = table.DefenceSpellEffectPath;
                    m_strEffectShootPath = table.DefenceMagicEffectPath;
                    m_strEffectHitPath = table.DefenceHitEffectPath;
                }
                else
                {
                    m_strEffectSpellPath = table.AttackSpellEffectPath;
                    m_strEffectShootPath = table.AttackMagicEffectPath;
                    m_strEffectHitPath = table.AttackHitEffectPath;
                }
            }
			
			m_iState ++;
			break;
		case 2:
            {
                // A missing prefab or one with no UIAtlas leaves the spell effect null, and state
                // 3 skips ahead.
                GameObject go = Resources.Load(m_strEffectSpellPath) as GameObject;
                if (go != null)
                {
                    UIAtlas atlas = go.GetComponent<UIAtlas>();
                    if (atlas != null)
                    {
                        m_cEffectSpell = new TDEffect(m_cParent, atlas);
                        m_cEffectSpell.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 1.0f);
                        // Placed at the source army's x and y with z set to 1.
                        m_cEffectSpell.SetLocalPos(new Vector3(m_cSrcObject.GetLocalPos().x, m_cSrcObject.GetLocalPos().y, 1));
                    }
                }
            }
			m_iState ++;
			break;
		// While the spell plays, it takes the source's full position each frame, with no forced z,
		// and is advanced once.
		case 3:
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
		// The spell is destroyed before the shoot load, so only one effect is alive at a time.
		case 4:
			if(m_cEffectSpell != null)
			{
				m_cEffectSpell.Destory();
			}
			m_cEffectSpell = null;
			m_iState ++;
			break;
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
                        // Shoot effect appears on the target's x and y rather than on the source.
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
					m_cEffectShoot.SetLocalPos (new Vector3 (m_cTarObject.GetLocalPos ().x, m_cTarObject.GetLocalPos ().y, 1));
					m_cEffectShoot.Update();
				}
			}
			break;
		// The shoot effect is released here; Destory would otherwise free it later.
		case 7:
			if(m_cEffectShoot != null)
			{
				m_cEffectShoot.Destory();
			}
			m_cEffectShoot = null;
			m_iState ++;
			
			break;
		case 8:
            {
                GameObject go = Resources.Load(m_strEffectHitPath) as GameObject;
                if (go != null)
                {
                    UIAtlas atlas = go.GetComponent<UIAtlas>();
                    if (atlas != null)
                    {
                        // Hit effect is built on the target after the shoot effect is gone.
                        m_cEffectHit = new TDEffect(m_cParent, atlas);
                        m_cEffectHit.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 1.0f);
                        if (m_cTarObject == null)
                        {
                            Debug.Log("sdfkjasldghfasdolk");
                        }
                        // Placed at the target's x and y with z set to 1.
                        m_cEffectHit.SetLocalPos(new Vector3(m_cTarObject.GetLocalPos().x, m_cTarObject.GetLocalPos().y, 1));
                    }
                }
            }
			m_iState ++;
			break;
		// Follows the target each frame until the hit animation stops.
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
		// Extra idle frame before Update starts returning false.
		case 11:
			m_iState ++;
			break;
		case 12:
			// The state stays at 12, so repeated calls keep returning false.
			return false;
		}
		
		// States 1 to 11 all report that the skill is still running.
		return true;
	}
	
    /// <summary>
    /// Frees live effects in hit, shoot, spell order and clears both army references; calling it
    /// twice is harmless because the fields are then null.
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
