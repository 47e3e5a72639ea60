using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MessageObject;
using TorveRex.Detection.Common;
using Xunit;

namespace Detection.Tests
{
    [Collection("reports")]
    public class ReportBuilderTests
    {
        static IpcMsg Msg(string result, Dictionary<string, string> extends = null)
        {
            return new IpcMsg { rtnResut = result, rtnExtends = extends };
        }

        static Dictionary<string, IpcMsg> Required(string result)
        {
            var d = new Dictionary<string, IpcMsg>();
            foreach (var key in new[] { "CheckRegionResut", "CheckSSLResut", "CheckTimeout", "CheckAddWebSite", "CheckWebSafeSet", "ENDTHREAD" })
                d[key] = Msg(result);
            return d;
        }

        [Fact]
        public void BuildReport_posts_the_check_results_with_the_component_version()
        {
            // The component whose version is reported lies beside the program.
            string component = Application.StartupPath + Util.EPCA_SERVER_DLL_FILENAME;
            File.Copy(typeof(ReportBuilder).Assembly.Location, component, true);
            try
            {
                var results = Required("success");
                results["CheckTimeout"] = Msg("Success");
                results["CheckInitCheck"] = Msg("success", new Dictionary<string, string> { { "rtnMsg", "DOG-1" } });
                results["CheckNetSpeed"] = Msg("failure");
                using (var listener = new ReportListener())
                {
                    ReportBuilder.BuildReport(results);
                    var report = listener.Next();
                    var control = ReportListener.Part(report, "Control");
                    var detail = ReportListener.Part(report, "Detail");
                    var custom = ReportListener.Part(report, "Custom");
                    Assert.Equal("Client", control["MsgType"]);
                    Assert.Equal("", control["StatusCode"]);
                    Assert.Equal(true, detail["RegCheck"]);
                    // Only the exact "success" passes.
                    Assert.Equal(false, detail["TimeCheck"]);
                    Assert.Equal(true, detail["CheckInitCheck"]);
                    Assert.Equal(false, detail["CheckNetSpeed"]);
                    Assert.Equal(true, detail["ENDTHREAD"]);
                    Assert.Equal("DOG-1", custom["dogNum"]);
                    Assert.Equal("9.9", custom["version"]);
                    Assert.Equal(typeof(ReportBuilder).Assembly.GetName().Version.ToString(), custom["epcaVersion"]);
                }
            }
            finally
            {
                File.Delete(component);
            }
        }

        [Fact]
        public void A_missing_required_result_sends_an_error_report_with_what_was_read()
        {
            var results = Required("success");
            results.Remove("CheckWebSafeSet");
            using (var listener = new ReportListener())
            {
                ReportBuilder.BuildReport(results);
                var report = listener.Next();
                var control = ReportListener.Part(report, "Control");
                var detail = ReportListener.Part(report, "Detail");
                Assert.Equal("ClientCheckError", control["MsgType"]);
                Assert.False(string.IsNullOrEmpty((string)control["StatusCode"]));
                Assert.Equal(true, detail["CheckAddWebSite"]);
                Assert.Equal(false, detail["WebSafeSet"]);
            }
        }
    }
}
