using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteCshz_CQ322(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext item = new TableContext();
			item.SetRowMaps(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>());
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			decimal num = default(decimal);
			decimal d = default(decimal);
			// FirstOrDefault returns null when no row matches, so both construction amounts keep
			// their zero defaults.
			DataBaseInterFace.Model.QingBiaoData qingBiaoData = gc.ListCsxm.Where((DataBaseInterFace.Model.QingBiaoData f) => f.Fylb == "小计(固定资产部分)").FirstOrDefault();
			if (qingBiaoData != null)
			{
				num = qingBiaoData.Hj;
				// An empty string is read as 0. Any other non-numeric text makes Convert.ToDecimal
				// throw, and a missing key throws KeyNotFoundException.
				d = Convert.ToDecimal((qingBiaoData.DicData["Zjgcf"] == "") ? "0" : qingBiaoData.DicData["Zjgcf"]);
			}
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "一、建筑安装工程费");
			dictionary.Add("Gcfxm", "（一）建筑工程");
			dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
			dictionary.Add("Zjgcf", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
			item.GetRowMaps().Add(dictionary);
			decimal num2 = default(decimal);
			decimal num3 = default(decimal);
			decimal num4 = default(decimal);
			decimal num5 = default(decimal);
			// No "存货" row leaves the equipment amount at 0.
			DataBaseInterFace.Model.QingBiaoData qingBiaoData2 = gc.ListCsxm.Where((DataBaseInterFace.Model.QingBiaoData f) => f.Fylb == "存货").FirstOrDefault();
			if (qingBiaoData2 != null)
			{
				num2 = qingBiaoData2.Hj;
			}
			// Plain assignment, not a sum: if several ZGC rows share one Fylb, the last one in
			// list order sets the value.
			foreach (DataBaseInterFace.Model.QingBiaoData item2 in gc.ListCsxm.Where((DataBaseInterFace.Model.QingBiaoData f) => f.Gclb == "ZGC"))
			{
				if (item2.Fylb == "产品")
				{
					num3 = item2.Hj;
				}
				else if (item2.Fylb == "无形及非专利技术")
				{
					num4 = item2.Hj;
				}
				else if (item2.Fylb == "其他无形及非专利技术")
				{
					num5 = item2.Hj;
				}
			}
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "二、设备购置费");
			dictionary.Add("Gcfxm", "其中：");
			dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()));
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "三、工器具及生产家具购置费");
			dictionary.Add("Gcfxm", "（一）工器具");
			dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()));
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "无形资产费用");
			dictionary.Add("Gcfxm", "（一）土地使用权");
			dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num4, 2).ToString()));
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "（二）其他无形资产费用");
			dictionary.Add("Gcfxm", "");
			dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()));
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			item.SetRowMap(new System.Collections.Generic.Dictionary<string, string>());
			item.GetRowMap().Add("Fyxx", "建设单位：" + gc.Mc);
			// The header total adds only construction (num) and equipment (num2); the tools,
			// land-use and other intangible amounts are not part of it.
			item.GetRowMap().Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num + num2, 2).ToString()));
			item.GetRowMap().Add("Zjgcf", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
			list.Add(item);
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> BuildEmptySummaryRows(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext item = new TableContext();
			item.SetRowMaps(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>());
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "一、建筑安装工程费");
			dictionary.Add("Gcfxm", "（一）建筑工程");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "二、设备购置费");
			dictionary.Add("Gcfxm", "其中：");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "三、工器具及生产家具购置费");
			dictionary.Add("Gcfxm", "（一）工器具");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "无形资产费用");
			dictionary.Add("Gcfxm", "（一）土地使用权");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "（二）其他无形资产费用");
			dictionary.Add("Gcfxm", "");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			item.SetRowMap(new System.Collections.Generic.Dictionary<string, string>());
			item.GetRowMap().Add("Fyxx", "建设单位：" + gc.Mc);
			item.GetRowMap().Add("TZGSYS", "");
			item.GetRowMap().Add("Zjgcf", "");
			list.Add(item);
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteFbfx_CQ322(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext item = new TableContext();
			item.SetRowMaps(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>());
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			item.SetNameList(new System.Collections.Generic.List<string>());
			decimal num = default(decimal);
			decimal num2 = default(decimal);
			decimal num3 = default(decimal);
			decimal num4 = default(decimal);
			int num5 = 1;
			int num6 = 0;
			foreach (DataBaseInterFace.Model.QingBiaoData item2 in gc.ListFbfx)
			{
				if (item2.DataType == EnumDataType.父节点)
				{
					// A group's subtotal is written only when the next parent node starts, so the
					// first parent writes none. num3 and num4 are not reset before the first
					// parent. Any leaf rows listed before it are therefore folded into the first
					// group's subtotal. For example, a leaf of 10 followed by a parent whose
					// leaves are 5 and 7 gives a subtotal of 22.
					if (num6 > 0)
					{
						dictionary = new System.Collections.Generic.Dictionary<string, string>();
						dictionary.Add("BH", "");
						dictionary.Add("FYBH", "");
						dictionary.Add("Fyxx", " ");
						dictionary.Add("Fylb", " ");
						dictionary.Add("Solsatia", "");
						dictionary.Add("Dw", "");
						dictionary.Add("Sl", "");
						dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()));
						dictionary.Add("Zjgcf", WriteCommon.ConvertToJe(WriteCommon.MathRound(num4, 2).ToString()));
						item.GetRowMaps().Add(dictionary);
						// The running values are reset after each subtotal so the next group
						// starts at zero. The grand totals num and num2 are never reset.
						num3 = default(decimal);
						num4 = default(decimal);
					}
					dictionary = new System.Collections.Generic.Dictionary<string, string>();
					dictionary.Add("BH", "");
					dictionary.Add("FYBH", item2.Bh);
					dictionary.Add("Fyxx", item2.Mc);
					dictionary.Add("Fylb", item2.Mc);
					dictionary.Add("Solsatia", "");
					dictionary.Add("Dw", "");
					dictionary.Add("Sl", "");
					dictionary.Add("TZGSYS", "");
					dictionary.Add("Zjgcf", "");
					item.GetRowMaps().Add(dictionary);
					// NameList gets one entry per parent node, in the same order as its header
					// row.
					item.GetNameList().Add(item2.Mc);
					num6++;
				}
				else
				{
					dictionary = new System.Collections.Generic.Dictionary<string, string>();
					// Only leaf rows are numbered. Numbering starts at 1 and carries on across
					// groups without restarting.
					dictionary.Add("BH", num5++.ToString());
					dictionary.Add("FYBH", item2.Bh);
					dictionary.Add("Fyxx", item2.Mc);
					// Each part is left out when its source is empty, so the cell can end up an
					// empty string.
					dictionary.Add("Fylb", (((item2.DicData["Solsatia"] == "") ? "" : ("计算公式：" + item2.DicData["Solsatia"])) + ((item2.DicData["Fymc"] == "") ? "" : ("  费用名称：" + item2.DicData["Fymc"]))));
					// The keys are shifted by one column here: "Solsatia" holds the unit, "Dw" the
					// quantity and "Sl" the unit price. The template reads them by key, so
					// renaming a key here moves the value to a different column.
					dictionary.Add("Solsatia", item2.Dw);
					dictionary.Add("Dw", WriteCommon.ConvertToJe(item2.Sl.ToString()));
					dictionary.Add("Sl", WriteCommon.ConvertToJe(item2.Dj.ToString()));
					// Leaf amounts are shown unrounded, while subtotals and grand totals are
					// rounded to 2 places. A column's shown rows may therefore not add up exactly
					// to its total.
					dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(item2.Hj.ToString()));
					dictionary.Add("Zjgcf", WriteCommon.ConvertToJe(item2.DicData["Zjgcf"]));
					item.GetRowMaps().Add(dictionary);
					num3 += item2.Hj;
					// An empty Zjgcf counts as 0 here too. The same value goes into both the group
					// subtotal and the grand total.
					num4 += WriteCommon.ConvertToDecimal((item2.DicData["Zjgcf"] == "") ? "0" : item2.DicData["Zjgcf"]);
					num += item2.Hj;
					num2 += WriteCommon.ConvertToDecimal((item2.DicData["Zjgcf"] == "") ? "0" : item2.DicData["Zjgcf"]);
				}
			}
			// Writes the last group's subtotal, which the loop never reaches because no parent
			// follows it. With no parent nodes at all, no subtotal rows are written.
			if (num6 > 0)
			{
				dictionary = new System.Collections.Generic.Dictionary<string, string>();
				dictionary.Add("BH", "");
				dictionary.Add("FYBH", "");
				dictionary.Add("Fyxx", " ");
				dictionary.Add("Fylb", " ");
				dictionary.Add("Solsatia", "");
				dictionary.Add("Dw", "");
				dictionary.Add("Sl", "");
				dictionary.Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()));
				dictionary.Add("Zjgcf", WriteCommon.ConvertToJe(WriteCommon.MathRound(num4, 2).ToString()));
				item.GetRowMaps().Add(dictionary);
			}
			item.SetRowMap(new System.Collections.Generic.Dictionary<string, string>());
			// The grand totals are summed straight from the leaf rows, not from the subtotal rows,
			// so they include leaves that come before any parent.
			item.GetRowMap().Add("TZGSYS", WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
			item.GetRowMap().Add("Zjgcf", WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()));
			item.GetRowMap().Add("Fyxx", "建设单位：" + gc.Mc);
			list.Add(item);
			return list;
		}
	}
}
