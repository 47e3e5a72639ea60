/*
 * Writes one PDF section holding a seven-column table built from globalCache.doc_temp. The section
 * has a heading, a label line with globalCache.strDwgcMC, then, per group, a bold row followed by
 * that group's items, and finally a totals row. Items come from one flat XPath selection per
 * group, with no recursion, and every selected item is written. Only items whose type attribute
 * equals one of two looked-up values add to the three local totals. Those totals are rounded to
 * two places away from zero when written, so 0.005 becomes 0.01.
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
    public class PageSectionWriter
    {
        /// <summary>
        /// Adds the header row as seven bold cells through o, in column order. The widths sum to
        /// 16, so the third column takes 4/16, a quarter of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9, iTextSharp.text.Font.BOLD);
            float[] widths = { 1, 3, 4, 2, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(7, widths);
            t.HeaderRows = 1;
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1722));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1930));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1730));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(99762));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(1882));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(99774));
            o.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(99790));
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtcs(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section section /*章*/ = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(99808), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(99808)), section);

            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9);
            Phrase phr = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.h7PEFl2pO6(1786));
            Chunk chunkO1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, chunkO1), section);

            PdfPTable ptable = CreateTable(pdfGenerate);

            // These are local sums, so each call starts from zero. Sj, Je and Hsj read the same
            // attributes that fill the fifth, sixth and seventh columns.
            Decimal Hsj = 0;
            Decimal Je = 0;
            Decimal Sj = 0;
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95586));
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement ele = (XmlElement)node;
                // Group rows place the group name in the third column and pad the other six,
                // keeping every row at seven cells.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9, (int)System.Drawing.FontStyle.Bold);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95656)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // The item query splices the group's attribute value between two looked-up
                // strings.
                string sqlstrdxName = ResourceStrings.StringLookup.h7PEFl2pO6(95672) +
                    ele.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95640)) + ResourceStrings.StringLookup.h7PEFl2pO6(98412);
                XmlNodeList nodeListRow = globalCache.doc_temp.SelectNodes(sqlstrdxName);
                foreach (XmlElement item in nodeListRow)
                {
                    // Item rows use size 10, one point larger than the group and header rows.
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 10);
                    // The row number and the second column come straight from item attributes, so
                    // numbering follows the XML data rather than a counter.
                    pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(1722)));
                    pdfGenerate.AddToCell2(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 1, 1);
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(1742)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844))), 1, 1);
                    // Items of other types are still shown but left out of the totals, so a totals
                    // row can be smaller than the sum of the visible amounts.
                    if (item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(5274) || item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(98444)) == ResourceStrings.StringLookup.h7PEFl2pO6(2836))
                    {

                        Hsj = Hsj + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99844)));
                        Je = Je + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6644)));
                        Sj = Sj + PdfWriterDialog.GlobalCache.ToDecimal(item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)) == "" ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : item.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(99830)));
                    }
                }
            }
            // The totals row keeps the seven-cell layout and writes Sj, Je and Hsj in the same
            // column order as the item amounts, even though they were accumulated in reverse
            // order.
            pdfGenerate.AddToCell2("");//合计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(3640));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Sj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Hsj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the section only after every row has been added.
            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);

        }
    }
}
