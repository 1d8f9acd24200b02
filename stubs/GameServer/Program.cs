// Game server stand-in: command line entry.
//   dotnet run --project stubs/GameServer -- [port] [--assets DIR] [--app-version N] [--unconfirmed]
// Listens on 127.0.0.1 (default port 9550) until Ctrl+C or standard input closes. --unconfirmed:
// new members confirm their e-mail before they can log in. Standard-input lines act on a member:
// confirm <id> (the member opened the confirmation mail), logout <id> <type> (a server logout:
// 1 cheat block, 2 dormant, 3 other device), block <id> <days>.
using System;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        public static int Main(string[] args)
        {
            ServerOptions options = new ServerOptions { Log = Console.WriteLine };
            bool unconfirmed = false;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--assets" && i + 1 < args.Length) options.AssetsDir = args[++i];
                else if (a == "--app-version" && i + 1 < args.Length && ushort.TryParse(args[i + 1], out ushort version)) { options.AppVersion = version; i++; }
                else if (a == "--unconfirmed") unconfirmed = true;
                else if (int.TryParse(a, out int port) && port >= 0 && port <= 65535) options.Port = port;
                else
                {
                    Console.Error.WriteLine("usage: GameServer [port] [--assets DIR] [--app-version N] [--unconfirmed]");
                    return 2;
                }
            }

            Server server = new Server(options);
            server.State.NewMembersEmailConfirmed = !unconfirmed;
            server.Start();
            Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port + " (assets " + server.AssetsDir + ", app version " + options.AppVersion + ")");

            ManualResetEventSlim stop = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            Thread stdin = new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = Console.In.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0) Console.WriteLine(Command(server, line));
                    }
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

        /// <summary>A console line acting on a member; returns what it did, or why not.</summary>
        static string Command(Server server, string line)
        {
            string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string usage = "commands: confirm <id>, logout <id> <type>, block <id> <days>";
            if (p.Length < 2 || (p[0] != "confirm" && p.Length < 3)) return usage;
            Member member = server.State.FindMember(p[1]);
            if (member == null) return "no member " + p[1];
            int n = 0;
            if (p[0] != "confirm" && !int.TryParse(p[2], out n)) return usage;
            switch (p[0])
            {
                case "confirm":
                    lock (server.State.Sync) member.EmailConfirmed = true;
                    return member.Id + " confirmed the e-mail";
                case "logout":
                    if (!server.IsOnline(member.Guid)) return member.Id + " is not logged in";
                    server.ServerLogout(member.Guid, n);
                    return member.Id + " logged out by the server (type " + n + ")";
                case "block":
                    DateTime until = server.State.Clock().AddDays(n);
                    server.State.Block(member.Guid, 1, until);
                    return member.Id + " blocked until " + until;
                default:
                    return usage;
            }
        }
    }
}
