/*
 * Builds login packets that carry a player's account credentials to the game server through
 * SmartFoxServer extension requests. Each constructor fixes a numeric command string. The caller
 * fills the public fields, and GetRequire then copies those fields plus the global IMEI into a
 * fresh SFSObject, so the fields must be set before GetRequire is called. The variants differ only
 * in command number, which keys they write and whether the id is text or a number.
 */
using System;
using Sfs2X.Entities.Data;

class ReqLogin91Ex : Game.Network.PacketBase
{
    public string m_strID;
    public string m_strSessionID;

    public ReqLogin91Ex()
        : base()
    {
        // Concatenating the int with an empty string yields the text "201", because
        // ExtensionRequest names its command by string; each class in this file uses a different
        // number.
        m_strPacketCmd = "" + 201;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutUtfString("id", m_strID);
        obj.PutUtfString("sessionID", m_strSessionID);
        // phoneID is read from global state when GetRequire runs, not stored on the packet, so
        // each variant sends whatever IMEI is current at that moment.
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

class ReqLoginMiroRelEx : Game.Network.PacketBase
{
    // 用户ID
    public Int64 m_lID;
    public string m_strSessionID;

    public ReqLoginMiroRelEx()
        : base()
    {
        m_strPacketCmd = "" + 200;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        // Here the id is written with PutLong, the only variant in this file that sends it as a
        // 64-bit integer instead of a UTF string.
        obj.PutLong("id", m_lID);
        obj.PutUtfString("sessionID", m_strSessionID);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

class ReqLoginDownJoyEx : Game.Network.PacketBase
{
    public string m_strID;
    public string m_strSessionID;

    public ReqLoginDownJoyEx()
        : base()
    {
        m_strPacketCmd = "" + 203;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutUtfString("id", m_strID);
        obj.PutUtfString("sessionID", m_strSessionID);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

class ReqLoginLenovo : Game.Network.PacketBase
{
    // 用户sessionID
    public string m_strSessionID;

    public ReqLoginLenovo()
        : base()
    {
        m_strPacketCmd = "" + 205;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        // No id key is written for this request; the payload holds just sessionID and phoneID, the
        // same shape as command 202.
        obj.PutUtfString("sessionID", m_strSessionID);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

class ReqLoginUCEx : Game.Network.PacketBase
{
    // 用户ID和乱数
    public string m_strSessionID;

    public ReqLoginUCEx()
        : base()
    {
        m_strPacketCmd = "" + 202;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutUtfString("sessionID", m_strSessionID);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

public class ReqLoginWDJEx : Game.Network.PacketBase
{
    // 用户ID
    public string m_iID;
    // 用户给出的Session信息
    public string m_strSession;

    public ReqLoginWDJEx()
        : base()
    {
        m_strPacketCmd = "" + 204;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutUtfString("id", m_iID);
        // The field is named m_strSession here, yet it still goes out under the shared sessionID
        // key.
        obj.PutUtfString("sessionID", m_strSession);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}

class ReqLoginYaYaWanEx : Game.Network.PacketBase
{
    // 牙牙玩的uid
    public string m_iUID;
    // token
    public string m_strToken;

    public ReqLoginYaYaWanEx()
        : base()
    {
        m_strPacketCmd = "" + 206;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutUtfString("id", m_iUID);
        // The token fills the sessionID key, keeping the same key layout as the other login
        // requests.
        obj.PutUtfString("sessionID", m_strToken);
        obj.PutUtfString("phoneID", GameGlobal.IMEI);
        // Only this variant adds mediaFlag, copied from the global publish channel when GetRequire
        // runs.
        obj.PutUtfString("mediaFlag", GameGlobal.PublishChannel);

        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}
