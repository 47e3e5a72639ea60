/*
 * Writes a pricing-table section: a title chosen by pricing mode, a project-name line, then a
 * header block, one row per child item and a subtotal line for every specialty-project node found
 * by walking nested unit-project nodes. Five static decimals carry state between methods.
 * WriteProject resets them and computes unitPrice before WriteHeader reads it, and WriteRow adds
 * to the totals that WriteProject prints last. Because these fields are static, overlapping calls
 * would share the same totals. A DataView built from the "表头" node supplies unit prices keyed by
 * 序号.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
	public class SummaryTableWriter2
	{
		/// <summary>
		/// The three category totals each sum already-rounded row amounts, so each subtotal matches
		/// the sum of its printed cells; WriteProject zeroes them for every project.
		/// </summary>
		private static decimal laborTotal;

		private static decimal materialTotal;

		private static decimal machineTotal;

		/// <summary>
		/// Set by WriteProject to the summed excluding-tax cost divided by the project quantity,
		/// and left at zero when that quantity is zero or empty.
		/// </summary>
		private static decimal unitPrice;

		private static decimal engineeringTotal;

		/// <summary>
		/// Requires unitPrice to be computed already, because the last cell prints it rounded to
		/// two places.
		/// </summary>
		private static void WriteHeader(XmlElement o, PDFGenerate s)
		{
			s.SetFont("小2", 9f);
			s.AddToCell2("序号");
			s.AddToCell2(o.GetAttribute("工程或费用名称"));
			s.AddToCell2("不含税金额");
			s.AddToCell2(o.GetAttribute("工程或费用名称"), 1, 2);
			s.AddToCell2("金额");
			s.AddToCell2(o.GetAttribute("单位"));
			s.AddToCell2("含税金额");
			s.AddToCell2(o.GetAttribute("工程量"));
			s.AddToCell2("合计金额");
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		}

		private static void WriteColumnHeaders(PDFGenerate o)
		{
			o.SetFont("小2", 9f);
			o.AddToCell2("其中", 3, 1);
			o.AddToCell2("工程或费用名称", 3, 1);
			o.AddToCell2("税额", 3, 1);
			o.AddToCell2("含税金额", 3, 1);
			o.AddToCell2("人工费", 1, 2);
			o.AddToCell2("不含税", 1, 5);
			o.AddToCell2("不含税", 2, 1);
			o.AddToCell2("含税", 2, 1);
			o.AddToCell2("不含税", 2, 1);
			o.AddToCell2("含税", 2, 1);
			o.AddToCell2("材料费", 1, 2);
			o.AddToCell2("");
			o.AddToCell2("其中暂估价");
			o.AddToCell2("其中暂估价");
			o.AddToCell2("机械费");
		}

		/// <summary>
		/// Row cost is labor + machine + main material + auxiliary material + provisional material
		/// + equipment. Example: labor 10, machine 5, all others 0 and quantity 3 give a cost of 15
		/// and a row amount of 45, with labor 30 and machine 15 added to the totals.
		/// </summary>
		private static void WriteRow(XmlElement o, PDFGenerate s, DataView x)
		{
			s.SetFont("小2", 9f);
			s.AddToCell2(o.GetAttribute("专业名称"));
			s.AddToCell2_Left(o.GetAttribute("工程或费用名称"), 1, 1);
			s.AddToCell2(o.GetAttribute("单位"));
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			decimal num3 = default(decimal);
			decimal num4 = default(decimal);
			decimal num5 = default(decimal);
			decimal num6 = default(decimal);
			decimal num7 = default(decimal);
			decimal num8 = default(decimal);
			decimal num9 = default(decimal);
			num = Convert.ToDecimal((o.GetAttribute("工程量") == "") ? "0" : o.GetAttribute("工程量"));
			num2 = Convert.ToDecimal((o.GetAttribute("不含税人工费") == "") ? "0" : o.GetAttribute("不含税人工费"));
			num3 = Convert.ToDecimal((o.GetAttribute("不含税机械费") == "") ? "0" : o.GetAttribute("不含税机械费"));
			num4 = Convert.ToDecimal((o.GetAttribute("不含税主要材料费") == "") ? "0" : o.GetAttribute("不含税主要材料费"));
			num5 = Convert.ToDecimal((o.GetAttribute("不含税辅材费") == "") ? "0" : o.GetAttribute("不含税辅材费"));
			num6 = Convert.ToDecimal((o.GetAttribute("不含税暂估材料费") == "") ? "0" : o.GetAttribute("不含税暂估材料费"));
			num7 = Convert.ToDecimal((o.GetAttribute("不含税设备费") == "") ? "0" : o.GetAttribute("不含税设备费"));
			num8 = num2 + num3 + num4 + num5 + num6 + num7;
			// Each child item's 序号 is looked up in the price table, and the item's unit price
			// times its quantity, rounded, is added to num9. Example: price 2.5 × quantity 4 adds
			// 10.00. Items with no matching row add nothing, and only the first match is used.
			XmlNodeList xmlNodeList = o.SelectNodes("分部分项/分部分项信息_行");
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				decimal num11 = default(decimal);
				decimal num12 = default(decimal);
				string attribute = xmlElement.GetAttribute("序号");
				string attribute2 = xmlElement.GetAttribute("工程量");
				num11 = Convert.ToDecimal((attribute2 == "") ? "0" : attribute2);
				// Single quotes are doubled so that a 序号 containing ' stays inside the filter
				// literal. Select runs on the underlying table, so any RowFilter on the view is
				// ignored.
				DataRow[] array = x.Table.Select("序号='" + attribute.Replace("'", "''") + "'");
				if (array.Length != 0)
				{
					num12 = Convert.ToDecimal((array[0]["单价"].ToString() == "") ? "0" : array[0]["单价"].ToString());
					num9 += Math.Round(num12 * num11, 2, MidpointRounding.AwayFromZero);
				}
			}
			engineeringTotal += Math.Round(num8 * num, 2, MidpointRounding.AwayFromZero);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(num.ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num9, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num9 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The material column combines main, auxiliary and provisional materials plus
			// equipment, the same grouping added to materialTotal below.
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((num4 + num5 + num6 + num7) * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			laborTotal += Math.Round(num2 * num, 2, MidpointRounding.AwayFromZero);
			materialTotal += Math.Round((num4 + num5 + num6 + num7) * num, 2, MidpointRounding.AwayFromZero);
			machineTotal += Math.Round(num3 * num, 2, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Makes two passes over the same node. The first pass computes unitPrice before the header
		/// needs it, and the second writes the rows. The method returns true on every path.
		/// </summary>
		private static bool WriteProject(XmlNode o, DataView s, PDFGenerate x, GlobalCache y)
		{
			laborTotal = default(decimal);
			materialTotal = default(decimal);
			machineTotal = default(decimal);
			engineeringTotal = default(decimal);
			XmlNode xmlNode = null;
			XmlElement xmlElement = (XmlElement)o;
			xmlNode = o.SelectSingleNode("专业工程/专业工程_行");
			decimal num = default(decimal);
			decimal num2;
			if (xmlNode != null)
			{
				// Iterates the children of the first 专业工程_行 found under o. Example: two children
				// with cost 100 and quantities 2 and 3 give 500, and an o quantity of 10 then
				// makes unitPrice 50.
				foreach (XmlNode item in xmlNode)
				{
					XmlElement xmlElement2 = (XmlElement)item;
					decimal num3 = default(decimal);
					decimal num4 = default(decimal);
					decimal num5 = default(decimal);
					decimal num6 = default(decimal);
					decimal num7 = default(decimal);
					decimal num8 = default(decimal);
					decimal num9 = default(decimal);
					num3 = Convert.ToDecimal((xmlElement2.GetAttribute("工程量") == "") ? "0" : xmlElement2.GetAttribute("工程量"));
					num4 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税人工费") == "") ? "0" : xmlElement2.GetAttribute("不含税人工费"));
					num5 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税机械费") == "") ? "0" : xmlElement2.GetAttribute("不含税机械费"));
					num6 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税主要材料费") == "") ? "0" : xmlElement2.GetAttribute("不含税主要材料费"));
					num7 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税辅材费") == "") ? "0" : xmlElement2.GetAttribute("不含税辅材费"));
					num8 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税暂估材料费") == "") ? "0" : xmlElement2.GetAttribute("不含税暂估材料费"));
					num9 = Convert.ToDecimal((xmlElement2.GetAttribute("不含税设备费") == "") ? "0" : xmlElement2.GetAttribute("不含税设备费"));
					num += (num4 + num5 + num6 + num7 + num9 + num8) * num3;
				}
			}
			unitPrice = default(decimal);
			num2 = Convert.ToDecimal((xmlElement.GetAttribute("工程量") == "") ? "0" : xmlElement.GetAttribute("工程量"));
			// Prevents division by zero when the project quantity is missing or zero.
			if (num2 != 0m)
			{
				unitPrice = num / num2;
			}
			WriteHeader(xmlElement, x);
			WriteColumnHeaders(x);
			xmlNode = o.SelectSingleNode("专业工程/专业工程_行");
			if (xmlNode != null)
			{
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					XmlElement xmlElement3 = (XmlElement)childNode;
					WriteRow(xmlElement3, x, s);
				}
			}
			// The label is written before the four totals that WriteRow accumulated for this
			// project.
			x.AddToCell2("本页小计", 1, 7);
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(engineeringTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(materialTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteZjfysb(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
		{
			Section val = pdfGenerate.CreateSection("暨金额汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("小2", 18f, 1);
			// Only the exact string "清单计价" selects the list-pricing title; any other value,
			// including null, gets the quota-pricing title.
			if (Jsfs == "清单计价")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程计价表(清单计价)"), val);
			}
			else
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程计价表(定额计价)"), val);
			}
			pdfGenerate.SetFont("小2", 9f);
			Phrase val2 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk val3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                                      第1页");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(val2, val3), val);
			// Eleven equal relative widths, so each column gets one eleventh of the table width.
			float[] array = new float[11]
			{
				2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,
				2f
			};
			PdfPTable val4 = pdfGenerate.CreatePDFTable(11, array);
			DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("表头").OuterXml);
			// If the 表头 XML produces no tables, no rows are written, but the empty table and the
			// page break are still added.
			if (dataSet.Tables.Count != 0)
			{
				DataView dataView = dataSet.Tables[0].DefaultView;
				XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("单位工程");
				ArrayList arrayList = new ArrayList();
				WriteUnits(pdfGenerate, globalCache, arrayList, xmlNode, dataView);
			}
			pdfGenerate.AddInSection(val4, val);
			pdfGenerate.NewSectionPage(val);
		}

		/// <summary>
		/// Recurses depth-first: nested 单位工程 rows are handled before the specialty projects at the
		/// current level. Each project is written and then followed by a spacer cell.
		/// </summary>
		private static void WriteUnits(PDFGenerate PZ, GlobalCache jS, ArrayList bb, XmlNode ee, DataView Aw)
		{
			foreach (XmlNode item in ee.SelectNodes("单位工程/单位工程_行"))
			{
				WriteUnits(PZ, jS, bb, item, Aw);
			}
			foreach (XmlNode item2 in ee.SelectNodes("专业工程/专业工程_行"))
			{
				XmlElement xmlElement = (XmlElement)item2;
				WriteProject(xmlElement, Aw, PZ, jS);
				// An empty borderless cell spanning all eleven columns separates one project's
				// block from the next.
				PZ.AddToCell2_NoBoard("", 1, 11);
				bb.Add(item2);
			}
		}

		public SummaryTableWriter2()
		{
		}
	}
}
