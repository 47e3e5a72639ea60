/*
 * Renders one section of the PDF report as a nine-column table of group rows and item rows taken
 * from an XML node, ending with a total row. WriteCsxm1 writes the title and caption, resets the
 * static fields, and handles the node's top-level children itself. It hands each group to
 * WriteCsxm1_1, which numbers that group's items and recurses into nested groups. Static fields
 * share the next row number, the current sub-number and the running total across the two methods,
 * so WriteCsxm1 must reset them before the loop.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    public class ItemReportWriter
    {
        /// <summary>
        /// Sum of the amount attribute over item rows at every depth; group rows display their own
        /// amount but never add to it.
        /// </summary>
        private static decimal decHj = 0;
        /// <summary>
        /// Next plain row number, used by top-level items and by groups at any depth.
        /// </summary>
        private static int intXh1 = 1;
        /// <summary>
        /// Next sub-number within the group currently being walked, starting at 1.
        /// </summary>
        private static int intXh2 = 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9);
            // The weights sum to 21, so the widest column gets 4/21 of the width and each of the
            // last five gets 2/21.
            float[] records = { 1, 3, 4, 3, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, records);
            // The first row, made of the nine cells below, repeats on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6602));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6614));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6782));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6852));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6658));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6676));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(126));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache)
        {
            Section sec_Csxm1 = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(6696), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(6696)),
                sec_Csxm1);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringLookup.GetString(242));
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c1), sec_Csxm1);
            PdfPTable table = CreateTable(pdfGenerate);
            XmlNode xn_Csxm1nodes = globalCache.ReadNode(StringResources.StringLookup.GetString(6866));
            // These statics outlive a call, so skipping the reset would carry the previous
            // report's numbering and total into this one.
            decHj = 0;
            intXh1 = 1;
            intXh2 = 0;
            // Top-level children: groups take plain numbers and recurse, and items take plain
            // numbers no matter what intXh2 holds.
            foreach (XmlNode xn_Csxm1node in xn_Csxm1nodes.ChildNodes)
            {
                XmlElement xe_Csxm1 = (XmlElement)xn_Csxm1node;
                if (xn_Csxm1node.LocalName == StringResources.StringLookup.GetString(6968))
                {
                    pdfGenerate.AddToCell2((intXh1++).ToString());
                    pdfGenerate.AddToCell2(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7002)));
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3204)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                    // No reset to 0 follows the recursion, because top-level items never read
                    // intXh2.
                    intXh2 = 1;
                    WriteCsxm1_1(xn_Csxm1node, pdfGenerate);
                }
                else if (xn_Csxm1node.LocalName == StringResources.StringLookup.GetString(7014))
                {
                    pdfGenerate.AddToCell2((intXh1++).ToString());
                    pdfGenerate.AddToCell2(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7002)));
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3204)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7042)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7064))), 1, 1);
                    // An empty or missing attribute counts as 0; a value that is not a decimal
                    // makes Convert.ToDecimal throw, and the report stops.
                    decHj += Convert.ToDecimal(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580)) == "" ? "0" : xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                }
            }
            // Closing row: a label cell, the total, then three blank cells.
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344), 1, 5);
            // Rounding halves away from zero turns 7.125 into 7.13, where the default banker's
            // rounding would give 7.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decHj,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table, sec_Csxm1);
            pdfGenerate.NewSectionPage(sec_Csxm1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteCsxm1_1(XmlNode xn_Csxm1_1Node, PDFGenerate pdfGenerate)
        {
            // Captured on entry because a nested group advances intXh1, which would otherwise
            // change the prefix for this group's later items.
            int intGroup = intXh1 - 1;
            foreach (XmlNode xn_Csxm1node in xn_Csxm1_1Node.ChildNodes)
            {
                XmlElement xe_Csxm1 = (XmlElement)xn_Csxm1node;
                if (xn_Csxm1node.LocalName == StringResources.StringLookup.GetString(6968))
                {
                    pdfGenerate.AddToCell2((intXh1++).ToString());
                    pdfGenerate.AddToCell2(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7002)));
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3204)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                    // Saving and restoring intXh2 lets the outer group's item count resume after a
                    // nested group; for example, in group 3 holding an item, a nested group and
                    // another item, the nested group takes number 4 with its own sub-numbers from
                    // 1, and the last item still gets sub-number 2 under 3.
                    int intSub = intXh2;
                    intXh2 = 1;
                    WriteCsxm1_1(xn_Csxm1node, pdfGenerate);
                    intXh2 = intSub;
                }
                else if (xn_Csxm1node.LocalName == StringResources.StringLookup.GetString(7014))
                {
                    // intXh1 was already incremented for the group on entry, so intGroup holds the
                    // group's number; with group 3 the items read 3, separator, 1, then 3,
                    // separator, 2.
                    pdfGenerate.AddToCell2(intGroup.ToString() + StringResources.StringLookup.GetString(4974) + (intXh2++).ToString());
                    pdfGenerate.AddToCell2(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7002)));
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3204)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7042)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7064))), 1, 1);
                    // The amount is added to the total at any depth of nesting, while the cell
                    // beside it shows the unparsed attribute text through ConvertJE.
                    decHj += Convert.ToDecimal(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580)) == "" ? "0" : xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(4580))), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3298)), 1, 1);
                }
            }
        }
    }
}
