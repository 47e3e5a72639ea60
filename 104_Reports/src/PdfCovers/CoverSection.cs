/*
 * Builds a section under the chapter in gc.chap: a heading at size 18, then three size-9
 * paragraphs, two of them ending with the cached values gc.strXMMC and gc.strDwgcMC, and closes it
 * with NewSectionPage.
 */
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfCovers
{
	internal class CoverSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Render(PDFGenerate o, GlobalCache gc)
		{
			// The section title and its heading paragraph use the same string.
			Section section = o.CreateSection(StringTable.Get(134986), 1, gc.chap);
			o.SetFont(StringTable.Get(1896), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, StringTable.Get(134986)), section);
			o.SetFont(StringTable.Get(1896), 9f);
			o.AddInSection(o.CreateParagraph(0, StringTable.Get(135874) + gc.strXMMC), section);
			o.AddInSection(o.CreateParagraph(0, StringTable.Get(135888) + gc.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, StringTable.Get(138012)), section);
			o.NewSectionPage(section);
		}
	}
}
