/*
 * Writes a summary section under globalCache.chap containing a title, header paragraphs with two
 * cached values, and a four-column table of selected elements with a final total row. Two closing
 * paragraphs and NewSectionPage follow. Every element is listed, but only those whose marker
 * attribute equals one given string add their amount to the total. The total is summed as a
 * decimal and rounded once after the loop.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using ElvaLio;
using static LocalizedStrings.StringLookup;

namespace App.Reports.Summary
{
    public class SummarySectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            // The columns take 2:4:3:3 of the width. Each element and the total row supply four
            // cells in order.
            float[] widths = new float[] { 2f, 4f, 3f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2(l29Qe7kagr(918));
            pdfGenerate.AddToCell2(l29Qe7kagr(1528));
            pdfGenerate.AddToCell2(l29Qe7kagr(1544));
            pdfGenerate.AddToCell2(l29Qe7kagr(938));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(l29Qe7kagr(1558), 1, globalCache.chap);
            pdfGenerate.SetFont(l29Qe7kagr(910), 18f, 1);
            System.Int32 alignment = 1;
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(alignment, l29Qe7kagr(1558)), section);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(968) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(982) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(l29Qe7kagr(1576));
            decimal totalAmount = 0.0m;
            foreach (XmlNode nodeTemp in nodeList)
            {
                XmlElement elementTemp = (XmlElement)nodeTemp;
                pdfGenerate.AddToCell2(elementTemp.GetAttribute(l29Qe7kagr(1038)));
                pdfGenerate.AddToCell2_Left(elementTemp.GetAttribute(l29Qe7kagr(1046)), 1, 1);
                // The displayed amount is the raw attribute, while the total converts it
                // separately. So an empty amount shows blank here but counts as the fallback
                // value.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elementTemp.GetAttribute(l29Qe7kagr(1626))), 1, 1);
                pdfGenerate.AddToCell2_Left(elementTemp.GetAttribute(l29Qe7kagr(1134)), 1, 1);
                // Elements that fail this comparison still get a row but add nothing to the total.
                // For example, listed amounts 10.005, 5 and 7, where only the first two match,
                // give a total of 15.005.
                if (elementTemp.GetAttribute(l29Qe7kagr(1634)) == l29Qe7kagr(1648))
                {
                    totalAmount = totalAmount + Convert.ToDecimal((elementTemp.GetAttribute(l29Qe7kagr(1626)) == "") ? l29Qe7kagr(1654) : elementTemp.GetAttribute(l29Qe7kagr(1626)));
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(l29Qe7kagr(1660));
            // Rounding happens once on the sum, with halves away from zero, so 15.005 is passed to
            // ConvertJE as 15.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(1674)), section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
