/*
 * Writes a "第" label and the page number near the top of every page. It also places a shared
 * template beside them, which is filled once with the total page count when the document closes.
 * OnOpenDocument must run first, because the other handlers use the cb and template it sets.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio;
using System.Windows.Forms;
using DataBaseInterFace;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    public class PdfPageHelper : PdfPageEventHelper
    {
        private PdfContentByte cb;

        PdfTemplate template;
        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            cb = writer.DirectContent;
            template = cb.CreateTemplate(100, 100);
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {

            base.OnEndPage(writer, document);

            // The prefix is drawn at x 460 and the number is centered at x 480, both at y 765 in
            // page points.
            int pageNumber = writer.PageNumber;

            string strFootPre = "第";

            cb.BeginText();
            float txtSize = 9;

            BaseFont baseFontChinese = SetBaseFont();

            cb.SetFontAndSize(baseFontChinese, txtSize);
            
            cb.SetTextMatrix(460, 765);
            
            cb.ShowText(strFootPre);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, pageNumber.ToString(), 480, 765, 0);
            
            cb.EndText();
            // Every page draws the same template, so the text written into it at close shows on
            // all pages.
            cb.AddTemplate(template, 460, 765);
        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            base.OnCloseDocument(writer, document);

            template.BeginText();
            float txtSize = 9;
            BaseFont baseFontChinese = SetBaseFont();
            template.SetFontAndSize(baseFontChinese, txtSize);
            // One is subtracted because writer.PageNumber has moved past the last page by this
            // point. The text is centered at x 65 inside the template, which is x 525 on the page.
            template.ShowTextAligned(PdfContentByte.ALIGN_CENTER, (writer.PageNumber - 1).ToString(), 65, 0, 0);
            template.EndText();

        }

        public BaseFont SetBaseFont()
        {
            // ",1" picks the second font in the SimSun collection, and IDENTITY_H with false
            // writes Unicode glyphs without embedding the font.
            BaseFont baseFontChinese = BaseFont.CreateFont(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\simsun.ttc,1", BaseFont.IDENTITY_H, false);
            return baseFontChinese;
        }
    }
}
