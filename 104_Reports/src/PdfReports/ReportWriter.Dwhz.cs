/*
 * Builds two PDF summary reports from the XML nodes returned by globalCache.ReadNodes, one with
 * three amount columns (WriteDwhz) and one with five (WriteDwhz_Zjht). Each report makes a titled
 * chapter and a table with a nested two-level header. It then writes one row per node and a
 * closing totals row, and appends the table to the chapter and the chapter to pdfGenerate. Cells
 * are written through pdfGenerate's own calls rather than to the returned table, so the order of
 * calls decides which column each value lands in. The font set just before a call applies to the
 * cells that follow it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using GlobalCache = PdfWriterDialog.GlobalCache;
using PDFGenerate = Alvorio.ZTB.Core.PDFGenerate;
using Strings = ResourceStrings.StringLookup;

namespace PdfReports
{
    public partial class ReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Strings.Get(1714), 9f, 1);
			float[] widths = new float[]{1f, 5f, 3f, 3f, 3f};
			// Relative widths 1:5:3:3:3 over five columns; HeaderRows = 1 marks the first row as
			// the header that iTextSharp repeats on each new page.
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(Strings.Get(1722));
			pdfGenerate.AddToCell2(Strings.Get(104780));
			pdfGenerate.AddToCell2(Strings.Get(1882));
			widths = new float[]{2f, 2f};
			// The three plain header cells fill columns 1–3, and this nested table spans the
			// remaining two (1 + 1 + 1 + 2 = 5). Its first cell spans both of its columns above
			// the two sub-headings.
			PdfPTable partsHeader = pdfGenerate.CreatePDFTable(widths);
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(310590), 1, 2));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(100278)));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(100260)));
			pdfGenerate.AddToCell2((IElement)partsHeader, 1, 2);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailedSummaryTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Strings.Get(1714), 9f, 1);
			float[] widths = new float[]{1f, 5f, 3f, 3f, 3f, 3f, 3f};
			// Same layout as the summary table, with seven columns: three plain header cells plus
			// a nested table spanning four (3 + 4 = 7).
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(Strings.Get(1722));
			pdfGenerate.AddToCell2(Strings.Get(104780));
			pdfGenerate.AddToCell2(Strings.Get(1882));
			widths = new float[]{2f, 2f, 2f, 2f};
			PdfPTable partsHeader = pdfGenerate.CreatePDFTable(widths);
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(310590), 1, 4));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(100248)));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(310634)));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(100278)));
			partsHeader.AddCell(pdfGenerate.CreateCell2(Strings.Get(100288)));
			pdfGenerate.AddToCell2((IElement)partsHeader, 1, 4);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Chapter CreateTitledChapter(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter = pdfGenerate.CreateChapter(Strings.Get(210554));
			pdfGenerate.SetFont(Strings.Get(1714), 18f, 1);
			// The 18-point heading is added before the font is dropped to 9 points, so only the
			// heading uses the larger size.
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Strings.Get(210554)), chapter);
			pdfGenerate.SetFont(Strings.Get(1714), 9f);
			Phrase projectLabel = pdfGenerate.CreatePhrase(Strings.Get(1786));
			Chunk projectName = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(projectLabel, projectName), chapter);
			return chapter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static decimal ReadAmount(XmlElement unit, int keyId)
		{
			string value = unit.GetAttribute(Strings.Get(keyId));
			// An empty attribute is replaced by the fallback string before conversion, so a
			// missing value still yields a number for the totals.
			return GlobalCache.ToDecimal(value == "" ? Strings.Get(2836) : value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddAmountCell(PDFGenerate pdfGenerate, XmlElement unit, int keyId)
		{
			// The cell shows the raw attribute text, not the parsed decimal. An empty attribute
			// therefore prints as empty here while ReadAmount sums the fallback value.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(unit.GetAttribute(Strings.Get(keyId))), 1, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddTotalCell(PDFGenerate pdfGenerate, decimal total)
		{
			// Rounds to two places, with halves going away from zero: 2.345 becomes 2.35 and
			// -2.345 becomes -2.35.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter = CreateTitledChapter(pdfGenerate, globalCache);
			PdfPTable table = CreateSummaryTable(pdfGenerate);
			decimal amountTotal = 0m;
			decimal firstPartTotal = 0m;
			decimal secondPartTotal = 0m;
			int rowNumber = 1;
			pdfGenerate.SetFont(Strings.Get(1714), 9f);
			XmlNodeList units = globalCache.ReadNodes(Strings.Get(211148));
			// With no nodes, only the totals row is written, and each total is 0.
			foreach (XmlNode node in units)
			{
				// The cast throws InvalidCastException if ReadNodes returns a node that is not an
				// element.
				XmlElement unit = (XmlElement)node;
				// Post-increment numbers the rows 1, 2, 3 in node order.
				pdfGenerate.AddToCell2((rowNumber++).ToString());
				pdfGenerate.AddToCell2(unit.GetAttribute(Strings.Get(41122)), 0, Strings.Get(96172), 1, 1);
				decimal amount = ReadAmount(unit, 100230);
				decimal firstPart = ReadAmount(unit, 100278);
				decimal secondPart = ReadAmount(unit, 100260);
				// These three calls must match the header order of the nested columns; swapping
				// them puts values under the wrong heading.
				AddAmountCell(pdfGenerate, unit, 100230);
				AddAmountCell(pdfGenerate, unit, 100278);
				AddAmountCell(pdfGenerate, unit, 100260);
				amountTotal += amount;
				firstPartTotal += firstPart;
				secondPartTotal += secondPart;
			}
			// The empty cell and the label fill the number and name columns, so each total lines
			// up under its amount column.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(Strings.Get(310612));
			AddTotalCell(pdfGenerate, amountTotal);
			AddTotalCell(pdfGenerate, firstPartTotal);
			AddTotalCell(pdfGenerate, secondPartTotal);
			pdfGenerate.AddInChapter(table, chapter);
			// The chapter is appended only after the table is complete, so every row, including
			// the totals, appears in the output.
			pdfGenerate.AddInChapter(chapter, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDwhz_Zjht(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter = CreateTitledChapter(pdfGenerate, globalCache);
			PdfPTable table = CreateDetailedSummaryTable(pdfGenerate);
			pdfGenerate.SetFont(Strings.Get(1714), 9f);
			decimal amountTotal = 0m;
			decimal partATotal = 0m;
			decimal partBTotal = 0m;
			decimal partCTotal = 0m;
			decimal partDTotal = 0m;
			int rowNumber = 1;
			XmlNodeList units = globalCache.ReadNodes(Strings.Get(211148));
			foreach (XmlNode node in units)
			{
				XmlElement unit = (XmlElement)node;
				pdfGenerate.AddToCell2((rowNumber++).ToString());
				pdfGenerate.AddToCell2_Left(unit.GetAttribute(Strings.Get(41122)), 1, 1);
				decimal amount = ReadAmount(unit, 100230);
				decimal partA = ReadAmount(unit, 100248);
				decimal partB = ReadAmount(unit, 100260);
				decimal partC = ReadAmount(unit, 100278);
				decimal partD = ReadAmount(unit, 100288);
				// Amount cells are written in key order 100230, 100248, 100260, 100278, 100288,
				// and the totals row follows the same order.
				AddAmountCell(pdfGenerate, unit, 100230);
				AddAmountCell(pdfGenerate, unit, 100248);
				AddAmountCell(pdfGenerate, unit, 100260);
				AddAmountCell(pdfGenerate, unit, 100278);
				AddAmountCell(pdfGenerate, unit, 100288);
				amountTotal += amount;
				partCTotal += partC;
				partBTotal += partB;
				partDTotal += partD;
				partATotal += partA;
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(Strings.Get(310612));
			AddTotalCell(pdfGenerate, amountTotal);
			AddTotalCell(pdfGenerate, partATotal);
			AddTotalCell(pdfGenerate, partBTotal);
			AddTotalCell(pdfGenerate, partCTotal);
			AddTotalCell(pdfGenerate, partDTotal);
			pdfGenerate.AddInChapter(table, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
