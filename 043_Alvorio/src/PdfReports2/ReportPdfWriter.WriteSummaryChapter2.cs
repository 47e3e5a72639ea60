/*
 * Builds PDF report chapters that lay out a project's line items as a table. Each method starts a
 * chapter on p and adds a centred title and a project-name line taken from m.Xmxx.Mc. It then
 * builds a header row whose cost headings come from a nested table placed in one cell, appends one
 * row per selected entry of m.gGcList, and adds a total row only when o.ReportTableSum.IsPrint is
 * set. WriteSummaryChapter2 fills the amount cells from each entry's DicData and sums them;
 * WriteTypedChapter picks one of two layouts from a project-level DicData value and leaves the
 * amounts blank. In both, the chapter is added to p.PdfDocument only after its table is complete
 * and a new page is requested.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using DataBaseInterFace;
using Alvorio.CreatePdf;
using Resources;
namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes a five-column summary: serial number, item name from DicData[item002], and three
        /// amounts per row. The column totals are computed from the same entries.
        /// </summary>
        public static void WriteSummaryChapter2(XmData m, ReportEntry o, PdfReportWriter p)
        {
            // p.lxofETHI4S(1) is called before the chapter is created, the same order both layouts
            // of WriteTypedChapter follow.
            p.lxofETHI4S(1);
            Chapter modelFileStream = p.CreateChapter(o.ReportChapter, true);
            Paragraph header = new Paragraph(o.ReportTitle.Title, p.hinf9qYtcN(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            // Alignment 1 is iText's centre alignment, so the title is centred.
            header.Alignment = 1;
            modelFileStream.Add(header);
            Phrase singlePhrase = new Phrase("項目名稱: ", p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
            Chunk singleChunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
            singlePhrase.Add(singleChunk);
            modelFileStream.Add(singlePhrase);
            // Five relative widths give the outer table five columns, so every row added below
            // must fill exactly five columns. The header does this with three single cells plus
            // the nested cost table.
            float[] widths = new float[] {
                1f,
                5f,
                3f,
                3f,
                3f
            };
            Font fontTitle = p.hinf9qYtcN(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font fontContent = p.hinf9qYtcN(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable table = p.CreateTable(widths);
            p.AddTableCell(table, "序號", 1, 1, 1, 5, fontTitle);
            p.AddTableCell(table, "項目名稱", 1, 1, 1, 5, fontTitle);
            p.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTitle);
            // The nested table has two columns. Its first heading passes 2 where single cells pass
            // 1, and two single cells follow, so the cost heading sits above the unit price and
            // total headings. The nested table is then placed with 2, covering the last two outer
            // columns.
            widths = new float[] {
                2f,
                2f
            };
            PdfPTable jsonConvertTable = p.CreateTable(widths);
            p.AddTableCell(jsonConvertTable, "造价", 1, 2, 1, 5, fontTitle);
            p.AddTableCell(jsonConvertTable, "單價", 1, 1, 1, 5, fontTitle);
            p.AddTableCell(jsonConvertTable, "合價", 1, 1, 1, 5, fontTitle);
            p.AddElementCell(table, jsonConvertTable, 1, 2);
            // The totals start at zero. If no entry passes the filter, the total row shows zeros
            // formatted by ConvertToJe.
            decimal allSum;
            allSum = default(decimal);
            decimal sum;
            sum = default(decimal);
            decimal sumHjHj;
            sumHjHj = default(decimal);
            int start = 1;
            // Entries whose DicData[item031] equals item024 are skipped. Because start is
            // incremented only for kept rows, numbering has no gaps: with three entries and the
            // middle one skipped, the rows are numbered 1 and 2.
            foreach (ReportData item in from a in m.gGcList
                                        where (a.DicData[WriteCommon.item031] != WriteCommon.item024)
                                        select a)
            {
                p.AddTableCell(table, (start++).ToString(), 1, 1, 1, 5, fontContent);
                // The name cell goes through ugAfANVI80 with an extra WriteCommon.item028 argument
                // and passes 0 where the amount cells pass 2.
                p.ugAfANVI80(table, item.DicData[WriteCommon.item002], 1, 1, 0, 5, fontContent, WriteCommon.item028);
                decimal hj;
                // Each amount key is read twice. ConvertToDecimal gives the value added to the
                // totals, while ConvertToJe formats the raw string for display, so a cell's text
                // and its share of the total come from separate conversions.
                hj = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[WriteCommon.item042]);
                decimal dj;
                dj = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[WriteCommon.item021]);
                decimal hjz;
                hjz = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[WriteCommon.item004]);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[WriteCommon.item042].ToString()), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[WriteCommon.item021].ToString()), 1, 1, 2, 5, fontContent);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[WriteCommon.item004].ToString()), 1, 1, 2, 5, fontContent);
                // Each column keeps its own running sum. For example, item042 values 2.5 and 4
                // give allSum 6.5, shown under the first amount column.
                allSum += hj;
                sum += dj;
                sumHjHj += hjz;
            }
            // The totals are always accumulated, but the row is written only when IsPrint is set.
            // Its label passes 2, so the label and three amounts fill the five columns.
            if (o.ReportTableSum.IsPrint)
            {
                Font fontSum = p.hinf9qYtcN(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(table, "合計", 1, 2, 1, 5, fontSum);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(allSum.ToString()), 1, 1, 2, 5, fontSum);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sum.ToString()), 1, 1, 2, 5, fontSum);
                p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sumHjHj.ToString()), 1, 1, 2, 5, fontSum);
            }
            // The table goes into the chapter before NewPage, and the chapter goes into the
            // document last.
            modelFileStream.Add(table);
            modelFileStream.NewPage();
            p.PdfDocument.Add(modelFileStream);
        }

        /// <summary>
        /// Writes a blank-amount chapter whose layout depends on one project-level DicData value.
        /// Rows hold only a serial number and item.Mc, and no totals are calculated.
        /// </summary>
        public static void WriteTypedChapter(XmData m, ReportEntry o, PdfReportWriter p)
        {
            Chapter modelFileStream;
            Paragraph header;
            Phrase singlePhrase;
            Chunk singleChunk;
            float[] widths;
            Font fontTitle;
            Font fontContent;
            PdfPTable table;
            PdfPTable jsonConvertTable;
            int start;
            // Both branches compare the same project DicData entry against different values. When
            // it matches neither, nothing is written and p.lxofETHI4S is not called.
            if (m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39020))
            {
                p.lxofETHI4S(1);
                // Both branches pass the same number for the chapter name but different numbers
                // for the title paragraph.
                modelFileStream = p.CreateChapter(NativeCryptoHelper.DecryptPayloadText(39260), true);
                header = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39292), p.hinf9qYtcN(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                header.Alignment = 1;
                modelFileStream.Add(header);
                singlePhrase = new Phrase("項目名稱: ", p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
                singleChunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
                singlePhrase.Add(singleChunk);
                modelFileStream.Add(singlePhrase);
                // Seven columns: serial number, name, quantity, and four cost columns supplied by
                // the nested table. The nested table passes 4 for its heading and receives 4 when
                // placed.
                widths = new float[] {
                    1f,
                    5f,
                    3f,
                    3f,
                    3f,
                    3f,
                    3f
                };
                fontTitle = p.hinf9qYtcN(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                fontContent = p.hinf9qYtcN(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                table = p.CreateTable(widths);
                p.AddTableCell(table, "序號", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(table, "項目名稱", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTitle);
                widths = new float[] {
                    2f,
                    2f,
                    2f,
                    2f
                };
                // The nested table has four headings under one spanning heading; the two fixed
                // labels plus two decoded ones make up its four columns.
                jsonConvertTable = p.CreateTable(widths);
                p.AddTableCell(jsonConvertTable, "造价", 1, 4, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, NativeCryptoHelper.DecryptPayloadText(39116), 1, 1, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, NativeCryptoHelper.DecryptPayloadText(39128), 1, 1, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, "單價", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, NativeCryptoHelper.DecryptPayloadText(21522), 1, 1, 1, 5, fontTitle);
                p.AddElementCell(table, jsonConvertTable, 1, 4);
                start = 1;
                // Rows are the entries accepted by PredicateCache.SharedInstance.IsLbThreeC. Five
                // empty cells after the number and name keep each row at seven columns.
                foreach (ReportData item in m.gGcList.Where(PredicateCache.SharedInstance.IsLbThreeC))
                {
                    p.AddTableCell(table, (start++).ToString(), 1, 1, 1, 5, fontContent);
                    p.ugAfANVI80(table, item.Mc, 1, 1, 0, 5, fontContent, WriteCommon.item028);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                }
                // This total row carries no amounts: an empty cell, a decoded label and five empty
                // cells, seven in all.
                if (o.ReportTableSum.IsPrint)
                {
                    Font fontSum = p.hinf9qYtcN(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(table, "", 1, 1, 1, 5, fontSum);
                    p.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39162), 1, 1, 1, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                }
                modelFileStream.Add(table);
                modelFileStream.NewPage();
                p.PdfDocument.Add(modelFileStream);
                // Returning here ends the method once the seven-column chapter is in the document,
                // so the second comparison is not evaluated.
                return;
            }
            // The second value selects a five-column layout matching WriteSummaryChapter2's
            // header, but with empty amount cells.
            if (m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39184))
            {
                p.lxofETHI4S(1);
                modelFileStream = p.CreateChapter(NativeCryptoHelper.DecryptPayloadText(39260), true);
                header = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39344), p.hinf9qYtcN(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
                header.Alignment = 1;
                modelFileStream.Add(header);
                singlePhrase = new Phrase("項目名稱: ", p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
                singleChunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋體", 9f, 0, Color.BLACK));
                singlePhrase.Add(singleChunk);
                modelFileStream.Add(singlePhrase);
                widths = new float[] {
                    1f,
                    5f,
                    3f,
                    3f,
                    3f
                };
                fontTitle = p.hinf9qYtcN(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
                fontContent = p.hinf9qYtcN(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
                table = p.CreateTable(widths);
                p.AddTableCell(table, "序號", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(table, "項目名稱", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(table, "工程量", 1, 1, 1, 5, fontTitle);
                widths = new float[] {
                    2f,
                    2f
                };
                jsonConvertTable = p.CreateTable(widths);
                p.AddTableCell(jsonConvertTable, "造价", 1, 2, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, "單價", 1, 1, 1, 5, fontTitle);
                p.AddTableCell(jsonConvertTable, "合價", 1, 1, 1, 5, fontTitle);
                p.AddElementCell(table, jsonConvertTable, 1, 2);
                start = 1;
                // Entries accepted by IsLbThreeD are numbered from 1, and three empty cells
                // complete each five-column row.
                foreach (ReportData item in m.gGcList.Where(PredicateCache.SharedInstance.IsLbThreeD))
                {
                    p.AddTableCell(table, (start++).ToString(), 1, 1, 1, 5, fontContent);
                    p.ugAfANVI80(table, item.Mc, 1, 1, 0, 5, fontContent, WriteCommon.item028);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontContent);
                }
                // An empty cell, the same decoded label as the seven-column total row and three
                // empty cells fill the five columns.
                if (o.ReportTableSum.IsPrint)
                {
                    Font fontSum = p.hinf9qYtcN(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                    p.AddTableCell(table, "", 1, 1, 1, 5, fontSum);
                    p.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(39162), 1, 1, 1, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                    p.AddTableCell(table, "", 1, 1, 2, 5, fontSum);
                }
                // As in the other layouts, the table is added and a new page requested before the
                // chapter reaches p.PdfDocument.
                modelFileStream.Add(table);
                modelFileStream.NewPage();
                p.PdfDocument.Add(modelFileStream);
            }
        }
    }
}
