/*
 * Builds table data for PDF report sections from one XmData object. Each method fills a new
 * TableContext with two parts: a header map holding the project name, the jsxz label and a final
 * hj total, and a list of row dictionaries keyed by short column codes. WriteDjcs_TBXm_DfSh walks
 * the visible ListCsxm entries. It writes a subtotal row followed by child rows for each Type1
 * group, and single rows for Type2 entries. WriteQtcs_Xm_DfSh lists the ListCsxm entries flagged
 * csxzlj "1" under running serial numbers, and WriteQtxm_Xm_DfSh sums ListQtxmEx amounts by lbmc
 * code into a fixed six-row layout. The methods share no fields, so they can be called in any
 * order.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {


        /// <summary>
        /// Rows follow ListCsxm order. The header total counts each child's hj and each accepted
        /// Type2 entry's hj, but not the Type1 subtotal rows, so each group's amount is counted
        /// once.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_TBXm_DfSh(XmData xm, string args1, string args2)
        {
            TableContext ret = new TableContext();

            // Both collections are set up before any Add, because every later write goes through
            // GetRowMaps and GetRowMap.
            ret.SetRowMaps(new List<Dictionary<string, string>>());
            ret.SetRowMap(new Dictionary<string, string>());

            ret.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            ret.GetRowMap().Add("jsxz", "建设性质：" + xm.Xmxx.DicData["jsxz"]);

            Dictionary<string, string> d = new Dictionary<string, string>();

            // NameList receives one Mc per Type1 group, in the same order as that group's subtotal
            // row.
            ret.SetNameList(new List<string>());
            decimal amountall = 0;

            // setLevel becomes 0 when any entry has Level 0, since FirstOrDefault returns that
            // same entry; otherwise it stays -1. For example, levels {1, 0, 2} give setLevel 0,
            // and Type2 entries at Level 1 or 2 are then skipped.
            int setLevel = -1;
            if (xm.xmdw.ListCsxm.Any(p => p.Level == 0))
                setLevel = xm.xmdw.ListCsxm.FirstOrDefault(p => p.Level == 0).Level;
            foreach (var read in xm.xmdw.ListCsxm.Where(p => p.IsVisible))
            {
                if (read.DataType == EnumDataType.Type1)
                {
                    decimal amount = 0;
                    decimal sum = 0;

                    // The children are summed first so the group's subtotal row can be written
                    // above them. For example, children with jzmj 5 and 7 and hj 10 and 20 give a
                    // subtotal of 12 and 30.
                    foreach (var readClass in read.Children)
                    {
                        sum = sum + WriteCommon.ConvertToDecimal(readClass.DicData["jzmj"]);
                        amount = amount + WriteCommon.ConvertToDecimal(readClass.DicData["hj"]);
                    }

                    // A fresh dictionary is needed for each row because the previous one is
                    // already stored in RowMaps. The subtotal row repeats the group's Mc in three
                    // columns and leaves the numbering and unit cells blank.
                    d = new Dictionary<string, string>();

                    d.Add("xh", "");
                    d.Add("bh", "");
                    d.Add("xmmc", read.Mc);
                    d.Add("sycs", read.Mc);
                    d.Add("lbmc", read.Mc);
                    d.Add("dw", "");
                    d.Add("sl", "");
                    d.Add("jzmj", WriteCommon.ConvertToJe(sum.ToString()));
                    d.Add("hj", WriteCommon.ConvertToJe(amount.ToString()));
                    d.Add("bz", "");

                    ret.GetRowMaps().Add(d);
                    ret.GetNameList().Add(read.Mc);

                    foreach (var readChild in read.Children)
                    {
                        d = new Dictionary<string, string>();

                        d.Add("xh", readChild.Xh);
                        d.Add("bh", readChild.Bh);
                        d.Add("xmmc", readChild.Mc);
                        d.Add("sycs", readChild.DicData["jsdd"]);
                        d.Add("lbmc", readChild.DicData["lbmc"]);
                        d.Add("dw", readChild.Dw);
                        d.Add("sl", WriteCommon.ConvertToJe(readChild.Sl.ToString()));
                        // The child's Dj value fills the jzmj column, which the subtotal row above
                        // uses for the summed jzmj.
                        d.Add("jzmj", WriteCommon.ConvertToJe(readChild.Dj.ToString()));
                        d.Add("hj", WriteCommon.ConvertToJe(readChild.DicData["hj"].ToString()));
                        d.Add("bz", "");

                        ret.GetRowMaps().Add(d);


                        // Only the children's hj feeds the grand total; the group sum computed
                        // above is display-only.
                        amountall = amountall + WriteCommon.ConvertToDecimal(readChild.DicData["hj"]);
                    }
                }
                else if (read.DataType == EnumDataType.Type2)
                {
                    // When no Level-0 entry exists, every visible Type2 entry is written.
                    // Otherwise only Type2 entries at that level are written and totalled.
                    if (setLevel == -1 || read.Level == setLevel)
                    {
                        d = new Dictionary<string, string>();

                        d.Add("xh", read.Xh);
                        d.Add("bh", read.Bh);
                        d.Add("xmmc", read.Mc);
                        d.Add("sycs", read.DicData["jsdd"]);
                        d.Add("lbmc", read.DicData["lbmc"]);
                        d.Add("dw", read.Dw);
                        d.Add("sl", WriteCommon.ConvertToJe(read.Sl.ToString()));
                        d.Add("jzmj", WriteCommon.ConvertToJe(read.Dj.ToString()));
                        d.Add("hj", WriteCommon.ConvertToJe(read.DicData["hj"].ToString()));
                        d.Add("bz", "");

                        ret.GetRowMaps().Add(d);

                        amountall = amountall + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                    }
                }
            }
            // The total is added after the loop so it covers every row emitted. It goes to the
            // header map, not the row list.
            ret.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(amountall, 2).ToString()));
            return ret;
        }
        /// <summary>
        /// All entries flagged csxzlj "1" become rows, but only those whose sfwc is "1" count
        /// toward the header total. For example, entries with Hj 100 (sfwc "1") and 50 (sfwc "0")
        /// give two rows and a total of 100.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_Xm_DfSh(XmData xm, string args1, string args2)
        {
            TableContext ret = new TableContext();

            ret.SetRowMaps(new List<Dictionary<string, string>>());
            ret.SetRowMap(new Dictionary<string, string>());

            ret.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            ret.GetRowMap().Add("jsxz", "建设性质：" + xm.Xmxx.DicData["jsxz"]);

            Dictionary<string, string> d = new Dictionary<string, string>();

            ret.SetNameList(new List<string>());

            // num numbers the emitted rows 1, 2, 3… in list order, ignoring each entry's own Xh.
            int num = 1;
            decimal amountall = 0;

            foreach (var read in xm.xmdw.ListCsxm.Where(p => p.DicData["csxzlj"] == "1"))
            {
                if (read.DicData["csxzlj"] == "1")
                {
                    d = new Dictionary<string, string>();

                    d.Add("xh", (num++).ToString());
                    d.Add("bh", read.Bh);
                    d.Add("xmmc", read.Mc);
                    d.Add("lbmc", read.DicData["lbmc"]);
                    d.Add("hj", WriteCommon.ConvertToJe(read.Hj.ToString()));

                    // The Hj decimal is added directly here, while the row shows it after
                    // ConvertToJe formatting.
                    if (read.DicData["sfwc"] == "1")
                    {
                        amountall = amountall + read.Hj;
                    }

                    ret.GetRowMaps().Add(d);
                }

            }
            // The total is written once after all rows, from the sfwc-filtered sum.
            ret.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(amountall, 2).ToString()));
            return ret;
        }
        /// <summary>
        /// The output always holds exactly six rows in a fixed order, with amounts taken from
        /// ListQtxmEx grouped by lbmc code. Entries whose lbmc is not "1" to "5" add to no bucket
        /// and to no total.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteQtxm_Xm_DfSh(XmData xm, string args1, string args2)
        {
            TableContext ret = new TableContext();

            ret.SetRowMaps(new List<Dictionary<string, string>>());
            ret.SetRowMap(new Dictionary<string, string>());

            ret.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            ret.GetRowMap().Add("jsxz", "建设性质：" + xm.Xmxx.DicData["jsxz"]);

            Dictionary<string, string> d = new Dictionary<string, string>();

            ret.SetNameList(new List<string>());

            decimal amount = 0;

            decimal amornament = 0;
            decimal upkeep = 0;
            decimal demolition = 0;
            decimal others1 = 0;
            decimal others2 = 0;

            // The Count test comes before the lbmc lookup in the filter, so entries with an empty
            // DicData are dropped before they are indexed.
            foreach (var read in xm.xmdw.ListQtxmEx.Where(p => p.DicData.Count != 0 && p.DicData["lbmc"] == "1"))
            {
                if (read.DicData.Count != 0)
                {
                    amornament = amornament + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                }
            }
            foreach (var read in xm.xmdw.ListQtxmEx.Where(p => p.DicData.Count != 0 && p.DicData["lbmc"] == "2"))
            {
                if (read.DicData.Count != 0)
                {
                    upkeep = upkeep + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                }
            }
            // Code "3" goes to others1 and code "4" to others2. These fill the first two sub-rows
            // under section three.
            foreach (var read in xm.xmdw.ListQtxmEx.Where(p => p.DicData.Count != 0 && p.DicData["lbmc"] == "3"))
            {
                if (read.DicData.Count != 0)
                {
                    others1 = others1 + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                }
            }
            foreach (var read in xm.xmdw.ListQtxmEx.Where(p => p.DicData.Count != 0 && p.DicData["lbmc"] == "4"))
            {
                if (read.DicData.Count != 0)
                {
                    others2 = others2 + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                }
            }
            // Code "5" accumulates into demolition, which is shown in the third sub-row, "（三）…".
            foreach (var read in xm.xmdw.ListQtxmEx.Where(p => p.DicData.Count != 0 && p.DicData["lbmc"] == "5"))
            {
                if (read.DicData.Count != 0)
                {
                    demolition = demolition + WriteCommon.ConvertToDecimal(read.DicData["hj"]);
                }
            }
            d = new Dictionary<string, string>();

            // The section rows use fixed Chinese numerals for xh. Their row order is the display
            // order.
            d.Add("xh", "一");
            d.Add("xmmc", "加固、维修工程费及使用时间补偿");
            d.Add("hj", WriteCommon.ConvertToJe(amornament.ToString()));
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            d = new Dictionary<string, string>();

            d.Add("xh", "二");
            d.Add("xmmc", "设计、施工期间处理水电气及市政管网、线路迁改、工程保险等");
            d.Add("hj", WriteCommon.ConvertToJe(upkeep.ToString()));
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            d = new Dictionary<string, string>();

            // The section-three heading row carries an empty hj. Its amounts appear in the three
            // sub-rows that follow, whose xh is blank.
            d.Add("xh", "三");
            d.Add("xmmc", "双面明火拆除房屋后相邻再次处置等");
            d.Add("hj", "");
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            d = new Dictionary<string, string>();

            d.Add("xh", "");
            d.Add("xmmc", "（一）主立面明火全拆除");
            d.Add("hj", WriteCommon.ConvertToJe(others1.ToString()));
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            d = new Dictionary<string, string>();

            d.Add("xh", "");
            d.Add("xmmc", "（二）双面明火拆除");
            d.Add("hj", WriteCommon.ConvertToJe(others2.ToString()));
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            d = new Dictionary<string, string>();

            d.Add("xh", "");
            d.Add("xmmc", "（三）双面明火再次加固");
            d.Add("hj", WriteCommon.ConvertToJe(demolition.ToString()));
            d.Add("bz", "");

            ret.GetRowMaps().Add(d);

            // The total adds all five buckets, so it equals the sum of the five amounts shown. For
            // example, 100 + 20 + 5 + 5 + 10 gives 140.
            amount = amornament + upkeep + others2 + others1 + demolition;

            // Unlike the row amounts above, the total is passed through MathRound with 2 before
            // formatting.
            ret.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()));
            return ret;
        }
    }
      
}
