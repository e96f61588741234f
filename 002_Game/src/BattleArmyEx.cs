/*
 * Holds one army's battle figures as public fields for direct reading and writing; the constructor
 * only sets starting defaults, and no field has checks or derived values.
 */
using UnityEngine;
   //对应的表ARMYTable
    public class BattleArmyEx
    {
        public long m_lID;
        public int m_iTypeID;
        public Vector2 m_cPos;
        public float m_fSpeed;
        public float m_fSrcSpeed;
        public float m_fNum;
        public float m_fSrcNum;
        public float m_fHp;
        public float m_fUnitHp;
        public float m_fDamage;
        public float m_fSrcDamage;
        public float m_fMagicRate;
        public float m_fSrcMagicRate;
        public float m_fAttack;
        public float m_fDefence;
        public float m_fRange;
        public int m_iHeroLevel;
        public int m_iINT;
        public int m_iSTR;
        public int m_iLED;
        public int[] m_lstSkill;
        public float m_fFightValue;
        public float m_fExp;
        public long m_lKilledBy;
        public int m_iIndex;
        public int m_iSeqDir;          //军队方向，右边为-1也代表了死掉吧，左边为1
        public int m_iCampType;        //军队类型 玩家 攻击方 防御方 怪物等
        public int m_iHeroID;          //英雄ID
        public string m_strHeroName;   //英雄名字
        public string m_strHeroIcon;   //英雄头像
        /// <summary>
        /// Kept as a string rather than a number, so it cannot be compared or summed without
        /// parsing.
        /// </summary>
        public string m_strArmyFightPoint; //战斗力
        public float m_fnewNum;

        public BattleArmyEx()
        {
            // Position starts at (0,0).
            m_cPos = new Vector2();
            // Exactly two skill slots, both 0 at first; an index above 1 throws
            // IndexOutOfRangeException.
            m_lstSkill = new int[2];
            m_fMagicRate = 0;               //默认是不出动魔法攻击
            m_fFightValue = 0;              //战斗力计算已经全权交给BattleField
            m_lKilledBy = 0;                //默认是没被干掉的
        }
    }
