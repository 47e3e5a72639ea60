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
    /// One of 043's report writers in the CreatePdf plug-in (PdfReports2.ReportPdfWriter.WriteSummaryPage, the
    /// mortgage-registration certificate page), run on a made project through PdfWriting.PdfReportWriter.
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

        /// <summary>Runs the writer with TestConsole.exe as the entry assembly, as in the program (the test host has none).</summary>
        static void RunInProgramDomain(string outPdf)
        {
            AppDomain dom = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = PluginArea.Bin });
            try
            {
                dom.ExecuteAssembly(Path.Combine(PluginArea.Bin, "TestConsole.exe"), new string[0]);
                dom.SetData("out", outPdf);
                dom.DoCallBack(WriteHere);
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

            RunInProgramDomain(outPdf);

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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            var pages = (System.Collections.IList)fj.GetMethod("WriteZcbfwf_YC13").Invoke(null, new object[] { gc, "", "" });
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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            object page = fj.GetMethod("WriteQtxm_Xm_DfSh").Invoke(Activator.CreateInstance(fj), new object[] { xm, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)page.GetType().GetMethod("GetRowMaps").Invoke(page, null);
            var total = (System.Collections.Generic.Dictionary<string, string>)page.GetType().GetMethod("GetRowMap").Invoke(page, null);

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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            object page = fj.GetMethod("WriteDjcsfxb_TB_SHST").Invoke(Activator.CreateInstance(fj), new object[] { gc, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)page.GetType().GetMethod("GetRowMaps").Invoke(page, null);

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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            object page = fj.GetMethod("BuildProjectReport").Invoke(Activator.CreateInstance(fj), new object[] { gc, "", "" });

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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            object page = fj.GetMethod("BuildReport3").Invoke(Activator.CreateInstance(fj), new object[] { gc, "", "" });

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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            var pages = (System.Collections.IList)fj.GetMethod("BuildSummaryReport").Invoke(null, new object[] { gc, "", "" });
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

            Type fj = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_FJ");
            var pages = (System.Collections.IList)fj.GetMethod("WriteZjcs_ZB_HB").Invoke(null, new object[] { gc, "", "" });
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)pages[0].GetType().GetProperty("ListDicData").GetValue(pages[0]);
            var total = (System.Collections.Generic.Dictionary<string, string>)pages[0].GetType().GetProperty("DicData").GetValue(pages[0]);

            Assert.Equal("15", rows[0]["Je"]);
            Assert.Equal("15", total["Hj"]);
        }

        static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> RowMaps(object table)
        {
            return (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)table.GetType().GetMethod("GetRowMaps").Invoke(table, null);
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

            Type sl = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_SL");
            var pages = (System.Collections.IList)sl.GetMethod("GetReportData_Sbfl_SL").Invoke(null, new object[] { gc, "", "" });
            var row = RowMaps(pages[0]).Single();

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

            Type sl = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_SL");
            var rows = (System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>)sl.GetMethod("GetReportData_AzFbfFormBT_SL")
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

            Type sl = Assembly.Load("Alvorio.CreatePdf_Core").GetType("Alvorio.CreatePdf.GetReportData_SL");
            var pages = (System.Collections.IList)sl.GetMethod("GetReportData_Csxmfj_SL").Invoke(null, new object[] { gc, "", "" });

            Assert.Equal(2, pages.Count);
            Assert.DoesNotContain("Night work", pages.Cast<object>().SelectMany(RowMaps).SelectMany(r => r.Values));
        }
    }
}
