/*
 * Builds the rows of a PDF cost table for one parent record and its children, plus a page-level
 * report section that hosts such a table. WriteItemCostRows makes two passes over the children.
 * The first pass turns six text fields of each child's DicData into decimals, adds them, weights
 * the sum by the child's Sl and divides by the parent's Sl to get one unit figure. The second pass
 * writes one detail row per child, with a material figure looked up in reportData.ListRcjhzMx, and
 * then writes a footer of column totals. WriteQdrcjylydj_HN sets fonts and a centred title, builds
 * a ten-column table, and fills it through WriteSummaryTable only when the report data has summary
 * rows.
 */
namespace PdfReports2 {
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    
    internal partial class ReportPdfWriter {
        /// <summary>
        /// Cells are appended in order, so the table's column count decides where each row wraps;
        /// adding or removing any AddTableCell call here shifts every later cell into a different
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteItemCostRows(QingBiaoData item, ReportData reportData, PdfPTable table, PdfWriting.PdfReportWriter writer, Font font) {
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD1C0), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD1CC), 1, 1, 1, 5, font, null);
            writer.ugAfANVI80(table, item.Mc, 1, 2, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794), null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x5090), 1, 1, 1, 5, font, null);
            writer.ugAfANVI80(table, item.Dw, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794), null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50D6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{item.Sl}"), 1, 1, 1, 5, font, null);
            // The sum of each child's six cost components times that child's Sl, used only for the
            // unit cost in the header row.
            var weightedTotal = default(decimal);
            foreach (QingBiaoData allChildTree in item.Children) {
                // An empty field is replaced by a fallback text before conversion. A key missing
                // from DicData throws KeyNotFoundException, and a non-numeric value throws
                // FormatException from Convert.ToDecimal, which aborts the whole table.
                var cost1 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x512A)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x512A)]));
                var cost2 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x513E)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x513E)]));
                var cost3 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x31D8)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x31D8)]));
                var cost4 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5164)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5164)]));
                var cost5 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x515A)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x515A)]));
                var cost6 = Convert.ToDecimal(
                    ((allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x48B6)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : allChildTree.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x48B6)]));
                // Example: components 1.2, 0.5, 0, 0, 0.3 and 0 add to 2.0; with a child Sl of 3
                // this adds 6.0 to weightedTotal.
                weightedTotal += (cost1 + cost2 + cost3 + cost4 + cost5 + cost6) * allChildTree.Sl;
            }

            var unitCost = default(decimal);
            // The guard keeps unitCost at zero when the parent's Sl is zero, which avoids a
            // DivideByZeroException. With weightedTotal 6.0 and a parent Sl of 2, unitCost is 3.0.
            if (item.Sl != decimal.Zero) unitCost = (weightedTotal / item.Sl);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD1D4), 1, 1, 1, 5, font, null);
            // Numeric cells pass 2 in the position where label cells pass 1; the same pattern
            // repeats for every figure cell below.
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(unitCost, 2)}"), 1, 1, 2, 5, font, null);
            // These fixed label cells form the column headings for the detail rows written in the
            // second loop, so their order must match the order of the figure cells written per
            // child.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD1E4), 3, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 3, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x51F6), 3, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50D6), 3, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD1F8), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD202), 1, 5, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50DE), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x517A), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50DE), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x517A), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x8E7A), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50E6), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50F0), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x50FA), 1, 1, 1, 5, font, null);
            // Running footer totals; each one adds values already rounded to two places, so the
            // footer equals the sum of the figures printed in the rows.
            var sumTotal = default(decimal);
            var sumCost1 = default(decimal);
            var sumOtherCosts = default(decimal);
            var sumCost2 = default(decimal);
            // The six components are parsed again here rather than reused from the first loop,
            // because that loop kept only the weighted total.
            foreach (QingBiaoData childQingBiaoData in item.Children) {
                var materialCost = default(decimal);
                // Material figure for one child: for each entry in its ListRcj, the first summary
                // row accepted by MatchesSameRcjIdOnly supplies Dj. Entries with no match add
                // nothing.
                foreach (QingBiaoData rcj in childQingBiaoData.ListRcj) {
                    var matchContext = new RowMatchContext { BaseRecord = rcj };
                    var summaryRow = reportData.ListRcjhzMx.Where(matchContext.MatchesSameRcjIdOnly).FirstOrDefault();
                    // Each product is rounded before it is added; for example, Dj 12.345 times Sl
                    // 2 gives 24.69.
                    if (summaryRow != null)
                        materialCost += Alvorio.CreatePdf.WriteCommon.MathRound(
                            summaryRow.Dj * matchContext.BaseRecord.Sl, 2);
                }

                var cost1 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x512A)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x512A)]));
                var cost2 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x513E)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x513E)]));
                var cost3 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x31D8)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x31D8)]));
                var cost4 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5164)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5164)]));
                var cost5 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x515A)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x515A)]));
                var cost6 = Convert.ToDecimal(
                    ((childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x48B6)] == "")
                        ? Resources.NativeCryptoHelper.DecryptPayloadText(0x328E)
                        : childQingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x48B6)]));
                // The unrounded per-unit total of the child; it is rounded only when printed and
                // when multiplied into sumTotal.
                var componentSum = cost1 + cost2 + cost3 + cost4 + cost5 + cost6;
                writer.AddTableCell(table, childQingBiaoData.Bh, 1, 1, 1, 5, font, null);
                // Mc and Dw go through ugAfANVI80 with an extra text argument, unlike the plain
                // AddTableCell cells around them.
                writer.ugAfANVI80(table, childQingBiaoData.Mc, 1, 1, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.ugAfANVI80(table, childQingBiaoData.Dw, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{childQingBiaoData.Sl}"), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(materialCost, 2)}"), 1, 1, 2, 5, font, null);
                // The row shows the material figure per unit and then multiplied by the child's
                // Sl; neither value feeds any footer total.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(materialCost * childQingBiaoData.Sl, 2)}"), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(componentSum, 2)}"), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(componentSum * childQingBiaoData.Sl, 2)}"), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(cost1 * childQingBiaoData.Sl, 2)}"), 1, 1, 2, 5, font, null);
                // Components three to six share one column, while cost2 is printed after them in
                // its own column. Because each column is rounded on its own, the three split
                // columns can differ from the combined total column by a cent.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound((cost3 + cost4 + cost5 + cost6) * childQingBiaoData.Sl, 2)}"), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(cost2 * childQingBiaoData.Sl, 2)}"), 1, 1, 2, 5, font, null);
                // The footer sums repeat the row expressions exactly, so a change to a row cell
                // must be mirrored here to keep the footer consistent.
                sumTotal+=Alvorio.CreatePdf.WriteCommon.MathRound(componentSum * childQingBiaoData.Sl, 2);
                sumCost1+=Alvorio.CreatePdf.WriteCommon.MathRound(cost1 * childQingBiaoData.Sl, 2);
                sumOtherCosts+=Alvorio.CreatePdf.WriteCommon.MathRound(
                    (cost3 + cost4 + cost5 + cost6) * childQingBiaoData.Sl, 2);
                sumCost2+=Alvorio.CreatePdf.WriteCommon.MathRound(cost2 * childQingBiaoData.Sl, 2);
            }

            // The footer label is written ahead of the four total cells; its argument layout must
            // fill the columns to the left of the totals so that they line up with the per-row
            // figure columns.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0xD20C), 1, 7, 1, 5, font, null);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(sumTotal, 2)}"), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(sumCost1, 2)}"), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(sumOtherCosts, 2)}"), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe($"{Alvorio.CreatePdf.WriteCommon.MathRound(sumCost2, 2)}"), 1, 1, 2, 5, font, null);
        }
        
        /// <summary>
        /// Creates a cell with left and middle alignment, five points of top and bottom padding and
        /// no border, adds it to the table and returns it so the caller can adjust it further.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPCell AddBorderlessCell(
            PdfPTable table, string text, Font font, int rowspan,
            int colspan)
        {
            var cell = new PdfPCell(new Paragraph(text, font))
                    {
                        HorizontalAlignment = Element.ALIGN_LEFT,
                        VerticalAlignment = Element.ALIGN_MIDDLE
                    };
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            cell.PaddingTop = 5f;
            cell.PaddingBottom = 5f;
            // A border value of 0 turns off all four sides of the cell in iTextSharp.
            cell.Border = 0;
            table.AddCell(cell);
            return cell;
        }
        
        /// <summary>
        /// Writes one report section: the title paragraph, then a table whose rows come from
        /// WriteSummaryTable, then a page break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQdrcjylydj_HN(
            XmData xm, ReportData gc, Chapter chap,
            ReportModels.ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Section item = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            // The small-title and table-header fonts are built here, but their return values are
            // not kept; only the content font and the title font are used in this method.
            pdfCommon.hinf9qYtcN(
                report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.hinf9qYtcN(
                report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var font = pdfCommon.hinf9qYtcN(
                report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            var title = new Paragraph(
                report.ReportTitle.Title,
                pdfCommon.hinf9qYtcN(
                    report.ReportTitle.Font, report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle, report.ReportTitle.FontColor))
                    { Alignment = Element.ALIGN_CENTER };
            item.Add(title);
            // Ten relative column widths; WriteSummaryTable must emit cells in multiples that fit
            // these ten columns.
            float[] widths = {1, 2, 3, 4, 2, 2, 2, 2, 2, 2};
            PdfPTable table = pdfCommon.CreateTable(widths);
            // With no summary rows, no data rows are written, and an empty table is still added to
            // the section.
            if (gc.ListRcjhzMx.Count > 0) {
                // Only ListFbfx rows accepted by AquiGJe03T are written, each through its own
                // WriteSummaryTable call, in list order.
                foreach (QingBiaoData row in gc.ListFbfx.Where(PredicateCache.SharedInstance.AquiGJe03T))
                    WriteSummaryTable(row, gc, table, pdfCommon, font);
            }

            // The table is attached only after all rows are added, and NewPage then puts the
            // section's next content on a fresh page.
            pdfCommon.AddElementToSection(table, item);
            item.NewPage();
        }
    }
}
