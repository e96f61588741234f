/*
 * One help entry: a name, a description and a GUI index, read as three consecutive fields.
 */
using System.Collections.Generic;
using Game.Utili;

/// <summary>
/// 帮助表
/// </summary>
public class HelpGlobalTable : BaseTable
{
    private string m_strName;
    public string Name
    {
        get { return m_strName; }
    }

    private string m_strDesc;
    public string Desc
    {
        get { return m_strDesc; }
    }

    private int m_iGUIIndex;
    public int GUIIndex
    {
        get { return m_iGUIIndex; }
    }

    public HelpGlobalTable()
        : base()
    { }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_strName = lstInfo[index++];
        m_strDesc = lstInfo[index++];
        // The GUI index is the only numeric column, so a non-integer value there throws and stops
        // the load.
        m_iGUIIndex = int.Parse(lstInfo[index++]);
    }
}
