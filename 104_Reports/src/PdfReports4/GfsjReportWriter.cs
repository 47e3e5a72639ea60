/*
 * Writes one PDF section listing adjustment quantities from two XML subtrees: a title, a name line
 * from globalCache.strDwgcMC, a six-column table and a totals row. WriteGFSJ builds the header
 * through CreateTableHeader, then writes ZzAddVol rows via WriteAddVols and ZzAdditionalVol rows
 * via WriteAdditionalVols. Each writer walks its subtree depth-first, and every matched node
 * yields a row. The table is added to the section only after all cells, totals included, are
 * written, and NewSectionPage ends the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace PdfReports4
{
    public class GfsjReportWriter
    {
        /// <summary>
        /// ¹¤³Ì¹æ·¶Á¿ÏîÄ¿ÐÞ¸ÄÉè¼ÆÃ÷Ï¸±í±íÍ·
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimSun", 9);
            // Six relative widths sum to 17, so each wide text column takes 5/17 of the width; one
            // header row repeats on each page the table spans.
            float[] widths = new float[] { 1, 5, 5, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("ÐòºÅ");
            pdfGenerate.AddToCell2("³É¹¤¶î");
            pdfGenerate.AddToCell2("Ô­Éè¼Æ(¸ÄÉè)¹æ¸ñ»òÁ¿");
            pdfGenerate.AddToCell2("Ô­Éè¼Æ(¸ÄÉè)¸Ö½îßÏßÕ");
            pdfGenerate.AddToCell2("¼õÉÙ/Ôö¼ÓÁ¿");
            pdfGenerate.AddToCell2("¼õÉÙ/ÔöÏâÁ¿°²¾°Ïôß÷ÞìÞ¥Ê«");
            return table;
        }

        //1.4 ¹¤³Ì¹æ·¶Á¿ÏîÄ¿ÐÞ¸ÄÉè¼Æ
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("¹¤³Ì¹æ·¶Á¿ÏîÄ¿±äÕ÷/¸ÄÉè¼Æ»ã×ÜÃ÷Ï¸±í", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, Element.ALIGN_CENTER);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "¹¤³Ì¹æ·¶Á¿ÏîÄ¿±äÕ÷/¸ÄÉè¼Æ»ã×ÜÃ÷Ï¸±í"), section);
            pdfGenerate.SetFont("SimSun", 9);
            Phrase phrase_dwgcmc = pdfGenerate.CreatePhrase("¹¤³ÌÃû³Æ: ");
            Chunk chunk_dwgcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase_dwgcmc, chunk_dwgcmc), section);
            PdfPTable table1 = CreateTableHeader(pdfGenerate);
            XmlNode ZzAddCompletVolsNode = globalCache.ReadNode("ZzTotal/Ys/AddCreaseEngCompletVol/ZzAddCompletVols");
            // Addition rows come first and supplementary rows second, so the table groups them
            // that way regardless of XML order.
            WriteAddVols(pdfGenerate, globalCache, ZzAddCompletVolsNode);
            XmlNode ZzAdditionalVolsNode = globalCache.ReadNode("ZzTotal/Ys/QuantCalcCompletVol/ZzAdditionalVols");
            WriteAdditionalVols(pdfGenerate, globalCache, ZzAdditionalVolsNode);

            // The label gets 4 as its last argument and two single cells follow; read as column
            // spans, these fill the six columns, so any change must keep the total at six.
            pdfGenerate.AddToCell2("ºÏ¼Æ£º", 1, 4);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteAddVols(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)  //Ôö¼ÓÁ¿
        {
            // SelectNodes with a bare name matches direct children only, and the recursion below
            // reaches deeper levels. parentNode must be non-null, since SelectNodes is called on
            // it directly.
            foreach (XmlNode item in parentNode.SelectNodes("ZzAddVol"))
            {
                XmlElement element = (XmlElement)item;
                // There is no filtering on PriceNum, so the table gets one row for each ZzAddVol
                // at any depth.
                pdfGenerate.AddToCell2(element.GetAttribute("PriceNum"));  //Ðòºß
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ProjName"), 1, 1);  //³É¹¤¶î
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ReasonDesc"), 1, 1);  //Ô­Éè¼Æ(¸ÄÉè)¹æ¸ñ»òÁ¿
                pdfGenerate.AddToCell2_Right("", 1, 1);    //Ô­Éè¼Æ(¸ÄÉè)¸Ö½îßÏßÕ
                // After the three text cells, only the fifth column carries a value, the quantity
                // passed through ConvertJE; the fourth and sixth are left blank to keep six cells
                // per row.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("AdjustCompletVols")), 1, 1);     //¼õÉÙ/Ôö¼ÓÁ¿
                pdfGenerate.AddToCell2_Right("", 1, 1);  //¼õÉÙ/ÔöÏâÁ¿°²¾°
                // Recursing after the row is written gives parent-before-children order: A
                // containing B, then sibling C, prints A, B, C.
                WriteAddVols(pdfGenerate, globalCache, item);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteAdditionalVols(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)//Ôö²¹
        {
            // This is the same walk over ZzAdditionalVol children, and every node at any depth
            // gets a six-cell row.
            foreach (XmlNode item in parentNode.SelectNodes("ZzAdditionalVol"))
            {
                XmlElement element = (XmlElement)item;
                pdfGenerate.AddToCell2(element.GetAttribute("PriceNum"));  //Ðòºß
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ProjName"), 1, 1);  //³É¹¤¶î
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ReasonDesc"), 1, 1);    //Ô­Éè¼Æ(¸ÄÉè)¹æ¸ñ»òÁ¿
                pdfGenerate.AddToCell2_Right("", 1, 1);   //Ô­Éè¼Æ(¸ÄÉè) ¸Ö½îßÏßÕ
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("AdjustCompletVols")), 1, 1);    //¼õÉÙ/²¹Áý/Ôö¼ÓÁ¿
                pdfGenerate.AddToCell2_Right("", 1, 1);    //¼õÉÙ/ÔöÏâÁ¿°²¾°
                WriteAdditionalVols(pdfGenerate, globalCache, item);
            }
        }

    }
}
