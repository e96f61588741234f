/*
 * Holds one compose row: an item ID, a type, a role level, then MAX_ITEMNUM ingredient pairs, each
 * read as an item ID followed by its count. ReadText reads 3 + 2 × 5 = 13 fields and moves the
 * shared index past them.
 */
using System.Collections.Generic;

public class ItemComposeTable : BaseTable
{
    private int m_iItemID;
    private int m_iType;
    private int m_iRoleLevel;

    private const int MAX_ITEMNUM = 5;
    private int[] m_lstComposeItemID;
    private int[] m_lstComposeItemNum;

    public ItemComposeTable()
    {

    }

    public int ItemID
    {
        get { return m_iItemID; }
    }

    public int Type { get { return m_iType; } }

    public int RoleLevel { get { return m_iRoleLevel; } }


    public int[] LstComposeItemID { get { return m_lstComposeItemID; } }
    public int[] LstComposeItemNum { get { return m_lstComposeItemNum; } }


    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iItemID = int.Parse(lstInfo[index++]);
        m_iType = int.Parse(lstInfo[index++]);
        m_iRoleLevel = int.Parse(lstInfo[index++]);
        m_lstComposeItemID = new int[MAX_ITEMNUM];
        m_lstComposeItemNum = new int[MAX_ITEMNUM];
        // In the data each ID is followed by its count (ID, count, ID, count), so entry i of both
        // arrays describes the same ingredient.
        for (int i = 0; i < MAX_ITEMNUM; i++)
        {
            m_lstComposeItemID[i] = int.Parse(lstInfo[index++]);
            m_lstComposeItemNum[i] = int.Parse(lstInfo[index++]);
        }
    }
}
