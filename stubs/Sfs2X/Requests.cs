// Stand-in for the SmartFox 2X client API: the requests the game sends (login, logout, extension).
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    /// <summary>
    /// SmartFox 2X sends its requests in its own binary protocol; here a request is only the JSON
    /// object that SmartFox.Send writes as one line of text.
    /// </summary>
    public interface IRequest
    {
        /// <summary>The wire form: one JSON object.</summary>
        string ToJson();
    }

    public abstract class BaseRequest : IRequest
    {
        public abstract string ToJson();
    }

    public class LoginRequest : BaseRequest
    {
        public LoginRequest(string userName, string password = "", string zoneName = "")
        {
            UserName = userName; Password = password; ZoneName = zoneName;
        }
        public string UserName { get; }
        public string Password { get; }
        public string ZoneName { get; }

        public override string ToJson()
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("t", "login");
            o.PutUtfString("zone", ZoneName ?? "");
            o.PutUtfString("user", UserName ?? "");
            o.PutUtfString("password", Password ?? "");
            return o.ToJson();
        }
    }

    public class LogoutRequest : BaseRequest
    {
        public override string ToJson() { return "{\"t\":\"logout\"}"; }
    }

    public class ExtensionRequest : BaseRequest
    {
        public ExtensionRequest(string extCmd, ISFSObject parameters = null)
        {
            ExtCmd = extCmd; Parameters = parameters ?? new SFSObject();
        }
        public string ExtCmd { get; }
        public ISFSObject Parameters { get; }

        public override string ToJson()
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("t", "ext");
            o.PutUtfString("cmd", ExtCmd);
            o.PutSFSObject("params", Parameters);
            return o.ToJson();
        }
    }
}
