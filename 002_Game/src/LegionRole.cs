/*
 * Plain holder of one legion member's ID, name, level, position and one further integer value.
 */
using UnityEngine;

public class LegionRole {

	public long m_lID;
	public string m_strName;
	public int m_iLevel;
	public int m_iPositionOffice ;//职位
	public int m_iServerValue;
	

}
