/*
 * Loads five item-related text tables into memory and answers lookups against them. The
 * constructor calls LoadText, which first empties every collection and then reads each table's
 * token list record by record. In each loop, a record's ReadText consumes its fields starting at
 * the shared index and advances it, and the loop stops once the index reaches the list length.
 * Items and item extensions go into dictionaries keyed by ID, keeping the first row for each ID.
 * Shops, compose recipes and level-up rows go into lists in file order, and the getters return
 * null when nothing matches.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class ItemTableManager : Singleton<ItemTableManager>
{
    private Dictionary<int, ItemTable> m_mapItems = new Dictionary<int, ItemTable>();
    private Dictionary<int, ItemExtendTable> m_mapItemEx = new Dictionary<int, ItemExtendTable>();
    private List<ShopTable> m_lstShops = new List<ShopTable>();
    private List<ItemComposeTable> m_lstItemCompose = new List<ItemComposeTable>();
    private List<ItemLevelUpTable> m_lstItemLevelUp = new List<ItemLevelUpTable>();

    public ItemTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// Exposes the stored list itself rather than a copy, unlike GetAllItemLevelUpTable.
    /// </summary>
    public List<ItemLevelUpTable> LstItemLevelUp
    {
        get { return m_lstItemLevelUp; }
    }

    /// <summary>
    /// Writes a log line with the missing ID before returning null.
    /// </summary>
    public ItemTable GetItem(int id)
    {
        if (m_mapItems.ContainsKey(id))
        {
            return m_mapItems[id];
        }
        GameLog.Log("物品表无此物品 ID= " + id);
        return null;
    }

    public ItemExtendTable GetItemEx(int id)
    {
        if (m_mapItemEx.ContainsKey(id))
        {
            return m_mapItemEx[id];
        }
        return null;
    }

    /// <summary>
    /// The scan never stops early, so if two shop rows share an ID the later one is returned; when
    /// none match it logs and returns null.
    /// </summary>
    public ShopTable GetShop(int id)
    {
        ShopTable tableShop = null;
        foreach (var item in m_lstShops)
        {
            if (item.ID == id)
            {
                tableShop = item;
            }
        }
        if (tableShop == null)
        {
            GameLog.Log("商城表无此物品 ID= " + id);
        }
        return tableShop;
    }

    public List<ShopTable> GetAllShop()
    {
        // GetRange over the full count yields a new list holding the same shop objects, so callers
        // may reorder or trim it without touching the stored list.
        return m_lstShops.GetRange(0, m_lstShops.Count);
    }

    /// <summary>
    /// Builds a new list of every compose row whose Type equals the argument, in file order; it is
    /// empty when none match.
    /// </summary>
    public List<ItemComposeTable> GetItemCompose(int type)
    {
        List<ItemComposeTable> lstItemCompose = new List<ItemComposeTable>();
        foreach (var item in m_lstItemCompose)
        {
            if (item.Type == type)
            {
                lstItemCompose.Add(item);
            }
        }
        return lstItemCompose;
    }

    public List<ItemLevelUpTable> GetAllItemLevelUpTable()
    {
        return new List<ItemLevelUpTable>(m_lstItemLevelUp);
    }

    /// <summary>
    /// Level is 1-based: level 1 returns the first row read and level 3 the third. Level 0,
    /// negative levels and anything above the row count return null.
    /// </summary>
    public ItemLevelUpTable GetItemLevelUpTable(int level)
    {
        if (level > m_lstItemLevelUp.Count || level < 1)
            return null;
        return m_lstItemLevelUp[level - 1];
    }

    /// <summary>
    /// An ID that is already present is skipped, so the first row read for it wins; without this
    /// check Dictionary.Add would throw on the duplicate.
    /// </summary>
    private void AddItem(ItemTable item)
    {
        if (m_mapItems.ContainsKey(item.ID))
            return;
        m_mapItems.Add(item.ID, item);
    }

    private void AddItemEx(ItemExtendTable item)
    {
        if (m_mapItemEx.ContainsKey(item.ID))
            return;
        m_mapItemEx.Add(item.ID, item);
    }

    private void AddShop(ShopTable shop)
    {
        m_lstShops.Add(shop);
    }

    private void AddItemCompose(ItemComposeTable item)
    {
        m_lstItemCompose.Add(item);
    }

    public void LoadText()
    {
        // Clearing first lets a repeat call reload the tables without keeping rows from the
        // previous load.
        m_mapItemEx.Clear();
        m_mapItems.Clear();
        m_lstShops.Clear();
        m_lstItemCompose.Clear();
        m_lstItemLevelUp.Clear();

        List<string> lstInfo = CFile.LoadUnityText("ItemTable");
        int i = 0;
        while (i < lstInfo.Count)
        {
            ItemTable item = new ItemTable();
            item.ReadText(lstInfo, ref i);
            AddItem(item);
        }

        lstInfo = CFile.LoadUnityText("ItemExtendTable");
        i = 0;
        while (i < lstInfo.Count)
        {
            ItemExtendTable item = new ItemExtendTable();
            item.ReadText(lstInfo, ref i);
            AddItemEx(item);
        }

        lstInfo = CFile.LoadUnityText("ShopTable");
        i = 0;
        while (i < lstInfo.Count)
        {
            ShopTable shop = new ShopTable();
            shop.ReadText(lstInfo, ref i);
            AddShop(shop);
        }

        lstInfo = CFile.LoadUnityText("ItemComposeTable");
        i = 0;
        while (i < lstInfo.Count)
        {
            ItemComposeTable item = new ItemComposeTable();
            item.ReadText(lstInfo, ref i);
            AddItemCompose(item);
        }

        lstInfo = CFile.LoadUnityText("ItemLevelUpTable");
        i = 0;
        while (i < lstInfo.Count)
        {
            ItemLevelUpTable item = new ItemLevelUpTable();
            item.ReadText(lstInfo, ref i);
            m_lstItemLevelUp.Add(item);
        }
    }
}
