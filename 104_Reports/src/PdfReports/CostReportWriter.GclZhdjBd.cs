/*
 * Lays out a budget-execution PDF report with iTextSharp through the PDFGenerate helper, writing
 * one 18-column table per qualifying XML element of globalCache.doc_temp. The public writers walk
 * the FBFX, 电津贴明细 and 抽料明细 nodes and call 预算执行情况表_写入 for each chosen element. That method emits
 * cells in a fixed order: a header strip, two column-header rows, one row per sub-row element, a
 * totals row, a summary row, a reported-quantity row and a priced-item block. Rows come only from
 * the order of cell calls and their row and column spans, so moving one call shifts every later
 * cell. Five static decimal totals and one static string carry values from the sub-row pass to the
 * rows written after it, so every call into this class shares them and they are reset for each
 * table.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports;

public partial class CostReportWriter
{
	/// <summary>
	/// Running total of the first amount column of the sub-rows, which is the first price times the
	/// quantity, with each product rounded to cents before it is added. 预算执行情况表_写入 resets it and
	/// 预算执行情况表_支出 prints it.
	/// </summary>
	private static decimal 余额之和;

	/// <summary>
	/// Works like 余额之和, but for the second price column of the sub-rows.
	/// </summary>
	private static decimal 隔年度量;

	/// <summary>
	/// Works like 余额之和, but for the third price column of the sub-rows.
	/// </summary>
	private static decimal 当期收入量;

	/// <summary>
	/// Holds the rounded products of the fourth sub-row price and the quantity. The totals row
	/// prints it only as a sum with 当期支出量.
	/// </summary>
	private static decimal 当期支出小计量;

	/// <summary>
	/// Holds the rounded products of the fifth sub-row price and the quantity. It stays apart from
	/// 当期支出小计量 until the totals row adds the two together.
	/// </summary>
	private static decimal 当期支出量;

	/// <summary>
	/// Raw text of the current element's 预算工程数量财务 attribute. 预算执行情况表_写入 captures it and
	/// 预工_已计量本期支出列表 prints it unparsed. The static constructor sets it to an empty string at the
	/// start.
	/// </summary>
	private static string 预算数量财务;

	/// <summary>
	/// Writes the identifying strip at the top of a table as label/value pairs. The third argument
	/// of AddToCell2 is the column span, and the spans here add up to 2+2+2+6+2+1+2+1 = 18, one
	/// full row. A missing attribute comes back from GetAttribute as an empty string and gives an
	/// empty value cell. The method also switches the helper to the 9-point font before it writes
	/// any cell.
	/// </summary>
	private static void 预算执行情况表_表体(XmlElement element, PDFGenerate pdf)
	{
		pdf.SetFont(TextResources.StringTable.Get(320), 9f);
		pdf.AddToCell2("序号", 1, 2);
		pdf.AddToCell2(element.GetAttribute("序号"), 1, 2);
		pdf.AddToCell2("工程项目", 1, 2);
		pdf.AddToCell2(element.GetAttribute(TextResources.StringTable.Get(1902)), 1, 6);
		pdf.AddToCell2("单位", 1, 2);
		pdf.AddToCell2(element.GetAttribute("单位"), 1, 1);
		pdf.AddToCell2("工程数量", 1, 2);
		pdf.AddToCell2(element.GetAttribute("数量"), 1, 1);
	}

	/// <summary>
	/// Writes the two header rows above the sub-row list. The first four cells span two rows, so
	/// the second row only fills the twelve columns under the two spanning headers.
	/// </summary>
	private static void 预算执行情况表_合同外_表头(PDFGenerate pdf)
	{
		pdf.AddToCell2("预算单价（元）", 2, 1);
		pdf.AddToCell2("预算金额（元）", 2, 3);
		pdf.AddToCell2("截止至上月末累计", 2, 1);
		pdf.AddToCell2("本月", 2, 1);
		// Each of these two headers spans six columns. The second row places the cells under them
		// as spans of 2, 1, 1 and 2, one group per header.
		pdf.AddToCell2("截止至本月末累计", 1, 6);
		pdf.AddToCell2("剩余均价（预算单价减本月末累计）（元）", 1, 6);
		pdf.AddToCell2(TextResources.StringTable.Get(12234), 1, 2);
		pdf.AddToCell2("单价(元）");
		pdf.AddToCell2("合价(元)");
		pdf.AddToCell2("量(元)", 1, 2);
		pdf.AddToCell2(TextResources.StringTable.Get(12234), 1, 2);
		pdf.AddToCell2("单价(元）");
		pdf.AddToCell2("合价(元)");
		pdf.AddToCell2("量(元)", 1, 2);
	}

	/// <summary>
	/// Writes one sub-row with these columns: unit-project name, item name over three columns,
	/// unit, quantity, four prices and four amounts, giving 1+3+1+1+6+6 = 18 columns. Each numeric
	/// attribute goes through Convert.ToDecimal, with an empty string mapped to "0". A missing
	/// attribute therefore counts as zero, while any other non-numeric text throws FormatException.
	/// Each amount is its price times the quantity, rounded to two places with midpoints away from
	/// zero. The same rounded amounts are added to the static totals.
	/// </summary>
	private static void 预算执行情况表_合同外_表身(XmlElement element, PDFGenerate pdf, ElvaLio.GlobalCache globalCache)
	{
		pdf.AddToCell2(element.GetAttribute("单位工程名称"));
		pdf.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.Get(1902)), 1, 3);
		pdf.AddToCell2(element.GetAttribute("单位"));
		string quantityText = element.GetAttribute(TextResources.StringTable.Get(103798));
		// The parsed quantity is used for the products, but the quantity cell shows the attribute
		// text as given rather than a rounded number.
		decimal num = Convert.ToDecimal((quantityText == "") ? "0" : quantityText);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(quantityText), 1, 1);
		string text = element.GetAttribute(TextResources.StringTable.Get(16148));
		decimal num2 = Convert.ToDecimal((text == "") ? "0" : text);
		text = element.GetAttribute(TextResources.StringTable.Get(17392));
		decimal num3 = Convert.ToDecimal((text == "") ? "0" : text);
		text = element.GetAttribute(TextResources.StringTable.Get(17402));
		decimal num4 = Convert.ToDecimal((text == "") ? "0" : text);
		text = element.GetAttribute(TextResources.StringTable.Get(16176));
		decimal num5 = Convert.ToDecimal((text == "") ? "0" : text);
		text = element.GetAttribute(TextResources.StringTable.Get(12136));
		decimal num6 = Convert.ToDecimal((text == "") ? "0" : text);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		// The fourth price cell shows the sum of two attributes. The two stay separate in the
		// static totals below.
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5 + num6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		// Rounding order example: with quantity 1 and both prices 0.005, this cell shows
		// Round(0.01) = 0.01. The two lines that feed 当期支出小计量 and 当期支出量 each add Round(0.005) =
		// 0.01, so the totals row counts 0.02 for this sub-row.
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5 * num + num6 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
		// These additions rely on 预算执行情况表_写入 having zeroed the fields for the current table.
		// Without that reset, amounts from earlier tables would be carried into this one.
		余额之和 += Math.Round(num2 * num, 2, MidpointRounding.AwayFromZero);
		隔年度量 += Math.Round(num3 * num, 2, MidpointRounding.AwayFromZero);
		当期收入量 += Math.Round(num4 * num, 2, MidpointRounding.AwayFromZero);
		当期支出小计量 += Math.Round(num5 * num, 2, MidpointRounding.AwayFromZero);
		当期支出量 += Math.Round(num6 * num, 2, MidpointRounding.AwayFromZero);
	}

	/// <summary>
	/// Writes the totals row under the sub-rows. Two label cells span 4 and 8 columns, then the
	/// totals use the same 2, 1, 1, 2 spans as the amount cells of 预算执行情况表_合同外_表身, so each total
	/// sits under its own column. It must run after the last sub-row, because it reads the static
	/// totals as they stand at that moment.
	/// </summary>
	private static void 预算执行情况表_支出(XmlNode node, DataView dv, PDFGenerate pdf)
	{
		pdf.AddToCell2(TextResources.StringTable.Get(96334), 1, 4);
		pdf.AddToCell2(TextResources.StringTable.Get(10258), 1, 8);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(余额之和, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(隔年度量, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(当期收入量, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		// Both parts of the last amount column are added together here and rounded once.
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(当期支出小计量 + 当期支出量, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
	}

	/// <summary>
	/// Builds the summary row for a "dultj" element: a 4-column list of matched item names with
	/// their prices, an 8-column "合 计" label and a 6-column value. The second node list sets the
	/// mode. If any element in it has a 单位工程名称 containing "合计", items named with string-table value
	/// 12234 are left out along with "其它(细目)". Otherwise only "其它(细目)" is left out.
	/// </summary>
	private static void 预算执行情况表_合计部分(XmlElement element, XmlNode node, DataView dv, PDFGenerate pdf)
	{
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(16568));
		XmlNodeList xmlNodeList2 = node.SelectNodes(TextResources.StringTable.Get(14898));
		bool flag = false;
		foreach (XmlNode item in xmlNodeList2)
		{
			XmlElement xmlElement = (XmlElement)item;
			// The search for "合计" matches anywhere in the name, and lower-casing changes only
			// letters that have case.
			if (xmlElement.GetAttribute("单位工程名称").ToLower().Contains("合计"))
			{
				flag = true;
				break;
			}
		}
		decimal num = 0m;
		string str = "";
		foreach (XmlNode item2 in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item2;
			string attribute = xmlElement.GetAttribute("工程分项编号");
			// When several rows share a 工程分项编号, only the first one found is used. An element with
			// no matching row adds nothing to the list.
			DataRow[] array = dv.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(157836));
			if (array.Length != 0)
			{
				if (flag)
				{
					if (array[0][TextResources.StringTable.Get(1902)].ToString() != TextResources.StringTable.Get(12234) && array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
					{
						// Like the others, this conversion takes an empty price cell as 0.
						num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
						// Each item adds its name, its price rounded to cents and a ";". For
						// example, rows "A" at 12.345 and "B" at 3 give "A12.35;B3;", because
						// rounding does not add trailing zeros to a decimal.
						str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
					}
				}
				else if (array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
				{
					num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
				}
			}
		}
		// The trailing ";" is cut off below. An empty list still writes a blank 4-column cell, so
		// the row keeps all 18 columns.
		if (str.Length == 0)
		{
			pdf.AddToCell2("", 1, 4);
		}
		else
		{
			pdf.AddToCell2(str.Substring(0, str.Length - 1), 1, 4);
		}
		pdf.AddToCell2("合 计", 1, 8);
		// The value cell is the unrounded sum of 单位单价 and the attribute from key 11836, with each
		// empty value read as 0.
		decimal num2 = Convert.ToDecimal((element.GetAttribute("单位单价") == "") ? "0" : element.GetAttribute("单位单价"));
		decimal num3 = Convert.ToDecimal((element.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : element.GetAttribute(TextResources.StringTable.Get(11836)));
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE((num2 + num3).ToString()), 1, 6);
	}

	/// <summary>
	/// Writes the same summary row as 预算执行情况表_合计部分, but for "dljjsl" elements. Only the
	/// string-table keys of the two node lists differ.
	/// </summary>
	private static void 计划支付金额偏离度分析报表(XmlElement element, XmlNode node, DataView dv, PDFGenerate pdf)
	{
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(157892));
		XmlNodeList xmlNodeList2 = node.SelectNodes(TextResources.StringTable.Get(157934));
		bool flag = false;
		foreach (XmlNode item in xmlNodeList2)
		{
			XmlElement xmlElement = (XmlElement)item;
			if (xmlElement.GetAttribute("单位工程名称").ToLower().Contains("合计"))
			{
				flag = true;
				break;
			}
		}
		decimal num = 0m;
		string str = "";
		foreach (XmlNode item2 in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item2;
			string attribute = xmlElement.GetAttribute("工程分项编号");
			// As in the "dultj" variant, only the first row found for the 工程分项编号 adds to the list.
			DataRow[] array = dv.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(157836));
			if (array.Length != 0)
			{
				if (flag)
				{
					if (array[0][TextResources.StringTable.Get(1902)].ToString() != TextResources.StringTable.Get(12234) && array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
					{
						num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
						str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
					}
				}
				else if (array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
				{
					num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
				}
			}
		}
		// The final separator is dropped, so "A1;B2;" becomes "A1;B2". An empty list gives a blank
		// cell of the same span.
		if (str.Length == 0)
		{
			pdf.AddToCell2("", 1, 4);
		}
		else
		{
			pdf.AddToCell2(str.Substring(0, str.Length - 1), 1, 4);
		}
		pdf.AddToCell2("合 计", 1, 8);
		// The value cell adds the two attributes without rounding.
		decimal num2 = Convert.ToDecimal((element.GetAttribute("单位单价") == "") ? "0" : element.GetAttribute("单位单价"));
		decimal num3 = Convert.ToDecimal((element.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : element.GetAttribute(TextResources.StringTable.Get(11836)));
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE((num2 + num3).ToString()), 1, 6);
	}

	/// <summary>
	/// Writes the same summary row as 预算执行情况表_合计部分, but for "dultjjsl" elements, using its own pair
	/// of node-list keys.
	/// </summary>
	private static void 已支付预算余额表(XmlElement element, XmlNode node, DataView dv, PDFGenerate pdf)
	{
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(157720));
		XmlNodeList xmlNodeList2 = node.SelectNodes(TextResources.StringTable.Get(15232));
		bool flag = false;
		foreach (XmlNode item in xmlNodeList2)
		{
			XmlElement xmlElement = (XmlElement)item;
			if (xmlElement.GetAttribute("单位工程名称").ToLower().Contains("合计"))
			{
				flag = true;
				break;
			}
		}
		decimal num = 0m;
		string str = "";
		foreach (XmlNode item2 in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item2;
			string attribute = xmlElement.GetAttribute("工程分项编号");
			// Only the first row matching the 工程分项编号 is read. A miss leaves the item out of the
			// list.
			DataRow[] array = dv.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(157836));
			if (array.Length != 0)
			{
				if (flag)
				{
					if (array[0][TextResources.StringTable.Get(1902)].ToString() != TextResources.StringTable.Get(12234) && array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
					{
						num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
						str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
					}
				}
				else if (array[0][TextResources.StringTable.Get(1902)].ToString() != "其它(细目)")
				{
					num = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					str = str + array[0][TextResources.StringTable.Get(1902)].ToString() + Math.Round(num, 2, MidpointRounding.AwayFromZero) + ";";
				}
			}
		}
		// A blank cell keeps the 4-column slot filled when no item qualified.
		if (str.Length == 0)
		{
			pdf.AddToCell2("", 1, 4);
		}
		else
		{
			pdf.AddToCell2(str.Substring(0, str.Length - 1), 1, 4);
		}
		pdf.AddToCell2("合 计", 1, 8);
		// Empty 单位单价 or key-11836 values count as 0 in the unrounded sum.
		decimal num2 = Convert.ToDecimal((element.GetAttribute("单位单价") == "") ? "0" : element.GetAttribute("单位单价"));
		decimal num3 = Convert.ToDecimal((element.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : element.GetAttribute(TextResources.StringTable.Get(11836)));
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE((num2 + num3).ToString()), 1, 6);
	}

	/// <summary>
	/// Writes one row: a 12-column label, then the 预算数量财务 text captured at the start of the current
	/// table in 6 columns. The text goes through ConvertJE without parsing or rounding.
	/// </summary>
	private static void 预工_已计量本期支出列表(PDFGenerate pdf)
	{
		pdf.AddToCell2(TextResources.StringTable.Get(95480), 1, 12);
		pdf.AddToCell2_Right(PDFGenerate.ConvertJE(预算数量财务), 1, 6);
	}

	/// <summary>
	/// Writes the priced-item block for a "dultj" element. It first looks for an optional child
	/// node (key 11926). If that node converts to a DataSet with at least one table, it counts the
	/// rows that match filter 157972. That count becomes the row span of a "工程名称" cell written
	/// after the block's header cells. A header row, one line per qualifying item and a closing
	/// totals line follow.
	/// </summary>
	private static void 预工_预算执行情况表_文量计价(XmlNode node, DataView dataView_company, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		int num = 3;
		DataRow[] referencedRows = new DataRow[0];
		if (node.SelectSingleNode(TextResources.StringTable.Get(11926)) != null)
		{
			DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.Get(11926)).OuterXml);
			if (dataSet.Tables.Count != 0)
			{
				DataView defaultView = dataSet.Tables[0].DefaultView;
				referencedRows = defaultView.Table.Select(TextResources.StringTable.Get(157972));
				// The count replaces the starting value of 3. It only reaches a cell when at least
				// one row matched.
				num = referencedRows.Length;
			}
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95500), 1, 9);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(1588));
		pdfGenerate.AddToCell2("本月", 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(384));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(398));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95560), 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95578), 1, 2);
		if (referencedRows.Length != 0)
		{
			// When no rows matched, this cell is not written at all.
			pdfGenerate.AddToCell2("工程名称", num, 1);
		}
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(16568));
		foreach (XmlNode item in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item;
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			string attribute = xmlElement.GetAttribute("工程分项编号");
			// Item details come from the first row of the head-info view that has this 工程分项编号.
			DataRow[] array = dataView_company.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(11992));
			string attribute2 = xmlElement.GetAttribute("预算工程数量内控");
			d = Convert.ToDecimal((attribute2 == "") ? "0" : attribute2);
			// An item whose attribute 95596, lower-cased, differs from string-table value 12800
			// produces no line.
			if (xmlElement.GetAttribute(TextResources.StringTable.Get(95596)).ToLower() != TextResources.StringTable.Get(12800))
			{
				continue;
			}
			if (array.Length != 0)
			{
				// The name cell joins the name column with the column from key 1916. The quantity
				// cell shows the text as given, while its parsed value d is used for the amount.
				pdfGenerate.AddToCell2_Left(array[0][TextResources.StringTable.Get(1902)].ToString() + array[0][TextResources.StringTable.Get(1916)].ToString(), 1, 8);
				pdfGenerate.AddToCell2(array[0]["单位"].ToString());
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute2), 1, 2);
				// If the value is exactly "否", the price and amount go in the two single-column
				// cells and the two 2-column cells stay blank. Any other value, including a
				// missing attribute, puts them in the 2-column cells instead. For example, price
				// 2.5 and quantity 4 give an amount of 10 in whichever pair is used.
				if (xmlElement.GetAttribute("是否固定总价").ToLower() == "否")
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 2);
					pdfGenerate.AddToCell2_Right("", 1, 2);
				}
				else
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
				}
				continue;
			}
			// An item with no matching row still writes blank cells with the same spans, so the
			// following lines stay aligned.
			pdfGenerate.AddToCell2_Left("", 1, 8);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 2);
		}
		// The node itself must be an XmlElement for this cast. Its attributes supply the closing
		// totals.
		XmlElement xmlElement3 = (XmlElement)node;
		decimal d3 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)));
		decimal d4 = Convert.ToDecimal((xmlElement3.GetAttribute("单位单价") == "") ? "0" : xmlElement3.GetAttribute("单位单价"));
		decimal d5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)));
		decimal num5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)));
		decimal d6 = Convert.ToDecimal((xmlElement3.GetAttribute("数量") == "") ? "0" : xmlElement3.GetAttribute("数量"));
		decimal d7 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)));
		// Dividing by 数量 turns the key-5686 attribute into a per-unit value. If 数量 is empty or
		// zero, the value becomes 0 instead of throwing DivideByZeroException. For example, 300
		// over a 数量 of 3 gives 100.
		if (d6 != decimal.Zero)
		{
			num5 /= d6;
		}
		else
		{
			num5 = default(decimal);
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95626), 1, 12);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522));
		// Example: d3 = 50, 单位单价 = 200, d5 = 0, d7 = 10 and a per-unit value of 100 give
		// 50+200+0+10-100 = 160 in this cell, and 100 in the last cell. The spans of this line add
		// up to 12+1+1+2+2 = 18.
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3 + d4 + d5 + d7 - num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522), 1, 2);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
	}

	/// <summary>
	/// Writes the same priced-item block as 预工_预算执行情况表_文量计价, but for "dultjjsl" elements. It uses
	/// its own optional child key (15876) and item list key (157720). The item lookup comes after
	/// the quantity is parsed, which does not change the output.
	/// </summary>
	private static void 预工_已支付预算余额表_文量计价(XmlNode node, DataView dataView_company, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		int num = 3;
		DataRow[] referencedRows = new DataRow[0];
		if (node.SelectSingleNode(TextResources.StringTable.Get(15876)) != null)
		{
			DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.Get(15876)).OuterXml);
			if (dataSet.Tables.Count != 0)
			{
				DataView defaultView = dataSet.Tables[0].DefaultView;
				referencedRows = defaultView.Table.Select(TextResources.StringTable.Get(157972));
				num = referencedRows.Length;
			}
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95500), 1, 9);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(1588));
		pdfGenerate.AddToCell2("本月", 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(384));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(398));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95560), 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95578), 1, 2);
		if (referencedRows.Length != 0)
		{
			pdfGenerate.AddToCell2("工程名称", num, 1);
		}
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(157720));
		foreach (XmlNode item in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item;
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			string attribute = xmlElement.GetAttribute("工程分项编号");
			string attribute2 = xmlElement.GetAttribute("预算工程数量内控");
			d = Convert.ToDecimal((attribute2 == "") ? "0" : attribute2);
			DataRow[] array = dataView_company.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(11992));
			// As in the "dultj" block, an item failing the key-95596 test writes no line.
			if (xmlElement.GetAttribute(TextResources.StringTable.Get(95596)).ToLower() != TextResources.StringTable.Get(12800))
			{
				continue;
			}
			if (array.Length != 0)
			{
				pdfGenerate.AddToCell2_Left(array[0][TextResources.StringTable.Get(1902)].ToString() + array[0][TextResources.StringTable.Get(1916)].ToString(), 1, 8);
				pdfGenerate.AddToCell2(array[0]["单位"].ToString());
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute2), 1, 2);
				// If the value is exactly "否", the single-column cells hold price and amount.
				// Otherwise the 2-column cells hold them.
				if (xmlElement.GetAttribute("是否固定总价").ToLower() == "否")
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 2);
					pdfGenerate.AddToCell2_Right("", 1, 2);
				}
				else
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
				}
				continue;
			}
			// An unmatched item gets blank cells with the same spans.
			pdfGenerate.AddToCell2_Left("", 1, 8);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 2);
		}
		XmlElement xmlElement3 = (XmlElement)node;
		decimal d3 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)));
		decimal d4 = Convert.ToDecimal((xmlElement3.GetAttribute("单位单价") == "") ? "0" : xmlElement3.GetAttribute("单位单价"));
		decimal d5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)));
		decimal num5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)));
		decimal d6 = Convert.ToDecimal((xmlElement3.GetAttribute("数量") == "") ? "0" : xmlElement3.GetAttribute("数量"));
		decimal d7 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)));
		// A zero or empty 数量 sets the per-unit value to 0 rather than dividing.
		if (d6 != decimal.Zero)
		{
			num5 /= d6;
		}
		else
		{
			num5 = default(decimal);
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95626), 1, 12);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522));
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3 + d4 + d5 + d7 - num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522), 1, 2);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
	}

	/// <summary>
	/// Writes the same priced-item block for "dljjsl" elements, with optional child key 158002 and
	/// item list key 157892.
	/// </summary>
	private static void 预工_计划支付金额偏离度分析报表_文量计价(XmlNode node, DataView dataView_company, PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		int num = 3;
		DataRow[] referencedRows = new DataRow[0];
		if (node.SelectSingleNode(TextResources.StringTable.Get(158002)) != null)
		{
			DataSet dataSet = PDFCommon.ConvertXMLToDataSet(node.SelectSingleNode(TextResources.StringTable.Get(158002)).OuterXml);
			if (dataSet.Tables.Count != 0)
			{
				DataView defaultView = dataSet.Tables[0].DefaultView;
				referencedRows = defaultView.Table.Select(TextResources.StringTable.Get(157972));
				num = referencedRows.Length;
			}
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95500), 1, 9);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(1588));
		pdfGenerate.AddToCell2("本月", 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(384));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(398));
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95560), 1, 2);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95578), 1, 2);
		if (referencedRows.Length != 0)
		{
			pdfGenerate.AddToCell2("工程名称", num, 1);
		}
		XmlNodeList xmlNodeList = node.SelectNodes(TextResources.StringTable.Get(157892));
		foreach (XmlNode item in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item;
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			string attribute = xmlElement.GetAttribute("工程分项编号");
			string attribute2 = xmlElement.GetAttribute("预算工程数量内控");
			d = Convert.ToDecimal((attribute2 == "") ? "0" : attribute2);
			DataRow[] array = dataView_company.Table.Select("工程分项编号='" + attribute + TextResources.StringTable.Get(11992));
			// Items failing the key-95596 test are skipped before any cell is written.
			if (xmlElement.GetAttribute(TextResources.StringTable.Get(95596)).ToLower() != TextResources.StringTable.Get(12800))
			{
				continue;
			}
			if (array.Length != 0)
			{
				pdfGenerate.AddToCell2_Left(array[0][TextResources.StringTable.Get(1902)].ToString() + array[0][TextResources.StringTable.Get(1916)].ToString(), 1, 8);
				pdfGenerate.AddToCell2(array[0]["单位"].ToString());
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(attribute2), 1, 2);
				if (xmlElement.GetAttribute("是否固定总价").ToLower() == "否")
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 2);
					pdfGenerate.AddToCell2_Right("", 1, 2);
				}
				else
				{
					d2 = Convert.ToDecimal((array[0][TextResources.StringTable.Get(460)].ToString() == "") ? "0" : array[0][TextResources.StringTable.Get(460)].ToString());
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2 * d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
				}
				continue;
			}
			pdfGenerate.AddToCell2_Left("", 1, 8);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 2);
			pdfGenerate.AddToCell2_Right("", 1, 2);
		}
		XmlElement xmlElement3 = (XmlElement)node;
		decimal d3 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(96466)));
		decimal d4 = Convert.ToDecimal((xmlElement3.GetAttribute("单位单价") == "") ? "0" : xmlElement3.GetAttribute("单位单价"));
		decimal d5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(11836)));
		decimal num5 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(5686)));
		decimal d6 = Convert.ToDecimal((xmlElement3.GetAttribute("数量") == "") ? "0" : xmlElement3.GetAttribute("数量"));
		decimal d7 = Convert.ToDecimal((xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)) == "") ? "0" : xmlElement3.GetAttribute(TextResources.StringTable.Get(103862)));
		// The same guard against a zero 数量 applies here.
		if (d6 != decimal.Zero)
		{
			num5 /= d6;
		}
		else
		{
			num5 = default(decimal);
		}
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(95626), 1, 12);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522));
		// Totals line example: 10 + 20 + 0 + 5 − 15 gives 20, with the per-unit value 15 shown in
		// the last 2-column cell.
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3 + d4 + d5 + d7 - num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2(TextResources.StringTable.Get(10522), 1, 2);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 2);
	}

	/// <summary>
	/// Writes the whole body of one table for a single element and always returns true, which the
	/// writers ignore. The element's LocalName picks the sub-row container and the matching summary
	/// and priced-item writers, and "dultj", "dultjjsl" and "dljjsl" each have their own set. Any
	/// other name still gets the header strip, the column headers, a totals row of zeros and the
	/// reported-quantity row, but no sub-rows, summary or priced-item block.
	/// </summary>
	private static bool 预算执行情况表_写入(XmlNode oChildNode, DataView oSqlData, PDFGenerate suPdf, ElvaLio.GlobalCache globalCache)
	{
		// The totals are static and shared by every table, so zeroing them here keeps one table's
		// amounts out of the next.
		余额之和 = 0m;
		隔年度量 = 0m;
		当期收入量 = 0m;
		当期支出小计量 = 0m;
		当期支出量 = 0m;
		// The cast requires an element node.
		XmlElement element = (XmlElement)oChildNode;
		预算执行情况表_表体(element, suPdf);
		// This value is captured before the sub-rows because 预工_已计量本期支出列表 reads it near the end of
		// this method.
		预算数量财务 = element.GetAttribute("预算工程数量财务");
		// Writes a full-width 18-column label row between the header strip and the column headers.
		suPdf.AddToCell2("费用名称或细目名称", 1, 18);
		预算执行情况表_合同外_表头(suPdf);
		if (oChildNode.LocalName == "dultj")
		{
			// For "dultj", each child of "dultjjsls" becomes one sub-row. A missing container
			// leaves the sub-row area empty and the totals at zero.
			XmlNode xmlNode = oChildNode.SelectSingleNode("dultjjsls");
			if (xmlNode != null)
			{
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					XmlElement element2 = (XmlElement)childNode;
					预算执行情况表_合同外_表身(element2, suPdf, globalCache);
				}
			}
		}
		else if (oChildNode.LocalName == "dultjjsl")
		{
			// For "dultjjsl", the sub-rows come from the child found with key 15896.
			XmlNode xmlNode = oChildNode.SelectSingleNode(TextResources.StringTable.Get(15896));
			if (xmlNode != null)
			{
				foreach (XmlNode childNode2 in xmlNode.ChildNodes)
				{
					XmlElement element3 = (XmlElement)childNode2;
					预算执行情况表_合同外_表身(element3, suPdf, globalCache);
				}
			}
		}
		else if (oChildNode.LocalName == "dljjsl")
		{
			XmlNode xmlNode = oChildNode.SelectSingleNode("dljjsls");
			if (xmlNode != null)
			{
				foreach (XmlNode childNode3 in xmlNode.ChildNodes)
				{
					XmlElement element4 = (XmlElement)childNode3;
					预算执行情况表_合同外_表身(element4, suPdf, globalCache);
				}
			}
		}
		// This call must come after the sub-row loops, because the totals row reads the fields
		// they filled.
		预算执行情况表_支出(oChildNode, oSqlData, suPdf);
		if (oChildNode.LocalName == "dultj")
		{
			预算执行情况表_合计部分(element, oChildNode, oSqlData, suPdf);
		}
		else if (oChildNode.LocalName == "dultjjsl")
		{
			已支付预算余额表(element, oChildNode, oSqlData, suPdf);
		}
		else if (oChildNode.LocalName == "dljjsl")
		{
			计划支付金额偏离度分析报表(element, oChildNode, oSqlData, suPdf);
		}
		// Writes the reported-quantity row, whatever the element's name.
		预工_已计量本期支出列表(suPdf);
		if (oChildNode.LocalName == "dultj")
		{
			预工_预算执行情况表_文量计价(oChildNode, oSqlData, suPdf, globalCache);
		}
		else if (oChildNode.LocalName == "dultjjsl")
		{
			预工_已支付预算余额表_文量计价(oChildNode, oSqlData, suPdf, globalCache);
		}
		else if (oChildNode.LocalName == "dljjsl")
		{
			预工_计划支付金额偏离度分析报表_文量计价(oChildNode, oSqlData, suPdf, globalCache);
		}
		return true;
	}

	/// <summary>
	/// Adds the report to the PDF: a section titled from key 115652 in the cached chapter, a title
	/// and project line, then one table per qualifying element. globalCache.doc_temp must hold
	/// FBFX, 电津贴明细 and 抽料明细 nodes, because their ChildNodes are read with no null check. If ysdlXmj
	/// converts to a DataSet with no tables, no tables are built. Otherwise the first table of that
	/// DataSet is the lookup view passed to every table.
	/// </summary>
	public static void WriteReport(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(TextResources.StringTable.Get(115652), 1, globalCache.chap);
		// The cached chapter is handed to the helper and a new Chapter(1) replaces it in the cache
		// at once. The section created above was made from the earlier chapter.
		pdfGenerate.AddInChapter(globalCache.chap, true);
		globalCache.chap = new Chapter(1);
		pdfGenerate.SetFont(TextResources.StringTable.Get(320), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分 项 预 算 执 行 表"), section);
		pdfGenerate.SetFont(TextResources.StringTable.Get(320), 9f);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strXMMC + "            单位工程名称：" + globalCache.strDwgcMC), section);
		// Eighteen equal relative widths, matching the 18-column spans that every row writer uses.
		float[] widths = new float[18]
		{
			2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,
			2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f
		};
		int num = 0;
		DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("ysdlXmj").OuterXml);
		if (dataSet.Tables.Count != 0)
		{
			DataView dataView_headInfo = dataSet.Tables[0].DefaultView;
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("FBFX");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				// An element named "项目" is a container, and each of its non-empty children gets
				// its own table. Any other non-empty child of FBFX gets one table itself.
				if (childNode.LocalName == "项目")
				{
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						if (childNode2.ChildNodes.Count == 0)
						{
							continue;
						}
						// Each table follows the same order: create it, fill it, add the "填表人："
						// line, add it to the section, then start a new page.
						PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(18, widths);
						预算执行情况表_写入(childNode2, dataView_headInfo, pdfGenerate, globalCache);
						pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
						pdfGenerate.AddInSection(pdfPTable, section);
						pdfGenerate.NewSectionPage(section);
					}
				}
				else
				{
					if (childNode.ChildNodes.Count == 0)
					{
						continue;
					}
					PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(childNode, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable2, section);
					pdfGenerate.NewSectionPage(section);
				}
				// The counter counts each "项目" container and each non-empty other child. Empty
				// non-container children skip it through the continue above.
				num++;
				// Every 50 counted children (at 50, 100 and so on), the section's elements are
				// moved into the document and the section is cleared, so it does not keep growing
				// on large inputs. GC.Collect then runs.
				if (num % 50 == 0)
				{
					foreach (iTextSharp.text.IElement item in section)
					{
						pdfGenerate.document.Add(item);
					}
					section.Clear();
					GC.Collect();
				}
			}
			xmlNode = globalCache.doc_temp.SelectSingleNode("电津贴明细");
			foreach (XmlNode childNode3 in xmlNode.ChildNodes)
			{
				// Only "dljjsl" children with a non-zero 预算工程数量财务 get a table. An empty value
				// counts as 0 and is skipped.
				if (childNode3.LocalName == "dljjsl")
				{
					XmlElement xmlElement = (XmlElement)childNode3;
					decimal num2 = Convert.ToDecimal((xmlElement.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement.GetAttribute("预算工程数量财务"));
					if (num2 == decimal.Zero)
					{
						continue;
					}
					PdfPTable pdfPTable3 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(xmlElement, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable3, section);
					pdfGenerate.NewSectionPage(section);
				}
				// Here the section is flushed after each child rather than every 50. A child
				// skipped by the zero test leaves the loop before reaching this flush.
				foreach (iTextSharp.text.IElement item2 in section)
				{
					pdfGenerate.document.Add(item2);
				}
				section.Clear();
			}
			xmlNode = globalCache.doc_temp.SelectSingleNode("抽料明细");
			foreach (XmlNode childNode4 in xmlNode.ChildNodes)
			{
				// "抽料项目" containers are handled like "项目" above, but each child is filtered by a
				// non-zero 预算工程数量财务 rather than by child count. Any other child is filtered the
				// same way and gets one table itself.
				if (childNode4.LocalName == "抽料项目")
				{
					foreach (XmlNode childNode5 in childNode4.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)childNode5;
						decimal num3 = Convert.ToDecimal((xmlElement2.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement2.GetAttribute("预算工程数量财务"));
						if (num3 == decimal.Zero)
						{
							continue;
						}
						PdfPTable pdfPTable4 = pdfGenerate.CreatePDFTable(18, widths);
						预算执行情况表_写入(childNode5, dataView_headInfo, pdfGenerate, globalCache);
						pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
						pdfGenerate.AddInSection(pdfPTable4, section);
						pdfGenerate.NewSectionPage(section);
					}
				}
				else
				{
					XmlElement xmlElement3 = (XmlElement)childNode4;
					decimal num4 = Convert.ToDecimal((xmlElement3.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement3.GetAttribute("预算工程数量财务"));
					if (num4 == decimal.Zero)
					{
						continue;
					}
					PdfPTable pdfPTable5 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(childNode4, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable5, section);
					pdfGenerate.NewSectionPage(section);
				}
				// The flush runs after each child, including a container whose children were all
				// skipped. A direct child skipped by the zero test does not reach it.
				foreach (iTextSharp.text.IElement item3 in section)
				{
					pdfGenerate.document.Add(item3);
				}
				section.Clear();
			}
		}
		// The cache ends with a fresh chapter whether or not any table was built.
		globalCache.chap = new Chapter(1);
	}

	/// <summary>
	/// Identical to WriteReport except for the section title key.
	/// </summary>
	public static void WriteGclZhdj_BD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(TextResources.StringTable.Get(115680), 1, globalCache.chap);
		// As in WriteReport, the cache's chapter is replaced right after being handed over.
		pdfGenerate.AddInChapter(globalCache.chap, true);
		globalCache.chap = new Chapter(1);
		pdfGenerate.SetFont(TextResources.StringTable.Get(320), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分 项 预 算 执 行 表"), section);
		pdfGenerate.SetFont(TextResources.StringTable.Get(320), 9f);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strXMMC + "            单位工程名称：" + globalCache.strDwgcMC), section);
		float[] widths = new float[18]
		{
			2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,
			2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f
		};
		int num = 0;
		DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("ysdlXmj").OuterXml);
		if (dataSet.Tables.Count != 0)
		{
			DataView dataView_headInfo = dataSet.Tables[0].DefaultView;
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("FBFX");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				if (childNode.LocalName == "项目")
				{
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						if (childNode2.ChildNodes.Count == 0)
						{
							continue;
						}
						PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(18, widths);
						预算执行情况表_写入(childNode2, dataView_headInfo, pdfGenerate, globalCache);
						pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
						pdfGenerate.AddInSection(pdfPTable, section);
						pdfGenerate.NewSectionPage(section);
					}
				}
				else
				{
					if (childNode.ChildNodes.Count == 0)
					{
						continue;
					}
					PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(childNode, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable2, section);
					pdfGenerate.NewSectionPage(section);
				}
				num++;
				// The same 50-child flush applies, and the counter again excludes empty
				// non-container children.
				if (num % 50 == 0)
				{
					foreach (iTextSharp.text.IElement item in section)
					{
						pdfGenerate.document.Add(item);
					}
					section.Clear();
					GC.Collect();
				}
			}
			xmlNode = globalCache.doc_temp.SelectSingleNode("电津贴明细");
			foreach (XmlNode childNode3 in xmlNode.ChildNodes)
			{
				if (childNode3.LocalName == "dljjsl")
				{
					XmlElement xmlElement = (XmlElement)childNode3;
					// A zero or empty 预算工程数量财务 skips the child and also its flush below.
					decimal num2 = Convert.ToDecimal((xmlElement.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement.GetAttribute("预算工程数量财务"));
					if (num2 == decimal.Zero)
					{
						continue;
					}
					PdfPTable pdfPTable3 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(xmlElement, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable3, section);
					pdfGenerate.NewSectionPage(section);
				}
				foreach (iTextSharp.text.IElement item2 in section)
				{
					pdfGenerate.document.Add(item2);
				}
				section.Clear();
			}
			xmlNode = globalCache.doc_temp.SelectSingleNode("抽料明细");
			foreach (XmlNode childNode4 in xmlNode.ChildNodes)
			{
				if (childNode4.LocalName == "抽料项目")
				{
					foreach (XmlNode childNode5 in childNode4.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)childNode5;
						decimal num3 = Convert.ToDecimal((xmlElement2.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement2.GetAttribute("预算工程数量财务"));
						if (num3 == decimal.Zero)
						{
							continue;
						}
						PdfPTable pdfPTable4 = pdfGenerate.CreatePDFTable(18, widths);
						预算执行情况表_写入(childNode5, dataView_headInfo, pdfGenerate, globalCache);
						pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
						pdfGenerate.AddInSection(pdfPTable4, section);
						pdfGenerate.NewSectionPage(section);
					}
				}
				else
				{
					XmlElement xmlElement3 = (XmlElement)childNode4;
					decimal num4 = Convert.ToDecimal((xmlElement3.GetAttribute("预算工程数量财务") == "") ? "0" : xmlElement3.GetAttribute("预算工程数量财务"));
					if (num4 == decimal.Zero)
					{
						continue;
					}
					PdfPTable pdfPTable5 = pdfGenerate.CreatePDFTable(18, widths);
					预算执行情况表_写入(childNode4, dataView_headInfo, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("填表人：", 1, 20);
					pdfGenerate.AddInSection(pdfPTable5, section);
					pdfGenerate.NewSectionPage(section);
				}
				// Each child that reaches this point moves the section's elements into the
				// document.
				foreach (iTextSharp.text.IElement item3 in section)
				{
					pdfGenerate.document.Add(item3);
				}
				section.Clear();
			}
		}
		// A new chapter is left in the cache for whatever writes next.
		globalCache.chap = new Chapter(1);
	}

	/// <summary>
	/// 预算数量财务 starts as an empty string, so reading it before any table has been written gives ""
	/// rather than null.
	/// </summary>
	static CostReportWriter()
	{
		预算数量财务 = string.Empty;
	}
}
