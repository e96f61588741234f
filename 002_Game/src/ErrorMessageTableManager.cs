/*
 * Maps error codes to their message rows and fills the map when the singleton is created.
 * GetErrorMessage returns null for any code that was not loaded.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

/// <summary>
/// 错误提示管理器
/// </summary>
public class ErrorMessageTableManager : Singleton<ErrorMessageTableManager>
{
    Dictionary<int, ErrorMessageTable> m_mapErrorMessages = new Dictionary<int,ErrorMessageTable>();

    public ErrorMessageTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// This method is public, so other code can register extra messages after loading. If the code
    /// already exists, the first entry is kept and the new one is ignored.
    /// </summary>
    public void AddErrorMessage(ErrorMessageTable table)
    {
        if (m_mapErrorMessages.ContainsKey(table.MessageCode))
            return;

        m_mapErrorMessages.Add(table.MessageCode, table);
    }

    public ErrorMessageTable GetErrorMessage(int code)
    {
        if (m_mapErrorMessages.ContainsKey(code))
            return m_mapErrorMessages[code];

        return null;
    }

    public void LoadText()
    {
        // Clearing first lets a later call reload from the text without keeping old entries.
        m_mapErrorMessages.Clear();

        List<string> lstTotal = CFile.LoadUnityText("ErrorMessageTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            ErrorMessageTable table = new ErrorMessageTable();
            table.ReadText(lstTotal, ref nIndex);
            AddErrorMessage(table);
        }
    }
}
