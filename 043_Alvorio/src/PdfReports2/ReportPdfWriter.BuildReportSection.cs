/*
 * Builds one report chapter section as a PDF table of contract rows. The rows come from either the
 * item list or a filtered fallback list. The method writes the centred title and a unit-name line,
 * then a header row that nests four two-column sub-tables. Each data row has twelve cells, and the
 * optional sum rows follow. All cells go through the passed-in writer, which also owns the fonts.
 * The table is attached to the section only once every row is in, and the section then ends with a
 * page break.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReportSection(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
        {
            // The writer is advanced before the section is created, so the new section is numbered
            // after this step.
            s.AdvanceSection(1);
            Section pdfSection = s.AddSection2(p.ReportChapter, 1, o);
            // Title text, font, size, style and colour all come from the entry's title settings.
            // Alignment 1 is iTextSharp's centred alignment.
            Paragraph paragraph1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            pdfSection.Add(paragraph1);
            // Header and body fonts are built once here and reused for every cell, instead of
            // being rebuilt on each row.
            Font cFont1 = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font cFont2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // The unit-name line uses a fixed 9-point font rather than the entry's settings. The
            // unit name from the data is appended to the label as a separate chunk.
            Phrase phrase = new Phrase("单位名称：", s.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            Chunk chunk = new Chunk(m.Mc, s.CreateFont("仿宋_GB2312", 9f, 0, Color.BLACK));
            phrase.Add(chunk);
            pdfSection.Add(phrase);
            // Twelve relative widths, with the second column wider at 5 against 2 for the rest.
            // Every data row and each sum row below makes exactly twelve cell calls, matching this
            // count.
            float[] widths1 = new float[12]
            {
        2f,
        5f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
            };
            PdfPTable pdfPtable = s.CreateTable(widths1);
            // One header row means iTextSharp repeats the first row at the top of each page the
            // table spills onto.
            pdfPtable.HeaderRows = 1;
            s.AddTableCell(pdfPtable, "合同信息", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(pdfPtable, "施工内容", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(pdfPtable, "施工前现场情况描述", 1, 1, 1, 5, cFont1, new int?());
            // Each nested sub-table gives a merged caption above two sub-headings. The same
            // variables are reassigned for all four groups.
            float[] widths2 = new float[2] { 2f, 2f };
            PdfPTable subTable = s.CreateTable(widths2);
            s.AddTableCell(subTable, "合同评审方案", 1, 2, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "合同金额", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "合同评审情况", 1, 1, 1, 5, cFont1, new int?());
            s.AddElementCell(pdfPtable, subTable, 1, 2);
            widths2 = new float[2] { 2f, 2f };
            subTable = s.CreateTable(widths2);
            s.AddTableCell(subTable, "合同技术交底", 1, 2, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "内容", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "执行情况", 1, 1, 1, 5, cFont1, new int?());
            s.AddElementCell(pdfPtable, subTable, 1, 2);
            widths2 = new float[2] { 2f, 2f };
            subTable = s.CreateTable(widths2);
            s.AddTableCell(subTable, "合同施工预算", 1, 2, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "内容", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "执行情况", 1, 1, 1, 5, cFont1, new int?());
            s.AddElementCell(pdfPtable, subTable, 1, 2);
            widths2 = new float[2] { 2f, 2f };
            subTable = s.CreateTable(widths2);
            s.AddTableCell(subTable, "合同创效评估", 1, 2, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "内容", 1, 1, 1, 5, cFont1, new int?());
            s.AddTableCell(subTable, "执行情况", 1, 1, 1, 5, cFont1, new int?());
            s.AddElementCell(pdfPtable, subTable, 1, 2);
            s.AddTableCell(pdfPtable, "施工后材料实际使用情况描述", 1, 1, 1, 5, cFont1, new int?());
            // The row counter starts at 1 and is post-incremented per emitted row, so rows are
            // numbered 1, 2, 3 and so on. The two totals are accumulated while rows are written.
            int rowIndex = 1;
            Decimal amountTotal = 0M;
            Decimal periodTotal = 0M;
            // The primary list wins whenever it holds any items, even if none pass the inner
            // filter. In that case the table has only headers and sums, and the fallback list is
            // not read.
            if (m.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData qingBiaoData in m.ListRcjhzMx)
                {
                    // Only items of this equipment kind produce a row. Any other item is skipped
                    // entirely and does not touch either total.
                    if (qingBiaoData.DicData["SheBeiZhongLei"] == "合同开工令")
                    {
                        // Duration is summed from Hj only for the matching combination type, but
                        // every row of this kind still adds to the amount total.
                        if (qingBiaoData.DicData["ZuHeLeiXing"] == "合同工期")
                            periodTotal += qingBiaoData.Hj;
                        // An empty Idx03 counts as zero. For example, "12.5" and "" give 12.5. A
                        // non-numeric string makes Convert.ToDecimal throw, which aborts the
                        // section.
                        amountTotal += Convert.ToDecimal(qingBiaoData.DicData["Idx03"] == "" ? "0" : qingBiaoData.DicData["Idx03"]);
                        PdfReportWriter writer = s;
                        PdfPTable table = pdfPtable;
                        int rowNumber = rowIndex++;
                        string rowText = rowNumber.ToString();
                        Font cFont = cFont2;
                        int? noHeight = new int?();
                        // The first cell is the running row number, taken before the counter
                        // increments.
                        writer.AddTableCell(table, rowText, 1, 1, 1, 5, cFont, noHeight);
                        // Idx01 and Idx02 are joined with two spaces into one cell. These two
                        // cells pass a minimum row height setting to the writer.
                        s.AddTableCellWithHeight(pdfPtable, qingBiaoData.DicData["Idx01"] + "  " + qingBiaoData.DicData["Idx02"], 1, 1, 0, 5, cFont2, "最低行高", new int?());
                        s.AddTableCellWithHeight(pdfPtable, qingBiaoData.DicData["Idx04"], 1, 1, 1, 5, cFont2, "最低行高", new int?());
                        s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.Sl.ToString()), 1, 1, 2, 5, cFont2, new int?());
                        // Empty cells keep the twelve-column grid aligned. Idx03 sits in column
                        // seven, the same column the amount total uses in the sum row.
                        s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx05"].ToString()), 1, 1, 2, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx03"].ToString()), 1, 1, 2, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont2, new int?());
                        s.AddTableCell(pdfPtable, "", 1, 1, 0, 5, cFont2, new int?());
                    }
                }
            }
            else
            {
                // The fallback list is filtered by a predicate built on first use and stored in a
                // static cache field, so later calls reuse the same delegate. In this branch the
                // period total is never increased and stays zero.
                foreach (QingBiaoData qingBiaoData in m.ListQtxmEx.Where(PredicateCache.ReportFilter094 ?? (PredicateCache.ReportFilter094 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.MatchesDataType10Rule18))))
                {
                    // Here the amount comes from Idx07, with the same empty-as-zero rule and the
                    // same exception on non-numeric text.
                    amountTotal += Convert.ToDecimal(qingBiaoData.DicData["Idx07"] == "" ? "0" : qingBiaoData.DicData["Idx07"]);
                    PdfReportWriter writer = s;
                    PdfPTable table = pdfPtable;
                    int rowNumber = rowIndex++;
                    string rowText = rowNumber.ToString();
                    Font cFont = cFont2;
                    int? noHeight = new int?();
                    writer.AddTableCell(table, rowText, 1, 1, 1, 5, cFont, noHeight);
                    s.AddTableCellWithHeight(pdfPtable, qingBiaoData.DicData["Idx01"] + "  " + qingBiaoData.DicData["Idx02"], 1, 1, 0, 5, cFont2, "最低行高", new int?());
                    s.AddTableCellWithHeight(pdfPtable, qingBiaoData.DicData["Idx04"], 1, 1, 1, 5, cFont2, "最低行高", new int?());
                    // Eight formatted values fill columns four to eleven, and Idx07 lands in
                    // column seven like the primary branch's amount.
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx13"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx14"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx05"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx07"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx09"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx10"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx11"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData["Idx15"]), 1, 1, 2, 5, cFont2, new int?());
                    s.AddTableCell(pdfPtable, "", 1, 1, 0, 5, cFont2, new int?());
                }
            }
            // The sum rows appear only when the entry's sum settings say to print, and they use
            // their own font.
            if (p.ReportTableSum.IsPrint)
            {
                Font cFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // These twenty-four calls form two rows of twelve. The first row carries the label
                // in column two and the rounded amount total in column seven.
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "合计：", 1, 1, 0, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                // The total is rounded to two places before being turned into text and formatted.
                s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amountTotal, 2).ToString()), 1, 1, 2, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                // The second sum row starts here with the same layout, and its column seven shows
                // the rounded period total.
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "合计：", 1, 1, 0, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(periodTotal, 2).ToString()), 1, 1, 2, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
                s.AddTableCell(pdfPtable, "", 1, 1, 1, 5, cFont, new int?());
            }
            // The table is added to the section only after all rows exist, so the section receives
            // the finished table.
            s.AddElementToSection(pdfPtable, pdfSection);
            // The page break ends this section so that any following content starts on a new page.
            pdfSection.NewPage();
        }
    }
}
