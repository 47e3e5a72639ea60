/*
 * Builds two row tables for the SHST report from a project's measure list, xm.xmdw.ListCsxm, each
 * returned as a TableContext. The header goes in GetRowMap and the body rows in GetRowMaps, one
 * string dictionary per row in output order. Both methods share one filter: the Level of the first
 * Item entry becomes the target level, and top-level Item entries at any other level are dropped,
 * while Unit and other entries pass. The first method writes a heading row per Unit followed by
 * its children and a rounded grand total. The second writes each Unit child or matching Item with
 * its filtered children as sub-rows, and has no totals.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataBaseInterFace.Model;
using System.Data;
using ReportModels2;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Produces the line table: per Unit a heading row with summed SL and HJ, then one row per
        /// child; plus matching Item rows and an overall HJ in the header. args1 and args2 are not
        /// read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_TBXm_SHST(XmData xm, string args1, string args2)
        {
            TableContext pc = new TableContext();
            pc.SetRowMaps(new List<Dictionary<string, string>>());
            pc.SetRowMap(new Dictionary<string, string>());
            pc.GetRowMap().Add("MC", "建设项目名称：" + xm.Xmxx.Mc);
            pc.GetRowMap().Add("TZXMDM", "投资项目代码：" + xm.Xmxx.DicData["TZXMDM"]);
            // Reused for each body row; each row gets a fresh dictionary so rows added earlier are
            // not changed.
            Dictionary<string, string> t = new Dictionary<string, string>();
            pc.SetNameList(new List<string>());
            decimal totalHj;
            totalHj = 0;
            // Stays -1 when ListCsxm has no Item entry; then the filter below lets only non-Item
            // entries through.
            int level = -1;
            if (xm.xmdw.ListCsxm.Any(m => m.DataType == EnumDataType.Item))
            {
                // The Any check above means FirstOrDefault finds an entry here. Example: if the
                // first Item has Level 2, later top-level Items at Level 3 are skipped.
                level = xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.Item).FirstOrDefault().Level;
            }
            // Entries that are neither Unit nor Item pass this filter but fall through both
            // branches and produce no row.
            foreach (QingBiaoData x in xm.xmdw.ListCsxm.Where(m => m.DataType != EnumDataType.Item || m.Level == level))
            {
                if (x.DataType == EnumDataType.Unit)
                {
                    //单位工程
                    decimal dwSl;
                    dwSl = 0;
                    decimal dwHj;
                    dwHj = 0;
                    // All children are summed with no level filter, and every child gets a row
                    // below. Example: child HJ values 100.5 and 20 give a heading HJ of 120.5.
                    foreach (QingBiaoData y in x.Children)
                    {
                        dwSl += WriteCommon.ConvertToDecimal(y.DicData["SL"]);
                        dwHj += WriteCommon.ConvertToDecimal(y.DicData["HJ"]);
                    }
                    // The heading row repeats the unit name in all three name columns and leaves
                    // the code and unit columns empty.
                    t = new Dictionary<string, string>();
                    t.Add("XH", "");
                    t.Add("BH", "");
                    t.Add("MC", x.Mc);
                    t.Add("MC_TX", x.Mc);
                    t.Add("MC_TX_UNDERLINE", x.Mc);
                    t.Add("DW", "");
                    t.Add("LINE_ONLY", "");
                    t.Add("SL", WriteCommon.ConvertToJe(dwSl.ToString()));
                    t.Add("HJ", WriteCommon.ConvertToJe(dwHj.ToString()));
                    t.Add("BZ", "");
                    pc.GetRowMaps().Add(t);
                    // Only Unit names go into NameList; Item rows add nothing to it.
                    pc.GetNameList().Add(x.Mc);
                    foreach (QingBiaoData m in x.Children)
                    {
                        // The columns hold other fields than their keys suggest: MC_TX holds
                        // DicData DJ, LINE_ONLY holds Sl, and SL holds Dj. Callers read these
                        // keys, so keep the mapping as it is.
                        t = new Dictionary<string, string>();
                        t.Add("XH", m.Xh);
                        t.Add("BH", m.Bh);
                        t.Add("MC", m.Mc);
                        t.Add("MC_TX", m.DicData["DJ"]);
                        t.Add("MC_TX_UNDERLINE", m.DicData["MC_TX_UNDERLINE"]);
                        t.Add("DW", m.Dw);
                        t.Add("LINE_ONLY", WriteCommon.ConvertToJe(m.Sl.ToString()));
                        t.Add("SL", WriteCommon.ConvertToJe(m.Dj.ToString()));
                        t.Add("HJ", WriteCommon.ConvertToJe(m.DicData["HJ"].ToString()));
                        t.Add("BZ","");
                        pc.GetRowMaps().Add(t);
                        // The grand total adds child HJ values only, not the unit heading sums, so
                        // each amount is counted once.
                        totalHj += WriteCommon.ConvertToDecimal(m.DicData["HJ"]);
                    }
                }
                else if (x.DataType == EnumDataType.Item)
                {
                    // Mirrors the child rows of a Unit, with the same column mapping, and adds its
                    // HJ to the same grand total.
                    if (level == -1 || (x.Level == level))
                    {
                        t = new Dictionary<string, string>();
                        t.Add("XH", x.Xh);
                        t.Add("BH", x.Bh);
                        t.Add("MC", x.Mc);
                        t.Add("MC_TX", x.DicData["DJ"]);
                        t.Add("MC_TX_UNDERLINE", x.DicData["MC_TX_UNDERLINE"]);
                        t.Add("DW", x.Dw);
                        t.Add("LINE_ONLY", WriteCommon.ConvertToJe(x.Sl.ToString()));
                        t.Add("SL", WriteCommon.ConvertToJe(x.Dj.ToString()));
                        t.Add("HJ", WriteCommon.ConvertToJe(x.DicData["HJ"].ToString()));
                        t.Add("BZ", "");
                        pc.GetRowMaps().Add(t);
                        totalHj += WriteCommon.ConvertToDecimal(x.DicData["HJ"]);
                    }
                }
            }
            // The total is rounded to two places before formatting. Units and Items both add to
            // it, in list order.
            pc.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj,2).ToString()));
            return pc;
        }

        /// <summary>
        /// Produces the breakdown table with RGF, CLF, JXF and GLF columns. There are no unit
        /// heading rows, no NameList entries and no HJ total in the header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcsfxb_TBXm_SHST(XmData xm, string args1, string args2)
        {
            TableContext pc = new TableContext();
            pc.SetRowMaps(new List<Dictionary<string, string>>());
            pc.SetRowMap(new Dictionary<string, string>());
            pc.GetRowMap().Add("MC", "建设项目名称：" + xm.Xmxx.Mc);
            pc.GetRowMap().Add("TZXMDM", "投资项目代码：" + xm.Xmxx.DicData["TZXMDM"]);
            Dictionary<string, string> t = new Dictionary<string, string>();
            pc.SetNameList(new List<string>());
            int level = -1;
            if (xm.xmdw.ListCsxm.Any(m => m.DataType == EnumDataType.Item))
            {
                level = xm.xmdw.ListCsxm.Where(m => m.DataType == EnumDataType.Item).FirstOrDefault().Level;
            }
            foreach (QingBiaoData x in xm.xmdw.ListCsxm.Where(m => m.DataType != EnumDataType.Item || m.Level == level))
            {
                // The Unit itself gets no row; its direct children become the main rows.
                if (x.DataType == EnumDataType.Unit)
                {
                    //单位工程
                    foreach (QingBiaoData y in x.Children)
                    {
                        // Main rows carry XH and BH and leave LSBH empty; SL holds the row's Dj.
                        t = new Dictionary<string, string>();
                        t.Add("XH", y.Xh);
                        t.Add("BH", y.Bh);
                        t.Add("LSBH", "");
                        t.Add("MC", y.Mc);
                        t.Add("DW", y.Dw);
                        t.Add("LINE_ONLY", WriteCommon.ConvertToJe(y.Sl.ToString()));
                        t.Add("RGF", WriteCommon.ConvertToJe(y.Rgf.ToString()));
                        t.Add("CLF", WriteCommon.ConvertToJe(y.Clf.ToString()));
                        t.Add("JXF", WriteCommon.ConvertToJe(y.Jxf.ToString()));
                        t.Add("GLF", WriteCommon.ConvertToJe(y.Glf.ToString()));
                        t.Add("SL", WriteCommon.ConvertToJe(y.Dj.ToString()));
                        pc.GetRowMaps().Add(t);
                        // Sub-rows apply the same level rule one layer deeper. Item grandchildren
                        // not at the target level are dropped; all other types are kept.
                        foreach (var child in y.Children.Where(m=>m.DataType!=EnumDataType.Item || m.Level == level))
                        {
                            t = new Dictionary<string, string>();
                            // Sub-rows leave XH and BH empty and put their own code in LSBH, which
                            // sets them apart from main rows. Their SL holds Hj, not Dj as in main
                            // rows.
                            t.Add("XH", "");
                            t.Add("BH", "");
                            t.Add("LSBH", child.Bh);
                            t.Add("MC", child.Mc);
                            t.Add("DW", child.Dw);
                            t.Add("LINE_ONLY", WriteCommon.ConvertToJe(child.Sl.ToString()));
                            t.Add("RGF", WriteCommon.ConvertToJe(child.Rgf.ToString()));
                            t.Add("CLF", WriteCommon.ConvertToJe(child.Clf.ToString()));
                            t.Add("JXF", WriteCommon.ConvertToJe(child.Jxf.ToString()));
                            t.Add("GLF", WriteCommon.ConvertToJe(child.Glf.ToString()));
                            t.Add("SL", WriteCommon.ConvertToJe(child.Hj.ToString()));
                            pc.GetRowMaps().Add(t);
                        }

                    }
                }
                else if (x.DataType == EnumDataType.Item)
                {
                    // A top-level Item is treated like a Unit child: a main row followed by its
                    // filtered children as sub-rows.
                    if (level == -1 || (x.Level == level))
                    {
                        t = new Dictionary<string, string>();
                        t.Add("XH", x.Xh);
                        t.Add("BH", x.Bh);
                        t.Add("LSBH", "");
                        t.Add("MC", x.Mc);
                        t.Add("DW", x.Dw);
                        t.Add("LINE_ONLY", WriteCommon.ConvertToJe(x.Sl.ToString()));
                        t.Add("RGF", WriteCommon.ConvertToJe(x.Rgf.ToString()));
                        t.Add("CLF", WriteCommon.ConvertToJe(x.Clf.ToString()));
                        t.Add("JXF", WriteCommon.ConvertToJe(x.Jxf.ToString()));
                        t.Add("GLF", WriteCommon.ConvertToJe(x.Glf.ToString()));
                        t.Add("SL", WriteCommon.ConvertToJe(x.Dj.ToString()));
                        pc.GetRowMaps().Add(t);
                        foreach (var child in x.Children.Where(m=>m.DataType!=EnumDataType.Item || m.Level == level))
                        {
                            t = new Dictionary<string, string>();
                            t.Add("XH", "");
                            t.Add("BH", "");
                            t.Add("LSBH", child.Bh);
                            t.Add("MC", child.Mc);
                            t.Add("DW", child.Dw);
                            t.Add("LINE_ONLY", WriteCommon.ConvertToJe(child.Sl.ToString()));
                            t.Add("RGF", WriteCommon.ConvertToJe(child.Rgf.ToString()));
                            t.Add("CLF", WriteCommon.ConvertToJe(child.Clf.ToString()));
                            t.Add("JXF", WriteCommon.ConvertToJe(child.Jxf.ToString()));
                            t.Add("GLF", WriteCommon.ConvertToJe(child.Glf.ToString()));
                            t.Add("SL", WriteCommon.ConvertToJe(child.Hj.ToString()));
                            pc.GetRowMaps().Add(t);
                        }
                    }
                }
            }
            // The header holds only MC and TZXMDM; the caller gets no total from this method.
            return pc;
        }


    }
}
