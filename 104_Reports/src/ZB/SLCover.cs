/*
 * Draws the bill cover page. WriteCover opens a new chapter for the page and reads the JingJiBiao
 * node through globalCache. It then writes each line at fixed coordinates on the writer's
 * DirectContent layer, outside the document flow. Attribute values fill in the title, the two
 * signature blanks, the unit line and the date.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace ZB
{
    /// <summary>
    /// 工程量清单封面
    /// </summary>
    class SLCover
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            String strDwgcMC = String.Empty;

            Chapter chap = pdfGenerate.CreateChapter("工程量清单封面");
            pdfGenerate.AddInChapter(chap, true);

            XmlNode node_jjb = globalCache.ReadNode("/JingJiBiao");
            XmlElement ele_jjb = (XmlElement)node_jjb;//报价

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call must lie between BeginText and EndText.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            string title = ele_jjb.GetAttribute("Xmmc") + "公路清单";
            // Rough centering subtracts half the character count (integer division) times an
            // assumed 25 points per character from the page centre. A 10- or 11-character title
            // gives num = 5, so it starts 125 points left of centre.
            int num = title.Length / 2;
            cb.ShowTextAligned(Element.ALIGN_LEFT, title, (pdfGenerate.GetPageSize().Width / 2) - num * 25f, 730, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            num = ele_jjb.GetAttribute("Xmqzzh").Length / 2;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(" + ele_jjb.GetAttribute("Xmqzzh") + ")", (pdfGenerate.GetPageSize().Width / 2) - num * 8f, 650, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "第  册   共  册", (pdfGenerate.GetPageSize().Width / 2) - 50, 580, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制: ________________________________", pdfGenerate.GetPageSize().Left + 150, 500, 0);
            // Names start 50 points right of their label and 2 points above the underline's
            // baseline, so they sit on the blank.
            cb.ShowTextAligned(Element.ALIGN_LEFT, ele_jjb.GetAttribute("Bzr"), pdfGenerate.GetPageSize().Left + 200, 502, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复核: ________________________________", pdfGenerate.GetPageSize().Left + 150, 470, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, ele_jjb.GetAttribute("Fhr"), pdfGenerate.GetPageSize().Left + 200, 472, 0);
            // The unit line uses 16 points per half-length, so a 7-character value (num = 3)
            // starts 48 points left of centre.
            num = ele_jjb.GetAttribute("bzrdw").Length / 2;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(" + ele_jjb.GetAttribute("bzrdw") + ")", (pdfGenerate.GetPageSize().Width / 2) - num * 16f, 400, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, ele_jjb.GetAttribute("Bzrq"), (pdfGenerate.GetPageSize().Width / 2) - 30, 350, 0);
            cb.EndText();
        }
    }
}
