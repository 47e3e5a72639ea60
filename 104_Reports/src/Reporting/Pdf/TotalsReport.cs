/*
 * Writes a four-column PDF section listing selected XML elements with a summed total row at the
 * end. WriteQtxm sets up the section and heading lines, takes the label row from
 * CreateHeaderTable, and prints one row for every element found. Only elements that pass an
 * attribute test add to the total. The rounded total goes through PDFGenerate.ConvertJE into the
 * final row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Runtime.CompilerServices;
namespace Reporting.Pdf
{
    public class TotalsReport
    {
        /// <summary>
        /// Writes four label cells for four widths. HeaderRows is not set, so iTextSharp does not
        /// repeat this row on later pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            PdfPTable table = pdfGenerate.CreatePDFTable(4, new float[] {
                1F, 6F, 4F, 3F
             });
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(56));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(64));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(6796));
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(126));
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.GetString(15704), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.GetString(15704)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(14726) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(242) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.GetString(2916)), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringLookup.GetString(48), 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringLookup.GetString(4276));
            // Running total, built as the loop goes and used only in the final row.
            double num = 0.0;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)node;
                // The test decides only whether the value is added to the total; the row on the
                // following lines is printed either way.
                if (xmlElement.GetAttribute(StringResources.StringLookup.GetString(15726)) == StringResources.StringLookup.GetString(3074))
                {
                    num += Convert.ToDouble((xmlElement.GetAttribute(StringResources.StringLookup.GetString(704)) == "") ? StringResources.StringLookup.GetString(510) : xmlElement.GetAttribute(StringResources.StringLookup.GetString(704)));
                }
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.GetString(486)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(494)), 1, 1);
                // The value cell shows the attribute text as it stands, not the converted number.
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.GetString(704)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.GetString(426)), 1, 1);
            }
            // The total row keeps four cells: a blank, a label, the total in the value column and
            // a blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringLookup.GetString(344));
            // Rounds to two places with midpoints away from zero, so 0.125 gives 0.13 rather than
            // the 0.12 of banker's rounding. A sum of 100 and 50.126 from two passing rows gives
            // 150.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
