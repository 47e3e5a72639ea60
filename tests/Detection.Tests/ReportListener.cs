using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;

namespace Detection.Tests
{
    /// <summary>The collection service on 127.0.0.1 that the check reports are posted to.</summary>
    sealed class ReportListener : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public ReportListener()
        {
            listener.Prefixes.Add("http://127.0.0.1:18457/collect/");
            listener.Start();
        }

        /// <summary>The next posted report, as JSON read into dictionaries.</summary>
        public Dictionary<string, object> Next()
        {
            var pending = listener.BeginGetContext(null, null);
            Assert.True(pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)), "no report was posted");
            var ctx = listener.EndGetContext(pending);
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            ctx.Response.StatusCode = 200;
            ctx.Response.Close();
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body);
        }

        public static Dictionary<string, object> Part(Dictionary<string, object> report, string name)
        {
            return (Dictionary<string, object>)report[name];
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    [CollectionDefinition("reports", DisableParallelization = true)]
    public class ReportCollection { }
}
