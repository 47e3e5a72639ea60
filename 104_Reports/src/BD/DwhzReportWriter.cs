/*
 * Builds a PDF chapter holding one summary table: for each unit node read from the global cache it
 * shows one main amount, a sum of selected item amounts and two further fees, followed by a totals
 * row. CreateSummaryTable sets the font and writes the header cells. WriteDwhz then writes the
 * data and totals cells through the same PDFGenerate instance, and only at the end places the
 * table in the chapter and the chapter in the document. Per-unit values are reset for each unit,
 * while four running totals accumulate across all units.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao.BLL;
using Alvorio.PingBiao.QingBiao.Model;
using Alvorio.PingBiao.QingBiao;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace BD
{
    public class DwhzReportWriter
    {
        /// <summary>
        /// Writes three plain header cells and then one nested three-column table that fills the
        /// remaining columns of the six-column header row, which is marked as the repeating header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            // Relative widths, so the second column (the unit name) gets 5 of 15 parts, one third
            // of the table width.
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(28766));
            pdf.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(142382), 1, 3));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(142400)));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(142410)));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringTable.VG969pDU4y(142246)));
            // Three plain cells plus this nested cell spanning three columns make up exactly the
            // six header columns.
            pdf.AddToCell2(subTable, 1, 3);
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringTable.VG969pDU4y(246508));
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(246508)), chapter);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateSummaryTable(pdfGenerate);
            decimal mainAmount;
            mainAmount = 0m;
            decimal mainAmountTotal;
            mainAmountTotal = 0m;
            decimal itemSum;
            itemSum = 0m;
            decimal itemSumTotal;
            itemSumTotal = 0m;
            decimal secondFee;
            secondFee = 0m;
            decimal secondFeeTotal;
            secondFeeTotal = 0m;
            decimal thirdFee;
            thirdFee = 0m;
            decimal thirdFeeTotal;
            thirdFeeTotal = 0m;
            // Post-incremented when each row is written, so rows are numbered 1, 2, 3 in document
            // order of the unit nodes.
            int rowNumber = 1;
            XmlNodeList unitNodes = globalCache.ReadNodes(StringResources.StringTable.VG969pDU4y(99974));
            foreach (XmlNode unitNode in unitNodes)
            {
                // Cleared for every unit so that a unit with no matching item or fee nodes shows 0
                // instead of the previous unit's values.
                itemSum = 0m;
                mainAmount = 0m;
                secondFee = 0m;
                thirdFee = 0m;
                XmlElement unitElement = (XmlElement)unitNode;
                foreach (XmlNode itemNode in unitNode.SelectNodes(StringResources.StringTable.VG969pDU4y(245142)))
                {
                    XmlElement itemElement = (XmlElement)itemNode;
                    // Only items whose attribute equals one of the two looked-up values are
                    // summed; every other item is ignored.
                    if (itemElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2878)) == StringResources.StringTable.VG969pDU4y(4922) || itemElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2878)) == StringResources.StringTable.VG969pDU4y(5064))
                    {
                        // An empty attribute is replaced by a fixed looked-up string before
                        // conversion; any other text that Convert.ToDecimal cannot parse under the
                        // current culture throws and ends the whole report.
                        itemSum += Convert.ToDecimal(itemElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : itemElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)));
                    }
                }
                // Totals add the unrounded values, and rounding happens only for display, so a
                // total can differ from the sum of the shown rows: two rows of 1.005 each show
                // 1.01, but the total row shows 2.01.
                itemSumTotal += itemSum;
                foreach (XmlNode feeNode in unitNode.SelectNodes(StringResources.StringTable.VG969pDU4y(246532)))
                {
                    XmlElement feeElement = (XmlElement)feeNode;
                    if (feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(3832)) == StringResources.StringTable.VG969pDU4y(5228))
                    {
                        // Assigned, not added: if several fee nodes share this type, only the last
                        // one in the unit counts.
                        mainAmount = Convert.ToDecimal(feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)));
                    }
                    else if (feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(3832)) == StringResources.StringTable.VG969pDU4y(146250))
                    {
                        secondFee = Convert.ToDecimal(feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)));
                    }
                    else if (feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(3832)) == StringResources.StringTable.VG969pDU4y(148776))
                    {
                        thirdFee = Convert.ToDecimal(feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : feeElement.GetAttribute(StringResources.StringTable.VG969pDU4y(2362)));
                    }
                }
                // Each fee adds to its total once per unit, after all of that unit's fee nodes
                // have been read.
                mainAmountTotal += mainAmount;
                secondFeeTotal += secondFee; thirdFeeTotal += thirdFee;
                // Six cells per row in header order: number, unit name, main amount, item sum,
                // second fee, third fee. This order differs from the order in which the values are
                // computed.
                pdfGenerate.AddToCell2(rowNumber++.ToString());
                pdfGenerate.AddToCell2_Left(unitElement.GetAttribute(StringResources.StringTable.VG969pDU4y(46458)), 1, 1);
                // AwayFromZero turns 2.345 into 2.35, where the default banker's rounding would
                // give 2.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mainAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // The label spans the number and name columns, so the four totals line up under the
            // four amount columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(5256), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(mainAmountTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemSumTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondFeeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(thirdFeeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after every cell has been written, so the chapter receives
            // the complete table.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
