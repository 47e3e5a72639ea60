/*
 * Builds one PDF section listing measure items for a project: a centered title, a project-name
 * line, then a seven-column table. For each child of each entry in gc.ListJjcx, a label row shows
 * the child's Fymc and is followed by numbered rows for every ListCsxm item with Cslb 1 whose QfID
 * matches that child's Fydm. An optional total row takes its amount from ListDwhz. The table is
 * then added to the section, and the section asks for a new page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using System.Data;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {

        public static void WriteZjcs_ZB_GX(Dwgc gc,Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph t1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            t1.Alignment = Element.ALIGN_CENTER;
            section.Add(t1);

            var fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase chunkTo = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cArea = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            chunkTo.Add(cArea);
            section.Add(chunkTo);

            // Every row below adds exactly seven cells, so this array, the header and each row
            // must keep the same column count or cells shift into the wrong columns.
            float[] widths = new float[] { 1f, 3f, 4, 2, 2, 2, 2 }; //设置七个列距
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // The single header row of seven cells is repeated at the top of each page the table
            // spans.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontheader);

            // Only matched item rows are numbered, and the counter keeps running across all groups
            // instead of restarting for each child.
            int count = 1;
            foreach (var qgfy in gc.ListJjcx)
            {
                foreach (var qfy in qgfy.Children)
                {
                    // Label row: only the name column holds text, and the other six cells are left
                    // blank.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, qfy.DicData["Fymc"], 1, 1, 0, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
                    //遍历费用项目
                    foreach (var xm in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (xm.DicData["QfID"] == qfy.DicData["Fydm"])
                        {
                            pdfCommon.AddToCell(table, (count++).ToString(), 1, 1, 1, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.Bh, 1, 1, 1, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.Mc, 1, 1, 0, 5, fontcontent, "");
                            // The base and amount go through ConvertToJe, and the rate column is
                            // left blank.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xm.Js.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xm.Hj.ToString()), 1, 1, 2, 5, fontcontent);
                            pdfCommon.AddToCell(table, xm.DicData["Bz"], 1, 1, 0, 5, fontcontent);
                        }
                    }
                }
            }

            // The loop overwrites rather than adds, so the total is the Hj of the last Fylb "3"
            // row, or 0 if there is none. For example, rows with 100 and 250 give 250, not 350.
            decimal qdComSUM = 0;
            foreach (var item in gc.ListDwhz.Where(o => o.Fylb == "3"))
            {
                qdComSUM = item.Hj;
            }
            if (report.ReportTableSum.IsPrint)
            {
                // The 5 here, against 1 in the other cells, lets the label take five columns so
                // that the amount lands under 金额 and the row still totals seven.
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qdComSUM.ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontcontent);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

    }
}
