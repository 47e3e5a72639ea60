using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using iWebNet;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HelperPrograms.Tests
{
    public class iWebNetTests
    {
        private static readonly Lazy<int> Port = new Lazy<int>(() =>
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpServer { Port = port };
            server.Init();
            return port;
        });

        private static async Task<HttpResponseMessage> LongPoll(int lastId, int timeoutSeconds)
        {
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
            {
                return await client.GetAsync(string.Format("http://127.0.0.1:{0}/LongPolling?lastId={1}&timeout={2}", Port.Value, lastId, timeoutSeconds));
            }
        }

        private static UsbDeviceInfo Key(string sn)
        {
            return new UsbDeviceInfo { DeviceID = sn, Name = sn, Description = "USBKey证书设备", Status = "Inserted", EventTime = DateTime.Now };
        }

        [Fact]
        public async Task LongPoll_WaitsForTheNextPublishedMessage()
        {
            int last = LongPollingHub.LastId;
            Task<HttpResponseMessage> pending = LongPoll(last, 20);
            for (int i = 0; i < 100 && LongPollingHub.WaiterCount == 0; i++)
            {
                Thread.Sleep(50);
            }
            Assert.False(pending.IsCompleted);

            LongPollingHub.Publish(Key("SN-1"), "USBKey证书设备");
            HttpResponseMessage response = await pending;

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            JObject message = JObject.Parse(await response.Content.ReadAsStringAsync());
            Assert.Equal(last + 1, (int)message["Id"]);
            Assert.Equal("SN-1", (string)message["Device"]["DeviceID"]);
            Assert.Equal("USBKey证书设备", (string)message["Text"]);
        }

        [Fact]
        public async Task LongPoll_OlderIdGetsTheLatestMessageAtOnce()
        {
            LongPollingHub.Publish(Key("SN-2"), "first");
            CAStatusMessage latest = LongPollingHub.Publish(Key("SN-3"), "second");

            HttpResponseMessage response = await LongPoll(latest.Id - 2, 20);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            JObject message = JObject.Parse(await response.Content.ReadAsStringAsync());
            Assert.Equal(latest.Id, (int)message["Id"]);
            Assert.Equal("second", (string)message["Text"]);
        }

        [Fact]
        public async Task LongPoll_IdAheadOfTheHubCountsAsZero()
        {
            CAStatusMessage latest = LongPollingHub.Publish(Key("SN-4"), "latest");

            HttpResponseMessage response = await LongPoll(latest.Id + 100, 20);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(latest.Id, (int)JObject.Parse(await response.Content.ReadAsStringAsync())["Id"]);
        }

        [Fact]
        public async Task LongPoll_NothingNewWithinTheTimeoutAnswersNoContent()
        {
            HttpResponseMessage response = await LongPoll(LongPollingHub.LastId, 1);

            Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        }

        [Fact]
        public void BodilessPost_DoesNotEndTheService()
        {
            string dir = ProgramCopy.Make("100_iWebNet");
            int port = ProgramCopy.FreePort();
            string config = Path.Combine(dir, "iWebNet.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("value=\"8089\"", "value=\"" + port + "\""));
            using (Process program = ProgramCopy.Start(dir, "iWebNet.exe", "/CAType 1"))
            {
                try
                {
                    string poll = string.Format("http://127.0.0.1:{0}/LongPolling?lastId=0&timeout=1", port);
                    for (int i = 0; i < 100 && Status(poll) == 0; i++)
                    {
                        Thread.Sleep(200);
                    }
                    // Mono's listener answers a POST without a length itself (411) and still hands it on.
                    using (var tcp = new TcpClient("127.0.0.1", port))
                    {
                        NetworkStream stream = tcp.GetStream();
                        byte[] request = Encoding.ASCII.GetBytes("POST /LongPolling?lastId=0&timeout=1 HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                        stream.Write(request, 0, request.Length);
                        Assert.Contains("411", new StreamReader(stream).ReadLine());
                    }
                    Thread.Sleep(2000);

                    Assert.False(program.HasExited);
                    Assert.Equal(204, Status(poll));
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                }
            }
        }

        /// <summary>The HTTP status of a GET (0 when nothing answers).</summary>
        private static int Status(string url)
        {
            try
            {
                using (var response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
                {
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex)
            {
                return ex.Response == null ? 0 : (int)((HttpWebResponse)ex.Response).StatusCode;
            }
        }

        [Fact]
        public void KeyMessages_RaiseEachStateChangeOnce()
        {
            var watcher = new UsbDeviceWatcher();
            var events = new List<UsbDeviceInfo>();
            watcher.DeviceChanged += events.Add;

            Message inserted = Message.Create(IntPtr.Zero, 1023, IntPtr.Zero, (IntPtr)100);
            Message removed = Message.Create(IntPtr.Zero, 1023, IntPtr.Zero, (IntPtr)200);
            Assert.False(watcher.PreFilterMessage(ref inserted));
            watcher.PreFilterMessage(ref inserted);
            Assert.Equal(1, watcher.DeviceCount);
            watcher.PreFilterMessage(ref removed);
            watcher.PreFilterMessage(ref removed);

            Assert.Equal(new[] { "Inserted", "Removed" }, events.ConvertAll(e => e.Status));
            // The key's serial is read when it is inserted; with no key readable it stays empty.
            Assert.Equal("", events[0].DeviceID);
            Assert.Equal(0, watcher.DeviceCount);
        }

        [Fact]
        public void ProtocolUrl_ParametersAreReadAndNoCATypeStopsTheStart()
        {
            MethodInfo main = typeof(HttpServer).Assembly.GetType("iWebNet.Program", true)
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

            main.Invoke(null, new object[] { new[] { "iwebaccess://open#CAAppName=demo&k=v/" } });

            Assert.Equal("demo", iWebContext.Instance.Dic_Param["CAAppName"]);
            Assert.Equal("v", iWebContext.Instance.Dic_Param["k"]);
            Assert.False(iWebContext.Instance.Dic_Param.ContainsKey("CAType"));
        }
    }
}
