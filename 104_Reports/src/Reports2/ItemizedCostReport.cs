/*
 * Writes a PDF section of itemized rows from globalCache.doc_temp, with seven cells per row and a
 * total row at the end. WriteItemizedReport creates the section under globalCache.chap and adds a
 * heading and an info line. It then builds the table through CreateTable, fills it through
 * pdfGenerate, and adds the table to the section. One attribute is both shown in the last column
 * and summed for the total.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports2
{
	public class ItemizedCostReport
	{
		/// <summary>
		/// Seven columns with widths 1, 4 and five times 2 (sum 15), 9-point text, and a header row
		/// repeated on each page the table continues onto.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, array);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(854));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(862));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(11928));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(11946));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(10296));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(11958));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(2638));
			return pdfPTable;
		}

		public static void WriteItemizedReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(Localization.StringTable.GetString(11972), 1, globalCache.chap);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.GetString(11972)), section);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.GetString(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.GetString(7136) + globalCache.strDwgcBH + Localization.StringTable.GetString(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = ItemizedCostReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Localization.StringTable.GetString(11994));
			decimal num = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// The amount is parsed before any cell of the row is added, so a non-numeric value
				// throws before the row starts. An empty value falls back to a string-table entry.
				// For example, rows holding "12.5" and "7.25" give num 19.75.
				decimal val = Convert.ToDecimal((xmlElement.GetAttribute(Localization.StringTable.GetString(11726)) == "") ? Localization.StringTable.GetString(2786) : xmlElement.GetAttribute(Localization.StringTable.GetString(11726)));
				num += val;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(Localization.StringTable.GetString(854)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(862)), 1, 1);
				// The third column shows a different attribute from the one summed; only the
				// seventh column feeds the total.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.GetString(12048))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(11946)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(10296)), 1, 1);
				// This column is formatted with ConvertFl, not the ConvertJE used for the amount
				// columns.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(Localization.StringTable.GetString(10474))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.GetString(11726))), 1, 1);
			}
			// The label spans six columns and the total fills the seventh, which keeps the row at
			// seven cells.
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(3726), 1, 6);
			// Rounds to two decimals with midpoints away from zero, so 0.005 becomes 0.01.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
