/*
 * Plain holder of one server entry: index, name, IP, port, state and recommend flag.
 */
using UnityEngine;

public class ServerInfo
{
	public int m_iIndex;
	public string m_strName;
	public string m_strIp;
	public int m_iState;
	public int m_iIsRecommend;
	public int m_iPort;
}
