/*
 * Reads one PVP open-time record, a start time and then an end time, as two integers taken in that
 * order from a shared list of values.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class PVPOpenTimeTable : BaseTable
{
    private int m_iStartTime;
    private int m_iEndTime;

    public PVPOpenTimeTable()
    {

    }
    

    public int StartTime
    {
        get { return m_iStartTime; }
    }


    public int EndTime
    {
        get { return m_iEndTime; }
    }


    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iStartTime = int.Parse(lstInfo[index++]);
        m_iEndTime = int.Parse(lstInfo[index++]);
    }
}
