using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    internal class GetReportData_FJ
    {
        /// <summary>
        /// 项目支出汇总
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteXmhz_CQ322(XmData xm, string args1, string args2)
        {
            DataCommon.SetRelation(xm.gGcList, 0);
            List<TableContext> items = new List<TableContext>();
            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicItem = new Dictionary<string, string>();
            decimal sum1 = 0m, sum2 = 0, sum3 = 0, sum4 = 0;
            int rowCount = 1;
            if (xm.gGcList.Where(gc => gc.Lb == 1).Count() > 0)
            {
                // The level used is the smallest Sj among items with Lb == 1. Every item at that
                // Sj is listed, whatever its own Lb.
                var gcxm = xm.gGcList.Where(gc => gc.Lb == 1).Min(gc => gc.Sj);
                foreach (var gc in xm.gGcList.Where(gc => gc.Sj == gcxm))
                {
                    List<ReportData> dwgclist = new List<ReportData>();
                    CollectLeafItems(dwgclist, gc);
                    // An empty value is swapped for the fallback text before Convert.ToDecimal,
                    // which would throw on an empty string. Non-numeric text still throws
                    // FormatException. A missing key throws KeyNotFoundException.
                    decimal nbmy = Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(25004)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(25004)]);
                    decimal wbmy = Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(25016)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(25016)]);
                    dicItem = new Dictionary<string, string>();
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(11678), rowCount++.ToString());
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12252), gc.Mc);
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(gc.Zzj.ToString()));
                    // Each row rounds its own amount, but sum2 adds the unrounded values and
                    // rounds once at the end. With round-to-nearest, rows of 1.004 and 1.004 each
                    // show 1.00 while the total shows 2.01.
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(nbmy + wbmy, 2).ToString()));
                    // The row shows the raw DicData value, empty or not. The column total below
                    // converts empties through the fallback instead.
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]));
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]));
                    item.GetRowMaps().Add(dicItem);

                    // Zzj is summed unrounded and rounded only in the totals row.
                    sum1 += gc.Zzj;
                    sum2 += nbmy + wbmy;
                    sum3 += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]);
                    sum4 += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]);

                }
            }

            // The totals and title row is always built, even when no rows were added. In that case
            // every total is zero.
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum1, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum2, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum3, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum4, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
            items.Add(item);

            return items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ReportData> CollectLeafItems(List<ReportData> dwgclist, ReportData dxgc)
        {
            foreach (var gc in dxgc.Children)
            {
                if (gc.Lb == 3)
                {
                    dwgclist.Add(gc);
                }
                else
                {
                    // Recursion depth equals tree depth.
                    CollectLeafItems(dwgclist, gc);
                }

            }
            return dwgclist;
        }

        /// <summary>
        /// 单项工程费用总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDxhz_CQ322(XmData xm, string args1, string args2)
        {
            List<TableContext> items = new List<TableContext>();
            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicItem = new Dictionary<string, string>();
            int rowCount = 1;
            decimal sum1 = 0m, sum2 = 0, sum3 = 0, sum4 = 0;
            // Rows follow the order of gGcList. Only items with Lb == 2 are listed, and the row
            // number counts only those.
            foreach (var gc in xm.gGcList.Where(gc => gc.Lb == 2))
            {
                // Both parts reset to zero for each item, so an item with no matching entries
                // contributes 0 to the fee column.
                decimal sum1test = 0m, sum2test = 0;
                // If several ListQtxm entries match by name, the last one's Hj is used.
                foreach (var qingBiaoData in gc.ListQtxm)
                {
                    if (qingBiaoData.Mc == NativeCryptoHelper.DecryptPayloadText(24736))
                    {
                        sum1test = qingBiaoData.Hj;
                    }
                }

                // If several ListDwhz entries match by Fylb, the last one's amount is used. An
                // empty amount becomes the fallback before conversion.
                foreach (var qingBiaoData in gc.ListDwhz)
                {
                    if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(25032))
                    {
                        sum2test = Convert.ToDecimal(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                    }
                }
                dicItem = new Dictionary<string, string>();
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(11678), rowCount++.ToString());
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12252), gc.Mc);
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(gc.Zzj.ToString()));
                // The fee column is the sum of the two parts found above, rounded to 2 places for
                // display only. sum2 keeps the unrounded value.
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum1test + sum2test, 2).ToString()));
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]));
                dicItem.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]));
                item.GetRowMaps().Add(dicItem);

                sum1 += gc.Zzj;
                sum2 += sum1test + sum2test;
                sum3 += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]);
                sum4 += Convert.ToDecimal(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]);
            }

            // The footer holds the four column totals and the title line, which is a fixed prefix
            // plus the project name.
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum1, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum2, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum3, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(sum4, 2).ToString()));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
            items.Add(item);

            return items;
        }

        /// <summary>
        /// 单位工程费用总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> items = new List<TableContext>();
            TableContext item = new TableContext();
            item.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicItem = new Dictionary<string, string>();
            int rowCount = 1;

            string text = "";
            string text2 = "";
            // Body rows follow ListDwhz order, using each entry's own Xh as its number rather than
            // a running counter.
            foreach (var qingBiaoData in gc.ListDwhz)
            {
                // The matching fee row is not emitted as a body row. Its Hj and amount are kept
                // for the footer totals. If several rows match, the last one wins. If none match,
                // the footer gets empty strings.
                if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    text = qingBiaoData.Hj.ToString();
                    text2 = qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(15814)];
                }
                else
                {
                    dicItem = new Dictionary<string, string>();
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                    // A missing key in DicData throws KeyNotFoundException.
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)].ToString()));
                    dicItem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(15814)].ToString()));
                    item.GetRowMaps().Add(dicItem);

                    if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(25032))
                    {
                        // rowCount is restarted for each matching fee row, so its civil-works
                        // sub-rows are numbered from 1 under that row's Xh, e.g. parent Xh plus
                        // separator plus 1, 2, 3.
                        rowCount = 1;
                        // Sub-rows are taken from ListFbfx by an exact match on this literal Fylb
                        // value, in list order. They appear directly after their parent fee row.
                        foreach (var qingXm in gc.ListFbfx.Where(a => a.Fylb == "土建工程"))
                        {
                            dicItem = new Dictionary<string, string>();
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh + NativeCryptoHelper.DecryptPayloadText(11778) + rowCount++);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingXm.Mc);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingXm.DicData[NativeCryptoHelper.DecryptPayloadText(18930)].ToString()));
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qingXm.DicData[NativeCryptoHelper.DecryptPayloadText(15814)].ToString()));
                            item.GetRowMaps().Add(dicItem);
                        }
                    }
                }
            }

            // The footer title uses this unit's Mc. Its totals come from the fee row captured in
            // the loop, not from summing the body rows.
            item.SetRowMap(new Dictionary<string, string>());
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc);
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(text));
            item.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(text2));

            items.Add(item);

            return items;
        }
    }
}
