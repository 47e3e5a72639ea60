// Starts the stand-in service: SignEncryptService.exe [port] (default 18091), on 127.0.0.1 only.
using System;
using System.Threading;

namespace SignEncryptService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18091;
            SignEncryptServer server = new SignEncryptServer(port);
            server.Start();
            Console.WriteLine("stand-in sign/encrypt service listening on " + server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
