/*
 * Plain data holder pairing a display string, a number and a color.
 */
using UnityEngine;

public class MSG
{
    public string strShowMsg;
    public int nShowNum;
    public Color cColor;
}
