/// <summary>
/// 战斗中用到的军队逻辑数据存储
/// </summary>
public class BattleArmy
    {
        /// <summary>
        /// Plain holder for one army's battle data: each property reads or writes its field
        /// directly with no checks, so limits such as SoldierNum not exceeding MaxSoldierNum are
        /// left to callers.
        /// </summary>
        private long m_iArmyID;                 //id
        private int m_iType;                    //类型
        private int m_iSoldierNum;              //士兵数量
        private int m_iMaxSoldierNum;           //最大士兵数量
        private int m_iLeftSoldierNum;          //剩余用来死亡计算的士兵数量
        private int m_iHeroTableID;             //英雄TableID
        private short m_iHeroSex;               //英雄性别
        private short m_sHeroIcon;              //头像
        private int m_iHeroLevel;               //英雄等级
        private string m_strName;               //名称
        private int m_iPositionType;            //动作类型

        /// <summary>
        /// Public fields with no property wrapper; both start at 0 until a caller sets them.
        /// </summary>
        public int MonsterType;                //怪物类型
        public int ResetTimes;                //重置次数

        //在逻辑上的坐标，为了保证在战场上的唯一性，左右是分开开始计算的
        private int m_iPosX;
        /// <summary>
        /// Stored as given; the setter does not check that the coordinate lies on the battlefield
        /// or that no other army already holds it.
        /// </summary>
        public int PosX
        {
            get { return m_iPosX; }
            set { m_iPosX = value; }
        }
        private int m_iPoxY;
        public int PoxY
        {
            get { return m_iPoxY; }
            set { m_iPoxY = value; }
        }

        /// <summary>
        /// Independent of SoldierNum: setting either one leaves the other unchanged, so callers
        /// keep the two in step themselves.
        /// </summary>
        public int ILeftSoldierNum
        {
            get { return m_iLeftSoldierNum; }
            set { m_iLeftSoldierNum = value; }
        }

        public long ArmyID
        {
            get { return m_iArmyID; }
            set { m_iArmyID = value; }
        }

        public int Type
        {
            get { return m_iType; }
            set { m_iType = value; }
        }

        public int SoldierNum
        {
            get { return m_iSoldierNum; }
            set { m_iSoldierNum = value; }
        }

        public int MaxSoldierNum
        {
            get { return m_iMaxSoldierNum; }
            set { m_iMaxSoldierNum = value; }
        }

        public int HeroTableID
        {
            get { return m_iHeroTableID; }
            set { m_iHeroTableID = value; }
        }

        /// <summary>
        /// HeroSex and HeroIcon are short, so assigning an int value, such as one read from a
        /// table, needs an explicit cast.
        /// </summary>
        public short HeroSex
        {
            get { return m_iHeroSex; }
            set { m_iHeroSex = value; }
        }

        public short HeroIcon
        {
            get { return m_sHeroIcon; }
            set { m_sHeroIcon = value; }
        }

        public int HeroLevel
        {
            get { return m_iHeroLevel; }
            set { m_iHeroLevel = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public int PositionType
        {
            get 
            {
                // Returns the stored value with no mapping or default.
                return m_iPositionType;
            }
            set { m_iPositionType = value; }
        }
    }
