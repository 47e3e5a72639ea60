/*
 * Builds one PDF section: a title, a line made from two globalCache strings, and a six-column
 * table with one numbered row per XML node selected from globalCache.doc_temp, ending in a total
 * row. The table is opened by CreateHeaderTable through the shared PDFGenerate object, and the
 * later cell calls on pdfGenerate append to it in column order. The section receives the table and
 * a page break only after all rows, including the total, have been added.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;

namespace App.Reports2
{
	public class ItemizedReportWriterAlt
	{
		/// <summary>
		/// Widths are relative (1:4:4:2:2:2, total 15), so each of the two wide columns gets 4/15
		/// of the width. HeaderRows = 1 makes the header repeat on every page.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringTable.GetString(320), 9.0f, 1);
			float[] s = new float[6]{1f, 4f, 4f, 2f, 2f, 2f};
			iTextSharp.text.pdf.PdfPTable x = o.CreatePDFTable(6, s);
			x.HeaderRows = 1;
			o.AddToCell2(StringTable.GetString(328));
			o.AddToCell2(StringTable.GetString(1382));
			o.AddToCell2(StringTable.GetString(1394));
			o.AddToCell2(StringTable.GetString(1418));
			o.AddToCell2(StringTable.GetString(384));
			o.AddToCell2(StringTable.GetString(6242));
			return x;
		}


		public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section val_Sec = pdfGenerate.CreateSection(StringTable.GetString(6268), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(320), 18.0f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(6268)), val_Sec);
			pdfGenerate.SetFont(StringTable.GetString(320), 9.0f);
			var par = pdfGenerate.CreatePhrase(StringTable.GetString(516));
			var par2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.GetString(90));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(par, par2), val_Sec);
			iTextSharp.text.pdf.PdfPTable val_Table = CreateHeaderTable(pdfGenerate);
			// The header used the third SetFont argument, and this call without it sets the font
			// for all body cells.
			pdfGenerate.SetFont(StringTable.GetString(320), 9.0f);
			var val_Node = globalCache.doc_temp.SelectNodes(StringTable.GetString(6362));
			decimal v4 = new decimal();
			// The row counter starts at 1 and rises by one per node.
			int v5 = 1;
			for (int i = 0; i < val_Node.Count; ++i)
			{
				XmlElement val_XmlEl = (XmlElement)val_Node[i];
				pdfGenerate.AddToCell2(v5++.ToString());
				pdfGenerate.AddToCell2_Left(val_XmlEl.GetAttribute(StringTable.GetString(1884)), 1, 1);
				pdfGenerate.AddToCell2_Left(val_XmlEl.GetAttribute(StringTable.GetString(6212)), 1, 1);
				pdfGenerate.AddToCell2(val_XmlEl.GetAttribute(StringTable.GetString(3762)));
				// An empty or absent attribute falls back to a StringTable value before
				// Convert.ToDecimal. Any other non-numeric text throws and aborts the section.
				decimal v6 = Convert.ToDecimal(val_XmlEl.GetAttribute(StringTable.GetString(6286)) == "" ? StringTable.GetString(688) : val_XmlEl.GetAttribute(StringTable.GetString(6286)));
				decimal v7 = Convert.ToDecimal(val_XmlEl.GetAttribute(StringTable.GetString(3774)) == "" ? StringTable.GetString(688) : val_XmlEl.GetAttribute(StringTable.GetString(3774)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The unrounded amount is summed. Rows of 2.005 and 2.005 each display 2.01, while
				// the total shows 4.01.
				v4 += v7;
			} // end of for (int i = 0;i < val_Node.Count;++i)

			// Blank, label, three blanks and the total make six cells, which fills exactly one row
			// of the six-column table.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringTable.GetString(1134));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(val_Table, val_Sec);
			pdfGenerate.NewSectionPage(val_Sec);
			return;
		}

	}
}
