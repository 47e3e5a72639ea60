/*
 * Builds report content for several HB tables from a ReportData project object. Three static
 * builders filter gc.ListRcjhzMx, turn each matching QingBiaoData into a string dictionary keyed
 * by column names (Xh, Tzxm, Gggc, Dw, Sl, Dj, and in one case Xmbm), and return a one-element
 * list of TableContext for a caller to render. WriteZhdj_HB13 instead writes straight into an
 * iTextSharp Chapter through PdfReportWriter. It creates one section and adds one table per
 * qualifying ListFbfx or ListCsxm entry, filling each table through InsertXM_HB13 and the other
 * Insert*_HB13 helpers in a fixed order. Number and money text comes from WriteCommon formatting
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html;

using iTextSharp.text.pdf.draw;
using DataBaseInterFace.Model;
using ReportModels;
using ReportModels2;
using PdfWriting;


namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Produces a grouped summary: three header rows (一 措施, 二 规费, 三 税金), each followed by the
        /// ListRcjhzMx items whose Tzxm exactly matches one of that group's names, plus a single
        /// total row. Items matching none of the thirteen listed names are neither shown nor
        /// counted in the total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteRcjhz_HB(ReportData gc,string args1,string args2)
        {
            List<TableContext> reportDataObjectList = new List<TableContext>();

            TableContext reportDataObject = new TableContext();
            reportDataObject.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> standardReportValues = new Dictionary<string, string>();
            // Per-group sequence number, reset to 1 before each group so item rows read 1, 2, ...
            // under each Chinese-numeral header.
            Int32 index = 1;
            // Running sum of Hj across all three groups, written once as the total at the end.
            Decimal zje = 0;


            standardReportValues = new Dictionary<string, string>();
            standardReportValues.Add("Xh", "一");
            standardReportValues.Add("Xmbm", "");
            standardReportValues.Add("Tzxm", "措施");
            standardReportValues.Add("Gggc", "");
            standardReportValues.Add("Dw", "");
            standardReportValues.Add("Sl", "");
            standardReportValues.Add("Dj", "");
            // Header rows carry empty strings rather than leaving keys out, so every row
            // dictionary has the same seven keys.
            reportDataObject.GetRowMaps().Add(standardReportValues);
            // Within a group, rows follow the order of ListRcjhzMx, not the order of the names in
            // the filter.
            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx.Where(p => p.Tzxm == "临时水电费用" || p.Tzxm == "临时设施费"))
            {
                standardReportValues = new Dictionary<string, string>();
                standardReportValues.Add("Xh", (index++).ToString());
                standardReportValues.Add("Xmbm", rcjhzmx.Bh);
                // The name cell is Mc followed by 【 and the item's DicData Flag value.
                standardReportValues.Add("Tzxm", rcjhzmx.Mc + "【" + rcjhzmx.DicData["Flag"]);
                standardReportValues.Add("Gggc", rcjhzmx.Dw);
                // Values sit one column over from their keys: Dw receives Sl as an amount, Sl
                // receives Dj as a rate string, and Dj receives Hj as an amount. The renderer
                // reads these keys, so renaming them changes which value lands in which column.
                standardReportValues.Add("Dw", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                standardReportValues.Add("Sl", WriteCommon.ConvertToFl(rcjhzmx.Dj.ToString()));
                standardReportValues.Add("Dj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                reportDataObject.GetRowMaps().Add(standardReportValues);
                // Hj is added as the raw decimal before any formatting, so display rounding of
                // single rows does not affect the total.
                zje +=rcjhzmx.Hj;
            }

            // Numbering restarts for the second group.
            index = 1;
            standardReportValues = new Dictionary<string, string>();
            standardReportValues.Add("Xh", "二");
            standardReportValues.Add("Xmbm", "");
            standardReportValues.Add("Tzxm", "规费");
            standardReportValues.Add("Gggc", "");
            standardReportValues.Add("Dw", "");
            standardReportValues.Add("Sl", "");
            standardReportValues.Add("Dj", "");
            reportDataObject.GetRowMaps().Add(standardReportValues);
            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx.Where(p => p.Tzxm == "环境保护费" || p.Tzxm == "医疗保险费" || p.Tzxm == "工伤保险费" || p.Tzxm == "生育保险费" || p.Tzxm == "失业保险费" || p.Tzxm == "养老保险费" || p.Tzxm == "住房公积金" || p.Tzxm == "工程排污费"))
            {
                standardReportValues = new Dictionary<string, string>();
                standardReportValues.Add("Xh", (index++).ToString());
                standardReportValues.Add("Xmbm", rcjhzmx.Bh);
                standardReportValues.Add("Tzxm", rcjhzmx.Mc + "【" + rcjhzmx.DicData["Flag"]);
                standardReportValues.Add("Gggc", rcjhzmx.Dw);
                standardReportValues.Add("Dw", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                standardReportValues.Add("Sl", WriteCommon.ConvertToFl(rcjhzmx.Dj.ToString()));
                standardReportValues.Add("Dj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                reportDataObject.GetRowMaps().Add(standardReportValues);
                zje +=rcjhzmx.Hj;
            }

            index = 1;
            standardReportValues = new Dictionary<string, string>();
            standardReportValues.Add("Xh", "三");
            standardReportValues.Add("Xmbm", "");
            standardReportValues.Add("Tzxm", "税金");
            standardReportValues.Add("Gggc", "");
            standardReportValues.Add("Dw", "");
            standardReportValues.Add("Sl", "");
            standardReportValues.Add("Dj", "");
            reportDataObject.GetRowMaps().Add(standardReportValues);
            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx.Where(p => p.Tzxm == "增值税" || p.Tzxm == "城市建设维护费" || p.Tzxm == "城镇低丘缓坡地开发费"))
            {
                standardReportValues = new Dictionary<string, string>();
                standardReportValues.Add("Xh", (index++).ToString());
                standardReportValues.Add("Xmbm", rcjhzmx.Bh);
                standardReportValues.Add("Tzxm", rcjhzmx.Mc + "【" + rcjhzmx.DicData["Flag"]);
                standardReportValues.Add("Gggc", rcjhzmx.Dw);
                standardReportValues.Add("Dw", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                standardReportValues.Add("Sl", WriteCommon.ConvertToFl(rcjhzmx.Dj.ToString()));
                standardReportValues.Add("Dj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                reportDataObject.GetRowMaps().Add(standardReportValues);
                zje +=rcjhzmx.Hj;
            }

            // The total goes into RowMap, kept apart from the item RowMaps, and holds only a Dj
            // entry. Example: Hj values 1200.5, 35.25 and 14.241 give zje 1249.991, which
            // MathRound takes to two places (1249.99) before ConvertToJe formats it.
            reportDataObject.SetRowMap(new Dictionary<string, string>());
            reportDataObject.GetRowMap().Add("Dj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zje, 2).ToString()));
            // Only one TableContext is added; the list form matches the other builders.
            reportDataObjectList.Add(reportDataObject);

            return reportDataObjectList;
        }


        /// <summary>
        /// Lists the ListRcjhzMx items whose Ejdm is "01", numbered from 1. Dw, Sl and Dj are
        /// filled with the same shifted values as in WriteRcjhz_HB, but rows have no Xmbm key and
        /// there are no group headers or total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwsb_HB(ReportData gc, string args1, string args2)
        {
            List<TableContext> reportDataObjectList = new List<TableContext>();

            TableContext reportDataObject = new TableContext();
            reportDataObject.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> standardReportValues = new Dictionary<string, string>();
            Int32 index = 1;
            Decimal zje = 0;

            // If nothing matches, the TableContext still goes out with an empty row list rather
            // than null.
            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx.Where(p => p.Ejdm == "01"))
            {
                standardReportValues = new Dictionary<string, string>();
                standardReportValues.Add("Xh", (index++).ToString());
                standardReportValues.Add("Tzxm", rcjhzmx.Mc + "【" + rcjhzmx.DicData["Flag"]);
                standardReportValues.Add("Gggc", rcjhzmx.Dw);
                standardReportValues.Add("Dw", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                standardReportValues.Add("Sl", WriteCommon.ConvertToFl(rcjhzmx.Dj.ToString()));
                standardReportValues.Add("Dj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                reportDataObject.GetRowMaps().Add(standardReportValues);
                zje += rcjhzmx.Hj;
            }
            reportDataObjectList.Add(reportDataObject);

            return reportDataObjectList;
        }


        /// <summary>
        /// Same row shape as WriteDwsb_HB, with a different filter on ListRcjhzMx.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwZc_HB(ReportData gc, string args1, string args2)
        {
            List<TableContext> reportDataObjectList = new List<TableContext>();

            TableContext reportDataObject = new TableContext();
            reportDataObject.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> standardReportValues = new Dictionary<string, string>();
            Int32 index = 1;
            Decimal zje = 0;

            // Main materials (Rcjlb "4"), not the equipment items WriteDwsb_HB lists; the name
            // column is also built differently.
            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx.Where(p => p.Rcjlb == "4")) 
            {
                standardReportValues = new Dictionary<string, string>();
                standardReportValues.Add("Xh", (index++).ToString());
                // Mc and Flag are joined directly here, with no 【 between them.
                standardReportValues.Add("Tzxm", rcjhzmx.Mc + rcjhzmx.DicData["Flag"]);
                standardReportValues.Add("Gggc", rcjhzmx.Dw);
                standardReportValues.Add("Dw", WriteCommon.ConvertToJe(rcjhzmx.Sl.ToString()));
                standardReportValues.Add("Sl", WriteCommon.ConvertToFl(rcjhzmx.Dj.ToString()));
                standardReportValues.Add("Dj", WriteCommon.ConvertToJe(rcjhzmx.Hj.ToString()));
                reportDataObject.GetRowMaps().Add(standardReportValues);
                zje +=rcjhzmx.Hj;
            }
            reportDataObjectList.Add(reportDataObject);

            return reportDataObjectList;
        }

        /// <summary>
        /// Writes one table per qualifying item into a single new section under chap, then forces a
        /// new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZhdj_HB13(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //当计划下达标志=1时不出表
            if (gc.DicData["Jhxdbz"] == "1")
            {
                // Returning here happens before AddSection2, so no section, title or page break is
                // produced when Jhxdbz is "1".
                return;
            }
            pdfCommon.SetHorizontalAlignment(Element.ALIGN_CENTER);
            // Every title, project line and table below is added to this one section.
            Section fjesection1 = pdfCommon.AddSection2(report.ReportChapter, 1, chap);

            //添加题目
            Paragraph fjetitle1 = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            fjetitle1.Alignment = Element.ALIGN_CENTER; 
            fjesection1.Add(fjetitle1);

            //添加工程名称
            Paragraph fjegcmc1 = new Paragraph("工程名称：" + gc.Mc + "   （单项工程）", pdfCommon.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            fjegcmc1.Alignment = Element.ALIGN_LEFT;
            fjesection1.Add(fjegcmc1);

            //创建表格
            float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };

            //定义表格
            PdfPTable table1 = null;

            //设置报表字体
            Font tableReportHeaderFont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The header font is used only for the item name row; the banner and all other rows
            // use the content font.
            Font tableReportContentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
 
            List<QingBiaoData> qbdataList = gc.ListRcjhzMx;
            // Tables are written only when ListRcjhzMx is non-null and non-empty, even though the
            // loops walk ListFbfx and ListCsxm. Otherwise the section holds just the title and
            // project name.
            if (gc.ListRcjhzMx != null && qbdataList.Count > 0)
            {
                // Each ListFbfx entry with Tzbz "0" gets a fresh table. The helpers must run in
                // this order because each appends cells to the end of the same table: name row,
                // price banner, header, price data, resource rows.
                foreach (QingBiaoData data in gc.ListFbfx.Where(p => p.Tzbz == "0"))
                {
                    table1 = pdfCommon.CreateTable(widths);

                    #region "写项目名称数据"
                    InsertXM_HB13(pdfCommon, table1, data, tableReportHeaderFont);
                    pdfCommon.AddTableCell(table1, "综合单价(元)", 1, 12, 1, Element.ALIGN_MIDDLE, tableReportContentFont);
                    #endregion

                    #region "写表头数据"
                    InsertDeBt_HB13(pdfCommon, table1, tableReportContentFont);
                    #endregion

                    #region "写造价数据"
                    InsertDeData_HB13(gc, pdfCommon, table1, data, tableReportContentFont);
                    #endregion

                    #region "写人材机数据"
                    InsertClfMx_HB13(gc, pdfCommon, table1, data, tableReportContentFont);
                    #endregion

                    pdfCommon.AddElementToSection(table1, fjesection1);
                }

                // ListCsxm entries with Tzbz "1" get the same layout, but their resource rows come
                // from InsertCsClfMx_HB13 instead of InsertClfMx_HB13.
                foreach (QingBiaoData csxm in gc.ListCsxm.Where(p => p.Tzbz == "1"))
                {
                    table1 = pdfCommon.CreateTable(widths);
                    // An item is written only if its Dj is nonzero and at least one ListQtxmEx
                    // entry has CsxmBm equal to its Bh. A table created for a skipped item is
                    // dropped without being added to the section.
                    if (csxm.Dj != 0 && gc.ListQtxmEx.Where(p => p.CsxmBm == csxm.Bh) != null)
                    {
                        if (gc.ListQtxmEx.Where(p => p.CsxmBm == csxm.Bh).Count() > 0)
                        {
                        #region "写项目名称数据"
                        InsertXM_HB13(pdfCommon, table1, csxm, tableReportHeaderFont);
                        pdfCommon.AddTableCell(table1, "综合单价(元)", 1, 12, 1, Element.ALIGN_MIDDLE, tableReportContentFont);
                        #endregion

                        #region "写表头数据"
                        InsertDeBt_HB13(pdfCommon, table1, tableReportContentFont);
                        #endregion

                        #region "写造价数据"
                        InsertDeData_HB13(gc, pdfCommon, table1, csxm, tableReportContentFont);
                        #endregion

                        #region "写人材机数据"
                        InsertCsClfMx_HB13(gc, pdfCommon, table1, csxm, tableReportContentFont);
                        #endregion

                        pdfCommon.AddElementToSection(table1, fjesection1);

                        }
                    }
                }
            }

            // Ends the section with a page break so whatever follows starts on a new page.
            fjesection1.NewPage();
        }

        #region
        /// <summary>
        /// 插入项目名称数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertXM_HB13(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            #region "写项目名称数据"
                // Writes a row of four label/value pairs read from fbfxQd.DicData. Labels are
                // plain cells, Xmbm and Dw go in as text, and Tzxm and Gggc go through
                // SetTableCellNumeric with the #,##0.00 pattern.
                pdfCommon.AddTableCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddTableCell(table, fbfxQd.DicData["Xmbm"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddTableCell(table, "单方造价(元)", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
                // These keys name DicData entries of the item, not the TableContext column keys
                // used by the list builders above.
                pdfCommon.SetTableCellNumeric(table, fbfxQd.DicData["Tzxm"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont,"#,##0.00");
                pdfCommon.AddTableCell(table, "工程类别", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.SetTableCellNumeric(table, fbfxQd.DicData["Gggc"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont, "#,##0.00");
                pdfCommon.AddTableCell(table, "单方工日(目)", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddTableCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            #endregion
        }

        #endregion

    }
}
