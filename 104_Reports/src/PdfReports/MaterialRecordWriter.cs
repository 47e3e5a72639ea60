/*
 * Writes a PDF section listing material elements selected from the cached XML document doc_temp: a
 * heading, a line built from strDwgcMC and strDwgcBH, then a six-column table with one row per
 * element. Both public methods share the private header builder and use the same XPath, section
 * title and columns. They differ only in the fifth column: WriteClzg converts that value to
 * decimal and rounds it to three places, while WriteClzgNew passes the attribute text straight to
 * ConvertJE. Neither adds a total row.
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
	public class MaterialRecordWriter
	{
		/// <summary>
		/// Six widths for six columns; the third column, at 5 of 15 total units, holds the joined
		/// name text.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.GetString(320), 9f, 1);
			float[] widths = new float[] { 2f, 2f, 5f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.GetString(328));
			pdfGenerate.AddToCell2(StringTable.GetString(1550));
			pdfGenerate.AddToCell2(StringTable.GetString(1562));
			pdfGenerate.AddToCell2(StringTable.GetString(360));
			pdfGenerate.AddToCell2(StringTable.GetString(1184));
			pdfGenerate.AddToCell2(StringTable.GetString(384));
			return table;
		}

		public static void WriteClzgNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.GetString(1598), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(1598)), section);
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateTable(pdfGenerate);
			// Switches back from the header font so data cells use the plain 9-point font.
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringTable.GetString(1632));
			// There is no count check, so an empty node list leaves a table with only the header
			// row.
			for (int i = 0; i < nodes.Count; i++)
			{
				XmlElement element = (XmlElement)nodes[i];
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(1060)));
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(1672)));
				// Joins two attributes with a separator string into one left-aligned cell.
				pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(1068)) + StringTable.GetString(1076) + element.GetAttribute(StringTable.GetString(1082)), 1, 1);
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(444)));
				// The raw attribute text goes to ConvertJE unchanged, so an empty or unrounded
				// value is passed as is.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(452))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(460))), 1, 1);
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.GetString(1598), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(1598)), section);
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(516));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateTable(pdfGenerate);
			pdfGenerate.SetFont(StringTable.GetString(320), 9f);
			XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringTable.GetString(1632));
			for (int i = 0; i < nodes.Count; i++)
			{
				XmlElement element = (XmlElement)nodes[i];
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(1060)));
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(1672)));
				pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(1068)) + StringTable.GetString(1076) + element.GetAttribute(StringTable.GetString(1082)), 1, 1);
				pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(444)));
				string quantityValue = element.GetAttribute(StringTable.GetString(452));
				// An empty attribute is replaced by a fallback string; other non-numeric text
				// makes Convert.ToDecimal throw FormatException and stops the section.
				decimal quantity = Convert.ToDecimal(quantityValue == "" ? StringTable.GetString(688) : quantityValue);
				// Rounding away from zero at three places turns 1.2345 into 1.235 and 0.0005 into
				// 0.001.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.GetString(460))), 1, 1);
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
