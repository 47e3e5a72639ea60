/*
 * Writes a PDF section with a four-column table of amounts from every XML node matched by a path
 * in the global cache's document. Matched nodes are listed in document order as a flat list, with
 * no grouping and no total row. A node whose attribute at key 8656 equals entry 11814 gets one
 * cell covering the first two columns; any other node gets two separate cells there, and both
 * kinds end with two formatted amount cells.
 */
using System.Data;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfReports
{
	public partial class DwgcReportWriter
	{
		/// <summary>
		/// Header for widths 1, 5, 2 and 2; the font is set after the table is created but before
		/// the header cells.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			float[] widths = new float[]{1f, 5f, 2f, 2f};
			PdfPTable table = pdf.CreatePDFTable(4, widths);
			table.HeaderRows = 1;
			pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdf.AddToCell2(StringResources.StringTable.GetString(8));
			pdf.AddToCell2(StringResources.StringTable.GetString(134230));
			pdf.AddToCell2(StringResources.StringTable.GetString(330));
			pdf.AddToCell2(StringResources.StringTable.GetString(134242));
			return table;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(134264), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(134264)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// SelectNodes returns an empty list when nothing matches, leaving a table with only
			// its header row.
			XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(134728));
			foreach (XmlNode node in nodes)
			{
				XmlElement item = (XmlElement)node;
				if (item.GetAttribute(StringResources.StringTable.GetString(8656)) == StringResources.StringTable.GetString(11814))
				{
					// The arguments 1, 2 let this single cell stand in for the two cells of the
					// else branch, keeping the row at four columns.
					pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 2);
				}
				else
				{
					pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(2354)));
					pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
				}
				// Both amount columns, read from keys 2632 and 9236, are formatted through
				// ConvertJE.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(2632))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(9236))), 1, 1);
			}
			// All rows are written before the table is added to the section and NewSectionPage is
			// called.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
