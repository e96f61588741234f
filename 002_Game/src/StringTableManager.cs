/*
 * Loads a string table of alternating ID and text tokens into a dictionary when the singleton is
 * built, and returns an empty string for unknown IDs.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class StringTableManager : Singleton<StringTableManager>
{
	private Dictionary<int, string> m_mapString = new Dictionary<int, string>(); 
	/// <summary>
	///构造函数 
	/// </summary>
	public StringTableManager()
	{
		LoadText();
	}
	
	/// <summary>
	/// 获取字符串
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public string GetString(int id)
	{
		if (m_mapString.ContainsKey(id))
		{
			return m_mapString[id];	
		}
		return string.Empty;
	}
	
	
	/// <summary>
	/// 读取表格
	/// </summary>
	public void LoadText()
	{
		m_mapString.Clear();
		List<string> lstInfo = CFile.LoadUnityText(TABLE_DEFINE.STRING_TABLE_PATH);
		int index = 0;
		while (index < lstInfo.Count)
		{
			int id = int.Parse(lstInfo[index++]);
			string text = lstInfo[index++];
			// Dictionary.Add throws on a repeated ID, so each ID must appear only once in the
			// file.
			m_mapString.Add(id, text);
		}
	}
}
