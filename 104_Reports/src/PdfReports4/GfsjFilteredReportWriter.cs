/*
 * Writes one PDF section listing adjustment quantities held in two XML subtrees: a title, a name
 * line from globalCache.strDwgcMC, a six-column table and a totals row. WriteGFSJ builds the
 * header with CreateTableHeader, then fills rows from ZzAddVol nodes through WriteAddVols and from
 * ZzAdditionalVol nodes through WriteAdditionalVols, in that order, before the totals row. Both
 * writers walk their subtree depth-first. They skip the row of any node whose PriceNum equals a
 * fixed marker value but still visit that node's children. The table goes into the section only
 * after all cells are written.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace PdfReports4
{
    public class GfsjFilteredReportWriter
    {
        /// <summary>
        /// ¹¤³Ì¹æ·¶Á¿ÏîÄ¿ÐÞ¸ÄÉè¼ÆÃ÷Ï¸±í±íÍ·
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimSun", 9);
            // Six relative widths sum to 17, so each of the two wide text columns takes 5/17 of
            // the table width.
            float[] widths = new float[] { 1, 5, 5, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // There is one header row, which iTextSharp repeats on every page the table spans.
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
            // Addition rows are written before supplementary rows, so every ZzAddVol row precedes
            // every ZzAdditionalVol row, whatever their order in the XML.
            WriteAddVols(pdfGenerate, globalCache, ZzAddCompletVolsNode);
            XmlNode ZzAdditionalVolsNode = globalCache.ReadNode("ZzTotal/Ys/QuantCalcCompletVol/ZzAdditionalVols");
            WriteAdditionalVols(pdfGenerate, globalCache, ZzAdditionalVolsNode);

            // The label gets 5 as its last argument and one more cell follows; read as column
            // spans, these fill the six columns, so any change here must keep the sum at six. The
            // totals cell itself is left empty.
            pdfGenerate.AddToCell2("ºÏ¼Æ£º", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteAddVols(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode) //Ôö¼ÓÁ¿
        {
            // SelectNodes with a bare name matches direct children only, and deeper nodes are
            // reached by the recursive call below. parentNode must be non-null, since SelectNodes
            // is called on it directly.
            foreach (XmlNode item in parentNode.SelectNodes("ZzAddVol"))
            {
                XmlElement element = (XmlElement)item;
                // A node whose PriceNum equals this fixed marker gets no row, but the recursion
                // after the if still runs, so its children are still listed.
                if (element.GetAttribute("PriceNum") != "æ¡¸²¹×°inytsle")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("PriceNum"));  //Ðòºß
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("ProjName"), 1, 1);  //³É¹¤¶î
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("ReasonDesc"), 1, 1);    //Ô­Éè¼Æ(¸ÄÉè)¹æ¸ñ»òÁ¿
                    pdfGenerate.AddToCell2_Right("", 1, 1);   //Ô­Éè¼Æ(¸ÄÉè)¸Ö½îßÏßÕ
                    // Each row has six cells to match the header. After the three text cells, only
                    // the fifth column carries a value, the quantity passed through ConvertFl,
                    // while the fourth and sixth stay empty.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("AdjustCompletVols")), 1, 1);    //¼õÉÙ/ÔöÏâÁ¿
                    pdfGenerate.AddToCell2_Right("", 1, 1);    //¼õÉÙ/ÔöÏâÁ¿°²¾°
                }
                // The walk is depth-first with the parent before its children: for A containing B,
                // followed by sibling C, the rows come out A, B, C.
                WriteAddVols(pdfGenerate, globalCache, item);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteAdditionalVols(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode parentNode)//Ôö²¹
        {
            // This is the same walk as WriteAddVols, over ZzAdditionalVol children, with the same
            // marker filter and the same six cells per row.
            foreach (XmlNode item in parentNode.SelectNodes("ZzAdditionalVol"))
            {
                XmlElement element = (XmlElement)item;

                if (element.GetAttribute("PriceNum") != "æ¡¸²¹×°inytsle")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("PriceNum"));  //Ðòºß
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("ProjName"), 1, 1);  //³É¹¤¶î
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("ReasonDesc"), 1, 1);    //Ô­Éè¼Æ(¸ÄÉè)¹æ¸ñ»òÁ¿
                    pdfGenerate.AddToCell2_Right("", 1, 1);   //Ô­Éè¼Æ(¸ÄÉè) ¸Ö½îßÏßÕ
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("AdjustCompletVols")), 1, 1);    //¼õÉÙ/²¹Áý/ÔöÏâÁ¿
                    pdfGenerate.AddToCell2_Right("", 1, 1);    //¼õÉÙ/ÔöÏâÁ¿°²¾°
                }
                WriteAdditionalVols(pdfGenerate, globalCache, item);
            }
        }

    }
}
