/*
 * Builds a two-level summary of measure items after the base import, appending it to gc.ListCsxm.
 * It scans the children of every FenBu row for Cs rows with Cslb 1 and a non-empty "xh", totals
 * their "jldw" and "jzqyf" amounts by item name ("jtcl"), and keeps one detail record per child
 * tagged with its parent's name. Each total becomes a top-level row numbered 1, 2, … (zjlx
 * "10601"). Each is followed by one row per FenBu parent numbered "n.m" (zjlx "10602").
 */
namespace Alvorio.ImportMem
{
	using DataBaseInterFace.Model;
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;

	public class Import_fujian11 : Import
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitDelayData(Dwgc gc)
		{
			// The base initialisation runs first so gc.ListCsxm is already filled before it is
			// scanned and extended.
			base.InitDelayData(gc);
			SummarizeCsxm(gc);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SummarizeCsxm(Dwgc gc)
		{
			// Running totals keyed by item name; children with no "jtcl" all fall under the
			// empty-string key.
			Dictionary<string, CsxmItem> dictionary = new Dictionary<string, CsxmItem>();
			// One record per qualifying child, later matched back by item name and parent name.
			List<CsxmItem> list = new List<CsxmItem>();
			List<QingBiaoData> list2 = new List<QingBiaoData>();
			foreach (QingBiaoData listCsxm in gc.ListCsxm)
			{
				if (listCsxm.DataType == EnumDataType.FenBu)
				{
					list2.Add(listCsxm);
				}
			}
			foreach (QingBiaoData item in list2)
			{
				foreach (QingBiaoData child in item.Children)
				{
					if (child.Cslb != 1 || child.DataType != EnumDataType.Cs)
					{
						continue;
					}
					string arg = ((!child.DicData.ContainsKey("xh")) ? null : child.DicData["xh"]);
					if (string.IsNullOrEmpty(arg))
					{
						continue;
					}
					string text = (child.DicData.ContainsKey("jtcl") ? child.DicData["jtcl"] : string.Empty);
					decimal result = 0m;
					decimal result2 = 0m;
					if (child.DicData.ContainsKey("jldw"))
					{
						// TryParse leaves the value at 0 when the text is not a number, so a bad
						// amount adds nothing to the total.
						decimal.TryParse(child.DicData["jldw"], out result);
					}
					if (child.DicData.ContainsKey("jzqyf"))
					{
						decimal.TryParse(child.DicData["jzqyf"], out result2);
					}
					if (!dictionary.TryGetValue(text, out var value))
					{
						value = new CsxmItem
						{
							Xmmc = text,
							Fl = "0",
							Jsjc = result,
							Je = result2
						};
						dictionary.Add(text, value);
					}
					else
					{
						value.Jsjc += result;
						value.Je += result2;
					}
					// For example, item "X" with jldw 10 and jzqyf 5 under parent A, and 20 and 7
					// under parent B, gives a total of 30 and 12 plus these two per-parent
					// records.
					CsxmItem item2 = new CsxmItem
					{
						Xmmc = text,
						Jsjc = result,
						Je = result2,
						Fl = (child.DicData.ContainsKey("gcbhhjl") ? child.DicData["gcbhhjl"] : string.Empty)
					};
					item2.FbMc = (item.DicData.ContainsKey("jtcl") ? item.DicData["jtcl"] : string.Empty);
					list.Add(item2);
				}
			}
			new List<QingBiaoData>();
			int num = 1;
			// The rows appended here come from the dictionary and list2, not from gc.ListCsxm, so
			// extending that list does not affect these loops.
			foreach (CsxmItem value2 in dictionary.Values)
			{
				QingBiaoData item3 = new QingBiaoData
				{
					DicData = 
					{
						{ "xh", num.ToString() },
						{
							"jtcl",
							value2.Xmmc
						},
						{
							"jldw",
							value2.Jsjc.ToString()
						},
						{ "gcbhhjl", value2.Fl },
						{
							"jzqyf",
							value2.Je.ToString()
						},
						{ "zjlx", "10601" }
					},
					DataType = EnumDataType.Cs,
					Cslb = 1
				};
				gc.ListCsxm.Add(item3);
				int num2 = 1;
				// Every FenBu parent gets a sub-row for every total, even if it has no matching
				// child; those sub-rows are filled with "0".
				foreach (QingBiaoData item4 in list2)
				{
					string text2 = (item4.DicData.ContainsKey("jtcl") ? item4.DicData["jtcl"] : string.Empty);
					List<CsxmItem> list3 = new List<CsxmItem>();
					foreach (CsxmItem item5 in list)
					{
						if (item5.Xmmc == value2.Xmmc && item5.FbMc == text2)
						{
							list3.Add(item5);
						}
					}
					QingBiaoData qingBiaoData = new QingBiaoData();
					qingBiaoData.DicData["xh"] = string.Format("{0}.{1}", num, num2++);
					qingBiaoData.DicData["jtcl"] = text2;
					// Only the first matching record is used, so for the earlier "X" example row
					// 1.1 shows 10 and 5 and row 1.2 shows 20 and 7.
					if (list3.Count > 0)
					{
						qingBiaoData.DicData["jldw"] = list3[0].Jsjc.ToString();
						qingBiaoData.DicData["gcbhhjl"] = list3[0].Fl;
						qingBiaoData.DicData["jzqyf"] = list3[0].Je.ToString();
					}
					else
					{
						qingBiaoData.DicData["jldw"] = "0";
						qingBiaoData.DicData["gcbhhjl"] = "0";
						qingBiaoData.DicData["jzqyf"] = "0";
					}
					qingBiaoData.DicData["zjlx"] = "10602";
					qingBiaoData.DataType = EnumDataType.Cs;
					qingBiaoData.Cslb = 1;
					gc.ListCsxm.Add(qingBiaoData);
				}
				num++;
			}
		}

		/// <summary>
		/// Holds one summed or per-child measure item: the name, two amounts, a rate text and the
		/// parent's name.
		/// </summary>
		private class CsxmItem
		{
			public string Xmmc { get; set; }

			public decimal Jsjc { get; set; }

			public string Fl { get; set; }

			public decimal Je { get; set; }

			public string FbMc { get; set; }
		}
	}
}
