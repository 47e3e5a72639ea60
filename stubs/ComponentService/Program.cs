// Starts the stand-in component service: ComponentService.exe <port> <package folder> [app secret], on 127.0.0.1 only.
using System;
using System.Threading;

namespace ComponentService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ComponentServer server = new ComponentServer(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : ComponentServer.DefaultAppSecret);
            server.Start();
            Console.WriteLine("stand-in component service listening on " + server.Prefix + ", packages from " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
