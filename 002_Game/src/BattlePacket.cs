/*
 * Holds the data every battle reply shares and the parser that fills it. BattlePacketBase carries
 * a random seed and two lists of BattleArmyEx, created empty with each packet. Each battle factory
 * derives from BattlePacketFactory, makes its own packet type, calls the two-argument Create to
 * fill the seed and both armies, then reads its own keys. Attackers and defenders use the same
 * keys and differ only in their camp and facing values and the attacker-only skill log.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

public class BattlePacketBase : PacketBase
{
    public long m_lSeed;
    public List<BattleArmyEx> m_lstAttackArmys = new List<BattleArmyEx>();
    public List<BattleArmyEx> m_lstDefenceArmys = new List<BattleArmyEx>();

};


public abstract class BattlePacketFactory : PacketFactory
{
	public BattlePacketFactory()
	{
	}

	/// <summary>
	/// Fills the shared part of the given packet in place and returns that same object. Either army
	/// array may be null, which leaves its list empty. Entries are appended, so calling it twice on
	/// one packet doubles the armies.
	/// </summary>
	public PacketBase Create(SFSObject data, BattlePacketBase packet)
	{
		ISFSArray defenceArmys = data.GetSFSArray("defenceArmyList");
		ISFSArray attackArmys = data.GetSFSArray("attackArmyList");
		packet.m_lSeed = data.GetLong("seed");

		if(attackArmys != null)
		{
			int length = attackArmys.Count;
			
			for(int i=0; i<length; ++i)
			{
				ISFSObject myData = attackArmys.GetSFSObject (i);
				BattleArmyEx myArmy = new BattleArmyEx();
                myArmy.m_lID = myData.GetLong("armyID");
                // Attackers are camp 0 and step in direction 1; defenders below use camp 1 and
                // direction -1.
                myArmy.m_iCampType = 0;
                myArmy.m_iSeqDir = 1;
                myArmy.m_fSrcSpeed = myData.GetFloat("srcSpeed");
                // Each working value (speed, damage, magic rate) starts as a copy of its src
                // value, and the src field keeps the server figure.
                myArmy.m_fSpeed = myArmy.m_fSrcSpeed;
                myArmy.m_fUnitHp = myData.GetFloat("unitHp");
                myArmy.m_fSrcDamage = myData.GetFloat("srcDamage");
                myArmy.m_fDamage = myArmy.m_fSrcDamage;
                myArmy.m_fSrcMagicRate = myData.GetFloat("srcMagicRate");
                myArmy.m_fMagicRate = myArmy.m_fSrcMagicRate;
                myArmy.m_fAttack = myData.GetFloat("attack");
                myArmy.m_fDefence = myData.GetFloat("defence");
                myArmy.m_fRange = myData.GetFloat("range");
                myArmy.m_iINT = myData.GetInt("intelligence");
                myArmy.m_iSTR = myData.GetInt("strength");
                myArmy.m_lstSkill = myData.GetIntArray("skills");
                myArmy.m_cPos.x = myData.GetInt("posX");
                myArmy.m_cPos.y = myData.GetInt("posY");
                myArmy.m_iTypeID = myData.GetInt("type");
                // The soldier count is read as an int and stored in a float field.
                myArmy.m_fNum = myData.GetInt("soldierNum");
                myArmy.m_iHeroID = myData.GetInt("heroType");
                myArmy.m_iHeroLevel = myData.GetInt("heroLevel");
                myArmy.m_strHeroName = myData.GetUtfString("name");
                // The icon type arrives as a short and is kept as its decimal text, so 7 becomes
                // "7"; the long fight point is kept the same way.
                myArmy.m_strHeroIcon = myData.GetShort("iconType").ToString();
                myArmy.m_fSrcNum = myArmy.m_fNum;
                // HP is soldier count times HP per soldier, so both must be read first: 200
                // soldiers at 15.5 each give 3100.
                myArmy.m_fHp = myArmy.m_fNum * myArmy.m_fUnitHp;
                myArmy.m_strArmyFightPoint = myData.GetLong("fightPoint").ToString();
                // nowSoldierNum is stored apart from m_fNum and plays no part in the HP product.
                myArmy.m_fnewNum = myData.GetInt("nowSoldierNum");

                // Logs the first two skill IDs only when the array holds at least two entries,
                // which keeps both index reads in range.
                if (myArmy.m_lstSkill != null && myArmy.m_lstSkill.Length > 1)
                    Debug.Log(" name =" + myArmy.m_strHeroName +"  s1:" +myArmy.m_lstSkill[0] + "  s2:" + myArmy.m_lstSkill[1]);
                packet.m_lstAttackArmys.Add(myArmy);
			}
		}

		if(defenceArmys != null)
		{
			int length = defenceArmys.Count;
		    for (int i = 0; i < length; ++i)
		    {
		        ISFSObject myData = defenceArmys.GetSFSObject(i);
				BattleArmyEx myArmy = new BattleArmyEx();

				myArmy.m_iCampType = 1;
				myArmy.m_iSeqDir = -1;

				myArmy.m_lID = myData.GetLong ("armyID");
				myArmy.m_fSrcSpeed = myData.GetFloat ("srcSpeed");
				myArmy.m_fSpeed = myArmy.m_fSrcSpeed;
                myArmy.m_iHeroLevel = myData.GetInt("heroLevel");
                myArmy.m_fUnitHp = myData.GetFloat ("unitHp");
				myArmy.m_fSrcDamage = myData.GetFloat ("srcDamage");
				myArmy.m_fDamage = myArmy.m_fSrcDamage;
				myArmy.m_fSrcMagicRate = myData.GetFloat ("srcMagicRate");
				myArmy.m_fMagicRate = myArmy.m_fSrcMagicRate;
				myArmy.m_fAttack = myData.GetFloat ("attack");
				myArmy.m_fDefence = myData.GetFloat ("defence");
				myArmy.m_fRange = myData.GetFloat ("range");
				myArmy.m_iINT = myData.GetInt ("intelligence");
				myArmy.m_iSTR = myData.GetInt ("strength");
			    myArmy.m_lstSkill = myData.GetIntArray ("skills");
				myArmy.m_cPos.x = myData.GetInt ("posX");
                myArmy.m_cPos.y = myData.GetInt("posY");
				myArmy.m_iTypeID = myData.GetInt ("type");
				myArmy.m_fNum = myData.GetInt ("soldierNum");
				myArmy.m_iHeroID = myData.GetInt("heroType");
			    myArmy.m_strHeroName = myData.GetUtfString ("name");
                myArmy.m_strHeroIcon = myData.GetShort("iconType").ToString();
				myArmy.m_strArmyFightPoint = myData.GetLong ("fightPoint").ToString ();
				myArmy.m_fSrcNum = myArmy.m_fNum;
				// Uses the same HP rule as attackers, computed after the count and unit HP are
				// set.
				myArmy.m_fHp = myArmy.m_fNum * myArmy.m_fUnitHp;
				myArmy.m_fnewNum = myData.GetInt("nowSoldierNum");
		        packet.m_lstDefenceArmys.Add(myArmy);
		    }
		}

		return packet;
	}
};
