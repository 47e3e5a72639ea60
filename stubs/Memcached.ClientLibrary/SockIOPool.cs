// Stands in for Memcached.ClientLibrary.SockIOPool: the shared list of memcached servers and the
// socket settings. Here each call opens its own socket to the server the key hashes to (with
// failover, the next server when that one does not answer); the connection counts are kept as
// settings only.
using System;
using System.Net.Sockets;

namespace Memcached.ClientLibrary
{
    public class SockIOPool
    {
        private static readonly SockIOPool instance = new SockIOPool();

        private string[] servers = new string[0];

        public static SockIOPool GetInstance()
        {
            return instance;
        }

        public void SetServers(string[] servers)
        {
            this.servers = servers ?? new string[0];
        }

        public int InitConnections { get; set; }
        public int MinConnections { get; set; }
        public int MaxConnections { get; set; }
        public int SocketConnectTimeout { get; set; } = 1000;
        public int SocketTimeout { get; set; } = 3000;
        public long MaintenanceSleep { get; set; }
        public bool Failover { get; set; }
        public bool Nagle { get; set; }
        public void Initialize()
        {
        }

        /// <summary>A connected socket to the server for the key ("host:port"), or null.</summary>
        internal TcpClient GetConnection(string key)
        {
            if (servers.Length == 0)
                return null;
            int start = (key.GetHashCode() & 0x7fffffff) % servers.Length;
            int tries = Failover ? servers.Length : 1;
            for (int i = 0; i < tries; i++)
            {
                string server = servers[(start + i) % servers.Length];
                int colon = server.LastIndexOf(':');
                string host = colon < 0 ? server : server.Substring(0, colon);
                int port = colon < 0 ? 11211 : int.Parse(server.Substring(colon + 1));
                TcpClient client = new TcpClient();
                try
                {
                    if (!client.ConnectAsync(host, port).Wait(SocketConnectTimeout))
                        throw new SocketException();
                    client.NoDelay = !Nagle;
                    client.ReceiveTimeout = SocketTimeout;
                    client.SendTimeout = SocketTimeout;
                    return client;
                }
                catch (Exception)
                {
                    client.Close();
                }
            }
            return null;
        }
    }
}
