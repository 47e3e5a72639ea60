/*
 * Draws a cover page: a new chapter is created and added, a project element is read from the
 * cache, and its attributes and fixed string-table text are written straight onto the page's
 * direct content at fixed y positions from 730 down to 350 points. Horizontal centring comes from
 * character counts, not from measured text width.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using GlobalCache = ElvaLio.GlobalCache;

namespace App.Reports.Cover
{
    internal class CoverPageWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode projectNode;
            XmlElement project;
            iTextSharp.text.Chapter chapter =
                pdf.CreateChapter(StringTable.Get(22192));
            pdf.AddInChapter(chapter, true);
            projectNode = cache.ReadNode(StringTable.Get(920));
            // A null node from ReadNode stays null after the cast, and the first GetAttribute call
            // then throws.
            project = (XmlElement) projectNode;
            iTextSharp.text.pdf.PdfContentByte content = pdf.Pdfwriter.DirectContent;
            // Every ShowTextAligned call must stay between BeginText and the closing EndText, and
            // a font must be set before the first one.
            content.BeginText();
            content.SetFontAndSize(pdf.SetBaseFont(), 26f);
            string title = project.GetAttribute(StringTable.Get(946)) + StringTable.Get(27158);
            // The text is left-aligned, so x is its left edge: half the character count times 25
            // is taken off the page midpoint. A 21-character title gives halfLength 10 (integer
            // division), so on a 600-point-wide page it starts at 300 - 250 = 50.
            int halfLength = title.Length / 2;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, title, pdf.GetPageSize().Width / 2f - halfLength * 25, 730f, 0f);
            content.SetFontAndSize(pdf.SetBaseFont(), 16f);
            // The offset counts only the attribute's characters, not the strings wrapped around it
            // on the next line, and uses 8 points per half-length at the 16-point size.
            halfLength = project.GetAttribute(StringTable.Get(27170)).Length / 2;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringTable.Get(246) + project.GetAttribute(StringTable.Get(27170)) + StringTable.Get(252),
                pdf.GetPageSize().Width / 2f - halfLength * 8, 650f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringTable.Get(27186), pdf.GetPageSize().Width / 2f - 50f, 580f, 0f);
            // In each label and value pair the label starts 150 points from the left edge and the
            // value 200 points, with the value 2 points higher.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringTable.Get(27212), pdf.GetPageSize().Left + 150f, 500f,
                0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, project.GetAttribute(StringTable.Get(2918)), pdf.GetPageSize().Left + 200f, 502f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringTable.Get(27288), pdf.GetPageSize().Left + 150f, 470f,
                0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, project.GetAttribute(StringTable.Get(27364)), pdf.GetPageSize().Left + 200f, 472f,
                0f);
            halfLength = project.GetAttribute(StringTable.Get(27374)).Length / 2;
            // Same centring as above, but with 16 points per half-length of the attribute alone.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, StringTable.Get(246) + project.GetAttribute(StringTable.Get(27374)) + StringTable.Get(252),
                pdf.GetPageSize().Width / 2f - halfLength * 16, 400f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, project.GetAttribute(StringTable.Get(27388)),
                pdf.GetPageSize().Width / 2f - 30f, 350f, 0f);
            content.EndText();
        }
    }
}
