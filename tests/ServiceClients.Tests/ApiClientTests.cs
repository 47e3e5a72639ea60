using System;
using System.IO;
using Alvorio.Ztb.ApiClient.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ServiceClients.Tests
{
    public class ApiClientTests
    {
        [Fact]
        public void DoPost_goes_to_the_configured_service_url_with_the_client_token()
        {
            using (var server = new LocalServer("{\"status\":{\"code\":\"1\"},\"custom\":{}}"))
            {
                // HttpUtil4Api reads api-client.xml from the application base once, on first use.
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "api-client.xml"),
                    "<ztb-api-client><clients><client>" +
                    "<service-url>" + server.Url + "/base/</service-url><service-name>Bid</service-name>" +
                    "<client-id>app1</client-id><client-secret>s3cret</client-secret>" +
                    "<sub-services><sub-service name=\"check\" url-prefix=\"/rest/check/\" /></sub-services>" +
                    "</client></clients></ztb-api-client>");

                var reply = HttpUtil4Api.DoPost("/getInfo", new { bidGuid = "g1" }, "BID", "Check");
                server.Dispose();

                Assert.Equal("1", (string)JObject.Parse(reply)["status"]["code"]);
                Assert.Equal("POST", server.Method);
                Assert.Equal("/base/rest/check/getInfo", server.Path);
                Assert.StartsWith("app1:", server.Headers["ClientAuthToken"]);
                var sent = JObject.Parse(server.Body);
                Assert.Equal("g1", (string)JObject.Parse((string)sent["params"])["bidGuid"]);
            }
        }
    }
}
