/*
 * Builds the rows of one table that lists measure-item costs grouped by category, with a grand
 * total at the top and in a summary map. The method first groups the measure items, then sums each
 * category with SumJe and adds those sums into one total. It then writes a header row, and for
 * each recognised category a subtotal row followed by one detail row per item. The Index counter y
 * runs across every row, while the subtotal counter x counts only subtotal rows. The result is a
 * one-element list holding the filled TableContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns null, not an empty list, when the report's "sfypbgf" entry equals "其他".
        /// Otherwise it returns a list with exactly one TableContext, whose row list and summary
        /// map are both filled here; args1 and args2 are not read by this body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZjcs_HB(ReportData gc, string args1, string args2)
        {
            // The early return comes before any grouping or summing, so the caller gets no table
            // object for this case.
            if (gc.DicData["sfypbgf"] == "其他")
            {
                return null;
            }
            // The single TableContext is given a fresh row list before any row is added, because
            // every row below is appended through GetRowMaps().
            List<TableContext> lst = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> lnrow = new Dictionary<string, string>();
            // jz ends up as the grand total; x numbers the category subtotal rows starting at 1; y
            // numbers every row, header included, starting at 1.
            decimal jz = 0;
            int x = 1;
            int y = 1;
            // Each of these eight accumulators holds the SumJe result for one fixed category key.
            // Any of them stays 0 when its key never occurs, so the total simply leaves that
            // category out.
            decimal zhehe = 0;
            decimal qtslf = 0;
            decimal clgtf = 0;
            decimal gczjpb = 0;
            decimal gcslf = 0;
            decimal fbfxmgf = 0;
            decimal aqwmsg = 0;
            decimal lzf = 0;
            decimal zlcsf = 0;

            // Maps each Xmlb category to its items, keeping the order in which ListCsxm first
            // yields each category and each item.
            Dictionary<string, List<QingBiaoData>> dicZjcs = new Dictionary<string, List<QingBiaoData>>();
            // Items whose DicData has an "Isldxm" key are left out of both the sums and the detail
            // rows.
            foreach (var item in gc.ListCsxm.Where(c => !c.DicData.ContainsKey("Isldxm")))
            {
                if (!dicZjcs.ContainsKey(item.Xmlb))
                {
                    dicZjcs.Add(item.Xmlb, new List<QingBiaoData>());
                }
                // Contains uses the item type's equality, so an item that ListCsxm yields twice is
                // grouped, summed and printed once.
                if (!dicZjcs[item.Xmlb].Contains(item))
                {
                    dicZjcs[item.Xmlb].Add(item);
                }
            }
            // Only eight exact category strings are summed. A category with any other name is
            // still grouped, but it adds nothing to jz and later gets no rows.
            foreach (var item in dicZjcs.Keys)
            {
                if (item == "企业管理费")
                {
                    zhehe = SumJe(item, dicZjcs);
                }
                if (item == "安全文明施工措施费")
                {
                    qtslf = SumJe(item, dicZjcs);
                }
                if (item == "其他")
                {
                    clgtf = SumJe(item, dicZjcs);
                }
                if (item == "措施费")
                {
                    gczjpb = SumJe(item, dicZjcs);
                }
                if (item == "规费")
                {
                    gcslf = SumJe(item, dicZjcs);
                }
                if (item == "其它项目")
                {
                    fbfxmgf = SumJe(item, dicZjcs);
                }
                if (item == "安全生产费")
                {
                    zlcsf = SumJe(item, dicZjcs);
                }
                if (item == "措施项目")
                {
                    aqwmsg = SumJe(item, dicZjcs);
                }

            }
            // The total is built from the unrounded category sums. Each subtotal row and the total
            // are rounded by separate MathRound calls, so the printed subtotals need not add up
            // exactly to the printed total.
            jz = zhehe + qtslf + clgtf + gczjpb + gcslf + fbfxmgf + zlcsf + aqwmsg;
            //表头
            lnrow = new Dictionary<string, string>();
            // The header row always takes Index 1, since y starts at 1 and nothing has used it
            // yet.
            lnrow.Add("Index", (y++).ToString());
            lnrow.Add("xuhao", "");
            lnrow.Add("Mc", "一、措施项目");
            lnrow.Add("Bh", "");
            lnrow.Add("Fl", "");
            // Example: categories "企业管理费" summing to 100 and "规费" summing to 50 give jz = 150,
            // which is rounded to two places and passed through ConvertToJe for this header cell.
            lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jz, 2).ToString()));
            lnrow.Add("Memro", "");
            lnrow.Add("Lx", "");
            lnrow.Add("Dw", "");
            data.GetRowMaps().Add(lnrow);

            //各类别小计及明细
            foreach (var item in dicZjcs.Keys)
            {
                // Categories are visited in the dictionary's key order, not in the order of these
                // if blocks. That key order decides the subtotal numbering and where each group
                // appears in the table.
                if (item == "企业管理费")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    // The subtotal label is "（" followed by the running count x. With the two
                    // categories from the header example, the first one reached gets "（1" and the
                    // second gets "（2".
                    lnrow.Add("xuhao", "（" + (x++));
                    // The caption written to Mc is a fixed string chosen for this key, not the key
                    // text itself.
                    lnrow.Add("Mc", "安全文明施工措施费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    // The subtotal shows the category's SumJe result rounded to two places. The
                    // detail rows below show each item's own Hj without that rounding.
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zhehe, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    // Detail rows follow their subtotal directly and keep taking Index values from
                    // y. In the header example, items at Index 3 and 4 follow the subtotal at
                    // Index 2, and the next subtotal is Index 5.
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        // The item's Bh fills the xuhao cell, while the Bh column of detail rows
                        // is always left empty.
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        // The rate and the amount are passed through ConvertToFl and ConvertToJe
                        // as strings built by ToString.
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        // The unit is read from each item's DicData by the "Dw" key. That key must
                        // exist for every grouped item.
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // This block and the six after it repeat the same pattern: one subtotal row built
                // from that category's accumulator, then one detail row per item in the group.
                if (item == "安全文明施工措施费")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    // The caption here is again a fixed label tied to this key and differs from
                    // the key string.
                    lnrow.Add("Mc", "其他安全生产费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qtslf, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The key "其他" is matched as an Xmlb category here. This is separate from the
                // report-level "sfypbgf" value of "其他" that ends the method early.
                if (item == "其他")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "安全施工费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clgtf, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The subtotal for this key uses gczjpb, the value summed for "措施费" in the first
                // loop.
                if (item == "措施费")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "临时设施费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczjpb, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The subtotal for this key uses gcslf, the value summed for "规费".
                if (item == "规费")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "夜间施工增加费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcslf, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The subtotal for this key uses fbfxmgf, the value summed for "其它项目".
                if (item == "其它项目")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "二次搬运费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxmgf, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The subtotal for this key uses zlcsf, the value summed for "安全生产费".
                if (item == "安全生产费")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "生产工具用具使用费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zlcsf, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
                // The subtotal for this key uses aqwmsg, the value summed for "措施项目".
                if (item == "措施项目")
                {
                    lnrow = new Dictionary<string, string>();
                    lnrow.Add("Index", (y++).ToString());
                    lnrow.Add("xuhao", "（" + (x++));
                    lnrow.Add("Mc", "大型机械设备进出场及安拆费");
                    lnrow.Add("Bh", "");
                    lnrow.Add("Fl", "");
                    lnrow.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmsg, 2).ToString()));
                    lnrow.Add("Memro", "");
                    lnrow.Add("Lx", "");
                    lnrow.Add("Dw", "");
                    data.GetRowMaps().Add(lnrow);
                    foreach (var aa in dicZjcs[item])
                    {
                        lnrow = new Dictionary<string, string>();
                        lnrow.Add("Index", (y++).ToString());
                        lnrow.Add("xuhao", aa.Bh);
                        lnrow.Add("Mc", aa.Mc);
                        lnrow.Add("Bh", "");
                        lnrow.Add("Fl", WriteCommon.ConvertToFl(aa.Fl.ToString()));
                        lnrow.Add("Hj", WriteCommon.ConvertToJe(aa.Hj.ToString()));
                        lnrow.Add("Memro", "");
                        lnrow.Add("Lx", "");
                        lnrow.Add("Dw", aa.DicData["Dw"]);
                        data.GetRowMaps().Add(lnrow);
                    }
                }
            }
            // The summary map is created fresh here and holds a single "zhhj" entry.
            data.SetRowMap(new Dictionary<string, string>());
            // "zhhj" is formatted from the same jz as the header row's Hj, so the two cells always
            // show the same amount (150 in the header example).
            data.GetRowMap().Add("zhhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jz, 2).ToString()));
            // The returned list has one element, and it is always added after all rows are built.
            lst.Add(data);
            return lst;
        }
    }
}
