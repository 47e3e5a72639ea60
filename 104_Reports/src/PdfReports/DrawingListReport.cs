/*
 * Builds one PDF section that lists XML elements from globalCache.doc_temp as a six-column table
 * and closes it with a rounded total. WriteQtxm first writes the section heading and a label
 * phrase carrying globalCache.strDwgcMC. It then calls CreateTable for the header row and walks
 * the selected nodes, emitting six cells per element. One attribute of each element is mapped to a
 * display label and also decides whether the element's amount counts toward the total. The cell
 * calls pass no table, so rows stay aligned only while every element yields exactly six cells in
 * column order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
	public class DrawingListReport
	{
		/// <summary>
		/// Sets the 9-point font before the table exists so the header cells pick it up, then adds
		/// one header cell per column; the relative widths 1:4:4:2:2:3 give the second and third
		/// columns four times the first column's share.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			float[] widths = new float[]
			{
				1f,
				4f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row on each page the table spills
			// onto, so the six header cells below must be the first cells added.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144950));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144968));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144982));
			pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
			return table;
		}

		/// <summary>
		/// Order matters here: the heading and the phrase go into the section first, the table is
		/// filled row by row, and only then is it added to the section. An empty node list still
		/// yields the header row and a footer row with a zero total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(145000), 1, globalCache.chap);
			// The 18-point font is set just for the heading paragraph and dropped back to 9 points
			// right after, so only the heading uses the large size.
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(145000)), section);
			pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = DrawingListReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
			decimal total = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode node = xmlNodeList[i];
				// Each selected node is cast to XmlElement; a node of any other kind would throw
				// InvalidCastException here.
				XmlElement xmlElement = (XmlElement)node;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(8)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
				// The third column is left blank in every data row; only the header cell fills it.
				pdfGenerate.AddToCell2_Left("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
				// The attribute is matched against fixed values to choose a label. Three distinct
				// values share one label, and an unmatched value still gets an empty cell so that
				// the row keeps its six cells.
				string attribute = xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(136054));
				if (attribute == StringResources.StringTable.VG969pDU4y(142338))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145130), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(142400))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145152), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145038))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145166), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145052))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145188), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145070))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145210), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145092))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145256), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145102))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145278), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(136066))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145300), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(136084))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145300), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(136144))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145300), 1, 1);
				}
				else if (attribute == StringResources.StringTable.VG969pDU4y(145118))
				{
					pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145322), 1, 1);
				}
				else
				{
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				// Elements whose attribute equals either of the two values tested here are listed
				// but left out of the total; every other element, unmatched values included, is
				// summed.
				if (xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(142400) && xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(145038))
				{
					// An empty amount is swapped for a fixed string before Convert.ToDecimal. That
					// call parses with the current culture and throws FormatException on text it
					// cannot read, which ends the whole report.
					total += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)) == "") ? StringResources.StringTable.VG969pDU4y(2130) : xmlElement.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)));
				}
			}
			// The footer row again has six cells: the label goes in the second column and the
			// total in the fifth, under the same attribute that was summed.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145344), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounding uses AwayFromZero, so 12.345 becomes 12.35 rather than the banker's 12.34.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is added only after its last cell, and NewSectionPage is called last.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
