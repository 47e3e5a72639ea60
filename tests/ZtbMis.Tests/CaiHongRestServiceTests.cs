using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Alvorio.ZtbMis.Bizlogic.Sys;
using AlvorioWebProxy.CaiHongLM;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZtbMis.Tests
{
    [Collection("database")]
    public class CaiHongRestServiceTests
    {
        private readonly TestDatabase db;

        public CaiHongRestServiceTests(TestDatabase db)
        {
            this.db = db;
        }

        /// <summary>Answers one request on the alliance address with the given envelope; returns the request body.</summary>
        private static Task<string> AnswerOnce(string envelope)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + TestDatabase.AlliancePort + "/chlm/");
            listener.Start();
            return Task.Run(() =>
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes(envelope);
                    context.Response.ContentLength64 = answer.Length;
                    context.Response.KeepAlive = false;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                    return body;
                }
                finally
                {
                    listener.Close();
                }
            });
        }

        private static ChangdiChange Room()
        {
            return new ChangdiChange { changetype = ChangeType.修改, mtrguid = "room-1", mtrname = "开标室一", areacode = "320100", areaname = "市区" };
        }

        [Fact]
        public void ChangeMtr_sends_the_room_change_in_a_signed_envelope()
        {
            Task<string> request = AnswerOnce("{\"status\":\"1\",\"msg\":\"<ROOT><STATUS>1</STATUS></ROOT>\"}");

            bool sent = new CaiHongRestService().ChangeMtr(Room());

            Assert.True(sent);
            JObject envelope = JObject.Parse(request.Result);
            Assert.Equal("echebpu00", (string)envelope["serviceid"]);
            Assert.Equal("P99", (string)envelope["platformcode"]);
            Assert.StartsWith("test-app:", (string)envelope["token"]);
            Assert.StartsWith("P99" + DateTime.Now.ToString("yyyyMMdd"), (string)envelope["transactionid"]);
            string content = (string)envelope["content"];
            Assert.Contains("<CHANGETYPE>" + (int)ChangeType.修改 + "</CHANGETYPE>", content);
            Assert.Contains("<MTRNAME>开标室一</MTRNAME>", content);
        }

        [Fact]
        public void ChangeMtr_reports_the_platforms_refusal()
        {
            Task<string> request = AnswerOnce("{\"status\":\"1\",\"msg\":\"<ROOT><STATUS>0</STATUS><FAILREASON>场地不存在</FAILREASON></ROOT>\"}");

            Exception ex = Assert.Throws<Exception>(() => new CaiHongRestService().ChangeMtr(Room()));

            Assert.Equal("场地不存在", ex.Message);
            request.Wait();
        }
    }
}
