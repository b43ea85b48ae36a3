// Starts the app as Android would (see AndroidHost) and prints each view model it shows. It exits once the app
// is idle, or with --wait runs until Ctrl-C. SOLVONIX_API_URL points the app at the shop API (stubs/Server).
using System;
using System.Linq;
using System.Threading;

namespace Solvonix.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new AndroidHost(Console.WriteLine);
            host.Start();
            if (!args.Contains("--wait"))
            {
                host.RunUntilIdle();
                return 0;
            }

            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Cancel(); };
            host.RunUntilIdle(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan, stop.Token);
            return 0;
        }
    }
}
