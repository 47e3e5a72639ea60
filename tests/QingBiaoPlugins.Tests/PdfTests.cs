using System;
using System.IO;
using System.Linq;
using QingBiao_Core.Controllers;
using UglyToad.PdfPig;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>The CreatePdf plug-in (Alvorio.CreatePdf_Core) through the service's pdf verb: a bid's bill table as a PDF.</summary>
    public class PdfTests
    {
        /// <summary>
        /// The report writer loads its fonts from QbFonts beside the program's entry assembly (not in the repo); any
        /// TrueType font under those names does: the system's DejaVu Sans is copied there (it has no Chinese glyphs,
        /// so only the Latin text and figures are read back).
        /// </summary>
        internal static void EnsureFonts()
        {
            string fonts = Path.Combine(PluginArea.Bin, "QbFonts");
            Directory.CreateDirectory(fonts);
            foreach (string name in new[] { "Alibaba-PuHuiTi-Light.ttf", "AlvorioSpecialFont.ttf", "AlvorioSpecialFont2.ttf" })
            {
                string target = Path.Combine(fonts, name);
                if (!File.Exists(target))
                {
                    File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", target);
                }
            }
        }

        /// <summary>
        /// Runs the verb with TestConsole.exe as the entry assembly, as when the program runs (the test host has
        /// none): an application domain whose entry is TestConsole (its Main, given no arguments, only logs and
        /// returns), then the verb in that domain.
        /// </summary>
        static int PostInProgramDomain(string[] args)
        {
            AppDomain dom = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = PluginArea.Bin });
            try
            {
                dom.ExecuteAssembly(Path.Combine(PluginArea.Bin, "TestConsole.exe"), new string[0]);
                dom.SetData("args", args);
                dom.DoCallBack(PostHere);
                return (int)dom.GetData("ret");
            }
            finally
            {
                AppDomain.Unload(dom);
            }
        }

        static void PostHere()
        {
            var args = (string[])AppDomain.CurrentDomain.GetData("args");
            AppDomain.CurrentDomain.SetData("ret", new ValuesController().Post(args));
        }

        [Fact]
        public void Pdf_WritesTheBillTableOfEachUnit()
        {
            PluginArea.Ensure();
            EnsureFonts();
            string outPdf = Path.Combine(Path.GetTempPath(), "qbpdf_" + Guid.NewGuid().ToString("N") + ".pdf");

            int ret = PostInProgramDomain(new[] { PluginArea.Name, "pdf", PluginArea.File("tb.xml"), outPdf,
                "nofm.pdf", "nosm.pdf", "-", "-", "", "tb", "true" });

            Assert.Equal(0, ret);
            using (PdfDocument doc = PdfDocument.Open(outPdf))
            {
                string text = string.Join("\n", doc.GetPages().Select(p => p.Text));
                Assert.Contains("010101001001", text);      // the bill items' codes
                Assert.Contains("010401001001", text);
                Assert.Contains("6000", text);              // 砖基础's total
                Assert.Contains("9300", text);              // the table's total
            }
        }
    
        [Fact]
        public void Pdf_FileTypeTheAreaHasNoReportsFor_WritesNoFile()
        {
            PluginArea.Ensure();
            EnsureFonts();
            string outPdf = Path.Combine(Path.GetTempPath(), "qbpdf_" + Guid.NewGuid().ToString("N") + ".pdf");

            // config_report.xml lists reports for bid files (tb) only
            int ret = PostInProgramDomain(new[] { PluginArea.Name, "pdf", PluginArea.File("zb.xml"), outPdf,
                "nofm.pdf", "nosm.pdf", "-", "-", "", "zb", "true" });

            Assert.Equal(1, ret);
            Assert.False(File.Exists(outPdf));
        }
    }
}
