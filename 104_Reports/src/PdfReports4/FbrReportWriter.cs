/*
 * Builds one PDF report section from XML: a centred title, a name line taken from
 * globalCache.strDwgcMC, and an eight-column table with one row per CbJhXsMx node under Fbr/Cb.
 * WriteFbrCl calls CreateTableHeader for the header row, then writes every data cell through
 * pdfGenerate rather than through the returned table. The table is added to the section only after
 * all rows are written, and NewSectionPage then closes the section.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using System.Xml;

namespace PdfReports4
{
    public class FbrReportWriter
    {
        //³¬³É±¾¸ÎÓ÷µ¥Î»¸´ºËÃ÷Ï¸±í±íÍ·
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimSun", 9);
            // Relative widths sum to 17, so the description column gets 4/17 of the table width,
            // the first column 1/17 and each other column 2/17.
            float[] widths = new float[] { 1, 4, 2, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // the table continues onto; the eight labels below fill exactly that row.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("ÐòºÅ");
            pdfGenerate.AddToCell2("Ôñ¸ìÔ­ÒòÃèÊö");
            pdfGenerate.AddToCell2("ÔñÓ÷ÈËÊý");
            pdfGenerate.AddToCell2("ÔñÓ÷½¨Öþ");
            pdfGenerate.AddToCell2("ÔñÓÃÃæ»ý");
            pdfGenerate.AddToCell2("ÔñÓÃÔöÖµ");
            pdfGenerate.AddToCell2("Éæ¼°Ê¡(²¿)");
            pdfGenerate.AddToCell2("Ô¤¼ÆÇ©¶¨Ê±¼ä");
            return table;
        }

        //3-1 ³¬³É±¾¸ÎÓ÷µ¥Î»cl
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("³¬³É±¾¸ÎÓ÷µ¥Î»", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, Element.ALIGN_CENTER);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "³¬³É±¾¸ÎÓ÷µ¥Î»"), section);
            // The size drops back to 9 after the title, so the name line and the table are not
            // written at 18.
            pdfGenerate.SetFont("SimSun", 9);
            Phrase phrase_dwgcmc = pdfGenerate.CreatePhrase("¹¤³ÌÃû³Æ: ");
            Chunk chunk_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwgcmc, chunk_dwgcmc), section);
            PdfPTable table1 = CreateTableHeader(pdfGenerate);
            XmlNodeList nodes = globalCache.ReadNodes("Fbr/Cb/CbJhXsMx");
            // Numbering starts at 1, and the post-increment below prints the current value before
            // stepping, so three nodes come out as 1, 2, 3.
            decimal index = 1;
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;
                // Each pass adds exactly eight cells to match the eight columns; adding or
                // dropping one would shift every later row out of line.
                pdfGenerate.AddToCell2((index++).ToString());
                // A missing attribute reads as an empty string, so when neither description is
                // present the cell holds a single space.
                pdfGenerate.AddToCell2(element.GetAttribute("ZyReasonDesc") + " " + element.GetAttribute("AdcReasonDesc"), 0, "SimSun", 1, 1); //ÔñÓ÷Ô­ÒòÃèÊö
                pdfGenerate.AddToCell2(element.GetAttribute("ZyNumber"));     //ÔñÓ÷ÈËÊý
                decimal Number = Convert.ToDecimal(element.GetAttribute("ZFRCount") == "" ? "0" : element.GetAttribute("ZFRCount"));    //Õý·âÈËÊý
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ZFRCount")), 1, 1);    //Õý·âÈËÊý
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ADCPrice")), 1, 1);              //¸¨·âÈËÊý
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ZFArea"), 1, 1);             //Õý·âÃæ»ý
                pdfGenerate.AddToCell2_Left(element.GetAttribute("TotalPrice"), 1, 1);      //×Ü¼Û
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Province"), 1, 1);        //Ê¡
            }

            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }

    }

}
