/*
 * Builds a project summary table for a report from an XmData. It walks the enabled engineering
 * units and the project-level unit xm.xmdw, sums "xmzj" values from their measure, other-item and
 * fee lists plus Hj from selected summary rows, and turns each sum into a row dictionary of
 * strings. Rows come in a fixed order: one project total row, then for each enabled unit a unit
 * row followed by one row per child, then twelve rows of project-level sums split by Disabled
 * value, Fylb and child lists. The header map carries the project name, the declaring unit and a
 * grand total, and every amount passes through WriteCommon.ConvertToJe before it is stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	internal class GetReportData_FJ
	{
		/// <summary>
		/// Returns a new TableContext on each call and keeps nothing between calls. xm.Xmxx.DicData
		/// must hold "aa1001", or the indexer throws before any row is built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteXmhz_SH(XmData xm, string args1, string args2)
		{
			TableContext result = new TableContext();
			// RowMaps gets the body rows in output order. RowMap is the header: it gets mc and
			// aa1001 here, and xmzj and bz at the very end.
			result.SetRowMaps(new List<Dictionary<string, string>>());
			result.SetRowMap(new Dictionary<string, string>());
			result.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
			result.GetRowMap().Add("aa1001", "申报单位：" + xm.Xmxx.DicData["aa1001"]);
			Dictionary<string, string> item = new Dictionary<string, string>();
			result.SetNameList(new List<string>());
			// num numbers the units in the second pass and num2 numbers children within one unit.
			// num2 is reset for each unit, so the third child of the second unit is labelled （2）3.
			int num = 1;
			int num2 = 1;
			// num3 to num7 hold per-unit figures, num9 to num20 hold project-level figures, and
			// num21 holds the grand total.
			decimal num3 = 0m;
			decimal num4 = 0m;
			decimal num5 = 0m;
			decimal num6 = 0m;
			decimal num7 = 0m;
			decimal num8 = 0m;
			decimal num9 = 0m;
			decimal num10 = 0m;
			decimal num11 = 0m;
			decimal num12 = 0m;
			decimal num13 = 0m;
			decimal num14 = 0m;
			decimal num15 = 0m;
			decimal num16 = 0m;
			decimal num17 = 0m;
			decimal num18 = 0m;
			decimal num19 = 0m;
			decimal num20 = 0m;
			decimal num21 = 0m;
			// First pass: the accumulators are never reset inside this loop. After it, num7 is the
			// sum over all enabled units rather than the last unit's value, and with no enabled
			// units it stays 0.
			foreach (ReportData dwgc in xm.gGcList.Where((ReportData w) => w.Disabled == 0))
			{
				foreach (QingBiaoData qingBiaoData in dwgc.ListCsxm.Where((QingBiaoData w) => w.Disabled == 0))
				{
					// An empty DicData is skipped, but a non-empty one without an "xmzj" key makes
					// the indexer throw KeyNotFoundException.
					if (qingBiaoData.DicData.Count != 0)
					{
						num4 += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["xmzj"]);
					}
				}
				foreach (QingBiaoData qingBiaoData2 in dwgc.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 0))
				{
					if (qingBiaoData2.DicData.Count != 0)
					{
						num5 += WriteCommon.ConvertToDecimal(qingBiaoData2.DicData["xmzj"]);
					}
					// SumAndList items add their Children's xmzj on top of their own amount, and
					// the children are taken whatever their own Disabled value.
					if (qingBiaoData2.DataType == EnumDataType.SumAndList)
					{
						foreach (QingBiaoData qingBiaoData3 in qingBiaoData2.Children)
						{
							if (qingBiaoData3.DicData.Count != 0)
							{
								num5 += WriteCommon.ConvertToDecimal(qingBiaoData3.DicData["xmzj"]);
							}
						}
					}
				}
				// ListGfsj is not filtered by Disabled, unlike the two lists above.
				foreach (QingBiaoData qingBiaoData4 in dwgc.ListGfsj)
				{
					if (qingBiaoData4.DicData.Count != 0)
					{
						num6 += WriteCommon.ConvertToDecimal(qingBiaoData4.DicData["xmzj"]);
					}
				}
				foreach (ReportData dwgc2 in dwgc.Children)
				{
					foreach (QingBiaoData qingBiaoData5 in dwgc2.ListDwhz)
					{
						// Only summary rows with these five Bh codes count, and their Hj is added
						// directly instead of being read from DicData.
						if (qingBiaoData5.Bh == "7000" || qingBiaoData5.Bh == "7001" || qingBiaoData5.Bh == "7002" || qingBiaoData5.Bh == "8000" || qingBiaoData5.Bh == "1000")
						{
							num3 += qingBiaoData5.Hj;
						}
					}
				}
				// Recomputed on each iteration from running sums, so the last value is the
				// all-unit total; two units worth 100 and 50 leave num7 at 150.
				num7 = num4 + num5 + num6 + num3;
			}
			ReportData xmdw = xm.xmdw;
			// Project-level unit: the same three sums as for a single unit, but with no ListDwhz
			// rows.
			foreach (QingBiaoData qingBiaoData6 in xmdw.ListCsxm.Where((QingBiaoData w) => w.Disabled == 0))
			{
				if (qingBiaoData6.DicData.Count != 0)
				{
					num9 += WriteCommon.ConvertToDecimal(qingBiaoData6.DicData["xmzj"]);
				}
			}
			foreach (QingBiaoData qingBiaoData7 in xmdw.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 0))
			{
				if (qingBiaoData7.DicData.Count != 0)
				{
					num10 += WriteCommon.ConvertToDecimal(qingBiaoData7.DicData["xmzj"]);
				}
				if (qingBiaoData7.DataType == EnumDataType.SumAndList)
				{
					foreach (QingBiaoData qingBiaoData8 in qingBiaoData7.Children)
					{
						if (qingBiaoData8.DicData.Count != 0)
						{
							num10 += WriteCommon.ConvertToDecimal(qingBiaoData8.DicData["xmzj"]);
						}
					}
				}
			}
			foreach (QingBiaoData qingBiaoData9 in xmdw.ListGfsj)
			{
				if (qingBiaoData9.DicData.Count != 0)
				{
					num12 += WriteCommon.ConvertToDecimal(qingBiaoData9.DicData["xmzj"]);
				}
			}
			num8 = num7;
			// Grand total for the header: all units plus the project-level measure, other-item and
			// fee sums. It is written only at the end, into RowMap.
			num21 = num7 + num9 + num10 + num12;
			item = new Dictionary<string, string>();
			item.Add("xh", "一、");
			item.Add("mc", "项目建设单位");
			item.Add("xmzj", WriteCommon.ConvertToJe(num8.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			// Second pass: the per-unit sums are repeated with every accumulator reset, so each
			// unit row shows only its own total.
			foreach (ReportData dwgc3 in xm.gGcList.Where((ReportData w) => w.Disabled == 0))
			{
				num7 = 0m;
				num4 = 0m;
				num5 = 0m;
				num6 = 0m;
				num3 = 0m;
				num2 = 1;
				foreach (QingBiaoData qingBiaoData10 in dwgc3.ListCsxm.Where((QingBiaoData w) => w.Disabled == 0))
				{
					if (qingBiaoData10.DicData.Count != 0)
					{
						num4 += WriteCommon.ConvertToDecimal(qingBiaoData10.DicData["xmzj"]);
					}
				}
				foreach (QingBiaoData qingBiaoData11 in dwgc3.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 0))
				{
					if (qingBiaoData11.DicData.Count != 0)
					{
						num5 += WriteCommon.ConvertToDecimal(qingBiaoData11.DicData["xmzj"]);
					}
					if (qingBiaoData11.DataType == EnumDataType.SumAndList)
					{
						foreach (QingBiaoData qingBiaoData12 in qingBiaoData11.Children)
						{
							if (qingBiaoData12.DicData.Count != 0)
							{
								num5 += WriteCommon.ConvertToDecimal(qingBiaoData12.DicData["xmzj"]);
							}
						}
					}
				}
				foreach (QingBiaoData qingBiaoData13 in dwgc3.ListGfsj)
				{
					if (qingBiaoData13.DicData.Count != 0)
					{
						num6 += WriteCommon.ConvertToDecimal(qingBiaoData13.DicData["xmzj"]);
					}
				}
				foreach (ReportData dwgc4 in dwgc3.Children)
				{
					foreach (QingBiaoData qingBiaoData14 in dwgc4.ListDwhz)
					{
						if (qingBiaoData14.Bh == "7000" || qingBiaoData14.Bh == "7001" || qingBiaoData14.Bh == "7002" || qingBiaoData14.Bh == "8000" || qingBiaoData14.Bh == "1000")
						{
							num3 += qingBiaoData14.Hj;
						}
					}
				}
				num7 = num4 + num5 + num6 + num3;
				item = new Dictionary<string, string>();
				// The xh label is the full-width open bracket followed by the unit counter, for
				// example （1 for the first unit.
				item.Add("xh", "（" + num);
				item.Add("mc", dwgc3.Mc);
				item.Add("xmzj", WriteCommon.ConvertToJe(num7.ToString()));
				item.Add("bz", "");
				result.GetRowMaps().Add(item);
				// Child rows show only the child's own ListDwhz total, because num3 is reset for
				// each child. The unit row above therefore equals these child totals plus the
				// unit's own three lists.
				foreach (ReportData dwgc5 in dwgc3.Children)
				{
					num3 = 0m;
					foreach (QingBiaoData qingBiaoData15 in dwgc5.ListDwhz)
					{
						if (qingBiaoData15.Bh == "7000" || qingBiaoData15.Bh == "7001" || qingBiaoData15.Bh == "7002" || qingBiaoData15.Bh == "8000" || qingBiaoData15.Bh == "1000")
						{
							num3 += qingBiaoData15.Hj;
						}
					}
					item = new Dictionary<string, string>();
					item.Add("xh", string.Concat(new object[]
					{
						"（",
						num,
						"）",
						num2++
					}));
					item.Add("mc", dwgc5.Mc);
					item.Add("xmzj", WriteCommon.ConvertToJe(num3.ToString()));
					item.Add("bz", "");
					result.GetRowMaps().Add(item);
				}
				// Incremented only after a unit's children are written, so the child labels share
				// their parent's number.
				num++;
			}
			// Third pass over the project-level unit: ListCsxm and ListQtxmEx are split by
			// Disabled values 0, 1 and 2, where the earlier passes used 0 only. num11, num13,
			// num17 and num18 are not reset here, but the earlier passes left them at 0.
			num14 = 0m;
			num15 = 0m;
			num16 = 0m;
			foreach (QingBiaoData qingBiaoData16 in xmdw.ListCsxm.Where((QingBiaoData w) => w.Disabled == 0))
			{
				if (qingBiaoData16.DicData.Count != 0)
				{
					num14 += WriteCommon.ConvertToDecimal(qingBiaoData16.DicData["xmzj"]);
				}
			}
			foreach (QingBiaoData qingBiaoData17 in xmdw.ListCsxm.Where((QingBiaoData w) => w.Disabled == 1))
			{
				if (qingBiaoData17.DicData.Count != 0)
				{
					num15 += WriteCommon.ConvertToDecimal(qingBiaoData17.DicData["xmzj"]);
				}
			}
			foreach (QingBiaoData qingBiaoData18 in xmdw.ListCsxm.Where((QingBiaoData w) => w.Disabled == 2))
			{
				if (qingBiaoData18.DicData.Count != 0)
				{
					num16 += WriteCommon.ConvertToDecimal(qingBiaoData18.DicData["xmzj"]);
				}
			}
			// Unlike num10, num11 takes only the top-level items, without SumAndList children.
			foreach (QingBiaoData qingBiaoData19 in xmdw.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 0))
			{
				if (qingBiaoData19.DicData.Count != 0)
				{
					num11 += WriteCommon.ConvertToDecimal(qingBiaoData19.DicData["xmzj"]);
				}
			}
			foreach (QingBiaoData qingBiaoData20 in xmdw.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 1))
			{
				if (qingBiaoData20.DicData.Count != 0)
				{
					num13 += WriteCommon.ConvertToDecimal(qingBiaoData20.DicData["xmzj"]);
				}
			}
			// Children of Disabled 1 items are summed whatever their DataType, kept apart from the
			// parent amounts in num13.
			foreach (QingBiaoData qingBiaoData21 in xmdw.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 1))
			{
				foreach (QingBiaoData qingBiaoData22 in qingBiaoData21.Children)
				{
					if (qingBiaoData22.DicData.Count != 0)
					{
						num17 += WriteCommon.ConvertToDecimal(qingBiaoData22.DicData["xmzj"]);
					}
				}
			}
			foreach (QingBiaoData qingBiaoData23 in xmdw.ListQtxmEx.Where((QingBiaoData w) => w.Disabled == 2))
			{
				if (qingBiaoData23.DicData.Count != 0)
				{
					num18 += WriteCommon.ConvertToDecimal(qingBiaoData23.DicData["xmzj"]);
				}
			}
			// Fees are split on Fylb: the literal 管理费用 goes to num20, and every other category,
			// null included, goes to num19.
			foreach (QingBiaoData qingBiaoData24 in xmdw.ListGfsj)
			{
				if (qingBiaoData24.DicData.Count != 0)
				{
					if (qingBiaoData24.Fylb != "管理费用")
					{
						num19 += WriteCommon.ConvertToDecimal(qingBiaoData24.DicData["xmzj"]);
					}
					else
					{
						num20 += WriteCommon.ConvertToDecimal(qingBiaoData24.DicData["xmzj"]);
					}
				}
			}
			// Fixed project-level rows follow: always twelve, even when a sum is 0. The 建设工期 row
			// adds num14 and num15, so it equals the two rows after it combined.
			item = new Dictionary<string, string>();
			item.Add("xh", "项目管理费用");
			item.Add("mc", "总体组织（管理）费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num9.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "建设工期");
			item.Add("mc", "建设工期");
			item.Add("xmzj", WriteCommon.ConvertToJe((num14 + num15).ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "前置时间");
			item.Add("mc", "前置时间");
			item.Add("xmzj", WriteCommon.ConvertToJe(num14.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "同步建设时间");
			item.Add("mc", "同步建设时间");
			item.Add("xmzj", WriteCommon.ConvertToJe(num15.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "运维期时间");
			item.Add("mc", "运维期时间");
			item.Add("xmzj", WriteCommon.ConvertToJe(num16.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "工程预留费");
			item.Add("mc", "工程预留费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num10.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "设计费用");
			item.Add("mc", "其中：第三方审计费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num11.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "设计费用");
			item.Add("mc", "其中：安全评价费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num13.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "水电气费");
			item.Add("mc", "运维期企业管理费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num17.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "水电气费");
			item.Add("mc", "运维期维修费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num18.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "水电气费");
			item.Add("mc", "运维期水电气费");
			item.Add("xmzj", WriteCommon.ConvertToJe(num19.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			item = new Dictionary<string, string>();
			item.Add("xh", "保险费合计");
			item.Add("mc", "管理费用");
			item.Add("xmzj", WriteCommon.ConvertToJe(num20.ToString()));
			item.Add("bz", "");
			result.GetRowMaps().Add(item);
			// Only the header total goes through WriteCommon.MathRound with 2 before ConvertToJe.
			// Body rows pass their decimal text straight to ConvertToJe.
			result.GetRowMap().Add("xmzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num21, 2).ToString()));
			result.GetRowMap().Add("bz", "");
			return result;
		}
	}
}
