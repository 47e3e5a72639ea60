/*
 * Builds four PDF report tables with iTextSharp, each on a new page inside a new section under the
 * given chapter. Every method follows the same order: start a page, create the section, add the
 * centered title and the project-name line, build a table whose header row repeats on each page,
 * emit the data rows, optionally append a total row, then place the table in the section and break
 * the page. Data rows come from walking each child of gc.ListJjcx as a group heading and then
 * listing the items from gc.ListCsxm or gc.ListQtxm whose "QfID" equals that child's "Fydm". The
 * methods share no state; fonts come from the Report settings passed in.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Writes one table of gc.ListCsxm items with Cslb 1, grouped under the children of
        /// gc.ListJjcx, with seven columns: serial number, item code, name, calculation basis,
        /// rate, amount and remark.
        /// </summary>
        public static void WriteZjcs_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // The page break comes before the section is created, so each table starts on a fresh
            // page.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph reportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            reportTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(reportTitle);
            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name label and value use a fixed 9-point font rather than the Report
            // fonts, so the Report settings do not change this line.
            Phrase phraseGcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkGcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseGcmc.Add(chunkGcmc);
            section.Add(phraseGcmc);

            // Seven widths give seven columns; every row below must add exactly seven cells, or
            // later cells shift into the wrong columns.
            float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;//设置表格标题重复打印
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "项目编码", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "计算基础", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "费率（%）或标准", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            // Running total for the optional sum row; it is not rounded before display, unlike the
            // totals in the other methods.
            decimal decHj = 0;
            foreach (QingBiaoData subqfch in gc.ListJjcx)
            {
                // Each child becomes a group heading row that shows only its "Fymc" in the name
                // column; the other six cells are empty.
                foreach (var qf in subqfch.Children)
                {
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, qf.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    // Numbering restarts at 1 for each group, and dl is not reset when k advances.
                    int k = 1;
                    int dl = 1;
                    // The full filtered list is scanned again for every group, and only items
                    // whose "QfID" equals the group's "Fydm" are written.
                    foreach (var qt in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (qt.DicData["QfID"] == qf.DicData["Fydm"])
                        {
                            // Numbering trace: items with Xmlb 5, 1, 2, 6 in that order get "1",
                            // "1.1", "1.2", "2". Xmlb 1 to 4 produce "k.dl" and advance dl; 5
                            // shows k unchanged; any other value advances k first. A later Xmlb 1
                            // after the "2" would show "2.3", because dl keeps counting.
                            if (qt.Xmlb == "1" || qt.Xmlb == "2" || qt.Xmlb == "3" || qt.Xmlb == "4")
                            {
                                pdfCommon.AddToCell(pdfTable, k.ToString() + "." + (dl++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            }
                            else if (qt.Xmlb == "5")
                            {
                                pdfCommon.AddToCell(pdfTable, k.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);

                            }
                            else
                                pdfCommon.AddToCell(pdfTable, (++k).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            // The remaining six cells of the item row are the code, name, "Jsjc"
                            // basis, an empty rate cell, the formatted Hj amount and the "Bz"
                            // remark.
                            pdfCommon.AddToCell(pdfTable, qt.Bh, 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, qt.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            pdfCommon.AddToCell(pdfTable, qt.DicData["Jsjc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(qt.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null); //合价

                            pdfCommon.AddToCell(pdfTable, qt.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            // Items numbered as sub-entries (Xmlb 1 to 4) are shown but left out
                            // of the total; every other matching item adds its Hj.
                            if (qt.Xmlb != "1" && qt.Xmlb != "2" && qt.Xmlb != "3" && qt.Xmlb != "4")
                            {
                                decHj += qt.Hj;
                            }
                        }

                    }
                }

            }
            // The total row is written only when the Report enables it; it keeps the seven-cell
            // layout with "合计" under the name column and the sum under the amount column.
            if (report.ReportTableSum.IsPrint)
            {
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(decHj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
            }
            // The table must be complete before it is added to the section; rows added afterwards
            // are not part of this call.
            pdfCommon.AddInSection(pdfTable, section);
            section.NewPage();
        }
        //其他项目
        public static void WriteQtxm_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // Same page, section, title and project-name setup as the first method, but the table
            // has four columns: serial number, name, amount and remark.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph reportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            reportTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(reportTitle);
            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phraseGcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkGcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseGcmc.Add(chunkGcmc);
            section.Add(phraseGcmc);

            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;//设置表格标题重复打印
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            // Sums the Hj of listed items, except those with Xmlb "4", which are shown but not
            // counted.
            decimal decHj = 0;
            foreach (var qf in gc.ListJjcx)
            {
                // Each child of a gc.ListJjcx entry writes a four-cell heading row with its "Fymc"
                // and then its matching gc.ListQtxm items.
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, subqfch.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    // Numbering restarts at 1 for each group and counts only the rows actually
                    // written.
                    int k = 1;
                    // The Where filter is lazy and runs again for each group, matching on "QfID"
                    // against the group's "Fydm".
                    foreach (var qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Array.IndexOf is a membership test: only Xmlb values "1", "4", "5", "7"
                        // or "9" are written, and a null or any other value returns -1 and is
                        // skipped.
                        if (Array.IndexOf(new string[] { "1", "4", "5", "7", "9" }, qtxm.Xmlb) >= 0)
                        {
                            if (qtxm.Xmlb != "4")
                            {
                                decHj += qtxm.Hj;
                            }
                            // Example: three matching items with Xmlb "1", "4", "9" are numbered
                            // 1, 2, 3, while the total takes only the Hj of the first and the
                            // third.
                            pdfCommon.AddToCell(pdfTable, (k++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, qtxm.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null); //合价
                            pdfCommon.AddToCell(pdfTable, qtxm.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                        }
                    }
                }
            }
            if (report.ReportTableSum.IsPrint)
            {
                // The total row uses the Report's sum font, not the content font used by the data
                // rows.
                Font totalfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, PdfPCell.ALIGN_CENTER, 5, totalfont, null);
                // The sum goes through WriteCommon.MathRound with 2 and then through ConvertToJe,
                // the same formatter the item amounts use.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj,2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
            }
            // The table is added to the section, and the page then breaks so the next report
            // starts on its own page.
            pdfCommon.AddInSection(pdfTable, section);
            section.NewPage();
        }
        //其他项目章节
        public static void WriteQtxm_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // Lists the same rows as the previous method with the same filter and numbering, but
            // keeps no running total.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph reportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            reportTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(reportTitle);
            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phraseGcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkGcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseGcmc.Add(chunkGcmc);
            section.Add(phraseGcmc);

            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;//设置表格标题重复打印
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);

            // Each child of each gc.ListJjcx entry writes a heading row with its "Fymc" in the
            // name column; its matching items follow with their own numbering from 1.
            foreach (var qf in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, subqfch.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    int k = 1;
                    foreach (var qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Uses the same five Xmlb values as the previous method, so the two tables
                        // list the same items.
                        if (Array.IndexOf(new string[] { "1", "4", "5", "7", "9" }, qtxm.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfTable, (k++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, qtxm.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null); //合价
                            pdfCommon.AddToCell(pdfTable, qtxm.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");

                        }

                    }
                }
            }
            // When enabled, the sum row has a "合计" cell created with 2 where the other cells pass
            // 1, followed by two empty cells; no amount is written.
            if (report.ReportTableSum.IsPrint)
            {
                Font totalfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Only three cells are added here, compared with four in the data rows.
                pdfCommon.AddToCell(pdfTable, "合计", 1, 2, PdfPCell.ALIGN_CENTER, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
            }
            pdfCommon.AddInSection(pdfTable, section);
            section.NewPage();
        }
        //暂列金额
        public static void WriteZlje_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            // Builds a five-column table (serial number, name, unit, provisional amount, remark)
            // from the gc.ListQtxm items matched to each group.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph reportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            reportTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(reportTitle);

            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phraseGcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkGcmc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseGcmc.Add(chunkGcmc);
            section.Add(phraseGcmc);

            // Five widths give five columns, so the heading rows, item rows and total row each add
            // exactly five cells.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;//设置表格标题重复打印
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "计量单位", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "暂定金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, PdfPCell.ALIGN_CENTER, 5, headerfont, null);
            // The running total is fed by a different Xmlb test than the one that selects the rows
            // shown.
            decimal decHj = 0;
            foreach (var qf in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, subqfch.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                    int k = 1;
                    // Items are matched to each group by "QfID" against the group's "Fydm", as in
                    // the other tables.
                    foreach (var qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only items whose Xmlb is "2" are written as rows, and they are numbered
                        // from 1 within each group.
                        if (Array.IndexOf(new string[] { "2" }, qtxm.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfTable, (k++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, qtxm.Mc, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            // The unit column shows Dw, which the other tables in this group do
                            // not output.
                            pdfCommon.AddToCell(pdfTable, qtxm.Dw, 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                            pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, contentfont, null);
                            pdfCommon.AddToCell(pdfTable, qtxm.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, contentfont, "");
                        }
                        // This test is separate from the row filter: the Hj of each matched item
                        // whose Xmlb is "1" goes into the total whether or not a row was written
                        // for it.
                        if (qtxm.Xmlb == "1")
                        {
                            decHj += qtxm.Hj;
                        }
                    }
                }
            }
            // The total row, written only when enabled, puts "合计" in the name column and the
            // formatted sum in the amount column, using the sum font.
            if (report.ReportTableSum.IsPrint)
            {
                Font totalfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, PdfPCell.ALIGN_CENTER, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                // Like the other-items total, the sum goes through MathRound with 2 before
                // ConvertToJe.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj,2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, PdfPCell.ALIGN_RIGHT, 5, totalfont, null);
            }
            // The table is attached to the section, and the section then breaks the page so the
            // next report starts on a new page.
            pdfCommon.AddInSection(pdfTable, section);
            section.NewPage();
        }
    }
}
