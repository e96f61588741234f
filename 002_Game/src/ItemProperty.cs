using System;
using System.Collections.Generic;

/// <summary>
///  道具属性类
/// </summary>
public class ItemProperty : Property
{
    /// <summary>
    /// Kept sorted by Type after every add and delete.
    /// </summary>
    List<ItemBase> m_lstItems = new List<ItemBase>();
    //背包容量
    private int m_iMaxCapacity;
    //使用容量
    private int m_iCurCapacity;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="role"></param>
    public ItemProperty(Role role):base(role)
    { }

    /// <summary>
    /// 背包最大容量
    /// </summary>
    public int MaxCapacity
    {
        get { return m_iMaxCapacity; }
        set { m_iMaxCapacity = value; }
    }

    /// <summary>
    /// 现在背包使用容量
    /// </summary>
    public int CurCapacity
    {
        get { return m_iCurCapacity; }
        set { m_iCurCapacity = value; }
    }

    /// <summary>
    /// init
    /// </summary>
    public void init()
    {

    }

    /// <summary>
    /// 添加一个Item
    /// </summary>
    /// <param name="item"></param>
    public void AddItem(ItemBase item)
    {
        // List.Sort is not stable, so items of equal Type may change their relative order after
        // any add.
        m_lstItems.Add(item);
		//排序
		m_lstItems.Sort(Comparison);
    }

	/// <summary>
	/// 通过index获得item
	/// </summary>
	/// <returns></returns>
    public ItemBase GetItemByIndex(int index)
    {
        // Matches the item's own Index field, not its position in the list.
        foreach (ItemBase item in m_lstItems)
        {
            if (item.Index == index)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过id获得item
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ItemBase GetItemById(long id)
    {
        foreach (ItemBase item in m_lstItems)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过Tableid获得item
    /// </summary>
    /// <param name="tableid"></param>
    /// <returns></returns>
    public ItemBase GetItemByTableID(int tableID)
    {
        // Returns only the first stack with this TableID; GetItemNum sums across all of them.
        foreach (ItemBase item in m_lstItems)
        {
            if (item.TableID == tableID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得所有道具
    /// </summary>
    /// <returns></returns>
    public List<ItemBase> GetAllItem()
    {
        // GetRange returns a new list, so callers can change the result without touching the
        // backpack.
        return m_lstItems.GetRange(0, m_lstItems.Count);
    }

    //排序
    private int Comparison(ItemBase item1, ItemBase item2)
    {
        if (item1.Type > item2.Type)
            return 1;
        else if (item1.Type < item2.Type)
            return -1;
        else
            return 0;
    }

    /// <summary>
    /// get all item with type is 道具
    /// </summary>
    /// <returns></returns>
    public List<ItemBase> GetEquipItem()
    {
        List<ItemBase> list = new List<ItemBase>();
        foreach (ItemBase item in m_lstItems)
        {
            if (item.Type == (int)GAME_DEFINE.ITEM_TYPE_EQUIP)
            {
                list.Add(item);
            }
        }
        return list;
    }

	public int GetItemNum(int itemTableID)
	{
		int itemNum = 0;
		foreach (ItemBase item in m_lstItems)
        {
            if (item.TableID == itemTableID)
            {
                // Adds Count over every stack with the same TableID; gives 0 when none is held.
                itemNum += item.Count;
            }
        }
		return itemNum;
	}

    /// <summary>
    /// get all item with type is not (出征道具)(装备装饰品)
    /// </summary>
    /// <returns></returns>
    public List<ItemBase> GetOtherItem()
    {
        List<ItemBase> list = new List<ItemBase>();
        foreach (ItemBase item in m_lstItems)
        {
            if (item.Type != (int)GAME_DEFINE.ITEM_TYPE_EQUIP)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// delete item by id
    /// </summary>
    /// <param name="id"></param>
    public ItemBase DeleteItem(long id)
    {
        // The cached count is never used after Remove, because the method returns at once.
        for (int i = 0, count = m_lstItems.Count; i < count; i++)
        {
            if(m_lstItems[i].ID == id)
            {
                ItemBase item = m_lstItems[i];
                m_lstItems.Remove(item);
                m_lstItems.Sort(Comparison);
                return item;
            }
        }        

        return null;
    }

    /// <summary>
    /// remove all
    /// </summary>
    public void RemoveAll()
    {
        m_lstItems.Clear();
    }
}
