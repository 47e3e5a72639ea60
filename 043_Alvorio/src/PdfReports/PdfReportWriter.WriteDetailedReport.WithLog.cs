/*
 * Builds two iTextSharp PDF table reports from the rows of data.ListQtxmEx that pass a
 * PredicateCache filter, reading each cell value from a row's DicData by key. Both methods run the
 * same sequence: set the page layout, open a section under the given chapter, add a centred title
 * and a caption phrase built from data.Mc and data.Bh, and build a table whose first row is the
 * header. They then append one row per filtered item and, if entry.ReportTableSum.IsPrint is set,
 * a styled total row. Finally each adds the table to the section and ends it with a page break.
 * Fonts come from the ReportEntry style blocks, except the caption's fixed 9pt font.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using Alvorio.CreatePdf;

namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its caller. WriteDetailedReport
        /// takes a ClassLog so rows with no Jsdm key can be reported without stopping the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailedReport(ReportData data, Chapter chapter, ReportEntry entry, PdfWriting.PdfReportWriter writer, ClassLog log)
        {
            writer.SetPageLayout(1);
            Section section = writer.AddSection2((entry.ReportChapter), 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            // In iText an alignment of 1 is Element.ALIGN_CENTER.
            title.Alignment = 1;
            section.Add(title);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            Phrase numberPhrase = new Phrase("序号", writer.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            // The caption is one phrase: the fixed label followed by a chunk that joins data.Mc
            // and data.Bh with fixed text, all in the same fixed font.
            Chunk nameChunk = new Chunk(data.Mc + "（子目）" + data.Bh + "定额编号", writer.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            numberPhrase.Add((object)nameChunk);
            section.Add(numberPhrase);
            // Thirteen relative widths; every data row below adds exactly thirteen cells, so the
            // row layout depends on this count.
            float[] widths = { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = writer.CreateTable(widths);
            // Setting HeaderRows to 1 makes iText repeat the first row on every page the table
            // spans, so the header cells must be added before any data row.
            table.HeaderRows = 1;
            writer.AddTableCell(table, "工料机规格名称", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "台班预算价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "台班市场价格", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "信息价/市场价", 1, 1, 1, 5, headerFont);
            // Each two-column sub-table is a grouped header (a caption cell over two price labels)
            // that is placed as a single element cell in the outer header row; widths and subTable
            // are reused for each of the four groups.
            widths = new float[] { 2, 2 };
            PdfPTable subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "预算价", 1, 2, 1, 5, headerFont);
            writer.AddTableCell(subTable, "不含税预算价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "含税预算价", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 2);
            widths = new float[] { 2, 2 };
            subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "定额用量", 1, 2, 1, 5, headerFont);
            writer.AddTableCell(subTable, "不含税单价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "含税单价", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 2);
            widths = new float[] { 2, 2 };
            subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "定额数量", 1, 2, 1, 5, headerFont);
            writer.AddTableCell(subTable, "不含税单价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "含税单价", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 2);
            widths = new float[] { 2, 2 };
            subTable = writer.CreateTable(widths);
            writer.AddTableCell(subTable, "市场价", 1, 2, 1, 5, headerFont);
            writer.AddTableCell(subTable, "不含税单价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(subTable, "含税单价", 1, 1, 1, 5, headerFont);
            writer.AddElementCell(table, subTable, 1, 2);
            writer.AddTableCell(table, "备注", 1, 1, 1, 5, headerFont);
            // Running sum of SyDj over all written rows, shown only in the optional total row.
            decimal total = default(decimal);
            foreach (QingBiaoData item in data.ListQtxmEx.Where(PredicateCache.Instance.IsDataType10First)) {
                decimal laborCost = default(decimal);
                if (item.DicData.ContainsKey("Jsdm")) {
                    // An empty Jsdm string is mapped to "0" because Convert.ToDecimal fails on an
                    // empty string; any other non-numeric text still throws.
                    laborCost = Convert.ToDecimal((item.DicData["Jsdm"] == "" ? "0" : item.DicData["Jsdm"]));
                }
                else {
                    // With no Jsdm key the row is still written and laborCost stays 0; the log
                    // lists the keys that were present, e.g. keys GgMc and SyDj give "GgMc;SyDj".
                    log.WriteLog("未解析到人工费计算格式：" + string.Join(";", item.DicData.Keys));
                }

                // Only Jsdm is checked with ContainsKey; SyDj and the other keys are read
                // directly. Example: SyDj values "12.5", "" and "3" give total 15.5.
                total = total + Convert.ToDecimal((item.DicData["SyDj"] == "" ? "0" : item.DicData["SyDj"]));
                writer.AddTableCell(table, item.DicData["GgMc"], 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, item.DicData["SyDj"], 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, item.DicData["DjYb"] + "（" + item.DicData["DjLx"], 1, 1, 0, 5, contentFont);
                writer.AddTableCell(table, item.DicData["Tbl"], 1, 1, 1, 5, contentFont);
                // laborCost goes through MathRound with 6 digits and then ConvertToJe before
                // display, while SlYj and SyDj below are passed to ConvertToJe as stored.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(laborCost, 6).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((item.DicData["SlYj"].ToString())), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((item.DicData["SyDj"].ToString())), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, item.DicData["DjFy"], 1, 1, 0, 5, contentFont);
            }
            // The total row is optional and its font comes from the separate ReportTableSum style.
            if (entry.ReportTableSum.IsPrint) {
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // The label cell is followed by nine more cells; the total sits in the fifth cell
                // of the row, after the label and three blanks.
                writer.AddTableCell(table, "合计", 1, 4, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                // The total is passed through MathRound with 2 digits before formatting, so 15.5
                // from the example is formatted from that rounded value.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
            }
            // The table is added only after all rows are in place, and NewPage follows it so the
            // page break comes after the table.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Writes a seven-column variant over the rows passing IsDataType11, using the same
        /// section, title, caption and total pattern as WriteDetailedReport but without logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryReport3(ReportData data, Chapter chapter, ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            Section section = writer.AddSection2((entry.ReportChapter), 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = 1;
            section.Add(title);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            Phrase numberPhrase = new Phrase("序       号", writer.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            Chunk nameChunk = new Chunk(data.Mc + "（子目）" + data.Bh + "定额编号", writer.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            numberPhrase.Add((object)nameChunk);
            section.Add(numberPhrase);
            // Seven widths; the header row and each data row add seven cells each.
            float[] widths = { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;
            writer.AddTableCell(table, "工料机规格名称", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "裸价名称", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "裸价编号", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "单位", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "消耗量", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "市场价", 1, 1, 1, 5, headerFont);
            writer.AddTableCell(table, "备注", 1, 1, 1, 5, headerFont);
            decimal total = default(decimal);
            foreach (QingBiaoData item in data.ListQtxmEx.Where(PredicateCache.Instance.IsDataType11)) {
                // Each amount is parsed once, with an empty SyDj counted as 0, then reused for
                // both the running total and the displayed cell.
                decimal amount = Convert.ToDecimal(item.DicData["SyDj"] == "" ? "0" : item.DicData["SyDj"]);
                total = total + amount;
                writer.AddTableCell(table, item.DicData["GgMc"], 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, item.DicData["DjYb"], 1, 1, 0, 5, contentFont);
                writer.AddTableCell(table, item.DicData["DwPtName"], 1, 1, 0, 5, contentFont);
                // The unrounded amount is shown per row; only the total row rounds, to 2 digits.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(amount.ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                writer.AddTableCell(table, item.DicData["DjFy"], 1, 1, 0, 5, contentFont);
            }
            if (entry.ReportTableSum.IsPrint) {
                Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // The label cell is followed by the total and three blank cells.
                writer.AddTableCell(table, "合计", 1, 3, 1, 5, sumFont);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
                writer.AddTableCell(table, "", 1, 1, 1, 5, sumFont);
            }
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
