/*
 * Builds one PDF chapter with a title, a label-and-value line and a six-column summary table, then
 * fills that table with two rows of totals read from XML in the global cache. CreateSummaryTable
 * builds the table and its header; WriteDxhz writes everything else. The PDFGenerate object is
 * shared state: SetFont calls come before the text they style. AddToCell2-style calls take no
 * table argument, so they go to whichever table the generator currently targets.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.DetailedCostSheet
{
	public class SummaryReport
	{
		/// <summary>
		/// Column widths 1:5:3:3:3:3 are relative, out of 18 units, so the second column gets 5/18,
		/// about 28% of the width. HeaderRows = 1 makes the first row a header row in iTextSharp.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(LocalizedStrings.StringResources.GetString(2178), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				5f,
				3f,
				3f,
				3f,
				3f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(6, widths);
			pdfPTable.HeaderRows = 1;
			// These header cells name no table, so they must come after CreatePDFTable above.
			o.AddToCell2(LocalizedStrings.StringResources.GetString(2282));
			o.AddToCell2(LocalizedStrings.StringResources.GetString(5570));
			o.AddToCell2(LocalizedStrings.StringResources.GetString(2314));
			widths = new float[]
			{
				2f,
				2f,
				2f
			};
			// The inner three-column table has equal widths. Its first cell is created with
			// arguments (1, 3) and the next three are plain cells. The whole inner table is then
			// added as one header cell of the outer table.
			iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(widths);
			pdfPTable2.AddCell(o.CreateCell2(LocalizedStrings.StringResources.GetString(4214), 1, 3));
			pdfPTable2.AddCell(o.CreateCell2(LocalizedStrings.StringResources.GetString(4230)));
			pdfPTable2.AddCell(o.CreateCell2(LocalizedStrings.StringResources.GetString(4248)));
			pdfPTable2.AddCell(o.CreateCell2(LocalizedStrings.StringResources.GetString(4272)));
			o.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDxhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ReportDialog.GlobalCache globalCache)
		{
			// All four totals start at zero, so a list with no matching elements leaves its column
			// at 0.
			decimal num = new decimal(0);
			decimal num2 = new decimal(0);
			decimal num3 = new decimal(0);
			decimal num4 = new decimal(0);
			iTextSharp.text.Chapter chapterNumAdd = pdfGenerate.CreateChapter(LocalizedStrings.StringResources.GetString(8180));
			pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(4316), 16f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringResources.GetString(8180)), chapterNumAdd);
			pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(4316), 12f, 1);
			// The label phrase and the value chunk use different fonts, and AddChunk joins them
			// into one line.
			iTextSharp.text.Phrase item = pdfGenerate.CreatePhrase(LocalizedStrings.StringResources.GetString(3348));
			pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(4324), 12f);
			iTextSharp.text.Chunk item2 = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(item, item2), chapterNumAdd);
			// CreateSummaryTable sets its own header font, so the body font is set again
			// afterwards.
			iTextSharp.text.pdf.PdfPTable pdfPTable = SummaryReport.CreateSummaryTable(pdfGenerate);
			pdfGenerate.SetFont(LocalizedStrings.StringResources.GetString(2178), 10f);
			XmlNode node = globalCache.ReadNode(LocalizedStrings.StringResources.GetString(82));
			XmlElement xmlElement = (XmlElement)node;
			pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(3734));
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(LocalizedStrings.StringResources.GetString(5586)).ToString(), 1, 1);
			node = globalCache.ReadNode(LocalizedStrings.StringResources.GetString(8));
			xmlElement = (XmlElement)node;
			// GetAttribute returns "" for both a missing and an empty attribute, so both cases use
			// resource 66 instead. Text that isn't numeric makes Convert.ToDecimal throw
			// FormatException, and the report stops.
			num = Convert.ToDecimal((xmlElement.GetAttribute(LocalizedStrings.StringResources.GetString(54)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement.GetAttribute(LocalizedStrings.StringResources.GetString(54)));
			// The first row prints num as converted, without rounding.
			pdfGenerate.AddToCell2_Right(num.ToString(), 1, 1);
			XmlNodeList nodeList = globalCache.ReadNodes(LocalizedStrings.StringResources.GetString(5602));
			// num2 sums the shared amount attribute (resource 2402) over the elements in this list
			// whose selector attribute matches.
			foreach (XmlNode xmlNode in nodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				if (xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(3558)) == LocalizedStrings.StringResources.GetString(3790))
				{
					num2 += Convert.ToDecimal((xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)));
				}
			}
			// num3 sums over this list and the next one, both filtered on resource 3734, which is
			// also the first row's label.
			nodeList = globalCache.ReadNodes(LocalizedStrings.StringResources.GetString(5662));
			foreach (XmlNode xmlNode in nodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				if (xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(3558)) == LocalizedStrings.StringResources.GetString(3734))
				{
					num3 += Convert.ToDecimal((xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)));
				}
			}
			nodeList = globalCache.ReadNodes(LocalizedStrings.StringResources.GetString(8206));
			foreach (XmlNode xmlNode in nodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				if (xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(3558)) == LocalizedStrings.StringResources.GetString(3734))
				{
					num3 += Convert.ToDecimal((xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)));
				}
			}
			// This list uses a different selector attribute. Matches on 3964 add to num4, and
			// matches on 3734 add a different attribute (5276) to num2. Because of the else-if,
			// each element adds at most once, and elements that match neither value are skipped.
			nodeList = globalCache.ReadNodes(LocalizedStrings.StringResources.GetString(5752));
			foreach (XmlNode xmlNode in nodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode;
				if (xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(3422)) == LocalizedStrings.StringResources.GetString(3964))
				{
					num4 += Convert.ToDecimal((xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(2402)));
				}
				else if (xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(3422)) == LocalizedStrings.StringResources.GetString(3734))
				{
					num2 += Convert.ToDecimal((xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(5276)) == "") ? LocalizedStrings.StringResources.GetString(66) : xmlElement2.GetAttribute(LocalizedStrings.StringResources.GetString(5276)));
				}
			}
			// Rounding is to two places with AwayFromZero, so 2.345 becomes 2.35; the default
			// banker's rounding would give 2.34.
			pdfGenerate.AddToCell2_Right(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			pdfGenerate.AddToCell2_Right(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			pdfGenerate.AddToCell2_Right(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			// The second row's label takes (1, 2), where the other cells take (1, 1). After it
			// come all four totals, including num, rounded here.
			pdfGenerate.AddToCell2(LocalizedStrings.StringResources.GetString(4164), 1, 2);
			pdfGenerate.AddToCell2_Right(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			pdfGenerate.AddToCell2_Right(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			pdfGenerate.AddToCell2_Right(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			pdfGenerate.AddToCell2_Right(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
			// The table goes into the chapter only after both rows are written, and then the
			// chapter is passed on with true.
			pdfGenerate.AddInSection(pdfPTable, chapterNumAdd);
			pdfGenerate.AddInChapter(chapterNumAdd, true);
		}
	}
}
