/*
 * Builds a PDF section with a heading, a caption line and a nine-column table listing the children
 * of one XML node read from the global cache, then closes it with a rounded total row. WriteGFSJ
 * resets the static counters, gets the header row from CreateTable, walks the direct children and
 * hands each element named by key 6968 to WriteChildRows, which recurses through its descendants.
 * Top-level rows take plain numbers from rowNumber. Nested 7014 rows are labelled with their
 * parent's number, the key 4974 separator and subRowNumber. Only direct children of the root add
 * to totalAmount.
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
    public class ItemListWriter
    {
        /// <summary>
        /// Running sum of the key 4580 amounts of the root's direct children. It is static, so it
        /// keeps its value between calls until WriteGFSJ zeroes it.
        /// </summary>
        private static decimal totalAmount = new decimal();

        /// <summary>
        /// Next top-level number. It has already been advanced when a row is written, so nested
        /// rows use rowNumber - 1 to reuse their parent's number.
        /// </summary>
        private static int rowNumber = 1;

        /// <summary>
        /// Counter written after the separator in nested labels. It restarts at 1 each time a 6968
        /// element is written.
        /// </summary>
        private static int subRowNumber = 0;

        /// <summary>
        /// Sets the 9-point font and creates a nine-column table with relative widths
        /// 1:4:3:2:2:2:2:2:2. It then writes a header of eight lookup strings and one empty cell.
        /// HeaderRows = 1 makes iTextSharp repeat that row on each page the table spans.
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
            // Row cells are never given pdfPTable, so they go into the table CreateTable made
            // through pdfGenerate. That table must therefore exist before the first row, and it is
            // added to the section only after the total row.
            PdfPTable pdfPTable = CreateTable(pdfGenerate);
            // The counters are static and hold the previous report's values, so they are reset
            // before any row is written.
            ItemListWriter.rowNumber = 1;
            ItemListWriter.totalAmount = 0m;
            ItemListWriter.subRowNumber = 0;
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(6866));
            foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
            {
                // Every child is cast, including ones whose name matches neither key, so a text or
                // comment node here throws InvalidCastException.
                XmlElement xmlElement = (XmlElement)xmlNode2;
                if (xmlNode2.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968))
                {
                    // For example, with rowNumber at 3 this row shows 3, rowNumber becomes 4, and
                    // its 7014 children are labelled 3, separator, 1 and then 3, separator, 2.
                    pdfGenerate.AddToCell2((ItemListWriter.rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    ItemListWriter.subRowNumber = 1;
                    ItemListWriter.WriteChildRows(xmlNode2, pdfGenerate);
                }
                else if (xmlNode2.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {
                    // A top-level 7014 element is numbered like a 6968 element, but none of its
                    // children are written.
                    pdfGenerate.AddToCell2((ItemListWriter.rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                // This line runs for every direct child, matched or not, but never for rows
                // written by WriteChildRows. An empty amount is replaced by the key 510 lookup
                // string, and text that Convert.ToDecimal cannot parse throws FormatException.
                ItemListWriter.totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
            }
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 2);
            // The total is rounded to two places with midpoints away from zero: 12.345 becomes
            // 12.35 and -12.345 becomes -12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ItemListWriter.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, s);
            pdfGenerate.NewSectionPage(s);
        }

        /// <summary>
        /// Recurses into nested 6968 elements, sharing rowNumber and subRowNumber across all
        /// levels. A nested 6968 element takes the next main number and resets subRowNumber, so any
        /// 7014 siblings after it are labelled under that nested number.
        /// </summary>
        private static void WriteChildRows(XmlNode o, PDFGenerate s)
        {
            foreach (XmlNode xmlNode in o.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968))
                {
                    s.AddToCell2((ItemListWriter.rowNumber++).ToString());
                    s.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    s.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    ItemListWriter.subRowNumber = 1;
                    ItemListWriter.WriteChildRows(xmlNode, s);
                }
                else if (xmlNode.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {
                    // For example, with rowNumber at 5 and subRowNumber at 2 this writes 4,
                    // separator, 2 and leaves subRowNumber at 3.
                    s.AddToCell2((ItemListWriter.rowNumber - 1).ToString() + StringResources.StringLookup.FgcKMb7oDK(4974) + (ItemListWriter.subRowNumber++).ToString());
                    s.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 1);
                    s.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                    s.AddToCell2("");
                }
            }
        }
    }
}
