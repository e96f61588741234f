/*
 * Represents one inventory item. The constructor copies its fixed attributes from the
 * ItemTableManager row for a table ID. Per-instance values such as instance ID, count, slot index,
 * star level, fight point and owning hero ID are set later through properties. Most table-derived
 * values are read-only after construction, and only the stat offsets stay writable. Hero uses
 * EquipPos to pick an equipment slot and ID to find and remove items.
 */
using UnityEngine;
using Game.Base;

/*
 * 包裹类
 */
public class ItemBase
{
    /// <summary>
    /// This instance ID is separate from m_iTableID. The constructor never sets it, so it stays 0
    /// until ID is assigned.
    /// </summary>
    private long m_iID;
    private int m_iTableID;
    private int m_iType;
    private string m_strName;
    private int m_iLevel;
    private int m_iHonourLevel;
    private int m_iStarLevel;
    private int m_iSex;
    private int m_iMoney;

    private int m_iEquipPos;
    private int m_iStrength;
    private int m_iIntelligence;
    private int m_iExtendID;
    private int m_iDamageOffset;
    private int m_iHpOffset;//生命加成
    private float m_fAttackSpeedOffset;
    private int m_iMoveSpeedOffset;
    private int m_iFightPoint; //战斗力，属于装备的详细信息
    private string m_strImg;
    private int m_iEventActionID;
    private string m_strDescribe;
    private int m_iCount;
    private int m_iIndex;
	/// <summary>
	/// Public field behind the HeroID property, so both always hold the same value.
	/// </summary>
	public long m_iHeroID;
    public ItemBase(int id)
    {
        // When the table has no row for this ID, every field keeps its default of 0, 0.0 or null,
        // including TableID. In that case the requested ID is not stored anywhere.
        ItemTable itemtable = Singleton<ItemTableManager>.GetInstance().GetItem(id);
        if( null != itemtable)
        {
            m_strDescribe = itemtable.Describe;
            m_iEquipPos = itemtable.EquipPos;
            m_iEventActionID = itemtable.EventActionID;
            m_iStrength = itemtable.Strength;
            m_iIntelligence = itemtable.Intelligence;
            m_iTableID = itemtable.ID;
            m_strImg = itemtable.Img;
            m_iLevel = itemtable.Level;
            m_iHonourLevel = itemtable.HonourLevel;
            m_iMoney = itemtable.Money;
            m_strName = itemtable.Name;
            m_iSex = itemtable.Sex;
            m_iType = itemtable.Type;
            m_fAttackSpeedOffset = itemtable.FAttackSpeedOffset;
            m_iDamageOffset = itemtable.IDamageOffset;
            // These two go through properties rather than fields. The setters only store the
            // value, so the result is the same.
            IHpOffset = itemtable.IHpOffset;
            IMoveSpeedOffset = itemtable.IMoveSpeedOffset;
        }
    }

    public long ID
    {
        get { return m_iID; }
        set { m_iID = value; }
    }

    public int TableID
    {
        get { return m_iTableID; }
    }

    public int Type
    {
        get { return m_iType; }
    }

    public string Name
    {
        get { return m_strName; }
    }

    public int Level
    {
        get { return m_iLevel; }
    }

    public int HonourLevel
    {
        get { return m_iHonourLevel; }
    }

    public int StarLevel
    {
        get { return m_iStarLevel; }
        set { m_iStarLevel = value; }
    }

    public int Sex
    {
        get { return m_iSex; }
    }

    public int Money
    {
        get { return m_iMoney; }
    }

    public int EquipPos
    {
        get { return m_iEquipPos; }
    }

    public int Strength
    {
        get { return m_iStrength; }
    }

    public int Intelligence
    {
        get { return m_iIntelligence; }
    }

    public int ExtendID
    {
        get { return m_iExtendID; }
    }

    public int IDamageOffset
    {
        get { return m_iDamageOffset; }
        set { m_iDamageOffset = value; }
    }

    public int IHpOffset
    {
        get { return m_iHpOffset; }
        set { m_iHpOffset = value; }
    }

    public float FAttackSpeedOffset
    {
        get { return m_fAttackSpeedOffset; }
        set { m_fAttackSpeedOffset = value; }
    }

    public int IMoveSpeedOffset
    {
        get { return m_iMoveSpeedOffset; }
        set { m_iMoveSpeedOffset = value; }
    }

    public int IFightPoint
    {
        get { return m_iFightPoint; }
        set { m_iFightPoint = value; }
    }
    
    public string Img
    {
        get { return m_strImg; }
    }

    public int EventActionID
    {
        get { return m_iEventActionID; }
    }

    public string Describe
    {
        get { return m_strDescribe; }
    }

    public int Count
    {
        get { return m_iCount; }
        set { m_iCount = value; }
    }

    public int Index
    {
        get { return m_iIndex; }
        set { m_iIndex = value; }
    }

    public long HeroID
    {
        get { return m_iHeroID; }
        set { m_iHeroID = value; }
    }
}
