/*
 * Builds a PDF section listing amounts from an XML tree in a three-column table with a closing
 * total row. Nodes under the selected root whose local name matches entry 1812 produce a heading
 * row followed by one row per element child; any other node produces a single row. The total sums
 * the attribute at key 9246 from child rows and single rows, while a heading row's own amount at
 * key 2632 is shown but never added. SetFont is called on the shared pdfGenerate before the cells
 * it is meant to style.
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
	public class CsxmTwoReportWriter
	{
		/// <summary>
		/// Header row for widths 1, 5 and 3; the font is set before the table is created.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
		{
			pdf.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
			float[] widths = new float[]{1f, 5f, 3f};
			PdfPTable table = pdf.CreatePDFTable(3, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2(StringResources.StringTable.GetString(8));
			pdf.AddToCell2(StringResources.StringTable.GetString(318));
			pdf.AddToCell2(StringResources.StringTable.GetString(330));
			return table;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm2(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(8404), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(208), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(8404)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(208), 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
			// The font changes between creating the phrase and the chunk, so the two parts are
			// built under different settings.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(230), 12f);
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// Resets the font after CreateHeaderTable set its own, before any body row is written.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
			XmlNode rootNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(8434));
			decimal total;
			total = default(decimal);
			foreach (XmlNode itemNode in rootNode.ChildNodes)
			{
				XmlElement item = (XmlElement)itemNode;
				if (itemNode.LocalName == StringResources.StringTable.GetString(1812))
				{
					pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(2632))), 1, 1);
					// A heading node with no element children leaves the line-129 font in force
					// for rows that follow.
					foreach (XmlElement child in itemNode.ChildNodes)
					{
						pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
						pdfGenerate.AddToCell2(child.GetAttribute(StringResources.StringTable.GetString(2354)));
						pdfGenerate.AddToCell2_Left(child.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
						// An empty or missing amount becomes entry 408; a non-numeric one throws
						// FormatException.
						total += Convert.ToDecimal((child.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : child.GetAttribute(StringResources.StringTable.GetString(9246)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute(StringResources.StringTable.GetString(9246))), 1, 1);
					}
				}
				else
				{
					// Single rows set no font, so they use whichever was set last.
					pdfGenerate.AddToCell2(item.GetAttribute(StringResources.StringTable.GetString(2354)));
					pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
					total += Convert.ToDecimal((item.GetAttribute(StringResources.StringTable.GetString(9246)) == "") ? StringResources.StringTable.GetString(408) : item.GetAttribute(StringResources.StringTable.GetString(9246)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(9246))), 1, 1);
				}
			}
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 2);
			// With two arguments Math.Round uses banker's rounding: 10.125 becomes 10.12 and
			// 10.135 becomes 10.14, unlike CsxmOneReportWriter.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2).ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
