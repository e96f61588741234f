/*
 * Holds one shop entry, read as four consecutive integers from a shared list of values: an ID, an
 * RMB value, an effect value and a type. Each property is read-only.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class ShopTable : BaseTable
{
    int m_iID;
    int m_iRMB;
    int m_iEffect;
    int m_iType;

    public ShopTable()
    {
    }

    public int ID
    {
        get { return m_iID; }
    }

    public int RMB
    {
        get { return m_iRMB; }
    }

    public int Effect
    {
        get { return m_iEffect; }
    }

    public int Type
    {
        get { return m_iType; }

    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iRMB = int.Parse(lstInfo[index++]);
        m_iEffect = int.Parse(lstInfo[index++]);
        m_iType = int.Parse(lstInfo[index++]);

    }
}
