/*
 * Turns a string-table id plus args into text by passing the table string to string.Format.
 */
using UnityEngine;
using Game.Base;

public class GAMESTRING
{
    public GAMESTRING()
    {}

    public static string STRING(int id, params object[] args)
    {
        string src = Singleton<StringTableManager>.GetInstance().GetString(id);
        return string.Format(src, args);
    }
}
