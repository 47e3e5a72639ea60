/*
 * Writes a PDF section holding a heading, two info lines framed by a repeated paragraph, and a
 * nine-column table built from g.doc_temp. CreateSummaryTable builds a two-level header row.
 * WriteSummarySection then adds one row per child of a single XPath node, converting the amount
 * columns with ConvertJE. The table is added to the section after all rows are written.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;

namespace PdfReports.SummaryLayout
{
	internal class SummaryReportWriter
	{
		#region 私有方法
		
		/// <summary>
		/// Four plain headings, a nested block whose second argument 4 matches its four inner
		/// columns, and one last heading add up to the nine weights in dsWidth.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static PdfPTable CreateSummaryTable(Alvorio.ZTB.Core.PDFGenerate o) {
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			float[] dsWidth = { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable m_table = o.CreatePDFTable(9, dsWidth);
			m_table.HeaderRows = 1;
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(9274));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(6786));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(137004));
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(6822));
			float[] dsWidth2 = { 2f, 2f, 2f, 2f };
			PdfPTable valTable2 = o.CreatePDFTable(dsWidth2);
			// The first nested cell spans all four inner columns, and the four cells after it fill
			// the row beneath.
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(137012), 1, 4));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(137026)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(136236)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(137034)));
			valTable2.AddCell(o.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(137044)));
			o.AddToCell2(valTable2, 1, 4);
			o.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(137054));
			return m_table;
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// Reads g.chap, g.doc_temp, g.strDwgcBH and g.strDwgcMC.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache g) {
			Section sec = o.CreateSection(StringLookup.StringTable.HyV5tqOUGb(137062), 1, g.chap);
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 18, 1);
			o.AddInSection(o.CreateParagraph(1, StringLookup.StringTable.HyV5tqOUGb(137062)), sec);

			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			// The same paragraph is written before and after the two info lines, framing them.
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(10110)), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(135726) + g.strDwgcBH), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(3458) + g.strDwgcMC), sec);
			o.AddInSection(o.CreateParagraph(0, StringLookup.StringTable.HyV5tqOUGb(10110)), sec);
			PdfPTable m_table = CreateSummaryTable(o);
			// Resets the font after the table builder so the data rows are set at 9f.
			o.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
			//写数据
			XmlNode node = g.doc_temp.SelectSingleNode(StringLookup.StringTable.HyV5tqOUGb(137080));
			// When the node is missing, the table still goes in with only its header, and the page
			// break still follows.
			if (node != null) {
				XmlElement ele = null;
				foreach (XmlNode nd in node.ChildNodes) {
					// The cast requires every child of node to be an element.
					ele = (XmlElement)nd;
					o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6874)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)));
					o.AddToCell2_Left(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6888)));
					o.AddToCell2(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
					// The five amount columns all go through ConvertJE, matching the five
					// right-aligned data cells after the four text cells.
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6916))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(136182))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(136192))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(35102))));
					o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6916))));
				}
			}
			o.AddInSection(m_table, sec);
			o.NewSectionPage(sec);
		}
		#endregion
	}
}
