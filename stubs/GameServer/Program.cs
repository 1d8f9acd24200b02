// Game server stand-in: command line entry.
//   dotnet run --project stubs/GameServer -- [port] [--assets DIR] [--app-version N]
// Listens on 127.0.0.1 (default port 9550) until Ctrl+C or standard input closes.
using System;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        public static int Main(string[] args)
        {
            ServerOptions options = new ServerOptions { Log = Console.WriteLine };
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--assets" && i + 1 < args.Length) options.AssetsDir = args[++i];
                else if (a == "--app-version" && i + 1 < args.Length && ushort.TryParse(args[i + 1], out ushort version)) { options.AppVersion = version; i++; }
                else if (int.TryParse(a, out int port) && port >= 0 && port <= 65535) options.Port = port;
                else
                {
                    Console.Error.WriteLine("usage: GameServer [port] [--assets DIR] [--app-version N]");
                    return 2;
                }
            }

            Server server = new Server(options);
            server.Start();
            Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port + " (assets " + server.AssetsDir + ", app version " + options.AppVersion + ")");

            ManualResetEventSlim stop = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            Thread stdin = new Thread(() =>
            {
                try
                {
                    while (Console.In.ReadLine() != null) { }
                }
                catch (Exception) { }
                stop.Set();
            }) { IsBackground = true };
            stdin.Start();

            stop.Wait();
            server.Stop();
            Console.WriteLine("GameServer stopped");
            return 0;
        }
    }
}
