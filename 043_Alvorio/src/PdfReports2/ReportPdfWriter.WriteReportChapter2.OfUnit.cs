/*
 * Builds one report chapter as a PDF section: a centered title, a labeled line followed by
 * reportData.Mc, and a seven-column table filled from reportData.ListFbfx. The header row is five
 * text cells plus a nested two-column table that fills the last two columns. Fb items whose marker
 * field matches emit an unnumbered group row and then one numbered row for each direct Qd child.
 * Standalone Qd items emit a numbered row only when no Fb exists or their Level equals the first
 * Fb's Level. One counter numbers the rows, a decimal running total feeds an optional sum row, and
 * the section ends with a page break.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using Resources;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining makes the JIT keep this method as its own call rather than copy its body into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter2(ReportData reportData, Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer)
        {
            writer.lxofETHI4S(1);
            // The section is created at depth 1 under the given chapter, and the title, label line
            // and table all reach the document only by being added to it.
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            Paragraph paragraph = new Paragraph(reportEntry.ReportTitle.Title, writer.hinf9qYtcN(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            // In iText, alignment value 1 means centered.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            // font2 is used only for header cells; font is used for data rows and also for the sum
            // row.
            Font font2 = writer.hinf9qYtcN(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            Font font = writer.hinf9qYtcN(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            // The chunk is appended to the labeled phrase in the same 9-point black font, so the
            // label and the value print together on one line.
            Phrase e = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk chunk = new Chunk(reportData.Mc, writer.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            e.Add(chunk);
            section.Add(e);
            // The widths are relative, not absolute: they add up to 17 units, so the third column
            // gets 5/17 (about 29%) of the table width and the first gets 1/17.
            float[] widths = new float[]
            {
                1f,
                3f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = writer.CreateTable(widths);
            // With HeaderRows set to 1, the first complete row repeats at the top of every page
            // the table spans, so the five header cells and the nested table must be added before
            // any data row.
            pdfPTable.HeaderRows = 1;
            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(40080), 1, 1, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font2, null);
            float[] widths2 = new float[]
            {
                2f,
                2f
            };
            // The nested table has two equal columns, so its first cell and the two cells after it
            // form a grouped heading over the last two outer columns.
            PdfPTable pdfPTable2 = writer.CreateTable(widths2);
            writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(37418), 1, 2, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(42494), 1, 1, 1, 5, font2, null);
            writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(42506), 1, 1, 1, 5, font2, null);
            // This single element cell completes the seven-column header row that follows the five
            // cells above.
            writer.AddElementCell(pdfPTable, pdfPTable2, 1, 2);
            // Group rows do not use this counter, so the numbering carries on across groups. For
            // example, a group with two Qd children gives 1 and 2, and the next standalone Qd gets
            // 3.
            int num = 1;
            decimal num2 = 0m;
            // -1 marks that ListFbfx contains no Fb item, which lets every standalone Qd row
            // print.
            int num3 = -1;
            // Any has already confirmed that a match exists, so the FirstOrDefault below cannot
            // return null.
            if (reportData.ListFbfx.Any((QingBiaoData item) => item.DataType == EnumDataType.Fb))
            {
                num3 = reportData.ListFbfx.FirstOrDefault((QingBiaoData item) => item.DataType == EnumDataType.Fb).Level;
            }
            using (IEnumerator<QingBiaoData> enumerator = reportData.ListFbfx.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    QingBiaoData qingBiaoData = enumerator.Current;
                    if (qingBiaoData.DataType == EnumDataType.Fb)
                    {
                        // Both conditions must hold: an Fb item whose marker differs, or which has
                        // no children, writes nothing, and its children are not visited here.
                        if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(40124)] == NativeCryptoHelper.DecryptPayloadText(11482) && qingBiaoData.Children.Count != 0)
                        {
                            writer.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 1, Color.BLACK);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 1, 5, font, null);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 1, 5, font, null);
                            writer.ugAfANVI80(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                            writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                            // Only direct children of type Qd are written. Deeper descendants and
                            // children of other types are not walked by this loop.
                            foreach (QingBiaoData qingBiaoData2 in from child in qingBiaoData.Children
                                                                   where child.DataType == EnumDataType.Qd
                                                                   select child)
                            {
                                writer.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
                                // Because the increment is a post-increment, the first data row
                                // shows 1.
                                writer.AddTableCell(pdfPTable, num++.ToString(), 1, 1, 1, 5, font, null);
                                writer.AddTableCell(pdfPTable, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font, null);
                                // Two fields are joined into one cell, with a fixed separator
                                // between them.
                                writer.ugAfANVI80(pdfPTable, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.ugAfANVI80(pdfPTable, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                                writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font, null);
                                writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font, null);
                                writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font, null);
                                // The total adds up the same field shown in the last column.
                                // Convert.ToDecimal uses the current culture, returns 0 for a null
                                // string and throws FormatException for text that is not a number.
                                num2 += Convert.ToDecimal(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                            }
                        }
                    }
                    else if (qingBiaoData.DataType == EnumDataType.Qd)
                    {
                        // For example, if the first Fb is at Level 1, a Qd at Level 1 gets a row
                        // here while a Qd at Level 2 is skipped. If there is no Fb at all, every
                        // Qd gets a row.
                        if (num3 == -1 || qingBiaoData.Level == num3)
                        {
                            writer.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
                            writer.AddTableCell(pdfPTable, num++.ToString(), 1, 1, 1, 5, font, null);
                            writer.AddTableCell(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font, null);
                            writer.ugAfANVI80(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(15864) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(21728)], 1, 1, 0, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.ugAfANVI80(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, NativeCryptoHelper.DecryptPayloadText(26516), null);
                            writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font, null);
                            // These are the same row layout and the same accumulation as for group
                            // children, so group and standalone rows add to one shared total.
                            num2 += Convert.ToDecimal(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                        }
                    }
                }
            }
            // The total is computed in every case; this flag decides only whether the seven-cell
            // sum row is written.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                writer.hinf9qYtcN(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font, null);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11506), 1, 1, 0, 5, font, null);
                // The decimal total is turned back into a string so that it passes through the
                // same ConvertToJe formatting as the row amounts.
                writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 2, 5, font, null);
            }
            // The table is added only after all rows are in place, including the optional sum row.
            writer.AddElementToSection(pdfPTable, section);
            // This ends the section with a page break, so whatever comes next starts on a fresh
            // page.
            section.NewPage();
        }
    }
}
