/*
 * Draws a cover page into the PDF. It creates and adds a chapter, reads one XML element from the
 * cache, and writes that element's attributes and some looked-up labels as text. The text goes at
 * fixed coordinates inside one text block on the writer's direct content.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using myOhln4M6gdbAWC86nt;
using ElvaLio;

namespace PdfCoverReport
{
    internal class CoverPageWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            var chap = pdf.CreateChapter(StringLookup.hJNbpYYiVI(5598));
            pdf.AddInChapter(chap, true);
            var nodeEntryId = cache.ReadNode(StringLookup.hJNbpYYiVI(8));
            // The cast throws InvalidCastException if the cached node is not an element.
            var selectSingleNodeEntryId = (System.Xml.XmlElement)nodeEntryId;
            var cb = pdf.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between BeginText and EndText.
            cb.BeginText();
            cb.SetFontAndSize(pdf.SetBaseFont(), 26);

            var text = selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(938)) + StringLookup.hJNbpYYiVI(11564);

            // This is an approximate centring: with a 10-character text, n is 5, so x is Width/2
            // minus 125.
            var n = text.Length / 2;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, pdf.GetPageSize().Width / 2 - n * 25, 730, 0);
            cb.SetFontAndSize(pdf.SetBaseFont(), 16);
            // The offset counts only the attribute's length. The looked-up prefix and suffix added
            // in the next line are not measured.
            n = selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11576)).Length / 2;
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringLookup.hJNbpYYiVI(10148) + selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11576)) + StringLookup.hJNbpYYiVI(10154), pdf.GetPageSize().Width / 2 - n * 8, 650, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringLookup.hJNbpYYiVI(11592), pdf.GetPageSize().Width / 2 - 50, 580, 0);
            // Labels sit at Left+150 and their values at Left+200, drawn two points higher (502
            // against 500).
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringLookup.hJNbpYYiVI(11618), pdf.GetPageSize().Left + 150, 500, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(812)), pdf.GetPageSize().Left + 200, 502, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringLookup.hJNbpYYiVI(11694), pdf.GetPageSize().Left + 150, 470, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11770)), pdf.GetPageSize().Left + 200, 472, 0);

            n = selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11780)).Length / 2;
            // This line is centred with a factor of 16 per half-length at size 16, while the
            // earlier size-16 line uses 8.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringLookup.hJNbpYYiVI(10148) + selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11780)) + StringLookup.hJNbpYYiVI(10154), pdf.GetPageSize().Width / 2 - n * 16, 400, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, selectSingleNodeEntryId.GetAttribute(StringLookup.hJNbpYYiVI(11794)), pdf.GetPageSize().Width / 2 - 30, 350, 0);
            cb.EndText();
        }
    }
}
