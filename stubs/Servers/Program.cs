// The stand-in servers as one small console program of their own: each service named on the
// command line starts on the port that follows its name, e.g. `dotnet run --project stubs/Servers
// -- sdk 8081`, and all run until the process is stopped. A new service is one file here and one
// line in the table below.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Servers
{
    public static class Program
    {
        static readonly Dictionary<string, Func<int, IDisposable>> Services = new Dictionary<string, Func<int, IDisposable>>
        {
            { "sdk", port => new SdkService(port) },
            { "update", port => new UpdateService(port) },
        };

        static int Main(string[] args)
        {
            if (args.Length == 0 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: Servers <service> <port> [<service> <port> ...]; services: " + string.Join(", ", Services.Keys));
                return 1;
            }
            for (int i = 0; i < args.Length; i += 2)
            {
                Func<int, IDisposable> start;
                int port;
                if (!Services.TryGetValue(args[i], out start) || !int.TryParse(args[i + 1], out port))
                {
                    Console.Error.WriteLine("unknown service or port: " + args[i] + " " + args[i + 1]);
                    return 1;
                }
                start(port);
                Console.WriteLine(args[i] + " listening on port " + port);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
