/*
 * Plain holder of one legion entry's ID, join flag, level, name and member count.
 */
using UnityEngine;

public class LegionInfo
{
	public long m_nLegionID;//军团ID  用于加入
	public bool m_bIsJion;
	public int m_nLegionLevel;
	public string m_strLegionName;
	public int m_nCurrentMemberCount;
}
