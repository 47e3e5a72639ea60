/*
 * Builds table data for two report sections from a project's XmData. Each method fills a new
 * TableContext: its RowMap holds page-level fields (project name, project number and the grand
 * total), and its RowMaps list holds one string dictionary per table row, keyed by column names
 * such as Xh, Mc, Dw, Sl, Dj and Hj. WriteJrg_Xm_ShBh walks the ListQtxmEx entries several times
 * to emit three category sections, each made of a heading row, its item rows and a subtotal row.
 * BuildItemizedReport emits one row per entry of a single category. Amounts are formatted through
 * WriteCommon before they are stored, so the returned rows hold text only.
 */
using System.Collections.Generic;
using System.Linq;

using DataBaseInterFace.Model;
using ReportModels2;

using System.Data;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Keeps no fields, and each method builds its own TableContext, so calls do not depend on one
    /// another or on their order.
    /// </summary>
    class GetReportData_FJ
    {
        /// <param name="xm">[项目对象]</param>
        /// <param name="args1">[参数1]</param>
        /// <param name="args2">[参数2]</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteJrg_Xm_ShBh(XmData xm, string args1, string args2)
        {
            // Both collections are created before any Add, because the later Add calls write into
            // whatever GetRowMap and GetRowMaps return.
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("Mc", "项目名称：" + xm.Xmxx.Mc);
            // The project number is read from Xmxx.DicData under the same config key that is then
            // used as the RowMap key, so the lookup name and the output field name are one value.
            data.GetRowMap().Add(ReportMainConfig.暗标Item_jzazsfbl_BGKeyData_xmbh, "项目编号：" + xm.Xmxx.DicData[ReportMainConfig.暗标Item_jzazsfbl_BGKeyData_xmbh]);

            Dictionary<string, string> dic_temp = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            // The three category sums are gathered in a first pass so that each section heading,
            // written before its items, already carries its total. Children with any other Lb add
            // to no sum, not even decTotal. Example: Jrg children of 100 and 50 and one Azyq child
            // of 30 give decJrg 150, decAz 30, decZx 0 and decTotal 180.
            decimal decJrg = 0, decAz = 0, decZx = 0, decTotal = 0;
            // Only top-level entries whose Lb equals the Xm category are scanned; the priced items
            // are their Children.
            foreach (QingBiaoData first in xm.xmdw.ListQtxmEx.Where(t => t.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Xm))
            {
                foreach (QingBiaoData second in first.Children)
                {
                    if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Jrg)
                    {
                        decJrg += second.Hj;
                        decTotal += second.Hj;
                    }
                    else if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Azyq)
                    {
                        decAz += second.Hj;
                        decTotal += second.Hj;
                    }
                    else if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Zx)
                    {
                        decZx += second.Hj;
                        decTotal += second.Hj;
                    }
                }
            }


            // Section one heading row: only the amount is filled, while unit, quantity and unit
            // price stay blank.
            dic_temp = new Dictionary<string, string>();
            dic_temp.Add("Xh", "一");
            dic_temp.Add("Mc", ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Jrg);
            dic_temp.Add("Dw", "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decJrg.ToString()));
            data.GetRowMaps().Add(dic_temp);

            // A further pass over the same entries writes this category's detail rows in list
            // order. Repeating the filter for each section keeps the rows grouped by category
            // instead of interleaving them as they appear.
            foreach (QingBiaoData first in xm.xmdw.ListQtxmEx.Where(t => t.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Xm))
            {
                foreach (QingBiaoData second in first.Children)
                {
                    if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Jrg)
                    {
                        dic_temp = new Dictionary<string, string>();
                        dic_temp.Add("Xh", second.Xh);
                        dic_temp.Add("Mc", second.Mc);
                        dic_temp.Add("Dw", second.Dw);
                        dic_temp.Add("Sl", WriteCommon.ConvertToJe(second.Sl.ToString()));
                        dic_temp.Add("Dj", WriteCommon.ConvertToJe(second.Dj.ToString()));
                        dic_temp.Add("Hj", WriteCommon.ConvertToJe(second.Hj.ToString()));
                        data.GetRowMaps().Add(dic_temp);
                    }
                }
            }

            dic_temp = new Dictionary<string, string>();
            // Subtotal row: Xh, Mc and Dw each get one character computed from the section number
            // (1, 2 or 3), so each section's subtotal row carries a different marker. Hj repeats
            // the section sum shown in the heading.
            dic_temp.Add("Xh", (char)(1 + 0x0029) + "");
            dic_temp.Add("Mc", (char)(1 + 0x0029) + "");
            dic_temp.Add("Dw", (char)(1 + 0x0029) + "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decJrg.ToString()));
            data.GetRowMaps().Add(dic_temp);


            // Section two follows the same heading, items and subtotal pattern. A category with no
            // matching children still gets a heading and a subtotal, both showing 0.
            dic_temp = new Dictionary<string, string>();
            dic_temp.Add("Xh", "二");
            dic_temp.Add("Mc", ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Azyq);
            dic_temp.Add("Dw", "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decAz.ToString()));
            data.GetRowMaps().Add(dic_temp);


            foreach (QingBiaoData first in xm.xmdw.ListQtxmEx.Where(t => t.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Xm))
            {
                foreach (QingBiaoData second in first.Children)
                {
                    if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Azyq)
                    {
                        dic_temp = new Dictionary<string, string>();
                        dic_temp.Add("Xh", second.Xh);
                        dic_temp.Add("Mc", second.Mc);
                        dic_temp.Add("Dw", second.Dw);
                        dic_temp.Add("Sl", WriteCommon.ConvertToJe(second.Sl.ToString()));
                        dic_temp.Add("Dj", WriteCommon.ConvertToJe(second.Dj.ToString()));
                        dic_temp.Add("Hj", WriteCommon.ConvertToJe(second.Hj.ToString()));
                        data.GetRowMaps().Add(dic_temp);
                    }
                }
            }

            dic_temp = new Dictionary<string, string>();
            dic_temp.Add("Xh", (char)(2 + 0x0029) + "");
            dic_temp.Add("Mc", (char)(2 + 0x0029) + "");
            dic_temp.Add("Dw", (char)(2 + 0x0029) + "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decAz.ToString()));
            data.GetRowMaps().Add(dic_temp);

            dic_temp = new Dictionary<string, string>();
            dic_temp.Add("Xh", "三");
            dic_temp.Add("Mc", ReportMainConfig.暗标Item_jzazsfbl_Xmlx_Zx);
            dic_temp.Add("Dw", "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decZx.ToString()));
            data.GetRowMaps().Add(dic_temp);

            foreach (QingBiaoData first in xm.xmdw.ListQtxmEx.Where(t => t.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Xm))
            {
                foreach (QingBiaoData second in first.Children)
                {
                    if (second.Lb == ReportMainConfig.暗标Item_jzazsfbl_ListQtxmEx_Zx)
                    {
                        dic_temp = new Dictionary<string, string>();
                        dic_temp.Add("Xh", second.Xh);
                        dic_temp.Add("Mc", second.Mc);
                        dic_temp.Add("Dw", second.Dw);
                        dic_temp.Add("Sl", WriteCommon.ConvertToJe(second.Sl.ToString()));
                        dic_temp.Add("Dj", WriteCommon.ConvertToJe(second.Dj.ToString()));
                        dic_temp.Add("Hj", WriteCommon.ConvertToJe(second.Hj.ToString()));
                        data.GetRowMaps().Add(dic_temp);
                    }
                }
            }

            // Section three subtotal, built the same way as the first two with section number 3.
            dic_temp = new Dictionary<string, string>();
            dic_temp.Add("Xh", (char)(3 + 0x0029) + "");
            dic_temp.Add("Mc", (char)(3 + 0x0029) + "");
            dic_temp.Add("Dw", (char)(3 + 0x0029) + "");
            dic_temp.Add("Sl", "");
            dic_temp.Add("Dj", "");
            dic_temp.Add("Hj", WriteCommon.ConvertToJe(decZx.ToString()));
            data.GetRowMaps().Add(dic_temp);

            // Only the grand total goes through MathRound to two decimals; section sums and item
            // amounts are formatted as accumulated. The total is stored in RowMap rather than
            // added as a table row.
            data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(decTotal, 2).ToString()));

            return data;
        }

        /// <param name="xm">[项目对象]</param>
        /// <param name="args1">[参数1]</param>
        /// <param name="args2">[参数2]</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildItemizedReport(XmData xm, string args1, string args2)
        {
            // Same header fields as the sectioned report, but the table built below is a flat list
            // with no headings or subtotals.
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("Mc", "项目名称：" + xm.Xmxx.Mc);
            data.GetRowMap().Add(ReportMainConfig.暗标Item_jzazsfbl_BGKeyData_xmbh, "项目编号：" + xm.Xmxx.DicData[ReportMainConfig.暗标Item_jzazsfbl_BGKeyData_xmbh]);

            Dictionary<string, string> dic_temp = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            decimal decTotal = 0;
            // Selects top-level entries whose Lb is the literal "事项" and writes one row per entry
            // in list order; their Children are not read.
            foreach (QingBiaoData first in xm.xmdw.ListQtxmEx.Where(t => t.Lb == "事项"))
            {
                dic_temp = new Dictionary<string, string>();
                dic_temp.Add("Xh", first.Xh);
                dic_temp.Add("Mc", first.Mc);
                // Each selected entry's DicData is read with both the 建设单位承诺时限 and 承诺日期 keys. The
                // time limit goes through the amount formatter, while the date is copied as
                // stored.
                dic_temp.Add("建设单位承诺时限", WriteCommon.ConvertToJe(first.DicData["建设单位承诺时限"].ToString()));
                dic_temp.Add("承诺日期", first.DicData["承诺日期"]);
                // Fl is passed through the rate formatter ConvertToFl, not the amount formatter
                // used for the other numbers.
                dic_temp.Add("Fl", WriteCommon.ConvertToFl(first.Fl.ToString()));
                dic_temp.Add("Hj", WriteCommon.ConvertToJe(first.Hj.ToString()));
                // The running total adds raw Hj values; rounding to two places happens once, when
                // the total is written.
                decTotal += first.Hj;

                data.GetRowMaps().Add(dic_temp);
            }

            // With no matching entries the table has no rows, and the total is formatted from 0.
            data.GetRowMap().Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(decTotal, 2).ToString()));

            return data;
        }
    }


}
