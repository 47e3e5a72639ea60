using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using Newtonsoft.Json;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>009: the bill-check tool's web calls, against a service on 127.0.0.1.</summary>
    [Collection("QB services")]
    public class ServiceCallTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        // Where WebSetInfoHelper looks (the base directory and the name, joined as it joins them).
        private readonly string configPath = AppDomain.CurrentDomain.BaseDirectory + "WebConfigFile.xml";
        private string reply;
        public string LastPath;
        public Dictionary<string, string> LastData;

        public ServiceCallTests()
        {
            int port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
            // The tool's address book, encrypted as the tool reads it.
            string config = "<root><WebSite><add key=\"ServiceUrl\" value=\"http://127.0.0.1:" + port + "/\" /></WebSite></root>";
            File.WriteAllText(configPath, new AES().AESEncrypt(config));
            Assert.True(GlobalQingBiao.InitQingBiao().isSuccess);
            GlobalQingBiao.gInfo.IP = "127.0.0.1";
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    LastPath = ctx.Request.Url.AbsolutePath;
                    LastData = JsonConvert.DeserializeObject<Dictionary<string, string>>(HttpUtility.ParseQueryString(body)["data"]);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
        }

        public void Dispose()
        {
            listener.Close();
            File.Delete(configPath);
        }

        [Fact]
        public void LoginSendsTheUserAndReadsTheAccount()
        {
            reply = "{\"d\":{\"isSuccess\":\"1\",\"message\":\"\"},\"data\":{\"UserGuid\":\"u-42\",\"UserName\":\"Tester\"}}";
            var login = new Service_Login(new Dictionary<string, object> { { "UserGuid", "tester" }, { "UserPWD", "secret" } });

            Assert.True(login.GetTask().Result);
            Assert.Equal("/Alvorio.service.QBFromClient/Login", LastPath);
            Assert.Equal("tester", LastData["UserGuid"]);
            Assert.Equal("secret", LastData["UserPWD"]);
            Assert.Equal("127.0.0.1", LastData["IPAddress"]);
            Assert.True(login.loginEntity.IfLoginSuccess);
            Assert.Equal("u-42", login.loginEntity.UserGuid);
            Assert.Equal("Tester", login.loginEntity.UserName);
            Assert.Equal("", login.loginEntity.HeadPicUrl);
        }

        [Fact]
        public void MoneyIsReadFromTheConfigService()
        {
            reply = "{\"d\":{\"isSuccess\":\"1\",\"message\":\"\"},\"data\":{\"userMoney\":\"120\",\"qingBiao\":\"15\"}}";
            var money = new Service_GetUserMoney(new Dictionary<string, object> { { "serviceName", "QB" } });

            Assert.True(money.GetTask().Result);
            Assert.Equal("/api/getConfigInfo/Service_GetUserMoney", LastPath);
            Assert.Equal("QB", LastData["serviceName"]);
            Assert.Equal("120", money.UserMoney);
            Assert.Equal("15", money.QingBiaoMoney);
        }

        [Fact]
        public void EmptyXsdConfigIsAFailure()
        {
            reply = "{\"d\":{\"isSuccess\":\"1\",\"message\":\"\"},\"data\":{\"version\":\"2.1\"}}";
            var xsd = new Service_DownXSD(new Dictionary<string, object>());

            Assert.False(xsd.GetTask().Result);
            Assert.Equal("2.1", xsd.XSDVersion);
        }

        [Fact]
        public void AnBiaoUseIsRecorded()
        {
            reply = "{\"d\":{\"isSuccess\":\"1\",\"message\":\"\"},\"data\":{}}";
            RecordHelper.RecordAnBiao();

            Assert.Equal("/Alvorio.service.QBFromClient/SubmitAnbiaoInfo", LastPath);
            Assert.Equal("有例外发生", LastData["AnbiaoInfo"]);
        }
    }
}
