/*
 * Renders one report section in a PDF chapter: a large title, an introductory line built from two
 * globalCache strings, and a four-column table of entries read from an XML node in globalCache.
 * Cells are added through pdfGenerate rather than to the returned table directly, so CreateTable
 * must run before any rows are written. Matching entries are summed while being written, and the
 * sum ends the table as a total row.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Management;
using System.Runtime.CompilerServices;

namespace Reports.Pdf4
{
	public class CostSummaryReport
	{
		/// <summary>
		/// Sets the 9-point font, creates a four-column table with relative widths 3:5:2:2, and
		/// writes its four header cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			float[] widths = new float[]
			{
				3f,
				5f,
				2f,
				2f
			};
			PdfPTable result = pdfGenerate.CreatePDFTable(4, widths);
			// Marks the first row as a header, so iTextSharp repeats it on each page the table
			// spans.
			result.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4206));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(16));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(66));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(330));
			return result;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(18834), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(18834)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
			Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, c), section);
			PdfPTable pdfPTable = CostSummaryReport.CreateTable(pdfGenerate);
			// Running total of the amount attribute over every entry written to the table.
			double num = 0.0;
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(16940));
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// Children with this local name are groups. Their own children are filtered and
				// written the same way, and the group itself never gets a row.
				if (xmlNode2.LocalName == StringResources.StringTable.GetString(16902))
				{
					foreach (XmlElement xmlElement2 in xmlNode2.ChildNodes)
					{
						if (xmlElement2.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4826))
						{
							num += Convert.ToDouble((xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)));
							pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(4306)));
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
						}
					}
					continue;
				}
				if (xmlElement.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4826))
				{
					num += Convert.ToDouble((xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4306)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
				}
			}
			// The total label spans two columns, so together with the amount and the empty cell it
			// fills all four.
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 2);
			// Rounds away from zero to two decimals, so 0.125 becomes 0.13 rather than the
			// banker's 0.12.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is added to the section only after all its rows have been written.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
