/*
 * Holds one hero's stats, state flags, two skill slots and two equipment slots, starting from the
 * HeroTableManager row for its table ID. The constructor copies intelligence, leadership, quality,
 * strength, the four gift values and the first skill from that row. Identity, level, experience
 * and flags are set afterwards through properties. Equipment goes in by its 1-based EquipPos and
 * comes out by item ID or by 0-based index. Fight point and weapon score are recomputed through
 * GameLogicManager on every read, and the quality helpers turn a quality value, or the transfer
 * value, into a color tag or an outline color.
 */
using UnityEngine;
using Game.Base;

//文官
public class Hero
{
    private long m_iID;
    private int m_iTableID;
    private long m_iRoleID;
    private string m_strIcon;
    private string m_strName;
    private int m_iSex;
    private int m_eQuality;
    private int m_iStrength;
    private int m_iIntelligence;
    /// <summary>
    /// This default lasts only until construction, because the constructor overwrites it with the
    /// table's Leader value.
    /// </summary>
    private int m_iLeader = 100;

    /// <summary>
    /// These are kept apart from m_iStrength and m_iIntelligence. The constructor leaves both at 0,
    /// so they hold a value only once ISrcStrength and ISrcIntelligence are assigned.
    /// </summary>
    private int m_iSrcStrength;
    private int m_iSrcIntelligence;

    private long m_iExp;
    /// <summary>
    /// Level starts at 1 and next-level experience at 100. The constructor touches neither, so a
    /// new hero keeps these values until Level and NextLevelExp are set.
    /// </summary>
    private int m_iLevel = 1;
    private long m_iNextLevelExp = 100;
    private int m_iHeroFightPoint;
    
    private int m_iHeroWeaponScore;

    private bool isAppoint; //是否上阵
    private bool isArmying; //是否在军中
    private bool isFieldManager; //是否在内政
    private int[] m_lstSkills = new int[2]; //文官只有2个技能

    /// <summary>
    /// The slot index is EquipPos minus 1: slot 0 takes items with EquipPos 1 and slot 1 takes
    /// items with EquipPos 2. An empty slot holds null.
    /// </summary>
    private ItemBase[] m_lstEqus; //文官只有2将件装备
    
    //天赋
    private int m_iGeniusInfantry; //步兵
    private int m_iGeniusArcher; //弓手
    private int m_iGeniusKnight; //骑兵
    private int m_iGeniusEquip; //器械

    /// <summary>
    /// A value of 1 makes the instance GetHeroQualityColor return the quality-4 tag whatever
    /// m_eQuality is.
    /// </summary>
    private int m_iTransfer;
    private int m_iTransferItem;

    /// <summary>
    /// For table ID 1000 the icon and sex come from the current Role's base property, with the icon
    /// index turned into a string. For any other ID they come from the table row. The stats are
    /// always read from the row.
    /// </summary>
    public Hero(int tableID)
    {

        m_lstEqus = new ItemBase[2];
         
        HeroTable table = Singleton<HeroTableManager>.GetInstance().GetHero(tableID);
        if (tableID == 1000)
        {
            Icon = Role.ROLE.GetBaseProperty().IconIndex.ToString();
            m_iSex = Role.ROLE.GetBaseProperty().RoleSex;
        }
        else
        {
            m_strIcon = table.Icon;
            Sex = table.Sex;
        }

        m_iTableID = tableID;

        m_iIntelligence = table.Intelligence;
        m_iLeader = table.Leader;
        m_eQuality = table.Quality;
        m_iStrength = table.Strength;
        GeniusInfantry = table.Gift[0];
        GeniusArcher = table.Gift[1];
        GeniusKnight = table.Gift[2];
        GeniusEquip = table.Gift[3];

        m_lstSkills[0] = table.Skill[0];
        // Only the first table skill is copied, and slot 1 starts empty as 0.
        m_lstSkills[1] = 0;
    }

    public int TableID
    {
        get
        {
            return m_iTableID;
        }
    }

    public int ITransfer
    {
        get { return m_iTransfer; }
        set { m_iTransfer = value; }
    }

    public int ITransferItem
    {
        get { return m_iTransferItem; }
        set { m_iTransferItem = value; }
    }

    /// <summary>
    /// Builds a multi-line debug dump of every field, including both equipment slots through their
    /// own string conversion and the two transfer values.
    /// </summary>
    public string ToString()
    {
        string str = "\n\n m_iID = " + m_iID + "\n m_iTableID = " + m_iTableID + "\n m_iRoleID = " + m_iRoleID +
            "\n m_strIcon = " + m_strIcon + "\n m_strName = " + m_strName + "\n m_iSex" + m_iSex + "\n m_iLeader = " +
            m_iLeader + "\n m_eQuality = " + m_eQuality + "\n m_iStrength = " + m_iStrength + "\n m_iIntelligence = " +
            m_iIntelligence + "\n m_iLevel = " + m_iLevel + "\n m_iExp = " + m_iExp + "\n m_iNextLevelExp = " +
            m_iNextLevelExp + "\n m_iHeroFightPoint = " + m_iHeroFightPoint + "\n m_iHeroWeaponScore = " +
            m_iHeroWeaponScore + "\n isAppoint = " + isAppoint + "\n isArmying = " + isArmying +
            "\n isFieldManager = " + isFieldManager + "\n m_lstSkills[0] = " + m_lstSkills[0] + "\n m_lstSkills[1] = " +
            m_lstSkills[1] + "\n m_lstEqus[0] = " + m_lstEqus[0] + " m_lstEqus[1] = " + m_lstEqus[1] + 
            "\n步兵天赋 = " + m_iGeniusInfantry + "  弓手天赋 = " + m_iGeniusArcher + " 骑兵天赋 = " + m_iGeniusKnight + " 器械天赋 = " + m_iGeniusEquip +
            "\n是否转职 = " + m_iTransfer + " 转职道具 = " + m_iTransferItem;

        return str;
    }

    public int IHeroFightPoint
    {
        get
        {
            // Recomputed by GameLogicManager on each read and cached in m_iHeroFightPoint, which
            // is written only here. The cast truncates, so a result of 1234.9 becomes 1234.
            m_iHeroFightPoint = (int)GameLogicManager.CalCulaHeroFightPoint(this);
            return m_iHeroFightPoint;
        }
    }

    public int IHeroWeaponScore
    {
        get
        {
            // Adds the GameLogicManager scores of both slots on every read. A slot holds null when
            // nothing is equipped there.
            int score1 = GameLogicManager.CalcEquipScore(m_lstEqus[0]);
            int score2 = GameLogicManager.CalcEquipScore(m_lstEqus[1]);
            m_iHeroWeaponScore = score1 + score2;
            return m_iHeroWeaponScore;
        }
    }

    public int Sex
    {
        get { return m_iSex; }
        set { m_iSex = value; }
    }

    public bool IsAppoint
    {
        get
        {
            return isAppoint;
        }
        set
        {
            isAppoint = value;
        }
    }

    public bool IsArmying
    {
        get { return isArmying; }
        set
        {
            isArmying = value;
        }
    }

    public bool IsFieldManager
    {
        get { return isFieldManager; }
        set
        {
            isFieldManager = value;
        }
    }

    public long Exp
    {
        get { return m_iExp; }
        set
        {
            m_iExp = value;
        }
    }

    public long NextLevelExp
    {
        get { return m_iNextLevelExp; }
        set
        {
            m_iNextLevelExp = value;
        }
    }


    public int Level
    {
        get { return m_iLevel; }
        set
        {
            m_iLevel = value;
        }
    }

    public long Id
    {
        get { return m_iID; }
        set
        {
            m_iID = value;
        }
    }

    public long RoleID
    {
        get { return m_iRoleID; }
        set
        {
            m_iRoleID = value;
        }
    }
    
    public int GeniusArcher
    {
        get { return m_iGeniusArcher; }
        set { m_iGeniusArcher = value; }
    }

    public int Leader
    {
        get { return m_iLeader; }
        set { m_iLeader = value; }
    }

    public int GeniusEquip
    {
        get { return m_iGeniusEquip; }
        set { m_iGeniusEquip = value; }
    }

    public int GeniusInfantry
    {
        get { return m_iGeniusInfantry; }
        set { m_iGeniusInfantry = value; }
    }

    public string Icon
    {
        get { return m_strIcon; }
        set { m_strIcon = value; }
    }

    public int Intelligence
    {
        get { return m_iIntelligence; }
        set { m_iIntelligence = value; }
    }

    public int GeniusKnight
    {
        get { return m_iGeniusKnight; }
        set { m_iGeniusKnight = value; }
    }

    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    public int Quality
    {
        get { return m_eQuality; }
        set { m_eQuality = value; }
    }

    public int Strength
    {
        get { return m_iStrength; }
        set { m_iStrength = value; }
    }

    /// <summary>
    /// Places the item by its 1-based EquipPos and replaces whatever was in that slot. EquipPos 1
    /// goes to index 0 and EquipPos 2 to index 1. Any other value throws IndexOutOfRangeException.
    /// </summary>
    public void AddEquItem(ItemBase item)
    {
        m_lstEqus[item.EquipPos - 1] = item;
    }

    /// <summary>
    /// Scans both slots for the first item whose instance ID matches, empties that slot and returns
    /// the item. Returns null when no slot matches.
    /// </summary>
    public ItemBase RemoveEquip(long id)
    {
        for (int i = 0; i < m_lstEqus.Length; ++i)
        {
            ItemBase item = m_lstEqus[i];
            if (null != item && item.ID == id)
            {
                m_lstEqus[i] = null;
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the hero's own slot array, so writing into it changes the equipped items directly.
    /// </summary>
    public ItemBase[] GetAllEquItem()
    {
        return m_lstEqus;
    }

    /// <summary>
    /// Takes a 0-based slot index, unlike AddEquItem's 1-based EquipPos. An index outside 0 to 1
    /// returns null instead of throwing.
    /// </summary>
    public ItemBase GetEquipItemByIndex(int index)
    {
        if (index >= m_lstEqus.Length || index < 0)
        {
            return null;
        }
        return m_lstEqus[index];
    }

    public ItemBase GetEquipItemByID(long id)
    {
        foreach (ItemBase item in m_lstEqus)
        {
            if (item == null)
            {
                continue;
            }

            if (item.ID == id)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Works the same way as RemoveEquip: the first matching slot is set to null and its item
    /// returned, or null is returned when nothing matches.
    /// </summary>
    public ItemBase RemoveEquipById(long id)
    {
        for (int i = 0; i < m_lstEqus.Length; ++i)
        {
            ItemBase item = m_lstEqus[i];
            if (null != item && item.ID == id)
            {
                m_lstEqus[i] = null;
                return item;
            }
        }

        return null;
    }

    public int ISrcStrength
    {
        get { return m_iSrcStrength; }
        set { m_iSrcStrength = value; }
    }

    public int ISrcIntelligence
    {
        get { return m_iSrcIntelligence; }
        set { m_iSrcIntelligence = value; }
    }

    /// <summary>
    /// The setter swaps in the caller's array, so that array's length replaces the two-slot layout
    /// the constructor set up.
    /// </summary>
    public int[] Skills
    {
        get { return m_lstSkills; }
        set { m_lstSkills = value; }
    }

    /// <summary>
    /// A transfer value of 1 takes precedence over quality. Otherwise qualities 1 to 4 map to fixed
    /// tags, and any other quality gives an empty string.
    /// </summary>
    public string GetHeroQualityColor()
    {
        if (m_iTransfer == 1)
        {
            return "[ea9774]";
        }
        else
        {
            switch (m_eQuality)
            {
                case 1:
                    return "[cac7b2]";
                case 2:
                    return "[bddc95]";
                case 3:
                    return "[d8a1d7]";
                case 4:
                    return "[ea9774]";
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Quality-only form of the instance method, with the same four tags and an empty string for
    /// any other value.
    /// </summary>
    public static string GetHeroQualityColor(int quality)
    {
        switch (quality)
        {
            case 1:
                return "[cac7b2]";
            case 2:
                return "[bddc95]";
            case 3:
                return "[d8a1d7]";
            case 4:
                return "[ea9774]";
        }
        return string.Empty;
    }

    /// <summary>
    /// When trainer is 1 it ignores quality and returns the quality-4 tag with extra text appended.
    /// Otherwise it behaves like the single-argument overload.
    /// </summary>
    public static string GetHeroQualityColor(int quality, int trainer)
    {
        if(trainer == 1)
        {
            return "[ea9774]神.";
        }
        switch (quality)
        {
            case 1:
                return "[cac7b2]";
            case 2:
                return "[bddc95]";
            case 3:
                return "[d8a1d7]";
            case 4:
                return "[ea9774]";
        }
        return string.Empty;
    }

    /// <summary>
    /// Maps qualities 1 to 4 onto the outline colors defined in GAME_DEFINE. Any other value falls
    /// back to white.
    /// </summary>
    public static Color32 GetHeroQualityOutLineColor(int quality)
    {
        switch (quality)
        {
            case 1:
                return GAME_DEFINE.HERO_QUALITY_NORMAL_OUTLINE_COLOR;
            case 2:
                return GAME_DEFINE.HERO_QUALITY_FAMOUS_OUTLINE_COLOR;
            case 3:
                return GAME_DEFINE.HERO_QUALITY_LENGEND_OUTLINE_COLOR;
            case 4:
                return GAME_DEFINE.HERO_QUALITY_PLAYER_OUTLINE_COLOR;
        }

        return Color.white;
    }
}
