/*
 * Builds a PDF section with a heading, a caption line and a nine-column table that numbers its
 * rows consecutively from one counter across two XML sources in the global cache. WriteItemRows
 * lists the direct children of the key 6866 node whose names match key 6968 or 7014.
 * WriteNestedRows then walks the key 12182 node with the key 12272 XPath, recursively, and skips
 * elements whose key 8498 attribute equals the key 8154 or key 3074 string. Both writers add each
 * written row's key 4580 amount to totalAmount, which the closing row shows rounded.
 */
using System;
using System.Xml;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    public class ItemTotalsWriter
    {
        /// <summary>
        /// Static sum of the amounts of all written rows from both sources. It carries over between
        /// calls until WriteGFSJ zeroes it.
        /// </summary>
        private static decimal totalAmount = new decimal();
        /// <summary>
        /// Shared by both row writers, so numbering runs on between them: after three item rows,
        /// the first nested row is numbered 4.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// Sets the 9-point font, creates a nine-column table with widths 1:4:3:2:2:2:2:2:2 and
        /// writes a header of eight lookup strings plus an empty cell. HeaderRows = 1 repeats that
        /// header on every page.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            float[] columnWidths = new float[]
            {
                1f,
                4f,
                3f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(9, columnWidths);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13102));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13114));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13126));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13138));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13150));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(13162));
            o.AddToCell2("");
            return pdfPTable;
        }

        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section s = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(13174), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(13174)), s);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
            Phrase titlePhrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(titlePhrase, chunk), s);
            PdfPTable pdfPTable = CreateTable(pdfGenerate);
            // Both statics keep their values from any earlier call, so they must be reset before
            // the first row.
            ItemTotalsWriter.rowNumber = 1;
            ItemTotalsWriter.totalAmount = 0m;

            XmlNode ertXmlNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(6866));
            // Item rows are written before nested rows, which fixes both the row order in the
            // table and the number where nested rows start.
            WriteItemRows(ertXmlNode, pdfGenerate);

            XmlNode zzXmlNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(12182));
            WriteNestedRows(pdfGenerate, globalCache, zzXmlNode);
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 2);
            // Rounded to two places with midpoints away from zero, so 0.125 becomes 0.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ItemTotalsWriter.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, s);
            pdfGenerate.NewSectionPage(s);
        }

        private static void WriteItemRows(XmlNode o, PDFGenerate s)
        {
            foreach (XmlNode xmlNode in o.ChildNodes)
            {
                // The cast happens before the name test, so even a child that will be skipped must
                // be an element, or InvalidCastException is thrown.
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968) || xmlNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {
                    s.AddToCell2((ItemTotalsWriter.rowNumber++).ToString());
                    s.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    s.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    // An empty amount falls back to the key 510 lookup string, and text that
                    // Convert.ToDecimal cannot parse throws FormatException.
                    totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                }
            }
        }

        private static void WriteNestedRows(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            // SelectNodes evaluates the key 12272 XPath relative to x, and the recursive call
            // below evaluates it again relative to each match.
            foreach (XmlNode xmlNode in x.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(12272)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // An element whose key 8498 attribute equals either lookup string gets no row and
                // adds nothing to the total.
                if (xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)) != StringResources.StringLookup.FgcKMb7oDK(8154) && xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(8498)) != StringResources.StringLookup.FgcKMb7oDK(3074))
                {
                    o.AddToCell2((ItemTotalsWriter.rowNumber++).ToString());
                    o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
                }
                // The recursion runs whether or not the element was written, so descendants of a
                // skipped element can still appear as rows.
                WriteNestedRows(o, s, xmlNode);
            }
        }
    }
}
