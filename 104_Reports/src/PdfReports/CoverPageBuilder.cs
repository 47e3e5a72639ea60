/*
 * Draws the cover page as absolutely positioned text on the PDF writer's direct content, inside
 * one BeginText/EndText block. It adds a new chapter first, then reads project attributes from the
 * XMXX node and places each line at a fixed height, moving down the page.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports
{
    class CoverPageBuilder
    {
        public static void WriteCoverPage(PDFGenerate pdfcreate, GlobalCache bcache)
        {
            string strText;           
            Chapter chap = pdfcreate.CreateChapter("封面");
            pdfcreate.AddInChapter(chap, true);
            //工程项目
            XmlNode p = bcache.ReadNode("ROOT/TELLANOCreateParam/ElvaLio/XMXX");
            // The node must exist as an element, because xm is used without a check.
            XmlElement xm = p as XmlElement;

            PdfContentByte cb = pdfcreate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfcreate.SetBaseFont(), 26);
            strText = xm.GetAttribute("XMMC") + "-";
            // Gives rough centring by subtracting half the character count times 25 from the page
            // centre. For example, a 7-character string gives 7 / 2 = 3 in integer division, so it
            // starts 75 units left of centre.
            int textLength = strText.Length / 2;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strText, pdfcreate.GetPageSize().Width / 2 - textLength * 25, 730, 0);

            cb.SetFontAndSize(pdfcreate.SetBaseFont(), 16);
            textLength = xm.GetAttribute("DWBH").Length/2;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（" + xm.GetAttribute("DWBH") + "）", pdfcreate.GetPageSize().Width / 2 - textLength * 8, 650, 0);
       
            //标段
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "XX标段", pdfcreate.GetPageSize().Width / 2 - 50, 580, 0);
            //地址
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地址:", pdfcreate.GetPageSize().Left + 150, 500, 0);
            // Values sit 50 units to the right of their labels and 2 units higher.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.GetAttribute("ZJH"), pdfcreate.GetPageSize().Left + 200, 502, 0);
            //手机
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "手机:", pdfcreate.GetPageSize().Left + 150, 470, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.GetAttribute("SJ"), pdfcreate.GetPageSize().Left + 200, 472, 0);       
     
            //工程预算
            textLength = xm.GetAttribute("GCYS").Length/2;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（" + xm.GetAttribute("GCYS") + "）", pdfcreate.GetPageSize().Width / 2 - textLength * 16, 400, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.GetAttribute("RQ"), pdfcreate.GetPageSize().Width / 2 - 30, 350, 0);
            //结束
            cb.EndText();
        }
    }
}
