/*
 * Builds a single report table for project xm. It starts with a header row map, then adds one row
 * for each unit-project entry while keeping running totals. Summary rows follow, and their layout
 * depends on a project setting. For each unit entry it also walks the line items and measure
 * items, prices each child's resource lines against that entry's resource summary list, and adds
 * the results into one apportioned amount. It sums other-item totals into three category
 * accumulators. These accumulators are then combined with figures from xm.Ztbxx to fill the
 * trailing rows, which share one set of six column keys. args1 and args2 are never read.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a list holding exactly one TableContext, whose row maps are listed in display
        /// order: one row for each unit entry, then the fixed summary rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDxhz_YC(XmData xm, string args1, string args2)
        {

            // The row-map list is set before any row is added, because every later step appends
            // through GetRowMaps().
            List<TableContext> rptLists = new List<TableContext>();
            TableContext rpts = new TableContext();
            rpts.SetRowMaps(new List<Dictionary<string, string>>());//数据

            #region 表头

            rpts.SetRowMap(new Dictionary<string, string>());
            // The header map holds one entry: the key resolved from 12252 maps to a title built
            // from two resolved texts placed around the project name xm.Xmxx.Mc.
            rpts.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc + NativeCryptoHelper.DecryptPayloadText(21412));
            // The count map starts empty, and only the else branch of the final layout adds to it.
            rpts.SetCountMap(new Dictionary<string, int>());
            #endregion

            // A new dictionary is created for every row before it is filled, so rows already added
            // to the table are never changed by later rows.
            Dictionary<string, string> rdata = new Dictionary<string, string>();//行数据

            // xh numbers only the unit rows, starting at 1. Summary rows leave this column empty,
            // except the final total row in the else branch.
            int xh = 1;
            decimal totalZzj = 0;//单位工程合计
            decimal totalDjhj = 0;//定额基价合计
            decimal totalGljrf = 0;
            decimal totalZcf = 0;//转出费合计
            decimal totalZrf = 0;//转入费合计

            // totalWzFt gathers the apportioned resource amount from both item loops; totalZbwzf
            // and totalSjf gather other-item totals by category.
            decimal totalWzFt = 0;
            decimal totalZbwzf = 0;
            decimal totalSjf = 0;

            // Entries whose DwLei is not DWGC are skipped entirely and add nothing to any total.
            foreach (ReportData dwgc in xm.gGcList.Where(p => p.DwLei == XmEEs.DWTYPE.DWGC))
            {
                // An empty stored value is replaced by the text resolved from 12942 before
                // conversion. A missing key throws KeyNotFoundException, and non-numeric text
                // makes Convert.ToDecimal throw.
                decimal ft = Convert.ToDecimal((dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(4956)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(4956)]));
                decimal fp = Convert.ToDecimal((dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(4968)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(4968)]));
                // The row's 15814 column shows this same ft + fp, rounded to 2 places.
                totalDjhj = totalDjhj + ft + fp;
                totalZzj = totalZzj + dwgc.Zzj;
                totalZcf = totalZcf + Convert.ToDecimal((dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]));
                totalZrf = totalZrf + Convert.ToDecimal((dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]));
                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), (xh++).ToString());
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), dwgc.Mc); //名称
                // Zzj is rounded to 2 places and then formatted by ConvertToJe.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(dwgc.Zzj,2).ToString()));//单位工程合计
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(ft + fp,2).ToString()));//定额基价合计
                // These two columns pass the raw stored text to ConvertToJe, unlike the totals
                // above, which use the substituted value when the text is empty.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ToString()));//转出费
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));//转入费
                rpts.GetRowMaps().Add(rdata);
                List<QingBiaoData> listRcjhzMx = dwgc.ListRcjhzMx;

                // When the resource summary list is null, both item loops are skipped and this
                // entry adds nothing to totalWzFt, but the other-items loop below still runs.
                if (listRcjhzMx != null)
                {
                    // For each line item, per is the child quantity over the parent quantity,
                    // rounded to 6 places. Example: parent Sl 10, child Sl 25 gives per 2.5. A
                    // parent Sl of 0 leaves per at 0.
                    foreach (QingBiaoData lbandian in dwgc.ListFbfx.Where(p => p.Lb == XmEEs.FEIYONGDATYPE.FBFXXIANG))  //分部分项类型
                    {
                        decimal sl1 = lbandian.Sl;
                        decimal twofbfx = 0;
                        foreach (QingBiaoData lbpro in lbandian.Children)
                        {
                            decimal childSl = lbpro.Sl;
                            decimal per = 0;
                            if (sl1 != 0)
                                per = (Math.Round(childSl / sl1, 6, MidpointRounding.AwayFromZero));

                            decimal djht = 0;
                            // Each resource line is priced as unit price Dj from the summary times
                            // the line's Sl. Example: 3.456 × 2 = 6.912 and 1.5 × 4 = 6, so djht
                            // is 12.912.
                            foreach (QingBiaoData lbpd in lbpro.ListRcj)   //人材机
                            {
                                decimal cailiaoSl1 = lbpd.Sl;
                                // FirstOrDefault scans the summary list linearly and takes the
                                // first entry whose Pdid matches. Resource lines with no match add
                                // nothing.
                                var zzj = listRcjhzMx.FirstOrDefault(p => p.Pdid == lbpd.Id);
                                if (zzj != null)
                                {
                                    decimal ll = cailiaoSl1;
                                    decimal dj1 = zzj.Dj;
                                    djht += Math.Round(dj1 * ll, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            // The products are summed at 6 places and rounded to 2 only here. In
                            // the example, 12.912 becomes 12.91, then 12.91 × 2.5 = 32.275, which
                            // rounds away from zero to 32.28.
                            djht = Math.Round(djht, 2, MidpointRounding.AwayFromZero);
                            twofbfx += Math.Round(djht * per, 2, MidpointRounding.AwayFromZero);

                        }
                        // The per-unit sum is scaled back by the parent quantity and rounded. In
                        // the example, 32.28 × 10 adds 322.80 to totalWzFt.
                        totalWzFt += Math.Round(twofbfx * sl1, 2, MidpointRounding.AwayFromZero);
                    }
                    // Measure items go through the same steps and add into the same totalWzFt, so
                    // the two sources cannot be told apart afterward.
                    foreach (QingBiaoData lbandian in dwgc.ListCsxm.Where(p => p.Lb == XmEEs.FEIYONGDATYPE.FBFXXIANG))  //措施类型
                    {
                        decimal sl1 = lbandian.Sl;
                        decimal twofbfx = 0;
                        foreach (QingBiaoData lbpro in lbandian.Children)
                        {
                            decimal childSl = lbpro.Sl;
                            decimal per = 0;
                            if (sl1 != 0)
                                per = (Math.Round(childSl / sl1, 6, MidpointRounding.AwayFromZero));

                            decimal djht = 0;
                            foreach (QingBiaoData lbpd in lbpro.ListRcj)   //人材机
                            {
                                decimal cailiaoSl1 = lbpd.Sl;
                                var zzj = listRcjhzMx.FirstOrDefault(p => p.Pdid == lbpd.Id);
                                if (zzj != null)
                                {
                                    decimal ll = cailiaoSl1;
                                    decimal dj1 = zzj.Dj;
                                    djht += Math.Round(dj1 * ll, 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            djht = Math.Round(djht, 2, MidpointRounding.AwayFromZero);
                            twofbfx += Math.Round(djht * per, 2, MidpointRounding.AwayFromZero);

                        }
                        totalWzFt += Math.Round(twofbfx * sl1, 2, MidpointRounding.AwayFromZero);
                    }
                }


                // Only items of type QTXMXIANG are counted. The else-if chain sends each item to
                // at most one of the three accumulators, and items whose Lb matches none of the
                // texts are ignored.
                foreach (QingBiaoData lbandian in dwgc.ListQtxmEx.Where(p => p.DataType == XmEEs.FEIYONGDATYPE.QTXMXIANG)) //其他项目分析
                {
                    if (lbandian.Lb == NativeCryptoHelper.DecryptPayloadText(14194))
                    {
                        totalGljrf = totalGljrf + lbandian.Hj;
                    }
                    else if (lbandian.Lb == NativeCryptoHelper.DecryptPayloadText(14214))
                    {
                        totalZbwzf = totalZbwzf + lbandian.Hj;
                    }
                    else if (lbandian.Lb == NativeCryptoHelper.DecryptPayloadText(18910))
                    {
                        totalSjf = totalSjf + lbandian.Hj;
                    }

                }
            }

            // This setting test matches the one at the second layout choice. When it holds, the
            // totals row comes before the summary rows; otherwise it is written last.
            if (xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZzj,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalDjhj,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZcf,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZrf,2).ToString()));
                rpts.GetRowMaps().Add(rdata);
            }

            // This row carries only a label in the name column; all value columns are empty.
            rdata = new Dictionary<string, string>();
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26150));
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            rpts.GetRowMaps().Add(rdata);

            rdata = new Dictionary<string, string>();
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20710));
            // Rgf is added only when its key exists in Ztbxx.DicData. The key's presence decides,
            // not its value.
            totalGljrf += xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20778)) ? xm.Ztbxx.Rgf : 0;
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalGljrf,2).ToString()));
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            rpts.GetRowMaps().Add(rdata);

            rdata = new Dictionary<string, string>();
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20720));
            // zcfhj is Sbf when its key is present and 0 otherwise; it is used only in the
            // subtraction below.
            decimal zcfhj = xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20826)) ? xm.Ztbxx.Sbf : 0;
            // Clf is added into totalZbwzf only when its key is present.
            totalZbwzf += xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20788)) ? xm.Ztbxx.Clf : 0;
            // The value can be negative. Example: 1000 − 322.80 − 200 = 477.20, rounded to 2
            // places.
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZbwzf - totalWzFt - zcfhj,2).ToString()));
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
            rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
            rpts.GetRowMaps().Add(rdata);


            // This is the same setting test as for the earlier totals row, and it chooses between
            // two sets of trailing rows.
            if (xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
            {
                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26168));
                // Jxf is added here and again in the else branch, but only one branch runs, so it
                // is added at most once.
                totalSjf += xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20798)) ? xm.Ztbxx.Jxf : 0;
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalSjf,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);


                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26094));
                // This value is read straight from DicData without rounding. A missing key throws
                // KeyNotFoundException.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((xm.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(26102)]).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26110));
                // totalWzFt from the item loops appears here on its own, in addition to being
                // subtracted in the row above.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalWzFt,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26120));
                // Sbf is shown unrounded and without checking the key that governs zcfhj.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((xm.Ztbxx.Sbf).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26130));
                // This value comes directly from the DicData key resolved from 24556, without
                // rounding.
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((xm.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);
            }
            else
            {
                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20730));
                // This matches the first branch's Jxf step but uses a different row label.
                totalSjf += xm.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20798)) ? xm.Ztbxx.Jxf : 0;
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((WriteCommon.MathRound(totalSjf,2)).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26120));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe((xm.Ztbxx.Sbf).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(26110));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalWzFt,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), "");
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), "");
                rpts.GetRowMaps().Add(rdata);

                // The closing totals row fills every column. Its number column gets the same label
                // text as its name column.
                rdata = new Dictionary<string, string>();
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(25774));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZzj,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalDjhj,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZcf,2).ToString()));
                rdata.Add(NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalZrf,2).ToString()));
                rpts.GetRowMaps().Add(rdata);

                // The count map was created empty above and nothing else adds to it, so this entry
                // with count 1 is always added on this branch.
                if (!rpts.GetCountMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(25774)))
                {
                    rpts.GetCountMap().Add(NativeCryptoHelper.DecryptPayloadText(25774), 1);
                }
            }
            // The first branch leaves the count map empty, so only the else layout marks the
            // totals row in it.
            rptLists.Add(rpts);
            return rptLists;
        }
    }
}
