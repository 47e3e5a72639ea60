/*
 * Renders one PDF section: a heading, a line built from two globalCache strings, and a six-column
 * table listing each XML node selected from globalCache.doc_temp. Each row shows a running number,
 * three attributes and two amounts, and a total row follows. CreateHeaderTable opens the table
 * through the shared PDFGenerate object, so the later cell calls on pdfGenerate add to it. The
 * finished table is attached to the section, which is then paged, only after the total row.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;
using Resources;

namespace App.Reports2
{
	public class ItemizedReportWriter
	{
		/// <summary>
		/// Relative widths are 1:4:4:2:2:2 (total 15). HeaderRows = 1 repeats the first row on each
		/// page the table spans.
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
			iTextSharp.text.pdf.PdfPTable val_table = CreateHeaderTable(pdfGenerate);
			// Body cells are written in this plain 9-point font, not in the font that
			// CreateHeaderTable set for the header.
			pdfGenerate.SetFont(StringTable.GetString(320), 9.0f);
			var val_Node = globalCache.doc_temp.SelectNodes(StringTable.GetString(6362));
			decimal v4 = new decimal();
			// Row numbers start at 1 and rise by one per node, whatever the node contains.
			int v5 = 1;
			for (int i = 0; i < val_Node.Count; ++i)
			{
				XmlElement val_XmlEl = (XmlElement)val_Node[i];
				pdfGenerate.AddToCell2(v5++.ToString());
				pdfGenerate.AddToCell2_Left(val_XmlEl.GetAttribute(StringTable.GetString(1884)), 1, 1);
				pdfGenerate.AddToCell2_Left(val_XmlEl.GetAttribute(StringTable.GetString(6212)), 1, 1);
				pdfGenerate.AddToCell2(val_XmlEl.GetAttribute(StringTable.GetString(3762)));
				// A missing or empty attribute is replaced by a StringTable fallback before
				// parsing. Any other non-numeric text throws a FormatException.
				decimal v6 = Convert.ToDecimal(val_XmlEl.GetAttribute(StringTable.GetString(6286)) == "" ? StringTable.GetString(688) : val_XmlEl.GetAttribute(StringTable.GetString(6286)));
				decimal v7 = Convert.ToDecimal(val_XmlEl.GetAttribute(StringTable.GetString(3774)) == "" ? StringTable.GetString(688) : val_XmlEl.GetAttribute(StringTable.GetString(3774)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The total adds the unrounded v7 values. Two rows of 0.125 each display 0.13, but
				// the total shows 0.25, so the column and the total can differ by rounding.
				v4 += v7;
			} // end of for (int i = 0;i < val_Node.Count;++i)

			// The total row has six cells, one per column, with the rounded sum under the last
			// header.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringTable.GetString(1134));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(val_table, val_Sec);
			pdfGenerate.NewSectionPage(val_Sec);
			return;
		}

	}
}
