/*
 * Flattens the project's filtered other-item entries into a TableContext of row maps for a PDF
 * report, with one summary row map and a name list alongside. Each parent entry gives a heading
 * row, then one row per child with unit, quantity, unit price and amount formatted through
 * WriteCommon.ConvertToJe. Entries whose Lb is "1", "2" or "3" close with a labelled row carrying
 * the parent's own Hj. Any other Lb gets a distinct heading, no closing row, and its "Xh:Mc" label
 * is added to the name list. Child Hj values from every branch are summed into one rounded total
 * in the summary map.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Interface;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		/// <summary>
		/// The args1 and args2 parameters are not read in the method body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteJrg_Xm_YJ(XmData xm, string args1, string args2)
		{
			// The three collections are set before any Get call, because every later GetRowMaps,
			// GetRowMap and GetNameList call adds to them.
			TableContext reportData = new TableContext();
			reportData.SetRowMaps(new List<Dictionary<string, string>>());
			reportData.SetRowMap(new Dictionary<string, string>());
			// The single row map holds page-level values: this header text now, and the overall
			// total under "小计" at the end.
			reportData.GetRowMap().Add("标段名称", "建设单位：" + xm.Xmxx.Mc);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			reportData.SetNameList(new List<string>());
			// Running total of child Hj across all parents, whatever their Lb, used only for the
			// summary value.
			decimal num = 0m;
			// Only entries accepted by the cached predicate become rows, in the order the list
			// holds them.
			foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeThirteenAltEleven))
			{
				// Lb decides only the closing row's label ("合计", "小计" or "总价") or the
				// no-closing-row layout; child rows are built the same way in every branch.
				if (item.Lb == "1")
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", item.Xh);
					dictionary.Add("标段名称", item.Mc);
					dictionary.Add("单位", "");
					dictionary.Add("工程量", "");
					dictionary.Add("单价", "");
					dictionary.Add("小计", "");
					reportData.GetRowMaps().Add(dictionary);
					foreach (QingBiaoData child in item.Children)
					{
						// The total adds children, not parents, so a parent's Hj never enters num
						// directly; children of 10.5 and 4.25 add 14.75.
						num += child.Hj;
						dictionary = new Dictionary<string, string>();
						dictionary.Add("序号", child.Xh);
						dictionary.Add("标段名称", child.Mc);
						dictionary.Add("单位", child.Dw);
						dictionary.Add("工程量", WriteCommon.ConvertToJe(child.Sl.ToString()));
						dictionary.Add("单价", WriteCommon.ConvertToJe(child.Dj.ToString()));
						dictionary.Add("小计", WriteCommon.ConvertToJe(child.Hj.ToString()));
						reportData.GetRowMaps().Add(dictionary);
					}
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", "合计");
					dictionary.Add("标段名称", "合计");
					dictionary.Add("单位", "合计");
					dictionary.Add("工程量", "合计");
					dictionary.Add("单价", "合计");
					// The closing amount is the parent's stored Hj, not recomputed from the
					// children shown above it.
					dictionary.Add("小计", WriteCommon.ConvertToJe(item.Hj.ToString()));
					reportData.GetRowMaps().Add(dictionary);
				}
				else if (item.Lb == "2")
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", item.Xh);
					dictionary.Add("标段名称", item.Mc);
					dictionary.Add("单位", "");
					dictionary.Add("工程量", "");
					dictionary.Add("单价", "");
					dictionary.Add("小计", "");
					reportData.GetRowMaps().Add(dictionary);
					foreach (QingBiaoData child2 in item.Children)
					{
						num += child2.Hj;
						dictionary = new Dictionary<string, string>();
						dictionary.Add("序号", child2.Xh);
						dictionary.Add("标段名称", child2.Mc);
						dictionary.Add("单位", child2.Dw);
						dictionary.Add("工程量", WriteCommon.ConvertToJe(child2.Sl.ToString()));
						dictionary.Add("单价", WriteCommon.ConvertToJe(child2.Dj.ToString()));
						dictionary.Add("小计", WriteCommon.ConvertToJe(child2.Hj.ToString()));
						reportData.GetRowMaps().Add(dictionary);
					}
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", "小计");
					dictionary.Add("标段名称", "小计");
					dictionary.Add("单位", "小计");
					dictionary.Add("工程量", "小计");
					dictionary.Add("单价", "小计");
					dictionary.Add("小计", WriteCommon.ConvertToJe(item.Hj.ToString()));
					reportData.GetRowMaps().Add(dictionary);
				}
				else if (item.Lb == "3")
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", item.Xh);
					dictionary.Add("标段名称", item.Mc);
					dictionary.Add("单位", "");
					dictionary.Add("工程量", "");
					dictionary.Add("单价", "");
					dictionary.Add("小计", "");
					reportData.GetRowMaps().Add(dictionary);
					foreach (QingBiaoData child3 in item.Children)
					{
						num += child3.Hj;
						dictionary = new Dictionary<string, string>();
						dictionary.Add("序号", child3.Xh);
						dictionary.Add("标段名称", child3.Mc);
						dictionary.Add("单位", child3.Dw);
						dictionary.Add("工程量", WriteCommon.ConvertToJe(child3.Sl.ToString()));
						dictionary.Add("单价", WriteCommon.ConvertToJe(child3.Dj.ToString()));
						dictionary.Add("小计", WriteCommon.ConvertToJe(child3.Hj.ToString()));
						reportData.GetRowMaps().Add(dictionary);
					}
					dictionary = new Dictionary<string, string>();
					dictionary.Add("序号", "总价");
					dictionary.Add("标段名称", "总价");
					dictionary.Add("单位", "总价");
					dictionary.Add("工程量", "总价");
					dictionary.Add("单价", "总价");
					dictionary.Add("小计", WriteCommon.ConvertToJe(item.Hj.ToString()));
					reportData.GetRowMaps().Add(dictionary);
				}
				else
				{
					dictionary = new Dictionary<string, string>();
					// Other kinds repeat the "Xh:Mc" label in five columns and leave the amount
					// empty.
					dictionary.Add("序号", item.Xh + ":" + item.Mc);
					dictionary.Add("标段名称", item.Xh + ":" + item.Mc);
					dictionary.Add("单位", item.Xh + ":" + item.Mc);
					dictionary.Add("工程量", item.Xh + ":" + item.Mc);
					dictionary.Add("单价", item.Xh + ":" + item.Mc);
					dictionary.Add("小计", "");
					reportData.GetRowMaps().Add(dictionary);
					foreach (QingBiaoData child4 in item.Children)
					{
						num += child4.Hj;
						dictionary = new Dictionary<string, string>();
						dictionary.Add("序号", child4.Xh);
						dictionary.Add("标段名称", child4.Mc);
						dictionary.Add("单位", child4.Dw);
						dictionary.Add("工程量", WriteCommon.ConvertToJe(child4.Sl.ToString()));
						dictionary.Add("单价", WriteCommon.ConvertToJe(child4.Dj.ToString()));
						dictionary.Add("小计", WriteCommon.ConvertToJe(child4.Hj.ToString()));
						reportData.GetRowMaps().Add(dictionary);
					}
					// The name list collects one label per entry of another kind, in the order
					// they were met.
					reportData.GetNameList().Add(item.Xh + ":" + item.Mc);
				}
			}
			// The total is rounded to two places by WriteCommon.MathRound before formatting; with
			// no matching entries it stays 0.
			reportData.GetRowMap().Add("小计", WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
			return reportData;
		}
	}
}
