/*
 * Reads one fixed grid per row: 5 by 12 slots with two integers each, which is 120 tokens in all.
 */
using System.Collections.Generic;
public class BattlePositionTable : BaseTable 
{
	public int[,,] m_vecPos;

	public BattlePositionTable()
	{
	}

	public override void ReadText (List<string> lstInfo, ref int index)
	{
		m_vecPos = new int[5,12,2] ;
		
		for(int i = 0; i < 5; i++)
		{
			for( int j = 0; j < 12; j ++)
			{
				m_vecPos[i,j, 0]							= int.Parse ( lstInfo[index++]);
				m_vecPos[i,j, 1]							= int.Parse ( lstInfo[index++]);                
			}
		}
	}
}
