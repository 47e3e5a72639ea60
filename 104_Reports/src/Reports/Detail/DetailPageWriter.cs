/*
 * Draws a bid cover page by hand. It creates a chapter and reads node "1" from the global cache.
 * It then writes that node's attributes as absolutely positioned text onto the writer's direct
 * content, between one BeginText and EndText. Rough centring comes from subtracting half the
 * character count, times a fixed per-character width, from the page's half width.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;


namespace Reports.Detail
{
	class DetailPageWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDetail(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			Chapter chapter = pdfGenerate.CreateChapter("封面1-2");
			pdfGenerate.AddInChapter(chapter, true);
			

			XmlNode node =  globalCache.ReadNode("1");
			// A node that is not an element makes this cast throw. A null node casts to null, and
			// the first GetAttribute call then throws.
			XmlElement element = (XmlElement)node;			
			iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
			cb.BeginText();
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

			String str = element.GetAttribute("projectname") + "投标文件";
			// The 26-point title centres on the whole string, including the suffix. For example, a
			// 10-character name plus the 4-character suffix gives y = 7, so x = Width/2 - 175.
			int y = str.Length / 2;
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Width / 2 - ((y) * 25), 730, 0);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

			// Here y counts only the attribute, not the added brackets, and each character is
			// reckoned at 8 units.
			y = element.GetAttribute("reptendertrue").Length / 2;
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（" + element.GetAttribute("reptendertrue") + "）", pdfGenerate.GetPageSize().Width / 2 - (y) * 8, 650, 0);

			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目编号：", pdfGenerate.GetPageSize().Width / 2 - 50, 580, 0);

			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人：（盖章）", pdfGenerate.GetPageSize().Left + 150, 500, 0);

			// Values sit 50 units right of their labels and 2 units higher.
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute("reptender"), pdfGenerate.GetPageSize().Left + 200, 502, 0);
			
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "法定代表人或其", pdfGenerate.GetPageSize().Left + 150, 470, 0);
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute("reptenderman"), pdfGenerate.GetPageSize().Left + 200, 472, 0);
			
			y = element.GetAttribute("reptenderr").Length / 2;
			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（" + element.GetAttribute("reptenderr") + "）", pdfGenerate.GetPageSize().Width / 2 - (y) * 16, 400, 0);

			cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, element.GetAttribute("bulidCompanyDate"), pdfGenerate.GetPageSize().Width / 2 - 30, 350, 0);
			// This closes the text block opened by BeginText; every draw call above must stay
			// inside it.
			cb.EndText();
		}
	}
}
