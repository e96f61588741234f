/*
 * Keeps the latest 50 chat messages in arrival order and hands them out filtered by message type.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

public class ChatManager : Singleton<ChatManager>
{
	private List<ChatDat> m_lstChatDat = new List<ChatDat>();
	public ChatManager()
	{
	}
	
	public void AddChat(ChatDat chat)
	{
		// When the list is full, the oldest message is dropped before the new one is added.
		if(m_lstChatDat.Count == 50)
		{
			m_lstChatDat.RemoveAt(0);
		}
		m_lstChatDat.Add(chat);
	}
	public ChatDat GetLastChat()
	{
		// Null when no message has arrived.
		if(m_lstChatDat.Count < (1))
		{
			return null;
		}
		return m_lstChatDat[m_lstChatDat.Count - 1];
		
	}
	public List<ChatDat> GetChatDats(bool[] lstTagState)
	{
		List<ChatDat> lstGetChatDat = new List<ChatDat>();
		for(int i = 0; i < m_lstChatDat.Count ; i ++)
		{
			if(lstTagState[m_lstChatDat[i].Type])
			{
				lstGetChatDat.Add(m_lstChatDat[i]);	
			}
		}		
		return lstGetChatDat;
	}
	
	public void ClearAllChatDats()
	{
		m_lstChatDat.Clear();
	}

}
