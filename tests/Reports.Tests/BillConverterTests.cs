using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using iTextSharp.text;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Outline;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The bill converter (ElvaLio.TELLANOCreate.ConvertTELLANO) run as the area bill forms run it
    /// (frmXMLQD.ConvertXML2PDF): found by reflection in ElvaLio.dll, its convertProcess event bound to
    /// the form's public QDConvertProcess(string, int), called with the eight strings.
    /// </summary>
    [Collection("iTextSharp")]
    public class BillConverterTests
    {
        private const string BillXml =
            "<JingJiBiao Xmmc=\"Road X\">" +
            "<Dxgcxx Dxgcbh=\"DX1\" Dxgcmc=\"Main line\">" +
            "<Dwgcxx Dwgcbh=\"01\" Dwgcmc=\"Subgrade\"><QdXm><QdBt Lb=\"1\" Name=\"100\" Je=\"1500\">" +
            "<QdMx Qdbm=\"101\" Name=\"General\" Zhhj=\"1500\">" +
            "<QdMx Qdbm=\"101-1\" Name=\"Insurance\" Dw=\"total\" Sl=\"1\" Zhdj=\"1500\" Zhhj=\"1500\" />" +
            "</QdMx></QdBt></QdXm></Dwgcxx>" +
            "<Dwgcxx Dwgcbh=\"02\" Dwgcmc=\"Bridges\"><QdXm><QdBt Lb=\"1\" Name=\"400\" Je=\"250\">" +
            "<QdMx Qdbm=\"403\" Name=\"Steel\" Zhhj=\"250\">" +
            "<QdMx Qdbm=\"403-1\" Name=\"Rebar\" Dw=\"kg\" Sl=\"50\" Zhdj=\"5\" Zhhj=\"250\" />" +
            "</QdMx></QdBt></QdXm></Dwgcxx>" +
            "</Dxgcxx></JingJiBiao>";

        /// <summary>Stands for the bill form: its public handler the converter's convertProcess event is bound to.</summary>
        public class BillForm
        {
            public readonly List<string> Progress = new List<string>();

            public void QDConvertProcess(string msg, int value)
            {
                Progress.Add(value + ":" + msg);
            }
        }

        internal static void Convert(BillForm form, string xmlPath, string coverPdf, string outPdf)
        {
            Assembly asm = typeof(ElvaLio.GlobalCache).Assembly;
            Type t = asm.GetType("ElvaLio.TELLANOCreate");
            object obj = Activator.CreateInstance(t);
            EventInfo ev = t.GetEvent("convertProcess");
            ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, form, form.GetType().GetMethod("QDConvertProcess")));
            Assert.NotNull(t.GetMethod("ConvertTELLANO"));   // the callers' bare look-up finds the one method
            MethodInfo mi = t.GetMethod("ConvertTELLANO", Enumerable.Repeat(typeof(string), 8).ToArray());
            mi.Invoke(obj, new object[] { "TB", xmlPath, "", coverPdf, outPdf, "1", "", "山西新点" });
        }

        /// <summary>
        /// A bill of two unit works gives the cover PDF's page, then one bookmarked chapter per unit
        /// work with its bill tables (items and amounts), and reports each step.
        /// </summary>
        [Fact]
        public void ConvertTELLANOWritesTheCoverAndAChapterPerUnitWork()
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "qd.xml");
            string coverPdf = Path.Combine(dir, "cover.pdf");
            string outPdf = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, BillXml, Encoding.UTF8);
            using (FileStream fs = new FileStream(coverPdf, FileMode.Create))
            {
                Document cover = new Document(PageSize.A4);
                iTextSharp.text.pdf.PdfWriter.GetInstance(cover, fs);
                cover.Open();
                cover.Add(new Paragraph("Scanned cover"));
                cover.Close();
            }

            BillForm form = new BillForm();
            Convert(form, xmlPath, coverPdf, outPdf);

            using (PdfDocument doc = PdfDocument.Open(outPdf))
            {
                string[] pages = doc.GetPages().Select(p => p.Text.Replace(" ", "")).ToArray();
                Assert.Contains("Scannedcover", pages[0]);
                string text = string.Join("\n", pages);
                Assert.Contains("工程量清单表", text);
                Assert.Contains("Subgrade(01)", text);
                Assert.Contains("101-1Insurance", text);
                Assert.Contains("Bridges(02)", text);
                Assert.Contains("403-1Rebar", text);
                Assert.Contains("投标报价汇总表", text);
                Bookmarks bookmarks;
                Assert.True(doc.TryGetBookmarks(out bookmarks));
                string[] titles = bookmarks.Roots.Select(b => b.Title).ToArray();
                Assert.Equal(new[] { "封面", "01[Subgrade]", "02[Bridges]" }, titles);
            }
            Assert.Contains("0:Subgrade/工程量清单表", form.Progress);
            Assert.Contains("50:Bridges/工程量清单表", form.Progress);
            Assert.Equal("100:全部完成", form.Progress.Last());
            Directory.Delete(dir, true);
        }

        /// <summary>An unreadable bill stops before any PDF is made, with a message the form shows after "转换失败:".</summary>
        [Fact]
        public void ConvertTELLANOOnAnUnreadableBillThrowsAndWritesNoPdf()
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "qd.xml");
            string outPdf = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, "<JingJiBiao><Dxgcxx>", Encoding.UTF8);

            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() => Convert(new BillForm(), xmlPath, "", outPdf));
            Assert.StartsWith("清单文件无法读取:", ex.InnerException.Message);
            Assert.False(File.Exists(outPdf));
            Directory.Delete(dir, true);
        }
    }
}
