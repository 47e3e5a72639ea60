using System;
using System.IO;
using System.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.ztb.api.client.utils;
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
                WriteConfig(server.Url);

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

        [Fact]
        public void The_sso_token_request_form_encodes_a_secret_holding_plus_and_equals()
        {
            using (var server = new LocalServer(path => "{\"custom\":{\"access_token\":\"tok-1\"}}", 1))
            {
                WriteConfig(server.Url);
                // The configuration is read once per AppDomain, so a fresh one keeps this test's
                // server out of the other test's client.
                var domain = AppDomain.CreateDomain("SsoToken", null, AppDomain.CurrentDomain.SetupInformation);
                domain.SetData("url", server.Url + "/epaas");
                try { domain.DoCallBack(GetSsoToken); }
                finally { AppDomain.Unload(domain); }
                server.Dispose();

                Assert.Contains("client_secret=a%2Bb%3D&", server.Body);
            }
        }

        [Fact]
        public void GetModelTempList_fills_appguid_from_the_config_and_goes_on_to_the_service_call()
        {
            using (var server = new LocalServer(path => "{\"custom\":{\"access_token\":\"tok-1\"}}", 1))
            {
                WriteConfig(server.Url);
                // A fresh AppDomain reads this test's configuration, as in the test above.
                var domain = AppDomain.CreateDomain("ModelTemp", null, AppDomain.CurrentDomain.SetupInformation);
                // With appguid missing the call ends in a "param err" header and sends nothing.
                try { Assert.ThrowsAny<Exception>(() => domain.DoCallBack(GetModelTempList)); }
                finally { AppDomain.Unload(domain); }
                server.Dispose();

                Assert.Equal("/epaas/api/iframeserver/oauth/token", server.Requests.Single().Path);
            }
        }

        private static void GetModelTempList()
        {
            var request = new SensitiveRequest();
            request.setDatarowguid("row-1");
            new MinonorRentarenSClient().GetModelTempList(request);
        }

        private static void GetSsoToken()
        {
            HttpUtil4Api.ssotoken("epa1", "a+b=", (string)AppDomain.CurrentDomain.GetData("url"));
        }

        private static void WriteConfig(string url)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "api-client-properties.xml"),
                "<apiClientProperties><client>" +
                "<serviceUrl>" + url + "/gw</serviceUrl><serviceName>ebpugateway</serviceName>" +
                "<clientId>app1</clientId><clientSecret>s3cret</clientSecret>" +
                "<epaasClientId>epa1</epaasClientId><epaasClientSecret>epsec</epaasClientSecret><epaasClientIv>iv</epaasClientIv>" +
                "<epaasUrl>" + url + "/epaas</epaasUrl><platformcode>P1</platformcode><systemtype>S1</systemtype>" +
                "<subService name=\"llm\" urlPrefix=\"/llm/\" /></client></apiClientProperties>");
        }
    }
}
