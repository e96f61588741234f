/*
 * Holds the shop's item list and a map from tag to name, and answers lookups by item table ID.
 * Every lookup is a linear scan that stops at the first entry with a matching m_nItemID. If an ID
 * appears twice, only the earlier entry is priced, returned or deleted. GetShopItemLists filters
 * by type and returns a new sorted list, leaving the stored order as it was.
 */
using System;
using Game.Base;
using System.Collections.Generic;
/*
 * 商店管理类
 */ 
public class ShopManager : Game.Base.Singleton<ShopManager>
{
    private List<ShopItem> m_listShopItems = new List<ShopItem>();

    Dictionary<int, string> m_mapShopTags = new Dictionary<int, string>();

    public ShopManager()
    {
    }

    /*
    * 通过物品的表格ID获得出售金币
    */ 
    public int GetItemSaleGold(int itemTableID)
    {
        // Stays 0 when no entry matches, the same fallback GetItemEffect uses.
        int saleGold = 0;
        for (int i = 0;i < m_listShopItems.Count; ++i)
        {
            if (itemTableID == m_listShopItems[i].m_nItemID)
            {
                saleGold = m_listShopItems[i].m_iSaleGold;
                break;
            }

        }
        return saleGold;
    }

    public int GetItemEffect(int itemTableID)
    {
        for (int i = 0; i < m_listShopItems.Count; ++i)
        {
            if (m_listShopItems[i].m_nItemID == itemTableID)
            {
                return m_listShopItems[i].m_nEffect;
            }
        }

        return 0;
    }

    public List<int> GetTags()
    {
        // The keys are copied into a new list, so callers can change the result without touching
        // ShopTags.
        List<int> tempTag = new List<int>();
        foreach (int tag in m_mapShopTags.Keys)
        {
            if (!tempTag.Contains(tag))
            {
                tempTag.Add(tag);
            }
        }
        return tempTag;
    }

    public Dictionary<int, string> ShopTags
    {
        get { return m_mapShopTags; }
        set { m_mapShopTags = value; }
    }

    public void AddShopItem(ShopItem item)
    {
        m_listShopItems.Add(item);
    }

    public List<ShopItem> GetAllShopItems()
    {
        return m_listShopItems;
    }

    public void ClearAllShopItems()
    {
        m_listShopItems.Clear();
    }

    public List<ShopItem> GetShopItemLists(int tag)
    {
        int iSize = m_listShopItems.Count;
        List<ShopItem> tempItems = new List<ShopItem>();
        for (int i = 0; i < iSize; ++i)
        {
            ShopItem item = m_listShopItems[i];

            // Tag 0 selects every item. Any other tag keeps only items whose m_iType equals it.
            if (tag == 0)
            {
                tempItems.Add(item);
            }
            else if (tag == m_listShopItems[i].m_iType)
            {
                tempItems.Add(item);
            }
        }
        
        tempItems.Sort(OnCompareShopItem);
        return tempItems;
    }

    // 排序
    public int OnCompareShopItem(ShopItem item1, ShopItem item2)
    {
        // Sorts by sale gold ascending, then by item ID. For example, entries (gold 100, ID 5),
        // (100, 3) and (50, 9) come out as IDs 9, 3, 5.
        if (item1.m_iSaleGold == item2.m_iSaleGold)
        {
            return item1.m_nItemID - item2.m_nItemID;
        }

        return item1.m_iSaleGold - item2.m_iSaleGold;

    }

    public void DeleteItemByItemID(int itemID)
    {
        int iItemNum = m_listShopItems.Count;
        for (int i = 0; i < iItemNum; i++)
        {
            if (itemID == m_listShopItems[i].m_nItemID)
            {
                // The loop bound was cached before the loop, so breaking right after RemoveAt
                // keeps it from indexing past the end of the shortened list.
                m_listShopItems.RemoveAt(i); 
                break;
            }
        }
    }

    public ShopItem GetShopItemByItemID(int itemID)
    {
        int iItemNum = m_listShopItems.Count;
        for (int i = 0; i < iItemNum; i++)
        {
            if (itemID == m_listShopItems[i].m_nItemID)
            {
                return m_listShopItems[i]; 
            }
        }
        return null;
    }
}
