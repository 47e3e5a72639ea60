/*
 * Builds one report table from the data in `gc`: header fields, one row per section, its children
 * and standalone items, a block of `ListCsxm` rows, and grand totals. Rows are string dictionaries
 * that share a fixed set of column keys. `index` numbers every detail row in one run from 1. The
 * totals `totalHj` and `totalShPbjg` grow as rows are emitted and are written into the header map
 * only at the end. The `相关费用` row is added before its detail rows and has its total filled in
 * afterwards.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.TEPDFCommon;
using ReportModels2;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
	internal class GetReportData_FJ
	{
		/// <summary>
		/// Returns null rather than an empty list when `sfcb` is "0", so callers must check for
		/// null. Otherwise it returns a list holding exactly one table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteFbfxQFY_YC13(ReportData gc, string args1, string args2)
		{
			bool skip = gc.DicData["sfcb"] == "0";
			List<TableContext> result;
			if (skip)
			{
				result = null;
			}
			else
			{
				List<TableContext> list = new List<TableContext>();
				TableContext table = new TableContext();
				// The row list, name list and header map are all created up front because every
				// later step appends to them through the getters.
				table.SetRowMaps(new List<Dictionary<string, string>>());
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				table.SetNameList(new List<string>());
				table.SetRowMap(new Dictionary<string, string>());
				// The header map holds the document-level fields. Its `dHj` and `dShPbjg` keys are
				// added last, once the totals are known.
				table.GetRowMap().Add("sXmMc", "单位名称：" + gc.Mc + "\t交底日期：" + gc.Bh + "\n");
				table.GetRowMap().Add("sQydj", "编制依据：" + ((gc.DicData["sQydj"] == "0") ? "未" : "已"));
				table.GetRowMap().Add("sfcb", "合同形式：" + ((gc.DicData["sfcb"] == "0") ? "不采用清标成果" : "采用清标成果"));
				decimal totalHj = 0m;
				decimal totalShPbjg = 0m;
				int index = 1;
				// `itemLevel` is the `Level` of the first node that has children, or -1 if no node
				// has any. Non-section items are emitted only at that level. For example, if the
				// first parent is at Level 1, standalone ITEMs at Level 2 are skipped. With -1,
				// every ITEM is emitted.
				int itemLevel = -1;
				bool hasParent = gc.ListFbfx.Any((QingBiaoData x) => x.Children.Count > 0);
				if (hasParent)
				{
					itemLevel = gc.ListFbfx.FirstOrDefault((QingBiaoData x) => x.Children.Count > 0).Level;
				}
				foreach (QingBiaoData item in gc.ListFbfx)
				{
					bool isSection = item.DataType == EnumDataType.SECTION;
					if (isSection)
					{
						// A section heading row carries only the code and name. The section name
						// is also added to the name list, which holds headings and total rows but
						// no detail rows.
						dictionary = new Dictionary<string, string>();
						dictionary.Add("cIndex", "");
						dictionary.Add("sXmBh", item.Bh);
						dictionary.Add("sXmMc", item.Mc);
						dictionary.Add("sXmtz", item.Mc);
						dictionary.Add("sDw", "");
						dictionary.Add("dSl", "");
						dictionary.Add("dDj", "");
						dictionary.Add("dHj", "");
						dictionary.Add("dShPbjg", "");
						table.GetRowMaps().Add(dictionary);
						table.GetNameList().Add(item.Mc);
						// Children are emitted directly without the `itemLevel` check, and each
						// one adds to both running totals.
						foreach (QingBiaoData child in item.Children)
						{
							dictionary = new Dictionary<string, string>();
							dictionary.Add("cIndex", (index++).ToString());
							dictionary.Add("sXmBh", child.Bh);
							dictionary.Add("sXmMc", child.Mc);
							dictionary.Add("sXmtz", child.Xmtz);
							dictionary.Add("sDw", child.Dw);
							dictionary.Add("dSl", WriteCommon.ConvertToJe(child.Sl.ToString()));
							dictionary.Add("dDj", WriteCommon.ConvertToJe(child.Dj.ToString()));
							dictionary.Add("dHj", WriteCommon.ConvertToJe(child.Hj.ToString()));
							dictionary.Add("dShPbjg", WriteCommon.ConvertToJe(child.DicData["dShPbjg"]));
							table.GetRowMaps().Add(dictionary);
							totalHj += child.Hj;
							totalShPbjg += WriteCommon.ConvertToDecimal(child.DicData["dShPbjg"]);
						}
						// A section gets a `合计` row only when it has children. That row shows the
						// section's own `Hj` and `dShPbjg`, not the sum just added up.
						bool hasChildren = item.Children.Count > 0;
						if (hasChildren)
						{
							dictionary = new Dictionary<string, string>();
							dictionary.Add("cIndex", "");
							dictionary.Add("sXmBh", "");
							dictionary.Add("sXmMc", "合计");
							dictionary.Add("sXmtz", "合计");
							dictionary.Add("sDw", "");
							dictionary.Add("dSl", "");
							dictionary.Add("dDj", "");
							dictionary.Add("dHj", WriteCommon.ConvertToJe(item.Hj.ToString()));
							dictionary.Add("dShPbjg", WriteCommon.ConvertToJe(item.DicData["dShPbjg"]));
							table.GetRowMaps().Add(dictionary);
							table.GetNameList().Add("合计");
						}
					}
					else
					{
						// Nodes that are neither a section nor a qualifying item produce no row
						// and add nothing to the totals.
						bool isItem = item.DataType == EnumDataType.ITEM && (itemLevel == -1 || item.Level == itemLevel);
						if (isItem)
						{
							dictionary = new Dictionary<string, string>();
							dictionary.Add("cIndex", (index++).ToString());
							dictionary.Add("sXmBh", item.Bh);
							dictionary.Add("sXmMc", item.Mc);
							dictionary.Add("sXmtz", item.Xmtz);
							dictionary.Add("sDw", item.Dw);
							dictionary.Add("dSl", WriteCommon.ConvertToJe(item.Sl.ToString()));
							dictionary.Add("dDj", WriteCommon.ConvertToJe(item.Dj.ToString()));
							dictionary.Add("dHj", WriteCommon.ConvertToJe(item.Hj.ToString()));
							dictionary.Add("dShPbjg", WriteCommon.ConvertToJe(item.DicData["dShPbjg"]));
							table.GetRowMaps().Add(dictionary);
							totalHj += item.Hj;
							totalShPbjg += WriteCommon.ConvertToDecimal(item.DicData["dShPbjg"]);
						}
					}
				}
				decimal csxmHj = 0m;
				decimal csxmShPbjg = 0m;
				// This header row is added before its detail rows so it appears above them.
				// `csxmHj` is still 0 here, so its `dHj` is a placeholder.
				dictionary = new Dictionary<string, string>();
				dictionary.Add("cIndex", "");
				dictionary.Add("sXmBh", "");
				dictionary.Add("sXmMc", "相关费用");
				dictionary.Add("sXmtz", "相关费用");
				dictionary.Add("sDw", "");
				dictionary.Add("dSl", "");
				dictionary.Add("dDj", "");
				dictionary.Add("dHj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmHj, 2).ToString()));
				dictionary.Add("dShPbjg", "");
				table.GetRowMaps().Add(dictionary);
				table.GetNameList().Add("相关费用");
				// A reference to the header dictionary is kept so its `dHj` can be patched once
				// the sum below is known.
				Dictionary<string, string> csxmHeader = dictionary;
				// Only Level 0 `ListCsxm` entries are used. Each one adds to both the block totals
				// and the grand totals, and continues the shared `index` numbering.
				foreach (QingBiaoData csxm in gc.ListCsxm.Where((QingBiaoData x) => x.Level == 0))
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add("cIndex", (index++).ToString());
					dictionary.Add("sXmBh", csxm.Bh);
					dictionary.Add("sXmMc", csxm.Mc);
					dictionary.Add("sXmtz", csxm.DicData["sXmtz"]);
					dictionary.Add("sDw", csxm.Dw);
					dictionary.Add("dSl", WriteCommon.ConvertToJe(csxm.Sl.ToString()));
					dictionary.Add("dDj", WriteCommon.ConvertToJe(csxm.Dj.ToString()));
					dictionary.Add("dHj", WriteCommon.ConvertToJe(csxm.Hj.ToString()));
					dictionary.Add("dShPbjg", WriteCommon.ConvertToJe(csxm.DicData["dShPbjg"]));
					table.GetRowMaps().Add(dictionary);
					totalHj += csxm.Hj;
					totalShPbjg += WriteCommon.ConvertToDecimal(csxm.DicData["dShPbjg"]);
					csxmHj += csxm.Hj;
					csxmShPbjg += WriteCommon.ConvertToDecimal(csxm.DicData["dShPbjg"]);
				}
				// This overwrites the placeholder through the kept reference; the row's position
				// in the list does not change.
				csxmHeader["dHj"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmHj, 2).ToString());
				dictionary = new Dictionary<string, string>();
				dictionary.Add("cIndex", "");
				dictionary.Add("sXmBh", "");
				dictionary.Add("sXmMc", "合计");
				dictionary.Add("sXmtz", "合计");
				dictionary.Add("sDw", "");
				dictionary.Add("dSl", "");
				dictionary.Add("dDj", "");
				// Block totals are rounded to 2 places before formatting. The grand totals below
				// are rounded the same way and cover every numbered row.
				dictionary.Add("dHj", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmHj, 2).ToString()));
				dictionary.Add("dShPbjg", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmShPbjg, 2).ToString()));
				table.GetRowMaps().Add(dictionary);
				table.GetRowMap().Add("dHj", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));
				table.GetRowMap().Add("dShPbjg", WriteCommon.ConvertToJe(WriteCommon.MathRound(totalShPbjg, 2).ToString()));
				list.Add(table);
				result = list;
			}
			return result;
		}
	}
}
