// The game server stand-in (command line). It holds no game rules: what it answers is the content of
// the reply folder given to it.
//   dotnet run --project stubs/GameServer -- DIR [--http PORT] [--sfs PORT]   (defaults 8080, 9933; 0 = any free port)
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dir = null;
            int http = 8080, sfs = 9933;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--http" && i + 1 < args.Length) http = int.Parse(args[++i]);
                else if (args[i] == "--sfs" && i + 1 < args.Length) sfs = int.Parse(args[++i]);
                else if (dir == null && !args[i].StartsWith("--")) dir = args[i];
                else { dir = null; break; }
            }
            if (dir == null)
            {
                Console.Error.WriteLine("usage: GameServer DIR [--http PORT] [--sfs PORT]");
                return 2;
            }

            Server server = new Server();
            server.Start(dir, http, sfs);
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
