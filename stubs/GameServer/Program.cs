// Stand-in for the game's own HTTP server: starts GameServer from the command line.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServerStub
{
    public static class Program
    {
        // Usage: GameServer [PORT] [CODE=c10 | CODE=m5000 ...]; runs until killed.
        public static int Main(string[] args)
        {
            int port = 3000;
            int first = 0;
            if (args.Length > 0 && int.TryParse(args[0], out int parsed))
            {
                port = parsed;
                first = 1;
            }
            string[] coupons = new string[args.Length - first];
            Array.Copy(args, first, coupons, 0, coupons.Length);

            GameServer server;
            try
            {
                server = new GameServer(port, coupons);
                server.Start();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: " + e.Message);
                return 2;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using PosixSignalRegistration term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            Console.WriteLine("GameServer listening on " + server.Address + " with " + coupons.Length + " coupon(s)");
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
