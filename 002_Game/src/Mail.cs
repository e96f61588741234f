/*
 * Holds one mail message's title, content, sender name, sender role ID, type, read state, mail ID
 * and time text. Each value is exposed through a plain getter and setter pair with no validation.
 */
using UnityEngine;

public class Mail  
{
    private string m_strTitle;
    private string m_strContent;
    private string m_strFromName;
    private long m_lSendRoleID;
    private int m_iMailType;
    /// <summary>
    /// Starts at 0, which SetMailState documents as unread, so a new Mail counts as unread until
    /// its state is set to 1.
    /// </summary>
    private int m_iState;
    private long m_nMailId;
    /// <summary>
    /// The time is kept as the string it was given, and nothing here parses or formats it.
    /// </summary>
    private string m_strTime;

    /// <summary>
    /// Every field starts at its default of null or 0 until the setters run.
    /// </summary>
    public Mail()
    {

    }

    public long SendRoleID
    {
        get { return m_lSendRoleID; }
        set { m_lSendRoleID = value;}
    }

    public string GetMailTime() {
        return m_strTime;
    }

    public void SetMailTime( string time ) 
    {
        m_strTime = time;
    }

    public long GetMailID()
    {
        return m_nMailId;
    }

    public void SetMailID( long mailid )
    {
        m_nMailId = mailid;
    }

    public string GetMailTitle()
    {
        return m_strTitle;
    }

    public void SetMailTitle( string title )
    {
        m_strTitle = title;
    }

    public string GetContent()
    {
        return m_strContent;
    }

    public void SetContent( string content ) 
    {
        m_strContent = content;
    }

    public int GetMailState()
    {
        return m_iState;
    }

    /// <summary>
    /// 1: 已读
    /// 0: 未读
    /// </summary>
    public void SetMailState( int state )
    {
        m_iState = state;
    }

    public void SetMailFromName( string fname ) {
        m_strFromName = fname;
    }

    public string GetMailFromName()
    {
        return m_strFromName;
    }

    public void SetMailType( int type ) {
        m_iMailType = type;
    }

    public int GetMailType() {
        return m_iMailType;
    }
}
