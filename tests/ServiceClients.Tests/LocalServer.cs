using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ServiceClients.Tests
{
    /// <summary>
    /// HTTP server on 127.0.0.1 for a fixed number of requests: records each request and answers
    /// with the text the responder gives for its path.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        public sealed class Received
        {
            public string Method, Path, Query, Body, ContentType;
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly Task _loop;

        public readonly List<Received> Requests = new List<Received>();

        public LocalServer(string reply, int status = 200) : this(path => reply, 1, 0, status)
        {
        }

        public LocalServer(Func<string, string> responder, int count, int port = 0, int status = 200)
        {
            Port = port == 0 ? FreePort() : port;
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            _loop = Task.Run(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    var ctx = _listener.GetContext();
                    var r = new Received
                    {
                        Method = ctx.Request.HttpMethod,
                        Path = ctx.Request.Url.AbsolutePath,
                        Query = ctx.Request.Url.Query,
                        ContentType = ctx.Request.ContentType
                    };
                    foreach (string key in ctx.Request.Headers.AllKeys) r.Headers[key] = ctx.Request.Headers[key];
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) r.Body = reader.ReadToEnd();
                    lock (Requests) Requests.Add(r);
                    var bytes = Encoding.UTF8.GetBytes(responder(r.Path));
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            });
        }

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port;

        // The first request's fields, for the one-request tests.
        public string Method => Requests[0].Method;
        public string Path => Requests[0].Path;
        public string Query => Requests[0].Query;
        public string Body => Requests[0].Body;
        public string ContentType => Requests[0].ContentType;
        public Dictionary<string, string> Headers => Requests[0].Headers;

        public void Dispose()
        {
            if (!_listener.IsListening) return;
            try { _loop.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
            _listener.Close();
        }

        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
