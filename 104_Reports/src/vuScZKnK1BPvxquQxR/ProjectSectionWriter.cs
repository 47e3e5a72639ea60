/*
 * Adds a section to the PDF with a title, an identifying line built from two globalCache strings,
 * and an eleven-column table whose header row is written by CreateTable. WriteProjectSection
 * attaches the built table to the section and then calls NewSectionPage.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace vuScZKnK1BPvxquQxR;

internal class ProjectSectionWriter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
		// These are eleven relative widths that sum to 23; the ninth column is the widest, at 4/23
		// of the table.
		float[] widths = new float[11]
		{
			1f, 2f, 3f, 2f, 1f, 2f, 2f, 2f, 4f, 2f,
			2f
		};
		// The column count comes from widths.Length, so adding a width also needs one more header
		// call below to keep the header at one full row.
		PdfPTable table = pdfGenerate.CreatePDFTable(widths.Length, widths);
		// This row repeats at the top of each page the table spans.
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(56));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(7842));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(2344));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(2014));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1806));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1930));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(19308));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(19324));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(19332));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(19358));
		pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(1512));
		return table;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteProjectSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlDocument xmlDoc)
	{
		// The same string is used as the section name and as the 18-point heading paragraph below.
		Section section = pdfGenerate.CreateSection(Resources.StringTable.qaGh0bsgZP(19370), 1, globalCache.chap);
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(19370)), section);
		// The font drops back to 9 points before the identifying line and the table cells are
		// created.
		pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(48), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(236));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.qaGh0bsgZP(5604) + globalCache.strDwgcMC + Resources.StringTable.qaGh0bsgZP(10130));
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}
}
