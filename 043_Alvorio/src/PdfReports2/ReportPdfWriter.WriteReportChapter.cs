/*
 * Builds one report chapter in a PDF with iTextSharp. It adds a section under the given chapter,
 * then a centered title and a labelled line showing reportData.Mc. Next comes one 12-column table
 * that is filled row by row. The table starts with a two-level header and a fixed label row,
 * followed by the rows from reportData.ListFbfx. After a second fixed label row, it adds the
 * ListCsxm rows, chosen and ordered by matching each ListJjcx child's key. A running sequence
 * number is shared across both groups of rows. The finished table goes into the section, followed
 * by a page break.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using DataBaseInterFace;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the whole chapter in one pass through the PdfReportWriter helpers. Every table
        /// row must add exactly 12 cells, one per entry in the widths array; a row with more or
        /// fewer shifts every later cell into the wrong column. NoInlining stops the JIT from
        /// inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReportChapter(DataBaseInterFace.Model.Dwgc reportData, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            // Sets the writer's chapter level to 1 before the section is created. AddSection2 is
            // also passed level 1, with the caller's chapter as parent, and everything below is
            // added to the section it returns.
            writer.SetChapterLevel(1);
            iTextSharp.text.Section iTextSection20 = writer.AddSection2(entry.ReportChapter, 1, chapter);
            // The title paragraph takes its font, size, style and color from entry.ReportTitle.
            // Setting Alignment to 1 uses iText's Element.ALIGN_CENTER value.
            Paragraph title20 = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            title20.Alignment = 1;
            iTextSection20.Add(title20);
            // Font used only for the header row cells, built from entry.ReportTableHeader. Data
            // cells later use font2 from ReportTableContent instead.
            iTextSharp.text.Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            // A fixed label phrase with a 9-point black font. A chunk holding reportData.Mc in the
            // same font is appended to it, so the label and value print together on one line above
            // the table.
            Phrase pharse20jsdqzxzs = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chnXG = new Chunk(reportData.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            pharse20jsdqzxzs.Add(chnXG);
            iTextSection20.Add(pharse20jsdqzxzs);
            // Twelve relative column widths summing to 29. Each width-2 column gets 2/29 of the
            // table width, column 2 gets 4/29 and column 3 gets 5/29. Every row below depends on
            // this column count.
            float[] widths = new float[] { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable iTextTbl20 = writer.CreateTable(widths);
            // HeaderRows = 1 makes iText repeat the first row at the top of each page when the
            // table breaks across pages. The header row must therefore be complete before any data
            // cell is added.
            iTextTbl20.HeaderRows = 1;
            // The first six header cells fill columns 1 to 6 one-for-one. The header font is
            // passed, and each cell passes 1 in the third integer slot.
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font);
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font);
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(40080), 1, 1, 1, 5, font);
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font);
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font);
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(40394), 1, 1, 1, 5, font);
            // Reuses the widths variable for a separate six-column table. That table is nested
            // into the remaining six columns of the outer header row.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable abc = writer.CreateTable(widths);
            // This cell passes 6 where the others pass 1, so it spans all six nested columns as a
            // group heading. The nested table therefore has two rows: this heading above six
            // single-column sub-headings.
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(40412), 1, 6, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(37452), 1, 1, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(27936), 1, 1, 1, 5, font);
            writer.AddTableCell(abc, Resources.NativeCryptoHelper.DecryptPayloadText(40106), 1, 1, 1, 5, font);
            // Puts the nested table into the outer table as one cell, passing 6 in the same slot.
            // It fills columns 7 to 12, so the first outer row totals 6 + 6 = 12 columns and
            // becomes the repeated header.
            writer.AddElementCell(iTextTbl20, abc, 1, 6);
            // font2 is the content font from entry.ReportTableContent. It is used for every data
            // and label cell after the header.
            iTextSharp.text.Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // Running sequence number, starting at 1. It is post-incremented only where a row
            // prints it, and it is shared by the ListFbfx and ListCsxm rows, so numbering
            // continues from the first group into the second. Example: three numbered Fbfx rows
            // print 1, 2 and 3, and the first numbered Csxm row prints 4.
            int jsdqsfbbh = 1;
            // A fixed row before the ListFbfx data: two blank cells, a styled label in column 3,
            // then nine blanks, giving 2 + 1 + 9 = 12 cells.
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            // Name-column cells go through AddStyledTableCell with 0 in the third integer slot and
            // an extra style argument. Plain text cells pass 1 and amounts pass 2, which are
            // iText's left, center and right Element values.
            writer.AddStyledTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(40306), 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            // qbLevel of -1 means no level filter. The search looks for an item with Level 0, so
            // when one exists qbLevel becomes 0. Example: top-level levels {0, 1, 0} give qbLevel
            // 0, and the cell entry with Level 1 is skipped at the check below. Levels {1, 2}
            // leave -1, and nothing is skipped.
            int qbLevel = -1;
            if (reportData.ListFbfx.Any(p => p.Level == 0))
            {
                qbLevel = reportData.ListFbfx.FirstOrDefault(p => p.Level == 0).Level;
            }
            // Each top-level ListFbfx entry is handled by DataType. A header entry (表头) becomes an
            // unnumbered heading row plus its filtered children, and a cell entry (单元格) becomes a
            // numbered row plus its children. Any other DataType writes nothing.
            foreach (QingBiaoData qbData in reportData.ListFbfx)
            {
                // The three amounts are reset for each entry and reassigned before every row that
                // uses them. A row's sum never carries over values from an earlier row.
                decimal num = new decimal();
                decimal num2 = new decimal();
                decimal num3 = new decimal();
                // A header entry gets one row with a blank sequence cell, its code and name, and
                // nine blank cells. Its children follow as numbered rows.
                if (qbData.DataType == DataBaseInterFace.Model.EnumDataType.表头)
                {
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                    writer.AddStyledTableCell(iTextTbl20, qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                    // Children whose Remark equals the text from DecryptPayloadText(24706) are
                    // left out, together with all of their own children. The grandchildren written
                    // below are not filtered by Remark.
                    foreach (QingBiaoData child in (from s in qbData.Children where s.Remark != Resources.NativeCryptoHelper.DecryptPayloadText(24706) select s))
                    {
                        // These three DicData values are parsed with ConvertToDecimal and added
                        // together for column 8. Example: values parsing to 100, 20.5 and 3 give
                        // 123.5, which is then formatted by ConvertToJe like the other amount
                        // columns.
                        num = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                        num2 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                        num3 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                        // The child row takes the next sequence number; the post-increment prints
                        // the current value and then adds one. Columns 2 to 4 hold the code, the
                        // styled name and a second styled field.
                        writer.AddTableCell(iTextTbl20, (jsdqsfbbh++).ToString(), 1, 1, 1, 5, font2);
                        writer.AddTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                        writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        // The Sl quantity is written as plain text here, without ConvertToJe. From
                        // here to column 12, cells pass 2 in the third integer slot.
                        writer.AddTableCell(iTextTbl20, child.Sl + "", 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                        // Column 8 is the computed sum, not a stored DicData value. Columns 9 to
                        // 12 that follow are copied from DicData through ConvertToJe.
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num + num2 + num3).ToString()), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                        // Grandchildren rows have the same twelve columns, but the first cell is
                        // blank and they take no sequence number. Levels deeper than this are not
                        // written.
                        foreach (QingBiaoData data6 in child.Children)
                        {
                            num = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                            num2 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                            num3 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                            writer.AddTableCell(iTextTbl20, data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                            writer.AddStyledTableCell(iTextTbl20, data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddStyledTableCell(iTextTbl20, data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(iTextTbl20, data6.Sl + "", 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num + num3 + num2).ToString()), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data6.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                        }
                    }
                    // The header entry is finished. The continue skips the cell-entry check below,
                    // so one entry never produces both kinds of rows.
                    continue;
                }
                if (qbData.DataType == DataBaseInterFace.Model.EnumDataType.单元格)
                {
                    // When ListFbfx has any Level-0 entry, only Level-0 cell entries are written,
                    // together with their children. Header entries never reach this filter.
                    if ((qbLevel != -1) && (qbData.Level != qbLevel))
                    {
                        continue;
                    }
                    // The cell entry's own amounts feed the same three-part sum used for child
                    // rows, with column 8 written as num + num3 + num2.
                    num = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                    num2 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                    num3 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                    // The cell entry itself gets a sequence number. Its children below get a blank
                    // first cell instead.
                    writer.AddTableCell(iTextTbl20, (jsdqsfbbh++).ToString(), 1, 1, 1, 5, font2);
                    writer.AddTableCell(iTextTbl20, qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                    writer.AddStyledTableCell(iTextTbl20, qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                    writer.AddStyledTableCell(iTextTbl20, qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                    writer.AddTableCell(iTextTbl20, qbData.Sl + "", 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num + num3 + num2).ToString()), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qbData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                    // Children of a cell entry pass Sl through ConvertToJe, unlike the entry's own
                    // row just above, where Sl is written as plain text.
                    foreach (QingBiaoData data9 in qbData.Children)
                    {
                        num = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                        num2 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                        num3 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                        writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                        writer.AddTableCell(iTextTbl20, data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                        writer.AddStyledTableCell(iTextTbl20, data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddStyledTableCell(iTextTbl20, data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.Sl + ""), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num + num3 + num2).ToString()), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data9.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                    }
                }
            }
            // A second fixed row separates the two groups of data: two blanks, a styled label in
            // column 3, a text cell in column 4 and eight blanks, giving 2 + 1 + 1 + 8 = 12 cells.
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddStyledTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(26034), 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
            writer.AddTableCell(iTextTbl20, Resources.NativeCryptoHelper.DecryptPayloadText(25268), 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
            // The level filter is recomputed from ListCsxm by the same rule, giving -1 or 0. It
            // applies only to ListCsxm cell entries in the loops below.
            qbLevel = -1;
            if (reportData.ListCsxm.Any(p => p.Level == 0))
            {
                qbLevel = reportData.ListCsxm.FirstOrDefault(p => p.Level == 0).Level;
            }
            // ListCsxm rows are not written in their own order. For every child of every ListJjcx
            // entry, the whole filtered ListCsxm is scanned and each matching item is written in
            // place. A ListCsxm item that matches no ListJjcx child never appears; one that
            // matches two children appears twice, numbered twice. The number of comparisons is the
            // count of ListJjcx children times the ListCsxm count.
            foreach (QingBiaoData jjcx in reportData.ListJjcx)
            {
                foreach (QingBiaoData jjcxChild in jjcx.Children)
                {
                    // ListCsxm items whose Remark equals the text from DecryptPayloadText(24706)
                    // are excluded before matching. This uses the same exclusion text as for the
                    // ListFbfx header children.
                    foreach (QingBiaoData data10 in (from s in reportData.ListCsxm
                                                     where s.Remark != Resources.NativeCryptoHelper.DecryptPayloadText(24706)
                                                     select s))
                    {
                        // Separate amount variables for this group. They are reset for each
                        // ListCsxm item and reassigned before every row.
                        decimal num4 = new decimal();
                        decimal num5 = new decimal();
                        decimal num6 = new decimal();
                        // The ListJjcx child's DicData value under DecryptPayloadText(18362) must
                        // equal the ListCsxm item's value under DecryptPayloadText(39582).
                        // Everything else in this loop body runs only on a match.
                        if (jjcxChild.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)] == data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)])
                        {
                            // A matched header entry writes an unnumbered heading row. Each of its
                            // children becomes a numbered row, unlike the ListFbfx path, where the
                            // children are first filtered by Remark. Grandchildren follow
                            // unnumbered.
                            if (data10.DataType == DataBaseInterFace.Model.EnumDataType.表头)
                            {
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                                writer.AddStyledTableCell(iTextTbl20, data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                // Every child of the matched header is written, with no Remark
                                // filter at this level.
                                foreach (QingBiaoData child in data10.Children)
                                {
                                    num4 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                                    num5 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                                    num6 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                                    writer.AddTableCell(iTextTbl20, (jsdqsfbbh++).ToString(), 1, 1, 1, 5, font2);
                                    writer.AddTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                                    writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                    writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                    // In every ListCsxm row, Sl goes through ConvertToJe before it
                                    // is written.
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.Sl + ""), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num4 + num6 + num5).ToString()), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                                    writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                                    // Grandchildren rows under a ListCsxm header child have a
                                    // blank first cell and take no sequence number.
                                    foreach (QingBiaoData data17 in child.Children)
                                    {
                                        num4 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                                        num5 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                                        num6 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                                        writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                        writer.AddTableCell(iTextTbl20, data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                                        writer.AddStyledTableCell(iTextTbl20, data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                        writer.AddStyledTableCell(iTextTbl20, data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.Sl + ""), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num4 + num6 + num5).ToString()), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                                        writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data17.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                                    }
                                }
                                // Moves to the next ListCsxm item, so a header entry does not also
                                // go through the cell-entry checks.
                                continue;
                            }
                            // ListCsxm items that are neither header nor cell entries write
                            // nothing.
                            if (data10.DataType != DataBaseInterFace.Model.EnumDataType.单元格)
                            {
                                continue;
                            }
                            // When ListCsxm has any Level-0 item, matched cell entries at other
                            // levels are skipped, and so are their children.
                            if ((qbLevel != -1) && (data10.Level != qbLevel))
                            {
                                continue;
                            }
                            // A matched cell entry is written as a numbered row with the same
                            // twelve columns and the num4 + num6 + num5 sum in column 8.
                            num4 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                            num5 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                            num6 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                            // This shares the counter with the ListFbfx rows, so the number
                            // continues from the last number printed above.
                            writer.AddTableCell(iTextTbl20, (jsdqsfbbh++).ToString(), 1, 1, 1, 5, font2);
                            writer.AddTableCell(iTextTbl20, data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                            writer.AddStyledTableCell(iTextTbl20, data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddStyledTableCell(iTextTbl20, data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.Sl + ""), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num4 + num6 + num5).ToString()), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                            writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(data10.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                            // Children of a matched cell entry are written unnumbered, with a
                            // blank first cell. Deeper levels are not written.
                            foreach (QingBiaoData child in data10.Children)
                            {
                                num4 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
                                num5 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)]);
                                num6 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)]);
                                writer.AddTableCell(iTextTbl20, "", 1, 1, 1, 5, font2);
                                writer.AddTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2);
                                writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                writer.AddStyledTableCell(iTextTbl20, child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.Sl + ""), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe((num4 + num6 + num5).ToString()), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]), 1, 1, 2, 5, font2);
                                writer.AddTableCell(iTextTbl20, Alvorio.CreatePdf.WriteCommon.ConvertToJe(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40140)]), 1, 1, 2, 5, font2);
                            }
                        }
                    }
                }
            }
            // The table is added to the section only after every row has been built, so the whole
            // table is held in memory until this point. A row with the wrong cell count would
            // already have shifted the layout by then.
            writer.AddElementToSection(iTextTbl20, iTextSection20);
            // Adds a page break to the section after the table, so whatever follows this chapter's
            // content starts on a new page.
            iTextSection20.NewPage();
        }
    }
}
