// Stand-in device (see DeviceStandIn.cs), run by hand until Ctrl+C:
// SellelorDevice.exe <port> <model> [userid:password ...] [image:file ...]
using System;
using System.Threading;

namespace SellelorDevice
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (DeviceStandIn device = new DeviceStandIn(args.Length > 1 ? args[1] : "Model", args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                for (int i = 2; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(new[] { ':' }, 2);
                    if (pair[0] == "image") device.StoreImage(pair[1]);
                    else device.AddUser(pair[0], pair[1], pair[0], pair[0] + "@localhost", "USER");
                }
                Console.WriteLine("Device stand-in at " + device.Address + " (Ctrl+C ends it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
