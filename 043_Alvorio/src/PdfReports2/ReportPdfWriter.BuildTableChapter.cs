/*
 * Builds a chapter section holding a nine-column table from a ReportData, in two forms. One form
 * is filled with names, codes and amounts; the other keeps the same rows, numbering and layout but
 * leaves the code and amount cells blank. Both methods take the title and fonts from a ReportEntry
 * and write every cell through the shared PdfReportWriter. They walk m.ListCsxm once, turning
 * project entries into an unnumbered row plus numbered child rows, and quantity entries at the
 * chosen level into single numbered rows. A running total of the numbered rows' amounts feeds an
 * optional sum row, and each section ends with a page break.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.Dao;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    /// <summary> 
    /// 工程概况
    /// </summary> 
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the filled table. After the title and summary line, each EnumDataType.建设项目 entry
        /// gives an unnumbered row showing its Name and Amount, followed by one numbered row per
        /// child. Each EnumDataType.工程量 entry at the chosen level gives one numbered row. Entries
        /// of any other DataType add nothing. The caller supplies the parent Chapter, and
        /// AddSection2 attaches the new section to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildTableChapter(ReportData m, Chapter chapter, ReportEntry reportModel, PdfReportWriter pdfUtil)
        {
            // Orientation is set first, before any content of this chapter is created.
            pdfUtil.SetOrientation(1);
            Section chapterTile = pdfUtil.AddSection2(reportModel.ReportChapter, 1, chapter);
            Paragraph pTitle = new Paragraph(reportModel.ReportTitle.Title, pdfUtil.CreateFont(reportModel.ReportTitle.Font, reportModel.ReportTitle.FontSize, reportModel.ReportTitle.FontStyle, reportModel.ReportTitle.FontColor));
            // In iTextSharp, 1 is Element.ALIGN_CENTER, so the title is centred.
            pTitle.Alignment = 1;
            chapterTile.Add(pTitle);
            Font thin = pdfUtil.CreateFont(reportModel.ReportTableHeader.Font, reportModel.ReportTableHeader.FontSize, reportModel.ReportTableHeader.FontStyle, reportModel.ReportTableHeader.FontColor);
            Font tFont = pdfUtil.CreateFont(reportModel.ReportTableContent.Font, reportModel.ReportTableContent.FontSize, reportModel.ReportTableContent.FontStyle, reportModel.ReportTableContent.FontColor);
            // The summary line is a fixed label in a named 9-point black font, followed by m.Mc
            // and m.Bh in the same font.
            Phrase pp = new Phrase("\u6c47\u603b\u5355\u4f4d", pdfUtil.CreateFont("\u5b8b\u4f53", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            // Each value is followed by five non-breaking spaces, which keep a fixed gap that a
            // line wrap cannot split.
            Chunk cc = new Chunk(m.Mc + "\u00a0\u00a0\u00a0\u00a0\u00a0" + m.Bh + "\u00a0\u00a0\u00a0\u00a0\u00a0", pdfUtil.CreateFont("\u5b8b\u4f53", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            pp.Add(cc);
            chapterTile.Add(pp);
            // There are nine relative widths, so every row must supply cells filling nine columns.
            // PdfPTable places cells left to right and wraps after the ninth, so one missing or
            // extra cell shifts every later cell into the wrong column.
            float[] widths2 = { 1, 4, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfUtil.CreateTable(widths2);
            // The first row becomes the header, which PdfPTable repeats on each page the table
            // spans, so the nine header cells below must be added before any data row.
            table.HeaderRows = 1;
            pdfUtil.AddTableCell(table, "\u5e8f\u53f7", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u5de5\u7a0b\u6216\u8d39\u7528\u540d\u79f0", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u5de5\u7a0b\u7c7b\u522b", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u9879\u76ee\u7279\u5f81", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u4e2d\u4f01EDI\u7f16\u7801\u5de5\u7a0b\u91cf", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u4e2d\u4f01EDI\u7f16\u7801\u91d1\u989d", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u591a\u6e90EDI\u7f16\u7801\u5de5\u7a0b\u91cf", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u591a\u6e90EDI\u7f16\u7801\u91d1\u989d", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u62a5\u8d39\u91d1\u989d", 1, 1, 1, 5, tFont);
            // dblHjAmount holds the amount of the row being written, while dblZdjAmount
            // accumulates the total printed in the sum row.
            decimal dblHjAmount, dblZdjAmount;
            dblZdjAmount = 0;
            // k numbers data rows across the whole table, and project rows take no number. A
            // project with two children followed by one listed quantity entry yields 1, 2, 3.
            int k = 1;
            // A value of -1 means no level filter: when no entry is flagged, every quantity entry
            // is listed.
            int maxCun = -1;
            // Only the top-level list is searched, so a flag on a child of a project entry is not
            // seen. FirstOrDefault cannot return null here because Any has just found a match. If
            // the first flagged entry is at level 2, maxCun becomes 2.
            if (m.ListCsxm.Any(c => c.ExtField3 == "1"))
            {
                maxCun = m.ListCsxm.FirstOrDefault(c => c.ExtField3 == "1").Level;
            }
            foreach (QingBiaoData model2 in m.ListCsxm)
            {
                if (model2.DataType == EnumDataType.建设项目)
                {
                    // The project row puts Name in the third column and Amount in the sixth, with
                    // every other cell blank and unnumbered.
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCellWithFont(table, model2.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    // The project's own Amount is parsed and shown but not added to dblZdjAmount,
                    // since the next assignment overwrites it. The total therefore counts only the
                    // numbered rows.
                    dblHjAmount = WriteCommon.ConvertToDecimal(model2.DicData["Amount"]);
                    pdfUtil.AddTableCell(table, model2.DicData["Amount"], 1, 1, 2, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    // Children are listed without the level check, so maxCun filters only
                    // top-level quantity entries.
                    foreach (QingBiaoData cChild in model2.Children)
                    {
                        // A numbered row holds the number, DanWeiXMGCName, Name, EDIGCName,
                        // EDIAmount and Amount, then three blank cells, giving nine in all.
                        pdfUtil.AddTableCell(table, k++.ToString(), 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, cChild.DicData["DanWeiXMGCName"], 1, 1, 1, 5, tFont);
                        // Name and EDIGCName go through AddTableCellWithFont with a named font and
                        // 0 in the fifth argument, unlike the cells around them.
                        pdfUtil.AddTableCellWithFont(table, cChild.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        pdfUtil.AddTableCellWithFont(table, cChild.DicData["EDIGCName"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        decimal a = WriteCommon.ConvertToDecimal(cChild.DicData["EDIAmount"]);
                        pdfUtil.AddTableCell(table, cChild.DicData["EDIAmount"], 1, 1, 2, 5, tFont);
                        dblHjAmount = WriteCommon.ConvertToDecimal(cChild.DicData["Amount"]);
                        // Example: children with Amount 100 and 50.5, plus one listed quantity
                        // entry with 20, leave dblZdjAmount at 170.5.
                        dblZdjAmount += dblHjAmount;
                        pdfUtil.AddTableCell(table, cChild.DicData["Amount"], 1, 1, 2, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    }

                }
                else if (model2.DataType == EnumDataType.工程量)
                {
                    // With maxCun at -1, every quantity entry passes. Otherwise only entries whose
                    // Level equals the first flagged entry's Level pass, so with maxCun 2 a
                    // level-3 entry is skipped and takes no number.
                    if (maxCun == -1 || model2.Level == maxCun)
                    {
                        pdfUtil.AddTableCell(table, k++.ToString(), 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, model2.DicData["DanWeiXMGCName"], 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCellWithFont(table, model2.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        pdfUtil.AddTableCellWithFont(table, model2.DicData["EDIGCName"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        decimal a = WriteCommon.ConvertToDecimal(model2.DicData["EDIAmount"]);
                        pdfUtil.AddTableCell(table, model2.DicData["EDIAmount"], 1, 1, 2, 5, tFont);
                        dblHjAmount = WriteCommon.ConvertToDecimal(model2.DicData["Amount"]);
                        dblZdjAmount += dblHjAmount;
                        pdfUtil.AddTableCell(table, model2.DicData["Amount"], 1, 1, 2, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    }
                }
            }
            // The sum row appears only when the report model asks for it, and it uses its own
            // font.
            if (reportModel.ReportTableSum.IsPrint)
            {
                Font totalFont = pdfUtil.CreateFont(reportModel.ReportTableSum.Font, reportModel.ReportTableSum.FontSize, reportModel.ReportTableSum.FontStyle, reportModel.ReportTableSum.FontColor);
                // Together with the four cells after it, this row must fill nine columns. The
                // label passes 5 where other cells pass 1, which places the total in the sixth
                // column, under the Amount cells of the data rows.
                pdfUtil.AddTableCell(table, "\u5408 \u8ba1", 1, 5, 1, 5, totalFont);
                // The total goes through WriteCommon.MathRound with 4 before printing, and it is 0
                // when no numbered rows were listed.
                pdfUtil.AddTableCell(table, WriteCommon.MathRound(dblZdjAmount, 4).ToString(), 1, 1, 2, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
            }
            // The table is added only after every row is in place. NewPage on the section then
            // makes whatever the caller adds next start on a new page.
            pdfUtil.AddElementToSection(table, chapterTile);
            chapterTile.NewPage();
        }
        /// <summary>
        /// Writes the blank form of the same table. Title, summary line, header, row set, numbering
        /// and optional sum row match BuildTableChapter. The EDIGCName, EDIAmount and Amount cells,
        /// the project's Amount and the total are written as empty strings instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildTableChapterVariant(ReportData m, Chapter chapter, ReportEntry reportModel, PdfReportWriter pdfUtil)
        {
            pdfUtil.SetOrientation(1);
            Section chapterTile = pdfUtil.AddSection2(reportModel.ReportChapter, 1, chapter);
            Paragraph pTitle = new Paragraph(reportModel.ReportTitle.Title, pdfUtil.CreateFont(reportModel.ReportTitle.Font, reportModel.ReportTitle.FontSize, reportModel.ReportTitle.FontStyle, reportModel.ReportTitle.FontColor));
            pTitle.Alignment = 1;
            chapterTile.Add(pTitle);
            Font thin = pdfUtil.CreateFont(reportModel.ReportTableHeader.Font, reportModel.ReportTableHeader.FontSize, reportModel.ReportTableHeader.FontStyle, reportModel.ReportTableHeader.FontColor);
            Font tFont = pdfUtil.CreateFont(reportModel.ReportTableContent.Font, reportModel.ReportTableContent.FontSize, reportModel.ReportTableContent.FontStyle, reportModel.ReportTableContent.FontColor);
            Phrase pp = new Phrase("\u6c47\u603b\u5355\u4f4d", pdfUtil.CreateFont("\u5b8b\u4f53", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk cc = new Chunk(m.Mc + "\u00a0\u00a0\u00a0\u00a0\u00a0" + m.Bh + "\u00a0\u00a0\u00a0\u00a0\u00a0", pdfUtil.CreateFont("\u5b8b\u4f53", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            pp.Add(cc);
            chapterTile.Add(pp);
            float[] widths2 = { 1, 4, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfUtil.CreateTable(widths2);
            table.HeaderRows = 1;
            pdfUtil.AddTableCell(table, "\u5e8f\u53f7", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u5de5\u7a0b\u6216\u8d39\u7528\u540d\u79f0", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u5de5\u7a0b\u7c7b\u522b", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u9879\u76ee\u7279\u5f81", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u4e2d\u4f01EDI\u7f16\u7801\u5de5\u7a0b\u91cf", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u4e2d\u4f01EDI\u7f16\u7801\u91d1\u989d", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u591a\u6e90EDI\u7f16\u7801\u5de5\u7a0b\u91cf", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u591a\u6e90EDI\u7f16\u7801\u91d1\u989d", 1, 1, 1, 5, tFont);
            pdfUtil.AddTableCell(table, "\u62a5\u8d39\u91d1\u989d", 1, 1, 1, 5, tFont);
            decimal dblHjAmount, dblZdjAmount;
            dblZdjAmount = 0;
            int k = 1;
            int maxCun = -1;
            // This layout picks the row level from the first row whose ExtField3 is "1", as the
            // filled layout does. The two layouts therefore list the same quantity rows from the
            // same data.
            if (m.ListCsxm.Any(c => c.ExtField3 == "1"))
            {
                maxCun = m.ListCsxm.FirstOrDefault(c => c.ExtField3 == "1").Level;
            }
            foreach (QingBiaoData model2 in m.ListCsxm)
            {
                if (model2.DataType == EnumDataType.建设项目)
                {
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCellWithFont(table, model2.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    // DicData is still read for Amount here and for EDIAmount and Amount below,
                    // even though nothing is printed. The keys looked up are those of the filled
                    // table except EDIGCName.
                    dblHjAmount = WriteCommon.ConvertToDecimal(model2.DicData["Amount"]);
                    pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    foreach (QingBiaoData cChild in model2.Children)
                    {
                        // Numbering advances exactly as in the filled table, so the row numbers of
                        // both forms match.
                        pdfUtil.AddTableCell(table, k++.ToString(), 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, cChild.DicData["DanWeiXMGCName"], 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCellWithFont(table, cChild.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        // Blank cells keep the arguments and font of their filled counterparts, so
                        // each row still adds nine cells laid out the same way.
                        pdfUtil.AddTableCellWithFont(table, "", 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        decimal a = WriteCommon.ConvertToDecimal(cChild.DicData["EDIAmount"]);
                        pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, tFont);
                        dblHjAmount = WriteCommon.ConvertToDecimal(cChild.DicData["Amount"]);
                        // The total is still accumulated, although the sum row below prints a
                        // blank in its place.
                        dblZdjAmount += dblHjAmount;
                        pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    }

                }
                else if (model2.DataType == EnumDataType.工程量)
                {
                    // This is the same level filter as in the filled table, so an entry skipped
                    // there is skipped here and takes no number.
                    if (maxCun == -1 || model2.Level == maxCun)
                    {
                        pdfUtil.AddTableCell(table, k++.ToString(), 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, model2.DicData["DanWeiXMGCName"], 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCellWithFont(table, model2.DicData["Name"], 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        pdfUtil.AddTableCellWithFont(table, "", 1, 1, 0, 5, tFont, "\u9ed1\u4f53", null);
                        decimal a = WriteCommon.ConvertToDecimal(model2.DicData["EDIAmount"]);
                        pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, tFont);
                        dblHjAmount = WriteCommon.ConvertToDecimal(model2.DicData["Amount"]);
                        dblZdjAmount += dblHjAmount;
                        pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                        pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, tFont);
                    }
                }
            }
            if (reportModel.ReportTableSum.IsPrint)
            {
                Font totalFont = pdfUtil.CreateFont(reportModel.ReportTableSum.Font, reportModel.ReportTableSum.FontSize, reportModel.ReportTableSum.FontStyle, reportModel.ReportTableSum.FontColor);
                pdfUtil.AddTableCell(table, "\u5408 \u8ba1", 1, 5, 1, 5, totalFont);
                // The total cell is left empty, so dblZdjAmount never reaches the page in this
                // form.
                pdfUtil.AddTableCell(table, "", 1, 1, 2, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
                pdfUtil.AddTableCell(table, "", 1, 1, 1, 5, totalFont);
            }
            // The table is added once complete, and the page break keeps later content off this
            // section's last page, as in the filled table.
            pdfUtil.AddElementToSection(table, chapterTile);
            chapterTile.NewPage();
        }
    }
}
