/*
 * WriteTotalSection writes a PDF section with a title and a caption from strDwgcMC and strDwgcBH,
 * then a five-column table from CreateHeaderTable. Each element that an XPath query selects from
 * globalCache.doc_temp becomes one body row. A row holds four attribute values as text plus one
 * numeric attribute, and that numeric attribute is also summed as a decimal. A closing row holds a
 * label, the sum rounded to two places away from zero, and an empty cell.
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
    public class XmlTotalWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f, 1);
            // Five widths, one for each header cell below and for each cell a body row writes.
            float[] array = new float[5] { 1f, 3f, 3f, 2f, 2f };
            PdfPTable pdft = pdfGenerate.CreatePDFTable(5, array);
            // The header row is repeated at the top of each page the table runs onto.
            pdft.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(328));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(348));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(4488));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(3520));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(412));
            return pdft;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteTotalSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(7216), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(7216)), section);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfptable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            // doc_temp must be set before this call. With no matches the loop adds nothing, and
            // the total row shows 0.
            XmlNodeList xmlnodeList = globalCache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(7240));
            decimal num = default(decimal);

            for (int i = 0; i < xmlnodeList.Count; i++)
            {
                // The cast throws InvalidCastException if the path selects nodes that are not
                // elements.
                XmlElement xmlElement = (XmlElement)xmlnodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kuuppCnvBT(1060)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kuuppCnvBT(1068)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kuuppCnvBT(6836)), 1, 1);
                // A missing attribute reads as an empty string and is replaced by a fixed table
                // string before conversion. Non-numeric text throws here and is not caught.
                num += Convert.ToDecimal((xmlElement.GetAttribute(StringTable.kuuppCnvBT(5982)) == "") ? StringTable.kuuppCnvBT(688) : xmlElement.GetAttribute(StringTable.kuuppCnvBT(5982)));
                // The displayed cell uses the raw attribute, unrounded and without the fallback
                // that the sum uses.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.kuuppCnvBT(5982))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kuuppCnvBT(476)), 1, 1);
            }

            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1134), 1, 3);
            // The sum is rounded away from zero at the midpoint, so 3.005 is shown from 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfptable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
