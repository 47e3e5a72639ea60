/*
 * Builds the row data for four report tables from one Dwgc. Two price-breakdown tables cover
 * ListFbfx followed by ListCsxm, and two listings cover ListRcjhzMx. Each public method returns a
 * one-element list of ReportData. Its DicData holds the header text under "Mc", and its
 * ListDicData holds one string dictionary per table row, with numeric values passed through
 * WriteCommon formatters. The two breakdown methods gate on gc.DicData["Jjms"], so for "1" or "2"
 * only one of them yields data and the other returns null. No state is shared between calls, so
 * they can run in any order.
 */
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
	[System.Reflection.Obfuscation]
	partial class GetReportData_FJ
	{
		/// <summary>
		/// Emits one row per QingDan-typed entry of ListFbfx and then of ListCsxm, each followed by
		/// rows for its Children. Every row carries the same keys, and Xj is filled from Dj rather
		/// than from a separate subtotal field.
		/// </summary>
		public static List<ReportData> WriteFbfxZhdj_YC(Dwgc gc, string args1, string args2)
		{

			// Returns null rather than an empty list when Jjms is "2", so callers must test for
			// null. The key must exist in gc.DicData, because the dictionary indexer throws on a
			// missing key.
			if (gc.DicData["Jjms"] == "2") return null;



			List<ReportData> ListReportData = new List<ReportData>();

			ReportData reportData = new ReportData();
			reportData.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dicTmp = new Dictionary<string, string>();
			reportData.ListData = new List<string>();
			reportData.DicData = new Dictionary<string, string>();

			// The header string is the label, then gc.Mc, then gc.Bh in parentheses, then two
			// newlines. The other three methods build the same header.
			reportData.DicData.Add("Mc", ("工程名称:" + (gc.Mc + ("(" + (gc.Bh + ")\n\n")))));

			// index numbers only top-level rows and is not reset before the ListCsxm loop, so
			// numbering runs on: with three ListFbfx entries numbered 1 to 3, the first ListCsxm
			// entry gets 4.
			int index = 1;
			// Entries whose DataType is not QingDan are dropped together with their children,
			// because children are reached only through the filtered parents.
			IEnumerable<QingBiaoData> fbfx = gc.ListFbfx
				  .Where(o => o.DataType == EnumDataType.QingDan);
			foreach (QingBiaoData d in fbfx)
			{
				// A fresh dictionary is needed for every row because ListDicData stores
				// references. Reusing one instance would make every row show the last values
				// written.
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d.Rgf.ToString()));
				dicTmp.Add("Clf", WriteCommon.ConvertToJe(d.Clf.ToString()));
				dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d.Jxf.ToString()));
				dicTmp.Add("Glf", WriteCommon.ConvertToJe(d.Glf.ToString()));
				dicTmp.Add("Lr", WriteCommon.ConvertToJe(d.Lr.ToString()));
				dicTmp.Add("Xj", WriteCommon.ConvertToJe(d.Dj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				foreach (QingBiaoData d1 in d.Children)
				{
					// Children with an empty Bh produce no row. A null Bh is not equal to "", so
					// such a child still gets a row. Child rows get a blank Xh and do not advance
					// index.
					if (d1.Bh != "")
					{
						dicTmp = new Dictionary<string, string>();
						dicTmp.Add("Xh", "");
						dicTmp.Add("Bh", d1.Bh);
						dicTmp.Add("Mc", d1.Mc);
						dicTmp.Add("Dw", d1.Dw);
						dicTmp.Add("Sl", WriteCommon.ConvertToJe(d1.Sl.ToString()));
						dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d1.Rgf.ToString()));
						dicTmp.Add("Clf", WriteCommon.ConvertToJe(d1.Clf.ToString()));
						dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d1.Jxf.ToString()));
						dicTmp.Add("Glf", WriteCommon.ConvertToJe(d1.Glf.ToString()));
						dicTmp.Add("Lr", WriteCommon.ConvertToJe(d1.Lr.ToString()));
						dicTmp.Add("Xj", WriteCommon.ConvertToJe(d1.Dj.ToString()));
						reportData.ListDicData.Add(dicTmp);
					}
				}
			}

			// Reuses the fbfx variable for ListCsxm with the identical row layout, so both sources
			// appear in one continuous table.
			fbfx = gc.ListCsxm
				  .Where(o => o.DataType == EnumDataType.QingDan);
			foreach (QingBiaoData d in fbfx)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d.Rgf.ToString()));
				dicTmp.Add("Clf", WriteCommon.ConvertToJe(d.Clf.ToString()));
				dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d.Jxf.ToString()));
				dicTmp.Add("Glf", WriteCommon.ConvertToJe(d.Glf.ToString()));
				dicTmp.Add("Lr", WriteCommon.ConvertToJe(d.Lr.ToString()));
				dicTmp.Add("Xj", WriteCommon.ConvertToJe(d.Dj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				foreach (QingBiaoData d1 in d.Children)
				{
					if (d1.Bh != "")
					{
						dicTmp = new Dictionary<string, string>();
						dicTmp.Add("Xh", "");
						dicTmp.Add("Bh", d1.Bh);
						dicTmp.Add("Mc", d1.Mc);
						dicTmp.Add("Dw", d1.Dw);
						dicTmp.Add("Sl", WriteCommon.ConvertToJe(d1.Sl.ToString()));
						dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d1.Rgf.ToString()));
						dicTmp.Add("Clf", WriteCommon.ConvertToJe(d1.Clf.ToString()));
						dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d1.Jxf.ToString()));
						dicTmp.Add("Glf", WriteCommon.ConvertToJe(d1.Glf.ToString()));
						dicTmp.Add("Lr", WriteCommon.ConvertToJe(d1.Lr.ToString()));
						dicTmp.Add("Xj", WriteCommon.ConvertToJe(d1.Dj.ToString()));
						reportData.ListDicData.Add(dicTmp);
					}
				}
			}

			ListReportData.Add(reportData);

			return ListReportData;
		}

		/// <summary>
		/// Same traversal and numbering as WriteFbfxZhdj_YC, with the opposite Jjms gate. It adds
		/// Fy, Zjcs, Aqwmf, Gf and Sj columns between Lr and Xj.
		/// </summary>
		public static List<ReportData> WriteFbfxZhdjQFY_YC(Dwgc gc, string args1, string args2)
		{

			// Returns null when Jjms is "1". Any value other than "1" or "2" lets both breakdown
			// methods return data.
			if (gc.DicData["Jjms"] == "1") return null;

			List<ReportData> ListReportData = new List<ReportData>();

			ReportData reportData = new ReportData();
			reportData.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dicTmp = new Dictionary<string, string>();
			reportData.ListData = new List<string>();
			reportData.DicData = new Dictionary<string, string>();

			reportData.DicData.Add("Mc", ("工程名称:" + (gc.Mc + ("(" + (gc.Bh + ")\n\n")))));

			int index = 1;
			IEnumerable<QingBiaoData> fbfx = gc.ListFbfx
				  .Where(o => o.DataType == EnumDataType.QingDan);
			foreach (QingBiaoData d in fbfx)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d.Rgf.ToString()));
				dicTmp.Add("Clf", WriteCommon.ConvertToJe(d.Clf.ToString()));
				dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d.Jxf.ToString()));
				dicTmp.Add("Fy", WriteCommon.ConvertToJe(d.Fy.ToString()));
				dicTmp.Add("Glf", WriteCommon.ConvertToJe(d.Glf.ToString()));
				dicTmp.Add("Lr", WriteCommon.ConvertToJe(d.Lr.ToString()));
				// Zjcs, Gf and Sj come from the item's own DicData through the indexer. Every
				// QingDan entry, and every child with a non-empty Bh, must carry all three keys,
				// or the call throws KeyNotFoundException partway through building the list.
				dicTmp.Add("Zjcs", WriteCommon.ConvertToJe(d.DicData["Zjcs"].ToString()));
				// Aqwmf is always written as an empty string. The key exists so every row has the
				// column, but no value is ever supplied.
				dicTmp.Add("Aqwmf", "");
				dicTmp.Add("Gf", WriteCommon.ConvertToJe(d.DicData["Gf"].ToString()));
				dicTmp.Add("Sj", WriteCommon.ConvertToJe(d.DicData["Sj"].ToString()));
				dicTmp.Add("Xj", WriteCommon.ConvertToJe(d.Dj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				foreach (QingBiaoData d1 in d.Children)
				{
					if (d1.Bh != "")
					{
						dicTmp = new Dictionary<string, string>();
						dicTmp.Add("Xh", "");
						dicTmp.Add("Bh", d1.Bh);
						dicTmp.Add("Mc", d1.Mc);
						dicTmp.Add("Dw", d1.Dw);
						dicTmp.Add("Sl", WriteCommon.ConvertToJe(d1.Sl.ToString()));
						dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d1.Rgf.ToString()));
						dicTmp.Add("Clf", WriteCommon.ConvertToJe(d1.Clf.ToString()));
						dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d1.Jxf.ToString()));
						dicTmp.Add("Fy", WriteCommon.ConvertToJe(d1.Fy.ToString()));
						dicTmp.Add("Glf", WriteCommon.ConvertToJe(d1.Glf.ToString()));
						dicTmp.Add("Lr", WriteCommon.ConvertToJe(d1.Lr.ToString()));
						dicTmp.Add("Zjcs", WriteCommon.ConvertToJe(d1.DicData["Zjcs"].ToString()));
						dicTmp.Add("Aqwmf", "");
						dicTmp.Add("Gf", WriteCommon.ConvertToJe(d1.DicData["Gf"].ToString()));
						dicTmp.Add("Sj", WriteCommon.ConvertToJe(d1.DicData["Sj"].ToString()));
						dicTmp.Add("Xj", WriteCommon.ConvertToJe(d1.Dj.ToString()));
						reportData.ListDicData.Add(dicTmp);
					}
				}
			}

			// Second pass over ListCsxm. index continues from the ListFbfx pass, and child rows
			// again skip an empty Bh.
			fbfx = gc.ListCsxm
				  .Where(o => o.DataType == EnumDataType.QingDan);
			foreach (QingBiaoData d in fbfx)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Rgf", WriteCommon.ConvertToJe(d.Rgf.ToString()));
				dicTmp.Add("Clf", WriteCommon.ConvertToJe(d.Clf.ToString()));
				dicTmp.Add("Jxf", WriteCommon.ConvertToJe(d.Jxf.ToString()));
				dicTmp.Add("Fy", WriteCommon.ConvertToJe(d.Fy.ToString()));
				dicTmp.Add("Glf", WriteCommon.ConvertToJe(d.Glf.ToString()));
				dicTmp.Add("Lr", WriteCommon.ConvertToJe(d.Lr.ToString()));
				dicTmp.Add("Zjcs", WriteCommon.ConvertToJe(d.DicData["Zjcs"].ToString()));
				dicTmp.Add("Aqwmf", "");
				dicTmp.Add("Gf", WriteCommon.ConvertToJe(d.DicData["Gf"].ToString()));
				dicTmp.Add("Sj", WriteCommon.ConvertToJe(d.DicData["Sj"].ToString()));
				dicTmp.Add("Xj", WriteCommon.ConvertToJe(d.Dj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				foreach (QingBiaoData c in d.Children)
				{
					if (c.Bh != "")
					{
						dicTmp = new Dictionary<string, string>();
						dicTmp.Add("Xh", "");
						dicTmp.Add("Bh", c.Bh);
						dicTmp.Add("Mc", c.Mc);
						dicTmp.Add("Dw", c.Dw);
						dicTmp.Add("Sl", WriteCommon.ConvertToJe(c.Sl.ToString()));
						dicTmp.Add("Rgf", WriteCommon.ConvertToJe(c.Rgf.ToString()));
						dicTmp.Add("Clf", WriteCommon.ConvertToJe(c.Clf.ToString()));
						dicTmp.Add("Jxf", WriteCommon.ConvertToJe(c.Jxf.ToString()));
						dicTmp.Add("Fy", WriteCommon.ConvertToJe(c.Fy.ToString()));
						dicTmp.Add("Glf", WriteCommon.ConvertToJe(c.Glf.ToString()));
						dicTmp.Add("Lr", WriteCommon.ConvertToJe(c.Lr.ToString()));
						dicTmp.Add("Zjcs", WriteCommon.ConvertToJe(c.DicData["Zjcs"].ToString()));
						dicTmp.Add("Aqwmf", "");
						dicTmp.Add("Gf", WriteCommon.ConvertToJe(c.DicData["Gf"].ToString()));
						dicTmp.Add("Sj", WriteCommon.ConvertToJe(c.DicData["Sj"].ToString()));
						dicTmp.Add("Xj", WriteCommon.ConvertToJe(c.Dj.ToString()));
						reportData.ListDicData.Add(dicTmp);
					}
				}
			}

			ListReportData.Add(reportData);

			return ListReportData;
		}

		/// <summary>
		/// Builds three sections from ListRcjhzMx, split by Rcjlb. Each section has a header row
		/// with its ordinal in Xh, then item rows, then a subtotal row, and one grand-total row
		/// closes the table. Unlike the breakdown methods it has no Jjms gate.
		/// </summary>
		public static List<ReportData> WriteRcjhz_YC(Dwgc gc, string args1, string args2)
		{
			List<ReportData> ListReportData = new List<ReportData>();

			ReportData reportData = new ReportData();
			reportData.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dicTmp = new Dictionary<string, string>();

			reportData.DicData = new Dictionary<string, string>();

			reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

			// index1 restarts at 1 in every section, while dTotal runs across all three sections.
			int index1 = 1;
			decimal dTotal = 0;

			decimal dRgfTotal = 0;
			decimal dClfTotal = 0;
			decimal dJxfTotal = 0;

			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "一、");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "人工");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			dicTmp.Add("Hj", "");
			reportData.ListDicData.Add(dicTmp);

			// Section membership depends only on Rcjlb: "1" here, "2", "4", "5" and "6" in the
			// second section, and "3" in the third. Items with any other code appear in no section
			// and count toward no total.
			IEnumerable<QingBiaoData> list = gc.ListRcjhzMx.Where(o => o.Rcjlb == "1");
			foreach (QingBiaoData d in list)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index1++).ToString());
				dicTmp.Add("Bh", d.Bh);
				// The name and DicData["Gg"] are joined with a space, so Gg must exist on every
				// listed item. An empty Gg leaves a trailing space.
				dicTmp.Add("Mc", d.Mc + " " + d.DicData["Gg"]);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				// Dj is formatted with ConvertToFl, while Sl and Hj use ConvertToJe.
				dicTmp.Add("Dj", WriteCommon.ConvertToFl(d.Dj.ToString()));
				dicTmp.Add("Hj", WriteCommon.ConvertToJe(d.Hj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				// Both running totals add the raw Hj value, not the formatted string shown in the
				// row.
				dTotal += d.Hj;
				dRgfTotal += d.Hj;
			}

			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "合计");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			// The subtotal is MathRound(dRgfTotal, 2) passed through ConvertToJe. If the section
			// is empty, zero goes through the same formatters and the subtotal row is still
			// emitted.
			dicTmp.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dRgfTotal, 2).ToString()));
			reportData.ListDicData.Add(dicTmp);

			index1 = 1;


			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "二、");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "材料");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			dicTmp.Add("Hj", "");
			reportData.ListDicData.Add(dicTmp);

			// Items coded "5" are listed here and also by WriteDwsb_YC, so the same amounts appear
			// in both reports.
			list = gc.ListRcjhzMx.Where(o => o.Rcjlb == "2" || o.Rcjlb == "4" || o.Rcjlb == "5" || o.Rcjlb == "6");
			foreach (QingBiaoData d in list)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index1++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc + " " + d.DicData["Gg"]);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Dj", WriteCommon.ConvertToFl(d.Dj.ToString()));
				dicTmp.Add("Hj", WriteCommon.ConvertToJe(d.Hj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				dTotal += d.Hj;
				dClfTotal += d.Hj;
			}

			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "合计");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			// The material subtotal is built the same way, from its own accumulator.
			dicTmp.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dClfTotal, 2).ToString()));
			reportData.ListDicData.Add(dicTmp);

			index1 = 1;

			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "三、");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "机械");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			dicTmp.Add("Hj", "");
			reportData.ListDicData.Add(dicTmp);

			list = gc.ListRcjhzMx.Where(o => o.Rcjlb == "3");
			foreach (QingBiaoData d in list)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index1++).ToString());
				dicTmp.Add("Bh", d.Bh);
				dicTmp.Add("Mc", d.Mc + " " + d.DicData["Gg"]);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Dj", WriteCommon.ConvertToFl(d.Dj.ToString()));
				dicTmp.Add("Hj", WriteCommon.ConvertToJe(d.Hj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				dTotal += d.Hj;
				dJxfTotal += d.Hj;
			}

			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "合计");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");
			// The machinery subtotal is built the same way, from dJxfTotal.
			dicTmp.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dJxfTotal, 2).ToString()));
			reportData.ListDicData.Add(dicTmp);


			dicTmp = new Dictionary<string, string>();
			dicTmp.Add("Xh", "");
			dicTmp.Add("Bh", "");
			dicTmp.Add("Mc", "总合计:");
			dicTmp.Add("Dw", "");
			dicTmp.Add("Sl", "");
			dicTmp.Add("Dj", "");

			// The grand total rounds dTotal, the sum of raw Hj over all three sections. It is not
			// computed from the three subtotal rows above it.
			dicTmp.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dTotal, 2).ToString()));

			reportData.ListDicData.Add(dicTmp);



			ListReportData.Add(reportData);

			return ListReportData;
		}

		/// <summary>
		/// Lists only items whose Rcjlb is "5", in rows that have no Bh key, numbered from 1. The
		/// total goes into the header DicData under "Hj" instead of into a closing row.
		/// </summary>
		public static List<ReportData> WriteDwsb_YC(Dwgc gc, string args1, string args2)
		{
			List<ReportData> ListReportData = new List<ReportData>();

			ReportData reportData = new ReportData();
			reportData.ListDicData = new List<Dictionary<string, string>>();
			Dictionary<string, string> dicTmp = new Dictionary<string, string>();

			reportData.DicData = new Dictionary<string, string>();

			reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

			int index1 = 1;
			decimal dTotal = 0;

			IEnumerable<QingBiaoData> list = gc.ListRcjhzMx.Where(o => o.Rcjlb == "5");
			foreach (QingBiaoData d in list)
			{
				dicTmp = new Dictionary<string, string>();
				dicTmp.Add("Xh", (index1++).ToString());
				// As in WriteRcjhz_YC, the Gg key must exist on each listed item, or the indexer
				// throws.
				dicTmp.Add("Mc", d.Mc + " " + d.DicData["Gg"]);
				dicTmp.Add("Dw", d.Dw);
				dicTmp.Add("Sl", WriteCommon.ConvertToJe(d.Sl.ToString()));
				dicTmp.Add("Dj", WriteCommon.ConvertToFl(d.Dj.ToString()));
				dicTmp.Add("Hj", WriteCommon.ConvertToJe(d.Hj.ToString()));
				reportData.ListDicData.Add(dicTmp);

				// dTotal sums raw Hj values, and rounding is applied only once, after the loop.
				dTotal += d.Hj;
			}
			// Added after the loop, so when no item matches, the row list is empty but Hj still
			// holds the formatted rounded zero.
			reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dTotal, 2).ToString()));

			ListReportData.Add(reportData);

			return ListReportData;
		}




	}
}
