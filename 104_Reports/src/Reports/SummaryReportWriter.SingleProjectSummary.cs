/*
 * Builds a PDF chapter with a heading, a caption phrase and a six-column table holding one
 * numbered row per XML node, followed by a totals row. WriteDxhz drives the flow: CreateTable adds
 * the header, WriteRows adds body cells, then WriteDxhz writes the totals from four static
 * accumulators. WriteRows and WriteDxhz share the static row counter and totals, so the totals row
 * is correct only after WriteRows has run. WriteDxhz then resets that shared state for the next
 * call.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace Reports
{
	public partial class SummaryReportWriter
	{
		/// <summary>
		/// Running sums that WriteRows adds to for each row and WriteDxhz writes out in the last
		/// row.
		/// </summary>
		private static decimal totalFirst;
		private static decimal totalSecond;
		private static decimal totalThird;
		private static decimal totalFourth;
		/// <summary>
		/// Next row number to print; it starts at 1 and is reset to 1 after each table.
		/// </summary>
		private static int rowNumber = 1;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate pdf, GlobalCache cache)
		{
			pdf.SetFont(Resources.StringTable.Get(48), 9f, 1);
			// Relative column widths: they sum to 18, so the first column gets 1/18 of the table
			// width and the second gets 5/18.
			float[] array = new float[6]
			{
					1f,
					5f,
					3f,
					3f,
					3f,
					3f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(6, array);
			// In iTextSharp the first row is a header that repeats on each page the table spans.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(Resources.StringTable.Get(56));
			pdf.AddToCell2(Resources.StringTable.Get(99966));
			pdf.AddToCell2(Resources.StringTable.Get(3068));
			// A nested table of three equal columns. Its first cell has the arguments 1, 3, like
			// the nested table itself, so the nested table fills the last three of the six
			// columns.
			array = new float[3]
			{
					2f,
					2f,
					2f
			};
			PdfPTable pdfPTable2 = pdf.CreatePDFTable(array);
			pdfPTable2.AddCell(pdf.CreateCell2(Resources.StringTable.Get(108326), 1, 3));
			pdfPTable2.AddCell(pdf.CreateCell2(Resources.StringTable.Get(16648)));
			pdfPTable2.AddCell(pdf.CreateCell2(Resources.StringTable.Get(14408)));
			pdfPTable2.AddCell(pdf.CreateCell2(Resources.StringTable.Get(15492)));
			pdf.AddToCell2((IElement)pdfPTable2, 1, 3);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDxhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter =
				pdfGenerate.CreateChapter(Resources.StringTable.Get(108942));
			pdfGenerate.SetFont(Resources.StringTable.Get(48), 18f, 1);
			pdfGenerate.AddInChapter(
				pdfGenerate.CreateParagraph(1, Resources.StringTable.Get(108942)), chapter);
			pdfGenerate.SetFont(Resources.StringTable.Get(48), 9f);
			Phrase element =
				pdfGenerate.CreatePhrase(Resources.StringTable.Get(236));
			Chunk element2 = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(element, element2), chapter);
			PdfPTable pdfPTable = CreateTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(Resources.StringTable.Get(48), 9f);
			XmlNode xmlNode = globalCache.ReadNode(Resources.StringTable.Get(108968));
			WriteRows(pdfGenerate, globalCache, xmlNode);
			// The label spans two columns, which with the four single cells after it fills six
			// columns.
			pdfGenerate.AddToCell2(Resources.StringTable.Get(1594), 1, 2);
			// MidpointRounding.AwayFromZero rounds 12.345 to 12.35, where the default banker's
			// rounding gives 12.34.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalFirst, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalSecond, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalThird, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalFourth, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The reset follows the totals row, so the next call starts at row 1 with zero sums.
			rowNumber = 1;
			totalFirst = 0m;
			totalSecond = 0m;
			totalThird = 0m;
			totalFourth = 0m;
			pdfGenerate.AddInSection(pdfPTable, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteRows(Alvorio.ZTB.Core.PDFGenerate pdf, GlobalCache cache, XmlNode node)
		{
			foreach (XmlNode item in node.SelectNodes(Resources.StringTable.Get(109068)))
			{
				// These stay zero when a row has no child node.
				decimal num = 0m;
				decimal num2 = 0m;
				XmlElement xmlElement = (XmlElement)item;
				// The post-increment prints the current number, so the first row shows 1 and the
				// counter becomes 2.
				pdf.AddToCell2((rowNumber++).ToString());
				pdf.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
				XmlNode xmlNode = item.SelectSingleNode(Resources.StringTable.Get(109100));
				if (xmlNode != null)
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode;
					// GetAttribute returns an empty string for a missing attribute, and such
					// values are swapped for a string table value before conversion.
					// Convert.ToDecimal throws on text that is not a number.
					num = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(108434)) == "") ? Resources.StringTable.Get(2338) : xmlElement2.GetAttribute(Resources.StringTable.Get(108434)));
					num2 = Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(108476)) == "") ? Resources.StringTable.Get(2338) : xmlElement2.GetAttribute(Resources.StringTable.Get(108476)));
					// The cell shows the raw attribute text, while the total adds its converted
					// value.
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Resources.StringTable.Get(18542))), 1, 1);
					// Shows the two values summed and rounded, for example 1.005 + 2 gives 3.01.
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(num2 + num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Resources.StringTable.Get(108530))), 1, 1);
					pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Resources.StringTable.Get(108554))), 1, 1);
					totalFirst += Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(18542)) == "") ? Resources.StringTable.Get(2338) : xmlElement2.GetAttribute(Resources.StringTable.Get(18542)));
					totalSecond += num2 + num;
					totalThird += Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(108530)) == "") ? Resources.StringTable.Get(2338) : xmlElement2.GetAttribute(Resources.StringTable.Get(108530)));
					totalFourth += Convert.ToDecimal((xmlElement2.GetAttribute(Resources.StringTable.Get(108554)) == "") ? Resources.StringTable.Get(2338) : xmlElement2.GetAttribute(Resources.StringTable.Get(108554)));
				}
				else
				{
					// Four empty cells keep the row six columns wide and leave the totals
					// unchanged.
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
				}
			}
		}
	}
}
