/*
 * WriteZlje writes a PDF section with a title and a caption from strDwgcMC and strDwgcBH, then a
 * five-column table whose header comes from Table5Dwhzgczgysl. Each element that an XPath query
 * selects from globalCache.doc_temp becomes one body row, and one numeric attribute of each
 * element is added to a decimal running total. After the rows, a closing row shows a label, the
 * total rounded to two places away from zero, and an empty cell.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using log4net;
using ElvaLio;
using Resources;

namespace App.Reports2
{
    public partial class XmlSummaryWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable Table5Dwhzgczgysl(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f, 1);
            // Five widths, matching the five header cells below and the five cells each body row
            // adds.
            float[] array = new float[5] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(5, array);
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(328));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(598));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(360));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(6606));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(412));
            return pdftable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(6624), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(6624)), section);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfptable = Table5Dwhzgczgysl(pdfGenerate);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            // doc_temp must be set before this call. If nothing matches, the loop is skipped and
            // the total written below is 0.
            XmlNodeList xmlnodeList = globalCache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(6642));
            decimal num = default(decimal);
            for (int i = 0; i < xmlnodeList.Count; i++)
            {
                // The cast throws InvalidCastException if the path selects attributes or text
                // nodes rather than elements.
                XmlElement xmlElement = (XmlElement)xmlnodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kuuppCnvBT(1060)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kuuppCnvBT(1068)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kuuppCnvBT(444)));
                // GetAttribute returns an empty string for a missing attribute, and that is
                // replaced by a fixed table string before Convert.ToDecimal. Other non-numeric
                // values throw and are not caught.
                num += Convert.ToDecimal((xmlElement.GetAttribute(StringTable.kuuppCnvBT(6682)) == "") ? StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(StringTable.kuuppCnvBT(6682)));
                // The cell gets the raw, unrounded attribute text, not the fallback used in the
                // sum.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.kuuppCnvBT(6682))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kuuppCnvBT(476)), 1, 1);
            }

            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1134), 1, 3);
            // Only the total is rounded, and midpoints go away from zero, so a sum of 10.125 is
            // shown from 10.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfptable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
