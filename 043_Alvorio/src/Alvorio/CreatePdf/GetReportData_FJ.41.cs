/*
 * Builds TableContext objects for a report from one ReportData. Each method creates a fresh
 * context, puts two title entries into its header row map from gc.Mc and the parent project's
 * DicData, then appends one string dictionary per table row to the row list. WriteCsHj_ShBh sums
 * amounts from three filtered slices of ListCsxm into four rows and a rounded total. The other two
 * methods walk a list of items, writing each group as a heading row followed by its children, and
 * writing leaf items only at a reference level. Column keys come from
 * NativeCryptoHelper.DecryptPayloadText, and the same number is used for the same column across
 * all three methods.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ReportModels2;
using Resources;
namespace Alvorio.CreatePdf
{
	/// <summary>
	/// 获取报告数据_FJ
	/// </summary>
	internal partial class GetReportData_FJ
	{
		/// <param name="gc">单位工程</param>
		/// <param name="args1">参数1</param>
		/// <param name="args2">参数2</param>
		/// <returns>返回TableContext</returns>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteCsHj_ShBh(ReportData gc, string args1, string args2)
		{
			// The Set calls must come before any Get call, because the context starts without a
			// row list, header map or name list. This method leaves the name list empty.
			TableContext sTemplate = new TableContext();
			sTemplate.SetRowMaps(new List<Dictionary<string, string>>());
			sTemplate.SetRowMap(new Dictionary<string, string>());
			// The header map holds table-wide values rather than row values. The second entry
			// reads the parent project's DicData with the same key it writes under, so that key
			// must already exist there.
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			sTemplate.SetNameList(new List<string>());
			// Amount accumulators: num2 holds the first slice, num3 the second, num the third,
			// num5 is the running sum of the second and third, and num4 is the grand total.
			decimal num3 = default(decimal);
			decimal num2 = default(decimal);
			decimal num = default(decimal);
			decimal num4 = default(decimal);
			decimal num5 = default(decimal);
			foreach (QingBiaoData item in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoNotDataTypeOneAlt))
			{
				// Items whose DicData is empty add nothing instead of being looked up.
				if (item.DicData.Count != 0)
				{
					num2 += WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
				}
			}
			// Items in the second and third slices are counted only when the field under key 25872
			// equals the text for 11444. Each counted amount goes into num5 as well as into that
			// slice's own accumulator.
			foreach (QingBiaoData item2 in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbOneAlt))
			{
				if (item2.DicData.Count != 0 && item2.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
				{
					num5 += WriteCommon.ConvertToDecimal(item2.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
					num3 += WriteCommon.ConvertToDecimal(item2.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
				}
			}
			foreach (QingBiaoData item3 in gc.ListCsxm.Where(PredicateCache.Instance.IsSublbNotOneAndCslbOneAlt))
			{
				if (item3.DicData.Count != 0 && item3.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
				{
					num5 += WriteCommon.ConvertToDecimal(item3.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
					num += WriteCommon.ConvertToDecimal(item3.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
				}
			}
			// Worked example: with slice amounts 100, 50 and 30, num2=100, num3=50, num=30 and
			// num5=80, so num4=180. The total is num3+num+num2 by another route.
			num4 = num5 + num2;
			dictionary = new Dictionary<string, string>();
			// Four rows follow in a fixed order: num5, then its two parts num3 and num, then num2.
			// Each row has a label under key 11678, a name under 12252 and an amount under 18930.
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24614));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(num5.ToString()));
			sTemplate.GetRowMaps().Add(dictionary);
			dictionary = new Dictionary<string, string>();
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18738));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24656));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(num3.ToString()));
			sTemplate.GetRowMaps().Add(dictionary);
			dictionary = new Dictionary<string, string>();
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18762));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24292));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(num.ToString()));
			sTemplate.GetRowMaps().Add(dictionary);
			dictionary = new Dictionary<string, string>();
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14214));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24694));
			dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(num2.ToString()));
			sTemplate.GetRowMaps().Add(dictionary);
			// Only the total goes through MathRound to two places before ConvertToJe. The per-row
			// amounts are formatted without that rounding, and the total is stored in the header
			// map, not as a row.
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num4, 2).ToString()));
			return sTemplate;
		}

		/// <param name="gc">单位工程</param>
		/// <param name="args1">参数1</param>
		/// <param name="args2">参数2</param>
		/// <returns>返回TableContext</returns>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteFbfx_ZB_ShBh(ReportData gc, string args1, string args2)
		{
			// Lists ListFbfx in order: each 部分 item becomes a heading row followed by one row per
			// child, and each 分项 item that passes the level test becomes a row of its own.
			TableContext sTemplate = new TableContext();
			sTemplate.SetRowMaps(new List<Dictionary<string, string>>());
			sTemplate.SetRowMap(new Dictionary<string, string>());
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			sTemplate.SetNameList(new List<string>());
			// -1 means there is no reference level, so every 分项 item is listed.
			int num2 = -1;
			if (gc.ListFbfx.Any(PredicateCache.Instance.IsDataTypeOneAltThree))
			{
				// The level comes from the first item matching IsDataTypeOneAltFour, not from the
				// predicate tested just above.
				num2 = gc.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneAltFour).Level;
			}
			foreach (QingBiaoData item in gc.ListFbfx)
			{
				// A heading row repeats item.Mc in three columns and leaves the other nine of the
				// twelve columns empty, so the heading has the same keys as a data row.
				if (item.DataType == EnumDataType.部分)
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
					sTemplate.GetRowMaps().Add(dictionary);
					// The name list records only heading names, in the same order as their heading
					// rows.
					sTemplate.GetNameList().Add(item.Mc);
					{
						// Children are written whatever their own DataType or Level, so the level
						// filter below never applies to them.
						foreach (QingBiaoData child in item.Children)
						{
							dictionary = new Dictionary<string, string>();
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), child.Xh);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), child.Bh);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), child.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), child.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), child.Dw);
							// The quantity column takes child.Sl formatted through ConvertToJe.
							// The price and amount columns are left empty.
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(child.Sl.ToString()));
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
							sTemplate.GetRowMaps().Add(dictionary);
						}
						// Once a heading and its children are written, the loop moves to the next
						// item. Items that are neither 部分 nor 分项 produce no row.
						continue;
					}
				}
				if (item.DataType == EnumDataType.分项)
				{
					// Example: with reference level 2, a 分项 at level 2 is listed and one at level
					// 3 is dropped. With no reference level, every 分项 is listed.
					if (num2 == -1 || item.Level == num2)
					{
						dictionary = new Dictionary<string, string>();
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), item.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.Sl.ToString()));
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
						sTemplate.GetRowMaps().Add(dictionary);
					}
				}
			}
			return sTemplate;
		}

		/// <param name="gc">单位工程</param>
		/// <param name="args1">参数1</param>
		/// <param name="args2">参数2</param>
		/// <returns>返回TableContext</returns>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteDjcs_ZB_ShBh(ReportData gc, string args1, string args2)
		{
			// Follows WriteFbfx_ZB_ShBh but draws its items from ListCsxm. Its rows have ten
			// columns instead of twelve, without the keys 15814 and 18730.
			TableContext sTemplate = new TableContext();
			sTemplate.SetRowMaps(new List<Dictionary<string, string>>());
			sTemplate.SetRowMap(new Dictionary<string, string>());
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
			sTemplate.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			sTemplate.SetNameList(new List<string>());
			int num = -1;
			// This mirrors the reference-level setup in the itemized work table.
			if (gc.ListCsxm.Any(PredicateCache.Instance.IsDataTypeOneAndCslbTwoAlt))
			{
				// Any and FirstOrDefault use the same predicate here, so FirstOrDefault returns
				// the item Any found. The search runs over the whole ListCsxm, not only the slice
				// iterated below.
				num = gc.ListCsxm.FirstOrDefault(PredicateCache.Instance.IsDataTypeOneAndCslbTwoAlt).Level;
			}
			// Only items passing IsCslbTwoAltTwo are written. The heading, children and level
			// rules are the same as in the itemized table.
			foreach (QingBiaoData item in gc.ListCsxm.Where(PredicateCache.Instance.IsCslbTwoAltTwo))
			{
				if (item.DataType == EnumDataType.部分)
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), item.Mc);
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
					dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
					sTemplate.GetRowMaps().Add(dictionary);
					sTemplate.GetNameList().Add(item.Mc);
					{
						foreach (QingBiaoData child in item.Children)
						{
							dictionary = new Dictionary<string, string>();
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), child.Xh);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), child.Bh);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), child.Mc);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), child.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), child.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), child.Dw);
							// The quantity here comes from the string stored in DicData under key
							// 20646, passed to ConvertToJe, rather than from child.Sl.
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(child.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]));
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
							dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
							sTemplate.GetRowMaps().Add(dictionary);
						}
						continue;
					}
				}
				if (item.DataType == EnumDataType.分项)
				{
					// As in the other table, -1 lets every 分项 through. Otherwise only items at the
					// level of the first IsDataTypeOneAndCslbTwoAlt item are written.
					if (num == -1 || item.Level == num)
					{
						dictionary = new Dictionary<string, string>();
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12214), item.Bh);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21728), item.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21964), item.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), item.Dw);
						// The parent-level row reads its quantity the same way as the child rows
						// above, from DicData under key 20646.
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]));
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
						dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
						sTemplate.GetRowMaps().Add(dictionary);
					}
				}
			}
			// The header map holds only the two title entries; no total is added for this table.
			return sTemplate;
		}
	}
}
