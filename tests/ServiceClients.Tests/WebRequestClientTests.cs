using System.Collections.Generic;
using System.Net;
using Alvorio.WebRequestClient;
using Alvorio.WebRequestClient.Extensions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ServiceClients.Tests
{
    public class WebRequestClientTests
    {
        [Fact]
        public void Post_sends_the_dictionary_as_json_with_headers_and_returns_the_reply()
        {
            using (var server = new LocalServer("{\"ok\":1}"))
            {
                var client = new HttpClient(ReqParamType.Json, SerializeType.Json);
                var reply = client.Request(ReqMethodType.Post, server.Url + "/api/save",
                    new Dictionary<string, string> { { "name", "值" } },
                    new Dictionary<string, string> { { "X-Key", "abc" } });
                server.Dispose();

                Assert.Equal("{\"ok\":1}", reply);
                Assert.Equal("POST", server.Method);
                Assert.Equal("/api/save", server.Path);
                Assert.StartsWith("application/json", server.ContentType);
                Assert.Equal("值", (string)JObject.Parse(server.Body)["name"]);
                Assert.Equal("abc", server.Headers["X-Key"]);
            }
        }

        [Fact]
        public void Get_puts_the_dictionary_in_the_query_string()
        {
            using (var server = new LocalServer("{\"ok\":2}"))
            {
                var client = new HttpClient(ReqParamType.Form, SerializeType.Json);
                var reply = client.Request<JObject>(ReqMethodType.Get, server.Url + "/api/find",
                    new Dictionary<string, string> { { "id", "a b" } });
                server.Dispose();

                Assert.Equal(2, (int)reply["ok"]);
                Assert.Equal("GET", server.Method);
                Assert.Contains("id=a", server.Query);
            }
        }

        [Fact]
        public void An_error_status_still_returns_the_servers_body()
        {
            // HttpRequest reads the body carried by the WebException of a 4xx/5xx reply.
            using (var server = new LocalServer("{\"error\":\"bad\"}", 500))
            {
                var client = new HttpClient(ReqParamType.Json);
                var reply = client.Post(server.Url + "/missing", "{}");
                Assert.Contains("bad", reply);
            }
        }

        [Fact]
        public void No_server_listening_throws_instead_of_returning_null()
        {
            int port = LocalServer.FreePort();

            var client = new HttpClient(ReqParamType.Json);
            Assert.Throws<WebException>(() => client.Get("http://127.0.0.1:" + port + "/api/find", "id=1"));
        }

        [Fact]
        public void Binary_serialization_round_trips()
        {
            var list = new List<string> { "甲", "b" };
            string text = list.SerializeObject(SerializeType.Binary);
            Assert.Equal(list, text.DeserializeObject<List<string>>(SerializeType.Binary));
        }
    }
}
