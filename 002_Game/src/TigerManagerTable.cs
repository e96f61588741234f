/*
 * Loads two lists when the singleton is built: grid positions from the tiger table, three ints per
 * entry (index, x, y), and type records parsed by TigerTypeTable. The lists keep file order and
 * are exposed directly, so callers share them and can change them.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class Item_Pos
{
    public int m_iIndex;
    public int m_iX;
    public int m_iY;
}

/// <summary>
/// 老虎机管理器
/// </summary>
public class TigerTableManager : Singleton<TigerTableManager>
{
	private List<Item_Pos> m_lstItem = new List<Item_Pos>();
	private List<TigerTypeTable> m_lstTigerType= new List<TigerTypeTable>();
	/// <summary>
    /// 构造函数
	/// </summary>
    public TigerTableManager() {    
		LoadText();
    }

	#region Property
    public List<Item_Pos> LstItem
    {
        get
        {
            return m_lstItem;
        }
    }
	public List<TigerTypeTable> LstTigerTyps
	{
		get
		{
			return m_lstTigerType;
		}
	}
	#endregion
	
	
	private void AddTigerType(TigerTypeTable table)
	{
		m_lstTigerType.Add(table);
    }
	
    private void AddItem(Item_Pos item)
    {
        m_lstItem.Add(item);
    }
	
    /// <summary>
    /// 读取表格
    /// </summary>
    public void LoadText()
    {
		// Clearing both lists lets LoadText reload without duplicates.
		m_lstItem.Clear();
		m_lstTigerType.Clear();
        List<string> lstStr = CFile.LoadUnityText(TABLE_DEFINE.GUI_TIGER_TABLE);
        int index = 0;
        // Each pass reads exactly three tokens, so the file's token count must be a multiple of
        // three.
        while (index < lstStr.Count)
        {
            Item_Pos item = new Item_Pos();
            item.m_iIndex = int.Parse(lstStr[index++]);
            item.m_iX = int.Parse(lstStr[index++]);
            item.m_iY = int.Parse(lstStr[index++]);
            AddItem(item);
        }
		lstStr = CFile.LoadUnityText(TABLE_DEFINE.GUI_TIGER_TYPE_TABLE);
		index = 0;
        while (index < lstStr.Count)
        {
			TigerTypeTable table = new TigerTypeTable();
			table.ReadText(lstStr,ref index);
			AddTigerType(table);
        }
    }
}
