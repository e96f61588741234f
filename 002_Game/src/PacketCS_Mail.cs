/*
 * Builds the mail requests for fetching, sending, reading and deleting mail, and for adding a role
 * as a buddy. Each constructor fixes the PACKET_REQ command as text. GetRequire copies the public
 * fields into a new SFSObject.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求

/// <summary>
/// This class has no access modifier, so it is internal. It sends the role to add as a 64-bit
/// roleID.
/// </summary>
class MailAddBuddy : Game.Network.PacketBase
{
    public long m_lRoleID;

    public MailAddBuddy()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MAIL_ADD_BUDDY;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutLong("roleID", m_lRoleID);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class MailReq : Game.Network.PacketBase
{
    public MailReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MAIL_GET;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        // The fetch request takes no parameters.
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}


public class MailSendReq : Game.Network.PacketBase
{
    public string m_strToRoleName;
    public string m_strTitle;
    public string m_strContent;

    public MailSendReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MAIL_SEND;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        // All three strings go out as UTF strings. The recipient is identified by role name, not
        // by role ID.
        sfso.PutUtfString("title", m_strTitle);
        sfso.PutUtfString("message", m_strContent);
        sfso.PutUtfString("roleName", m_strToRoleName);

        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class MailDeleteReq : Game.Network.PacketBase
{
    public long m_nMailID;

    public MailDeleteReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MAIL_DELETE;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        // Uses the same single id key as MailReadReq; only the command tells a delete from a read.
        sfso.PutLong("id", m_nMailID);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class MailReadReq : Game.Network.PacketBase
{
    public long m_nMailID;

    public MailReadReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MAIL_READ;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutLong("id", m_nMailID);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

#endregion
