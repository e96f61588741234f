/*
 * Holds one item extension row of six fields in order: ID, name, damage increase, HP increase,
 * attack speed and move speed. ReadText moves the shared index forward by six. Every property is
 * read-only.
 */
using System.Collections.Generic;

public class ItemExtendTable : BaseTable
{
	private int m_iID;
	private string m_strName;
	private int m_iIncDamage;
	private int m_iIncHP;
	private float m_fAttackSpeed;
	private int m_iMoveSpeed;

	public ItemExtendTable()
    {
    }

    public int ID
    {
        get { return m_iID; }
    }

	public string Name
    {
		get { return m_strName; }
    }

	public int IncDamage
	{
		get { return m_iIncDamage; }
	}

	public int IncHP
	{
		get { return m_iIncHP; }
	}

	public float AttackSpeed
	{
		get { return m_fAttackSpeed; }
	}

	public int MoveSpeed
	{
		get { return m_iMoveSpeed; }
	}

	public override void ReadText(List<string> lstInfo, ref int index)
	{
		m_iID = int.Parse(lstInfo[index++]);
		m_strName = lstInfo[index++];
		m_iIncDamage = int.Parse(lstInfo[index++]);
		m_iIncHP = int.Parse(lstInfo[index++]);
		// Attack speed is the only float in the row, and it is parsed with the invariant culture,
		// so a comma decimal separator in the data would not parse.
		m_fAttackSpeed = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
		m_iMoveSpeed = int.Parse(lstInfo[index++]);
	}
}
