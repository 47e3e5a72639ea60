/*
 * Builds a PDF section with an eight-column table of elements read from the cached XML.
 * WriteXmlItemSection writes the title and a caption, gets the header from CreateXmlItemTable, and
 * then adds only those elements whose two attributes both match fixed values. Kept rows are
 * numbered in sequence, and several attribute values are shown as formatted amounts.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using GlobalCacheA = ElvaLio.GlobalCache;

internal class XmlItemReport
{
	/// <summary>
	/// Writes eight header labels in plain style at 9 points. Unlike the other reports, this header
	/// does not use style 1.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static iTextSharp.text.pdf.PdfPTable CreateXmlItemTable(PDFGenerate pdf)
	{
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 9f);
		float[] columnWidths = new float[]
		{
			1f,
			3f,
			3f,
			3f,
			2f,
			2f,
			2f,
			2f
		};
		iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(8, columnWidths);
		// The header row repeats on every page the table breaks onto.
		table.HeaderRows = 1;
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(3280));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8636));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(9200));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(9358));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(6930));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(6938));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(9382));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(156094));
		return table;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void WriteXmlItemSection(PDFGenerate pdf, GlobalCacheA cache)
	{
		iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.ResourceStrings.TYGnRBcGDu(35434), 1, cache.chap);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 18f, 1);
		pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.ResourceStrings.TYGnRBcGDu(35434)), section);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 9f);
		iTextSharp.text.Phrase phrase = pdf.CreatePhrase(ResourceStrings.ResourceStrings.TYGnRBcGDu(3364));
		iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC);
		pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
		iTextSharp.text.pdf.PdfPTable table = CreateXmlItemTable(pdf);
		// The nodes come from the cache, so the section shows whatever XML the cache currently
		// holds.
		XmlNodeList nodes = cache.ReadNodes(ResourceStrings.ResourceStrings.TYGnRBcGDu(4374));
		// The counter starts at 1 and advances only for kept elements, so numbering has no gaps.
		// For example, if only the first and third nodes match, they are numbered 1 and 2.
		int rowNumber = 1;
		for (int i = 0; i < nodes.Count; i++)
		{
			XmlNode node = nodes[i];
			// The cast expects every selected node to be an element, and any other node type
			// throws InvalidCastException.
			XmlElement element = (XmlElement)node;
			// Both attribute tests must pass. GetAttribute returns an empty string for a missing
			// attribute, so a missing attribute only matches when the expected value is itself
			// empty.
			if (element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(167038)) == ResourceStrings.ResourceStrings.TYGnRBcGDu(3592) && element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(165960)) == ResourceStrings.ResourceStrings.TYGnRBcGDu(4480))
			{
				decimal amount;
				pdf.AddToCell2((rowNumber++).ToString());
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(167666)));
				pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(52)), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(163596)), 0, ResourceStrings.ResourceStrings.TYGnRBcGDu(162508), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(37576)));
				amount = Convert.ToDecimal(((element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(42510)) == "") ? ResourceStrings.ResourceStrings.TYGnRBcGDu(1936) : element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(42510))));
				// The three right-aligned columns pass the raw attribute text through ConvertJE
				// without rounding.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(42510))), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(163626))), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.ResourceStrings.TYGnRBcGDu(2810))), 1, 1);
			}
		}
		// The table is added to the section after the loop, then a new page is started for the
		// section.
		pdf.AddInSection(table, section);
		pdf.NewSectionPage(section);
	}
}
