// Stand-in for the SmartFox 2X client API: the SmartFox client. It speaks to the game server stand-in
// (stubs/GameServer) over TCP, one JSON object per line (UTF-8). A background thread connects and
// reads; every event is queued and delivered, in order, only by ProcessEvents on the caller's thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly ConcurrentQueue<BaseEvent> queue = new ConcurrentQueue<BaseEvent>();
        private readonly object sendLock = new object();
        private TcpClient client;      // the current connection (null when none)
        private StreamWriter writer;
        private volatile bool connected;
        private string lastZone = "", lastUser = "";

        public SmartFox() { }

        public bool IsConnected { get { return connected; } }

        /// <summary>Connects on a background thread; the result comes as a CONNECTION event ("success").</summary>
        public void Connect(string host, int port)
        {
            TcpClient c = new TcpClient();
            lock (sendLock)
            {
                if (client != null) Close();
                client = c;
            }
            Thread t = new Thread(() => Run(c, host, port)) { IsBackground = true, Name = "SmartFox " + host + ":" + port };
            t.Start();
        }

        /// <summary>Closes the connection; a CONNECTION_LOST event with reason "manual" follows.</summary>
        public void Disconnect()
        {
            lock (sendLock)
            {
                if (client == null) return;
                Close();
            }
            Enqueue(SFSEvent.CONNECTION_LOST, "reason", "manual");
        }

        public void Send(IRequest request)
        {
            if (request is LoginRequest login) { lastZone = login.ZoneName ?? ""; lastUser = login.UserName ?? ""; }
            lock (sendLock)
            {
                if (writer == null) { Console.Error.WriteLine("SmartFox: not connected, request dropped: " + request.ToJson()); return; }
                try { writer.Write(request.ToJson() + "\n"); writer.Flush(); }
                catch (Exception e) { Console.Error.WriteLine("SmartFox: send failed: " + e.Message); }
            }
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(eventType, out list)) listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (listeners.TryGetValue(eventType, out list)) list.Remove(listener);
        }

        public void RemoveAllEventListeners() { listeners.Clear(); }

        /// <summary>Delivers the events queued so far, in order, on the calling thread.</summary>
        public void ProcessEvents()
        {
            for (int n = queue.Count; n > 0; n--)
            {
                BaseEvent evt;
                if (!queue.TryDequeue(out evt)) break;
                List<EventListenerDelegate> list;
                if (!listeners.TryGetValue(evt.Type, out list)) continue;
                foreach (EventListenerDelegate listener in list.ToArray()) listener(evt);
            }
        }

        // Called under sendLock.
        private void Close()
        {
            connected = false;
            try { client.Close(); } catch (Exception) { }
            client = null;
            writer = null;
        }

        private void Enqueue(string type, params object[] keyValues)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keyValues.Length; i += 2) args[(string)keyValues[i]] = keyValues[i + 1];
            queue.Enqueue(new SFSEvent(type, args));
        }

        private bool IsCurrent(TcpClient c) { lock (sendLock) return client == c; }

        private void Run(TcpClient c, string host, int port)
        {
            StreamReader reader;
            try
            {
                c.NoDelay = true;
                c.Connect(host, port);
                NetworkStream stream = c.GetStream();
                reader = new StreamReader(stream, new UTF8Encoding(false));
                lock (sendLock)
                {
                    if (client != c) return;
                    writer = new StreamWriter(stream, new UTF8Encoding(false));
                    connected = true;
                }
            }
            catch (Exception e)
            {
                if (IsCurrent(c))
                {
                    lock (sendLock) { client = null; }
                    Enqueue(SFSEvent.CONNECTION, "success", false, "errorMessage", e.Message);
                }
                return;
            }
            Enqueue(SFSEvent.CONNECTION, "success", true);

            string reason = "closed by the server";
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    SFSObject msg;
                    try { msg = SFSObject.NewFromJsonData(line); }
                    catch (JsonException e) { Console.Error.WriteLine("SmartFox: bad message from server: " + e.Message + ": " + line); continue; }
                    if (!IsCurrent(c)) return;
                    Dispatch(msg);
                }
            }
            catch (Exception e) { reason = e.Message; }

            lock (sendLock)
            {
                if (client != c) return;  // closed by Disconnect() or replaced by a new Connect()
                Close();
            }
            Enqueue(SFSEvent.CONNECTION_LOST, "reason", reason);
        }

        private void Dispatch(SFSObject msg)
        {
            switch (msg.GetUtfString("t"))
            {
                case "login":
                    // The LOGIN user is named after the last LoginRequest sent, and no "data"
                    // object is passed. In SmartFox 2X the user comes from the server's reply,
                    // which may give it another name, and the event also carries "data".
                    // LOGIN_ERROR here has no "errorCode" parameter, though SmartFox 2X sends one.
                    if (msg.GetBool("ok")) Enqueue(SFSEvent.LOGIN, "user", new SFSUser(lastUser), "zone", lastZone);
                    else Enqueue(SFSEvent.LOGIN_ERROR, "errorMessage", msg.GetUtfString("error") ?? "login refused");
                    break;
                case "logout":
                    Enqueue(SFSEvent.LOGOUT);
                    break;
                case "ext":
                    Enqueue(SFSEvent.EXTENSION_RESPONSE, "cmd", msg.GetUtfString("cmd"), "params", (msg.GetSFSObject("params") as SFSObject) ?? new SFSObject());
                    break;
                default:
                    Console.Error.WriteLine("SmartFox: unknown message from server: " + msg.ToJson());
                    break;
            }
        }
    }
}
