/*
 * Turns the cost detail rows of a ReportData (ListRcjhzMx) into table data for PDF cost summary
 * reports. Each method returns a list with one TableContext, which holds a header map and a list
 * of row dictionaries keyed seq, bh, mc, dw, sl, dj and Je. The header title is "费用统计表：" followed
 * by a line break and the project name and code in brackets. WriteRcjhz_YC sorts rows into three
 * categories with subtotals and a grand total. WriteDwsb_YC and WriteDwZc_YC split the rows by
 * IsRefGfData and put their total into the header map.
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
        /// Builds one table in three sections, for Lb "1", "2" and "3". Each section has a heading
        /// row, numbered detail rows and a 小计 subtotal row, and the table ends with a 工程报价 total
        /// row. Rows whose Lb is anything else are neither shown nor counted.
        /// </summary>
        public static List<TableContext> WriteRcjhz_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> pdfDataList = new List<TableContext>();
            TableContext pdfData = new TableContext();
            // The row list must exist before any GetRowMaps().Add call below.
            pdfData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> data = new Dictionary<string, string>();

            pdfData.SetRowMap(new Dictionary<string, string>());
            pdfData.GetRowMap().Add("mc", "费用统计表：\r\n" + gc.Mc + "(" + gc.Bh + ")");

            // Sequence number for detail rows within a section. It is reset to 1 before each
            // section, so numbering restarts at 1 under 一, 二 and 三.
            int i = 1;
            //合计
            decimal hejidanjia = 0;
            decimal hejidanjia1 = 0;
            decimal hejidanjia2 = 0;
            decimal hejidanjia3 = 0;
            //------------------------------------------------------
            data = new Dictionary<string, string>();
            // Heading rows fill every key with an empty string except seq and mc, so every row
            // carries the same seven keys.
            data.Add("seq", "一");
            data.Add("bh", "");
            data.Add("mc", "建筑安装费");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            data.Add("Je", "");
            pdfData.GetRowMaps().Add(data);
            foreach (var rcjhz_mx1 in gc.ListRcjhzMx.Where(x => x.Lb == "1"))
            {
                data = new Dictionary<string, string>();
                data.Add("seq", (i++).ToString());
                data.Add("bh", rcjhz_mx1.Bh);
                // The display name joins Mc and the JSFFWJ entry of DicData with a space.
                data.Add("mc", rcjhz_mx1.Mc + " " + rcjhz_mx1.DicData["JSFFWJ"]);
                data.Add("dw", rcjhz_mx1.Dw);
                // Quantity and amount go through ConvertToJe, but the unit price goes through
                // ConvertToFl, so the two are formatted differently.
                data.Add("sl", WriteCommon.ConvertToJe(rcjhz_mx1.Sl.ToString()));
                data.Add("dj", WriteCommon.ConvertToFl(rcjhz_mx1.Dj.ToString()));
                data.Add("Je", WriteCommon.ConvertToJe(rcjhz_mx1.Hj.ToString()) );
                pdfData.GetRowMaps().Add(data);
                // Each Hj goes into both the grand total and this section's subtotal. The grand
                // total is rounded from the raw sum, so it can differ from the sum of the three
                // rounded subtotals. For example, subtotals of 1.004 and 1.004 show as 1.00 each,
                // while the grand total of 2.008 shows as 2.01.
                hejidanjia += rcjhz_mx1.Hj;
                hejidanjia1 += rcjhz_mx1.Hj;
            }
            data = new Dictionary<string, string>();
            data.Add("seq", "");
            data.Add("bh", "");
            data.Add("mc", "小计");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            // Written even when the category has no rows, in which case the subtotal is the
            // formatted value of 0.
            data.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia1,2).ToString()));
            pdfData.GetRowMaps().Add(data);

            //------------------------------------------------------
            i = 1;
            data = new Dictionary<string, string>();
            data.Add("seq", "二");
            data.Add("bh", "");
            data.Add("mc", "设备购置费");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            data.Add("Je", "");
            pdfData.GetRowMaps().Add(data);
            foreach (var rcjhz_mx2 in gc.ListRcjhzMx.Where(x => x.Lb == "2"))
            {
                data = new Dictionary<string, string>();
                data.Add("seq", (i++).ToString());
                data.Add("bh", rcjhz_mx2.Bh);
                data.Add("mc", rcjhz_mx2.Mc + " " + rcjhz_mx2.DicData["JSFFWJ"]);
                data.Add("dw", rcjhz_mx2.Dw);
                data.Add("sl", WriteCommon.ConvertToJe(rcjhz_mx2.Sl.ToString()));
                data.Add("dj", WriteCommon.ConvertToFl(rcjhz_mx2.Dj.ToString()));
                data.Add("Je", WriteCommon.ConvertToJe(rcjhz_mx2.Hj.ToString()));
                pdfData.GetRowMaps().Add(data);
                hejidanjia += rcjhz_mx2.Hj;
                hejidanjia2 += rcjhz_mx2.Hj;
            }
            data = new Dictionary<string, string>();
            data.Add("seq", "");
            data.Add("bh", "");
            data.Add("mc", "小计");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            data.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia2, 2).ToString()));
            pdfData.GetRowMaps().Add(data);

            //------------------------------------------------------
            i = 1;
            data = new Dictionary<string, string>();
            data.Add("seq", "三");
            data.Add("bh", "");
            data.Add("mc", "工程建设其他费用");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            data.Add("Je", "");
            pdfData.GetRowMaps().Add(data);
            foreach (var rcjhz_mx3 in gc.ListRcjhzMx.Where(x => x.Lb == "3"))
            {
                data = new Dictionary<string, string>();
                data.Add("seq", (i++).ToString());
                data.Add("bh", rcjhz_mx3.Bh);
                data.Add("mc", rcjhz_mx3.Mc + " " + rcjhz_mx3.DicData["JSFFWJ"]);
                data.Add("dw", rcjhz_mx3.Dw);
                data.Add("sl", WriteCommon.ConvertToJe(rcjhz_mx3.Sl.ToString()));
                data.Add("dj", WriteCommon.ConvertToFl(rcjhz_mx3.Dj.ToString()));
                data.Add("Je", WriteCommon.ConvertToJe(rcjhz_mx3.Hj.ToString()));
                pdfData.GetRowMaps().Add(data);
                hejidanjia += rcjhz_mx3.Hj;
                hejidanjia3 += rcjhz_mx3.Hj;
            }
            data = new Dictionary<string, string>();
            data.Add("seq", "");
            data.Add("bh", "");
            data.Add("mc", "小计");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            data.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia3, 2).ToString()));
            pdfData.GetRowMaps().Add(data);

            //------------------------------------------------------
            data = new Dictionary<string, string>();
            data.Add("seq", "");
            data.Add("bh", "");
            data.Add("mc", "工程报价");
            data.Add("dw", "");
            data.Add("sl", "");
            data.Add("dj", "");
            // The grand total covers only rows with Lb "1", "2" or "3".
            data.Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia, 2).ToString()));
            pdfData.GetRowMaps().Add(data);
            pdfDataList.Add(pdfData);
            return pdfDataList;
        }

        /// <summary>
        /// Lists only rows with IsRefGfData set, numbered from 1 with no sections, subtotals or bh
        /// column. The total goes into the header map under "Je" rather than into a row.
        /// </summary>
        public static List<TableContext> WriteDwsb_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> pdfDataList = new List<TableContext>();
            TableContext pdfData = new TableContext();
            pdfData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> data = new Dictionary<string, string>();

            pdfData.SetRowMap(new Dictionary<string, string>());
            pdfData.GetRowMap().Add("mc", "费用统计表：\r\n" + gc.Mc + "(" + gc.Bh + ")");

            int i = 1;
            decimal hejidanjia = 0;
            // Together with WriteDwZc_YC's filter on !IsRefGfData, every detail row appears in
            // exactly one of the two reports.
            foreach (var rcjhz_mx in gc.ListRcjhzMx.Where(x=>x.IsRefGfData))
            {
                data = new Dictionary<string, string>();
                data.Add("seq", (i++).ToString()); 
                data.Add("mc", rcjhz_mx.Mc + " " + rcjhz_mx.DicData["JSFFWJ"]);
                data.Add("dw", rcjhz_mx.Dw);
                data.Add("sl", WriteCommon.ConvertToJe(rcjhz_mx.Sl.ToString()));
                data.Add("dj", WriteCommon.ConvertToFl(rcjhz_mx.Dj.ToString()));
                data.Add("Je", WriteCommon.ConvertToJe(rcjhz_mx.Hj.ToString()));
                pdfData.GetRowMaps().Add(data);
                hejidanjia += rcjhz_mx.Hj;
            }
            // Added after the loop so it holds the complete sum, leaving the header map with
            // exactly the keys mc and Je. With no matching rows it holds the formatted value of 0.
            pdfData.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia, 2).ToString()));
            pdfDataList.Add(pdfData);
            return pdfDataList;
        }
        /// <summary>
        /// Same layout as WriteDwsb_YC, but over rows without IsRefGfData.
        /// </summary>
        public static List<TableContext> WriteDwZc_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> pdfDataList = new List<TableContext>();
            TableContext pdfData = new TableContext();
            pdfData.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> data = new Dictionary<string, string>();

            pdfData.SetRowMap(new Dictionary<string, string>());
            pdfData.GetRowMap().Add("mc", "费用统计表：\r\n" + gc.Mc + "(" + gc.Bh + ")");

            int i = 1;
            decimal hejidanjia = 0;
            foreach (var rcjhz_mx in gc.ListRcjhzMx.Where(x => !x.IsRefGfData))
            {
                data = new Dictionary<string, string>();
                data.Add("seq", (i++).ToString());
                // Mc and JSFFWJ are joined here with no separator between them.
                data.Add("mc", rcjhz_mx.Mc + rcjhz_mx.DicData["JSFFWJ"]);
                data.Add("dw", rcjhz_mx.Dw);
                data.Add("sl", WriteCommon.ConvertToJe(rcjhz_mx.Sl.ToString()));
                data.Add("dj", WriteCommon.ConvertToFl(rcjhz_mx.Dj.ToString()));
                data.Add("Je", WriteCommon.ConvertToJe(rcjhz_mx.Hj.ToString()));
                pdfData.GetRowMaps().Add(data);
                hejidanjia += rcjhz_mx.Hj;
            }
            // The header total is the rounded sum of Hj over this method's rows only.
            pdfData.GetRowMap().Add("Je", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejidanjia, 2).ToString()));
            pdfDataList.Add(pdfData);
            return pdfDataList;
        }
    }
}
