/*
 * Holds one country record read from a flat string list. ReadText consumes seven consecutive
 * entries and advances the shared index, so the next record starts right after them.
 */
using System.Collections.Generic;

public class CountryTable : BaseTable
{
    int m_iID;
    public int ID
    {
        get { return m_iID; }
    }

    string m_strName;
    public string Name
    {
        get { return m_strName; }
    }

    int m_iCapital;
    public int Capital
    {
        get { return m_iCapital; }
    }

    byte m_iColorRed;
    public byte Red
    {
        get { return m_iColorRed; }
    }

    byte m_iColorGreen;
    public byte Green
    {
        get { return m_iColorGreen; }
    }

    byte m_iColorBlue;
    public byte Blue
    {
        get { return m_iColorBlue; }
    }

    string m_strFlag;
    public string Flag
    {
        get { return m_strFlag; }
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_strName = lstInfo[index++];
        m_iCapital = int.Parse(lstInfo[index++]);
        // Color channels are parsed as bytes, so each must be between 0 and 255; a value such as
        // 256 makes byte.Parse throw OverflowException.
        m_iColorRed = byte.Parse(lstInfo[index++]);
        m_iColorGreen = byte.Parse(lstInfo[index++]);
        m_iColorBlue = byte.Parse(lstInfo[index++]);
        m_strFlag = lstInfo[index++];
    }
}
