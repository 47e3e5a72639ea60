/*
 * Builds one PDF section from globalCache.doc_temp. It writes a heading and a label line that ends
 * with globalCache.strDwgcMC, then a five-column table. For each group element, the table gets a
 * bold group row. DwType then walks that group's row elements and their nested children
 * recursively. It writes a row and adds to three shared totals only for items whose type attribute
 * is in an allowed list, and Htxs chooses which list applies. The static totals and rowNumber are
 * reset inside WriteQtxm, so WriteQtxm must run before the totals are read. A rounded totals row
 * closes the table.
 */
using System;
using System.Xml;
using System.Drawing;

using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public partial class ItemSectionWriter
    {

        /// <summary>
        /// Running sums filled by DwType from the amount columns. Being public static, they are
        /// shared by every call and keep the last report's values after WriteQtxm returns.
        /// </summary>
        public static Decimal TotalThird = 0;
        public static Decimal TotalFirst = 0;
        public static Decimal TotalSecond = 0;
        /// <summary>
        /// Per-group counter for the first column. WriteQtxm sets it back to 1 before each group,
        /// and DwType advances it only for rows it writes, so skipped items leave no gap in the
        /// numbering.
        /// </summary>
        private static int rowNumber = 1;
        /// <summary>
        /// Creates the five-column table and fills its header row by pushing five bold cells
        /// through o. The widths { 1, 4, 2, 2, 2 } are relative, giving the second column 4/11 of
        /// the width, about 36 percent. HeaderRows = 1 marks that first row as the repeating
        /// header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9, iTextSharp.text.Font.BOLD);
            float[] widths = { 1, 4, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(5, widths);
            t.HeaderRows = 1;
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1882));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(99774));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(99790));
            return t;
        }

        /// <summary>
        /// Htxs is passed unchanged to DwType, where it only chooses which item types are written
        /// and counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Htxs)
        {

            Section section /*章*/ = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(210656), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(210656)), section);

            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9);
            Phrase phr = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
            Chunk chunkO1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, chunkO1), section);

            PdfPTable ptable = CreateTable(pdfGenerate);

            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95586));
            // The totals are reset here because they are static and would otherwise carry over
            // from an earlier report.
            TotalFirst = 0;
            TotalSecond = 0;
            TotalThird = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement ele = (XmlElement)node;
                // Every row must supply exactly five cells to match the five columns, so the group
                // row pads the group name with empty cells.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9, (int)System.Drawing.FontStyle.Bold);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95656)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The counter restarts per group, so numbering begins at 1 under every group row.
                rowNumber = 1;
                // The row query splices this group's attribute value between two looked-up
                // strings, so only items tied to this group are selected.
                string sqlstrdxName = ResourceStrings.StringLookup.h7PEFl2pO6(100888) +
                    ele.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) + ResourceStrings.StringLookup.h7PEFl2pO6(100944);
                XmlNodeList nodeListRow = globalCache.doc_temp.SelectNodes(sqlstrdxName);
                foreach (XmlElement item in nodeListRow)
                {
                    DwType(pdfGenerate, item, Htxs);

                }

            }
            pdfGenerate.AddToCell2("");//合计
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
            // Rounding happens only at output, so the sums keep full precision while adding.
            // AwayFromZero turns 12.345 into 12.35, where the default banker's rounding would give
            // 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalFirst, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalSecond, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(TotalThird, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);

        }

        /// <summary>
        /// Writes one row for item when its type attribute is in the allowed list, then recurses
        /// into child nodes selected from item. Output is therefore depth-first, with each parent
        /// ahead of its children. Children are visited even when the parent itself is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DwType(PDFGenerate o, XmlElement item, string htxs)
        {
            // The two branches differ only in their allowed list: the else branch accepts one
            // extra type that this branch leaves out.
            if (htxs == ResourceStrings.StringLookup.h7PEFl2pO6(210510))
            {
                string[] showWith = { ResourceStrings.StringLookup.h7PEFl2pO6(2296), ResourceStrings.StringLookup.h7PEFl2pO6(5274), ResourceStrings.StringLookup.h7PEFl2pO6(5262), ResourceStrings.StringLookup.h7PEFl2pO6(5280) };

                if (Array.IndexOf(showWith, item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444))) >= 0)
                {
                    o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9);
                    o.AddToCell2(rowNumber++.ToString());
                    o.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844))), 1, 1);

                    // An empty attribute is replaced by a looked-up default string before
                    // ToDecimal, so a blank amount still converts. The cells above show the raw
                    // attribute text instead.
                    TotalFirst = TotalFirst + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)));
                    TotalSecond = TotalSecond + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                    TotalThird = TotalThird + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)));
                }
            }
            else
            {
                string[] showWith = { ResourceStrings.StringLookup.h7PEFl2pO6(2296), ResourceStrings.StringLookup.h7PEFl2pO6(2484), ResourceStrings.StringLookup.h7PEFl2pO6(5274), ResourceStrings.StringLookup.h7PEFl2pO6(5262), ResourceStrings.StringLookup.h7PEFl2pO6(5280) };

                if (Array.IndexOf(showWith, item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444))) >= 0)
                {



                    o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9);
                    o.AddToCell2(rowNumber++.ToString());
                    o.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844))), 1, 1);

                    TotalFirst = TotalFirst + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)));
                    TotalSecond = TotalSecond + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                    TotalThird = TotalThird + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)));
                }
            }

            // Recursion stops when this selection is empty; its depth is bounded only by the
            // nesting in the XML.
            XmlNodeList nodeListsub = item.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(100966));

            foreach (XmlElement itemsub in nodeListsub)
            {

                DwType(o, itemsub, htxs);

            }
        }
    }
}
