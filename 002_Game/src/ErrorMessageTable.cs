/*
 * One error-message row: an integer code followed by its text, read in that order from the shared
 * field list.
 */
using System.Collections.Generic;

/// <summary>
/// 错误提示表 ErrorMessageTable.text
/// </summary>
public class ErrorMessageTable : BaseTable
{
    private int m_iMessageCode;
    public int MessageCode
    {
        get { return m_iMessageCode; }
        set { m_iMessageCode = value; }
    }

    private string m_strMessageText;
    public string MessageText
    {
        get { return m_strMessageText; }
        set { m_strMessageText = value; }
    }

    public ErrorMessageTable()
    {
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // int.Parse throws on a non-numeric code, which aborts the whole load.
        m_iMessageCode = int.Parse(lstInfo[index++]);
        m_strMessageText = lstInfo[index++];
    }
}
