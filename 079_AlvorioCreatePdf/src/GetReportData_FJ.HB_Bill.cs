/*
 * Builds the row data for two report pages from one Dwgc: a table of sections, items and
 * unit-price measures, and a sign-off variant with the same layout. Each method first walks
 * gc.ListFbfx to write section header rows, item rows and section subtotal rows. It then writes a
 * measures block from the QingDan entries of gc.ListCsxm. All rows go into a single ReportData as
 * dictionaries keyed Xh, Bh, Mc, Xmtz, Dw, Sl, Dj, Hj and Zgj, and the Hj and Zgj grand totals go
 * into its DicData. The two methods differ only in which Jjms value makes them return null.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 核表分部分项
        /// </summary>
        public static List<ReportData> WriteFbfx_HB(Dwgc gc, string args1, string args2)
        {
            // Returns null for Jjms "2", while the sign-off method below returns null for "1".
            // With "1" only this table is built, with "2" only the sign-off page, and with any
            // other value both are built.
            if (gc.DicData["Jjms"] == "2")
                return null;
            var listData = new List<ReportData>();
            var reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.ListData = new List<string>();
            // Grand totals over every item row written, section items and measures alike. Raw
            // values are summed here and only passed through MathRound when they are stored in
            // DicData at the end.
            decimal total_Hj; total_Hj = 0;
            decimal total_Zgj; total_Zgj = 0;
            // One row number runs across section items and measures, so with five section items
            // the first measure row gets Xh 6. Header and subtotal rows take no number.
            var count = 1;
            // Reference level for top-level QingDan rows, taken from the first FenBu entry. It
            // stays -1 when ListFbfx has no FenBu.
            var leval = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
                leval = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            foreach (var fb in gc.ListFbfx)
            {
                // A FenBu entry yields a header row, one row per child, and a subtotal row only
                // when it has children.
                if (fb.DataType == EnumDataType.FenBu)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", fb.Bh);
                    dic.Add("Mc", fb.Mc);
                    // The header row repeats the section name in the Xmtz column, and its name is
                    // also added to ListData.
                    dic.Add("Xmtz", fb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Zgj", "");
                    reportData.ListDicData.Add(dic);
                    reportData.ListData.Add(fb.Mc);
                    // Children are written with no type or level check, and each one feeds the
                    // grand totals.
                    foreach (var fx in fb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (count++).ToString());
                        dic.Add("Bh", fx.Bh);
                        dic.Add("Mc", fx.Mc);
                        dic.Add("Xmtz", fx.Xmtz);
                        dic.Add("Dw", fx.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fx.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fx.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fx.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fx.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        total_Hj += fx.Hj;
                        total_Zgj += WriteCommon.ConvertToDecimal(fx.DicData["Zgj"]);
                    }
                    // The subtotal shows the section's own Hj and Zgj values, not sums of the
                    // child rows just written. A section with no children gets a header row only.
                    if (fb.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", "分部小计");
                        dic.Add("Xmtz", "分部小计");
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        reportData.ListData.Add("分部小计");
                    }
                }
                else if (fb.DataType == EnumDataType.QingDan)
                {
                    // Top-level QingDan entries are written only at the reference level. With the
                    // first FenBu at Level 1, a QingDan at Level 1 is listed and counted, while
                    // one at Level 2 is skipped and adds nothing to the totals. With no FenBu,
                    // every QingDan is listed.
                    if (leval == -1 || fb.Level == leval)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (count++).ToString());
                        dic.Add("Bh", fb.Bh);
                        dic.Add("Mc", fb.Mc);
                        dic.Add("Xmtz", fb.Xmtz);
                        dic.Add("Dw", fb.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        total_Hj += fb.Hj;
                        total_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
                    }
                }
            }
            // Only QingDan entries of ListCsxm are summed. Other entry types in the measure list
            // are neither counted nor written.
            decimal total2_Hj; total2_Hj = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            decimal total2_Zgj; total2_Zgj = 0;
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Xmtz", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            // This header row is written before the measure loop runs; total2_Hj already holds
            // the measure amounts.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Hj, 2).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);
            reportData.ListData.Add("单价措施项目");
            // Measure rows read Xmtz from DicData["Xmtz"] rather than from the Xmtz property used
            // for section items.
            foreach (var fb in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (count++).ToString());
                dic.Add("Bh", fb.Bh);
                dic.Add("Mc", fb.Mc);
                dic.Add("Xmtz", fb.DicData["Xmtz"]);
                dic.Add("Dw", fb.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                reportData.ListDicData.Add(dic);
                // Each measure is added to the overall totals and to the measure Zgj subtotal
                // (total2_Hj already holds the measure amounts). Example:
                // section items of 1200.50 and 300.25 and one measure of 99.25 give an overall Hj
                // of 1600.00 and a measure subtotal of 99.25.
                total_Hj += fb.Hj;
                total_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
                total2_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
            }
            // Closing row of the measure block. Unlike FenBu subtotal rows, its label is not added
            // to ListData.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "分部小计");
            dic.Add("Xmtz", "分部小计");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Hj, 2).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Zgj, 2).ToString()));
            reportData.ListDicData.Add(dic);
            // Report-level totals are the Hj and Zgj sums over every written item row, passed
            // through MathRound with 2 and then ConvertToJe.
            reportData.DicData = new Dictionary<string, string>();
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total_Hj, 2).ToString()));
            reportData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total_Zgj, 2).ToString()));
            // Each call builds exactly one ReportData and returns it wrapped in a list.
            listData.Add(reportData);
            return listData;
        }
        /// <summary>
        /// 核表分部分项签发页
        /// </summary>
        public static List<ReportData> WriteFbfxQFY_HB(Dwgc gc, string args1, string args2)
        {
            // Returns null for Jjms "1". The rest repeats WriteFbfx_HB step for step, so any
            // change to row layout, numbering or totals there must be made here too, or the two
            // pages will disagree.
            if (gc.DicData["Jjms"] == "1")
                return null;
            var listData = new List<ReportData>();
            var reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            reportData.ListData = new List<string>();
            decimal total_Hj; total_Hj = 0;
            decimal total_Zgj; total_Zgj = 0;
            var count = 1;
            // As above, this reference level comes from the first FenBu entry and stays -1 when
            // there is none.
            var leval = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
                leval = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            foreach (var fb in gc.ListFbfx)
            {
                if (fb.DataType == EnumDataType.FenBu)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("Xh", "");
                    dic.Add("Bh", fb.Bh);
                    dic.Add("Mc", fb.Mc);
                    dic.Add("Xmtz", fb.Mc);
                    dic.Add("Dw", "");
                    dic.Add("Sl", "");
                    dic.Add("Dj", "");
                    dic.Add("Hj", "");
                    dic.Add("Zgj", "");
                    reportData.ListDicData.Add(dic);
                    reportData.ListData.Add(fb.Mc);
                    // Child rows continue the shared Xh counter and add to both grand totals.
                    foreach (var fx in fb.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (count++).ToString());
                        dic.Add("Bh", fx.Bh);
                        dic.Add("Mc", fx.Mc);
                        dic.Add("Xmtz", fx.Xmtz);
                        dic.Add("Dw", fx.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fx.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fx.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fx.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fx.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        total_Hj += fx.Hj;
                        total_Zgj += WriteCommon.ConvertToDecimal(fx.DicData["Zgj"]);
                    }
                    // The subtotal is skipped for a section with no children and, when present,
                    // shows the section's stored Hj and Zgj.
                    if (fb.Children.Count > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", "");
                        dic.Add("Bh", "");
                        dic.Add("Mc", "分部小计");
                        dic.Add("Xmtz", "分部小计");
                        dic.Add("Dw", "");
                        dic.Add("Sl", "");
                        dic.Add("Dj", "");
                        dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        reportData.ListData.Add("分部小计");
                    }
                }
                else if (fb.DataType == EnumDataType.QingDan)
                {
                    // A QingDan below or above the first FenBu's level is dropped from both the
                    // rows and the totals.
                    if (leval == -1 || fb.Level == leval)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", (count++).ToString());
                        dic.Add("Bh", fb.Bh);
                        dic.Add("Mc", fb.Mc);
                        dic.Add("Xmtz", fb.Xmtz);
                        dic.Add("Dw", fb.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                        dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                        reportData.ListDicData.Add(dic);
                        total_Hj += fb.Hj;
                        total_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
                    }
                }
            }
            // Summed before any measure row is written, so both the measure header row and the
            // closing subtotal row show the same Hj.
            decimal total2_Hj; total2_Hj = gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan).Sum(o => o.Hj);
            decimal total2_Zgj; total2_Zgj = 0;
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "单价措施项目");
            dic.Add("Xmtz", "单价措施项目");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            // Written before the measure loop; total2_Hj already holds the measure amounts.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Hj, 2).ToString()));
            dic.Add("Zgj", "");
            reportData.ListDicData.Add(dic);
            reportData.ListData.Add("单价措施项目");
            // Measure rows continue numbering from the last section item.
            foreach (var fb in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (count++).ToString());
                dic.Add("Bh", fb.Bh);
                dic.Add("Mc", fb.Mc);
                // Xmtz for measures comes from DicData rather than from a property.
                dic.Add("Xmtz", fb.DicData["Xmtz"]);
                dic.Add("Dw", fb.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(fb.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(fb.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(fb.Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(fb.DicData["Zgj"]));
                reportData.ListDicData.Add(dic);
                // Each measure feeds the overall totals and the measure Zgj subtotal; total2_Hj
                // already holds the measure amounts.
                total_Hj += fb.Hj;
                total_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
                total2_Zgj += WriteCommon.ConvertToDecimal(fb.DicData["Zgj"]);
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Bh", "");
            dic.Add("Mc", "分部小计");
            dic.Add("Xmtz", "分部小计");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            // The measure subtotal's Hj comes from the early sum, and its Zgj comes from the
            // loop's running total.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Hj, 2).ToString()));
            dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total2_Zgj, 2).ToString()));
            reportData.ListDicData.Add(dic);
            reportData.DicData = new Dictionary<string, string>();
            // These grand totals include the section items and the measures together.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total_Hj, 2).ToString()));
            reportData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(total_Zgj, 2).ToString()));
            listData.Add(reportData);
            return listData;
        }
    }
}
