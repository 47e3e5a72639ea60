/*
 * Builds a PDF section with a heading, a caption line and a seven-column table filled from the
 * elements selected, recursively, beneath one XML node in the global cache, and ends it with a
 * rounded total. WriteSummary builds the header, zeroes the static total and calls WriteRows.
 * WriteRows writes one row per element, adds its key 4580 amount to the total and then recurses
 * into that element. The first cell of each row is not counted here; it is taken from the
 * element's key 7002 attribute.
 */
using System;
using System.Data.SQLite;
using System.Xml;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;

namespace PdfReports3
{
    public partial class SummarySectionWriter
    {
        /// <summary>
        /// Static sum that survives between calls. WriteSummary zeroes it before WriteRows so one
        /// report never includes another's amounts.
        /// </summary>
        private static decimal totalAmount = new decimal();

        /// <summary>
        /// Sets the 9-point font, creates a seven-column table with widths 1:4:2:2:2:2:2 and writes
        /// one header row of seven lookup strings. HeaderRows = 1 repeats that row on every page.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            float[] columnWidths = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(7, columnWidths);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12804));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12822));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6614));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(12102));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6796));
            return pdfPTable;
        }

        public static void WriteSummary(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section s = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(12834), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(12834)), s);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            Phrase o = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, chunk), s);
            PdfPTable pdfPTable = CreateTable(pdfGenerate);
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12984));
            SummarySectionWriter.totalAmount = 0m;
            WriteRows(pdfGenerate, globalCache, xmlNode);
            // The total row fills all seven columns: an empty cell, the key 344 label under the
            // name column, four empty cells and the total in the last column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to two places with midpoints away from zero, so 2.005 becomes 2.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SummarySectionWriter.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, s);
            pdfGenerate.NewSectionPage(s);
        }

        private static void WriteRows(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            // Each match is cast to XmlElement, so the key 13032 XPath must select only elements.
            // The recursive call applies the same XPath again relative to each match.
            foreach (XmlNode xmlNode in x.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(13032)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Each element produces seven cells, one per column. The key 3820 and key 7064
                // values pass through ConvertJE and are right-aligned.
                o.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
                o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(13066)), 1, 1);
                o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(13084)), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7064))), 1, 1);
                // The total uses the same key 4580 value that the last cell shows. An empty value
                // is replaced by the key 510 string, and unparseable text throws FormatException.
                SummarySectionWriter.totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                // Recursing after the row is written lists each element before its own
                // descendants.
                WriteRows(o, s, xmlNode);
            }
        }
    }

}
