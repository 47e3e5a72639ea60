/*
 * Builds one section of a PDF review report: a twelve-column table with a two-level header, then
 * one row per child of an XML node read through globalCache. WritePbzc opens the section and calls
 * CreateHeaderTable first, then appends body cells through pdfGenerate, which seems to track the
 * current table and font: each AddToCell call lands in the next free cell. Header and body share
 * that font state, so SetFont must run before the cells it should style. The filled table is added
 * to the section only after every row is written.
 */
namespace Reports.Pdf
{
	using ResourceStrings = global::ResourceStrings;
	using System;

	using System.Windows.Forms;

	using System.Runtime.CompilerServices;

	using Microsoft.Practices.EnterpriseLibrary.Data;


	using System.Xml;
	using PdfWriterDialog;
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	/// <summary>
	/// 评审报告
	/// </summary>
	public class SectionWriter
	{
		/// <summary>
		/// Returns the table to be filled by WritePbzc; the header cells are written inside here,
		/// so body rows must be added after this call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// Twelve relative widths, one per column; the array length must stay equal to the
			// column count of 12 passed on the next line.
			float[] widths = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 3,3, 2 };//table cell with 
			PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
			TableEvent1 evnt = new TableEvent1(table, pdfGenerate);
			table.TableEvent = evnt;
			// In iTextSharp, HeaderRows = 1 repeats the table's first row at the top of every page
			// the table spans.
			table.HeaderRows = 1;
			table.SkipLastFooter = true;
			/*-----标题-----*/
			pdfGenerate.SetFont(ResourceStrings.StringTable.Get(1694), 18, 1);
			/*------表头------*/
			PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
			// Across this method, the last numeric argument behaves as the column span: 1,12 gives
			// full-width rows, and the header row below uses eight single columns plus one
			// four-wide group, 8 + 4 = 12.
			table1.AddCell(pdfGenerate.CreateCell2_NoBorder(ResourceStrings.StringTable.Get(6958), 1, 12));
			pdfGenerate.SetFont(ResourceStrings.StringTable.Get(1694), 9);
			table1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.Get(1718) + globalCache.strXMMC, 1, 12));
			table1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.Get(1732) + globalCache.strDwgcMC, 1, 12));
			XmlNode x = globalCache.ReadNode_Temp(ResourceStrings.StringTable.Get(6990));
			XmlElement xe = (XmlElement)x;
			// The third argument here, absent on the line before, switches the column header cells
			// to a different style from the title lines.
			pdfGenerate.SetFont(ResourceStrings.StringTable.Get(1694), 9, 1);
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(1746), 4, 1));//投标人名称
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7088), 4, 1));//采用文字
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7106), 4, 1));//费率(%)
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7124), 4, 1));//单价(元)
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7132), 4, 1));//投标价(万元)
			// This group cell spans four columns; the four 1,1 cells below sit under it and fill
			// those columns.
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7142), 1, 4));//评审价构成
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7170), 4, 1));//工期(日历天)
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7192), 4, 1));//质量要求
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(1864), 4, 1));//备注
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7214), 1, 1));//报价修正
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7232), 1, 1));//工期修正
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7246), 1, 1));//质量修正
			table1.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.Get(7262), 1, 1));//综合单价中合价暂估价
			pdfGenerate.AddToCell2_NoBorder(table1, 1, 12);
			return table;
		}
		/// <summary>
		/// 评审报告
		/// </summary>
		/// <param name="pdfGenerate"></param>
		/// <param name="globalCache"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritePbzc(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// The section is created before the table so the table can be placed into it once all
			// rows are written.
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.Get(6958), 1, globalCache.chap);
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			// Resets the font after the header's styled cells, so the body rows use the plain
			// size-9 style.
			pdfGenerate.SetFont(ResourceStrings.StringTable.Get(1694), 9);
			XmlNode x = globalCache.ReadNode_Temp(ResourceStrings.StringTable.Get(7276));
			foreach (XmlNode node1 in x.ChildNodes)
			{
				// The explicit cast throws InvalidCastException if a child is not an element, such
				// as an XML comment.
				XmlElement xe1 = (XmlElement)node1;
				double val = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(1988)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(1988)));
				double val2 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7342)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7342)));

				// When an attribute equals the fallback string, an empty cell is written instead.
				// These five cells must follow the header's column order.
				pdfGenerate.AddToCell2(xe1.GetAttribute(ResourceStrings.StringTable.Get(1746)) == ResourceStrings.StringTable.Get(1930) ? "" : xe1.GetAttribute(ResourceStrings.StringTable.Get(1746)));
				pdfGenerate.AddToCell2(xe1.GetAttribute(ResourceStrings.StringTable.Get(7354)) == ResourceStrings.StringTable.Get(1930) ? "" : xe1.GetAttribute(ResourceStrings.StringTable.Get(7354)));
				pdfGenerate.AddToCell2(xe1.GetAttribute(ResourceStrings.StringTable.Get(7372)) == ResourceStrings.StringTable.Get(1930) ? "" : xe1.GetAttribute(ResourceStrings.StringTable.Get(7372)));
				pdfGenerate.AddToCell2(xe1.GetAttribute(ResourceStrings.StringTable.Get(7124)) == ResourceStrings.StringTable.Get(1930) ? "" : xe1.GetAttribute(ResourceStrings.StringTable.Get(7124)));
				pdfGenerate.AddToCell2(xe1.GetAttribute(ResourceStrings.StringTable.Get(7132)) == ResourceStrings.StringTable.Get(1930) ? "" : xe1.GetAttribute(ResourceStrings.StringTable.Get(7132)));
				double val3 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7388)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7388)));
				double val4 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7400)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7400)));
				double val5 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7410)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7410)));
				double val6 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7420)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7420)));
				double val7 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7430)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7430)));
				double val8 = Convert.ToDouble(xe1.GetAttribute(ResourceStrings.StringTable.Get(7444)) == "" ? ResourceStrings.StringTable.Get(1930) : xe1.GetAttribute(ResourceStrings.StringTable.Get(7444)));


				// Six right-aligned amounts formatted by ConvertJE from the raw attributes: the
				// first four fill the group columns, the next two fill the following columns.
				// Together with the five text cells and the remarks cell, each row has 5 + 6 + 1 =
				// 12 cells, exactly one table row.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(7388))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(7400))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(7410))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(7420))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(1988))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(ResourceStrings.StringTable.Get(7342))), 1, 1);


				// The remarks cell is written as-is, without the fallback check, and closes the
				// row.
				pdfGenerate.AddToCell2_Left(xe1.GetAttribute(ResourceStrings.StringTable.Get(1864)), 1, 1);
			}
			pdfGenerate.AddInSection(table, section);
			// Starts a new page after this section, so the next section begins on a fresh page.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
