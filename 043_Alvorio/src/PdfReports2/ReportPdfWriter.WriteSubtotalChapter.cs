/*
 * Each of the three static methods appends one page-layout section to a PDF chapter: it adds a
 * centred title, a line made of a fetched label plus data.Mc and data.Bh, then a table built from
 * a row list in data, an optional sum row, and a page break. All three follow the same order: set
 * the page layout, create the section, add title and intro text, build the table with one
 * repeating header row, add it to the section, and call NewPage. They differ in their source list,
 * filter, column count and how the total is obtained. The running total is always computed, but it
 * is printed only when entry.ReportTableSum.IsPrint is true.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// NoInlining keeps this method as its own call frame. It builds a seven-column table from
		/// the ListQtxmEx rows that pass IsDataType16Alt, and sums one field of those rows into the
		/// total row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSubtotalChapter(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			// The layout is set before AddSection2 creates the section. Each method in this file
			// passes the same value, 1.
			writer.SetPageLayout(1);
			Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
			var title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
			title.Alignment = Element.ALIGN_CENTER;
			section.Add(title);
			Font fontHeader = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
			Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
			// The intro phrase and the chunk appended to it use the same 9-point black font, whose
			// name is fetched with key 20568. The chunk joins data.Mc and data.Bh with two fetched
			// separator texts.
			Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// The widths are relative. They total 15, so the second column gets 4/15 of the table
			// width. Every row must supply exactly seven column slots, because PdfPTable fills
			// cells left to right and starts a new row after widths.Length slots.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = writer.CreateTable(widths);
			// In iTextSharp, HeaderRows = 1 marks the first row as a header that repeats at the
			// top of each page when the table breaks across pages. The header row must therefore
			// be added first.
			pdfPTable.HeaderRows = 1;
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37864), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37882), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, fontHeader, null);
			// num accumulates the key-18930 field over the filtered rows. This is the same field
			// shown raw in the last column, so the total is a sum of unrounded values.
			decimal num = 0m;
			// Only rows accepted by the shared IsDataType16Alt predicate are written or summed.
			// With no matching rows, the table holds only its header and the total stays 0.
			foreach (QingBiaoData current in data.ListQtxmEx.Where(PredicateCache.SharedInstance.IsDataType16Alt))
			{
				// The sum is added before the cells are written. A value that ConvertToDecimal
				// cannot handle affects the total in the same way whether or not its row prints.
				num += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(current.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
				writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
				// Formatted cells receive an extra fetched argument. Every AddFormattedCell call
				// in this file passes the text for key 26516.
				writer.AddFormattedCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
				writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(12366)], 1, 1, 2, 5, fontContent, null);
				writer.AddFormattedCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(22108)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
				writer.AddFormattedCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
				// This column is converted to decimal, rounded to 4 places with MathRound, then
				// printed with ToString. The last column, by contrast, prints its field as stored.
				writer.AddTableCell(pdfPTable, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(current.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 4).ToString(), 1, 1, 2, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(18930)], 1, 1, 2, 5, fontContent, null);
			}
			// The total row is written only when printing is enabled. num has already been
			// computed either way.
			if (entry.ReportTableSum.IsPrint)
			{
				Font fontSum = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
				// Seven single-span cells fill one row. The fetched label sits under the second
				// column and the rounded total sits under the seventh, the column that was summed.
				writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, fontSum, null);
				writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fontSum, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, fontSum, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, fontSum, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, fontSum, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, fontSum, null);
				// The total is rounded to 2 places only here, after summing. For example, 1.004 +
				// 2.004 = 3.008 is rounded once rather than each row being rounded first.
				writer.AddTableCell(pdfPTable, WriteCommon.MathRound(num, 2).ToString(), 1, 1, 2, 5, fontSum, null);
			}
			// The table is attached only after all rows are added. The page break that follows
			// makes the next chapter start on a fresh page.
			writer.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Builds a six-column table from every row in data.ListGfsj. One kind of row is not
		/// printed and instead supplies the value for the total row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteStatusChapter(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			writer.SetPageLayout(1);
			Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
			var title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
			title.Alignment = Element.ALIGN_CENTER;
			section.Add(title);
			Font fontHeader = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
			Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
			Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// The six relative widths total 17. Each body row writes six single-span cells to
			// match them.
			float[] widths = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = writer.CreateTable(widths);
			pdfPTable.HeaderRows = 1;
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37908), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37926), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fontHeader, null);
			decimal num = 0m;
			foreach (QingBiaoData current in data.ListGfsj)
			{
				// A row whose key-22338 field equals the text fetched with key 18910 is treated as
				// the total source and adds no cells. Every other row becomes a table row.
				if (current.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(18910))
				{
					// This is an assignment, not a sum. If several rows match, the last one wins.
					// If none match, num stays 0 and the sum row shows the formatted zero.
					num = WriteCommon.ConvertToDecimal(current.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
				}
				else
				{
					writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
					writer.AddFormattedCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
					// This column goes through AddTableCell without the format argument, unlike
					// the formatted column before it.
					writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, fontContent, null);
					// ConvertToJe formats the amount columns and ConvertToFl formats the column
					// keyed 18922. Both take the raw text from DicData.
					writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(current.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]), 1, 1, 2, 5, fontContent, null);
					writer.AddTableCell(pdfPTable, WriteCommon.ConvertToFl(current.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 1, 1, 2, 5, fontContent, null);
					writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(current.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, fontContent, null);
				}
			}
			if (entry.ReportTableSum.IsPrint)
			{
				Font fontSum = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
				// The second numeric argument is the column span. The label spans 5 columns and
				// the total takes 1, giving the table's 6.
				writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, fontSum, null);
				// The total is rounded to 2 places, turned to text, then passed through
				// ConvertToJe like the amount cells above it.
				writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()), 1, 1, 2, 5, fontSum, null);
			}
			writer.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Builds a thirteen-column table from the ListQtxmEx rows that pass IsDataType40. Each row
		/// holds three fixed cells and then one cell per child, padded to ten.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteChildrenChapter(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			writer.SetPageLayout(1);
			Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
			var title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
			title.Alignment = Element.ALIGN_CENTER;
			section.Add(title);
			Font fontHeader = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
			Font fontContent = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
			Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Thirteen relative widths: an index-width column, two columns of width 3, and eleven
			// of width 2 for the amount and the ten child slots.
			float[] widths = new float[]
			{
				1f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = writer.CreateTable(widths);
			pdfPTable.HeaderRows = 1;
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37944), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37958), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37972), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37986), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38000), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38014), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38028), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38042), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38056), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38070), 1, 1, 1, 5, fontHeader, null);
			writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38084), 1, 1, 1, 5, fontHeader, null);
			decimal num = 0m;
			foreach (QingBiaoData current in data.ListQtxmEx.Where(PredicateCache.SharedInstance.IsDataType40))
			{
				writer.AddTableCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontContent, null);
				writer.AddFormattedCell(pdfPTable, current.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fontContent, NativeCryptoHelper.DecryptPayloadText(26516), null);
				// num sums the key-38098 field of each parent row. The same field is printed in
				// the third column through ConvertToJe.
				num += WriteCommon.ConvertToDecimal(current.DicData[NativeCryptoHelper.DecryptPayloadText(38098)]);
				writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(current.DicData[NativeCryptoHelper.DecryptPayloadText(38098)].ToString()), 1, 1, 2, 5, fontContent, null);
				// The child count is taken before the loop so the padding loop knows how many of
				// the ten slots remain.
				int count = current.Children.Count;
				foreach (QingBiaoData current2 in current.Children)
				{
					// Each child adds one cell. Its key-38110 field is converted to decimal and
					// back to text before ConvertToJe formats it.
					writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(current2.DicData[NativeCryptoHelper.DecryptPayloadText(38110)]).ToString()), 1, 1, 2, 5, fontContent, null);
				}
				// The loop pads the row to ten child cells, so 3 + 10 = 13 slots. For example, 4
				// children give 6 empty cells. A row is complete at 13 cells only when there are
				// at most ten children.
				for (int i = count; i < 10; i++)
				{
					writer.AddTableCell(pdfPTable, "", 1, 1, 2, 5, fontContent, null);
				}
			}
			if (entry.ReportTableSum.IsPrint)
			{
				Font fontSum = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
				// The label spans 2 columns, the total fills the third, and ten blank cells
				// follow, giving 2 + 1 + 10 = 13.
				writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, fontSum, null);
				// num is turned to text, converted back to decimal, rounded to 2 places, then
				// formatted. This cell and the blanks use the content font, while the label uses
				// the sum font.
				writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(num.ToString()), 2).ToString()), 1, 1, 2, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
				writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, fontContent, null);
			}
			// The finished table is added to the section, and NewPage ends the section's page so
			// later content starts fresh.
			writer.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}
	}
}
