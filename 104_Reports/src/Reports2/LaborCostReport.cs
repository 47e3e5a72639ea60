/*
 * Writes a PDF section with one row for each selected element of globalCache.doc_temp and a total
 * of one amount attribute. WriteLaborReport creates the section under globalCache.chap and adds a
 * heading and an info line. It gets a seven-column table from CreateTable, fills it through
 * pdfGenerate, and adds the table to the section. Every row must supply seven cells to keep the
 * columns aligned.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports2
{
	public class LaborCostReport
	{
		/// <summary>
		/// Columns weighted 1,3,3,2,2,2,2 out of 15. The header row repeats on every page the table
		/// spans.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			float[] array = new float[]
			{
				1f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, array);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(854));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(8624));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(12278));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(12290));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(11674));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(9658));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(874));
			return pdfPTable;
		}

		public static void WriteLaborReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(Localization.StringTable.GetString(12308), 1, globalCache.chap);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.GetString(12308)), section);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.GetString(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.GetString(7136) + globalCache.strDwgcBH + Localization.StringTable.GetString(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = LaborCostReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Localization.StringTable.GetString(12336));
			decimal num = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(Localization.StringTable.GetString(854)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(8624)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(12278)), 1, 1);
				// The amount goes under the fourth header. The fifth and sixth columns are left
				// blank in every row, and the seventh takes the last attribute.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(874)), 1, 1);
				// Sums the same attribute shown as the amount, after that row's cells are written.
				// An empty value is replaced by a string-table fallback, and non-numeric text
				// makes Convert.ToDecimal throw.
				decimal val = Convert.ToDecimal((xmlElement.GetAttribute(Localization.StringTable.GetString(11726)) == "") ? Localization.StringTable.GetString(2786) : xmlElement.GetAttribute(Localization.StringTable.GetString(11726)));
				num += val;
			}
			// The label spans three columns so the total lands under the amount column. The three
			// blanks after it complete the row: 3 + 1 + 3 = 7.
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(3726), 1, 3);
			// Rounds to two places with midpoints away from zero, so 3.335 becomes 3.34.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
