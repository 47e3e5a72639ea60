/*
 * Renders one section of the PDF report as a nine-column table built from the child elements of an
 * XML node read through globalCache, and closes it with a total row. WriteCsxm1 writes the section
 * title and caption, creates the table, resets the three static fields and passes the node to
 * WriteCsxm1_1. WriteCsxm1_1 walks the children recursively in document order, adding group rows
 * and item rows. The static fields carry the running row number, the sub-number within the current
 * group and the running total across these calls, so WriteCsxm1 must reset them before the walk
 * begins.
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
    public class FlatItemReportWriter
    {
        /// <summary>
        /// Running total of the item rows' amount attribute, written in the closing row; it
        /// persists between reports until WriteCsxm1 resets it.
        /// </summary>
        private static decimal decHj = 0;
        /// <summary>
        /// Next plain row number; once a row has taken its number, intXh1 - 1 equals that number,
        /// which item rows inside a group use as their prefix.
        /// </summary>
        private static int intXh1 = 1;
        /// <summary>
        /// 0 while rows are outside any group, otherwise the next sub-number within the current
        /// group, counting from 1.
        /// </summary>
        private static int intXh2 = 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9);
            // Relative widths of the nine columns out of 21 parts, so the third column takes 4/21,
            // about 19 percent of the table width.
            float[] records = { 1, 3, 4, 3, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, records);
            // iTextSharp repeats the first row on every page the table spans; the nine cells below
            // form that row, one per column.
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
            // The fields are static, so without this reset a second report would continue the
            // previous numbering and add to the previous total.
            decHj = 0;
            intXh1 = 1;
            intXh2 = 0;
            WriteCsxm1_1(xn_Csxm1nodes, pdfGenerate);

            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344), 1, 5);
            // The total is rounded to two places with halves moved away from zero, so 12.345
            // prints as 12.35 rather than the 12.34 that banker's rounding gives.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(decHj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table, sec_Csxm1);
            pdfGenerate.NewSectionPage(sec_Csxm1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteCsxm1_1(XmlNode xn_Csxm1_1Node, PDFGenerate pdfGenerate)
        {
            foreach (XmlNode xn_Csxm1node in xn_Csxm1_1Node.ChildNodes)
            {
                XmlElement xe_Csxm1 = (XmlElement)xn_Csxm1node;
                // A group row leaves columns 4, 5, 7 and 8 blank and shows its own amount, which
                // is never added to decHj.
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
                    // Children of the group are numbered under it from sub-number 1, and the reset
                    // to 0 afterwards returns the siblings that follow the group to plain
                    // sequential numbers.
                    intXh2 = 1;
                    WriteCsxm1_1(xn_Csxm1node, pdfGenerate);
                    intXh2 = 0;
                }
                else if (xn_Csxm1node.LocalName == StringResources.StringLookup.GetString(7014))
                {
                    if (intXh2 == 0)
                    {
                        pdfGenerate.AddToCell2((intXh1++).ToString());
                    }
                    else
                    {
                        // intXh1 is not advanced here, so every item in a group keeps the group's
                        // number as its prefix; if group 3 holds two items, the next plain row
                        // still gets 4.
                        pdfGenerate.AddToCell2((intXh1 - 1).ToString() + StringResources.StringLookup.GetString(4974) + (intXh2++).ToString());
                    }

                    pdfGenerate.AddToCell2(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7002)));
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(3204)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7042)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_Csxm1.GetAttribute(StringResources.StringLookup.GetString(7064))), 1, 1);
                    // A missing attribute reads as an empty string and adds zero, while any other
                    // text is parsed by Convert.ToDecimal before the raw text is displayed.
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
