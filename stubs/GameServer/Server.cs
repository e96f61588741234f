// The game server stand-in. It holds no game rules: it answers from the reply folder DIR.
//   HTTP (127.0.0.1): GET /name?query -> DIR/http/name.json (200, application/json) or 404; also as
//   an HTTP proxy, GET http://host/name?query -> DIR/http/name.json.
//   SmartFox socket (127.0.0.1, one JSON object per line): any login succeeds; an extension request with
//   command C is answered by the messages listed in DIR/C.json ([{"cmd": ..., "params": {...}}, ...]),
//   where a string "$key" takes the value of the request's parameter key (null if the request has none),
//   and a message with "when": {key: value, ...} is sent only if the request's parameters have those values
//   (a list of values: any one of them);
//   an entry {"close": true} drops the client's connection there;
//   a file DIR/push/*.json (same list) is sent once to every logged-in client, then deleted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class Server : IDisposable
    {
        private static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly List<Client> clients = new List<Client>();
        private readonly List<string> received = new List<string>();
        private TcpListener http, sfs;
        private volatile bool stopping;
        private int nextClientId;

        /// <summary>Where the lines go (standard output by default). Set before Start.</summary>
        public TextWriter Log { get; set; } = Console.Out;
        public string Dir { get; private set; }
        public int HttpPort { get; private set; }
        public int SfsPort { get; private set; }

        /// <summary>The lines printed since Start (requests, logins, pushes), oldest first.</summary>
        public string[] Received { get { lock (received) return received.ToArray(); } }

        private class Client
        {
            public int Id;
            public TcpClient Tcp;
            public StreamWriter Writer;
            public volatile bool LoggedIn;
        }

        /// <summary>Starts listening on 127.0.0.1 (port 0 = a free port; see HttpPort and SfsPort).</summary>
        public void Start(string dir, int httpPort = 8080, int sfsPort = 9933)
        {
            if (!Directory.Exists(dir)) throw new DirectoryNotFoundException("GameServer: no reply folder " + dir);
            Dir = Path.GetFullPath(dir);
            http = new TcpListener(IPAddress.Loopback, httpPort);
            http.Start();
            sfs = new TcpListener(IPAddress.Loopback, sfsPort);
            sfs.Start();
            HttpPort = ((IPEndPoint)http.LocalEndpoint).Port;
            SfsPort = ((IPEndPoint)sfs.LocalEndpoint).Port;
            lock (Log) { Log.WriteLine("HTTP 127.0.0.1:" + HttpPort); Log.WriteLine("SFS 127.0.0.1:" + SfsPort); Log.Flush(); }
            Background(() => Accept(http, ServeHttp));
            Background(() => Accept(sfs, ServeSfs));
            Background(PollPush);
        }

        public void Stop()
        {
            if (stopping) return;
            stopping = true;
            try { http?.Stop(); } catch (Exception) { }
            try { sfs?.Stop(); } catch (Exception) { }
            lock (clients)
            {
                foreach (Client c in clients) c.Tcp.Close();
                clients.Clear();
            }
        }

        public void Dispose() { Stop(); }

        private void Print(string line)
        {
            lock (received) received.Add(line);
            lock (Log) { Log.WriteLine(line); Log.Flush(); }
        }

        private static void Background(ThreadStart body) { new Thread(body) { IsBackground = true }.Start(); }

        private void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            while (!stopping)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception) { if (stopping) return; continue; }
                Background(() => serve(c));
            }
        }

        // ---- HTTP ----

        private void ServeHttp(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream stream = c.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    if (string.IsNullOrEmpty(requestLine)) return;
                    for (string h = reader.ReadLine(); !string.IsNullOrEmpty(h); h = reader.ReadLine()) { }

                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    // A request sent here as to a proxy names the whole address: keep its path.
                    if (target.StartsWith("http://") && target.IndexOf('/', 7) > 0) target = target.Substring(target.IndexOf('/', 7));
                    int q = target.IndexOf('?');
                    string name = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q)).TrimStart('/');
                    string file = Path.Combine(Dir, "http", name + ".json");
                    bool found = name.Length > 0 && !name.Contains("..") && File.Exists(file);

                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("not found: " + name + "\n");
                    string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\n" +
                        "Content-Type: " + (found ? "application/json; charset=utf-8" : "text/plain") + "\r\n" +
                        "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    Print("HTTP " + requestLine.Split(' ')[0] + " " + target + " -> " + (found ? "200 http/" + name + ".json" : "404 (no http/" + name + ".json)"));
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
                catch (Exception e) { Print("HTTP error: " + e.Message); }
            }
        }

        // ---- SmartFox socket ----

        private void ServeSfs(TcpClient tcp)
        {
            NetworkStream stream = tcp.GetStream();
            Client c = new Client { Id = Interlocked.Increment(ref nextClientId), Tcp = tcp, Writer = new StreamWriter(stream, new UTF8Encoding(false)) };
            lock (clients) clients.Add(c);
            Print("SFS[" + c.Id + "] connected");
            try
            {
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    JsonObject msg;
                    try { msg = JsonNode.Parse(line) as JsonObject; }
                    catch (JsonException e) { Print("SFS[" + c.Id + "] bad message (" + e.Message + "): " + line); continue; }
                    if (msg != null) Handle(c, msg);
                }
            }
            catch (Exception) { }
            lock (clients) clients.Remove(c);
            tcp.Close();
            if (!stopping) Print("SFS[" + c.Id + "] closed");
        }

        private void Handle(Client c, JsonObject msg)
        {
            string type = Str(msg["t"]);
            if (type == "login")
            {
                Print("SFS[" + c.Id + "] login zone=" + Str(msg["zone"]) + " user=" + Str(msg["user"]));
                c.LoggedIn = true;
                Send(c, new JsonObject { ["t"] = "login", ["ok"] = true });
            }
            else if (type == "logout")
            {
                Print("SFS[" + c.Id + "] logout");
                c.LoggedIn = false;
                Send(c, new JsonObject { ["t"] = "logout" });
            }
            else if (type == "ext")
            {
                string cmd = Str(msg["cmd"]) ?? "";
                JsonObject args = msg["params"] as JsonObject ?? new JsonObject();
                string prefix = "SFS[" + c.Id + "] ext " + cmd + " " + args.ToJsonString(JsonOut) + " -> ";
                string file = Path.Combine(Dir, cmd + ".json");
                if (cmd.Length == 0 || cmd.IndexOfAny(new[] { '/', '\\' }) >= 0 || cmd.Contains("..") || !File.Exists(file))
                {
                    Print(prefix + "no answer (no " + cmd + ".json)");
                    return;
                }
                List<JsonObject> replies;
                try { replies = ReadList(file); }
                catch (Exception e) { Print(prefix + "no answer (" + cmd + ".json: " + e.Message + ")"); return; }
                List<string> sent = new List<string>();
                foreach (JsonObject r in replies)
                {
                    if (r["when"] is JsonObject when && when.Any(kv => !Fits(kv.Value, args[kv.Key]))) continue;
                    if (r["close"] != null)
                    {
                        // The server drops the client, as it does after a change that needs a new login.
                        sent.Add("close");
                        c.Tcp.Client.Shutdown(SocketShutdown.Both);
                        break;
                    }
                    string replyCmd = Str(r["cmd"]) ?? cmd;
                    Send(c, Ext(replyCmd, Substitute(r["params"], args)));
                    sent.Add(replyCmd);
                }
                Print(prefix + (sent.Count == 0 ? "empty reply list" : string.Join(", ", sent)));
            }
            else Print("SFS[" + c.Id + "] unknown message: " + msg.ToJsonString(JsonOut));
        }

        private static bool Fits(JsonNode want, JsonNode have)
        {
            return JsonNode.DeepEquals(want, have) || want is JsonArray any && any.Any(v => JsonNode.DeepEquals(v, have));
        }

        private static string Str(JsonNode n)
        {
            if (n == null) return null;
            return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
        }

        private static JsonObject Ext(string cmd, JsonNode args)
        {
            return new JsonObject { ["t"] = "ext", ["cmd"] = cmd, ["params"] = args ?? new JsonObject() };
        }

        /// <summary>A list of {cmd, params} (a single object is taken as a list of one).</summary>
        private static List<JsonObject> ReadList(string file)
        {
            JsonNode root = JsonNode.Parse(File.ReadAllText(file));
            if (root is JsonObject one) return new List<JsonObject> { one };
            if (root is JsonArray list) return list.Select(n => n as JsonObject ?? throw new FormatException("an entry is not an object")).ToList();
            throw new FormatException("not a list of {cmd, params}");
        }

        /// <summary>A copy of node where every string "$key" is the request's parameter key.</summary>
        private static JsonNode Substitute(JsonNode node, JsonObject args)
        {
            switch (node)
            {
                case null: return null;
                case JsonObject o:
                    JsonObject ro = new JsonObject();
                    foreach (KeyValuePair<string, JsonNode> kv in o) ro[kv.Key] = Substitute(kv.Value, args);
                    return ro;
                case JsonArray a:
                    JsonArray ra = new JsonArray();
                    foreach (JsonNode x in a) ra.Add(Substitute(x, args));
                    return ra;
                default:
                    if (node.GetValueKind() == JsonValueKind.String)
                    {
                        string s = node.GetValue<string>();
                        JsonNode v;
                        if (s.Length > 1 && s[0] == '$') return args.TryGetPropertyValue(s.Substring(1), out v) ? v?.DeepClone() : null;
                    }
                    return node.DeepClone();
            }
        }

        private void Send(Client c, JsonObject msg)
        {
            string line = msg.ToJsonString(JsonOut);
            lock (c)
            {
                try { c.Writer.Write(line + "\n"); c.Writer.Flush(); }
                catch (Exception) { }
            }
        }

        // ---- push folder ----

        private void PollPush()
        {
            string dir = Path.Combine(Dir, "push");
            while (!stopping)
            {
                Thread.Sleep(100);
                if (!Directory.Exists(dir)) continue;
                string[] files = Directory.GetFiles(dir, "*.json");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    List<JsonObject> messages;
                    try { messages = ReadList(file); }
                    catch (Exception e)
                    {
                        // May be half written; give up on it after two seconds.
                        if (File.Exists(file) && DateTime.UtcNow - File.GetLastWriteTimeUtc(file) > TimeSpan.FromSeconds(2))
                        {
                            Print("PUSH " + name + " dropped: " + e.Message);
                            File.Delete(file);
                        }
                        continue;
                    }
                    List<Client> targets;
                    lock (clients) targets = clients.Where(x => x.LoggedIn).ToList();
                    if (targets.Count == 0) continue;  // kept until a client is logged in
                    foreach (Client c in targets)
                        foreach (JsonObject m in messages) Send(c, Ext(Str(m["cmd"]), m["params"]?.DeepClone()));
                    File.Delete(file);
                    Print("PUSH " + name + " -> " + string.Join(", ", messages.Select(m => Str(m["cmd"]))) +
                          " to SFS[" + string.Join(",", targets.Select(x => x.Id)) + "]");
                }
            }
        }
    }
}
