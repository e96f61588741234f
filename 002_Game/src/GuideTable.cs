/*
 * One tutorial step row, covering several things: the GUI it belongs to, its display size and
 * shader, and whether progress is saved. It also holds the conditions that gate the step (country,
 * army, previous guide, mission), the dialog position and text, the GUI elements and object paths
 * to highlight, an effect with its position, a delay and the ID of the next step. ReadText reads
 * 26 fields in a fixed order, so the text columns must follow that order exactly.
 */
using System.Collections.Generic;

public class GuideTable : BaseTable
{
    /// <summary>
    /// Each row has two GUI slots, and each slot is read as an ID, an object path and a message.
    /// </summary>
    private const int MAX_GUIDE_SHOW_GUI_NUM = 2;
    /// <summary>
    /// Each row also lists three further object paths.
    /// </summary>
    private const int MAX_GUIDE_OBJ_NUM = 3;

    /// <summary>
    /// Intended values for IGuideSize, but the parser stores the raw integer without checking it
    /// against them.
    /// </summary>
    public const int GUIDE_SIZE_SMALL = 0;
    public const int GUIDE_SIZE_BIG = 1;

    private int m_iID;
    public int ID { get { return m_iID; } }
    private int m_iGUIID;
    public int GuideGUIID { get { return m_iGUIID; } }
    private int m_iGuideSize;
    public int IGuideSize
    {
        get { return m_iGuideSize; }
        set { m_iGuideSize = value; }
    }
    private int m_GuideShader;
    public int GuideShader
    {
        get { return m_GuideShader; }
        set { m_GuideShader = value; }
    }
    private bool m_bGuideSave;
    public bool BGuideSave
    {
        get { return m_bGuideSave; }
        set { m_bGuideSave = value; }
    }

    private int m_iConditionMissionID;
    public int IConditionMissionID
    {
        get { return m_iConditionMissionID; }
        set { m_iConditionMissionID = value; }
    }
    private int m_iConditionCountryID;
    public int IConditionCountryID { get { return m_iConditionCountryID; } }
    private bool m_bConditionHaveArmy;
    public bool BConditionHaveArmy { get { return m_bConditionHaveArmy; } set { m_bConditionHaveArmy = value; } }
    private int m_iConditionGuideID;
    public int ConditionGuideID { get { return m_iConditionGuideID; } }

    private float m_fDialogPosX;
    public float PosX { get { return m_fDialogPosX; } }
    private float m_fDialogPosY;
    public float PosY { get { return m_fDialogPosY; } }
    private string m_strGuideDialogTxt;
    public string GuideTxt { get { return m_strGuideDialogTxt; } }

    private int[] m_lstShowGUIID;
    public int[] LstShowGUIID { get { return m_lstShowGUIID; } }
    private string[] m_lstGuideShowObjPath;
    public string[] LstGuideShowObjPaths { get { return m_lstGuideShowObjPath; } }
    private string[] m_lstGuideShowObjMsg;
    public string[] lstGuideShowObjMsgs { get { return m_lstGuideShowObjMsg; } }

    private string[] m_lstGuideObjPath;
    public string[] LstGuideObjPaths { get { return m_lstGuideObjPath; } }

    private string m_strGuideEffect;
    public string GuideEffect { get { return m_strGuideEffect; } }
    private float m_fGuideEffectPosX;
    public float GuideEffectPosX { get { return m_fGuideEffectPosX; } }
    private float m_fGuideEffectPosY;
    public float GuideEffectPosY { get { return m_fGuideEffectPosY; } }
    private int m_iDelayTime;
    public int DelayTime { get { return m_iDelayTime; } }
    private int m_iNextGuideID;
    public int NextGuideID { get { return m_iNextGuideID; } }

    public GuideTable()
    { }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iGUIID = int.Parse(lstInfo[index++]);
        m_iGuideSize = int.Parse(lstInfo[index++]);
        m_GuideShader = int.Parse(lstInfo[index++]);
        // Only the value 1 becomes true. Any other integer, such as 0, 2 or -1, becomes false, and
        // non-numeric text throws.
        m_bGuideSave = (int.Parse(lstInfo[index++]) == 1) ? true : false;
        // The country condition is read before the mission condition, even though the fields are
        // declared in the opposite order. The column order follows this code, not the
        // declarations.
        m_iConditionCountryID = int.Parse(lstInfo[index++]);
        m_bConditionHaveArmy = (int.Parse(lstInfo[index++]) == 1) ? true : false;
        m_iConditionGuideID = int.Parse(lstInfo[index++]);
        m_iConditionMissionID = int.Parse(lstInfo[index++]);

        // float.Parse uses the invariant culture, so the decimal separator in the file is a dot
        // on every device.
        m_fDialogPosX = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_fDialogPosY = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_strGuideDialogTxt = lstInfo[index++];

        m_lstShowGUIID = new int[MAX_GUIDE_SHOW_GUI_NUM];
        m_lstGuideShowObjPath = new string[MAX_GUIDE_SHOW_GUI_NUM];
        m_lstGuideShowObjMsg = new string[MAX_GUIDE_SHOW_GUI_NUM];
        // Because the three fields of a slot are read together, the file interleaves them: ID,
        // path and message for slot 0, then the same three for slot 1.
        for (int i = 0; i < m_lstShowGUIID.Length; ++i)
        {
            m_lstShowGUIID[i] = int.Parse(lstInfo[index++]);
            m_lstGuideShowObjPath[i] = lstInfo[index++];
            m_lstGuideShowObjMsg[i] = lstInfo[index++];
        }

        m_lstGuideObjPath = new string[MAX_GUIDE_OBJ_NUM];
        for (int i = 0; i < m_lstGuideObjPath.Length; ++i)
        {
            m_lstGuideObjPath[i] = lstInfo[index++];
        }
        // The effect name and its two invariant-culture coordinates come after the three object
        // paths.
        m_strGuideEffect = lstInfo[index++];
        m_fGuideEffectPosX = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_fGuideEffectPosY = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        m_iDelayTime = int.Parse(lstInfo[index++]);
        // This is field 26: 9 header fields, 2 dialog coordinates, the dialog text, 2×3 slot
        // fields, 3 object paths and 5 trailing fields. Reading it leaves the index at the start
        // of the next row.
        m_iNextGuideID = int.Parse(lstInfo[index++]);
    }
}
