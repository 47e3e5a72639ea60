/*
 * Writes a PDF section shaped like the summary one: a heading, framed info lines, and a
 * twelve-column table. The table reads the children of the same XPath node that
 * SummaryReportWriter uses. CreateDetailTable builds a header row with two nested blocks.
 * WriteDetailSection numbers each data row with a running counter and formats its numeric columns
 * with ConvertJE or ConvertFl.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;

namespace WVckNrVjToBYMxr5vD
{
	internal class DetailReportWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static PdfPTable CreateDetailTable(Alvorio.ZTB.Core.PDFGenerate o) {
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			// Twelve weights match the header: four plain cells, one single cell, a five-column
			// nested block, a one-column nested block and a last cell (4+1+5+1+1).
			float[] dsWidth = { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f };
			PdfPTable m_table = o.CreatePDFTable(12, dsWidth);
			m_table.HeaderRows = 1;
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3354));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(6786));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(6822));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(142762));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(142770), 1, 1);

			float[] dsWidth2 = { 2f, 2f, 2f, 2f, 2f };
			PdfPTable valTable2 = o.CreatePDFTable(dsWidth2);
			// A spanning cell across the five inner columns sits over the five cells that follow
			// it.
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142790), 1, 5));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142798)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142808)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142818)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142826)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142818)));
			o.AddToCell2(valTable2, 1, 5);

			// Reuses the same variables for a one-column nested block with a top cell and one cell
			// beneath it.
			dsWidth2 = new float[] { 2f };
			valTable2 = o.CreatePDFTable(dsWidth2);
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142836), 1, 1));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(142846)));
			o.AddToCell2(valTable2, 1, 1);

			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(142856));
			return m_table;
		}

		/// <summary>
		/// Reads g.chap, g.doc_temp, g.strDwgcBH and g.strDwgcMC; the order of steps matches
		/// WriteSummarySection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache g) {
			Section sec = o.CreateSection(StringLookup.StringTable.HyV5tqOUGb(142870), 1, g.chap);
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, StringLookup.StringTable.HyV5tqOUGb(142870)), sec);

			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(10110)), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(135726) + g.strDwgcBH), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(3458) + g.strDwgcMC), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(10110)), sec);
			PdfPTable m_table = CreateDetailTable(o);
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			//写数据
			XmlNode node = g.doc_temp.SelectSingleNode(StringLookup.StringTable.HyV5tqOUGb(137080));
			// The row number is counted here rather than read from the data, so it runs without
			// gaps whatever the attributes hold.
			int idx = 1;
			if (node != null) {
				XmlElement ele = null;
				foreach (XmlNode nd in node.ChildNodes) {
					ele = (XmlElement)nd;
					// Post-increment, so the first row shows "1", the second "2", and so on.
					o.AddToCell2(idx++ .ToString());
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
					o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8634)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142892)));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142904))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142914))));
					// Columns eight and ten go through ConvertFl rather than ConvertJE; together
					// the twelve cells fill one row.
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142924))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142938))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142948))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(142962))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(136182))));
				}
			}
			// Placed after the loop, so an absent node leaves a header-only table before the page
			// break.
			o.AddInSection(m_table, sec);
			o.NewSectionPage(sec);
		}
	}
}
