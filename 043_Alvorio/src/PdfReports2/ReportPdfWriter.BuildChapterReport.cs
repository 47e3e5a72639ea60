/*
 * Two static builders each append one report section to a chapter: a centered title, a label
 * phrase ending in the project name (data.Mc), then a six-column table. Rows come from the
 * children of each group in data.ListJjcx. Each child adds a heading row carrying one DicData
 * value, then one row for each data.ListQtxm item that its filter object accepts and whose Xmlb
 * falls in a printed category. A running decimal total, kept apart from the printed rows, feeds an
 * optional sum row. The table is attached and a page break is added only after every row has been
 * written.
 */
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Builds the flat variant: one serial number per matching item, restarting at 1 under each
        /// child; runs with the JIT kept from inlining it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildChapterReport(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            iTextSharp.text.Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph p2 = new iTextSharp.text.Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            p2.Alignment = 1;
            section.Add(p2);
            iTextSharp.text.Font fontHeader = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // The label and the name chunk share the same font name, 9-point size and black color,
            // so the name reads as a continuation of the label.
            iTextSharp.text.Phrase label = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(data.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            label.Add(nameChunk);
            section.Add(label);
            // Relative widths summing to 13: the second, name column gets 4/13 (about 31%), the
            // first 1/13, and the other four 2/13 each. Every row below must add exactly six cells
            // in this order, because PdfPTable fills cells left to right and wraps by count, so
            // one missing cell shifts all later rows.
            float[] array1 = new float[6]
            {
                1f, 4f, 2f, 2f, 2f, 2f
            };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(array1);
            // Marks the first row as the header, so iTextSharp repeats it at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37882), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, fontHeader, null);
            // Starts at zero; if no item matches the summed category, the sum row shows a rounded
            // 0.
            decimal total;
            total = default(decimal);
            foreach (DataBaseInterFace.Model.QingBiaoData group in data.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in group.Children)
                {
                    // A fresh filter per child holds that child as TargetRecord, so the Where
                    // below tests ListQtxm items against the current child only.
                    ReportPdfWriter.DicKeyMatchSingleFilter filter = new ReportPdfWriter.DicKeyMatchSingleFilter();
                    filter.TargetRecord = child;
                    // Heading row for the child: only the second cell has text, the DicData value
                    // looked up by a fixed key; the other five blanks keep the row at six cells.
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, filter.TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    // Declared inside the child loop, so numbering restarts at 1 for each child;
                    // the postfix increment hands out 1, 2, 3 in turn.
                    int rowNumber = 1;
                    // The predicate delegate is built on first use and stored on the filter; the
                    // stored value is then reused when the filter is consulted again. Where is
                    // lazy, so the predicate runs as the foreach pulls each item.
                    foreach (DataBaseInterFace.Model.QingBiaoData item in data.ListQtxm.Where(filter.DicKeyPredicate ?? (filter.DicKeyPredicate = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(filter.MatchesDicKeySingle))))
                    {
                        // Only items whose Xmlb is the single value in this one-element array get
                        // a printed row.
                        if (Array.IndexOf(new string[] { Resources.NativeCryptoHelper.DecryptPayloadText(21714) }, item.Xmlb) >= 0)
                        {
                            // Plain aliases of writer and table; the cell goes into the same table
                            // as the rest.
                            PdfWriting.PdfReportWriter cellWriter = writer;
                            iTextSharp.text.pdf.PdfPTable targetTable = table;
                            int index;
                            index = rowNumber++;
                            cellWriter.AddTableCell(targetTable, index.ToString(), 1, 1, 1, 5, fontContent, null);
                            writer.AddStyledTableCell(table, item.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            // Js is written with a plain ToString here, while Fl and Hj go through
                            // the WriteCommon converters.
                            writer.AddTableCell(table, item.Js.ToString(), 1, 1, 0, 5, fontContent, null);
                            writer.AddStyledTableCell(table, "", 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(table, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, 2, 5, fontContent, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent, null);
                        }
                        // Tested separately from the row check above, so what is summed is decided
                        // by its own Xmlb value and not by whether the item was printed.
                        if (item.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                        {
                            total += item.Hj;
                        }
                    }
                }
            }
            // The sum row is optional; when it is off, the total computed above is not used.
            if (entry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font fontSum = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                // The total is rounded to 2 decimal places before formatting; for example 10.005 +
                // 2.1 = 12.105 is passed to ConvertToJe as MathRound's 2-place result.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, fontSum, null);
            }
            // The table joins the section only after all rows are in, so nothing appears if an
            // exception is thrown partway.
            writer.AddElementToSection(table, section);
            // Adds a page break at the end of the section, so the following content starts on a
            // fresh page.
            section.NewPage();
        }
        /// <summary>
        /// Builds the grouped variant: parent rows numbered 1, 2, 3 under each child and sub rows
        /// numbered from their parent, such as 2, separator, 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildGroupedChapterReport(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageLayout(1);
            iTextSharp.text.Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph pp = new iTextSharp.text.Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            pp.Alignment = 1;
            section.Add(pp);
            iTextSharp.text.Font fontHeader = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            iTextSharp.text.Phrase label = new iTextSharp.text.Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(data.Mc, writer.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            label.Add(nameChunk);
            section.Add(label);
            float[] array1 = new float[6]
            {
                1f, 4f, 2f, 2f, 2f, 2f
            };
            iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(array1);
            table.HeaderRows = 1;
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37882), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, fontHeader, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, fontHeader, null);
            decimal total;
            total = default(decimal);
            foreach (DataBaseInterFace.Model.QingBiaoData group in data.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in group.Children)
                {
                    // Uses a different filter type from the flat variant, so the items drawn from
                    // ListQtxm for a child can differ between the two reports.
                    ReportPdfWriter.DicKeyOnlyFilter filter = new ReportPdfWriter.DicKeyOnlyFilter();
                    filter.TargetRecord = child;
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, filter.TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, fontContent, null);
                    // parentNumber starts at 0 and is pre-incremented, so the first parent row
                    // shows 1. Both counters are reset for each child.
                    int parentNumber = 0;
                    int subNumber = 1;
                    foreach (DataBaseInterFace.Model.QingBiaoData item in data.ListQtxm.Where(filter.DicKeyPredicate ?? (filter.DicKeyPredicate = new Func<DataBaseInterFace.Model.QingBiaoData, bool>(filter.MatchesDicKeyOnly))))
                    {
                        // Parent category: prints a numbered row and resets subNumber so the next
                        // sub row under this parent starts at 1.
                        if (Array.IndexOf(new string[] { Resources.NativeCryptoHelper.DecryptPayloadText(21714) }, item.Xmlb) >= 0)
                        {
                            PdfWriting.PdfReportWriter cellWriter = writer;
                            iTextSharp.text.pdf.PdfPTable targetTable = table;
                            int index;
                            index = ++parentNumber;
                            cellWriter.AddTableCell(targetTable, index.ToString(), 1, 1, 1, 5, fontContent, null);
                            writer.AddStyledTableCell(table, item.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            // Unlike the flat variant, Js passes through ConvertToJe here.
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Js.ToString()), 1, 1, 0, 5, fontContent, null);
                            writer.AddStyledTableCell(table, "", 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(table, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, 2, 5, fontContent, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent, null);
                            subNumber = 1;
                        }
                        // Sub-row category, checked independently of the parent test. Its number
                        // joins the current parentNumber, a separator string and the
                        // post-incremented subNumber; for example after parent 2 the second sub
                        // row reads 2, separator, 2. A sub row met before any parent under a child
                        // gets parentNumber 0.
                        if (Array.IndexOf(new string[] { Resources.NativeCryptoHelper.DecryptPayloadText(21720) }, item.Xmlb) >= 0)
                        {
                            writer.AddTableCell(table, parentNumber + Resources.NativeCryptoHelper.DecryptPayloadText(11778) + subNumber++, 1, 1, 1, 5, fontContent, null);
                            writer.AddStyledTableCell(table, item.Mc, 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Js.ToString()), 1, 1, 0, 5, fontContent, null);
                            writer.AddStyledTableCell(table, "", 1, 1, 0, 5, fontContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(table, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, 2, 5, fontContent, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, fontContent, null);
                        }
                        // Summing depends only on this Xmlb value, not on whether the item was
                        // printed as a parent or sub row.
                        if (item.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21708))
                        {
                            total += item.Hj;
                        }
                    }
                }
            }
            // Same optional sum row as the flat variant: four blank cells pad the row to six, with
            // the label in the second cell and the rounded total in the last.
            if (entry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font fontSum = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, fontSum, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, fontSum, null);
            }
            // Attached once all groups are processed, followed by a page break ending the section.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
