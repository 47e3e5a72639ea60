/*
 * Builds a PDF section that lists, as numbered four-column rows with a rounded total, each XML
 * element under the root of globalCache.doc_temp whose attribute matches one value, at any depth.
 * WriteZygczgReport writes the heading and the label, creates the table, and resets the static
 * counter and running total. It then hands the root node to WriteRows, which recurses through the
 * tree in document order. The two static fields are the state the methods share, so the reset must
 * come before each walk and the total row must be written only after the walk returns.
 */
namespace GALVEVAN.TB
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data;
    using System.Data.OracleClient;

    public class tZYGC_buban
    {
        /// <summary>
        /// Next row number to print. It starts at 1 and is reset on each report call because a
        /// static field keeps its value between calls.
        /// </summary>
        private static int rowIndex = 1;
        /// <summary>
        /// Running sum of row amounts, added to by WriteRows and read once by WriteZygczgReport for
        /// the total row.
        /// </summary>
        private static decimal totalAmount = 0M;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            float[] widths = new float[] { 2f, 4f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(11140));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3314));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2536));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZygczgReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(10982), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(10982)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称:");
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f);
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, c), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
            // Without this reset, a second report in the same process would continue the
            // numbering, for example from 8, and would add to the earlier total.
            rowIndex = 1;
            totalAmount = 0M;
            ArrayList headerXBM = new ArrayList();
            XmlNode node = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(136888));
            WriteRows(pdfGenerate, globalCache, headerXBM, node);
            // The 3 covers the first three of the four columns, leaving the last column for the
            // rounded total so the row is complete.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList headers, XmlNode parentNode)
        {
            // Each child returned by the query is either printed as a row or searched further,
            // never both.
            foreach (XmlNode childNode in parentNode.SelectNodes(StringResources.StringTable.GetString(136920)))
            {
                XmlElement element = (XmlElement) childNode;
                // A matching element becomes one row and its children are not visited. Any other
                // element is descended into, so rows appear in document order across all nesting
                // levels.
                if (element.GetAttribute(StringResources.StringTable.GetString(136976)) == StringResources.StringTable.GetString(3252))
                {
                    // The post-increment prints the current number and then advances it, so the
                    // first three matches print 1, 2 and 3.
                    pdfGenerate.AddToCell2(rowIndex++.ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.GetString(138210)), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.GetString(138632)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.GetString(138250))), 1, 1);
                    // An empty amount is replaced by "0" first, so two rows holding "" and "8" add
                    // 8 to totalAmount.
                    totalAmount += PDFCommon.ToDecimal((element.GetAttribute(StringResources.StringTable.GetString(138250)) == "") ? "0" : element.GetAttribute(StringResources.StringTable.GetString(138250)), 0M);
                }
                else
                {
                    WriteRows(pdfGenerate, globalCache, headers, childNode);
                }
            }
        }
    }
}
