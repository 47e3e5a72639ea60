/*
 * Renders one PDF section: a heading, a line built from two globalCache strings, and a six-column
 * table with one row per XML node selected from globalCache.doc_temp, then a total row.
 * CreateHeaderTable creates the table through the same PDFGenerate object, so the later cell calls
 * on pdfGenerate fill that table. The section gets the table and a page break only after the total
 * row is written.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;

namespace App.Reports2
{
	public class ConsolidatedReportWriter
	{
		/// <summary>
		/// Column widths are relative, 1:4:2:2:2:2, so the second column gets 4/13 (about 31%) of
		/// the width. HeaderRows = 1 makes iTextSharp repeat the header row on every page the table
		/// spans.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringTable.GetString(320), 9.0f, 1);
			float[] s = new float[6]{1f, 4f, 2f, 2f, 2f, 2f};
			iTextSharp.text.pdf.PdfPTable x = o.CreatePDFTable(6, s);
			x.HeaderRows = 1;
			o.AddToCell2(StringTable.GetString(328));
			o.AddToCell2(StringTable.GetString(348));
			o.AddToCell2(StringTable.GetString(6438));
			o.AddToCell2(StringTable.GetString(6456));
			o.AddToCell2(StringTable.GetString(3426));
			o.AddToCell2(StringTable.GetString(610));
			return x;
		}


		public static void WriteConsolidatedReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section val_Sec = pdfGenerate.CreateSection(StringTable.GetString(6468), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(320), 18.0f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(6468)), val_Sec);
			pdfGenerate.SetFont(StringTable.GetString(320), 9.0f);
			var par = pdfGenerate.CreatePhrase(StringTable.GetString(516));
			var par2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(par, par2), val_Sec);
			iTextSharp.text.pdf.PdfPTable val_Table = CreateHeaderTable(pdfGenerate);
			// Sets the 9-point font again without the third argument, so body cells use this font
			// and not the one set for the header.
			pdfGenerate.SetFont(StringTable.GetString(320), 9.0f);
			var node = globalCache.doc_temp.SelectNodes(StringTable.GetString(6558));
			decimal v4 = new decimal();
			for (int i = 0; i < node.Count; ++i)
			{
				XmlElement xe = (XmlElement)node[i];
				pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(1060)));
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1068)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(6534))), 1, 1);
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(6546)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute(StringTable.GetString(3594))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(5982))), 1, 1);
				// GetAttribute returns an empty string for a missing attribute, so missing and
				// empty amounts both use a StringTable fallback before parsing. Other non-numeric
				// text makes Convert.ToDecimal throw. The sum keeps the unrounded values, e.g.
				// 1.005 + 1.005 = 2.01, and rounds only once below.
				v4 += Convert.ToDecimal(xe.GetAttribute(StringTable.GetString(5982)) == "" ? StringTable.GetString(688) : xe.GetAttribute(StringTable.GetString(5982)));
			} // end of for (int i = 0;i < node.Count;++i)

			pdfGenerate.AddToCell2(StringTable.GetString(1134), 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// With no matching nodes, the table holds only the header row and this total row.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(val_Table, val_Sec);
			pdfGenerate.NewSectionPage(val_Sec);
			return;
		}

	}
}
