/*
 * Loads the chat filter text as a list, with one entry per token.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class ChatFilterTableManager : Singleton<ChatFilterTableManager> 
{

	private List<string> m_lstChatTxts;   

	public ChatFilterTableManager()
	{
		LoadText ();
	}

	public List<string> LstChatTxts
	{
		get { return m_lstChatTxts; }
	}


	public void LoadText()
	{
		// Each load makes a new list, so a list fetched earlier from LstChatTxts keeps its old
		// contents.
		m_lstChatTxts = new List<string> ();

		List<string> result = CFile.LoadUnityText ("ChatFilterTable");
		int i = 0;
		while (i < result.Count) 
		{
			m_lstChatTxts.Add(result[i++]);
		}
	}
}
