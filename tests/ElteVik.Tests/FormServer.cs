using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElteVik.Tests
{
    /// <summary>The form server on 127.0.0.1: answers each GET by its "content" parameter and records
    /// the addresses asked for.</summary>
    public sealed class FormServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();
        public string BaseUrl { get; private set; }

        public FormServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                lock (Requests) Requests.Add(ctx.Request.Url.PathAndQuery);
                string answer;
                Answers.TryGetValue(ctx.Request.QueryString["content"] ?? "", out answer);
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "");
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
