/*
 * Holds one hero row parsed from a flat list of string fields. ReadText reads the fields in a
 * fixed order starting at index and moves the shared index past them, so the caller can read the
 * next row from the same list. The properties expose the parsed values. Some have setters so other
 * code can overwrite values after loading; others are read-only. Each row takes 6 + 3 + 2 + 2 +
 * SKILL_NUM + GIFT_NUM + 3 fields, which with the constants as written is 21.
 */
using System.Collections.Generic;

public class HeroTable : BaseTable
{
    /// <summary>
    /// SKILL_NUM and GIFT_NUM set both the array lengths and how many fields ReadText reads for
    /// skills and gifts. Changing either one shifts every later column, so the data has to change
    /// with it.
    /// </summary>
    private const int SKILL_NUM = 1;
    private const int GIFT_NUM = 4;

    private int m_iID;
    private string m_strName;
    private bool m_bCanSearch;
    private int m_iQuality;
    private string m_strImg;
    private int m_iSex;
    private int m_iLeader;
    private float m_fLeaderGrowthRate;
    private float m_fLeaderGrowth;
    private int m_iStrength;
    private float m_fStrengthGrowth;
    private int m_iIntelligence;
    private float m_fIntelligenceGrowth;
    /// <summary>
    /// ReadText allocates this with length SKILL_NUM, but the setter accepts an array of any
    /// length, so the length is only certain right after ReadText.
    /// </summary>
    private int[] m_lstSkill;
    private int[] m_lstGift;
    private int m_iGiveGold;
    private int m_iFightGroupID;
    private int m_iTransferItem;
    public HeroTable()
    {
    }
    public int ID
    {
        get { return m_iID; }
        set { m_iID = value; }
    }
    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    public bool BCanSearch
    {
        get { return m_bCanSearch; }
    }

    public int Quality
    {
        get { return m_iQuality; }
        set { m_iQuality = value; }
    }

    public string Icon
    {
        get { return m_strImg; }
        set { m_strImg = value; }
    }

    public int Sex { get { return m_iSex; } }


    public int Leader
    {
        get { return m_iLeader; }
        set { m_iLeader = value; }
    }

    public float FLeaderGrowthRate
    {
        get { return m_fLeaderGrowthRate; }
        set { m_fLeaderGrowthRate = value; }
    }

    public float LeaderGrowth
    {
        get { return m_fLeaderGrowth; }
        set { m_fLeaderGrowth = value; }
    }

    public int Strength
    {
        get { return m_iStrength; }
        set { m_iStrength = value; }
    }

    public float StrengthGrowth
    {
        get { return m_fStrengthGrowth; }
        set { m_fStrengthGrowth = value; }
    }

    public int Intelligence
    {
        get { return m_iIntelligence; }
        set { m_iIntelligence = value; }
    }

    public float IntelligenceGrowth
    {
        get { return m_fIntelligenceGrowth; }
        set { m_fIntelligenceGrowth = value; }
    }

    public int[] Skill
    {
        get { return m_lstSkill; }
        set { m_lstSkill = value; }
    }

    public int[] Gift
    {
        get { return m_lstGift; }
        set { m_lstGift = value; }
    }

    public int GiveGold
    {
        get { return m_iGiveGold; }
    }

    public int FightGroupID
    {
        get { return m_iFightGroupID; }
    }

    public int ITransferItem
    {
        get { return m_iTransferItem; }
    }



    /// <summary>
    /// Requires at least 21 entries from index onward; for example, index 0 in gives index 21 out.
    /// A missing entry throws ArgumentOutOfRangeException, and a malformed number throws
    /// FormatException. Either way the object is left partly filled and index has already moved
    /// past the fields that were read.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_strName = lstInfo[index++];
        // bool.Parse accepts only "true" or "false" in any letter case, with surrounding
        // whitespace allowed; a value such as "1" throws FormatException.
        m_bCanSearch = bool.Parse(lstInfo[index++]);
        m_iQuality = int.Parse(lstInfo[index++]);
        m_strImg = lstInfo[index++];
        m_iSex = int.Parse(lstInfo[index++]);

        m_iLeader = int.Parse(lstInfo[index++]);
        // float.Parse uses the invariant culture, so the decimal separator in the data is a dot
        // on every device.
        m_fLeaderGrowthRate = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_fLeaderGrowth = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);

        m_iStrength = int.Parse(lstInfo[index++]);
        m_fStrengthGrowth = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);

        m_iIntelligence = int.Parse(lstInfo[index++]);
        m_fIntelligenceGrowth = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);


        // Both arrays are allocated before either loop runs. In the data, the one skill field
        // comes before the four gift fields.
        m_lstSkill = new int[SKILL_NUM];
        m_lstGift = new int[GIFT_NUM];
        for (int i = 0; i < SKILL_NUM; i++)
        {
            m_lstSkill[i] = int.Parse(lstInfo[index++]);
        }
        for (int i = 0; i < GIFT_NUM; i++)
        {
            m_lstGift[i] = int.Parse(lstInfo[index++]);
        }


        m_iGiveGold = int.Parse(lstInfo[index++]);
        m_iFightGroupID = int.Parse(lstInfo[index++]);
        m_iTransferItem = int.Parse(lstInfo[index++]);
    }
}
