/*
 * Builds a cover section numbered 1 under _globalCache.chap, with a size 18 title followed by size
 * 9 lines that label strXMMC and strDwgcMC separately, a fixed text line and a new section page.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;

namespace ouMePpBDtLMQm2bTFp
{
	internal class BasicCoverSheet
	{
		public static void AddBasicCover(PDFGenerate o, ElvaLio.GlobalCache _globalCache)
		{
			Section section = o.CreateSection(StringLookup.ESotbqFZko(118460), 1, _globalCache.chap);
			o.SetFont(StringLookup.ESotbqFZko(1896), 18f, 1);
			// The title paragraph reuses lookup key 118460, the same text given to the section
			// itself.
			o.AddInSection(o.CreateParagraph(1, StringLookup.ESotbqFZko(118460)), section);
			o.SetFont(StringLookup.ESotbqFZko(1896), 9f);
			o.AddInSection(o.CreateParagraph(0, StringLookup.ESotbqFZko(119358) + _globalCache.strXMMC), section);
			o.AddInSection(o.CreateParagraph(0, StringLookup.ESotbqFZko(119372) + _globalCache.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, StringLookup.ESotbqFZko(122948)), section);
			o.NewSectionPage(section);
		}
	}
}
