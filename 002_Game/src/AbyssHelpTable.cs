/*
 * Holds one help-table row for a map: a map ID, content text, a button image name and a GUI index,
 * read in that order by ReadText.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbyssHelpTable:BaseTable
{
	private int m_iMapID;
	private string m_strContent;
	private string m_strBtnImg;
	private int m_iGUIIndex;
	
	public AbyssHelpTable()
	{}
	
	public int IMapID
	{
		get{ return m_iMapID;}
		set{ m_iMapID = value;}
	}
	
	public string StrContent
	{
		get{ return m_strContent;}
		set{ m_strContent = value;}
	}
	
	public string StrBtnImg
	{
		get{ return m_strBtnImg;}
		set{ m_strBtnImg = value;}
	}
	
	public int IGUIIndex
	{
		get{ return m_iGUIIndex;}
		set{ m_iGUIIndex = value;}
	}
	
	/// <summary>
	/// Consumes exactly four entries from index onward and leaves index just past them, so the next
	/// row can be read; int.Parse throws on a non-numeric ID or index.
	/// </summary>
	public override void ReadText (List<string> lstInfo, ref int index)
	{
		m_iMapID = int.Parse(lstInfo[index++]);
		m_strContent = lstInfo[index++];
		m_strBtnImg = lstInfo[index++];
		m_iGUIIndex = int.Parse (lstInfo[index++]);
	}

}
