/*
 * Draws the cover page as text placed at fixed coordinates on the writer's direct content, after a
 * new chapter is created and added. A title looked up from the cache is centred near the top on
 * one line or two, depending on its length. A large centred heading follows, then two columns of
 * labels at 16 point and small notes at 10 point. All drawing sits inside one BeginText/EndText
 * pair, and each font size stays in force until the next SetFontAndSize.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;

namespace PdfCoverReports
{
    class CoverPage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCoverPage(PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			// Stays empty throughout; it is drawn in the value slots of the first label row.
			string text = string.Empty;
			iTextSharp.text.Chapter chapter = pdf.CreateChapter(ResourceStrings.Get(4572));
			pdf.AddInChapter(chapter, true);
			// Direct content takes absolute positions in points from the page's bottom-left
			// corner, outside the flow of chapters and paragraphs, so a larger y sits higher on
			// the page.
			iTextSharp.text.pdf.PdfContentByte directContent = pdf.Pdfwriter.DirectContent;
			// Text shown on direct content must fall between BeginText and EndText, with a font
			// set before the first ShowTextAligned.
			directContent.BeginText();
			directContent.SetFontAndSize(pdf.SetBaseFont(), 23f);
			string title = ReportDataAccess.GetValue(cache, ResourceStrings.Get(153658));
			// Titles under ten characters go on one line at y 732. Longer ones are halved: an
			// 11-character title gives Length / 2 = 5, so five characters go at y 732 and the
			// remaining six at y 670. On odd lengths the second line gets the extra character.
			if (title.Length < 10)
			{
				// Centred text uses x as its midpoint, so half the page width centres it; this
				// string is shifted 18 points right and sits 2 points below the title.
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, ResourceStrings.Get(4694), pdf.GetPageSize().Width / 2f + 18f, 730f, 0f);
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, title, pdf.GetPageSize().Width / 2f, 732f, 0f);
			}
			else
			{
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, ResourceStrings.Get(4742), pdf.GetPageSize().Width / 2f, 730f, 0f);
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, title.Substring(0, title.Length / 2), pdf.GetPageSize().Width / 2f, 732f, 0f);
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, ResourceStrings.Get(4694), pdf.GetPageSize().Width / 2f + 18f, 670f, 0f);
				directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, title.Substring(title.Length / 2), pdf.GetPageSize().Width / 2f, 670f, 0f);
			}
			directContent.SetFontAndSize(pdf.SetBaseFont(), 26f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, ResourceStrings.Get(10526), pdf.GetPageSize().Width / 2f + 18f, 580f, 0f);
			directContent.SetFontAndSize(pdf.SetBaseFont(), 16f);
			// The labels form two columns, near Left + 50 and Left + 300 to 320. Each value slot
			// is drawn 2 points above its label, for example 462 against 460.
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(5098), pdf.GetPageSize().Left + 50f, 460f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, pdf.GetPageSize().Left + 125f, 462f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(5156), pdf.GetPageSize().Left + 317f, 480f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(5168), pdf.GetPageSize().Left + 320f, 460f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, text, pdf.GetPageSize().Left + 390f, 462f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1018), pdf.GetPageSize().Left + 29f, 360f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1032), pdf.GetPageSize().Left + 29f, 340f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 124f, 342f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1018), pdf.GetPageSize().Left + 300f, 360f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1032), pdf.GetPageSize().Left + 300f, 340f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 398f, 342f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1090), pdf.GetPageSize().Left + 50f, 220f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 125f, 222f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1158), pdf.GetPageSize().Left + 320f, 220f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 393f, 222f, 0f);
			string signatureText = "";
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, signatureText, pdf.GetPageSize().Left + 42f, 130f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, signatureText, pdf.GetPageSize().Left + 315f, 130f, 0f);
			directContent.SetFontAndSize(pdf.SetBaseFont(), 10f);
			// These 10-point strings sit just under the 16-point rows, at x offsets 172 and 440
			// and at y 450 and 330.
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(464), pdf.GetPageSize().Left + 172f, 450f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(464), pdf.GetPageSize().Left + 440f, 450f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(464), pdf.GetPageSize().Left + 172f, 330f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(464), pdf.GetPageSize().Left + 440f, 330f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1346), pdf.GetPageSize().Left + 138f, 210f, 0f);
			directContent.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, ResourceStrings.Get(1374), pdf.GetPageSize().Left + 410f, 210f, 0f);
			// Closes the only text block, so later drawing on the same content starts outside any
			// text block.
			directContent.EndText();
		}
    }
}
