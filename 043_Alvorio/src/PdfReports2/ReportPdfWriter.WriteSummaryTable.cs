/*
 * Builds PDF table blocks that list, per top-level item, the materials its children consume, with
 * quantities summed across children and priced into a grand total. WriteReportChapter sets up a
 * section, a title and one ten-column table, then calls WriteDetailTable for each qualifying item
 * so that all the blocks stack in that shared table. Each block writes a header, merges material
 * lines by RcjId into a dictionary of string fields taken from the project's summary rows, and
 * then emits one row per material and a closing total row. WriteSummaryTable builds the same block
 * but prices each row differently. Every label comes from
 * Resources.NativeCryptoHelper.DecryptPayloadText with a numeric id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes a single item's block into the given table: header cells, column titles, one row
        /// per distinct material, then a total row. Unlike WriteDetailTable, it takes the unit
        /// price from the 25822 field and scales it by a factor chosen from the 53944 field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteSummaryTable(DataBaseInterFace.Model.QingBiaoData item, DataBaseInterFace.Model.Dwgc reportData, PdfPTable table, PdfWriting.PdfReportWriter writer, Font font)
        {
            // Header rows pair a wide cell and a narrow cell. The last arguments alternate 6 and
            // 4, so each pair adds up to the ten entries in the widths array that
            // WriteReportChapter builds.
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20544) + reportData.Mc, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(24386), font, 1, 4);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53794) + item.Bh, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53808) + item.Dw, font, 1, 4);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53818) + item.Mc, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53832) + WriteCommon.ConvertToJe(item.Sl.ToString()), font, 1, 4);
            // Column titles: eleven cells. The seventh is the only one with arguments (1, 2)
            // instead of (2, 1), and the last two use (1, 1).
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53842), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53850), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53880), 2, 1, 1, 5, font);
            // This title's argument pair is reversed compared with its neighbours. The two (1, 1)
            // titles that follow are the only other cells in this title group that differ.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53898), 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53914), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53922), 1, 1, 1, 5, font);
            // Keyed by RcjId. Each value maps field-name text to a string, and the running
            // quantity is also kept as a string, then parsed and re-rendered on each merge.
            Dictionary<string, Dictionary<string, string>> materials = new Dictionary<string, Dictionary<string, string>>();
            // Walks every child's material list, so a material used by several children, or listed
            // twice under one child, ends up in one merged entry.
            foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData rcj in child.ListRcj)
                {
                    // A linear scan of the summary list per material, where the first row with a
                    // matching RcjId wins. Materials that have no summary row are skipped entirely
                    // and never reach the table.
                    DataBaseInterFace.Model.QingBiaoData summaryRow = reportData.ListRcjhzMx.Where(r => r.RcjId == rcj.RcjId).FirstOrDefault();
                    if (summaryRow != null)
                    {
                        // The first occurrence copies descriptive fields from the summary row.
                        // Later occurrences only add to the quantity, so those fields always
                        // reflect the summary row found first.
                        if (!materials.ContainsKey(rcj.RcjId))
                        {
                            Dictionary<string, string> values = new Dictionary<string, string>();
                            // The quantity is the per-unit usage times the child's own quantity.
                            // For example, rcj.Sl = 1.5 under a child with Sl = 2 stores "3.0".
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53930), (rcj.Sl * child.Sl).ToString());
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), summaryRow.Mc);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), summaryRow.Dw);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), summaryRow.Dj.ToString());
                            // Three fields come from the summary row's DicData, looked up under
                            // the same text used as the key here. The indexer requires that entry
                            // to be present on the summary row.
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25822), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25822)]);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25836), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25836)]);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), summaryRow.Bh);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53944), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)]);
                            materials.Add(rcj.RcjId, values);
                        }
                        else
                        {
                            // An empty stored quantity is replaced by the text for id 12942 before
                            // parsing. The sum is then written back as a string. For example, a
                            // stored "3.0" plus 0.5 × 4 gives "5.0". ToString and
                            // Convert.ToDecimal both use the current culture, so the round trip
                            // stays consistent.
                            decimal quantity = Convert.ToDecimal(materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]);
                            materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] = (quantity + rcj.Sl * child.Sl).ToString();
                        }
                    }
                }
            }
            // index numbers the material rows from 1 within this block only. total accumulates the
            // per-row amounts for the closing row.
            int index = 1;
            decimal total = 0;
            foreach (string key in materials.Keys)
            {
                // Each pass adds ten cells: sequence number, code, name, unit, quantity, the 12366
                // field, the 25836 field, price, line amount, and an empty last cell. That count
                // matches the ten table columns.
                decimal amount = Convert.ToDecimal(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]);
                writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, font);
                writer.AddTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font);
                writer.AddWrappedTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                writer.AddWrappedTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                // The displayed quantity is rounded to three places. The unrounded amount is still
                // used in price * amount below.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 3).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25836)]), 1, 1, 2, 5, font);
                // The price starts from the 25822 field, and an empty value falls back to the
                // id-12942 text, the same as for quantities.
                decimal price = Convert.ToDecimal(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25822)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25822)]);
                // When the 53944 field equals the text for id 53962, the price is multiplied by
                // the number parsed from id 53970. When it equals the text for id 53982, the
                // multiplier comes from id 53990. Any other value leaves the price unscaled.
                if (materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53944)] == Resources.NativeCryptoHelper.DecryptPayloadText(53962))
                {
                    price *= Convert.ToDecimal(Resources.NativeCryptoHelper.DecryptPayloadText(53970));
                }
                else if (materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53944)] == Resources.NativeCryptoHelper.DecryptPayloadText(53982))
                {
                    price *= Convert.ToDecimal(Resources.NativeCryptoHelper.DecryptPayloadText(53990));
                }
                // The price column shows the scaled price rounded to two places.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price * amount, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                // Each line amount is rounded to two places before it is added. The total is
                // therefore the sum of the displayed line amounts, not a rounding of the raw sum.
                total += WriteCommon.MathRound(price * amount, 2);
            }
            // The total row has nine cells. Because its label cell has the (1, 2) argument pair,
            // it takes the same slot the titles give that pair, and the amount lands under the
            // line-amount column.
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(54002), 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // The total is passed through MathRound again. Since its parts are already rounded to
            // two places, this mainly fixes the formatting.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        }

        /// <summary>
        /// Writes one report chapter: page style, a section, a centred title, and a single table
        /// that collects a block for each item with children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, Chapter chap, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageStyle(1);
            // The section is created from report.ReportChapter under the supplied chapter.
            // Everything below is added to it.
            iTextSharp.text.Section chapterOne = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Only this content font is kept and handed to the table writers. Both CreateFont
            // calls before it run before the title font is made.
            iTextSharp.text.Font contentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph para0 = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para0.Alignment = Element.ALIGN_CENTER;
            chapterOne.Add(para0);
            // Ten relative column widths. Each header pair, data row and total row in
            // WriteDetailTable is laid out against these ten columns.
            float[] widths = new float[] { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreateTable(widths);
            // When the project has no material summary rows, no blocks are written. The empty
            // table is still added and a new page is still started.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Items without children are skipped. Each remaining item appends its block to the
                // same table, so blocks follow one another in ListFbfx order.
                foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListFbfx.Where(fi => fi.Children.Count > 0))
                {
                    WriteDetailTable(item, gc, table, pdfCommon, contentFont);
                }
            }
            // The table is attached to the section only after all blocks have been written into
            // it.
            pdfCommon.AddElementToSection(table, chapterOne);
            // Starts a new page after the table, so whatever the section receives next begins on a
            // fresh page.
            chapterOne.NewPage();
        }

        /// <summary>
        /// Writes the same block layout as WriteSummaryTable, but the price is the 25836 field
        /// unscaled, and the price column is left empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteDetailTable(DataBaseInterFace.Model.QingBiaoData item, DataBaseInterFace.Model.Dwgc reportData, PdfPTable table, PdfWriting.PdfReportWriter writer, Font font)
        {
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20544) + reportData.Mc, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(24386), font, 1, 4);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53794) + item.Bh, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53808) + item.Dw, font, 1, 4);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53818) + item.Mc, font, 1, 6);
            AddHeaderCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53832) + WriteCommon.ConvertToJe(item.Sl.ToString()), font, 1, 4);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53842), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53850), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53880), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53898), 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53914), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53922), 1, 1, 1, 5, font);
            // The merge logic below matches WriteSummaryTable step for step: same keys, same
            // skipping of unmatched materials, and the same string-based quantity accumulation.
            Dictionary<string, Dictionary<string, string>> materials = new Dictionary<string, Dictionary<string, string>>();
            foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData rcj in child.ListRcj)
                {
                    DataBaseInterFace.Model.QingBiaoData summaryRow = reportData.ListRcjhzMx.Where(r => r.RcjId == rcj.RcjId).FirstOrDefault();
                    if (summaryRow != null)
                    {
                        if (!materials.ContainsKey(rcj.RcjId))
                        {
                            Dictionary<string, string> values = new Dictionary<string, string>();
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53930), (rcj.Sl * child.Sl).ToString());
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), summaryRow.Mc);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), summaryRow.Dw);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), summaryRow.Dj.ToString());
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25822), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25822)]);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25836), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25836)]);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), summaryRow.Bh);
                            values.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53944), summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)]);
                            materials.Add(rcj.RcjId, values);
                        }
                        else
                        {
                            decimal quantity = Convert.ToDecimal(materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]);
                            materials[rcj.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] = (quantity + rcj.Sl * child.Sl).ToString();
                        }
                    }
                }
            }
            int index = 1;
            decimal total = 0;
            foreach (string key in materials.Keys)
            {
                decimal amount = Convert.ToDecimal(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]);
                writer.AddTableCell(table, (index++).ToString(), 1, 1, 1, 5, font);
                writer.AddTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font);
                writer.AddWrappedTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                writer.AddWrappedTableCell(table, materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 3).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25836)]), 1, 1, 2, 5, font);
                // Here the price is read from the 25836 field, the same value shown in the
                // previous cell, with no multiplier applied.
                decimal price = Convert.ToDecimal(materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25836)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : materials[key][Resources.NativeCryptoHelper.DecryptPayloadText(25836)]);
                // The price column is written empty. The next cell still holds the two-place
                // product of this price and the unrounded amount.
                writer.AddTableCell(table, "", 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price * amount, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                // As in WriteSummaryTable, the rounded line amounts are what make up the block
                // total.
                total += WriteCommon.MathRound(price * amount, 2);
            }
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(54002), 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // The block total is written in the line-amount column, and a trailing empty cell
            // completes the row's ten columns.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        }
    }
}
