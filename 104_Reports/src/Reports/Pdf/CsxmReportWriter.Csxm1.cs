/*
 * Builds one PDF section holding a ten-column itemised price table read from an XML tree.
 * WriteCsxm1 gets the table from CreateMainTable and resets the static totals. It then passes the
 * node /Info[@Code='145-2019'] to WriteNodes, which walks the tree depth-first, writing group rows
 * for Info elements and item rows for Info1 elements. Item amounts are summed into HjAll during
 * the walk, and WriteCsxm1 closes the table with a subtotal row built from that sum.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
	public partial class CsxmReportWriter
	{
		public static double SectionIndex = 1.0;
		public static double SubSectionIndex = 1.0;
		/// <summary>
		/// DjAll sums the zhj attribute and HjAll the hj attribute of every Info1 element visited;
		/// WriteCsxm1 zeroes both before each walk, so totals from an earlier report do not carry
		/// over.
		/// </summary>
		public static double DjAll = 0.0;
		public static double HjAll = 0.0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateMainTable(PDFGenerate o, GlobalCache x)
		{
			// Relative widths of the ten columns; their count must match the 10 passed to
			// CreatePDFTable and the ten cells written for every row.
			float[] array = new float[]
			{
				1f,
				3f,
				3f,
				4f,
				2f,
				2f,
				3f,
				3f,
				3f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(10, array);
			TableEvent1 tableEvent = new TableEvent1(pdfPTable, o);
			pdfPTable.TableEvent = tableEvent;
			// HeaderRows = 1 makes iTextSharp repeat the table's first row at the top of every
			// page it spans.
			pdfPTable.HeaderRows = 1;
			pdfPTable.SkipLastFooter = true;
			o.SetFont("宋体", 18f, 1);
			// Title, project lines and column headings go into a nested table with the same
			// widths, so the headings line up with the data columns.
			PdfPTable xmgstable_BQ = o.CreatePDFTable(array);
			xmgstable_BQ.AddCell(o.CreateCell2_NoBorder("常熟市市政工程", 1, 10));
			o.SetFont("宋体", 9f);
			xmgstable_BQ.AddCell(o.CreateCell2_NoBorder_Left("工程名称：" + x.strXMMC, 1, 10));
			xmgstable_BQ.AddCell(o.CreateCell2_NoBorder_Left("单位工程名称：" + x.strDwgcMC, 1, 10));
			o.SetFont("宋体", 9f, 1);
			xmgstable_BQ.AddCell(o.CreateCell2("序号"));
			xmgstable_BQ.AddCell(o.CreateCell2("给水、排水系统"));
			xmgstable_BQ.AddCell(o.CreateCell2("单位"));
			xmgstable_BQ.AddCell(o.CreateCell2("数量"));
			xmgstable_BQ.AddCell(o.CreateCell2("规格型号"));
			xmgstable_BQ.AddCell(o.CreateCell2("品牌"));
			xmgstable_BQ.AddCell(o.CreateCell2("单价（元）"));
			xmgstable_BQ.AddCell(o.CreateCell2("总价(元1)"));
			xmgstable_BQ.AddCell(o.CreateCell2("暂估价(元)"));
			xmgstable_BQ.AddCell(o.CreateCell2("备注"));
			// The nested table is added as one borderless cell spanning all ten columns.
			o.AddToCell2_NoBorder(xmgstable_BQ, 1, 10);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("常熟市市政工程", 1, globalCache.chap);
			PdfPTable pdfPTable = CsxmReportWriter.CreateMainTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont("宋体", 9f);
			CsxmReportWriter.SectionIndex = 1.0;
			CsxmReportWriter.DjAll = 0.0;
			CsxmReportWriter.HjAll = 0.0;
			XmlNode xmlNode = globalCache.ReadNode_Temp("/Info[@Code='145-2019']");
			ArrayList arrayList = new ArrayList();
			// Appends every body row and fills HjAll as it goes, so the subtotal below must be
			// written after this call.
			CsxmReportWriter.WriteNodes(pdfGenerate, globalCache, arrayList, xmlNode);
			// Subtotal row of ten cells, with the label in column three and the rounded HjAll in
			// column eight, the column that holds each item's hj; AwayFromZero turns 0.125 into
			// 0.13, where banker's rounding would give 0.12.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("小计(元)");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CsxmReportWriter.HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			// The note is added only when DQInfo equals dqinfo ignoring case; a null DQInfo skips
			// it before ToLower is called.
			if (globalCache.DQInfo != null && globalCache.DQInfo.ToLower() == "dqinfo")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "主材设备单价按合同约定执行。"), section);
			}
			pdfGenerate.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteNodes(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList hzlist, XmlNode xncode1)
		{
			pdfGenerate.SetFont("宋体", 9f);
			// Each Info child becomes a group row and is recursed into at once, so its nested
			// groups and items print directly beneath it, before the current node's own Info1
			// items.
			IEnumerator enumerator = xncode1.SelectNodes("Info").GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					XmlElement xmlElement = (XmlElement)((XmlNode)enumerator.Current);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("name"), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					double num = Convert.ToDouble((xmlElement.GetAttribute("小计(元)") == "") ? "0" : xmlElement.GetAttribute("小计(元)"));
					// The group subtotal is printed as given and never added to HjAll, so only
					// item rows feed the grand total.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("小计(元)")), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
					CsxmReportWriter.WriteNodes(pdfGenerate, globalCache, hzlist, xmlElement);
				}
			}
			finally
			{
				(enumerator as IDisposable)?.Dispose();
			}
			CsxmReportWriter.SubSectionIndex = 1.0;
			// Info1 children are item rows and are not recursed into.
			IEnumerator enumerator2 = xncode1.SelectNodes("Info1").GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					XmlElement xmlElement2 = (XmlElement)((XmlNode)enumerator2.Current);
					// Each item row writes exactly ten cells; adding or dropping one shifts every
					// later cell into the wrong column.
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("序号"));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("给水、排水系统"));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("单位"), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("bs"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("dw"));
					double num2 = Convert.ToDouble((xmlElement2.GetAttribute("dj") == "") ? "0" : xmlElement2.GetAttribute("dj"));
					double num3 = Convert.ToDouble((xmlElement2.GetAttribute("zhj") == "") ? "0" : xmlElement2.GetAttribute("zhj"));
					// hj feeds HjAll: two items with hj 10 and 2.5 add 12.5 to the subtotal.
					double num4 = Convert.ToDouble((xmlElement2.GetAttribute("hj") == "") ? "0" : xmlElement2.GetAttribute("hj"));
					CsxmReportWriter.DjAll += num3;
					CsxmReportWriter.HjAll += num4;
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("dj")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("zhj")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("hj")), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("pp"));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("备注"), 1, 1);
				}
			}
			finally
			{
				(enumerator2 as IDisposable)?.Dispose();
			}
		}
	}
}
