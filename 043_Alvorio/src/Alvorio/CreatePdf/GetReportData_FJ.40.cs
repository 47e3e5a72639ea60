/*
 * Builds a settlement summary table from one ReportData. The result has a header map with the
 * project and road names, and a list of row maps keyed xh, xm, YS_Tzhj and JS_Tzhj. Two fixed
 * totals are read from ListDwhz. The method then walks ListCsxm, ListQtxmEx and ListGfsj, adding
 * amounts into separate decimal buckets, and emits one row per bucket in a fixed order. Amounts
 * are parsed with WriteCommon.ConvertToDecimal and formatted with WriteCommon.ConvertToJe. Grand
 * totals for both columns are added to the header map at the end.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 竣工结算汇总表
        /// </summary>
        /// <param name="gc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDwhz_ShBh(ReportData gc, string args1, string args2)
        {
            // The header map and the row list are both created here, before the first Add on
            // either of them.
            TableContext print = new TableContext();
            print.SetRowMaps(new List<Dictionary<string, string>>());
            print.SetRowMap(new Dictionary<string, string>());
            // Header labels come from DecryptPayloadText by numeric id and are joined to the
            // value. The road name lookup needs a "roadname" key in the parent project's DicData,
            // or the indexer throws.
            print.GetRowMap().Add("xm", NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            print.GetRowMap().Add("roadname", NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData["roadname"]);

            Dictionary<string, string> row = new Dictionary<string, string>();
            print.SetNameList(new List<string>());
            // Every accumulator starts at zero, so a category with no matching items still
            // produces a row, showing zero.
            decimal jAllTzhj = 0, yAllTzhj = 0, tzhj = 0, ndydyyhuiL = 0, ysAllSgf = 0, gfsj = 0, ysslfdht = 0, ghgf = 0, sldl = 0, sldf = 0, tzheji = 0, tzheji2 = 0, hbTzhj = 0, qtTzhj = 0;
            // Only the entries R1C6 and R1C9 are used; if a code appears more than once, the last
            // one wins, and a missing code leaves its total at 0.
            foreach (var x in gc.ListDwhz)
            {
                if (x.Bh == "R1C6")
                {
                    tzhj = x.Hj;
                }
                else if (x.Bh == "R1C9")
                {
                    tzheji = x.Hj;
                }
            }
            row = new Dictionary<string, string>();
            row.Add("xh", "一");
            row.Add("xm", "建安工程费");
            // Row 一 is the only row that fills both the YS_Tzhj and the JS_Tzhj column, with the
            // two ListDwhz totals.
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(tzhj.ToString()));
            row.Add("JS_Tzhj", WriteCommon.ConvertToJe(tzheji.ToString()));
            print.GetRowMaps().Add(row);

            if (gc.ListFbfx.Any(PredicateCache.Instance.IsDataTypeOneAlt))
            {

                int count = gc.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneAltTwo).Level;
            }
            foreach (var x in gc.ListFbfx)
            {
                // Each Feibu entry in ListFbfx adds a row numbered 二 with its own name, but with
                // the same two ListDwhz totals as row 一.
                if (x.DataType == EnumDataType.Feibu)
                {

                    row = new Dictionary<string, string>();
                    row.Add("xh", "二");
                    row.Add("xm", x.Mc);
                    row.Add("YS_Tzhj", WriteCommon.ConvertToJe(tzhj.ToString()));
                    row.Add("JS_Tzhj", WriteCommon.ConvertToJe(tzheji.ToString()));

                    print.GetRowMaps().Add(row);
                }
            }



            // For these measure items, YS_Tzhj goes into both jAllTzhj and ysAllSgf, and JS_Tzhj
            // goes into tzheji2, the only settlement amount gathered from the lists. A non-empty
            // DicData must contain both keys.
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoNotDataTypeOne))
            {
                if (item.DicData.Count > 0)
                {
                    jAllTzhj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                    ysAllSgf += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                    tzheji2 += WriteCommon.ConvertToDecimal(item.DicData["JS_Tzhj"]);
                }
            }
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.IsDataTypeNotOneAndCslbOne))
            {
                // The short-circuit && means SFYF is read only from non-empty dictionaries. Only
                // the exact string "是" counts.
                if (item.DicData.Count > 0 && item.DicData["SFYF"] == "是")
                {
                    jAllTzhj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbOne2))
            {
                if (item.DicData.Count > 0 && item.DicData["SFYF"] == "是")
                {
                    // These amounts count twice: once in jAllTzhj for row 三 and once in gfsj for
                    // rows 四 and its sub-row.
                    jAllTzhj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                    gfsj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }


            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeInThirteenNineSixteenEleven))
            {
                if (item.DicData.Count > 0)
                {
                    yAllTzhj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
                // A QtxmHb item adds its own amount and also the amount of each child with data.
                if (item.DataType == EnumDataType.QtxmHb)
                {
                    foreach (var chid in item.Children)
                    {
                        if (chid.DicData.Count > 0)
                        {
                            yAllTzhj += WriteCommon.ConvertToDecimal(chid.DicData["YS_Tzhj"]);
                        }
                    }
                }
            }
            foreach (var item in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbNotOneAndCslbOne))
            {
                if (item.DicData.Count > 0)
                {
                    ysslfdht += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeNineAltTwo))
            {
                if (item.DicData.Count > 0)
                {
                    sldl += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsQingBiaoFilter212))
            {
                if (item.DicData.Count > 0)
                {
                    sldf += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }
            // Only the children are summed here, not the parent item that matched the filter.
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeThirteenAltFive))
            {
                foreach (var chid in item.Children)
                {
                    if (chid.DicData.Count > 0)
                    {
                        hbTzhj += WriteCommon.ConvertToDecimal(chid.DicData["YS_Tzhj"]);
                    }
                }
            }
            foreach (var item in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeSixteenAltTwo))
            {
                if (item.DicData.Count > 0)
                {
                    qtTzhj += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                }
            }
            foreach (var item in gc.ListGfsj)
            {
                if (item.DicData.Count > 0)
                {
                    // Any Fylb other than exactly "甲供物资", including null, goes to ghgf. Matching
                    // items go to ndydyyhuiL, which feeds the 甲供物资 row.
                    if (item.Fylb != "甲供物资")
                    {
                        ghgf += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                    }
                    else
                    {
                        ndydyyhuiL += WriteCommon.ConvertToDecimal(item.DicData["YS_Tzhj"]);
                    }
                }
            }

            // The budget grand total adds jAllTzhj, yAllTzhj, ghgf, ndydyyhuiL and tzhj, and
            // leaves out the separately shown gfsj, ysslfdht, sldl, sldf, hbTzhj and qtTzhj
            // buckets. For example, tzhj 100, jAllTzhj 20, yAllTzhj 5, ghgf 3 and ndydyyhuiL 2
            // give 130.
            decimal JForZero = jAllTzhj + yAllTzhj + ghgf + ndydyyhuiL + tzhj;
            // The settlement grand total is the ListDwhz R1C9 total plus the JS_Tzhj amounts
            // gathered from the measure items.
            decimal forZeroMinusForOne = tzheji2 + tzheji;
            row = new Dictionary<string, string>();
            row.Add("xh", "三");
            row.Add("xm", "工程建设其他费");
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(jAllTzhj.ToString()));
            // From row 三 onward, the settlement column is left blank; only the grand total in the
            // header carries the gathered tzheji2.
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", "四");
            row.Add("xm", "绿化养护费");
            // Row 四 is the sum of the two buckets listed in the next two rows. For example, gfsj 4
            // and ysslfdht 6 show 10 here, then 4 and 6 below.
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe((gfsj + ysslfdht).ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            // Sequence numbers and item names for the following rows come from DecryptPayloadText
            // ids. The row order fixed here is the order in the printed table.
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24642));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24656));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(gfsj.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24680));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24292));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(ysslfdht.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(18806));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24694));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(ysAllSgf.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(18910));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24722));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(yAllTzhj.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24050));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(21522));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(sldl.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24070));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24736));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(sldf.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24090));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(21544));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(hbTzhj.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(24110));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(21554));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(qtTzhj.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);
            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(14230));
            row.Add("xm", NativeCryptoHelper.DecryptPayloadText(24448));
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(ghgf.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);

            row = new Dictionary<string, string>();
            row.Add("xh", NativeCryptoHelper.DecryptPayloadText(14252));
            // This row shows the 甲供物资 amounts split off from ListGfsj, while the row above shows
            // the rest of ListGfsj.
            row.Add("xm", "甲供物资");
            row.Add("YS_Tzhj", WriteCommon.ConvertToJe(ndydyyhuiL.ToString()));
            row.Add("JS_Tzhj", "");
            print.GetRowMaps().Add(row);

            // Only the grand totals pass through WriteCommon.MathRound to two places before
            // formatting; the row values are formatted as accumulated.
            print.GetRowMap().Add("YS_Tzhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(JForZero, 2).ToString()));
            print.GetRowMap().Add("JS_Tzhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(forZeroMinusForOne, 2).ToString()));

            return print;
        }
    }
}
