using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using UglyToad.PdfPig;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>
    /// 043's report writers in the CreatePdf plug-in, run on made projects: pages of PdfReports2.ReportPdfWriter and
    /// PdfReports.PdfReportWriter, written through PdfWriting.PdfReportWriter and read back from the PDF (one cost table
    /// from its PdfPTable), and the page data of Alvorio.CreatePdf.GetReportData_FJ and GetReportData_SL, read from the
    /// rows they return.
    /// </summary>
    public class ReportWriterTests
    {
        /// <summary>
        /// The writer loads simsun.ttc from the fonts folder beside the entry assembly (not in the repo). The system's
        /// DejaVu Sans is written there as a one-font TrueType collection (its table offsets moved past the 16-byte
        /// collection header); it has no Chinese glyphs, so only the Latin text is read back.
        /// </summary>
        static void EnsureTtc()
        {
            string fonts = Path.Combine(PluginArea.Bin, "fonts");
            string ttc = Path.Combine(fonts, "simsun.ttc");
            if (File.Exists(ttc)) return;
            Directory.CreateDirectory(fonts);
            byte[] ttf = File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            int tables = (ttf[4] << 8) | ttf[5];
            for (int i = 0; i < tables; i++)
            {
                int at = 12 + 16 * i + 8;
                uint offset = (uint)(ttf[at] << 24 | ttf[at + 1] << 16 | ttf[at + 2] << 8 | ttf[at + 3]) + 16;
                ttf[at] = (byte)(offset >> 24); ttf[at + 1] = (byte)(offset >> 16); ttf[at + 2] = (byte)(offset >> 8); ttf[at + 3] = (byte)offset;
            }
            byte[] head = { (byte)'t', (byte)'t', (byte)'c', (byte)'f', 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 16 };
            File.WriteAllBytes(ttc, head.Concat(ttf).ToArray());
        }

        /// <summary>
        /// Runs a writer with TestConsole.exe as the entry assembly, as in the program (the test host has none); the
        /// domain's "out" data is the file to write and its "case" data the case name. Returns the domain's "result" data.
        /// </summary>
        internal static object RunInProgramDomain(string outPdf, CrossAppDomainDelegate write, string caseName = null)
        {
            AppDomain dom = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = PluginArea.Bin });
            try
            {
                dom.ExecuteAssembly(Path.Combine(PluginArea.Bin, "TestConsole.exe"), new string[0]);
                dom.SetData("out", outPdf);
                dom.SetData("case", caseName);
                dom.DoCallBack(write);
                return dom.GetData("result");
            }
            finally
            {
                AppDomain.Unload(dom);
            }
        }

        static void WriteHere()
        {
            string outPdf = (string)AppDomain.CurrentDomain.GetData("out");
            Assembly asm = Assembly.Load("Alvorio.CreatePdf_Core");

            var xm = new XmData { Xmxx = new QingBiaoData(), Ztbxx = new QingBiaoData() };
            xm.Xmxx.DicData[DicDataKey.MC] = "Harbour Road Works";
            xm.Xmxx.DicData["sqedqssx"] = "1200";
            xm.Ztbxx.DicData["bh"] = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234";   // 30 characters: drawn as two halves
            xm.Ztbxx.DicData["mrdb_zzjgmc"] = "Bank";
            xm.Ztbxx.DicData["mrdb_zzjgzh"] = "6222";
            xm.Ztbxx.DicData["zsrkc_lxr"] = "Clerk";
            xm.Ztbxx.DicData["zmsq"] = "";

            object title = Activator.CreateInstance(asm.GetType("ReportHeaders.ReportHeaderStyle"), true);
            title.GetType().GetProperty("Title").SetValue(title, "Certificate");
            title.GetType().GetProperty("FontSize").SetValue(title, 16);
            object entry = Activator.CreateInstance(asm.GetType("ReportModels.ReportEntry"), true);
            entry.GetType().GetProperty("ReportChapter").SetValue(entry, "Certificate");
            entry.GetType().GetProperty("ReportTitle").SetValue(entry, title);

            Type writerType = asm.GetType("PdfWriting.PdfReportWriter");
            object writer = Activator.CreateInstance(writerType, outPdf, iTextSharp.text.PageSize.A4, 36f, 36f, 36f, 36f,
                new ClassLog(Path.GetTempPath()));
            writerType.GetMethod("OpenDocument").Invoke(writer, null);
            asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("WriteSummaryPage", new[] { typeof(XmData), entry.GetType(), writerType })
                .Invoke(null, new[] { xm, entry, writer });
            writerType.GetMethod("CloseDocument").Invoke(writer, null);
        }

        [Fact]
        public void SummaryPage_SplitsALongCertifierNumberInTwoHalves()
        {
            EnsureTtc();
            string outPdf = Path.Combine(Path.GetTempPath(), "rpw_" + Guid.NewGuid().ToString("N") + ".pdf");

            RunInProgramDomain(outPdf, WriteHere);

            using (PdfDocument doc = PdfDocument.Open(outPdf))
            {
                string[] words = doc.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text).ToArray();
                Assert.Contains("ABCDEFGHIJKLMNO", words);
                Assert.Contains("PQRSTUVWXYZ1234", words);
                Assert.DoesNotContain("ABCDEFGHIJKLMNOPQRSTUVWXYZ1234", words);
                Assert.Contains("Harbour", words);
            }
        }

        /// <summary>
        /// Opens a PdfWriting.PdfReportWriter on the file named by the domain's "out" data, lets <paramref name="write"/>
        /// (given the plug-in assembly and the writer) fill it and closes it.
        /// </summary>
        static void WriteOut(Action<Assembly, object> write)
        {
            Assembly asm = Assembly.Load("Alvorio.CreatePdf_Core");
            Type writerType = asm.GetType("PdfWriting.PdfReportWriter");
            object writer = Activator.CreateInstance(writerType, (string)AppDomain.CurrentDomain.GetData("out"), iTextSharp.text.PageSize.A4,
                36f, 36f, 36f, 36f, new ClassLog(Path.GetTempPath()));
            writerType.GetMethod("OpenDocument").Invoke(writer, null);
            write(asm, writer);
            writerType.GetMethod("CloseDocument").Invoke(writer, null);
        }

        /// <summary>Opens a writer on the "out" file, lets <paramref name="write"/> fill a chapter of it and closes it.</summary>
        static void WriteChapter(Action<Assembly, object, object, iTextSharp.text.Chapter> write)
        {
            WriteOut((asm, writer) =>
            {
                var chapter = new iTextSharp.text.Chapter(new iTextSharp.text.Paragraph("Units"), 1);
                write(asm, Entry(asm, 9), writer, chapter);
                ((iTextSharp.text.Document)writer.GetType().GetField("PdfDocument").GetValue(writer)).Add(chapter);
            });
        }

        static void WriteDeclarationSummary()
        {
            WriteChapter((asm, entry, writer, chapter) =>
            {
                var unit = new Dwgc(3);
                unit.DicData["Mc"] = "Unit";
                unit.DicData["form_type"] = "申报";
                foreach (string fee in new[] { "12.5", "17.25" })
                {
                    var item = new QingBiaoData();
                    foreach (string key in new[] { "GCORFYNAME", "gongcheng_code", "shuliang", "danwei", "jzgc_feiyong", "anzhuang_feiyong", "shebei_feiyong" })
                        item.DicData[key] = "";
                    item.DicData["SB_TABLE_PART"] = "1";
                    item.DicData["feiyong"] = fee;
                    unit.ListQtxmEx.Add(item);
                }
                asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("WriteSummaryReport", new[] { typeof(XmData), typeof(Dwgc), chapter.GetType(), entry.GetType(), writer.GetType() }).Invoke(null, new[] { new XmData(), unit, chapter, entry, writer });
            });
        }

        /// <summary>
        /// The 申报 summary table (PdfReports2.ReportPdfWriter.WriteSummaryReport) prints the running sum of the fees
        /// in its total row.
        /// </summary>
        [Fact]
        public void DeclarationSummary_PrintsTheFeeTotal()
        {
            Assert.Contains("29.75", WriteAndRead(WriteDeclarationSummary));
        }

        static void WriteEquipmentPage()
        {
            WriteChapter((asm, entry, writer, chapter) =>
            {
                var unit = new Dwgc(3);
                unit.DicData["Mc"] = "Unit";
                unit.DicData["Bh"] = "1";
                var item = new QingBiaoData { DataType = EnumDataType.设备购置费, Level = -9999 };
                foreach (string key in new[] { "Name", "TableExpression1", "TableExpression2", "UnitName", "f_ShenheSl", "f_ShenheUnitPrice", "f_ShenheMoney", "f_JSMoney" })
                    item.DicData[key] = "";
                item.DicData["Code"] = "Pump";
                unit.ListFbfx.Add(item);
                asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("BuildReportSection3").Invoke(null, new[] { unit, chapter, entry, writer });
            });
        }

        /// <summary>
        /// The equipment fee page (PdfReports2.ReportPdfWriter.BuildReportSection3) is written when an equipment item
        /// has level -9999 and none has a positive level.
        /// </summary>
        [Fact]
        public void EquipmentPage_IsWrittenWithoutAPositiveLevel()
        {
            Assert.Contains("Pump", WriteAndRead(WriteEquipmentPage));
        }

        static void WriteProsecutionCover()
        {
            WriteChapter((asm, entry, writer, chapter) =>
            {
                var xm = new XmData { Xmxx = new QingBiaoData(), Ztbxx = new QingBiaoData() };
                xm.Xmxx.DicData[DicDataKey.MC] = "Harbour";
                foreach (string key in new[] { "AH", "JSJKTQYJME", "FY", "YSRXM", "SQSJNK" })
                    xm.Ztbxx.DicData[key] = "";
                xm.Ztbxx.DicData["JCY"] = "Prosecutor";
                asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("WriteCover1_Qi_JALRIREN").Invoke(null, new[] { xm, entry, writer });
            });
        }

        /// <summary>
        /// The prosecution cover (PdfReports2.ReportPdfWriter.WriteCover1_Qi_JALRIREN) is finished when its amount
        /// field is left blank.
        /// </summary>
        [Fact]
        public void ProsecutionCover_IsWrittenWithABlankAmount()
        {
            Assert.Contains("Prosecutor", WriteAndRead(WriteProsecutionCover));
        }

        static Type Fj => Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");

        static Type Sl => Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_SL");

        /// <summary>
        /// The Fujian total-contractor service-fee page (GetReportData_FJ.WriteZcbfwf_YC13): a group (ZcbfwfBt) is listed
        /// with its Zcbfwf rows and its subtotal, and only the group's amount goes into the total; the rows, which the
        /// import also keeps in the list, are not listed a second time.
        /// </summary>
        [Fact]
        public void FujianServiceFeePage_ListsEachGroupWithItsRowsOnce()
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            gc.DicData["Bh"] = "01";
            gc.DicData["Jjms"] = "1";
            var group = new QingBiaoData { DataType = EnumDataType.ZcbfwfBt };
            group.DicData[DicDataKey.XH] = "1";
            group.DicData[DicDataKey.MC] = "Service";
            group.DicData[DicDataKey.HJ] = "30";
            var row = new QingBiaoData { DataType = EnumDataType.Zcbfwf };
            row.DicData[DicDataKey.XH] = "1.1";
            row.DicData[DicDataKey.MC] = "Lifting";
            row.DicData[DicDataKey.HJ] = "30";
            row.DicData[DicDataKey.DJ] = "1000";
            row.DicData[DicDataKey.FL] = "3";
            row.DicData["Fwnr"] = "crane";
            row.DicData["Jsjc"] = "value";
            group.Children.Add(row);
            gc.ListQtxmEx.Add(group);
            gc.ListQtxmEx.Add(row);

            var pages = (System.Collections.IList)Fj.GetMethod("WriteZcbfwf_YC13").Invoke(null, new object[] { gc, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)pages[0].GetType().GetProperty("ListDicData").GetValue(pages[0]);

            Assert.Equal(new[] { "Service", "Lifting", "小计", "合计" }, rows.Select(r => r["Mc"]).ToArray());
            Assert.Equal("crane", rows[1]["Fwnr"]);
        }

        /// <summary>
        /// The project other-fees page (GetReportData_FJ.WriteQtxm_Xm_DfSh): row two shows the category 2 (upkeep)
        /// sum and the total adds every category.
        /// </summary>
        [Fact]
        public void OtherFeesPage_ShowsUpkeepAndCountsItInTheTotal()
        {
            var xm = new XmData();
            xm.Xmxx.DicData["jsxz"] = "New";
            foreach (var c in new[] { new[] { "1", "10" }, new[] { "2", "20" } })
            {
                var fee = new QingBiaoData();
                fee.DicData["lbmc"] = c[0];
                fee.DicData["hj"] = c[1];
                xm.xmdw.ListQtxmEx.Add(fee);
            }

            object page = Fj.GetMethod("WriteQtxm_Xm_DfSh").Invoke(Activator.CreateInstance(Fj), new object[] { xm, "", "" });
            var rows = Rows(page);
            var total = Total(page);

            Assert.Equal("20", rows[1]["hj"]);
            Assert.Equal("30", total["hj"]);
        }

        /// <summary>
        /// The unit measure analysis page (GetReportData_FJ.WriteDjcsfxb_TB_SHST) lists a top-level SBFX measure item
        /// that no FBFX group holds.
        /// </summary>
        [Fact]
        public void MeasureAnalysisPage_ListsATopLevelSbfxItem()
        {
            var gc = new Dwgc(3) { xmParent = new XmData() };
            gc.DicData["Mc"] = "Unit";
            gc.xmParent.Xmxx.DicData["Xmmc"] = "Project";
            var item = new QingBiaoData { DataType = EnumDataType.SBFX };
            item.DicData[DicDataKey.MC] = "Scaffold";
            foreach (string key in new[] { "Sl", "Rgf", "Clf", "Jxf", "Glf", "Dj" }) item.DicData[key] = "1";
            gc.ListCsxm.Add(item);

            object page = Fj.GetMethod("WriteDjcsfxb_TB_SHST").Invoke(Activator.CreateInstance(Fj), new object[] { gc, "", "" });
            var rows = Rows(page);

            Assert.Equal(new[] { "Scaffold" }, rows.Select(r => r["Mc"]).ToArray());
        }

        static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> Rows(object page) =>
            (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)page.GetType().GetMethod("GetRowMaps").Invoke(page, null);

        static System.Collections.Generic.Dictionary<string, string> Total(object page) =>
            (System.Collections.Generic.Dictionary<string, string>)page.GetType().GetMethod("GetRowMap").Invoke(page, null);

        static QingBiaoData Priced(EnumDataType type, string mc, string hj)
        {
            var item = new QingBiaoData { DataType = type };
            item.DicData[DicDataKey.MC] = mc;
            foreach (string key in new[] { "Sl", "Dj", "Rgf", "Clf", "Jxf", "Glf", "Lr" }) item.DicData[key] = "1";
            item.DicData[DicDataKey.HJ] = hj;
            return item;
        }

        /// <summary>
        /// The measure-item page (GetReportData_FJ.BuildProjectReport): a top-level XmSum item is listed in both passes
        /// but counted once in the page total.
        /// </summary>
        [Fact]
        public void MeasureItemPage_CountsATopLevelSummaryItemOnce()
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var item = Priced(EnumDataType.XmSum, "Works", "10000");
            item.DicData[DicDataKey.XH] = "1";
            gc.ListCsxm.Add(item);

            object page = Fj.GetMethod("BuildProjectReport").Invoke(Activator.CreateInstance(Fj), new object[] { gc, "", "" });

            Assert.Equal("1", Total(page).Values.Last());   // the page total, in ten-thousands
        }

        /// <summary>
        /// The highway page (GetReportData_FJ.BuildReport3): a heading in the measure list numbers its children and adds
        /// them to the section and page totals.
        /// </summary>
        [Fact]
        public void HighwayPage_ListsAndTotalsTheChildrenOfAMeasureHeading()
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var heading = new QingBiaoData { DataType = EnumDataType.Gc };
            heading.Children.Add(Priced(EnumDataType.Gcl, "Guard rail", "100"));
            gc.ListCsxm.Add(heading);

            object page = Fj.GetMethod("BuildReport3").Invoke(Activator.CreateInstance(Fj), new object[] { gc, "", "" });

            Assert.Contains(Rows(page), r => r["COL_3"] == "Guard rail" && r["COL_1"] == "1");
            Assert.Equal("100", Rows(page).Last()["COL_13"]);
            Assert.Equal("100", Total(page)["COL_13"]);
        }

        /// <summary>
        /// The waste-fee page (GetReportData_FJ.BuildSummaryReport) without chapters: an item row shows its quantity, and
        /// the total row adds the items.
        /// </summary>
        [Fact]
        public void WasteFeePage_ShowsQuantitiesAndTotalsTheItems()
        {
            var gc = new Dwgc(3);
            gc.DicData["FeiYongHeJiType"] = "只顯示合計";
            var item = new QingBiaoData { DataType = EnumDataType.清单项 };
            item.DicData[DicDataKey.SL] = "3";
            item.DicData[DicDataKey.DJ] = "50";
            item.DicData[DicDataKey.HJ] = "150";
            item.DicData[DicDataKey.FL] = "2";
            item.DicData["Xmlb"] = "1";
            item.DicData["X-單位"] = "t";
            item.DicData["X-廢棄物類別"] = "soil";
            gc.ListQtxmEx.Add(item);

            var pages = (System.Collections.IList)Fj.GetMethod("BuildSummaryReport").Invoke(null, new object[] { gc, "", "" });
            var rows = Rows(pages[0]);

            Assert.Equal("3", rows[0]["X-數量"]);
            Assert.Equal("150", rows.Last()["X-運輸處置費"]);
        }

        /// <summary>
        /// The Hubei lump-sum measure page for the tender limit (GetReportData_FJ.WriteZjcs_ZB_HB): the summary row and
        /// the page total add the category sums.
        /// </summary>
        [Fact]
        public void LumpSumMeasureLimitPage_SummaryRowAddsTheCategories()
        {
            var gc = new Dwgc(3);
            gc.DicData["Jjms"] = "1";
            foreach (var c in new[] { new[] { "0", "10" }, new[] { "1", "5" } })
            {
                var fee = Priced(EnumDataType.Cs, "Fee", c[1]);
                fee.DicData["Xmlb"] = c[0];
                fee.DicData["Bz"] = "";
                gc.ListCsxm.Add(fee);
            }

            var pages = (System.Collections.IList)Fj.GetMethod("WriteZjcs_ZB_HB").Invoke(null, new object[] { gc, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)pages[0].GetType().GetProperty("ListDicData").GetValue(pages[0]);
            var total = (System.Collections.Generic.Dictionary<string, string>)pages[0].GetType().GetProperty("DicData").GetValue(pages[0]);

            Assert.Equal("15", rows[0]["Je"]);
            Assert.Equal("15", total["Hj"]);
        }

        /// <summary>
        /// The project cost summary (GetReportData_FJ.WriteXmhz_SH): a lump-sum measure group row (FenBu) carrying its
        /// subtotal is not added on top of its member row, so line 2.1.2 shows the member amount, as line 2 does.
        /// </summary>
        [Fact]
        public void ProjectSummary_MeasureGroupRowIsNotCountedTwice()
        {
            var xm = new XmData();
            xm.Xmxx.DicData["Mc"] = "Project";
            xm.Xmxx.DicData["Bdh"] = "1";
            foreach (EnumDataType type in new[] { EnumDataType.FenBu, EnumDataType.Cs })
            {
                var item = new QingBiaoData { DataType = type, Cslb = 1, Sublb = 2 };
                item.DicData[DicDataKey.HJ] = "30";
                xm.xmdw.ListCsxm.Add(item);
            }

            object page = Fj.GetMethod("WriteXmhz_SH").Invoke(Activator.CreateInstance(Fj), new object[] { xm, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)page.GetType().GetProperty("ListDicData").GetValue(page);

            Assert.Equal("30", rows.Single(r => r["Xh"] == "2")["Hj"]);
            Assert.Equal("30", rows.Single(r => r["Xh"] == "2.1.2")["Hj"]);
        }

        /// <summary>
        /// The provisional material price page (GetReportData_FJ.WriteClzg_YC): a row whose provisional quantity is left
        /// empty is listed, and the quantity total counts it as 0.
        /// </summary>
        [Fact]
        public void MaterialProvisionalPage_EmptyQuantityCountsAsZero()
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            gc.DicData["Bh"] = "01";
            foreach (string sl in new[] { "", "2" })
            {
                var item = new QingBiaoData { DataType = EnumDataType.Clzg };
                foreach (string key in new[] { "Xh", "Mc", "Dw", "Gg", "QrSl", "QrDj", "QrHj", "CeDj", "CeHj", "Bz" }) item.DicData[key] = "";
                item.DicData["ZgSl"] = sl;
                item.DicData[DicDataKey.DJ] = "5";
                item.DicData[DicDataKey.HJ] = "10";
                gc.ListQtxmEx.Add(item);
            }

            var pages = (System.Collections.IList)Fj.GetMethod("WriteClzg_YC").Invoke(null, new object[] { gc, "", "" });
            var total = (System.Collections.Generic.Dictionary<string, string>)pages[0].GetType().GetProperty("DicData").GetValue(pages[0]);

            Assert.Equal("2", total["Sl"]);
            Assert.Equal("20", total["Hj"]);
        }

        /// <summary>
        /// The water-works equipment fee page (GetReportData_SL.GetReportData_Sbfl_SL) copies the equipment name and
        /// model as text; only the fee columns go through the amount formatter.
        /// </summary>
        [Fact]
        public void WaterWorksEquipmentFeePage_KeepsTheEquipmentNameAndModel()
        {
            var gc = new Dwgc(3);
            var fee = new QingBiaoData();
            fee.DicData["Fylb"] = "设备费用";
            fee.DicData[DicDataKey.XH] = "1";
            fee.DicData[DicDataKey.MC] = "Pumping station";
            fee.DicData["字段_设备名称"] = "Pump";
            fee.DicData["字段_规格型号"] = "XG-200";
            foreach (string key in new[] { "字段_人工费", "字段_材料费", "字段_机具费", "字段_人材机小计", "字段_管理费利润", "字段_备注" }) fee.DicData[key] = "";
            gc.ListGfsj.Add(fee);

            var pages = (System.Collections.IList)Sl.GetMethod("GetReportData_Sbfl_SL").Invoke(null, new object[] { gc, "", "" });
            var row = Rows(pages[0]).Single();

            Assert.Equal("Pump", row["字段_设备名称"]);
            Assert.Equal("XG-200", row["字段_规格型号"]);
        }

        /// <summary>
        /// The water-works install bill (GetReportData_SL.GetReportData_AzFbfFormBT_SL): each heading with code
        /// 010201002 shows the sum of its own children with that code.
        /// </summary>
        [Fact]
        public void WaterWorksInstallBill_EachHeadingShowsItsOwnChildrenSum()
        {
            var list = new System.Collections.Generic.List<QingBiaoData>();
            foreach (string hj in new[] { "100", "50" })
            {
                var heading = new QingBiaoData { DataType = EnumDataType.Data, Level = 1 };
                heading.DicData[DicDataKey.BH] = "01";
                heading.DicData[DicDataKey.MC] = "Heading";
                heading.DicData[DicDataKey.HJ] = "0";
                heading.DicData["Fbcch"] = "010201002";
                heading.DicData["bz"] = "";
                var item = new QingBiaoData { DataType = EnumDataType.Fbfx, Level = 2 };
                item.DicData[DicDataKey.BH] = "010201002";
                item.DicData[DicDataKey.HJ] = hj;
                foreach (string key in new[] { "Sl", "Sbf", "Dj" }) item.DicData[key] = "0";
                foreach (string key in new[] { "Mc", "Xmtz", "specsxznamecch", "bz", "fbcch" }) item.DicData[key] = "";
                list.Add(heading);
                list.Add(item);
            }

            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)Sl.GetMethod("GetReportData_AzFbfFormBT_SL")
                .Invoke(null, new object[] { list, new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>() });

            Assert.Equal(new[] { "100", "50" }, new[] { rows[0]["hj"], rows[2]["hj"] });
        }

        /// <summary>
        /// The water-works measure pages (GetReportData_SL.GetReportData_Csxmfj_SL) get one table per measure item at
        /// level 9 in each of its two lists (9 and -200, 9 and -400); an item at level 2 gets none.
        /// </summary>
        [Fact]
        public void WaterWorksMeasurePages_ListOnlyItemsAtTheNamedLevels()
        {
            var gc = new Dwgc(3);
            foreach (var m in new[] { new { Mc = "Scaffold", Level = 9 }, new { Mc = "Night work", Level = 2 } })
            {
                var item = new QingBiaoData { DataType = EnumDataType.AllData, Level = m.Level };
                item.DicData[DicDataKey.MC] = m.Mc;
                item.DicData[DicDataKey.HJ] = "10";
                gc.ListCsxm.Add(item);
            }

            var pages = (System.Collections.IList)Sl.GetMethod("GetReportData_Csxmfj_SL").Invoke(null, new object[] { gc, "", "" });

            Assert.Equal(2, pages.Count);
            Assert.DoesNotContain("Night work", pages.Cast<object>().SelectMany(Rows).SelectMany(r => r.Values));
        }

        /// <summary>
        /// Runs one of the cases below (a static method given the plug-in assembly and an open PdfWriting.PdfReportWriter)
        /// with TestConsole.exe as the entry assembly, and returns the words of the PDF it wrote.
        /// </summary>
        static string[] WriteCase(string name) => WriteAndRead(WriteCaseHere, name);

        static void WriteCaseHere()
        {
            WriteOut((asm, writer) => typeof(ReportWriterTests).GetMethod((string)AppDomain.CurrentDomain.GetData("case"), BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new[] { asm, writer }));
        }

        /// <summary>Calls the PdfReports.PdfReportWriter writer of that name taking these arguments.</summary>
        static void Write(Assembly asm, string method, params object[] args)
        {
            asm.GetType("PdfReports.PdfReportWriter").GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Single(m => m.Name == method && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())))
                .Invoke(null, args);
        }

        /// <summary>Calls a writer that adds its section to a chapter, then adds the chapter to the document.</summary>
        static void WriteSection(Assembly asm, object writer, string method, Dwgc gc)
        {
            var chapter = (iTextSharp.text.Chapter)writer.GetType().GetMethod("CreateChapter").Invoke(writer, new object[] { "Unit", true });
            Write(asm, method, gc, chapter, Entry(asm), writer);
            ((iTextSharp.text.Document)writer.GetType().GetField("PdfDocument").GetValue(writer)).Add(chapter);
        }

        /// <summary>The settings the writers read: title (of that font size), header, content and a printed sum row.</summary>
        static object Entry(Assembly asm, int titleSize = 16)
        {
            object entry = Activator.CreateInstance(asm.GetType("ReportModels.ReportEntry"), true);
            Set(entry, "ReportChapter", "Report");
            object title = Style(asm, "ReportHeaders.ReportHeaderStyle", titleSize);
            Set(title, "Title", "Report");
            Set(entry, "ReportTitle", title);
            Set(entry, "ReportTableHeader", Style(asm, "ReportTables.TableBlock", 9));
            Set(entry, "ReportTableContent", Style(asm, "ReportStyles.TextStyle", 9));
            object sum = Style(asm, "ExtendedCellModels.ExtendedCell", 9);
            Set(sum, "IsPrint", true);
            Set(entry, "ReportTableSum", sum);
            return entry;
        }

        static object Style(Assembly asm, string type, int fontSize)
        {
            object style = Activator.CreateInstance(asm.GetType(type), true);
            Set(style, "FontSize", fontSize);
            return style;
        }

        static void Set(object o, string property, object value) => o.GetType().GetProperty(property).SetValue(o, value);

        /// <summary>A field name the writers take from their string table.</summary>
        static string Key(Assembly asm, int id) =>
            (string)asm.GetType("Resources.NativeCryptoHelper").GetMethod("DecryptPayloadText").Invoke(null, new object[] { id });

        /// <summary>
        /// The summary chapter (PdfReports.PdfReportWriter.WriteSummaryChapter): a flagged sub-project with no
        /// installation summary shows no installation amount, though the one before it had one.
        /// </summary>
        [Fact]
        public void SummaryChapter_SubProjectWithoutASummaryShowsNoEarlierAmount()
        {
            string[] words = WriteCase(nameof(SummaryChapterCase));

            Assert.Contains("Beta", words);
            Assert.Equal(2, words.Count(w => w == "111"));   // Alpha's row and the totals row
        }

        static void SummaryChapterCase(Assembly asm, object writer)
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Harbour";
            xm.xmdw.DicData["Sfzdxmgc"] = "否";
            foreach (string name in new[] { "Alpha", "Beta" })
            {
                var gc = new Dwgc(3);
                gc.DicData["Sfzdxmgc"] = "是";
                gc.DicData["Dwgcmc"] = name;
                xm.gGcList.Add(gc);
            }
            var install = new QingBiaoData();
            install.DicData["Hzgclb"] = "安装工程";
            install.DicData["Rchj"] = "111";
            xm.gGcList[1].ListDwhz.Add(install);
            Write(asm, "WriteSummaryChapter", xm, Entry(asm), writer);
        }

        /// <summary>The detail chapter (WriteDetailChapter): its sum row holds the sum of the listed amounts.</summary>
        [Fact]
        public void DetailChapter_SumRowAddsTheListedAmounts()
        {
            string[] words = WriteCase(nameof(DetailChapterCase));

            Assert.Contains("10", words);
            Assert.Contains("15", words);
        }

        static void DetailChapterCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            foreach (string amount in new[] { "10", "5" })
            {
                var row = new QingBiaoData { DataType = EnumDataType.CurrentTable };
                foreach (int id in new[] { 12214, 12252, 12328, 20646, 12366 })
                {
                    row.DicData[Key(asm, id)] = "";
                }
                row.DicData[Key(asm, 18930)] = amount;
                gc.ListFbfx.Add(row);
            }
            WriteSection(asm, writer, "WriteDetailChapter", gc);
        }

        /// <summary>
        /// The bill and measure report (WriteReportChapter): a category 2 measure item's group row shows the totals of
        /// its priced children.
        /// </summary>
        [Fact]
        public void MeasureReport_GroupRowShowsItsChildrensTotals()
        {
            string[] words = WriteCase(nameof(MeasureGroupCase));

            Assert.Contains("Scaffold", words);
            Assert.Equal(2, words.Count(w => w == "42"));   // the stated total and unit price times quantity
        }

        static void MeasureGroupCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var group = new QingBiaoData { DataType = EnumDataType.QingDan, Cslb = 2 };
            group.DicData["Col3"] = "G1";
            group.DicData["Col5"] = "Scaffold";
            var child = new QingBiaoData { DataType = EnumDataType.Child };
            child.DicData[DicDataKey.HJ] = "42";
            child.DicData["综合单价"] = "6";
            child.DicData["工程量"] = "7";
            group.Children.Add(child);
            gc.ListCsxm.Add(group);
            WriteSection(asm, writer, "WriteReportChapter", gc);
        }

        /// <summary>
        /// The project report (WriteReportChapter2) of a list with a department row and no specialty row lists the
        /// project rows.
        /// </summary>
        [Fact]
        public void ProjectReport_DepartmentRowWithoutASpecialtyRowIsListed()
        {
            string[] words = WriteCase(nameof(DepartmentRowCase));

            Assert.Contains("Paving", words);
        }

        static void DepartmentRowCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            gc.DicData["Bh"] = "01";
            var row = new QingBiaoData { DataType = EnumDataType.Project };
            row.DicData["Type"] = "部门分部分项";
            row.DicData[Key(asm, 11678)] = "1";
            row.DicData[Key(asm, 12252)] = "Paving";
            row.DicData[DicDataKey.DW] = "m2";
            row.DicData[DicDataKey.SL] = "5";
            row.DicData[DicDataKey.DJ] = "5";
            row.DicData[DicDataKey.HJ] = "25";
            gc.ListFbfx.Add(row);
            WriteSection(asm, writer, "WriteReportChapter2", gc);
        }

        /// <summary>The cover page (WriteSummaryPage) of a project whose amount is not filled in yet.</summary>
        [Fact]
        public void CoverPage_EmptyAmountIsWritten()
        {
            string[] words = WriteCase(nameof(CoverPageCase));

            Assert.Contains("Harbour", words);
        }

        static void CoverPageCase(Assembly asm, object writer)
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Harbour Road";
            foreach (int id in new[] { 19468, 19744, 20018, 20162, 32804 })
            {
                xm.Ztbxx.DicData[Key(asm, id)] = "";
            }
            Write(asm, "WriteSummaryPage", xm, Entry(asm), writer);
        }

        /// <summary>
        /// The categorized summary (WriteCategorizedReport): an other-charges row fills the table's six columns, so the
        /// total row after it is printed with the charge's amount.
        /// </summary>
        [Fact]
        public void CategorizedReport_OtherChargeAndItsTotalArePrinted()
        {
            string[] words = WriteCase(nameof(CategorizedReportCase));

            Assert.Contains("Remark", words);
            Assert.Equal(2, words.Count(w => w == "77"));   // the charge's row and the total row
        }

        static void CategorizedReportCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var item = new QingBiaoData { DataType = EnumDataType.邮箱 };
            item.DicData[Key(asm, 59988)] = Key(asm, 11482);
            foreach (int id in new[] { 18930, 20808, 20818 })
            {
                item.DicData[Key(asm, id)] = "";
            }
            gc.ListFbfx.Add(item);
            var fee = new QingBiaoData();
            fee.DicData[Key(asm, 18930)] = "77";
            fee.DicData[Key(asm, 22364)] = "x";
            fee.DicData[Key(asm, 11678)] = "1";
            fee.DicData[Key(asm, 12252)] = "Fee";
            fee.DicData[Key(asm, 18730)] = "Remark";
            gc.ListQtxm.Add(fee);
            WriteSection(asm, writer, "WriteCategorizedReport", gc);
        }

        /// <summary>
        /// The child-item report (WriteChildItemReport): its total row adds the amounts of the rows it lists, not those of
        /// matching rows of another item type that it leaves out.
        /// </summary>
        [Fact]
        public void ChildItemReport_TotalAddsTheListedRows()
        {
            string[] words = WriteCase(nameof(ChildItemReportCase));

            Assert.Contains("Block", words);
            Assert.Equal(2, words.Count(w => w == "300"));   // the listed row and the total row
        }

        static void ChildItemReportCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            var child = new QingBiaoData();
            child.DicData["xmmc_edit"] = "Hall";
            child.DicData["qdlb_edit"] = "Main";
            child.DicData[Key(asm, 18362)] = "C1";
            var group = new QingBiaoData();
            group.Children.Add(child);
            gc.ListJjcx.Add(group);
            foreach (var (type, name, amount) in new[] { ("单项工程", "Block", "300"), ("分部分项工程", "Works", "120") })
            {
                var row = new QingBiaoData();
                row.DicData[Key(asm, 39582)] = "C1";
                row.DicData["Xmlb"] = type;
                row.DicData[DicDataKey.XH] = "1";
                row.DicData[DicDataKey.MC] = name;
                row.DicData[DicDataKey.HJ] = amount;
                row.DicData["bz"] = "";
                gc.ListQtxm.Add(row);
            }
            WriteSection(asm, writer, "WriteChildItemReport", gc);
        }

        /// <summary>
        /// The fee section (WriteReportSection): two numbered rows of one sub-project get two numbers, the series going on
        /// from one row to the next rather than starting again.
        /// </summary>
        [Fact]
        public void ReportSection_RowsOfASubProjectCountOn()
        {
            string[] words = WriteCase(nameof(ReportSectionCase));

            int fence = Array.IndexOf(words, "Fence");
            int gate = Array.IndexOf(words, "Gate");
            Assert.True(fence > 0 && gate > 0);
            Assert.NotEqual(words[fence - 1], words[gate - 1]);   // each row's number stands just before its name
        }

        static void ReportSectionCase(Assembly asm, object writer)
        {
            var gc = new Dwgc(3);
            gc.DicData["Mc"] = "Unit";
            gc.DicData[Key(asm, 39558)] = Key(asm, 39594);
            var child = new QingBiaoData();
            child.DicData[Key(asm, 18362)] = "C1";
            child.DicData[Key(asm, 39570)] = "Site";
            var group = new QingBiaoData();
            group.Children.Add(child);
            gc.ListJjcx.Add(group);
            foreach (string name in new[] { "Fence", "Gate" })
            {
                var row = new QingBiaoData();
                row.DicData[DicDataKey.XH] = "0";
                row.DicData[Key(asm, 39582)] = "C1";
                row.DicData[Key(asm, 22338)] = Key(asm, 41570);
                row.DicData["Fylb"] = Key(asm, 41570);
                row.DicData[DicDataKey.MC] = name;
                row.DicData[DicDataKey.JS] = "100";
                row.DicData[DicDataKey.FL] = "5";
                row.DicData[DicDataKey.HJ] = "5";
                gc.ListDwhz.Add(row);
            }
            WriteSection(asm, writer, "WriteReportSection", gc);
        }

        /// <summary>
        /// Writes one page of PdfReports2.ReportPdfWriter (called with the data, then a chapter where the writer takes
        /// one, the entry and the writer) into the file named by the domain's "out" data. The entry has 9-point title,
        /// table and sum styles and prints the sum row.
        /// </summary>
        static void WritePage(string method, object data)
        {
            WriteOut((asm, writer) =>
            {
                object entry = Entry(asm, 9);
                MethodInfo page = asm.GetType("PdfReports2.ReportPdfWriter").GetMethod(method);
                if (page.GetParameters().Length == 4)
                {
                    var chapter = new iTextSharp.text.Chapter(new iTextSharp.text.Paragraph("Report"), 1);
                    page.Invoke(null, new[] { data, chapter, entry, writer });
                    ((iTextSharp.text.Document)writer.GetType().GetField("PdfDocument").GetValue(writer)).Add(chapter);
                }
                else
                {
                    page.Invoke(null, new[] { data, entry, writer });
                }
            });
        }

        static string[] WriteAndRead(CrossAppDomainDelegate write, string caseName = null)
        {
            return WriteAndReadPlaced(write, caseName).Select(w => w.Text).ToArray();
        }

        static void WriteStatement()
        {
            var unit = new Dwgc(3);
            unit.DicData["Mc"] = "Unit";
            unit.DicData["Bh"] = "01";
            var row = new QingBiaoData();
            row.DicData["SourceTableName"] = "清表";
            row.DicData["F_单个字符排序"] = "A";
            row.DicData["F_分部分项名称排序"] = "1";
            row.DicData["F_名称"] = "Earthworks";
            row.DicData["F_计量单位"] = "m3";
            row.DicData["F_工程数量"] = "200";
            row.DicData["F_要乘的百分比"] = "0.4";
            row.DicData["F_该分部工程量"] = "80";
            unit.ListQtxmEx.Add(row);
            WritePage("WriteStatementPage", unit);
        }

        /// <summary>
        /// The statement page (ReportPdfWriter.WriteStatementPage) lists a row whose unit is a symbol and shows the
        /// share left for the cost quantity: one minus the listed shares.
        /// </summary>
        [Fact]
        public void StatementPage_RowWithAUnitSymbol_LeavesTheRestOfTheShare()
        {
            string[] words = WriteAndRead(WriteStatement);

            Assert.Contains("Earthworks", words);
            Assert.Contains("0.6", words);
        }

        static void WriteReceipt()
        {
            var xm = new XmData();
            xm.Xmxx.DicData["MC"] = "Harbour";
            xm.Ztbxx.DicData["CPMC"] = "Bicycle";
            WritePage("WriteReceiptPage2", xm);
        }

        /// <summary>
        /// The receipt page (ReportPdfWriter.WriteReceiptPage2) of a record whose item name (CPMC, the text the cover
        /// page WriteCoverPage3 wraps) is ordinary text is finished and shows the name.
        /// </summary>
        [Fact]
        public void ReceiptPage_ItemNameAsText_IsWritten()
        {
            string[] words = WriteAndRead(WriteReceipt);

            Assert.Contains("Bicycle", words);
        }

        static void WriteContractCover()
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Harbour Road Works";
            foreach (string key in new[] { "甲方单位", "乙方单位", "丙方单位", "项目名称", "合同价款_最高限价", "订立时间", "编制时间_发包日期", "归档时间" })
                xm.Ztbxx.DicData[key] = "";
            xm.Ztbxx.DicData["合同编号"] = "HT-0815";
            WritePage("WriteBDCover1_HN", xm);
        }

        /// <summary>The contract cover (ReportPdfWriter.WriteBDCover1_HN) is drawn for a contract whose amount is left blank.</summary>
        [Fact]
        public void ContractCover_BlankAmount_IsDrawn()
        {
            string[] words = WriteAndRead(WriteContractCover);

            Assert.Contains("HT-0815", words);
        }

        /// <summary>Runs a writer in the program's domain into a new PDF and returns each word of it with its left edge.</summary>
        static (string Text, double Left)[] WriteAndReadPlaced(CrossAppDomainDelegate write, string caseName = null)
        {
            EnsureTtc();
            string outPdf = Path.Combine(Path.GetTempPath(), "rpw_" + Guid.NewGuid().ToString("N") + ".pdf");
            RunInProgramDomain(outPdf, write, caseName);
            using (PdfDocument doc = PdfDocument.Open(outPdf))
            {
                return doc.GetPages().SelectMany(p => p.GetWords()).Select(w => (w.Text, w.BoundingBox.Left)).ToArray();
            }
        }

        static void WriteContractCoverWithDates()
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Harbour Road Works";
            foreach (string key in new[] { "甲方单位", "乙方单位", "丙方单位", "项目名称", "合同价款_最高限价", "订立时间", "合同编号" })
                xm.Ztbxx.DicData[key] = "";
            xm.Ztbxx.DicData["编制时间_发包日期"] = "2021-03-05";
            xm.Ztbxx.DicData["归档时间"] = "2022-07-09";
            WritePage("WriteBDCover1_HN", xm);
        }

        /// <summary>
        /// The contract cover (ReportPdfWriter.WriteBDCover1_HN) with the signing and archive dates filled in: the archive
        /// date stands by the archive label on the left, the signing date by the signing label on the right.
        /// </summary>
        [Fact]
        public void ContractCover_EachDateStandsByItsOwnLabel()
        {
            var words = WriteAndReadPlaced(WriteContractCoverWithDates);

            Assert.True(words.Single(w => w.Text.StartsWith("2022")).Left < 200);
            Assert.True(words.Single(w => w.Text.StartsWith("2021")).Left > 300);
        }

        static void WriteUnitCosts()
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Works";
            var unit = new Dwgc(3);
            unit.DicData["单位工程目录名称"] = "Hall";
            foreach (string amount in new[] { "120", "30.5" })
            {
                var labour = new QingBiaoData();
                labour.DicData["费用性质"] = "人工费";
                labour.DicData["造价"] = amount;
                unit.ListDwhz.Add(labour);
            }
            xm.gGcList.Add(unit);
            WritePage("AddGroupedReportChapter", xm);
        }

        static void WriteExclusionsChapter()
        {
            var unit = new Dwgc(3);
            unit.DicData["Mc"] = "Unit";
            unit.DicData["Bh"] = "01";
            var item = new QingBiaoData();
            item.DicData["Sort"] = "1";
            item.DicData["QDMC"] = "Footing";
            item.DicData["QDBH"] = "0101";
            item.DicData["JLDW"] = "m3";
            item.DicData["合价"] = "250";
            unit.ListQtxm.Add(item);
            WritePage("WriteChapterWithExclusions", unit);
        }

        /// <summary>
        /// The bill chapter (ReportPdfWriter.WriteChapterWithExclusions) writes a row's unit under 单位 (the third column)
        /// and its price under 价格(元) (the last), the sum row's total under the price too.
        /// </summary>
        [Fact]
        public void ExclusionsChapter_UnitAndPriceStandUnderTheirHeaders()
        {
            var words = WriteAndReadPlaced(WriteExclusionsChapter);

            double unitLeft = words.Single(w => w.Text == "m3").Left;
            Assert.Equal(2, words.Count(w => w.Text == "250"));   // the row and the sum row
            Assert.All(words.Where(w => w.Text == "250"), w => Assert.True(w.Left > unitLeft + 100));
        }

        /// <summary>
        /// The unit cost summary (ReportPdfWriter.AddGroupedReportChapter): a unit with two labour rows shows their sum
        /// in its labour cell, the figure the totals row adds up.
        /// </summary>
        [Fact]
        public void UnitCostSummary_UnitWithTwoLabourRows_ShowsTheirSum()
        {
            string[] words = WriteAndRead(WriteUnitCosts);

            Assert.Equal(2, words.Count(w => w == "150.5"));
        }

        /// <summary>
        /// The cost table of the summary chapter (ReportPdfWriter.WriteCostTable) writes a sub-item whose code has no
        /// rate block in the rates list; its rate cells stay blank.
        /// </summary>
        [Fact]
        public void CostTable_SubItemWithoutARateBlock_IsWritten()
        {
            var parent = new QingBiaoData();
            foreach (string key in new[] { DicDataKey.BH, DicDataKey.MC, DicDataKey.DW })
                parent.DicData[key] = "P";
            parent.DicData[DicDataKey.SL] = "10";
            parent.DicData[DicDataKey.DJ] = "0";
            var item = new QingBiaoData();
            item.DicData[DicDataKey.BH] = "0101001";
            item.DicData[DicDataKey.MC] = "Footing";
            item.DicData[DicDataKey.DW] = "m3";
            item.DicData[DicDataKey.SL] = "2.5";
            item.DicData[DicDataKey.DJ] = "400";
            foreach (string key in new[] { "ConvertDl", "ConvertRGF", "ShedianRGF", "Shenhe", "ShechaiRGF", "GuanLiRGF", "JiXieFei",
                "QiTaRGF", "ZhengCaiDi", "JiJieFei", "RenGongFei" })
                item.DicData[key] = "";
            parent.Children.Add(item);

            Assembly asm = Assembly.Load("Alvorio.CreatePdf_Core");
            Type writerType = asm.GetType("PdfWriting.PdfReportWriter");
            object writer = Activator.CreateInstance(writerType, Path.Combine(Path.GetTempPath(), "rpw_" + Guid.NewGuid().ToString("N") + ".pdf"),
                iTextSharp.text.PageSize.A4, 36f, 36f, 36f, 36f, new ClassLog(Path.GetTempPath()));
            var table = new iTextSharp.text.pdf.PdfPTable(17);
            asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("WriteCostTable", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { parent, new System.Collections.Generic.List<QingBiaoData>(), new System.Collections.Generic.List<QingBiaoData>(),
                    table, writer, new iTextSharp.text.Font() });

            var texts = table.Rows.SelectMany(r => r.GetCells()).Where(c => c != null && c.Phrase != null).Select(c => c.Phrase.Content).ToArray();
            Assert.Contains("Footing", texts);
            Assert.Contains("100", texts);   // 400 × 2.5 / 10
        }

        static void WriteUnitBudget()
        {
            var unit = new Dwgc(3);
            unit.DicData["Mc"] = "Unit";
            unit.DicData["Bh"] = "Clerk";
            var row = new QingBiaoData();
            row.DicData["SFLJ"] = "2";
            row.DicData["FXHJ"] = "55";
            row.DicData["ZCGJ"] = "66";
            var numbered = new QingBiaoData();
            numbered.DicData["SFLJ"] = "1";
            numbered.DicData["BTH"] = "Roads";
            numbered.DicData["FXHJ"] = "77";
            numbered.DicData["ZCGJ"] = "88";
            unit.ListDwhz.Add(numbered);
            unit.ListDwhz.Add(row);
            WritePage("BuildReport3", unit);
        }

        /// <summary>
        /// The unit budget table (ReportPdfWriter.BuildReport3) prints a numbered row (SFLJ 1) and the supplementary row
        /// (SFLJ 2) with their amounts.
        /// </summary>
        [Fact]
        public void UnitBudget_NumberedAndSupplementaryRowsArePrinted()
        {
            string[] words = WriteAndRead(WriteUnitBudget);

            Assert.Contains("Roads", words);
            Assert.Contains("77", words);
            Assert.Contains("55", words);
            Assert.Contains("66", words);
        }

        static void WriteSubprojectSummary()
        {
            WriteOut((asm, writer) =>
            {
                var xm = new XmData();
                xm.Xmxx.DicData[DicDataKey.MC] = "Works";
                var unit = new Dwgc(2);
                unit.DicData["gc_mc"] = "Hall";
                unit.DicData["sjje"] = "900";
                var child = new Dwgc(3);
                child.DicData["je"] = "48";
                child.DicData["sl"] = "7";
                unit.Children.Add(child);
                xm.gGcList.Add(unit);
                object entry = Entry(asm, 9);
                asm.GetType("PdfReports2.ReportPdfWriter").GetMethod("WriteSummaryChapter", new[] { typeof(XmData), entry.GetType(), writer.GetType() })
                    .Invoke(null, new[] { xm, entry, writer });
            });
        }

        /// <summary>
        /// The sub-project summary (ReportPdfWriter.WriteSummaryChapter(XmData, …)) prints its children's summed quantity
        /// under the quantity header ("Number"), left of their summed amount under "Sum".
        /// </summary>
        [Fact]
        public void SubprojectSummary_ChildQuantityStandsLeftOfTheAmount()
        {
            var words = WriteAndReadPlaced(WriteSubprojectSummary);

            Assert.True(LeftOf(words, "7") < LeftOf(words, "48"));
        }

        static void WriteFeeTable()
        {
            var xm = new XmData();
            xm.Xmxx.DicData[DicDataKey.MC] = "Works";
            xm.Xmxx.DicData["xmfl"] = "公民用建筑";
            var unit = new Dwgc(3);
            unit.DicData["Mc"] = "Hall";
            unit.DicData["Ejlb"] = "取费";
            unit.DicData["Zzj"] = "1000";
            unit.DicData["szje"] = "11";
            unit.DicData["hzje"] = "22";
            unit.DicData["hjje"] = "33";
            unit.DicData["kcje"] = "44";
            xm.gGcList.Add(unit);
            WritePage("BuildPdfReport", xm);
        }

        /// <summary>
        /// The civil-building fee table (ReportPdfWriter.BuildPdfReport) prints the submitted, deducted, reduced and
        /// increased amounts in the order of its headers (送审, 扣除, 核减, 核增).
        /// </summary>
        [Fact]
        public void FeeTable_AmountsFollowTheHeaderOrder()
        {
            var words = WriteAndReadPlaced(WriteFeeTable);

            Assert.Equal(new[] { "11", "44", "33", "22" }, new[] { "11", "22", "33", "44" }.OrderBy(t => LeftOf(words, t)).ToArray());
        }

        /// <summary>
        /// Runs the PdfReports2.ReportPdfWriter writer of that name on the data <paramref name="args"/> makes, then WriteChapter's
        /// chapter, entry and writer, and <paramref name="extra"/>.
        /// </summary>
        static void WriteIntoChapter(string method, Func<Assembly, object[]> args, params object[] extra)
        {
            WriteChapter((asm, entry, writer, chapter) =>
            {
                object[] all = args(asm).Concat(new[] { chapter, entry, writer }).Concat(extra).ToArray();
                asm.GetType("PdfReports2.ReportPdfWriter").GetMethods().Single(m => m.Name == method && m.GetParameters().Length == all.Length
                    && m.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(all[i])).All(b => b))
                    .Invoke(null, all);
            });
        }

        static void WriteMeasureSummary()
        {
            WriteIntoChapter("WriteSummaryPage", asm =>
            {
                var unit = new Dwgc(3);
                unit.DicData["Mc"] = "Unit";
                var heading = new QingBiaoData();
                heading.DicData[Key(asm, 39570)] = "Site";
                heading.DicData[Key(asm, 18362)] = "C1";
                var group = new QingBiaoData();
                group.Children.Add(heading);
                unit.ListJjcx.Add(group);
                var item = new QingBiaoData { Cslb = 1 };
                item.DicData[Key(asm, 39582)] = "C1";
                item.DicData["Xmlb"] = "";
                item.DicData[DicDataKey.BH] = "B7";
                item.DicData[DicDataKey.MC] = "Fence";
                item.DicData[Key(asm, 18948)] = "";
                item.DicData[DicDataKey.FL] = "5";
                item.DicData[DicDataKey.HJ] = "40";
                item.DicData[Key(asm, 18730)] = "";
                unit.ListCsxm.Add(item);
                return new object[] { unit };
            });
        }

        /// <summary>The measure summary page (ReportPdfWriter.WriteSummaryPage(ReportData, …)) numbers a heading's first ordinary item 1.</summary>
        [Fact]
        public void MeasureSummaryPage_FirstItemIsNumberedOne()
        {
            string[] words = WriteAndRead(WriteMeasureSummary);

            Assert.Equal("1", words[Array.IndexOf(words, "B7") - 1]);
        }

        static void WriteUnitTableWithZhf()
        {
            WriteIntoChapter("WriteReport", asm =>
            {
                var xm = new XmData();
                xm.Xmxx.DicData["xmlsh"] = "1";
                var unit = new Dwgc(3);
                unit.DicData["Mc"] = "Unit";
                unit.DicData["jsqdsh"] = "1";
                var item = new QingBiaoData();
                item.DicData[DicDataKey.BH] = "0101";
                item.DicData[DicDataKey.MC] = "Footing";
                item.DicData[DicDataKey.DW] = "m3";
                foreach (string key in new[] { "rgf", "clf", "jxf", "glf", "gf", "lrf", "sf" })
                    item.DicData[key] = "";
                item.DicData["zhf"] = "777";
                unit.ListFbfx.Add(item);
                return new object[] { xm, unit };
            });
        }

        /// <summary>The unit table (ReportPdfWriter.WriteReport) of a unit with jsqdsh "1" takes the layout with the zhf column.</summary>
        [Fact]
        public void UnitTable_WithZhfLayout_PrintsTheZhf()
        {
            string[] words = WriteAndRead(WriteUnitTableWithZhf);

            Assert.Contains("777", words);
        }

        static void WriteUnitCostTable()
        {
            WriteIntoChapter("BuildReportChapter", asm =>
            {
                var unit = new Dwgc(3);
                unit.DicData["Mc"] = "Unit";
                unit.DicData["Bh"] = "01";
                var top = new QingBiaoData();
                foreach (string key in new[] { "GCBH", "MC", "SL", "XXSL", "LCBALL", "ZCJEJSE", "ZB_ZCJE", "LCBJJJSE" })
                    top.DicData[key] = "";
                foreach (int id in new[] { 20788, 15814, 20646 })
                    top.DicData[Key(asm, id)] = "";
                var child = new QingBiaoData();
                child.DicData["ChildrenLevel"] = "1";
                foreach (string key in new[] { "GCBH", "MC", "SL", "ZJGF_SB", "ZCJEJSE" })
                    child.DicData[key] = "";
                child.DicData["DJ2"] = "1";
                child.DicData["ZJGF_WBF"] = "11";
                child.DicData["ZJGF_YJ"] = "22";
                child.DicData["ZJGF_FY"] = "33";
                child.DicData["ZJGF_DY"] = "44";
                child.DicData["ZJGF_ZZ"] = "55";
                top.Children.Add(child);
                unit.ListFbfx.Add(top);
                return new object[] { unit };
            }, "");
        }

        /// <summary>
        /// The unit cost table (ReportPdfWriter.BuildReportChapter(ReportData, …, reportType)) writes a child's direct, night,
        /// weather, temporary-works and transport figures in the order of its headers (直接工程费, 夜间, 风雨, 临时设施, 运杂).
        /// </summary>
        [Fact]
        public void UnitCostTable_FiguresFollowTheHeaderOrder()
        {
            var words = WriteAndReadPlaced(WriteUnitCostTable);

            string[] figures = { "11", "22", "33", "44", "55" };
            Assert.Equal(figures, figures.OrderBy(t => words.Where(w => w.Text == t).Min(w => w.Left)).ToArray());
        }

        static double LeftOf((string Text, double Left)[] words, string text) => words.First(w => w.Text == text).Left;
    }
}
