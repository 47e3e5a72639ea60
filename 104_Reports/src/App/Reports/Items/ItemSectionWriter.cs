/*
 * Writes a section under the chapter held in globalCache.chap that lists each selected element of
 * globalCache.doc_temp as a row of a ten-column table. WriteItemSection adds a centred title and a
 * block of header paragraphs carrying two cached values. It then calls CreateHeaderTable and adds
 * cells to the table in order, ten per element, so each row must supply exactly ten cells to stay
 * aligned with the columns. The last column is a computed line amount, and the section ends with
 * NewSectionPage.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Alvorio.ZTB;
using ElvaLio;
using static LocalizedStrings.StringLookup;

#nullable enable

namespace App.Reports.Items
{
    class ItemSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            // The ten equal widths split the table evenly. The ten header cells below fill the
            // first row in order, since AddToCell2 here is given no row or column.
            float[] widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            pdfGenerate.AddToCell2(l29Qe7kagr(6754));
            pdfGenerate.AddToCell2(l29Qe7kagr(1724));
            pdfGenerate.AddToCell2(l29Qe7kagr(6762));
            pdfGenerate.AddToCell2(l29Qe7kagr(6770));
            pdfGenerate.AddToCell2(l29Qe7kagr(6778));
            pdfGenerate.AddToCell2(l29Qe7kagr(6788));
            pdfGenerate.AddToCell2(l29Qe7kagr(6798));
            pdfGenerate.AddToCell2(l29Qe7kagr(1740));
            pdfGenerate.AddToCell2(l29Qe7kagr(6806));
            pdfGenerate.AddToCell2(l29Qe7kagr(6818));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteItemSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            iTextSharp.text.Section section = pdfGenerate.CreateSection(l29Qe7kagr(6830), 1, globalCache.chap);
            pdfGenerate.SetFont(l29Qe7kagr(910), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, l29Qe7kagr(6830)), section);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            // The same paragraph text appears before and after the two value lines, framing them.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(968) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(982) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, l29Qe7kagr(962)), section);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(l29Qe7kagr(910), 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(l29Qe7kagr(2982));
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // All three values are converted before any cell of the element is written, so an
                // attribute that Convert.ToDecimal cannot read throws before a partial row
                // appears. An empty attribute is replaced by a fallback string first.
                decimal baseValue = Convert.ToDecimal((xmlElement.GetAttribute(l29Qe7kagr(3526)) == "") ? l29Qe7kagr(1654) : xmlElement.GetAttribute(l29Qe7kagr(3526)));
                decimal quantity = Convert.ToDecimal((xmlElement.GetAttribute(l29Qe7kagr(3646)) == "") ? l29Qe7kagr(1654) : xmlElement.GetAttribute(l29Qe7kagr(3646)));
                decimal unitPrice = Convert.ToDecimal((xmlElement.GetAttribute(l29Qe7kagr(1338)) == "") ? l29Qe7kagr(1654) : xmlElement.GetAttribute(l29Qe7kagr(1338)));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(l29Qe7kagr(6846)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(l29Qe7kagr(1046)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(l29Qe7kagr(2586)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(l29Qe7kagr(3526))), 1, 1);
                // Blank cells in the fifth, seventh and ninth positions keep the count at ten
                // cells per element.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(l29Qe7kagr(3646))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(l29Qe7kagr(1338))), 1, 1);
                pdfGenerate.AddToCell2("");
                // The line amount is quantity times unit price, rounded to two places with halves
                // away from zero. For example, 3 × 1.245 = 3.735 becomes 3.74, and −3.735 becomes
                // −3.74.
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(quantity * unitPrice, 2, MidpointRounding.AwayFromZero).ToString()));
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
