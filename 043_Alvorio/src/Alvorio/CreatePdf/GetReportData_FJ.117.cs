/*
 * Builds a budget summary table for one project, returning it as a TableContext whose header map
 * holds the project name, one descriptive value and the grand total, and whose row list holds the
 * summary lines. A first pass over the project's units from gGcList and their children adds
 * amounts from measure items (ListCsxm), other items (ListQtxmEx), fee items (ListGfsj) and unit
 * summaries (ListDwhz) into separate running totals. A second pass does the same over the
 * project-level unit xmdw. The totals are then combined into section amounts. Rows are added in a
 * fixed order: first section, one row per unit and per child unit, then the later sections and
 * their parts.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		/// <summary>
		/// NoInlining keeps the JIT from folding this method into its callers, so it always appears
		/// as its own frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TableContext WriteXmhz_SHST(XmData xm, string args1, string args2)
		{
			// Every row dictionary uses these four keys, so all rows share one column layout.
			// firstCode is the ListDwhz code whose Hj values make up the first section and each
			// unit's amount.
			string noKey = NativeCryptoHelper.DecryptPayloadText(11678);
			string nameKey = NativeCryptoHelper.DecryptPayloadText(12252);
			string amountKey = NativeCryptoHelper.DecryptPayloadText(18930);
			string remarkKey = NativeCryptoHelper.DecryptPayloadText(15814);
			string firstCode = NativeCryptoHelper.DecryptPayloadText(24508);
			// The header map and the row list are both set to empty collections before anything
			// reads them, since GetRowMap and GetRowMaps are called on them directly below.
			TableContext 基本预算工程费表 = new TableContext();
			基本预算工程费表.SetRowMaps(new List<Dictionary<string, string>>());
			基本预算工程费表.SetRowMap(new Dictionary<string, string>());
			// The header name is a fixed prefix joined to the project name Mc. The amount and
			// remark entries are added to this same map only at the end, once the total is known.
			基本预算工程费表.GetRowMap().Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
			// The same key is used both to read the project's DicData and to store the header
			// entry, so DicData must hold that key.
			基本预算工程费表.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24498) + xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
			Dictionary<string, string> table = new Dictionary<string, string>();
			基本预算工程费表.SetNameList(new List<string>());
			// projectNo numbers the units in the second pass across the whole table. unitNo
			// restarts at 1 for each unit.
			int projectNo = 1;
			int unitNo = 1;
			// Names without an xm prefix collect sums from the units in gGcList; the xm-prefixed
			// names collect the same kinds of sums from xmdw; hz names collect ListDwhz totals
			// from child units.
			decimal totalAmount = 0.0M;
			decimal unitAmount = 0.0M;
			decimal csxmAmount = 0.0M;
			decimal csxmLeafAmount = 0.0M;
			decimal csxmSubLeafAmount = 0.0M;
			decimal gfsjAmount = 0.0M;
			decimal qtxmAmount1 = 0.0M;
			decimal qtxmAmount2 = 0.0M;
			decimal qtxmAmount3 = 0.0M;
			decimal qtxmAmount4 = 0.0M;
			decimal firstAmount = 0.0M;
			decimal xmCsxmLeafAmount = 0.0M;
			decimal xmQtxmAmount1 = 0.0M;
			decimal xmQtxmAmount2 = 0.0M;
			decimal xmQtxmAmount3 = 0.0M;
			decimal xmQtxmAmount4 = 0.0M;
			decimal xmGfsjAmount = 0.0M;
			decimal xmCsxmSubLeafAmount = 0.0M;
			decimal xmCsxmAmount = 0.0M;
			decimal hzAmount2 = 0.0M;
			decimal childCsxmAmount = 0.0M;
			decimal hzAmount3 = 0.0M;
			decimal hzAmount4 = 0.0M;
			decimal hzAmount5 = 0.0M;
			decimal hzAmount6 = 0.0M;
			decimal hzAmount7 = 0.0M;
			decimal hzAmount8 = 0.0M;
			decimal hzAmount9 = 0.0M;
			decimal hzAmount10 = 0.0M;
			decimal secondAmount = 0.0M;
			decimal thirdPartB = 0.0M;
			decimal fourthAmount = 0.0M;
			decimal fifthAmount = 0.0M;
			decimal fifthPart1 = 0.0M;
			decimal fifthPart2 = 0.0M;
			decimal fifthPart3 = 0.0M;
			decimal fifthPart4 = 0.0M;
			decimal sixthAmount = 0.0M;
			decimal thirdPartA = 0.0M;
			// First pass: only units that pass UnitProjectLbIsTwo contribute. Every total below
			// keeps growing across all of these units and is never reset.
			foreach (ReportData project in xm.gGcList.Where(PredicateCache.Instance.UnitProjectLbIsTwo))
			{
				// Items with an empty DicData are skipped; an item that has data must also hold
				// amountKey.
				foreach (QingBiaoData csxm in project.ListCsxm.Where(PredicateCache.Instance.HasCslbTwoNotDataType1Second))
				{
					if (csxm.DicData.Count != 0)
					{
						csxmAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
					}
				}
				// Only items with no children are added, so a parent item's own amount never
				// enters this sum, only those of its leaves.
				foreach (QingBiaoData csxm in project.ListCsxm.Where(PredicateCache.Instance.HasSublbNotOneAndCslbOneSecond))
				{
					if (csxm.DicData.Count != 0 && csxm.Children.Count() == 0)
					{
						csxmLeafAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
					}
				}
				// Same leaf-only rule as above, but this filter selects a different set of measure
				// items into csxmSubLeafAmount.
				foreach (QingBiaoData csxm in project.ListCsxm.Where(PredicateCache.Instance.HasSublbOneSecond))
				{
					if (csxm.DicData.Count != 0 && csxm.Children.Count() == 0)
					{
						csxmSubLeafAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
					}
				}
				// Each data-type filter over ListQtxmEx fills its own qtxmAmount bucket. The
				// numbering of the buckets does not follow the order of these loops.
				foreach (QingBiaoData qtxm in project.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Twelfth))
				{
					if (qtxm.DicData.Count != 0)
					{
						qtxmAmount3 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
					}
				}
				foreach (QingBiaoData qtxm in project.ListQtxmEx.Where(PredicateCache.Instance.HasDataType9Fourth))
				{
					if (qtxm.DicData.Count != 0)
					{
						qtxmAmount1 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
					}
				}
				foreach (QingBiaoData qtxm in project.ListQtxmEx.Where(PredicateCache.Instance.HasDataType11Fourth))
				{
					if (qtxm.DicData.Count != 0)
					{
						qtxmAmount2 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
					}
				}
				foreach (QingBiaoData qtxm in project.ListQtxmEx.Where(PredicateCache.Instance.HasDataType16Fourth))
				{
					if (qtxm.DicData.Count != 0)
					{
						qtxmAmount4 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
					}
				}
				// Fee items have no filter: every one with data adds its amount.
				foreach (QingBiaoData gfsj in project.ListGfsj)
				{
					if (gfsj.DicData.Count != 0)
					{
						gfsjAmount += WriteCommon.ConvertToDecimal(gfsj.DicData[amountKey]);
					}
				}
				foreach (ReportData child in project.Children)
				{
					// A child item counts here only if its DicData value under one more key equals
					// a fixed text, on top of the predicate filter.
					foreach (QingBiaoData csxm in child.ListCsxm.Where(PredicateCache.Instance.HasSublbNotOneAndCslbOneThird))
					{
						if (csxm.DicData.Count != 0 && csxm.DicData[NativeCryptoHelper.DecryptPayloadText(25872)] == NativeCryptoHelper.DecryptPayloadText(11444))
						{
							childCsxmAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
						}
					}
					// Each summary line goes to at most one bucket, decided by the first code its
					// Bh matches. Lines whose Bh matches none of the codes are ignored. Hj is
					// added directly with no conversion.
					foreach (QingBiaoData hz in child.ListDwhz)
					{
						if (hz.Bh == firstCode)
						{
							firstAmount += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(24524))
						{
							hzAmount2 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(24792))
						{
							hzAmount3 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(21452))
						{
							hzAmount4 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(24540))
						{
							hzAmount5 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(4944))
						{
							hzAmount6 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(21434))
						{
							hzAmount7 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(4984))
						{
							hzAmount8 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(4994))
						{
							hzAmount9 += hz.Hj;
						}
						else if (hz.Bh == NativeCryptoHelper.DecryptPayloadText(24556))
						{
							hzAmount10 += hz.Hj;
						}
					}
				}
			}
			// Second set of sums: the same item filters, applied once to the project-level unit
			// xmdw instead of per unit. Here the Third/Fourth/Fifth predicate variants stand in
			// for the Second/Fourth ones.
			ReportData xmdw = xm.xmdw;
			foreach (QingBiaoData csxm in xmdw.ListCsxm.Where(PredicateCache.Instance.HasCslbTwoNotDataType1Third))
			{
				if (csxm.DicData.Count != 0)
				{
					xmCsxmAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData csxm in xmdw.ListCsxm.Where(PredicateCache.Instance.HasSublbNotOneAndCslbOneFourth))
			{
				if (csxm.DicData.Count != 0 && csxm.Children.Count() == 0)
				{
					xmCsxmLeafAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData csxm in xmdw.ListCsxm.Where(PredicateCache.Instance.HasSublbOneThird))
			{
				if (csxm.DicData.Count != 0 && csxm.Children.Count() == 0)
				{
					xmCsxmSubLeafAmount += WriteCommon.ConvertToDecimal(csxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData qtxm in xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType101Thirteenth))
			{
				if (qtxm.DicData.Count != 0)
				{
					xmQtxmAmount3 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData qtxm in xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType9Fifth))
			{
				if (qtxm.DicData.Count != 0)
				{
					xmQtxmAmount1 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData qtxm in xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType11Fifth))
			{
				if (qtxm.DicData.Count != 0)
				{
					xmQtxmAmount2 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData qtxm in xmdw.ListQtxmEx.Where(PredicateCache.Instance.HasDataType16Fifth))
			{
				if (qtxm.DicData.Count != 0)
				{
					xmQtxmAmount4 += WriteCommon.ConvertToDecimal(qtxm.DicData[amountKey]);
				}
			}
			foreach (QingBiaoData gfsj in xmdw.ListGfsj)
			{
				if (gfsj.DicData.Count != 0)
				{
					xmGfsjAmount += WriteCommon.ConvertToDecimal(gfsj.DicData[amountKey]);
				}
			}
			// Example: unit measure sums 100 + 20 + 5, xmdw sums 10 + 2 + 1, and hzAmount2 = 50
			// give secondAmount = 188.
			secondAmount = csxmAmount + csxmLeafAmount + csxmSubLeafAmount + xmCsxmLeafAmount + xmCsxmSubLeafAmount + xmCsxmAmount + hzAmount2;
			// thirdPartB reuses csxmLeafAmount and xmCsxmLeafAmount, which secondAmount has
			// already added. The parts of section three therefore overlap section two rather than
			// adding to it.
			thirdPartB = hzAmount5 + csxmLeafAmount + childCsxmAmount + xmCsxmLeafAmount;
			fourthAmount = csxmAmount + xmCsxmAmount + hzAmount3;
			// thirdPartA is made of the sub-leaf sums plus hzAmount4. It goes in its own row and
			// also into the combined third row.
			thirdPartA = hzAmount4 + csxmSubLeafAmount + xmCsxmSubLeafAmount;
			fifthPart1 = xmQtxmAmount1 + qtxmAmount1 + hzAmount6;
			fifthPart2 = xmQtxmAmount2 + qtxmAmount2 + hzAmount7;
			fifthPart3 = qtxmAmount3 + xmQtxmAmount3 + hzAmount8;
			fifthPart4 = xmQtxmAmount4 + hzAmount9 + qtxmAmount4;
			sixthAmount = xmGfsjAmount + hzAmount10 + gfsjAmount;
			// Section five is the sum of its four parts, each of which joins the matching xmdw,
			// unit and summary buckets.
			fifthAmount = fifthPart2 + fifthPart1 + fifthPart3 + fifthPart4;
			table = new Dictionary<string, string>();
			// The first-section row goes in before the per-unit rows, so the unit breakdown
			// follows it in the table.
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(14194));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24564));
			table.Add(amountKey, WriteCommon.ConvertToJe(firstAmount.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			// Second pass for the per-unit rows, using the UnitProjectLbIsTwoSecond filter rather
			// than the first pass's filter.
			foreach (ReportData project in xm.gGcList.Where(PredicateCache.Instance.UnitProjectLbIsTwoSecond))
			{
				// Both counters reset for each unit, so a unit's row and its child numbering never
				// carry values from the unit before it.
				unitAmount = 0.0M;
				unitNo = 1;
				// Unit amount: only summary lines coded firstCode, over all children. If children
				// A hold 100 and 50 and child B holds 30, the unit row shows 180.
				foreach (ReportData child in project.Children)
				{
					foreach (QingBiaoData hz in child.ListDwhz)
					{
						if (hz.Bh == firstCode)
						{
							unitAmount += hz.Hj;
						}
					}
				}
				table = new Dictionary<string, string>();
				table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24592) + projectNo);
				table.Add(nameKey, project.Mc);
				table.Add(amountKey, WriteCommon.ConvertToJe(unitAmount.ToString()));
				table.Add(remarkKey, "");
				基本预算工程费表.GetRowMaps().Add(table);
				// Each child then gets its own row from its own firstCode lines. In that example,
				// A shows 150 and B shows 30.
				foreach (ReportData child in project.Children)
				{
					unitAmount = 0.0M;
					foreach (QingBiaoData hz in child.ListDwhz)
					{
						if (hz.Bh == firstCode)
						{
							unitAmount += hz.Hj;
						}
					}
					table = new Dictionary<string, string>();
					// The post-increment gives the first child unitNo 1 and then advances it.
					// Child numbers are formed from the prefix, projectNo, a separator and unitNo,
					// so the third child of the second unit gets 2 then 3.
					table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24592) + projectNo + NativeCryptoHelper.DecryptPayloadText(11778) + unitNo++);
					table.Add(nameKey, child.Mc);
					table.Add(amountKey, WriteCommon.ConvertToJe(unitAmount.ToString()));
					table.Add(remarkKey, "");
					基本预算工程费表.GetRowMaps().Add(table);
				}
				projectNo++;
			}
			// The grand total adds only sections one, two, five and six. Sections three and four
			// appear as rows but do not enter this sum.
			totalAmount = firstAmount + secondAmount + fifthAmount + sixthAmount;
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(14214));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24600));
			table.Add(amountKey, WriteCommon.ConvertToJe(secondAmount.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(18796));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24614));
			// The third-section row shows B + A, and the next two rows show A and B separately, in
			// that order.
			table.Add(amountKey, WriteCommon.ConvertToJe((thirdPartB + thirdPartA).ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24642));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24656));
			table.Add(amountKey, WriteCommon.ConvertToJe(thirdPartA.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24680));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24292));
			table.Add(amountKey, WriteCommon.ConvertToJe(thirdPartB.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(18806));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24694));
			table.Add(amountKey, WriteCommon.ConvertToJe(fourthAmount.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(18910));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24722));
			table.Add(amountKey, WriteCommon.ConvertToJe(fifthAmount.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24050));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(21522));
			table.Add(amountKey, WriteCommon.ConvertToJe(fifthPart1.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24070));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(24736));
			table.Add(amountKey, WriteCommon.ConvertToJe(fifthPart2.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24090));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(21544));
			table.Add(amountKey, WriteCommon.ConvertToJe(fifthPart3.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(24110));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(21554));
			table.Add(amountKey, WriteCommon.ConvertToJe(fifthPart4.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			table = new Dictionary<string, string>();
			table.Add(noKey, NativeCryptoHelper.DecryptPayloadText(14230));
			table.Add(nameKey, NativeCryptoHelper.DecryptPayloadText(26130));
			table.Add(amountKey, WriteCommon.ConvertToJe(sixthAmount.ToString()));
			table.Add(remarkKey, "");
			基本预算工程费表.GetRowMaps().Add(table);
			// Only the grand total is rounded to two places before formatting; the section and
			// unit rows pass their raw decimals to ConvertToJe. Adding amountKey and remarkKey
			// here completes the header map, so these keys must not already be in it.
			基本预算工程费表.GetRowMap().Add(amountKey, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmount, 2).ToString()));
			基本预算工程费表.GetRowMap().Add(remarkKey, "");
			return 基本预算工程费表;
		}
	}
}
