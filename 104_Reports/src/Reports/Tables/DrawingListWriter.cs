/*
 * Builds the measure-item pages of a PDF report from two XML lists, the csxmlb groups and the
 * csxmqd items, inside one section. For each list, WriteDrawingList first flattens the list with
 * CollectGroupNodes or CollectItemNodes. If that yields nothing, it falls back to the direct
 * m_csxmzj or m_csxm children. Each resulting element then gets a title, project number and name
 * lines, and a six-column table from CreateHeaderTable. Cell calls take no table argument, so the
 * row contents depend only on the call order after CreateHeaderTable. Every element ends with a
 * page break.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Tables
{
	public class DrawingListWriter
	{
		/// <summary>
		/// Relative widths 2,4,2,2,2,2 sum to 12, so the name column takes a third of the width and
		/// each other column a sixth. The six header cells fill exactly one row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache)
		{
			pdf.SetFont("SimSun", 10f, 1);
			float[] widths = new float[6]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdf.CreatePDFTable(6, widths);
			// The first row is the header that iTextSharp repeats when the table breaks across
			// pages.
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("项目名称");
			pdf.AddToCell2("计量单位");
			pdf.AddToCell2("工程数量");
			pdf.AddToCell2("金额(元)");
			pdf.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// Runs two passes, groups and then items, into a single section. The shared nodes list is
		/// cleared between the passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDrawingList(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
		{
			Section section = pdfGenerate.CreateSection("措施项目", 1, globalCache.chap);
			XmlNode node = element.SelectSingleNode("csxmlb");
			ArrayList nodes = new ArrayList();
			CollectGroupNodes(nodes, node);
			// The fallback runs only when flattening collected nothing, and then takes just the
			// direct m_csxmzj children.
			if (nodes.Count == 0)
			{
				foreach (XmlNode child in node.SelectNodes("m_csxmzj"))
				{
					nodes.Add(child);
				}
			}
			// Each element must be an XmlElement, because GetAttribute is read from it.
			foreach (XmlElement group in nodes)
			{
				pdfGenerate.SetFont("SimSun", 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, group.GetAttribute("m_csxmzjmc") + "措施项目"), section);
				pdfGenerate.SetFont("SimSun", 9f);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编号：" + globalCache.strDwgcBH), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "名  称：" + globalCache.strDwgcMC), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
				pdfGenerate.SetFont("SimSun", 9f);
				// Writes two six-cell rows: a total row, then a closing row. The closing row
				// carries only the amount.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(group.GetAttribute("m_csxmzjmc"), 1, 1);
				pdfGenerate.AddToCell2("合计");
				pdfGenerate.AddToCell2_Right("", 1, 1);
				// The same m_zj value fills both numeric columns of the total row.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(group.GetAttribute("m_zj")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(group.GetAttribute("m_zj")), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("其中-", 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(group.GetAttribute("m_zj")), 1, 1);
				pdfGenerate.AddInSection(table, section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "共    页/ 第    页"), section);
				section.NewPage();
			}
			// Clearing the list keeps the group pass's nodes out of the item pass.
			nodes.Clear();
			node = element.SelectSingleNode("csxmqd");
			CollectItemNodes(nodes, node);
			if (nodes.Count == 0)
			{
				foreach (XmlNode child in node.SelectNodes("m_csxm"))
				{
					nodes.Add(child);
				}
			}
			foreach (XmlElement measure in nodes)
			{
				pdfGenerate.SetFont("SimSun", 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, measure.GetAttribute("m_csxmzjmc") + "措施项目"), section);
				pdfGenerate.SetFont("SimSun", 9f);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编号：" + globalCache.strDwgcBH), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "名  称：" + globalCache.strDwgcMC), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
				pdfGenerate.SetFont("SimSun", 9f);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(measure.GetAttribute("m_csxmzjmc"), 1, 1);
				pdfGenerate.AddToCell2(measure.GetAttribute("m_xmgs"));
				pdfGenerate.AddToCell2_Right(measure.GetAttribute("m_gccsl"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(measure.GetAttribute("m_dj")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(measure.GetAttribute("m_zj")), 1, 1);
				// Sub-rows are numbered from 1 per item, so with three m_csxm children the first
				// cells read 其中-1, 其中-2 and 其中-3.
				int subIndex = 1;
				foreach (XmlNode childNode in measure.SelectNodes("m_csxm"))
				{
					XmlElement child = (XmlElement)childNode;
					pdfGenerate.AddToCell2("其中-" + subIndex++);
					pdfGenerate.AddToCell2_Left(child.GetAttribute("m_csxmzjmc"), 1, 1);
					pdfGenerate.AddToCell2(child.GetAttribute("m_xmgs"));
					pdfGenerate.AddToCell2_Right(child.GetAttribute("m_gccsl"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("m_dj")), 1, 1);
					// A child's amount comes from m_xmzj, while its parent's amount comes from
					// m_zj.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("m_xmzj")), 1, 1);
				}
				// This closing row is written even when the item has no children.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("其中-", 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(measure.GetAttribute("m_zj")), 1, 1);
				pdfGenerate.AddInSection(table, section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "共    页 / 第    页"), section);
				section.NewPage();
			}
		}

		/// <summary>
		/// Descends into m_csxmzj children and collects every other child node. Example: parent
		/// children [m_csxmzj{A,B}, C] gives [A, B, C], and a parent holding only empty m_csxmzj
		/// nodes gives nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectGroupNodes(ArrayList nodes, XmlNode parent)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				if ("m_csxmzj".Equals(child.LocalName))
				{
					CollectGroupNodes(nodes, child);
				}
				else
				{
					nodes.Add(child);
				}
			}
		}

		/// <summary>
		/// Follows the same rule as CollectGroupNodes but recurses on m_csxm.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectItemNodes(ArrayList nodes, XmlNode parent)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				if ("m_csxm".Equals(child.LocalName))
				{
					CollectItemNodes(nodes, child);
				}
				else
				{
					nodes.Add(child);
				}
			}
		}
	}
}
