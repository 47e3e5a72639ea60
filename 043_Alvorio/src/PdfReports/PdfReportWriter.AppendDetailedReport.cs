/*
 * Renders two table reports into a PDF chapter through the supplied writer s: a detailed
 * ten-column table and a summary eight-column table. Each method sets the page layout, adds a
 * section under chapter o, and puts in a centred title and a name/manager line built from m.Mc and
 * m.Bh. It then fills a table with one header row and one row per ListQtxmEx record whose QbID
 * equals a fixed identifier. Fonts for the title, header, content and total come from the matching
 * style entries in p. An optional total row follows when p.ReportTableSum.IsPrint is set, and then
 * the table goes into the section and a page break closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using DataBaseInterFace.Model;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        public static void AppendDetailedReport(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            // The section must exist before anything else is added, because the title, phrase and
            // table all go into x rather than directly into chapter o.
            Section x = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph title = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 is centre alignment.
            title.Alignment = 1;
            x.Add(title);
            Font fontWarp = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontContent = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // The label and the name/manager text use a fixed 9-point font that ignores the style
            // entries in p. The CRLF after m.Bh separates this block from the table.
            Phrase phrase = new Phrase("工程名称：", s.CreateFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk ck = new Chunk(m.Mc + "\r\n" + "项目经理：" + m.Bh + "\r\n", s.CreateFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(ck);
            x.Add(phrase);
            // These are relative widths for ten columns: the first is half the common width and
            // the third is double it. PdfPTable places cells left to right and wraps after ten, so
            // every row below must supply exactly ten cells. Otherwise the last row stays
            // incomplete, and by iTextSharp's default it is not drawn.
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = s.CreateTable(widths);
            //设置表头重复   
            table.HeaderRows = 1;
            // These ten header cells form the single row that HeaderRows repeats on each page, so
            // they must be added first and number exactly ten.
            s.AddTableCell(table, "工程费用(元)", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "不可竞争费用", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "取费类别", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "基本费", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "利润", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "措施费", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "规费", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "其他项目费用", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "材差", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "备注", 1, 1, 1, 5, fontWarp, null);

            QingBiaoData QingBiaoData = null;
            // Only records tagged with this QbID become rows. When none match, the table holds
            // just the header and, if enabled, the total row.
            List<QingBiaoData> dt = m.ListQtxmEx.Where(c => c.QbID == "F56C5492-85AE-46be-96D5-9E2081829D7A").ToList();
            for (int i = 0; i < dt.Count(); i++)
            {
                QingBiaoData = dt[i];
                s.AddTableCell(table, QingBiaoData.DicData["KsProjectName"], 1, 1, 1, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["KsProjectCode"], 1, 1, 1, 5, fontContent, null);
                // kszy and kslb are joined with no separator. This cell and the BzName cell pass 0
                // as the fifth argument, the money cells pass 2, and the rest pass 1.
                s.AddTableCell(table, QingBiaoData.DicData["kszy"] + "" + QingBiaoData.DicData["kslb"], 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["JjccKsName"], 1, 1, 1, 5, fontContent, null);
                // Only jbf is converted to decimal and rounded to six places before formatting.
                // The lr, zzf and gf values go to ConvertToJe as stored.
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(QingBiaoData.DicData["jbf"]), 6)).ToString()), 1, 1, 2, 5, fontContent, null);
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(QingBiaoData.DicData["lr"]), 1, 1, 2, 5, fontContent, null);
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(QingBiaoData.DicData["zzf"]), 1, 1, 2, 5, fontContent, null);
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(QingBiaoData.DicData["gf"]), 1, 1, 2, 5, fontContent, null);
                // The eighth column is written blank for every record.
                s.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["BzName"], 1, 1, 0, 5, fontContent, null);
            }

            // The total row holds only a label and blank cells; no sums are computed here.
            if (p.ReportTableSum.IsPrint)
            {
                Font fontTotal = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // This cell passes 4 where every other cell passes 1. With six blank cells after
                // it, the row reaches ten columns only if that value makes the label span four.
                s.AddTableCell(table, "合计", 1, 4, 1, 5, fontTotal, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
            }
            // The table is added only after all rows, so the section receives it complete.
            s.AddElementToSection(table, x);
            // Appends a page break to the section's content, so whatever follows starts on a fresh
            // page.
            x.NewPage();
        }

        /// <summary>
        /// Follows the same layout steps as the detailed report, but uses eight columns, a running
        /// serial number in the first column and a different filter identifier.
        /// </summary>
        public static void AppendSummaryReport(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            Section x = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph title = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            title.Alignment = 1;
            x.Add(title);
            Font fontWarp = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fontContent = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase = new Phrase("工程名称：", s.CreateFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk ck = new Chunk(m.Mc + "\r\n" + "项目经理：" + m.Bh + "\r\n", s.CreateFont("楷体_GB2312", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(ck);
            x.Add(phrase);
            // Eight relative widths, with the second column four times the first; every row below
            // must supply exactly eight cells.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = s.CreateTable(widths);
            //设置表头重复    
            table.HeaderRows = 1;
            s.AddTableCell(table, "工程费用(元)", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "分摊项目费", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "基本费", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "利润", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "税金", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "合计", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "含税工程价值(元)", 1, 1, 1, 5, fontWarp, null);
            s.AddTableCell(table, "备注", 1, 1, 1, 5, fontWarp, null);


            decimal total11 = 0M;
            QingBiaoData QingBiaoData = null;
            // The serial counter starts at 1: the first record prints "1" and leaves count at 2,
            // the second prints "2", and so on.
            decimal count = 1;
            // Only records with this QbID are listed. With none, only the header and the optional
            // total row appear.
            List<QingBiaoData> dtCommon = m.ListQtxmEx.Where(c => c.QbID == "9f75aa82-3181-4d00-8ade-f9c3067d0276").ToList();
            for (int i = 0; i < dtCommon.Count(); i++)
            {
                QingBiaoData = dtCommon[i];
                s.AddTableCell(table, (count++) + "", 1, 1, 1, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["kszy"] + "" + QingBiaoData.DicData["kslb"], 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["JjccKsName"], 1, 1, 1, 5, fontContent, null);
                total11 += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(QingBiaoData.DicData["Fttotal"]);
                // Both jbf and lr are rounded to six places here, whereas the detailed table
                // rounds only jbf.
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(QingBiaoData.DicData["jbf"]), 6)).ToString()), 1, 1, 2, 5, fontContent, null);
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(QingBiaoData.DicData["lr"]), 6)).ToString()), 1, 1, 2, 5, fontContent, null);
                // The sixth and seventh columns stay blank for each record.
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, QingBiaoData.DicData["BzName"], 1, 1, 0, 5, fontContent, null);
            }

            if (p.ReportTableSum.IsPrint)
            {
                Font fontTotal = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // A label cell plus four blank cells: as in the detailed table, this fills eight
                // columns only if the label spans four.
                s.AddTableCell(table, "合计", 1, 4, 1, 5, fontTotal, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, fontContent, null);
            }
            s.AddElementToSection(table, x);
            x.NewPage();
        }
    }
}
