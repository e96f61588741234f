/*
 * Loads all training cost rows into a list when the instance is constructed and finds a row by
 * train type and value with a linear scan. The TRAIN_ constants are distinct powers of two, so
 * each one occupies its own bit.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

internal class HeroTrainResourcesTableManager:Singleton<HeroTrainResourcesTableManager>
{
    #region 训练界面种类
    public const int TRAIN_STRENGTH = 0x0020;
    public const int TRAIN_INTELLIGENCE = 0x0010;
    public const int TRAIN_INFANTRY = 0x0008;
    public const int TRAIN_ARCHER = 0x0004;
    public const int TRAIN_KNIGHT = 0x0002;
    public const int TRAIN_EQUIP = 0x0001;
    #endregion

    private List<HeroTrainResourcesTable> m_lstHeroTrainResourceTable = new List<HeroTrainResourcesTable>();

    public HeroTrainResourcesTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// num counts from zero, but IValue is matched counting from one: num 2 finds the row whose
    /// IValue is 3. The first match in load order wins, and null means no row matched.
    /// </summary>
    public HeroTrainResourcesTable GetHeroTrainResT(int type, int num)
    {
        foreach (HeroTrainResourcesTable ht in m_lstHeroTrainResourceTable)
        {
            if (ht.ITrainType == type && ht.IValue == (num + 1))
            {
                return ht;
            }
        }

        return null;
    }

    public void LoadText()
    {
        // Clearing first makes a repeated LoadText replace the rows rather than add to them.
        m_lstHeroTrainResourceTable.Clear();
        List<string> lstText = CFile.LoadUnityText("HeroTrainResource");
        int index = 0;
        while (index < lstText.Count)
        {
            HeroTrainResourcesTable table = new HeroTrainResourcesTable();
            table.ReadText(lstText, ref index);
            m_lstHeroTrainResourceTable.Add(table);
        }
    }
}
