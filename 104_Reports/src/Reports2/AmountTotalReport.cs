/*
 * Writes one PDF section with a row for each selected XML element of globalCache.doc_temp and a
 * closing total row. WriteZlje adds a heading and an info line to a new section under
 * globalCache.chap, builds a five-column table through CreateTable, and adds cells through
 * pdfGenerate. Last, it places the table in the section. Each row, the total row included, must
 * supply five cells to keep the columns aligned.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports2
{
	public class AmountTotalReport
	{
		/// <summary>
		/// Five columns with relative widths 1,4,2,2,3 (sum 12), 9-point text, and one header row
		/// repeated on every page the table spans.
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
				3f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, array);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(854));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(862));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(1120));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(12132));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(874));
			return pdfPTable;
		}

		public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(Localization.StringTable.GetString(12150), 1, globalCache.chap);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 19f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.GetString(12150)), section);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.GetString(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.GetString(7136) + globalCache.strDwgcBH + Localization.StringTable.GetString(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = AmountTotalReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Localization.StringTable.GetString(12168));
			decimal num = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(Localization.StringTable.GetString(854)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(862)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(Localization.StringTable.GetString(1120)));
				// An empty amount is replaced by the string-table fallback before parsing, and
				// non-numeric text makes Convert.ToDecimal throw. The amount cell below still
				// shows the raw attribute, so an empty amount prints as whatever ConvertJE makes
				// of "".
				decimal val = Convert.ToDecimal((xmlElement.GetAttribute(Localization.StringTable.GetString(12214)) == "") ? Localization.StringTable.GetString(2786) : xmlElement.GetAttribute(Localization.StringTable.GetString(12214)));
				num += val;
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.GetString(12214))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.GetString(874)), 1, 1);
			}
			// Reading the last argument as a column span, the label covers three columns, the
			// total sits under the amount column, and one blank closes the row: 3 + 1 + 1 = 5.
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(3726), 1, 3);
			// Rounds to two places with midpoints away from zero. A sum of 10.125 becomes 10.13,
			// where the default banker's rounding would give 10.12.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
