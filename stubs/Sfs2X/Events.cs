// Stand-in for the SmartFox 2X client API: events handed to listeners by SmartFox.ProcessEvents,
// and the logged-in user.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary<string, object> args = null)
        {
            Type = type;
            Params = args ?? new Dictionary<string, object>();
        }
        public string Type { get; }
        public IDictionary<string, object> Params { get; }
        public override string ToString() { return "SFSEvent " + Type; }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";                 // "success": bool
        public const string CONNECTION_LOST = "connectionLost";        // "reason": string ("manual" after Disconnect())
        public const string LOGIN = "login";                           // "user": SFSUser, "zone": string
        public const string LOGIN_ERROR = "loginError";                // "errorMessage": string
        public const string LOGOUT = "logout";
        public const string EXTENSION_RESPONSE = "extensionResponse";  // "cmd": string, "params": SFSObject

        public SFSEvent(string type, IDictionary<string, object> args = null) : base(type, args) { }
    }
}

namespace Sfs2X.Entities
{
    public class SFSUser
    {
        public SFSUser(string name) { Name = name; }
        public string Name { get; }
    }
}
