/*
 * Builds one report section as a twelve-column PDF table from an XML tree of items, listing nested
 * items straight beneath their parents. WriteClzg opens a section under globalCache.chap, writes a
 * heading and a labelled line, and takes the header table from CreateHeaderTable. It then writes
 * one row per top-level item and hands each item to WriteChildRows, which recurses into its
 * descendants. Both writers share the static rowIndex, so numbering runs on across every level. A
 * totals row follows, and only then is the table added to the section.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.Component;
using System.Data.SqlClient;
using System.Xml.XPath;
using Newtonsoft.Json;
using PdfWriterDialog;

namespace PdfReports3
{
public class ItemSectionWriter
  {

        /// <summary>
        /// Creates the twelve-column table and its header row, which HeaderRows = 1 repeats on each
        /// page the table spans. The row holds three captions, then four nested two-column tables
        /// each given a span of two, then a closing caption: 3 + 8 + 1 = 12 columns. Each nested
        /// table has a caption spanning both its columns above two sub-captions. The widths 1, 3, 1
        /// and nine 2s sum to 23, so the second column takes 3/23 of the width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringLookup.GetString(48), 9f);
            float[] w = new float[]
			{
				1f,
				3f,
				1f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
            PdfPTable t = o.CreatePDFTable(12, w);
            t.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.GetString(56));
            o.AddToCell2(StringResources.StringLookup.GetString(4092));
            o.AddToCell2(StringResources.StringLookup.GetString(4416));
            w = new float[]
			{
				2f,
				2f
			};
            PdfPTable pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(470), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4140)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4148)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4156), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4170), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            w = new float[]
			{
				2f,
				2f
			};
            pdfPTable = o.CreatePDFTable(w);
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(4184), 1, 2));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2318)));
            pdfPTable.AddCell(o.CreateCell2(StringResources.StringLookup.GetString(2326)));
            o.AddToCell2(pdfPTable, 1, 2);
            o.AddToCell2(StringResources.StringLookup.GetString(126));
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(4200), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18f, 1);
            IElement element = pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(4200));
            pdfGenerate.AddInSection(element, section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            Phrase e = pdfGenerate.CreatePhrase(StringResources.StringLookup.GetString(242));
            Chunk d = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            element = pdfGenerate.AddChunk(e, d);
            pdfGenerate.AddInSection(element, section);
            PdfPTable c = CreateHeaderTable(pdfGenerate);
            decimal total = default(decimal);
            ItemSectionWriter.rowIndex = 1;
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringLookup.GetString(4430));
            foreach (XmlNode xmlNode2 in xmlNode.SelectNodes(StringResources.StringLookup.GetString(4490)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode2;
                // The post-increment shows the current number and then advances it. The first item
                // shows 1, and the descendants that WriteChildRows writes for it continue from 2.
                pdfGenerate.AddToCell2((ItemSectionWriter.rowIndex++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3204)) + StringResources.StringLookup.GetString(2916) + xmlElement.GetAttribute(StringResources.StringLookup.GetString(4536)), 0, StringResources.StringLookup.GetString(2922), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3808)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3820))), 1, 1);
                // Every row adds exactly twelve cells. The empty strings hold the later values in
                // their columns, so adding or dropping one cell shifts every cell after it, in
                // this row and in all later rows.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4566))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                // Descendants are written right after their parent row, before the next top-level
                // item.
                ItemSectionWriter.WriteChildRows(pdfGenerate, globalCache, xmlNode2);
                // Only top-level items are summed; rows written by WriteChildRows add nothing to
                // total. An empty attribute 4580 is swapped for the fallback string 510. Any other
                // text that Convert.ToDecimal cannot parse under the current culture throws out of
                // WriteClzg.
                total += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580)) == "") ? StringResources.StringLookup.GetString(510) : xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580)));
            }
            // The label spans three columns and is followed by three empty cells, so the total
            // lands in column 7. That is the column attribute 4580 fills in the item rows, and
            // five empty cells close the row.
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344), 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero to two places: 10.005 gives 10.01, not the banker's
            // 10.00. With no matching items the total is zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(c, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// For each child of x that matches path 4490, writes a row in the same twelve-cell layout
        /// and then recurses into that child, giving depth-first order. A node without matching
        /// children ends the recursion. For example, an item with two children, the first of which
        /// has one child of its own, takes numbers 1 to 4, and the next top-level item gets 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteChildRows(PDFGenerate o, PdfWriterDialog.GlobalCache s, XmlNode x)
        {
            foreach (XmlNode xmlNode in x.SelectNodes(StringResources.StringLookup.GetString(4490)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                o.AddToCell2((ItemSectionWriter.rowIndex++).ToString());
                o.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3204)) + StringResources.StringLookup.GetString(2916) + xmlElement.GetAttribute(StringResources.StringLookup.GetString(4536)), 0, StringResources.StringLookup.GetString(2922), 1, 1);
                o.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3808)));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3820))), 1, 1);
                o.AddToCell2("");
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4566))), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                ItemSectionWriter.WriteChildRows(o, s, xmlNode);
            }
        }

        /// <summary>
        /// Static, so the recursive calls share one counter. WriteClzg resets it to 1 at the start
        /// of each run.
        /// </summary>
        private static int rowIndex = 1;
    }
}
