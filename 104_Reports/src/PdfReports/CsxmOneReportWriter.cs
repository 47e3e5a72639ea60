/*
 * Builds one section of a PDF report from an XML tree in the global cache: a title, a line joining
 * strDwgcMC and strDwgcBH with table entries, and a nine-column table. Each child of the selected
 * root yields a row, and each element child of that node yields a row below it with a blank second
 * column. Only top-level rows whose attribute at key 1722 matches one of three entries feed the
 * decimal total in the closing row. Cells go through pdfGenerate in column order after the table
 * is created, so every row must write exactly nine cells.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfReports
{
	public class CsxmOneReportWriter
	{
		/// <summary>
		/// Creates the table and writes its single header row; HeaderRows = 1 makes iTextSharp
		/// repeat that row on each new page.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
			// Nine widths, one per column, summing to 23; a column change must update this array,
			// the count below and every row writer together.
			float[] widths = new float[]{1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f};
			PdfPTable table = pdf.CreatePDFTable(9, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2(StringResources.StringTable.GetString(8));
			pdf.AddToCell2(StringResources.StringTable.GetString(16));
			pdf.AddToCell2(StringResources.StringTable.GetString(318));
			pdf.AddToCell2(StringResources.StringTable.GetString(8072));
			pdf.AddToCell2(StringResources.StringTable.GetString(8164));
			pdf.AddToCell2(StringResources.StringTable.GetString(8180));
			pdf.AddToCell2(StringResources.StringTable.GetString(8318));
			pdf.AddToCell2(StringResources.StringTable.GetString(8336));
			pdf.AddToCell2(StringResources.StringTable.GetString(92));
			return table;
		}
		/// <summary>
		/// The caller supplies the chapter through globalCache.chap and the XML through
		/// globalCache.doc_temp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(8240), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(8240)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// SelectSingleNode returns null when nothing matches, and the loop would then throw on
			// ChildNodes.
			XmlNode rootNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(8356));
			decimal total;
			total = default(decimal);
			foreach (XmlNode itemNode in rootNode.ChildNodes)
			{
				// Each child of the root is cast to XmlElement, so a text or comment node directly
				// under it throws InvalidCastException.
				XmlElement item = (XmlElement)itemNode;
				pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(2354)));
				pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(3456)));
				pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
				pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(8392)), 1, 1);
				// Rows failing this test are still printed with their amount but left out of the
				// total.
				if ((item.GetAttribute(StringResources.StringTable.GetString(1722)) == StringResources.StringTable.GetString(1734) || item.GetAttribute(StringResources.StringTable.GetString(1722)) == StringResources.StringTable.GetString(408)) || item.GetAttribute(StringResources.StringTable.GetString(1722)) == StringResources.StringTable.GetString(3252))
				{
					// GetAttribute returns an empty string for a missing attribute, so entry 408
					// is substituted before conversion; a non-numeric value makes
					// Convert.ToDecimal throw FormatException.
					total += Convert.ToDecimal((item.GetAttribute(StringResources.StringTable.GetString(2632)) == "") ? StringResources.StringTable.GetString(408) : item.GetAttribute(StringResources.StringTable.GetString(2632)));
				}
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(item.GetAttribute(StringResources.StringTable.GetString(8156))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(2632))), 1, 1);
				// The two blank cells fill columns seven and eight so the last cell lands in
				// column nine.
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
				// Child rows repeat the parent layout but are never added to the total.
				foreach (XmlElement child in itemNode.ChildNodes)
				{
					pdfGenerate.AddToCell2(child.GetAttribute(StringResources.StringTable.GetString(2354)));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(child.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
					pdfGenerate.AddToCell2_Left(child.GetAttribute(StringResources.StringTable.GetString(8392)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(child.GetAttribute(StringResources.StringTable.GetString(8156))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute(StringResources.StringTable.GetString(2632))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left(child.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
				}
			}
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 5);
			// Rounding away from zero moves a midpoint up in magnitude, so a total of 10.125
			// prints as 10.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// The table is attached only after all rows, including the total, are written.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
