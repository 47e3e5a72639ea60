/*
 * Builds a PDF section that tabulates work days and amounts from the project XML, writing one
 * four-column row per AggregateWorkDay node in depth-first order. WriteDWGC adds the title and
 * project name, creates the table and header row, clears the running grand total, then hands the
 * root node to ProcessAggregateWorkDaysTable. That method picks each row's amount source by the
 * node's Level attribute and recurses into child nodes, with helpers for worker-type rows and
 * composite sums. Level 1 and Level 2 amounts accumulate in the static grandTotal, which fills a
 * final totals row once the walk ends. Cells go through pdfGenerate one after another, so the
 * order of calls fixes the table layout.
 */
namespace App.Covers
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class DwgcReportWriter
    {
        /// <summary>
        /// Creates the four-column table with relative widths 1:5:2:2 and writes only the header
        /// cells; the caller adds every body row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateBiddingRankingTable(PDFGenerate pdfGenerate)
        {
            PdfPTable table2 = pdfGenerate.CreatePDFTable(4, new float[] { 1f, 5f, 2f, 2f });
            // One header row lets iTextSharp repeat the header at the top of each page when the
            // table breaks across pages.
            table2.HeaderRows = 1;
            pdfGenerate.SetFont("Helvetica", 9f);
            // Header cells go in column order (name, unit, work days, amount), and every body row
            // below fills the columns in the same order.
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工日");
            pdfGenerate.AddToCell2("金额(元)");
            return table2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("各工种定额工日汇总表(报价)", 1, globalCache.chap);
            pdfGenerate.SetFont("Helvetica", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "各工种定额工日汇总表(报价)"), section);
            pdfGenerate.SetFont("Helvetica", 9f);
            Phrase element = pdfGenerate.CreatePhrase("工程：");
            Chunk gongchengName = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, gongchengName), section);
            PdfPTable table = CreateBiddingRankingTable(pdfGenerate);
            // grandTotal is static and only ever added to, so it must be cleared before each walk
            // or a second report would carry over the first report's sums.
            grandTotal = 0M;
            XmlNode root = globalCache.ReadNode("/Project/Content/Sections/AggregateWorkDays");
            ProcessAggregateWorkDaysTable(pdfGenerate, globalCache, root);
            // The trailing arguments let the label fill three columns so the total lands in the
            // amount column; a sum of 1234.565 is rounded away from zero to 1234.57 before
            // formatting.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed in the section only after all rows, including the totals row,
            // have been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Each AggregateWorkDay child of node gets its row first, and the recursive call at the
        /// end of the loop then lists that child's own descendants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessAggregateWorkDaysTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("AggregateWorkDay"))
            {
                XmlElement element = node2 as XmlElement;
                // Level 1 takes its amount from the TotalPrice of the bill-of-quantities node
                // rather than from the aggregate node, then follows with one row per DubstituteDes
                // under that node.
                if (element.GetAttribute("Level") == "1")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    XmlNode node3 = globalCache.ReadNode("Content/BillOfQuantities/UnrationalContent");
                    XmlNode node4 = node3.SelectSingleNode("TotalPrice");
                    XmlElement element2 = node4 as XmlElement;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Value")), 1, 1);
                    // Convert.ToDecimal throws on an empty string, and GetAttribute returns empty
                    // for a missing attribute, so a blank value is turned into 0 first.
                    grandTotal += Convert.ToDecimal((element2.GetAttribute("Value") == "") ? "0" : element2.GetAttribute("Value"));
                    WriteWorkerTypeProcessor(pdfGenerate, node3);
                }
                else if (element.GetAttribute("Level") == "2")
                {
                    // Reset for every Level 2 row, because GetTotalCompositeWorkDays only adds to
                    // it.
                    compositeTotal = 0M;
                    XmlNode node6 = globalCache.ReadNode("Content/CalculateResult/Items");
                    GetTotalCompositeWorkDays(node6);
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    // Only the displayed value is rounded, so 19.745 shows as 19.75 while the
                    // unrounded sum is what goes into grandTotal.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(compositeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    grandTotal += compositeTotal;
                }
                else if (element.GetAttribute("Level") == "3")
                {
                    // Level 3 sums the Total of each market-price material whose IsDivideWorkDay
                    // reads true in any letter case; an empty Total counts as 0.
                    decimal num2 = new decimal();
                    XmlNodeList list = globalCache.ReadNodes("Project/MarketPriceMaterial/Material");
                    foreach (XmlElement element4 in list)
                    {
                        if (element4.GetAttribute("IsDivideWorkDay").ToLower() == "true")
                        {
                            num2 += Convert.ToDecimal((element4.GetAttribute("Total") == "") ? "0" : element4.GetAttribute("Total"));
                        }
                    }
                    // The name spans two columns because this row has no unit cell; the material
                    // sum is shown here but never added to grandTotal.
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"), 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    // Other levels get an empty amount cell so the row still fills all four
                    // columns.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // Recursing here places nested AggregateWorkDay nodes directly below their parent,
                // whatever the parent's level.
                ProcessAggregateWorkDaysTable(pdfGenerate, globalCache, node2);
            }
        }

        /// <summary>
        /// Writes one row per DubstituteDes child, with WorkerTypeCode in the name column and that
        /// child's own TotalPrice as the amount, then recurses so nested entries follow their
        /// parent; none of these amounts reach grandTotal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteWorkerTypeProcessor(PDFGenerate pdfGenerate, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("DubstituteDes"))
            {
                XmlElement element = node2 as XmlElement;
                pdfGenerate.AddToCell2(element.GetAttribute("WorkerTypeCode"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                XmlNode node3 = node2.SelectSingleNode("TotalPrice");
                XmlElement element2 = node3 as XmlElement;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Value")), 1, 1);
                WriteWorkerTypeProcessor(pdfGenerate, node2);
            }
        }

        /// <summary>
        /// Adds to compositeTotal the TotalPrice Value of each Items child, descending through
        /// DubstituteDes children but not into Items children; Items(12.5) beside a DubstituteDes
        /// holding Items(7.25) gives 19.75.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetTotalCompositeWorkDays(XmlNode node)
        {
            foreach (XmlNode node2 in node.ChildNodes)
            {
                if (node2.LocalName == "DubstituteDes")
                {
                    GetTotalCompositeWorkDays(node2);
                }
                else if (node2.LocalName == "Items")
                {
                    XmlNode node4 = node2.SelectSingleNode("TotalPrice");
                    // An Items child with no TotalPrice element is skipped instead of counted.
                    if (node4 != null)
                    {
                        XmlElement element = node4 as XmlElement;
                        compositeTotal += Convert.ToDecimal((element.GetAttribute("Value") == "") ? "0" : element.GetAttribute("Value"));
                    }
                }
            }
        }

        /// <summary>
        /// Running sum of Level 1 and Level 2 amounts for the totals row, shared by the static
        /// methods and cleared by WriteDWGC.
        /// </summary>
        private static decimal grandTotal;
        /// <summary>
        /// Scratch sum for one Level 2 row, filled by GetTotalCompositeWorkDays.
        /// </summary>
        private static decimal compositeTotal;
    }
}
