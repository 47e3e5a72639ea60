/*
 * Builds two chapters of a PDF report with iTextSharp. The summary chapter holds one table of cost
 * rows with amounts. The detail chapter holds one 15-column table per project item. Both chapter
 * builders follow the same order: SetLayout(1), then a section from AddSection2 under the given
 * chapter, a centred title styled from entry.ReportTitle, a line with the unit name data.Mc and
 * page text data.Bh, the table or tables, and finally NewPage. WriteDetailRow and
 * WriteApprovalBlock fill the header part that every detail table repeats. All fonts come from the
 * ReportEntry, and all rows come from the lists in ReportData.
 */
using System;
using System.Linq;
using System.Data;
using System.Security.Principal;
using System.Data.SqlClient;

using System.IO.Compression;
using System.Security.Cryptography;


using System.Windows.Forms;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;


namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Works in two passes. The first pass over data.ListCsxm only computes constructionTotal.
        /// The second pass over data.ListDwhz writes the table rows. The total must be ready before
        /// the second pass, because "甲供材" rows print it in place of their own amount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildSummaryChapter(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetLayout(1);
            // Everything built below is added to this section, which AddSection2 places under the
            // passed chapter using entry.ReportChapter.
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 centres the title; the unit line in BuildDetailChapter
            // uses 0, which is left.
            title.Alignment = 1;
            section.Add(title);
            Phrase unitPhrase = new Phrase("单 位：", writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
            // The gap before the page text is a fixed run of spaces, so where "第 … 页" lands
            // depends on the length of data.Mc and the font.
            unitPhrase.Add(new Chunk(data.Mc + "                                                                         第 " + data.Bh + " 页     ", writer.CreateFont("宋体", 9.0f, 0, Color.BLACK)));
            section.Add(unitPhrase);
            // These are relative widths for four columns. Every content row below adds exactly
            // four cells so the rows stay aligned.
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            PdfPTable table = writer.CreateTable(widths);
            writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "类型", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "金额（元）", 1, 1, 1, 5, headerFont, null);
            writer.AddTableCell(table, "备注", 1, 4, 1, 5, headerFont, null);
            // Starts at zero. If no ListCsxm row has category "施工类", the "甲供材" rows print 0.
            decimal constructionTotal;
            constructionTotal = default(decimal);
            int index;
            foreach (QingBiaoData item in data.ListCsxm)
            {
                string category = null;
                // A missing "csfl" entry or an empty value is turned into "". The comparison below
                // then just fails instead of acting on null.
                item.DicData.TryGetValue("csfl", out category);
                if (string.IsNullOrEmpty(category))
                {
                    category = "";
                }
                if (category == "施工类")
                {
                    // An empty "htje" counts as 0, and Convert.ToDecimal throws on any other text
                    // that is not a number. For example, amounts "1200.5" and "" give a total of
                    // 1200.5.
                    constructionTotal += Convert.ToDecimal(item.DicData["htje"] == "" ? "0" : item.DicData["htje"]);
                }
            }
            index = 1;
            foreach (QingBiaoData row in data.ListDwhz)
            {
                // Rows whose "csfl" is "主材" or "管理费及利润" write nothing at all, and they do not
                // advance index.
                if (row.DicData["csfl"] != "主材" && row.DicData["csfl"] != "管理费及利润")
                {

                    // Takes this branch only when a dot appears after the first character. "1.2"
                    // has its dot at position 1, so it comes here. "3" gives -1 and ".5" gives 0,
                    // so both go to the numbered branches below.
                    if (row.DicData["xmmc"].IndexOf(".") > 0)
                    {
                        // Dotted rows print their own "xmmc" in the first column instead of a
                        // running number.
                        writer.AddTableCell(table, row.DicData["xmmc"], 1, 1, 1, 5, contentFont, null);

                        if (row.DicData["csfl"] == "甲供材")
                        {
                            writer.AddWrappedTableCell(table, "（" + row.DicData["sfjsm"], 1, 1, 0, 5, contentFont, "1", null);
                            // For "甲供材" rows the amount column shows the rounded constructionTotal
                            // from the first pass, not the row's own "htje".
                            writer.AddTableCell(table, WriteCommon.MathRound(constructionTotal, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                        }
                        else
                        {
                            decimal amount = Convert.ToDecimal(row.DicData["htje"] == "" ? "0" : row.DicData["htje"]);
                            writer.AddWrappedTableCell(table, row.DicData["sfjsm"], 1, 1, 0, 5, contentFont, "1", null);
                            writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                        }
                        decimal equipment = Convert.ToDecimal(row.DicData["sb"] == "" ? "0" : row.DicData["sb"]);
                        // The fourth column, under the header "备注", is filled from the row's "sb"
                        // value, with "" read as 0.
                        writer.AddTableCell(table, WriteCommon.MathRound(equipment, 2).ToString(), 1, 1, 2, 5, contentFont, null);

                    }
                    else
                    {
                        if (row.DicData["csfl"] == "施工类")
                        {
                            // A "施工类" row takes the current index and is followed by its own
                            // numbered sub-rows.
                            writer.AddTableCell(table, index.ToString(), 1, 1, 1, 5, contentFont, null);
                            writer.AddWrappedTableCell(table, row.DicData["sfjsm"], 1, 1, 0, 5, contentFont, "1", null);

                            decimal amount = Convert.ToDecimal(row.DicData["htje"] == "" ? "0" : row.DicData["htje"]);
                            decimal equipment = Convert.ToDecimal(row.DicData["sb"] == "" ? "0" : row.DicData["sb"]);
                            writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                            writer.AddTableCell(table, WriteCommon.MathRound(equipment, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                            int subIndex = 1;
                            // Each "施工类" row writes the whole of data.ListQtxm again, leaving out
                            // entries whose "csfl" is "规费及税金" or "甲供材". With index 2 and three
                            // kept entries, the sub-rows are numbered 2.1, 2.2 and 2.3.
                            foreach (QingBiaoData sub in data.ListQtxm)
                            {
                                if (sub.DicData["csfl"] != "规费及税金" && sub.DicData["csfl"] != "甲供材")
                                {
                                    writer.AddTableCell(table, index + "." + subIndex, 1, 1, 1, 5, contentFont, null);
                                    writer.AddWrappedTableCell(table, sub.DicData["sfjsm"], 1, 1, 0, 5, contentFont, "1", null);
                                    decimal subAmount = Convert.ToDecimal(sub.DicData["htje"] == "" ? "0" : sub.DicData["htje"]);
                                    writer.AddTableCell(table, WriteCommon.MathRound(subAmount, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                                    // The empty fourth cell keeps each sub-row at four cells.
                                    writer.AddTableCell(table, "", 1, 1, 2, 5, contentFont, null);
                                    ++subIndex;
                                }
                            }
                            // index only moves on after all the sub-rows, so they share the
                            // parent's number.
                            index++;
                        }
                        else if (row.DicData["csfl"] == "管理费及利润")
                        {
                            writer.AddTableCell(table, "甲供材利润抽取", 1, 2, 1, 5, contentFont, null);
                            decimal amount = Convert.ToDecimal(row.DicData["htje"] == "" ? "0" : row.DicData["htje"]);
                            decimal equipment = Convert.ToDecimal(row.DicData["sb"] == "" ? "0" : row.DicData["sb"]);
                            writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                            writer.AddTableCell(table, WriteCommon.MathRound(equipment, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                        }
                        else
                        {

                            // The post-increment prints the current number and then advances index
                            // for the next numbered row.
                            writer.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, contentFont, null);
                            writer.AddWrappedTableCell(table, row.DicData["sfjsm"], 1, 1, 0, 5, contentFont, "1", null);
                            decimal amount = Convert.ToDecimal(row.DicData["htje"] == "" ? "0" : row.DicData["htje"]);
                            decimal equipment = Convert.ToDecimal(row.DicData["sb"] == "" ? "0" : row.DicData["sb"]);
                            writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                            writer.AddTableCell(table, WriteCommon.MathRound(equipment, 2).ToString(), 1, 1, 2, 5, contentFont, null);
                        }
                    }
                }
            }
            // The finished table goes into the section, and NewPage makes the next content start
            // on a fresh page.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Builds one table per item: first the items of data.ListFbfx whose "key" is not "2.2",
        /// then the items of data.ListCsxm whose "key" is not "2.1". Each table is filled in a
        /// fixed order: the item header row, the "表-02" line, the approval block, the summary
        /// section, the detail section. The helpers add cells in call order, so reordering these
        /// calls reorders the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildDetailChapter(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer, string mode)
        {
            writer.SetLayout(1);
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title.Alignment = 1;
            section.Add(title);
            Paragraph unitLine = new Paragraph("单 位：" + data.Mc + "                                                                         第 " + data.Bh + " 页", writer.CreateFont("宋体", 9.0f, 0, Color.BLACK));
            unitLine.Alignment = 0;
            section.Add(unitLine);
            // Fifteen equal relative widths. The "表-02" cell is given 15, matching this column
            // count.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable table = null;
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The lambda reads "key" on every item of ListFbfx.
            foreach (QingBiaoData item in data.ListFbfx.Where(f => f.DicData["key"] != "2.2"))
            {
                // A fresh table is created for each item, so nothing carries over between items.
                // The shared variable only holds the current one.
                table = writer.CreateTable(widths);
                WriteDetailRow(writer, table, item, headerFont);
                writer.AddTableCell(table, "表-02", 1, 15, 1, 5, contentFont, null);
                WriteApprovalBlock(writer, table, contentFont);
                // mode is passed through only to WriteSummarySection.
                WriteSummarySection(writer, table, item, contentFont, mode);
                WriteDetailSection(data, writer, table, item, contentFont);
                writer.AddElementToSection(table, section);
            }
            foreach (QingBiaoData item in data.ListCsxm.Where(g => g.DicData["key"] != "2.1"))
            {
                table = writer.CreateTable(widths);
                WriteDetailRow(writer, table, item, headerFont);
                writer.AddTableCell(table, "表-02", 1, 15, 1, 5, contentFont, null);
                WriteApprovalBlock(writer, table, contentFont);
                WriteSummarySection(writer, table, item, contentFont, mode);
                WriteDetailSection(data, writer, table, item, contentFont);
                writer.AddElementToSection(table, section);
            }
            // NewPage is called once, after all tables from both lists, not once per table.
            section.NewPage();
        }

        /// <summary>
        /// Writes the header row of a detail table: fixed labels paired with the item's "xmbh",
        /// "sfjsm", "shijian" and "key" values, in that order. "sfjsm" and "shijian" go through
        /// AddWrappedTableCell, unlike the other cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailRow(PdfReportWriter writer, PdfPTable table, QingBiaoData item, Font font)
        {
            writer.AddTableCell(table, "序号", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, item.DicData["xmbh"], 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "工程项目", 1, 2, 1, 5, font, null);
            writer.AddWrappedTableCell(table, item.DicData["sfjsm"], 1, 3, 1, 5, font, "1", null); 
            writer.AddTableCell(table, "施工时间", 1, 2, 1, 5, font, null);
            writer.AddWrappedTableCell(table, item.DicData["shijian"], 1, 1, 1, 5, font, "1", null);
            writer.AddTableCell(table, "项目编号", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, item.DicData["key"], 1, 2, 1, 5, font, null);
        }

        /// <summary>
        /// Adds four fixed labels to the outer table. Then it embeds two nested five-column tables,
        /// each with a title cell followed by the same four labels, "原因备注", "责任部门", "处罚标准" and
        /// "处罚金额（元）". No item data is used, so every detail table gets an identical block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteApprovalBlock(PdfReportWriter writer, PdfPTable table, Font font)
        {
            writer.AddTableCell(table, "金额(元)", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "存在问题一", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "问题金额“", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "暂未采纳", 1, 1, 1, 5, font, null);
            // One widths array serves both nested tables, so both split their space into five
            // equal parts.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f };
            PdfPTable reviewTable = writer.CreateTable(widths);
            writer.AddTableCell(reviewTable, "内业总结、业务沟通", 1, 5, 1, 5, font, null);
            writer.AddTableCell(reviewTable, "原因备注", 1, 1, 1, 5, font, null);
            writer.AddTableCell(reviewTable, "责任部门", 1, 1, 1, 5, font, null);
            writer.AddTableCell(reviewTable, "处罚标准", 1, 1, 1, 5, font, null);
            writer.AddTableCell(reviewTable, "处罚金额（元）", 1, 2, 1, 5, font, null);
            // AddElementCell places the finished nested table inside the outer table as one
            // element. It is called only after all its cells have been added.
            writer.AddElementCell(table, reviewTable, 1, 5);
            PdfPTable rectifyTable = writer.CreateTable(widths);
            writer.AddTableCell(rectifyTable, "问题整改工作中沟通", 1, 5, 1, 5, font, null);
            writer.AddTableCell(rectifyTable, "原因备注", 1, 1, 1, 5, font, null);
            writer.AddTableCell(rectifyTable, "责任部门", 1, 1, 1, 5, font, null);
            writer.AddTableCell(rectifyTable, "处罚标准", 1, 1, 1, 5, font, null);
            writer.AddTableCell(rectifyTable, "处罚金额（元）", 1, 2, 1, 5, font, null);
            // The second nested table is embedded after the first, so it follows the review block
            // in the outer table.
            writer.AddElementCell(table, rectifyTable, 1, 5);
        }        
    }
}
