/*
 * Draws a PDF cover page. It starts a new chapter, reads one XML node from the cache and writes
 * that node's attributes, along with fixed strings, straight onto the writer's direct content at
 * fixed vertical positions. Each string is drawn left-aligned, and a rough centre comes from
 * subtracting half the text length, times a per-character width, from half the page width. All
 * drawing happens between BeginText and EndText on the same content object.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Data; using System.Drawing; using System.Reflection; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using System.Text; using System.Windows.Forms; using System.Xml; using Alvorio.ZTB.Core; using iTextSharp.text; using iTextSharp.text.pdf; using Microsoft.Practices.EnterpriseLibrary.Data; using ElvaLio;

namespace ReportSections
{
    internal class CoverPageWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode node;
            XmlElement element;
            Chapter chapter = pdf.CreateChapter(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384718));
            // The chapter is added before any direct drawing, so the cover text lands on the page
            // this chapter opens.
            pdf.AddInChapter(chapter, true);



            node = cache.ReadNode(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384736));
            // The cast throws if the node is not an element, and a null node makes the
            // GetAttribute calls below throw.
            element = (XmlElement)node;
            PdfContentByte content = pdf.Pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdf.SetBaseFont(), 26f);
            string title = element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384762)) + lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384774);
            // Integer division drops the odd character, so a 21-character title gives 10.
            int halfLength = title.Length / 2;
            // The title is shifted left by 25 units per half-character, so on a 600-wide page a
            // 20-character title starts at 300 - 10*25 = 50.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, title, pdf.GetPageSize().Width / 2f - (halfLength * 25), 730f, 0f);
            content.SetFontAndSize(pdf.SetBaseFont(), 16f);
            // The offset is measured from a single attribute rather than the whole concatenated
            // string drawn below, at 8 units per half-character.
            halfLength = element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384786)).Length / 2;
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384802) + element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384808)) + lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384824), pdf.GetPageSize().Width / 2f - (halfLength * 8), 650f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384830), pdf.GetPageSize().Width / 2f - 50f, 580f, 0f);
            // Labels are drawn at left + 150 and their values at left + 200, raised 2 units onto
            // the same line.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384856), pdf.GetPageSize().Left + 150f, 500f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384932)), pdf.GetPageSize().Left + 200f, 500f + 2f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(384942), pdf.GetPageSize().Left + 150f, 470f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385018)), pdf.GetPageSize().Left + 200f, 470f + 2f, 0f);
            halfLength = element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385028)).Length / 2;
            // This line uses 16 units per half-character.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385042) + element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385048)) + lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385062), pdf.GetPageSize().Width / 2f - (halfLength * 16), 400f, 0f);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute(lAlZli4h7Q6Mgh8mBw5.O3yrGv4MGWwoDb7AxLZ.RpN4RXRsH(385068)), pdf.GetPageSize().Width / 2f - 30f, 350f, 0f);
            // EndText must match the earlier BeginText to close the text block.
            content.EndText();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoverPageWriter()
        {
            GObyC54QV1l5Cp9UuBF.ZtF0xP41VnmQnr8utNk.pJDn6xfz7Gh4C();
        }
    }
}
