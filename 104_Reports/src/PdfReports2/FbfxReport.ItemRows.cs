/*
 * Writes the rows of the itemized table. CreateHeaderTable builds a nine-column header whose last
 * three columns come from a nested sub-table. WriteItems walks an XML tree of XmGroup and Xm
 * elements, writing a label row per group and a numbered row per item. Row numbers come from the
 * shared static RowIndex.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace PdfReports2
{
	public partial class FbfxReport
	{
		/// <summary>
		/// Shared by every WriteItems call and only incremented here, so numbering carries on
		/// across calls unless it is set back to 1 first.
		/// </summary>
		public static int RowIndex = 1;

		[MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.STSUN, 9f);
			float[] widths = new float[9]
			{
				1f,
				3f,
				3f,
				4f,
				1f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("清单编号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("项目特征");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("工程量");
			widths = new float[3]
			{
				2f,
				2f,
				2f
			};
			PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
			// The sub-table has three columns: its title spans all three, and the two price cells
			// each span two rows, which leaves the third column for the next two cells, one per
			// row.
			subTable.AddCell(pdfGenerate.CreateCell2("综合单价组成", 1, 3));
			subTable.AddCell(pdfGenerate.CreateCell2("单价(元)", 2, 1));
			subTable.AddCell(pdfGenerate.CreateCell2("合价(元)", 2, 1));
			subTable.AddCell(pdfGenerate.CreateCell2("人材机"));
			subTable.AddCell(pdfGenerate.CreateCell2("管理费与利润"));
			pdfGenerate.AddToCell2(subTable, 1, 3);
			return table;
		}


        /// <summary>
        /// Recurses depth first: each XmGroup's label row is followed by all of its nested rows,
        /// and a node's own Xm items come after all its groups. For example, a parent with group G
        /// holding item A, plus its own item B, yields G, then 1 A, then 2 B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteItems(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList items, XmlNode parent)
		{
			foreach (XmlNode groupNode in parent.SelectNodes("child::XmGroup"))
			{
				XmlElement group = (XmlElement)groupNode;
				pdfGenerate.SetFont(BaseFont.STSUN, 10f);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(group.GetAttribute("FxXmmc"), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				WriteItems(pdfGenerate, globalCache, items, groupNode);
			}
			foreach (XmlNode itemNode in parent.SelectNodes("child::Xm"))
			{
				XmlElement item = (XmlElement)itemNode;
				pdfGenerate.AddToCell2(RowIndex++.ToString());
				pdfGenerate.AddToCell2(item.GetAttribute("ListCode"));
				pdfGenerate.AddToCell2_Left(item.GetAttribute("FxXmmc"), 1, 1);
				pdfGenerate.AddToCell2_Left(item.GetAttribute("XmXm"), 1, 1);
				pdfGenerate.AddToCell2(item.GetAttribute("XmUnit"));
				decimal quantity = Convert.ToDecimal(((!(item.GetAttribute("XmNum") == "")) ? item.GetAttribute("XmNum") : "0"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute("XmNum")), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
			}
		}
	}
}
