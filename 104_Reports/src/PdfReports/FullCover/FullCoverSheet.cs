/*
 * Builds a cover section numbered 1 under _globalCache.chap: a title at font size 18, then at size
 * 9 a line joining strXMMC and strDwgcMC, a fixed text line, and a new section page.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;

namespace PdfReports.FullCover
{
	internal class FullCoverSheet
	{
		public static void AddFullCover(PDFGenerate o, ElvaLio.GlobalCache _globalCache)
		{
			Section section = o.CreateSection(StringLookup.ESotbqFZko(118460), 1, _globalCache.chap);
			o.SetFont(StringLookup.ESotbqFZko(1896), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, StringLookup.ESotbqFZko(118460)), section);
			o.SetFont(StringLookup.ESotbqFZko(1896), 9f);
			// Both cache values share one paragraph, separated by the looked-up text for key 3346.
			o.AddInSection(o.CreateParagraph(0, StringLookup.ESotbqFZko(119516) + _globalCache.strXMMC + StringLookup.ESotbqFZko(3346) + _globalCache.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, StringLookup.ESotbqFZko(122948)), section);
			o.NewSectionPage(section);
		}
	}
}
