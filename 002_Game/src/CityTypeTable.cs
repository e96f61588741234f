/*
 * Holds one city-type record parsed from a flat list of text entries. ReadText consumes fifteen
 * consecutive entries starting at the shared index and moves the index past them, so the caller
 * can read the next record from the same list. Only the scalar values have public read-only
 * properties.
 */
using System.Collections.Generic;


public class CityTypeTable : BaseTable
{
    int m_iID;
    int m_iLevel;
    string m_strName;
    string m_strImg;
    int m_iWood;
    int m_iFood;
    int m_iMoney;
    int m_iIron;
    int m_iSoldier;
    int[] m_lstMonsterGroupID;
    int[] m_lstMonsterGroupCount;
    int[] m_lstPlayerCityMonsterGroupID;
    int[] m_lstPlayerCityMonsterGroupCount;
    /// <summary>
    /// Number of (ID, count) pairs read per record for each list. Changing either constant changes
    /// how many entries ReadText consumes: 2 and 1 give 4 + 2 = 6 of the 15.
    /// </summary>
    const int MONSTER_GROUP_COUNT = 2;
    const int PLAYER_GROUP_COUNT = 1;
    
    public int ID
    {
        get { return m_iID; }
    }
    
    public int Level
    {
        get { return m_iLevel; }
    }
	
	public string Name
	{
        get { return m_strName; }
	}
	
	public string Image
	{
        get { return m_strImg; }
	}
	
	public int Wood
	{
        get { return m_iWood; }
	}
	
	public int Food
	{
        get { return m_iFood; }
    }
	
	public int Money
	{
        get { return m_iMoney; }
	}
	
	public int Iron
	{
        get { return m_iIron; }
	}
	
	public int Soldier
	{
        get { return m_iSoldier; }
    }   
    
    public override void ReadText(List<string> lstInfo,ref int index)
	{
        // The arrays are reallocated on every call, so reading into the same object again replaces
        // earlier group data rather than merging with it.
        m_lstMonsterGroupID = new int[MONSTER_GROUP_COUNT];
        m_lstMonsterGroupCount = new int[MONSTER_GROUP_COUNT];
        m_lstPlayerCityMonsterGroupCount = new int[PLAYER_GROUP_COUNT];
        m_lstPlayerCityMonsterGroupID = new int[PLAYER_GROUP_COUNT];
        
		// Fields are read strictly in column order. int.Parse throws on non-numeric text, and the
		// indexer throws once index passes the end of the list.
		m_iID = int.Parse(lstInfo[index++]);
		m_iLevel = int.Parse(lstInfo[index++]);
		m_strName = lstInfo[index++];
		m_strImg = lstInfo[index++];
        m_iWood = int.Parse(lstInfo[index++]);
        m_iFood = int.Parse(lstInfo[index++]);
        m_iMoney = int.Parse(lstInfo[index++]);
        m_iIron = int.Parse(lstInfo[index++]);
        m_iSoldier = int.Parse(lstInfo[index++]);
        
        // Group ID and count alternate in the input (ID0, count0, ID1, count1), and the
        // player-city pair follows as ID, then count.
        for(int i = 0; i < MONSTER_GROUP_COUNT; ++i)
        {
            m_lstMonsterGroupID[i] = int.Parse(lstInfo[index++]);
            m_lstMonsterGroupCount[i] = int.Parse(lstInfo[index++]);
        }

        for (int i = 0; i < PLAYER_GROUP_COUNT; ++i)
        {
            m_lstPlayerCityMonsterGroupID[i] = int.Parse(lstInfo[index++]);
            m_lstPlayerCityMonsterGroupCount[i] = int.Parse(lstInfo[index++]);
        }     
	}  
}
