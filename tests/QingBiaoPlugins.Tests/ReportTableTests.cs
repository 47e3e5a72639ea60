using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>
    /// Tables and pages of the CreatePdf plug-in's report writers (Alvorio.CreatePdf.ReportDataCommon and WriteReport),
    /// called on made data; table rows are read back from the PdfPTable, pages from the written PDF. A writer that sets
    /// fonts loads them from QbFonts beside the entry assembly, so it runs in a domain whose entry is TestConsole.exe,
    /// as in PdfTests.
    /// </summary>
    public class ReportTableTests
    {
        static Assembly Asm => Assembly.Load("Alvorio.CreatePdf_Core");

        static object Make(string type, params object[] props)
        {
            object o = Activator.CreateInstance(Asm.GetType("Alvorio.CreatePdf." + type, true), true);
            for (int i = 0; i < props.Length; i += 2)
                o.GetType().GetProperty((string)props[i]).SetValue(o, props[i + 1]);
            return o;
        }

        static IList ListOf(string type, params object[] items)
        {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Asm.GetType("Alvorio.CreatePdf." + type, true)));
            foreach (object item in items) list.Add(item);
            return list;
        }

        static object NewPdfCommon()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "rtt_" + Guid.NewGuid().ToString("N") + ".pdf");
            return Activator.CreateInstance(Asm.GetType("Alvorio.CreatePdf.PdfCommon", true), pdf, PageSize.A4, 36f, 36f, 36f, 36f,
                new ClassLog(Path.GetTempPath()));
        }

        static object RunInProgramDomain(CrossAppDomainDelegate body, string caseName = null)
        {
            PdfTests.EnsureFonts();
            return ReportWriterTests.RunInProgramDomain(null, body, caseName);
        }

        static string[][] Cells(PdfPTable table) =>
            table.Rows.Select(r => r.GetCells().Select(c => c?.Phrase?.Content).ToArray()).ToArray();

        /// <summary>
        /// The table of a configured report (ReportDataCommon.CreatePDFTable) that prints page numbers and has no
        /// subtotal columns, with a vertically merged column whose value is empty in the first row: the table is
        /// written, and that row keeps its other value in its own column.
        /// </summary>
        [Fact]
        public void ConfiguredTable_PageNumbersWithoutSubtotal_EmptyMergedValueKeepsItsRow()
        {
            var rows = (string[][])RunInProgramDomain(WriteConfiguredTable);

            Assert.Equal(new[] { "", "Levelling" }, rows[1]);
            Assert.Equal(new[] { "Earthwork", "Trenching" }, rows[2]);
        }

        static void WriteConfiguredTable()
        {
            object black = Asm.GetType("Alvorio.CreatePdf.Color", true).GetField("BLACK").GetValue(null);
            object[] font = { "Font", "宋体", "FontSize", 9, "FontColor", black };
            IList contents = ListOf("ReportContent");
            for (int i = 0; i < 6; i++) contents.Add(Make("ReportContent", "IsPrint", false));
            IList columns = ListOf("ReportColumn",
                Make("ReportColumn", "IsPrint", true, "Title", "Part", "Width", 1f, "Data", "Part", "TitleAlignment", "1", "DataAlignment", "1", "IsMerge", true),
                Make("ReportColumn", "IsPrint", true, "Title", "Work", "Width", 1f, "Data", "Work", "TitleAlignment", "1", "DataAlignment", "1"));
            object report = Make("Report",
                "ReportSmallTitle", Make("ReportSmallTitle", font.Concat(new object[] { "ReportContents", contents }).ToArray()),
                "ReportTableHeader", Make("ReportTableHeader", font.Concat(new object[] { "MergeContent", "", "ReportColumns", columns }).ToArray()),
                "ReportTableContent", Make("ReportTableContent", font),
                "ReportTableSubTotal", Make("ReportTableSubTotal", font.Concat(new object[] { "DataColumn", "" }).ToArray()),
                "ReportTableSum", Make("ReportTableSum", font),
                "ReportPageNum", Make("ReportPageNum", "IsPrint", true, "Content", "%p%", "FontSize", 9));
            object data = Make("ReportData", "DicData", new Dictionary<string, string>(), "ListDicData", new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "Part", "" }, { "Work", "Levelling" } },
                new Dictionary<string, string> { { "Part", "Earthwork" }, { "Work", "Trenching" } },
            });
            var chapter = new Chapter(new Paragraph("Works"), 1);

            Asm.GetType("Alvorio.CreatePdf.ReportDataCommon", true)
                .GetMethod("CreatePDFTable", new[] { report.GetType(), Asm.GetType("Alvorio.CreatePdf.PdfCommon"), data.GetType(), typeof(Chapter) })
                .Invoke(null, new[] { report, NewPdfCommon(), data, chapter });

            AppDomain.CurrentDomain.SetData("result", Cells(chapter.OfType<PdfPTable>().Single()));
        }

        /// <summary>
        /// The composite unit price analysis of a bill item (WriteReport.InsertRstNew, a 20-column table): the
        /// unit-price and total sub-headers fill the 15 columns beside the four row-spanning norm headers, so the
        /// labour-price row that follows starts in the first column.
        /// </summary>
        [Fact]
        public void UnitPriceAnalysis_SubHeadersFillTheirRow()
        {
            var qd = new QingBiaoData();
            foreach (string key in new[] { "Bh", "Mc", "Dw", "Sl", "Dj", "Zcf", "Sbf", "Fcf", "Clfxf", "Zgj" }) qd.DicData[key] = "";
            qd.DicData["Sl"] = "1";
            qd.DicData["Dj"] = "0";
            var table = new PdfPTable(20);

            Asm.GetType("Alvorio.CreatePdf.WriteReport", true).GetMethod("InsertRstNew", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { qd, new List<QingBiaoData>(), table, NewPdfCommon(), new Font() });

            string[][] rows = Cells(table);
            Assert.Equal("利润", rows[3][19]);
            Assert.StartsWith("人工单价", rows[4][0]);
        }

        /// <summary>
        /// The bid form (WriteReport.WriteFy_TB_SH) and the bid cover (WriteReport.WriteCover1_Qi_JALRIREN) of a project
        /// whose bid total is not filled in yet: the page is written.
        /// </summary>
        [Theory]
        [InlineData("WriteFy_TB_SH")]
        [InlineData("WriteCover1_Qi_JALRIREN")]
        public void BidForm_EmptyBidTotal_IsWritten(string writer)
        {
            string pdf = (string)RunInProgramDomain(WriteBidForm, writer);

            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                Assert.Contains("Harbour", doc.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
            }
        }

        static void WriteBidForm()
        {
            var xm = new XmData { Xmxx = new QingBiaoData(), Ztbxx = new QingBiaoData() };
            xm.Xmxx.DicData["Mc"] = "Harbour Road Works";
            xm.Xmxx.DicData["Bh"] = "B-1";
            foreach (string key in new[] { "Zzj", "Tbr", "BzTime", "TbrDb", "Bzr", "Zbr" }) xm.Ztbxx.DicData[key] = "";
            object report = Make("Report", "ReportChapter", "Bid form", "ReportTitle", Make("ReportTitle", "Title", "Bid form", "FontSize", 16));
            object pdfCommon = NewPdfCommon();
            Type type = pdfCommon.GetType();

            type.GetMethod("OpenPdf").Invoke(pdfCommon, null);
            Asm.GetType("Alvorio.CreatePdf.WriteReport", true).GetMethod((string)AppDomain.CurrentDomain.GetData("case")).Invoke(null, new[] { xm, report, pdfCommon });
            type.GetMethod("ClosePdf").Invoke(pdfCommon, null);

            AppDomain.CurrentDomain.SetData("result", ((FileStream)type.GetField("fs").GetValue(pdfCommon)).Name);
        }

        /// <summary>
        /// The specialist-work payments sheet (WriteZjxmjdk of WriteReport_TD and of WriteReport, ten payment columns) of
        /// an item paid in eleven instalments: the item keeps to its row, so the total row starts in the first column.
        /// </summary>
        [Theory]
        [InlineData("Alvorio.CreatePdf.WriteReport_TD")]
        [InlineData("Alvorio.CreatePdf.WriteReport")]
        public void PaymentsSheet_ElevenPayments_TotalRowStaysInPlace(string writer)
        {
            var rows = (string[][])RunInProgramDomain(WritePaymentsSheet, writer);

            Assert.Equal("合计", rows[2][0]);
        }

        static void WritePaymentsSheet()
        {
            object black = Asm.GetType("Alvorio.CreatePdf.Color", true).GetField("BLACK").GetValue(null);
            object[] font = { "Font", "宋体", "FontSize", 9, "FontColor", black };
            object report = Make("Report", "ReportChapter", "Payments",
                "ReportTitle", Make("ReportTitle", font.Concat(new object[] { "Title", "Payments" }).ToArray()),
                "ReportTableHeader", Make("ReportTableHeader", font),
                "ReportTableContent", Make("ReportTableContent", font),
                "ReportTableSum", Make("ReportTableSum", font.Concat(new object[] { "IsPrint", true }).ToArray()));
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            gc.DicData["Bh"] = "01";
            var item = new QingBiaoData { DataType = EnumDataType.Zygczg };
            item.DicData["Xh"] = "1";
            item.DicData["Mc"] = "Lifts";
            item.DicData["Zjje"] = "1100";
            for (int i = 0; i < 11; i++)
            {
                var payment = new QingBiaoData();
                payment.DicData["Zfje"] = "100";
                item.Children.Add(payment);
            }
            gc.ListQtxmEx.Add(item);
            var chapter = new Chapter(new Paragraph("Works"), 1);

            Asm.GetType((string)AppDomain.CurrentDomain.GetData("case"), true).GetMethod("WriteZjxmjdk")
                .Invoke(null, new[] { gc, chapter, report, NewPdfCommon() });

            AppDomain.CurrentDomain.SetData("result", Cells(chapter.OfType<Section>().Single().OfType<PdfPTable>().Single()));
        }

        /// <summary>
        /// The fee summary rows of two work-section subtotals (CreatePdf.SetQdFyhz, the initQdFyhz step of a complex
        /// chapter), the first filled twice: each section lists the unit's direct-cost row once, with its own total and
        /// remark, and the unit summary row keeps its own total.
        /// </summary>
        [Fact]
        public void SectionFeeSummary_EachSectionKeepsItsOwnRows()
        {
            var gc = new Dwgc(3);
            var unitRow = new QingBiaoData();
            unitRow.DicData["Fylb"] = "1";
            unitRow.DicData["Mc"] = "Direct cost";
            unitRow.DicData["Hj"] = "999";
            gc.ListDwhz.Add(unitRow);
            object createPdf = Activator.CreateInstance(Asm.GetType("Alvorio.CreatePdf.CreatePdf", true));
            MethodInfo setQdFyhz = createPdf.GetType().GetMethod("SetQdFyhz", BindingFlags.NonPublic | BindingFlags.Instance);
            QingBiaoData Section(string bz, string zjf)
            {
                var section = new QingBiaoData(EnumDataType.分部工程小计);
                section.DicData["Bz"] = bz;
                var de = new QingBiaoData();
                foreach (string key in new[] { "Zjf", "Rgf", "Qfrgf", "Fcf", "Qtclf", "Zcf", "Sbf", "Jxf", "Qfjxf", "Glf", "Lr", "Gf", "Gcpwf",
                    "Zgjyjf", "Ghjf", "Zfgjj", "Aqsczrx", "Shbxf", "Jafy_Sqzj", "Sj", "Fjs", "Hj" }) de.DicData[key] = "0";
                de.DicData["Zjf"] = zjf;
                de.DicData["Sl"] = "1";
                section.Children.Add(de);
                return section;
            }
            QingBiaoData earthworks = Section("Earthworks", "10"), masonry = Section("Masonry", "20");

            setQdFyhz.Invoke(createPdf, new object[] { gc, earthworks });
            setQdFyhz.Invoke(createPdf, new object[] { gc, masonry });
            setQdFyhz.Invoke(createPdf, new object[] { gc, earthworks });

            Assert.Equal(new[] { "10|Earthworks" }, earthworks.OtherChildren.Select(r => r.DicData["Hj"] + "|" + r.DicData["Bz"]).ToArray());
            Assert.Equal(new[] { "20|Masonry" }, masonry.OtherChildren.Select(r => r.DicData["Hj"] + "|" + r.DicData["Bz"]).ToArray());
            Assert.Equal("999", unitRow.DicData["Hj"]);
        }

        /// <summary>
        /// The Guangxi bill and measure table (WriteReport.WriteFbfx_GX): the group row of a unit-price measure (FenBu,
        /// Cslb 2) of a fee group shows its part totals, the amount and the provisional amount of its priced child.
        /// </summary>
        [Fact]
        public void GuangxiBill_MeasureGroupRowShowsItsPartTotals()
        {
            var rows = (string[][])RunInProgramDomain(WriteGuangxiBill);

            string[] group = rows.Single(r => r[1] == "M1");
            Assert.Equal(new[] { "42", "6" }, group.Skip(group.Length - 2).ToArray());
        }

        static void WriteGuangxiBill()
        {
            object black = Asm.GetType("Alvorio.CreatePdf.Color", true).GetField("BLACK").GetValue(null);
            object[] font = { "Font", "宋体", "FontSize", 9, "FontColor", black };
            object report = Make("Report", "ReportChapter", "Bill",
                "ReportTitle", Make("ReportTitle", font.Concat(new object[] { "Title", "Bill" }).ToArray()),
                "ReportTableHeader", Make("ReportTableHeader", font),
                "ReportTableContent", Make("ReportTableContent", font));
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var fees = new QingBiaoData();
            var fee = new QingBiaoData();
            fee.DicData["Fydm"] = "A";
            fee.DicData["Fymc"] = "Fees";
            fees.Children.Add(fee);
            gc.ListJjcx.Add(fees);
            var group = new QingBiaoData { DataType = EnumDataType.FenBu, Cslb = 2 };
            group.DicData["QfID"] = "A";
            group.DicData["Bh"] = "M1";
            group.DicData["Mc"] = "Scaffold";
            var item = new QingBiaoData { DataType = EnumDataType.DanGeGongCheng };
            foreach (string key in new[] { "Rgf", "Clf", "Zcf", "Sbf", "Jxf", "Glf", "Lr" }) item.DicData[key] = "0";
            item.DicData["QfID"] = "A";
            item.DicData["Bh"] = "011701001";
            item.DicData["Mc"] = "Frame";
            item.DicData["Dw"] = "m2";
            item.DicData["Sl"] = "3";
            item.DicData["Dj"] = "14";
            item.DicData["Hj"] = "42";
            item.DicData["Zgcldj"] = "2";
            group.Children.Add(item);
            gc.ListCsxm.Add(group);
            var chapter = new Chapter(new Paragraph("Works"), 1);

            Asm.GetType("Alvorio.CreatePdf.WriteReport", true).GetMethod("WriteFbfx_GX")
                .Invoke(null, new object[] { gc, chapter, report, NewPdfCommon() });

            AppDomain.CurrentDomain.SetData("result", Cells(chapter.OfType<Section>().Single().OfType<PdfPTable>().Single()));
        }
    }
}
