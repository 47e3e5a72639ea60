/*
 * Builds the row data for a set of report tables from one Dwgc object. Each public static method
 * picks items from one of its lists (ListQtxm, ListQtxmEx, ListGfsj or ListRcjhzMx), filtering by
 * DataType or a category string. It turns each match into a string dictionary keyed by column name
 * and appends it to the ListDicData of a single ReportData. Most methods also add up Hj over the
 * rows and store the sum under "Hj" in DicData, through MathRound(…, 2) and ConvertToJe. Every
 * method returns a new list holding exactly one ReportData and keeps no state between calls, so
 * the methods can run in any order.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
	[System.Reflection.Obfuscation]
	partial class GetReportData_FJ
	{
		/// <summary>
		/// 强条项目
		/// </summary>
		public static List<ReportData> WriteQtxm_QH(Dwgc gc, string args1, string args2)
		{
			// Only one ReportData goes into the returned list; its ListDicData holds the table
			// rows and its DicData holds the grand total.
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			// dclHj only collects the Hj of items whose Mc matches one of the four names below;
			// any other ListQtxm item is neither summed nor printed.
			decimal dclHj = 0;

			decimal dclZlje = 0;//暂列金额
			decimal dclZgj = 0;//暂估价
			decimal dclJrg = 0;//计日工
			decimal dclZcbfwf = 0;//总承包服务费

			// These two sub-amounts come from ListQtxmEx rather than from ListQtxm. They stay 0
			// unless an item with the matching Mc appears in ListQtxm.
			decimal dclZcl=0, dclZsb =0;

			foreach (QingBiaoData qbd in gc.ListQtxm.Where(p => p.DataType == EnumDataType.Qtxm))
			{
				// Mc is compared by exact string equality, so a name with extra spaces or other
				// wording matches no branch.
				if (qbd.Mc == "暂列金额")
				{
					dclHj += qbd.Hj;
					dclZlje += qbd.Hj;
				}
				else if (qbd.Mc == "暂估价")
				{
					dclHj += qbd.Hj;
					dclZgj += qbd.Hj;

					// The sub-amounts are zeroed before summing, so each pass recomputes them from
					// the full ListQtxmEx instead of adding to a previous pass. For example, Clzg
					// items with Hj 100 and 50 always give dclZcl = 150.
					dclZcl = 0;
					dclZsb = 0;

					foreach (QingBiaoData q in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
					{
						dclZcl += q.Hj;
					}

					foreach (QingBiaoData q in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
					{
						dclZsb += q.Hj;
					}

				}
				else if (qbd.Mc == "计日工")
				{
					dclHj += qbd.Hj;
					dclJrg += qbd.Hj;
				}
				else if (qbd.Mc == "总承包服务费")
				{
					dclHj += qbd.Hj;
					dclZcbfwf += qbd.Hj;
				}
			}

			// Six rows are written in a fixed order with hard-coded Xh values, even when an amount
			// is zero.
			dic = new Dictionary<string, string>();
			dic.Add("Xh", "1");
			dic.Add("Mc", "暂列金额");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclZlje, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			dic = new Dictionary<string, string>();
			dic.Add("Xh", "2");
			dic.Add("Mc", "暂估价");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclZgj, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			// Rows 2.1 and 2.2 break down row 2, but their amounts are not added to dclHj. For
			// example, 1000 + 500 + 200 + 50 from rows 1, 2, 3 and 4 gives Hj = 1750, whatever 2.1
			// and 2.2 hold.
			dic = new Dictionary<string, string>();
			dic.Add("Xh", "2.1");
			// The two leading spaces indent the sub-row label under its parent row.
			dic.Add("Mc", "  "+"材料暂估价");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclZcl, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			dic = new Dictionary<string, string>();
			dic.Add("Xh", "2.2");
			dic.Add("Mc", "  "+"专业工程暂估价");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclZsb, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			dic = new Dictionary<string, string>();
			dic.Add("Xh", "3");
			dic.Add("Mc", "计日工");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclJrg, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			dic = new Dictionary<string, string>();
			dic.Add("Xh", "4");
			dic.Add("Mc", "总承包服务费");
			dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclZcbfwf, 2).ToString()));
			dic.Add("Jsje", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			// The total is summed from the unrounded decimals and goes through MathRound only
			// once, at the end.
			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 暂列金额9
		/// </summary>
		public static List<ReportData> WriteZlje_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclHj = 0;

			// Xh is taken from the item itself, so row numbering follows the source data rather
			// than a counter.
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zlje))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", qbd.Xh);
				dic.Add("Mc", qbd.Mc);
				dic.Add("Dw", qbd.Dw);
				// Each row's Hj goes straight to ConvertToJe, while the total also passes through
				// MathRound(…, 2) first.
				dic.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				dic.Add("Bz", "");
				dclHj += qbd.Hj;
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 材料暂估价10
		/// </summary>
		public static List<ReportData> WriteClzg_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclHj = 0;

			// Rows are numbered from 1 by a local counter in filter order, ignoring the item's own
			// Xh.
			int xh = 1;
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
				// A newline joins the name and the DicData "Gg" value, so the spec is printed on a
				// second line of the same cell.
				dic.Add("Mc", qbd.Mc + "\n" + qbd.DicData["Gg"]);
				dic.Add("Dw", qbd.Dw);
				dic.Add("Zgsl", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
				dic.Add("Qrsl", "");
				dic.Add("Zgdj", WriteCommon.ConvertToJe(qbd.Dj.ToString()));
				dic.Add("Zghj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				dic.Add("Qrdj", "");
				dic.Add("Qrhj", "");
				dic.Add("Cedj", "");
				dic.Add("Cehj", "");
				dic.Add("Bz", "");
				dclHj += qbd.Hj;
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 专业工程暂估价11
		/// </summary>
		public static List<ReportData> WriteZygczg_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclHj = 0;

			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", qbd.Xh);
				dic.Add("Mc", qbd.Mc);
				// The output column key is "Gcnr" but the value is read from DicData key "Gznr".
				// Renaming either key changes which cell is filled.
				dic.Add("Gcnr", qbd.DicData["Gznr"]);
				dic.Add("Zgje", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				dic.Add("Jsje", "");
				dic.Add("Ce", "");
				dic.Add("Bz", "");
				dclHj += qbd.Hj;
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 计日工汇总13
		/// </summary>
		public static List<ReportData> WriteJrg_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclRgHj = 0;
			decimal dclClHj = 0;
			decimal dclSgjxHj = 0;
			decimal dclHj = 0;

			// Each Jrg item acts as a group header whose Children become the detail rows. Lb "1",
			// "2" and "3" select the group, and an item with any other Lb adds no rows.
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
			{
				// Each group writes a heading row with blank values, then one row per child, then
				// a subtotal row.
				if (qbd.Lb == "1")
				{
					dic = new Dictionary<string, string>();
					dic.Add("Xh", "一");
					dic.Add("Mc", "人工");
					dic.Add("Dw", "");
					dic.Add("ZdSl", "");
					dic.Add("SjSl", "");
					dic.Add("Dj", "");
					dic.Add("Zdhj", "");
					dic.Add("Sjhj", "");
					rd.ListDicData.Add(dic);
					foreach (QingBiaoData qbd1 in qbd.Children)
					{
						dic = new Dictionary<string, string>();
						dic.Add("Xh", qbd1.Xh);
						dic.Add("Mc", qbd1.Mc);
						dic.Add("Dw", qbd1.Dw);
						dic.Add("ZdSl", WriteCommon.ConvertToJe(qbd1.Sl.ToString()));
						dic.Add("SjSl", "");
						dic.Add("Dj", WriteCommon.ConvertToJe(qbd1.Dj.ToString()));
						dic.Add("Zdhj", WriteCommon.ConvertToJe(qbd1.Hj.ToString()));
						dic.Add("Sjhj", "");
						dclRgHj += qbd1.Hj;
						rd.ListDicData.Add(dic);
					}

					dic = new Dictionary<string, string>();
					// The subtotal label is repeated across the first six columns, while Zdhj
					// carries the amount.
					dic.Add("Xh", "人工小计");
					dic.Add("Mc", "人工小计");
					dic.Add("Dw", "人工小计");
					dic.Add("ZdSl", "人工小计");
					dic.Add("SjSl", "人工小计");
					dic.Add("Dj", "人工小计");
					dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclRgHj, 2).ToString()));
					dic.Add("Sjhj", "");
					// The subtotal is added to dclHj only after the child loop ends. For example,
					// children with Hj 30 and 20 give a subtotal of 50 and add 50 to the total.
					dclHj += dclRgHj;
					rd.ListDicData.Add(dic);
				}
				else if (qbd.Lb == "2")
				{
					dic = new Dictionary<string, string>();
					dic.Add("Xh", "二");
					dic.Add("Mc", "材料");
					dic.Add("Dw", "");
					dic.Add("ZdSl", "");
					dic.Add("SjSl", "");
					dic.Add("Dj", "");
					dic.Add("Zdhj", "");
					dic.Add("Sjhj", "");
					rd.ListDicData.Add(dic);
					foreach (QingBiaoData qbd1 in qbd.Children)
					{
						dic = new Dictionary<string, string>();
						dic.Add("Xh", qbd1.Xh);
						dic.Add("Mc", qbd1.Mc);
						dic.Add("Dw", qbd1.Dw);
						dic.Add("ZdSl", WriteCommon.ConvertToJe(qbd1.Sl.ToString()));
						dic.Add("SjSl", "");
						dic.Add("Dj", WriteCommon.ConvertToJe(qbd1.Dj.ToString()));
						dic.Add("Zdhj", WriteCommon.ConvertToJe(qbd1.Hj.ToString()));
						dic.Add("Sjhj", "");
						dclClHj += qbd1.Hj;
						rd.ListDicData.Add(dic);
					}

					dic = new Dictionary<string, string>();
					dic.Add("Xh", "材料小计");
					dic.Add("Mc", "材料小计");
					dic.Add("Dw", "材料小计");
					dic.Add("ZdSl", "材料小计");
					dic.Add("SjSl", "材料小计");
					dic.Add("Dj", "材料小计");
					dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclClHj, 2).ToString()));
					dic.Add("Sjhj", "");
					// Same step as for the first group: the finished material subtotal is added to
					// the overall sum.
					dclHj += dclClHj;
					rd.ListDicData.Add(dic);
				}
				else if (qbd.Lb == "3")
				{
					dic = new Dictionary<string, string>();
					dic.Add("Xh", "三");
					dic.Add("Mc", "施工机械");
					dic.Add("Dw", "");
					dic.Add("ZdSl", "");
					dic.Add("SjSl", "");
					dic.Add("Dj", "");
					dic.Add("Zdhj", "");
					dic.Add("Sjhj", "");
					rd.ListDicData.Add(dic);
					foreach (QingBiaoData qbd1 in qbd.Children)
					{
						dic = new Dictionary<string, string>();
						dic.Add("Xh", qbd1.Xh);
						dic.Add("Mc", qbd1.Mc);
						dic.Add("Dw", qbd1.Dw);
						dic.Add("ZdSl", WriteCommon.ConvertToJe(qbd1.Sl.ToString()));
						dic.Add("SjSl", "");
						dic.Add("Dj", WriteCommon.ConvertToJe(qbd1.Dj.ToString()));
						dic.Add("Zdhj", WriteCommon.ConvertToJe(qbd1.Hj.ToString()));
						dic.Add("Sjhj", "");
						dclSgjxHj += qbd1.Hj;
						rd.ListDicData.Add(dic);
					}

					dic = new Dictionary<string, string>();
					dic.Add("Xh", "施工机械小计");
					dic.Add("Mc", "施工机械小计");
					dic.Add("Dw", "施工机械小计");
					dic.Add("ZdSl", "施工机械小计");
					dic.Add("SjSl", "施工机械小计");
					dic.Add("Dj", "施工机械小计");
					dic.Add("Zdhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclSgjxHj, 2).ToString()));
					dic.Add("Sjhj", "");
					// Same step for the third group; dclHj ends as the sum of the subtotals
					// written.
					dclHj += dclSgjxHj;
					rd.ListDicData.Add(dic);
				}
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 总承包服务费16
		/// </summary>
		public static List<ReportData> WriteZcbfwf_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclHj = 0;

			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zcbfwf))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", qbd.Xh);
				dic.Add("Mc", qbd.Mc);
				// The Xmjz column is filled from the item's Dj, and Fl is formatted with
				// ConvertToFl rather than ConvertToJe.
				dic.Add("Xmjz", WriteCommon.ConvertToJe(qbd.Dj.ToString()));
				dic.Add("Fwnr", qbd.DicData["Fwnr"]);
				dic.Add("Jsjc", "");
				dic.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
				dic.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				dclHj += qbd.Hj;
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 规费税金20
		/// </summary>
		public static List<ReportData> WriteGfsj_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			decimal dclHj = 0;

			// ListGfsj is not filtered, so every item becomes a row.
			foreach (QingBiaoData qbd in gc.ListGfsj)
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", qbd.Xh);
				dic.Add("Mc", qbd.Mc);
				dic.Add("Jsjc", qbd.DicData["Jsjc"]);
				// The Js value is already a string in DicData and goes to ConvertToJe without a
				// decimal step.
				dic.Add("Jsjs", WriteCommon.ConvertToJe(qbd.DicData["Js"]));
				dic.Add("Fl", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
				dic.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				// Only rows whose Fylb is "规费合计" or "税金" count toward the total; the others are
				// printed but not summed. For example, two other rows of 10 and 20, a "规费合计" row
				// of 30 and a "税金" row of 3 give Hj = 33.
				if (qbd.Fylb == "规费合计" || qbd.Fylb == "税金")
				{
					dclHj += qbd.Hj;
				}
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 主要材料21
		/// </summary>
		public static List<ReportData> WriteZycl_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			int xh = 1;
			// Items are kept when Rcjlb is one of three exact category strings. This table builds
			// no total and sets no DicData.
			foreach (QingBiaoData qbd in gc.ListRcjhzMx.Where(o => (o.Rcjlb == "主材" || o.Rcjlb == "辅材" || o.Rcjlb == "设备")))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
				dic.Add("Bh", qbd.Bh);
				dic.Add("Mc", qbd.Mc);
				dic.Add("Xhgg", qbd.DicData["Gg"]);
				dic.Add("Dw", qbd.Dw);
				dic.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
				// Dj is formatted with ConvertToFl here, while Sl and Hj use ConvertToJe.
				dic.Add("Dj", WriteCommon.ConvertToFl(qbd.Dj.ToString()));
				dic.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				rd.ListDicData.Add(dic);
			}

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 专家费（未给测试数据）22
		/// </summary>
		public static List<ReportData> WriteZjfjb_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			// The ReportData has an empty row list and no DicData, so the caller gets one table
			// with no rows.
			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 扶贫人材料（未给测试数据）23
		/// </summary>
		public static List<ReportData> WriteFbrcl_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			int xh = 1;
			// Rows are numbered by a counter starting at 1. No total is built, so DicData stays
			// unset.
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
				// A space, not a newline, joins the name and the Gg value here.
				dic.Add("Mc", qbd.Mc + " " + qbd.DicData["Gg"]);
				dic.Add("Dw", qbd.Dw);
				dic.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
				dic.Add("Dj", WriteCommon.ConvertToJe(qbd.Dj.ToString()));
				dic.Add("Jhfs", qbd.DicData["Jhfs"]);
				dic.Add("Sddd", qbd.DicData["Sddd"]);
				dic.Add("Bz", "");
				rd.ListDicData.Add(dic);
			}

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 甲供材料
		/// </summary>
		public static List<ReportData> WriteJpcl_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			int xh = 1;
			decimal dclHj = 0;
			// dclHj gets the item's Hj before the row is built, so the total covers exactly the
			// rows listed.
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Pscl))
			{
				dclHj += qbd.Hj;
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
				dic.Add("Bh", qbd.Bh);
				dic.Add("Mc", qbd.Mc);
				dic.Add("Dw", qbd.Dw);
				dic.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
				dic.Add("Dj", WriteCommon.ConvertToJe(qbd.Dj.ToString()));
				dic.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
				dic.Add("Bz", "");
				rd.ListDicData.Add(dic);
			}

			rd.DicData = new Dictionary<string, string>();
			//\SUM_HJ\2
			rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dclHj, 2).ToString()));

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 超比热材料25
		/// </summary>
		public static List<ReportData> WriteCbrCe_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			int xh = 1;
			// Each row copies Fxxs, JzDj and TbDj from DicData as strings; QrDj and Bz are left
			// empty, and no total or DicData is produced.
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenCeCl))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
				dic.Add("Mc", qbd.Mc + " " + qbd.DicData["Gg"]);
				dic.Add("Dw", qbd.Dw);
				dic.Add("Sl", WriteCommon.ConvertToJe(qbd.Sl.ToString()));
				//\w\F\JHD\1_2		获取超比热材料明细项目对象的DIC["FXXS"]为非浮动因素（％）
				dic.Add("Fxxs", WriteCommon.ConvertToJe(qbd.DicData["Fxxs"]));
				//\w\JZ\JHD\1_2	获取超比热材料明细项目对象的DIC["JZDJ"]为基准单价（％）
				dic.Add("JzDj", WriteCommon.ConvertToJe(qbd.DicData["JzDj"]));
				//\w\T\JHD\1_2		获取超比热材料明细项目对象的DIC["TBDJ"]为投标单价（％）
				dic.Add("TbDj", WriteCommon.ConvertToJe(qbd.DicData["TbDj"]));
				dic.Add("QrDj", "");
				dic.Add("Bz", "");
				rd.ListDicData.Add(dic);
			}

			rds.Add(rd);
			return rds;
		}

		/// <summary>
		/// 超比热定值权重26
		/// </summary>
		public static List<ReportData> WriteCbrZs_QH(Dwgc gc, string args1, string args2)
		{
			List<ReportData> rds = new List<ReportData>();

			ReportData rd = new ReportData();
			rd.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dic = new Dictionary<string, string>();

			int xh = 1;
			decimal dclA = 0;
			//获取《专家测定超比热工日系数》对象	GC.DIC["QZA"]
			string qza = null;
			gc.DicData.TryGetValue("QzA", out qza);
			if (string.IsNullOrEmpty(qza))
			{
				qza = "0";
			}
			foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.ChengBaoRenZsCl))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (xh++).ToString());
                //\w\XMMC\QTXM超比热定值权重_2	获取《毛竹细木工板0020》(QTXM超比热定值权重)明细项目对象的NMC为名称+“\n”+型号规格
                dic.Add("Mc", qbd.Mc + " " + qbd.DicData["Gg"]);
				//\W\WA\QTXM超比热定值权重_2 获取《毛竹细木工板0020》超比热定值权重明细项目(DIC["QZB"])为权重B
				decimal dclB = WriteCommon.ConvertToDecimal(qbd.DicData["QzB"]);
				// dclA collects the sum of all QzB weights over the rows.
				dclA += dclB;
				dic.Add("QzB", WriteCommon.ConvertToJe(dclB.ToString()));
				//\w\Q1\QTXM超比热定值权重_2	获取《毛竹细木工板0020》超比热定值权重明细项目(DIC["F0"])为基准影响
				dic.Add("F0", WriteCommon.ConvertToJe(qbd.DicData["F0"]));
				//\w\QT\QTXM超比热定值权重_2	获取《毛竹细木工板0020》超比热定值权重明细项目(DIC["FT"])为材料调差影响
				dic.Add("Ft", WriteCommon.ConvertToJe(qbd.DicData["Ft"]));
				dic.Add("Bz", "");
				rd.ListDicData.Add(dic);
			}

			// A final row shows the remaining weight as 1 minus the sum of the QzB weights. For
			// example, QzB values of 0.15 and 0.25 give 1 − 0.40 = 0.60, and a sum above 1 gives a
			// negative value.
			dic = new Dictionary<string, string>();
			dic.Add("Xh", "");
			dic.Add("Mc", "          定值权重A");
			dic.Add("QzB", WriteCommon.ConvertToJe(WriteCommon.MathRound(1 - dclA, 2).ToString()));
			dic.Add("F0", "");
			dic.Add("Ft", "");
			dic.Add("Bz", "");
			rd.ListDicData.Add(dic);

			rd.DicData = new Dictionary<string, string>();
			// Hj is fixed at "1" because the final-row value plus all QzB weights adds up to 1
			// before rounding.
			rd.DicData.Add("Hj", "1");

			rds.Add(rd);
			return rds;
		}
	}
}
