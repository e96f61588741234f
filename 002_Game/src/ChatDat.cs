/*
 * Holds one chat message with its sender's name, id, VIP level and country fields as plain get/set
 * properties that store values without checks.
 */
using UnityEngine;

public class ChatDat {

	private string m_strText;
	private string m_strRoleName;
	private int m_iType;
	private long m_lRoleID;
	private bool m_bIsCallBack;
	//VIP
	private int m_iVIPLv;
	//国家
	private int m_iCountryAdmin;
	private int m_iCountryID;
	public ChatDat()
	{
	}
	
	public string Text
	{
		get
		{
			return m_strText;
		}
		set
		{
			m_strText = value;
		}
	}
	
	public string RoleName
	{
		get
		{
			return m_strRoleName;
		}
		set
		{
			m_strRoleName = value;
		}
	}
	/// <summary>
	/// ChatManager.GetChatDats uses this as an index into its filter array, so it must be
	/// non-negative and below that array's length.
	/// </summary>
	public int Type
	{
		get
		{
			return m_iType;
		}
		set
		{
			m_iType = value;
		}
	}
	public long RoleID
	{
		get
		{
			return m_lRoleID;
		}
		set
		{
			m_lRoleID = value;
		}
	}
	public bool BIsCallBack
	{
		get
		{
			return m_bIsCallBack;
		}
		set
		{
			m_bIsCallBack = value;
		}
	}
	public int IVIPLv
	{
		get
		{
			return m_iVIPLv;
		}
		set
		{
			m_iVIPLv = value;
		}
	}
	public int ICountryAdmin
	{
		get
		{
			return m_iCountryAdmin;
		}
		set
		{
			m_iCountryAdmin = value;
		}
	}
	public int ICountryID
	{
		get
		{
			return m_iCountryID;
		}
		set
		{
			m_iCountryID = value;
		}
	}
}
