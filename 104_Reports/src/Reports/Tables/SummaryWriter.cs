/*
 * Writes one summary table for a single section from the children of mx_hzlb. WriteHnthz passes
 * over the children three times and picks a disjoint subset each time. Each pass is framed by a
 * numbered caption row and a total row. AddItemRow writes one row per chosen element, and
 * AddSubtotalRow writes the caption and total rows.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Tables
{
    public class SummaryWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache)
		{
			pdf.SetFont("SimSun", 10f, 1);
			// Widths 1,7,2,2 give the content column 7/12 of the table width.
			float[] widths = new float[4]
			{
				1f,
				7f,
				2f,
				2f
			};
			PdfPTable table = pdf.CreatePDFTable(4, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("汇总内容");
			pdf.AddToCell2("金额(元)");
			pdf.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// Fills the four cells in order: m_xmmc, m_csxmzjmc, raw m_zj, then m_xmzj formatted by
		/// ConvertJE. Missing attributes become "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddItemRow(PDFGenerate pdf, GlobalCache cache, XmlElement item)
		{
			pdf.SetFont("SimSun", 11f);
			pdf.AddToCell2(GetAttrib(item, "m_xmmc"));
			pdf.AddToCell2_Left(GetAttrib(item, "m_csxmzjmc"), 1, 1);
			pdf.AddToCell2(GetAttrib(item, "m_zj"));
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(GetAttrib(item, "m_xmzj")), 1, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddSubtotalRow(PDFGenerate pdf, GlobalCache cache, string number, string caption, string amount)
		{
			pdf.SetFont("SimSun", 10f);
			pdf.AddToCell2(number);
			pdf.AddToCell2_Left(caption, 1, 1);
			pdf.AddToCell2("");
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amount), 1, 1);
		}

		/// <summary>
		/// Returns "" when the attribute is absent, otherwise the attribute's value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static String GetAttrib(XmlElement element, String AttribName)
		{
			if (element.Attributes[AttribName] == null)
				return "";
			else
				return element.GetAttribute(AttribName);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteHnthz(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
		{
			XmlNode node;
			Section section = pdfGenerate.CreateSection("项目明细核算表", 1, globalCache.chap);
			pdfGenerate.SetFont("SimSun", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "项目明细核算表"), section);
			pdfGenerate.SetFont("SimSun", 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编号：" + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "名  称：" + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
			// The first value of each pair holds the amount parsed from one element, and the
			// second holds the running total. If TryParse fails, the amount is 0, so a non-numeric
			// m_zj adds nothing.
			double sl_gzftf = 0;
			double sl_cl = 0;
			double sl_sb = 0;
			double sl_zc = 0;
			double sl_qt = 0;
			double sl_zj1 = 0;
			node = element.SelectSingleNode("mx_hzlb");
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			AddSubtotalRow(pdfGenerate, globalCache, "1", "工程项目费", "");
			// Takes m_type "1" elements that have mx_hzxm children. For example, m_zj values "100"
			// and "50.5" give a total of 150.5.
			foreach (XmlNode item in node.ChildNodes)
			{
				if (((XmlElement)item).GetAttribute("m_type") == "1" && item.SelectNodes("mx_hzxm").Count > 0)
				{
					Double.TryParse(((XmlElement)item).GetAttribute("m_zj"), out sl_gzftf);
					AddItemRow(pdfGenerate, globalCache, (XmlElement)item);
					sl_cl += sl_gzftf;
				}
			}
			AddSubtotalRow(pdfGenerate, globalCache, "", "工程项目费合计", Convert.ToString(sl_cl));
			AddSubtotalRow(pdfGenerate, globalCache, "2", "措施项目费", "");
			// Takes the remaining m_type "1" elements, those without mx_hzxm children, so no
			// element is counted in both passes.
			foreach (XmlNode item in node.ChildNodes)
			{
				if (((XmlElement)item).GetAttribute("m_type") == "1" && (item.ChildNodes.Count == 0 || item.SelectNodes("mx_hzxm").Count == 0))
				{
					Double.TryParse(((XmlElement)item).GetAttribute("m_zj"), out sl_sb);
					AddItemRow(pdfGenerate, globalCache, (XmlElement)item);
					sl_zc += sl_sb;
				}
			}

			AddSubtotalRow(pdfGenerate, globalCache, "", "措施项目费合计", Convert.ToString(sl_zc));
			AddSubtotalRow(pdfGenerate, globalCache, "3", "其他项目费", "");
			// Takes m_type "4" elements whose m_fyxmlb is "2" or "4". Elements matching none of
			// the three passes are left out of every total.
			foreach (XmlNode item in node.ChildNodes)
			{
				if ((((XmlElement)item).GetAttribute("m_fyxmlb") == "2" || ((XmlElement)item).GetAttribute("m_fyxmlb") == "4") && ((XmlElement)item).GetAttribute("m_type") == "4")
				{
					Double.TryParse(((XmlElement)item).GetAttribute("m_zj"), out sl_qt);
					AddItemRow(pdfGenerate, globalCache, (XmlElement)item);
					sl_zj1 += sl_qt;
				}
			}
			// The total is formatted by Convert.ToString under the current culture before
			// ConvertJE receives it.
			AddSubtotalRow(pdfGenerate, globalCache, "", "其他项目费合计", Convert.ToString(sl_zj1));
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
