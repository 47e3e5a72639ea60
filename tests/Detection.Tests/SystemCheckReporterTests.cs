using System;
using System.Collections.Generic;
using MessageObject;
using Xunit;

namespace Detection.Tests
{
    /// <summary>
    /// DetectionTool2's report upload. Its check names and texts are hidden strings, which read
    /// as their keys (e.g. the pass value is "14", the result named "912" is RegCheck).
    /// </summary>
    [Collection("reports")]
    public class SystemCheckReporterTests
    {
        static void QueueReport(Dictionary<string, IpcMsg> results)
        {
            Type reporter = Type.GetType("HealthReport.SystemCheckReporter, DetectionTool2", true);
            reporter.GetMethod("QueueReport").Invoke(null, new object[] { results });
        }

        [Fact]
        public void Without_the_component_file_the_results_go_out_as_an_error_report()
        {
            var results = new Dictionary<string, IpcMsg>();
            foreach (var key in new[] { "912", "932", "952", "974", "1008", "1950" })
                results[key] = new IpcMsg { rtnResut = "14" };
            results["932"] = new IpcMsg { rtnResut = "FALSE" };
            results["1254"] = new IpcMsg { rtnResut = "14", rtnExtends = new Dictionary<string, string>() };
            results["1916"] = new IpcMsg { rtnResut = "14" };
            using (var listener = new ReportListener())
            {
                QueueReport(results);
                var report = listener.Next();
                var control = ReportListener.Part(report, "Control");
                var detail = ReportListener.Part(report, "Detail");
                var custom = ReportListener.Part(report, "Custom");
                Assert.Equal("2026", control["MsgType"]);
                Assert.False(string.IsNullOrEmpty((string)control["StatusCode"]));
                Assert.Equal(true, detail["RegCheck"]);
                Assert.Equal(false, detail["SSLCheck"]);
                Assert.Equal(true, detail["CheckInitCheck"]);
                // The third of the driver results sets CheckEpdriver.
                Assert.Equal(true, detail["CheckEpdriver"]);
                Assert.Equal(true, detail["ENDTHREAD"]);
                Assert.Equal("9.9", custom["version"]);
                Assert.Null(custom["dogNum"]);
            }
        }

        [Fact]
        public void A_result_without_a_value_sends_only_what_came_before_it()
        {
            var results = new Dictionary<string, IpcMsg>();
            foreach (var key in new[] { "912", "932", "952", "974", "1008", "1950" })
                results[key] = new IpcMsg { rtnResut = "14" };
            results["952"] = new IpcMsg { rtnResut = null };
            using (var listener = new ReportListener())
            {
                QueueReport(results);
                var report = listener.Next();
                var detail = ReportListener.Part(report, "Detail");
                Assert.Equal("2026", ReportListener.Part(report, "Control")["MsgType"]);
                Assert.Equal(true, detail["SSLCheck"]);
                Assert.Equal(false, detail["CheckAddWebSite"]);
                Assert.Equal(false, detail["ENDTHREAD"]);
            }
        }
    }
}
