/*
 * Writes one PDF section of itemized rows read from the cached XML document doc_temp: a heading, a
 * line built from strDwgcMC and strDwgcBH, then a six-column table. Each selected element becomes
 * one row: number, joined name text, rounded amount, two ConvertJE-formatted values and a
 * left-aligned note. When at least one element exists, two summary rows follow, one carrying the
 * total. The section then ends with a call to NewSectionPage.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;

namespace PdfReports
{
	public class ItemizedSummaryWriter
	{
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.GetString(320), 9f, 1);
			float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.GetString(328));
			pdfGenerate.AddToCell2(StringTable.GetString(702));
			pdfGenerate.AddToCell2(StringTable.GetString(722));
			pdfGenerate.AddToCell2(StringTable.GetString(736));
			pdfGenerate.AddToCell2(StringTable.GetString(756));
			pdfGenerate.AddToCell2(StringTable.GetString(412));
			return table;
		}

		public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.GetString(776), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(842)), section);
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateTable(pdfGenerate);
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			decimal total = default(decimal);
			XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringTable.GetString(910));
			// With no matching elements the table keeps only its header row and no summary rows
			// are written.
			if (nodes.Count > 0)
			{
				for (int i = 0; i < nodes.Count; i++)
				{
					XmlElement element = (XmlElement)nodes[i];
					string totalValue = globalCache.ReadNode(StringTable.GetString(974)).Attributes[StringTable.GetString(1050)].Value;
					// An empty attribute is swapped for a fallback string before conversion; any
					// other non-numeric value makes Convert.ToDecimal throw FormatException.
					total = Convert.ToDecimal(totalValue == "" ? StringTable.GetString(688) : totalValue);
					pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(1060)));
					pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(1068)) + StringTable.GetString(1076) + element.GetAttribute(StringTable.GetString(1082)), 1, 1);
					string amountValue = element.GetAttribute(StringTable.GetString(1094));
					decimal amount = Convert.ToDecimal(amountValue == "" ? StringTable.GetString(688) : amountValue);
					// Rounds to three places with midpoints away from zero, so 2.0005 becomes
					// 2.001 and -2.0005 becomes -2.001, before ConvertJE formats the text.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(1104))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(1112))), 1, 1);
					pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(476)), 1, 1);
				}
				// The first summary row fills all six columns (blank, label, rounded total, three
				// blanks), keeping its cells aligned under the header.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(StringTable.GetString(1120));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(StringTable.GetString(1134), 1, 2);
				pdfGenerate.AddToCell2_Right(StringTable.GetString(1142), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
