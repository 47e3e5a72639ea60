/*
 * Builds the PDF table block for one bill item: a heading with the item's code, name, unit and
 * comprehensive unit price, one cost-breakdown row per child quota item, a totals row, and a
 * resource summary under labour, materials and machinery headings. Every per-child amount is
 * scaled by the child's quantity divided by the bill item's quantity, so the table shows cost per
 * single unit of the bill item. Management, profit and general-risk rates come from the pricing
 * program in jijiaList whose Bh equals the child's Jjcx value. Resource names and prices come from
 * the first rcj entry with the same Bh. Cells go into the shared PdfPTable strictly in call order,
 * so the sequence of AddToCell calls fixes the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
	internal partial class WriteReport
	{
		/// <summary>
		/// qd supplies the heading values, its Children (quota rows) and, through each child's
		/// ListRcj, the resource entries. rcj is searched by Bh for resource names and prices, and
		/// jijiaList by Bh for rate programs. Nothing is returned; the only output is the cells
		/// appended to table.
		/// </summary>
		private static void InsertFbfx1_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
		{
			#region 一个单项表格
			// Heading and column-title cells. PdfPTable places cells left to right and wraps to a
			// new row when a row is full, so moving or dropping any of these calls shifts every
			// later cell.
			pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额编号", 4, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额项目名称", 4, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "单位", 4, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "数量", 4, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额综合单价", 1, 9, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "人材机价差", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "其他风险费", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额人工费", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额材料费", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额施工机具使用费", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "企业管理费", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "利润", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "一般风险费用", 1, 2, 1, 5, tableContentFont);
			// Column numbers 1 to 12 are the labels the formula row below refers to; for example,
			// column 12 is 1+2+3+5+7+9+10+11.
			pdfCommon.AddToCell(table, "1", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "2", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "3", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "6", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "7", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "8", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "9", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "10", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "11", 2, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "12", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11", 1, 1, 1, 5, tableContentFont);
			// Running totals for the 合计 row, one per money column. They add the unrounded
			// per-child amounts, and rounding happens only when the totals row is written.
			decimal df3_rgjj_rgfdjtz = 0;
			decimal df3_cljj = 0;
			decimal df3_jxjj_jxfdjtz = 0;
			decimal df3_gldj = 0;
			decimal df3_lrdj = 0;
			decimal df3_rcjjc = 0;
			decimal df3_ybfxfdj = 0;
			decimal df3_qtfxfdj = 0;
			decimal df3_dj = 0;
			//获取合价
			foreach (QingBiaoData qd1 in qd.Children)
			{
				// Quantity of this child per unit of the bill item. For example, bill quantity 10
				// and child quantity 25 give 2.5. When the bill quantity is 0, kzl stays 0 and
				// every amount in the row becomes 0, instead of the decimal division throwing
				// DivideByZeroException.
				decimal kzl = 0;
				if (qd.Sl != 0)
				{
					kzl = qd1.Sl / qd.Sl;
				}
				// An empty string is read as 0. Text that is not a number makes Convert.ToDecimal
				// throw. Labour and machinery each add an adjustment value to their base price
				// before scaling.
				decimal 人工费单价 = Convert.ToDecimal(qd1.DicData["rgjj"] == "" ? "0" : qd1.DicData["rgjj"]);
				decimal 人工费分del式调值 = Convert.ToDecimal(qd1.DicData["rgfdjtz"] == "" ? "0" : qd1.DicData["rgfdjtz"]);
				decimal 材料单价 = Convert.ToDecimal(qd1.DicData["cljj"] == "" ? "0" : qd1.DicData["cljj"]);
				decimal 机械单价 = Convert.ToDecimal(qd1.DicData["jxjj"] == "" ? "0" : qd1.DicData["jxjj"]);
				decimal 机械del式调值 = Convert.ToDecimal(qd1.DicData["jxfdjtz"] == "" ? "0" : qd1.DicData["jxfdjtz"]);
				decimal 管理费单价 = Convert.ToDecimal(qd1.DicData["gldj"] == "" ? "0" : qd1.DicData["gldj"]);
				decimal 利润单价 = Convert.ToDecimal(qd1.DicData["lrdj"] == "" ? "0" : qd1.DicData["lrdj"]);
				decimal 一般风险费单价 = Convert.ToDecimal(qd1.DicData["ybfxfdj"] == "" ? "0" : qd1.DicData["ybfxfdj"]);
				decimal 其他风险费单价 = Convert.ToDecimal(qd1.DicData["qtfxfdj"] == "" ? "0" : qd1.DicData["qtfxfdj"]);
				decimal 人材机价差单价 = Convert.ToDecimal(qd1.DicData["rcjjc"] == "" ? "0" : qd1.DicData["rcjjc"]);
				// These rates stay empty strings when no pricing program matches or the program
				// has no group of that kind. The empty strings are passed to ConvertToFl as they
				// are.
				string 管理费费率 = "", 利润费率 = "", 一般风险费费率 = "";
				// Takes the first program whose Bh equals the child's Jjcx value. Any later
				// programs with the same Bh are ignored.
				QingBiaoData program = jijiaList.Where(a => a.Bh == qd1.DicData["Jjcx"]).FirstOrDefault();
				if (program != null)
				foreach (var group in program.Children)
				{
					// The else-if chain checks each group against one category at most: 600 is the
					// management fee and 700 is profit. If several groups share a category, the
					// last one in Children sets the rate.
					if (group.Fylb == "600")
					{
						管理费费率 = group.Fl.ToString();
					}
					else if (group.Fylb == "700")
					{
						利润费率 = group.Fl.ToString();
					}
					else if (group.Mc == "一般风险费" && group.Fylb == "1800")
					{
						// A 1800 group counts only when its name is exactly 一般风险费, so other 1800
						// groups leave this rate unchanged.
						一般风险费费率 = group.Fl.ToString();
					}
				}
				// One row per child: code, name, unit, scaled quantity, then amounts in the column
				// order of the heading.
				pdfCommon.AddToCell(table, qd1.Bh, 1, 1, 1, 5, tableContentFont);
				pdfCommon.AddToCell(table, qd1.Mc, 1, 1, 0, 5, tableContentFont);
				pdfCommon.AddToCell(table, qd1.Dw, 1, 1, 1, 5, tableContentFont);
				// Quantity is rounded to 5 decimal places and money amounts to 2 before
				// ConvertToJe formats them.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(kzl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
				// Labour amount per bill unit. For example, base price 40 plus adjustment 2, times
				// kzl 2.5, gives 105.00.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((人工费单价 + 人工费分del式调值) * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(材料单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((机械单价 + 机械del式调值) * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				// Each rate cell comes just before the fee amount it belongs to, matching the rate
				// / amount column pairs in the heading.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(管理费费率), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(管理费单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(利润费率), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(利润单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(一般风险费费率), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(一般风险费单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(人材机价差单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(其他风险费单价 * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				// The row total uses the child's own unit price Dj scaled by kzl. It is not
				// rebuilt from the cells shown to its left.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qd1.Dj * kzl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
				// Accumulated unrounded, so the totals row can differ from adding up the displayed
				// values. For example, three rows of 0.333 each show 0.33, but the total shows
				// 1.00.
				df3_rgjj_rgfdjtz += (人工费单价 + 人工费分del式调值) * kzl;
				df3_cljj += 材料单价 * kzl;
				df3_jxjj_jxfdjtz += (机械单价 + 机械del式调值) * kzl;
				df3_gldj += 管理费单价 * kzl;
				df3_lrdj += 利润单价 * kzl;
				df3_rcjjc += 人材机价差单价 * kzl;
				df3_ybfxfdj += 一般风险费单价 * kzl;
				df3_qtfxfdj += 其他风险费单价 * kzl;
				df3_dj += qd1.Dj * kzl;
			}
			#endregion

			#region 合计行
			// Totals row. Each accumulated sum is rounded once to 2 places here.
			pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_rgjj_rgfdjtz, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_cljj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_jxjj_jxfdjtz, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			// Rate columns have no total, so a blank cell keeps the following amounts under their
			// own columns.
			pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_gldj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_lrdj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_ybfxfdj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_rcjjc, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_qtfxfdj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(df3_dj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
			#endregion

			#region 人材机汇总
			//人材机表表头
			pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
			// Column titles of the resource summary: unit, quantity, quota price, market price,
			// price difference total, market total and remark.
			pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);
			//人工费
			pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
			// Blank cells fill out the rest of the section-heading row so that the resource rows
			// start on a fresh line.
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			// Merged resource list, one string dictionary per distinct Bh. The values are stored
			// as text and parsed again when printed.
			List<System.Collections.Generic.Dictionary<string, string>> temprcj = new List<Dictionary<string, string>>();
			foreach (QingBiaoData qd1 in qd.Children)
			{
				foreach (QingBiaoData HB1 in qd1.ListRcj)
				{
					QingBiaoData qd7 = HB1;
					decimal df4_kzl = 0;
					// Resource quantity per unit of the bill item, with the same zero-quantity
					// guard as kzl above.
					if (qd.Sl != 0)
					{
						df4_kzl = qd7.Sl / qd.Sl;

					}

					bool b = false;
					// A new entry is added only when no entry with this Bh exists, so there is at
					// most one match. Its quantity grows by this child's share; for example, 0.3
					// and 0.7 from two children merge into 1.0.
					foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
					{
						if (dd3["Bh"] == qd7.Bh)
						{
							decimal tempdecimal = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
							// The running quantity is parsed, added to and written back as a
							// string on every merge.
							dd3["Sl"] = (tempdecimal + df4_kzl).ToString();
							b = true;
						}
					}
					if (!b)
					{
						// Name, unit, quota price and market price are taken from the first rcj
						// entry with this Bh. If rcj has no such entry, the resource is left out
						// of the summary.
						var dd = rcj.Where(a => a.Bh == qd7.Bh).ToList();
						if (dd.Count > 0)
						{
							Dictionary<string, string> temp = new Dictionary<string, string>();
							temp.Add("Bh", qd7.Bh);
							// The displayed name joins Mc and Gg with no separator between them.
							temp.Add("Mc", dd[0].DicData["Mc"] + dd[0].DicData["Gg"]);
							temp.Add("Dw", dd[0].DicData["Dw"]);
							temp.Add("Sl", df4_kzl.ToString());
							temp.Add("Dej", dd[0].DicData["Dej"]);
							temp.Add("Scj", dd[0].Dj.ToString());
							// Only the exact lowercase text "true" marks the resource as 暂估价. Any
							// other value gives an empty remark.
							if (dd[0].DicData["Zgbz"].ToString() == "true")
							{
								temp.Add("Bz", "暂估价");
							}
							else
							{
								temp.Add("Bz", "");
							}
							temprcj.Add(temp);
						}
					}
				}
			}

			// Writes one row per merged entry, in the order each Bh was first met. The name is
			// indented with spaces under its section heading.
			foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
			{
				decimal tempsl = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
				decimal tempdej = Convert.ToDecimal(dd3["Dej"] == "" ? "0" : dd3["Dej"]);
				decimal tempscj = Convert.ToDecimal(dd3["Scj"] == "" ? "0" : dd3["Scj"]);
				pdfCommon.AddToCell(table, "     " + dd3["Mc"], 1, 5, 0, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Dw"], 1, 1, 1, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempdej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				// Price difference is (market price − quota price) × quantity. For example, (60 −
				// 50) × 1.0 gives 10.00; the market total is 60 × 1.0, giving 60.00.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((tempscj - tempdej) * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Bz"], 1, 1, 2, 5, tableContentFont);
			}
			//材料表
			pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			// The list is emptied and rebuilt from every child's ListRcj by the same merge used
			// for the labour block, and printed in the same layout.
			temprcj.Clear();
			foreach (QingBiaoData qd1 in qd.Children)
			{
				foreach (QingBiaoData HB1 in qd1.ListRcj)
				{
					QingBiaoData qd7 = HB1;
					decimal df4_kzl = 0;
					if (qd.Sl != 0)
					{
						df4_kzl = qd7.Sl / qd.Sl;

					}

					bool b = false;
					foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
					{
						if (dd3["Bh"] == qd7.Bh)
						{
							decimal tempdecimal = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
							dd3["Sl"] = (tempdecimal + df4_kzl).ToString();
							b = true;
						}
					}
					if (!b)
					{
						var dd = rcj.Where(a => a.Bh == qd7.Bh).ToList();
						if (dd.Count > 0)
						{
							Dictionary<string, string> temp = new Dictionary<string, string>();
							temp.Add("Bh", qd7.Bh);
							temp.Add("Mc", dd[0].DicData["Mc"] + dd[0].DicData["Gg"]);
							temp.Add("Dw", dd[0].DicData["Dw"]);
							temp.Add("Sl", df4_kzl.ToString());
							temp.Add("Dej", dd[0].DicData["Dej"]);
							temp.Add("Scj", dd[0].Dj.ToString());
							if (dd[0].DicData["Zgbz"].ToString() == "true")
							{
								temp.Add("Bz", "暂估价");
							}
							else
							{
								temp.Add("Bz", "");
							}
							temprcj.Add(temp);
						}
					}
				}
			}

			foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
			{
				decimal tempsl = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
				decimal tempdej = Convert.ToDecimal(dd3["Dej"] == "" ? "0" : dd3["Dej"]);
				decimal tempscj = Convert.ToDecimal(dd3["Scj"] == "" ? "0" : dd3["Scj"]);
				pdfCommon.AddToCell(table, "     " + dd3["Mc"], 1, 5, 0, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Dw"], 1, 1, 1, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempdej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((tempscj - tempdej) * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Bz"], 1, 1, 2, 5, tableContentFont);
			}
			//其他材料
			pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
			// The 其他材料 row shows 元 as its unit and dashes where quantity, quota price and
			// difference would go.
			pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "-", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			// Emptied and rebuilt once more by the same merge, for the rows listed under 其他材料.
			temprcj.Clear();
			foreach (QingBiaoData qd1 in qd.Children)
			{
				foreach (QingBiaoData HB1 in qd1.ListRcj)
				{
					QingBiaoData qd7 = HB1;
					decimal df4_kzl = 0;
					if (qd.Sl != 0)
					{
						df4_kzl = qd7.Sl / qd.Sl;

					}

					bool b = false;
					foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
					{
						if (dd3["Bh"] == qd7.Bh)
						{
							decimal tempdecimal = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
							dd3["Sl"] = (tempdecimal + df4_kzl).ToString();
							b = true;
						}
					}
					if (!b)
					{
						var dd = rcj.Where(a => a.Bh == qd7.Bh).ToList();
						if (dd.Count > 0)
						{
							Dictionary<string, string> temp = new Dictionary<string, string>();
							temp.Add("Bh", qd7.Bh);
							temp.Add("Mc", dd[0].DicData["Mc"] + dd[0].DicData["Gg"]);
							temp.Add("Dw", dd[0].DicData["Dw"]);
							temp.Add("Sl", df4_kzl.ToString());
							temp.Add("Dej", dd[0].DicData["Dej"]);
							temp.Add("Scj", dd[0].Dj.ToString());
							if (dd[0].DicData["Zgbz"].ToString() == "true")
							{
								temp.Add("Bz", "暂估价");
							}
							else
							{
								temp.Add("Bz", "");
							}
							temprcj.Add(temp);
						}
					}
				}
			}

			foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
			{
				decimal tempsl = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
				decimal tempdej = Convert.ToDecimal(dd3["Dej"] == "" ? "0" : dd3["Dej"]);
				decimal tempscj = Convert.ToDecimal(dd3["Scj"] == "" ? "0" : dd3["Scj"]);
				pdfCommon.AddToCell(table, "     " + dd3["Mc"], 1, 5, 0, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Dw"], 1, 1, 1, 5, tableContentFont);
				// Rows in this block show dashes for quantity, quota price and price difference.
				pdfCommon.AddToCell(table, "-", 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, "-", 1, 2, 2, 5, tableContentFont);
				// Only the market price and the market total (market price × merged quantity)
				// carry numbers in this block.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Bz"], 1, 1, 2, 5, tableContentFont);
			}
			//机械表
			pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
			pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
			// Rebuilt again by the same merge for the 机械 block, which uses the full layout with
			// quantity, quota price and price difference.
			temprcj.Clear();
			foreach (QingBiaoData qd1 in qd.Children)
			{
				foreach (QingBiaoData HB1 in qd1.ListRcj)
				{
					QingBiaoData qd7 = HB1;
					decimal df4_kzl = 0;
					if (qd.Sl != 0)
					{
						df4_kzl = qd7.Sl / qd.Sl;

					}

					bool b = false;
					foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
					{
						if (dd3["Bh"] == qd7.Bh)
						{
							decimal tempdecimal = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
							dd3["Sl"] = (tempdecimal + df4_kzl).ToString();
							b = true;
						}
					}
					if (!b)
					{
						var dd = rcj.Where(a => a.Bh == qd7.Bh).ToList();
						if (dd.Count > 0)
						{
							Dictionary<string, string> temp = new Dictionary<string, string>();
							temp.Add("Bh", qd7.Bh);
							temp.Add("Mc", dd[0].DicData["Mc"] + dd[0].DicData["Gg"]);
							temp.Add("Dw", dd[0].DicData["Dw"]);
							temp.Add("Sl", df4_kzl.ToString());
							temp.Add("Dej", dd[0].DicData["Dej"]);
							temp.Add("Scj", dd[0].Dj.ToString());
							if (dd[0].DicData["Zgbz"].ToString() == "true")
							{
								temp.Add("Bz", "暂估价");
							}
							else
							{
								temp.Add("Bz", "");
							}
							temprcj.Add(temp);
						}
					}
				}
			}

			foreach (System.Collections.Generic.Dictionary<string, string> dd3 in temprcj)
			{
				decimal tempsl = Convert.ToDecimal(dd3["Sl"] == "" ? "0" : dd3["Sl"]);
				decimal tempdej = Convert.ToDecimal(dd3["Dej"] == "" ? "0" : dd3["Dej"]);
				decimal tempscj = Convert.ToDecimal(dd3["Scj"] == "" ? "0" : dd3["Scj"]);
				pdfCommon.AddToCell(table, "     " + dd3["Mc"], 1, 5, 0, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Dw"], 1, 1, 1, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempsl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempdej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				// Same difference and market-total formulas as the labour rows, rounded to 2
				// places.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((tempscj - tempdej) * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tempscj * tempsl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
				pdfCommon.AddToCell(table, dd3["Bz"], 1, 1, 2, 5, tableContentFont);
			}
			#endregion
		}
	}
}
