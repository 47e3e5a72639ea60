/*
 * Turns a project's measure list (xm.xmdw.ListCsxm) into TableContext objects for report tables.
 * Each method fills a header map with the labelled project name and submission date, a list of row
 * dictionaries keyed by column names such as xh, xmmc and hj, and a name list of section headings.
 * Money values are passed through WriteCommon.ConvertToJe as strings, and totals are rounded to
 * two places with WriteCommon.MathRound before being stored under the header key hj. The methods
 * share no state and can be called in any order, but each reads xm.Xmxx.DicData["date"] directly,
 * so that key must be present.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteCsHj_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext res = new TableContext();
            res.SetRowMaps(new List<Dictionary<string, string>>());
            res.SetRowMap(new Dictionary<string, string>());
            res.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            res.GetRowMap().Add("date", "报送日期：" + xm.Xmxx.DicData["date"]);
            var kv = new Dictionary<string, string>();
            //获取表头。
            res.SetNameList(new List<string>());
            // Four running sums. denominator takes hj from every top-level (Level -1) row that has
            // data, whatever its t flag. tzz and cze take hj from rows with Id air and sea whose t
            // is "1". czez is the sum of those two.
            decimal denominator = 0;
            decimal numerator = 0;
            decimal cze = 0;
            decimal tzz = 0;
            decimal czez = 0;

            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.Level == -1))
            {
                // Rows with an empty DicData are skipped, so they need no hj key; a non-empty
                // DicData must carry hj.
                if (q.DicData.Count != 0)
                {
                    denominator = denominator + WriteCommon.ConvertToDecimal(q.DicData["hj"]);
                }
            }
            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.Id == "air"))
            {
                if (q.DicData.Count != 0 && q.DicData["t"] == "1")
                {
                    czez = czez + WriteCommon.ConvertToDecimal(q.DicData["hj"]);
                    tzz = tzz + WriteCommon.ConvertToDecimal(q.DicData["hj"]);
                }
            }
            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.Id == "sea"))
            {
                if (q.DicData.Count != 0 && q.DicData["t"] == "1")
                {
                    czez = czez + WriteCommon.ConvertToDecimal(q.DicData["hj"]);
                    cze = cze + WriteCommon.ConvertToDecimal(q.DicData["hj"]);
                }
            }
            // Worked example: top-level hj values of 100 and 50, plus an air row of 20 and a sea
            // row of 30 (both with t "1"), give denominator 150, tzz 20, cze 30, czez 50 and
            // numerator 200.
            numerator = czez + denominator;
            kv = new Dictionary<string, string>();
            // The four subtotal rows are added in the fixed order 小计1 to 小计4, and unlike the
            // header total they are not rounded.
            kv.Add("xh", "小计1"); kv.Add("xmmc", "财政拨款总额"); kv.Add("hj", WriteCommon.ConvertToJe(czez.ToString()));
            res.GetRowMaps().Add(kv);
            kv = new Dictionary<string, string>();
            kv.Add("xh", "小计2"); kv.Add("xmmc", "港口"); kv.Add("hj", WriteCommon.ConvertToJe(tzz.ToString()));
            res.GetRowMaps().Add(kv);
            kv = new Dictionary<string, string>();
            kv.Add("xh", "小计3"); kv.Add("xmmc", "//"); kv.Add("hj", WriteCommon.ConvertToJe(cze.ToString()));
            res.GetRowMaps().Add(kv);
            kv = new Dictionary<string, string>();
            kv.Add("xh", "小计4"); kv.Add("xmmc", "//"); kv.Add("hj", WriteCommon.ConvertToJe(denominator.ToString()));
            res.GetRowMaps().Add(kv);
            // The header total is the rounded numerator, so it equals subtotal 1 plus subtotal 4;
            // in the example above that is 200.
            res.GetRowMap().Add("hj", WriteCommon.ConvertToJe((WriteCommon.MathRound(numerator, 2)).ToString()));
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteAqwm_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext res = new TableContext();
            res.SetRowMaps(new List<Dictionary<string, string>>());
            res.SetRowMap(new Dictionary<string, string>());
            res.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            res.GetRowMap().Add("date", "报送日期：" + xm.Xmxx.DicData["date"]);
            var kv = new Dictionary<string, string>();
            //获取表头。
            res.SetNameList(new List<string>());
            // hj sums the Hj property of the data rows, not the hj entry in DicData.
            decimal hj = 0;
            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.Level == -1))
            {
                // The Count check short-circuits, so a row with empty data goes to the heading
                // branch without any key lookup. A non-empty DicData must contain t, and must also
                // contain flag when t is "1".
                if (q.DicData.Count != 0 && q.DicData["t"] == "1")
                {
                    hj = hj + q.Hj;
                    kv = new Dictionary<string, string>();
                    kv.Add("xh", q.Xh);
                    kv.Add("zbmc", q.Bh);
                    kv.Add("mc", q.Mc);
                    kv.Add("flag", q.DicData["flag"]);
                    kv.Add("hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    res.GetRowMaps().Add(kv);
                }
                else
                {
                    // Any other top-level row becomes a section heading: every column shows its
                    // name, and the name is also appended to the name list.
                    kv = new Dictionary<string, string>();
                    kv.Add("xh", q.Xh);
                    kv.Add("zbmc", q.Mc);
                    kv.Add("mc", q.Mc);
                    kv.Add("flag", q.Mc);
                    kv.Add("hj", q.Mc);
                    res.GetRowMaps().Add(kv);
                    res.GetNameList().Add(q.Mc);
                }
            }
            // Only rows with t "1" count toward the total; heading rows add nothing.
            res.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext res = new TableContext();
            res.SetRowMaps(new List<Dictionary<string, string>>());
            res.SetRowMap(new Dictionary<string, string>());
            res.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            res.GetRowMap().Add("date", "报送日期：" + xm.Xmxx.DicData["date"]);
            var kv = new Dictionary<string, string>();
            res.SetNameList(new List<string>());
            // count numbers the rows from 1 in output order and ignores q.Xh; because of the
            // post-increment, the first row gets "1".
            int count = 1;
            decimal numerator = 0;
            // Unlike the method above, every top-level row is listed and none becomes a heading.
            // DicData is read without a Count check, so each row must have flag and t.
            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.Level == -1))
            {
                kv = new Dictionary<string, string>();
                kv.Add("xh", "" + count++ + "");
                kv.Add("zbmc", q.Bh);
                kv.Add("xmmc", q.Mc);
                kv.Add("flag", q.DicData["flag"]);
                kv.Add("hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                // Rows whose t is not "1" still appear with their amount but are left out of the
                // total. For example, amounts of 10 (t "1") and 5 (t "0") list both rows and store
                // a total of 10.
                if (q.DicData["t"] == "1")
                {
                    numerator = numerator + q.Hj;
                }
                res.GetRowMaps().Add(kv);
            }
            res.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(numerator, 2).ToString()));
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_ZBXm_SHST(XmData xm, string args1, string args2)
        {
            TableContext res = new TableContext();
            res.SetRowMaps(new List<Dictionary<string, string>>());
            res.SetRowMap(new Dictionary<string, string>());
            res.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            res.GetRowMap().Add("date", "报送日期：" + xm.Xmxx.DicData["date"]);
            var kv = new Dictionary<string, string>();
            int levels = -1;
            //获取表头。
            res.SetNameList(new List<string>());
            // levels takes the Level of the first row whose Sl equals 1, or stays -1 when no such
            // row exists. The Any check guarantees that FirstOrDefault finds a row.
            if (xm.xmdw.ListCsxm.Any(p => p.Sl == 1))
            {
                levels = xm.xmdw.ListCsxm.FirstOrDefault(p => p.Sl == 1).Level;
            }
            // Each LeftRight row yields a heading row, with its name in xmmc, xmtz and flag and
            // the other columns blank, followed by one data row per child.
            foreach (var q in xm.xmdw.ListCsxm.Where(o => o.DataType == EnumDataType.LeftRight))
            {
                if (q.DataType == EnumDataType.LeftRight)
                {
                    kv = new Dictionary<string, string>();
                    kv.Add("xh", "");
                    kv.Add("zbmc", "");
                    kv.Add("xmmc", q.Mc);
                    kv.Add("xmtz", q.Mc);
                    kv.Add("flag", q.Mc);
                    kv.Add("dw", "");
                    kv.Add("sl", "");
                    kv.Add("c1", "");
                    kv.Add("hj", "");
                    kv.Add("c2", "");
                    res.GetRowMaps().Add(kv);
                    res.GetNameList().Add(q.Mc);

                    // Children are added in their stored order, with no filter on level or
                    // DataType, and each one must have tz and flag in DicData. The c1, hj and c2
                    // columns stay blank, and unlike the other methods no total is written to the
                    // header map.
                    foreach (var w in q.Children)
                    {
                        kv = new Dictionary<string, string>();
                        kv.Add("xh", w.Xh);
                        kv.Add("zbmc", w.Bh);
                        kv.Add("xmmc", w.Mc);
                        kv.Add("xmtz", w.DicData["tz"]);
                        kv.Add("flag", w.DicData["flag"]);
                        kv.Add("dw", w.Dw);
                        kv.Add("sl", WriteCommon.ConvertToJe(w.Sl.ToString()));
                        kv.Add("c1", "");
                        kv.Add("hj", "");
                        kv.Add("c2", "");
                        res.GetRowMaps().Add(kv);
                    }
                    // continue skips the Unit check once a LeftRight row and its children have
                    // been written.
                    continue;
                }
                if (q.DataType == EnumDataType.Unit)
                {
                    // A Unit row is listed only when no row has Sl of 1, or when its Level matches
                    // the level of the first such row.
                    if (levels == -1 || q.Level == levels)
                    {
                        kv = new Dictionary<string, string>();
                        kv.Add("xh", q.Xh);
                        kv.Add("zbmc", q.Bh);
                        kv.Add("xmmc", q.Mc);
                        kv.Add("xmtz", q.DicData["tz"]);
                        kv.Add("flag", q.DicData["flag"]);
                        kv.Add("dw", q.Dw);
                        kv.Add("sl", WriteCommon.ConvertToJe(q.Sl.ToString()));
                        kv.Add("c1", "");
                        kv.Add("hj", "");
                        kv.Add("c2", "");
                        res.GetRowMaps().Add(kv);
                    }
                }
            }
            return res;
        }  
    }
}
