/*
 * Stamps page numbers and an optional background image onto every page as iText finishes it.
 * OnOpenDocument must run first, because it captures the writer's direct content and builds the
 * 100×100 template that OnEndPage reuses on every page. Only OnOpenDocument and OnEndPage do any
 * work; the other callbacks are empty. The page number is drawn only when showPageNumber is true,
 * and the background only when backgroundImage is not null.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfPageEvents
{
	internal class PageFooterEvent : IPdfPageEvent
	{
		/// <summary>
		/// The image is drawn wherever its own absolute position puts it; passing null turns the
		/// background off.
		/// </summary>
		public PageFooterEvent(BaseFont baseFont, Image backgroundImage, bool showPageNumber)
		{
			this.baseFont = baseFont;
			this.backgroundImage = backgroundImage;
			this.showPageNumber = showPageNumber;
		}

		public void OnOpenDocument(PdfWriter writer, Document document)
		{
			// Runs once per document, so the same content byte and template are shared by every
			// later OnEndPage call.
			this.contentByte = writer.DirectContent;
			this.template = writer.DirectContent.CreateTemplate(100f, 100f);
			// The bounding box reaches 20 units below and left of the template origin, so anything
			// drawn at small negative coordinates inside it stays visible.
			this.template.BoundingBox = new Rectangle(-20f, -20f, 100f, 100f);
		}

		public void OnStartPage(PdfWriter writer, Document document)
		{
		}

		public void OnCloseDocument(PdfWriter writer, Document document)
		{
		}

		public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition)
		{
		}

		public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition)
		{
		}

		public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
		{
		}

		public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition)
		{
		}

		public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title)
		{
		}

		public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition)
		{
		}

		public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, string text)
		{
		}

		public void OnEndPage(PdfWriter writer, Document document)
		{
			if (this.showPageNumber)
			{
				string pageText = writer.PageNumber.ToString();
				this.baseFont.GetWidthPoint(pageText, 12f);
				float templateY = document.Bottom - 20f;
				float labelWidth = this.baseFont.GetWidthPoint("第", 12f);
				this.contentByte.BeginText();
				this.contentByte.SetFontAndSize(this.baseFont, 12f);
				// Text starts at half the page width (297.5 on a 595-wide page) and a fixed 16
				// units above the page's bottom edge, whatever the margins are.
				this.contentByte.SetTextMatrix(writer.PageSize.Width / 2f, 16f);
				this.contentByte.ShowText(pageText);
				this.contentByte.EndText();
				// The template goes 20 units below the bottom margin, shifted left from the right
				// margin by the 12-point width of the label glyph.
				this.contentByte.AddTemplate(this.template, document.Right - labelWidth, templateY);
			}
			if (this.backgroundImage != null)
			{
				// Content under the page is painted beneath the regular content, so the image sits
				// behind the text; Save/RestoreState keep its graphics state from leaking.
				PdfContentByte directContentUnder = writer.DirectContentUnder;
				directContentUnder.SaveState();
				directContentUnder.AddImage(this.backgroundImage);
				directContentUnder.RestoreState();
			}
		}

		private BaseFont baseFont;

		private PdfContentByte contentByte;

		private PdfTemplate template;

		private Image backgroundImage;

		private bool showPageNumber;
	}
}
