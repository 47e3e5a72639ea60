using System;
using System.IO;
using System.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ServiceClients.Tests
{
    public class MinonorClientTests
    {
        [Fact]
        public void A_client_call_fetches_the_sso_token_from_the_configured_epaas_url_then_stops_at_the_Charset_header()
        {
            using (var server = new LocalServer(path => "{\"custom\":{\"access_token\":\"tok-1\"}}", 1))
            {
                // HttpUtil4Api reads api-client-properties.xml from the application base once.
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "api-client-properties.xml"),
                    "<apiClientProperties><client>" +
                    "<serviceUrl>" + server.Url + "/gw</serviceUrl><serviceName>ebpugateway</serviceName>" +
                    "<clientId>app1</clientId><clientSecret>s3cret</clientSecret>" +
                    "<epaasClientId>epa1</epaasClientId><epaasClientSecret>epsec</epaasClientSecret><epaasClientIv>iv</epaasClientIv>" +
                    "<epaasUrl>" + server.Url + "/epaas</epaasUrl><platformcode>P1</platformcode><systemtype>S1</systemtype>" +
                    "<subService name=\"llm\" urlPrefix=\"/llm/\" /></client></apiClientProperties>");

                var request = new MatchGongShiRequest();
                request.setQuestions(new JArray("q1"));

                // HttpUtil.doHttp adds the SSO token under the header name "(Charset)", which is
                // not a valid HTTP header name, so the service itself is never reached.
                var error = Assert.ThrowsAny<Exception>(() => new MinonorRentarenSClient().matchGongShi(request));
                server.Dispose();

                Assert.Contains("HTTP Header", error.Message);
                var token = server.Requests.Single();
                Assert.Equal("POST", token.Method);
                Assert.Equal("/epaas/api/iframeserver/oauth/token", token.Path);
                Assert.Contains("client_id=epa1", token.Body);
                Assert.Contains("grant_type=client_credentials", token.Body);
            }
        }
    }
}
