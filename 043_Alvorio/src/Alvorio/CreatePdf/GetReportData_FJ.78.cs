/*
 * Builds the row data for one priced item table in a PDF report from a ReportData object. A single
 * TableContext holds a header map (a title, two flag texts and, added last, the grand totals) and
 * a list of row dictionaries that all use the same nine WccResource column keys. Rows are added in
 * order: first from gc.ListFbfx (name groups with their children and subtotals, plus count-result
 * items at one level), then from the filtered gc.ListCsxm block with its heading and closing row.
 * One running counter numbers the data rows across both sources, and running sums feed the block
 * totals and the grand totals.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Returns a list holding one TableContext, or null when the early check below matches;
        /// args1 and args2 are not read in this body.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfx_YC(ReportData gc, string args1, string args2)
        {
            // When the value stored under this key in gc.DicData equals the compared text, no
            // table is built and callers get null rather than an empty list, so they must test for
            // null.
            if (gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(26066)] == global::Resources.NativeCryptoHelper.DecryptPayloadText(14214))
            {
                return null;
            }
            List<TableContext> model = new List<TableContext>();
            TableContext YBFXData = new TableContext();
            // The row list must exist before the loops below call GetRowMaps().Add on it.
            YBFXData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> thisTableData = new Dictionary<string, string>();
            //表头
            YBFXData.SetNameList(new List<string>());
            YBFXData.SetRowMap(new Dictionary<string, string>());
            // The title entry combines gc.Mc and gc.Bh between fixed WccResource fragments.
            YBFXData.GetRowMap().Add(WccResource.__hc, WccResource.__id + gc.Mc + WccResource.__ie + gc.Bh + WccResource.__if);
            // The entry under __ig is __ih followed by __ii when gc.DicData[__ig] equals __i,
            // otherwise by __ij.
            YBFXData.GetRowMap().Add(WccResource.__ig, WccResource.__ih + (gc.DicData[WccResource.__ig] == WccResource.__i ? WccResource.__ii : WccResource.__ij));
           
            //造价---

            YBFXData.GetRowMap().Add(global::Resources.NativeCryptoHelper.DecryptPayloadText(26066),   WccResource.__ik + (gc.DicData[global::Resources.NativeCryptoHelper.DecryptPayloadText(26066)] == WccResource.__i ? WccResource.__il : WccResource.__im));

            
            // allHj and zzsfJE sum every numbered row from both sources; they are written to the
            // header map only after all rows are built.
            decimal allHj = 0;
            decimal zzsfJE = 0;
            // num numbers data rows from 1 without a break across children, count results and
            // measure items; heading, subtotal and closing rows put __io in that column and do not
            // advance it.
            int num = 1;
            // level takes the Level of the first COUNT_RESULT item, so only count results at that
            // depth become rows. For example, levels 2, 3, 2 in list order give level 2: the
            // level-3 item is skipped and its amounts are not summed.
            int level = -1;
            if (gc.ListFbfx.Any(t => t.DataType == EnumDataType.COUNT_RESULT))
            {
                // FirstOrDefault cannot return null here, because Any has already found a match.
                level = gc.ListFbfx.FirstOrDefault(t => t.DataType == EnumDataType.COUNT_RESULT).Level;
            }
            foreach (var item in gc.ListFbfx)
            {
                // A NAME item gives a heading row that fills only its Bh and Mc, then one numbered
                // row per child, then a subtotal row.
                if (item.DataType == EnumDataType.NAME)
                {
                    thisTableData = new Dictionary<string, string>();
                    thisTableData.Add(WccResource.__in, WccResource.__io);
                    thisTableData.Add(WccResource.__ip, item.Bh);
                    thisTableData.Add(WccResource.__hc, item.Mc);
                    thisTableData.Add(WccResource.__iq, WccResource.__io);
                    thisTableData.Add(WccResource.__ir, WccResource.__io);
                    thisTableData.Add(WccResource.__is, WccResource.__io);
                    thisTableData.Add(WccResource.__it, WccResource.__io);
                    thisTableData.Add(WccResource.__iu, WccResource.__io);
                    thisTableData.Add(WccResource.__ff, WccResource.__io);
                    YBFXData.GetRowMaps().Add(thisTableData);
                    // Each child's Hj and its __ff text, parsed with ConvertToDecimal, go into the
                    // grand totals; the NAME item's own amounts do not.
                    foreach (QingBiaoData item_xm in item.Children)
                    {
                        thisTableData = new Dictionary<string, string>();
                        thisTableData.Add(WccResource.__in, (num++).ToString());
                        thisTableData.Add(WccResource.__ip, item_xm.Bh);
                        thisTableData.Add(WccResource.__hc, item_xm.Mc);
                        thisTableData.Add(WccResource.__iq, item_xm.Xmtz);
                        thisTableData.Add(WccResource.__ir, item_xm.Dw);
                        thisTableData.Add(WccResource.__is, WriteCommon.ConvertToJe(item_xm.Sl.ToString()));
                        thisTableData.Add(WccResource.__it, WriteCommon.ConvertToJe(item_xm.Dj.ToString()));
                        thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(item_xm.Hj.ToString()));
                        thisTableData.Add(WccResource.__ff, WriteCommon.ConvertToJe(item_xm.DicData[WccResource.__ff]));                     
                        YBFXData.GetRowMaps().Add(thisTableData);
                        //造价分析部分-----------------------------------
                        allHj = allHj + item_xm.Hj;                       
                        zzsfJE = zzsfJE + WriteCommon.ConvertToDecimal(item_xm.DicData[WccResource.__ff]);
                    }
                    // A group with no children still gets its heading row but no subtotal row.
                    if (item.Children.Count > 0)
                    {
                        thisTableData = new Dictionary<string, string>();
                        thisTableData.Add(WccResource.__in, WccResource.__io);
                        thisTableData.Add(WccResource.__ip, WccResource.__io);
                        thisTableData.Add(WccResource.__hc, global::Resources.NativeCryptoHelper.DecryptPayloadText(21740));
                        thisTableData.Add(WccResource.__iq, WccResource.__io);
                        thisTableData.Add(WccResource.__ir, WccResource.__io);
                        thisTableData.Add(WccResource.__is, WccResource.__io);
                        thisTableData.Add(WccResource.__it, WccResource.__io);
                        // The subtotal shows the NAME item's own Hj and __ff values, not a sum of
                        // the child rows above it.
                        thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(item.Hj.ToString()));
                        thisTableData.Add(WccResource.__ff, WriteCommon.ConvertToJe(item.DicData[WccResource.__ff])); YBFXData.GetRowMaps().Add(thisTableData);
                    }
                }
                else if (item.DataType == EnumDataType.COUNT_RESULT)
                {
                    // Count results at other depths fall through with no row and no effect on the
                    // totals.
                    if (level == -1 || item.Level == level)
                    {
                        thisTableData = new Dictionary<string, string>();
                        thisTableData.Add(WccResource.__in, (num++).ToString());
                        thisTableData.Add(WccResource.__ip, item.Bh);
                        thisTableData.Add(WccResource.__hc, item.Mc);
                        thisTableData.Add(WccResource.__iq, item.Xmtz);
                        thisTableData.Add(WccResource.__ir, item.Dw);
                        thisTableData.Add(WccResource.__is, WriteCommon.ConvertToJe(item.Sl.ToString()));
                        thisTableData.Add(WccResource.__it, WriteCommon.ConvertToJe(item.Dj.ToString()));
                        thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(item.Hj.ToString()));
                        thisTableData.Add(WccResource.__ff, WriteCommon.ConvertToJe(item.DicData[WccResource.__ff]));
                        YBFXData.GetRowMaps().Add(thisTableData);
                        allHj = allHj + item.Hj;
                        zzsfJE = zzsfJE + WriteCommon.ConvertToDecimal(item.DicData[WccResource.__ff]);
                    }
                }
            }
            //增减项目---------------------
            decimal zjXmHjAll = 0;
            // The two block sums cover only the measure items listed below and feed the block
            // heading and closing row; the same amounts also go into the grand totals.
            decimal zjXmzzsfJEAll = 0;
            thisTableData = new Dictionary<string, string>();
            thisTableData.Add(WccResource.__in, WccResource.__io);
            thisTableData.Add(WccResource.__ip, WccResource.__io);
            thisTableData.Add(WccResource.__hc, global::Resources.NativeCryptoHelper.DecryptPayloadText(26034));
            thisTableData.Add(WccResource.__iq, WccResource.__io);
            thisTableData.Add(WccResource.__ir, WccResource.__io);
            thisTableData.Add(WccResource.__is, WccResource.__io);
            thisTableData.Add(WccResource.__it, WccResource.__io);
            // The heading row shows the block amount. zjXmHjAll is still 0 here; the amount is set
            // after the loop below, which sums the same measure items it lists.
            thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjXmHjAll, 2).ToString()));
            thisTableData.Add(WccResource.__ff, WccResource.__io);
            YBFXData.GetRowMaps().Add(thisTableData);
            // The heading dictionary is the same object that is already in the row list, so the
            // assignment to zjXmHead after the loop changes that row in place.
            Dictionary<string, string> zjXmHead = thisTableData;
            // Only items of gc.ListCsxm whose DicData[__ih] equals __ii are listed. Unlike the
            // ListFbfx rows, their __iq column is read from DicData rather than from a property.
            foreach (var item in gc.ListCsxm.Where(t => t.DicData[WccResource.__ih] == WccResource.__ii))
            {
                thisTableData = new Dictionary<string, string>();
                thisTableData.Add(WccResource.__in, (num++).ToString());
                thisTableData.Add(WccResource.__ip, item.Bh);
                thisTableData.Add(WccResource.__hc, item.Mc);
                thisTableData.Add(WccResource.__iq, item.DicData[WccResource.__iq]);
                thisTableData.Add(WccResource.__ir, item.Dw);
                thisTableData.Add(WccResource.__is, WriteCommon.ConvertToJe(item.Sl.ToString()));
                thisTableData.Add(WccResource.__it, WriteCommon.ConvertToJe(item.Dj.ToString()));
                thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(item.Hj.ToString()));
                thisTableData.Add(WccResource.__ff, WriteCommon.ConvertToJe(item.DicData[WccResource.__ff]));
                YBFXData.GetRowMaps().Add(thisTableData);
                allHj = allHj + item.Hj;
                zzsfJE = zzsfJE + WriteCommon.ConvertToDecimal(item.DicData[WccResource.__ff]);
                zjXmHjAll = zjXmHjAll + item.Hj;
                zjXmzzsfJEAll = zjXmzzsfJEAll + WriteCommon.ConvertToDecimal(item.DicData[WccResource.__ff]);
            }
            zjXmHead[WccResource.__iu] = WriteCommon.ConvertToJe(WriteCommon.MathRound(zjXmHjAll, 2).ToString());
            // The block's closing row uses the same label as the group subtotals and shows both
            // block sums passed through MathRound with 2; when no item matches, both sums are 0.
            thisTableData = new Dictionary<string, string>();
            thisTableData.Add(WccResource.__in, WccResource.__io);
            thisTableData.Add(WccResource.__ip, WccResource.__io);
            thisTableData.Add(WccResource.__hc, global::Resources.NativeCryptoHelper.DecryptPayloadText(21740));
            thisTableData.Add(WccResource.__iq, WccResource.__io);
            thisTableData.Add(WccResource.__ir, WccResource.__io);
            thisTableData.Add(WccResource.__is, WccResource.__io);
            thisTableData.Add(WccResource.__it, WccResource.__io);
            thisTableData.Add(WccResource.__iu, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjXmHjAll, 2).ToString()));
            thisTableData.Add(WccResource.__ff, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjXmzzsfJEAll, 2).ToString()));
            YBFXData.GetRowMaps().Add(thisTableData);
            // The grand totals are added to the header map only now because they depend on all
            // three row sources. For example, children of 100 and 20.5 plus a measure item of 9.5
            // give allHj 130, passed through MathRound with 2 and ConvertToJe.
            YBFXData.GetRowMap().Add(WccResource.__iu, WriteCommon.ConvertToJe(WriteCommon.MathRound(allHj, 2).ToString()));
            YBFXData.GetRowMap().Add(WccResource.__ff, WriteCommon.ConvertToJe(WriteCommon.MathRound(zzsfJE, 2).ToString()));          
            // The returned list always holds exactly this one table when the early null return is
            // not taken.
            model.Add(YBFXData);
            return model;
        }

      
    }
}
