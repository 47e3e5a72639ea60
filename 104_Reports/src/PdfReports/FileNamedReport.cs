/*
 * Builds one PDF section that lists selected XML elements from globalCache.doc_temp in a
 * five-column table and ends it with a rounded total. Jsfs picks one of two section titles and
 * headings, each wrapping filemc between fixed strings. An attribute on each element decides
 * whether the element is skipped, listed only, or listed and added to the total. CreateTable must
 * run before the loop, since cells go through pdfGenerate in column order, five per row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public class FileNamedReport
	{
		/// <summary>
		/// Five header cells with relative widths 1:4:2:2:3. HeaderRows repeats the first row on
		/// each page the table spans.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(145506));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
			return table;
		}

		/// <summary>
		/// Jsfs is compared with one fixed string only; any other value, null included, takes the
		/// second branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs, string filemc)
		{
			Section section = null;
			if (Jsfs == StringResources.StringTable.VG969pDU4y(2130))
			{
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147320), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(243654) + filemc + StringResources.StringTable.VG969pDU4y(148902)), section);
			}
			else
			{
				section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147406), 1, globalCache.chap);
				pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(243692) + filemc + StringResources.StringTable.VG969pDU4y(148954)), section);
			}
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(137546));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = FileNamedReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(150168));
			decimal total = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				// Routing on this attribute works in three ways: the three values tested first are
				// listed and summed, the value tested next is skipped with no cells at all, and
				// any other value is listed without being added.
				string attribute = xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(149714));
				if (attribute != StringResources.StringTable.VG969pDU4y(5156) && attribute != StringResources.StringTable.VG969pDU4y(5170) && attribute != StringResources.StringTable.VG969pDU4y(5194))
				{
					if (attribute != StringResources.StringTable.VG969pDU4y(5248))
					{
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(137284)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(139694)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(140750))), 1, 1);
						// The fourth column stays blank in every data row.
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
					}
				}
				else
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(137284)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(139694)), 1, 1);
					// The sum runs before the amount cell is added, so an unparsable amount throws
					// before this row is complete. An empty amount is replaced by a fixed string
					// first.
					total += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(140750)) == "") ? StringResources.StringTable.VG969pDU4y(2130) : xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(140750)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(140750))), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135448)), 1, 1);
				}
			}
			// The footer row makes four calls for five columns. The total therefore lands in the
			// third column, under the summed amounts, only if the (1, 2) arguments make the label
			// cover two cells.
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(150206), 1, 2);
			// AwayFromZero rounding turns 2.005 into 2.01.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table joins the section only once its footer is complete, and NewSectionPage
			// follows it.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
