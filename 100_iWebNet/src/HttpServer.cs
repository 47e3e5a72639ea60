using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using log4net;
using Newtonsoft.Json;

namespace iWebNet
{
    /// <summary>
    /// 本地HTTP服务（仅监听 127.0.0.1，端口取配置 appSettings "HttpPort"，缺省 8089）
    /// GET /LongPolling?lastId=N[&amp;timeout=秒]：长轮询等待比 N 新的CA锁状态消息（LongPollingHub），
    /// 有消息返回 200 + CAStatusMessage 的JSON，超时（缺省30秒）无消息返回 204。
    /// </summary>
    public class HttpServer
    {
        private static readonly ILog Logger = LogManager.GetLogger("HttpServer");
        private HttpListener listener;

        public int Port { get; set; }

        public HttpServer()
        {
            int port;
            Port = int.TryParse(ConfigurationManager.AppSettings["HttpPort"], out port) ? port : 8089;
        }

        public void Init()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            listener.Start();
            listener.BeginGetContext(OnContext, null);
            Logger.InfoFormat("HttpServer listening on http://127.0.0.1:{0}/", Port);
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
            }
            catch (Exception ex)
            {
                Logger.Error("HttpServer stopped", ex);
                return;
            }
            listener.BeginGetContext(OnContext, null);
            Handle(context);
        }

        private async void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                response.AddHeader("Access-Control-Allow-Origin", "*");
                if (!context.Request.Url.AbsolutePath.Equals("/LongPolling", StringComparison.OrdinalIgnoreCase))
                {
                    response.StatusCode = 404;
                    return;
                }
                int lastId, timeout;
                int.TryParse(context.Request.QueryString["lastId"], out lastId);
                if (!int.TryParse(context.Request.QueryString["timeout"], out timeout) || timeout <= 0)
                {
                    timeout = 30;
                }
                CAStatusMessage message = await LongPollingHub.WaitAsync(lastId, TimeSpan.FromSeconds(timeout));
                if (message == null)
                {
                    response.StatusCode = 204;
                    return;
                }
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (ObjectDisposedException)
            {
                // Mono's listener has already answered this request (411 for a POST without a body).
            }
            catch (Exception ex)
            {
                Logger.Error("HttpServer request failed", ex);
                response.StatusCode = 500;
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
