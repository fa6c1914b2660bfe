// Runs the stand-in accounting device until Ctrl+C: FenvevoAccountDevice.exe [port] [user] [password].
using System;
using System.Threading;

namespace FenvevoAccountDevice
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9091;
            using (AccountDeviceStandIn device = new AccountDeviceStandIn(port))
            {
                device.AddUser(args.Length > 1 ? args[1] : "Admin", args.Length > 2 ? args[2] : "Admin");
                Console.WriteLine("Stand-in accounting device on " + device.Address + " (Ctrl+C ends it)");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
