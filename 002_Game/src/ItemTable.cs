/*
 * Holds one item row of twenty fields, parsed in a fixed order by ReadText. ReadText moves the
 * shared index past the fields so a loader can read rows back to back. Most properties are
 * read-only. The four stat offsets and CanAllUse have setters, so other code can change them after
 * loading.
 */
using System.Collections.Generic;

public class ItemTable:BaseTable{
	private int m_iID;
	private int m_iType;
	private string m_strName;
	private int m_iHonourLevel;
	private int m_iLevel;
	private int m_iSex;
	private int m_iMoney;
	private int m_iComposition;
	/// <summary>
	/// Kept as the raw field text rather than parsed, and exposed only through the private Global
	/// property.
	/// </summary>
	private string m_strIsGlobal;
	private int m_iEquipPos;
	private int m_iStrength;
	private int m_iIntelligence;
	private int m_iDamageOffset;
	private int m_iHpOffset;
	private float m_fAttackSpeedOffset;
	private int m_iMoveSpeedOffset;
	private string m_strImg;
	private int m_iEventActionID;
	private string m_strDescribe;
	private string m_strCanAllUse;

	public ItemTable()
	{
	}
	public int ID
	{
		get { return m_iID; }
	}

	public int Type
	{
		get { return m_iType; }
	}

	public string Name
	{
		get { return m_strName; }
	}

	public int HonourLevel
	{
		get { return m_iHonourLevel; }
	}

	public int Level
	{
		get { return m_iLevel; }
	}

	public int Sex
	{
		get { return m_iSex; }
	}

	public int Money
	{
		get { return m_iMoney; }
	}

	public int Composition
	{
		get { return m_iComposition; }
	}
	private string Global
	{
		get { return m_strIsGlobal; }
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

	public int IDamageOffset
	{
		get { return  m_iDamageOffset; }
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

	public string CanAllUse
	{
		get { return m_strCanAllUse; }
        set { m_strCanAllUse = value; }
	}
	
	
	/// <summary>
	/// The column order is: ID, type, name, honour level, level, sex, money, composition, global
	/// flag, equip position, strength, intelligence, damage, HP, attack speed, move speed, image,
	/// event action ID, description, can-all-use. Reordering these lines changes which column lands
	/// in which field. No error is raised unless a numeric field receives text.
	/// </summary>
	public override void ReadText(List<string> lstInfo, ref int index)
	{
        m_iID = int.Parse(lstInfo[index++]);
        m_iType = int.Parse(lstInfo[index++]);
        // String fields are stored exactly as read, with no trimming or parsing, so any text is
        // accepted.
        m_strName = lstInfo[index++];
        m_iHonourLevel = int.Parse(lstInfo[index++]);
        m_iLevel = int.Parse(lstInfo[index++]);
        m_iSex = int.Parse(lstInfo[index++]);
        m_iMoney = int.Parse(lstInfo[index++]);
        m_iComposition = int.Parse(lstInfo[index++]);
        m_strIsGlobal = lstInfo[index++];
        m_iEquipPos = int.Parse(lstInfo[index++]);
        m_iStrength = int.Parse(lstInfo[index++]);
        m_iIntelligence = int.Parse(lstInfo[index++]);
        m_iDamageOffset = int.Parse(lstInfo[index++]);
        m_iHpOffset = int.Parse(lstInfo[index++]);
        // float.Parse uses the invariant culture, so the decimal separator in the data is a dot
        // on every device.
        m_fAttackSpeedOffset = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_iMoveSpeedOffset = int.Parse(lstInfo[index++]);
        m_strImg = lstInfo[index++];
        m_iEventActionID = int.Parse(lstInfo[index++]);
        m_strDescribe = lstInfo[index++];
        m_strCanAllUse = lstInfo[index++];
	}
}
