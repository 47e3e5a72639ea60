/*
 * Produces a PDF section listing work days and amounts taken from the project XML, one four-column
 * row for each AggregateWorkDay node, parents before children. WriteDWGC writes the heading and
 * project name, builds the table with its header, zeroes grandTotal and starts
 * ProcessAggregateWorkDaysTable at the root. Each node's Level attribute decides where its amount
 * comes from: a bill-of-quantities price, a composite sum, a material sum or nothing. Level 1 and
 * Level 2 amounts are summed into the static grandTotal, printed in the last row. Rows come from
 * the sequence of pdfGenerate cell calls, so reordering them shifts the columns.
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

    public class DwgcReportWriterLegacy
    {
        /// <summary>
        /// Sets up a four-column table whose widths stand in the ratio 1:5:2:2 and writes its
        /// header cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateBiddingRankingTable(PDFGenerate pdfGenerate)
        {
            PdfPTable table2 = pdfGenerate.CreatePDFTable(4, new float[] { 1f, 5f, 2f, 2f });
            // With HeaderRows set to 1, the header row is repeated on every page the table runs
            // onto.
            table2.HeaderRows = 1;
            pdfGenerate.SetFont("Helvetica", 9f);
            // Header order is name, unit, work days, amount, and every body row must add its cells
            // in that order.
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
            // The static total keeps its value between calls, so it is zeroed here before the walk
            // starts.
            grandTotal = 0M;
            XmlNode root = globalCache.ReadNode("/Project/Content/Sections/AggregateWorkDays");
            ProcessAggregateWorkDaysTable(pdfGenerate, globalCache, root);
            // The label takes three columns so the rounded grand total falls under the amount
            // header; 88.005 rounds away from zero to 88.01.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table joins the section only once the totals row is complete.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes one row per AggregateWorkDay child and then recurses into that child, producing a
        /// depth-first listing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessAggregateWorkDaysTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode node2 in node.SelectNodes("AggregateWorkDay"))
            {
                XmlElement element = node2 as XmlElement;
                // For Level 1, the amount is the TotalPrice of the bill-of-quantities node, not a
                // value of the aggregate node; worker-type rows from that node follow.
                if (element.GetAttribute("Level") == "1")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    XmlNode node3 = globalCache.ReadNode("Content/BillOfQuantities/UnrationalContent");
                    XmlNode node4 = node3.SelectSingleNode("TotalPrice");
                    XmlElement element2 = node4 as XmlElement;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute("Value")), 1, 1);
                    // A missing Value attribute reads as empty, which Convert.ToDecimal rejects,
                    // so it is replaced by 0.
                    grandTotal += Convert.ToDecimal((element2.GetAttribute("Value") == "") ? "0" : element2.GetAttribute("Value"));
                    WriteWorkerTypeProcessor(pdfGenerate, node3);
                }
                else if (element.GetAttribute("Level") == "2")
                {
                    // Cleared per Level 2 row since GetTotalCompositeWorkDays accumulates into it.
                    compositeTotal = 0M;
                    XmlNode node6 = globalCache.ReadNode("Content/CalculateResult/Items");
                    GetTotalCompositeWorkDays(node6);
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    // The cell shows the rounded sum, but grandTotal receives the unrounded one,
                    // so 3.125 shows as 3.13 and adds 3.125.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(compositeTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    grandTotal += compositeTotal;
                }
                else if (element.GetAttribute("Level") == "3")
                {
                    // Level 3 adds up the Total of materials flagged IsDivideWorkDay true,
                    // case-insensitively, with blank totals as 0.
                    decimal num2 = new decimal();
                    XmlNodeList list = globalCache.ReadNodes("Project/MarketPriceMaterial/Material");
                    foreach (XmlElement element4 in list)
                    {
                        if (element4.GetAttribute("IsDivideWorkDay").ToLower() == "true")
                        {
                            num2 += Convert.ToDecimal((element4.GetAttribute("Total") == "") ? "0" : element4.GetAttribute("Total"));
                        }
                    }
                    // No unit cell here, so the name spans two columns; this sum is never added to
                    // grandTotal.
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"), 1, 2);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("Name"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Unit"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Total")), 1, 1);
                    // Levels other than 1 to 3 leave the amount cell empty to keep four cells per
                    // row.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
                // Child nodes are listed right after their parent at every level.
                ProcessAggregateWorkDaysTable(pdfGenerate, globalCache, node2);
            }
        }

        /// <summary>
        /// Each DubstituteDes child becomes a row showing WorkerTypeCode, unit, total and its own
        /// TotalPrice, followed by its nested DubstituteDes rows; grandTotal is untouched.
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
        /// Sums TotalPrice values of Items children into compositeTotal, recursing only through
        /// DubstituteDes; an Items child holding 4 next to a DubstituteDes with an Items child
        /// holding 6 gives 10.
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
                    // Items entries lacking a TotalPrice are passed over.
                    if (node4 != null)
                    {
                        XmlElement element = node4 as XmlElement;
                        compositeTotal += Convert.ToDecimal((element.GetAttribute("Value") == "") ? "0" : element.GetAttribute("Value"));
                    }
                }
            }
        }

        /// <summary>
        /// Total of the Level 1 and Level 2 amounts, zeroed at the start of WriteDWGC and read for
        /// the last row.
        /// </summary>
        private static decimal grandTotal;
        /// <summary>
        /// Per-row accumulator for the Level 2 composite sum.
        /// </summary>
        private static decimal compositeTotal;
    }
}
