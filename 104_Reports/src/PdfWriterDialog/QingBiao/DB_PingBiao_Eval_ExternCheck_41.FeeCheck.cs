/*
 * Cross-checks the priced figures of one unit project (BiaoDuanGuid, DanWeiGuid, DanWeiGCNo) by
 * recomputing them from the project's own data and comparing each result with the stored value. It
 * loads several data views and scalar queries up front, then walks them in a fixed sequence of
 * passes: summary rows, list rows, composed rows and their child rows, fee rows, the total
 * formula, items, resource prices, per-quota resource amounts, and measure-quota resource amounts.
 * Every mismatch that IsPriceError, IsPriceError2 or IsPriceError3 flags becomes a row in one
 * shared buffer table, and that buffer is bulk-saved whenever it grows past a limit and once more
 * at the end. The closures share the mutable calcValue, tableValue and productValue locals, so
 * each check must assign them before it reports.
 */
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace PdfWriterDialog.QingBiao
{
	public partial class DB_PingBiao_Eval_ExternCheck_41 : DB_PingBiao_Eval_ExternCheck
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CheckItem_QFY(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// Every query fragment, column name, filter and message below comes from this lookup
			// by numeric id; the ids are only ever passed through str.
			Func<int, string> str = StringResources.StringTable.SHhuG63R74;
			// Two-place rounding with midpoint away from zero, so 12.345 becomes 12.35 and -12.345
			// becomes -12.35; every computed amount goes through it before being compared.
			Func<decimal, decimal> round2 = amount => Math.Round(amount, 2, MidpointRounding.AwayFromZero);
			// Builds unit-scoped query text by inserting the three identifiers between fixed
			// fragments; headId picks the opening fragment and tailId the closing one, so the same
			// pair of ids always gives the same query for this unit.
			Func<int, int, string> unitQuery = (headId, tailId) => str(headId) + BiaoDuanGuid + str(59802) + DanWeiGuid + str(182542) + DanWeiGCNo + str(tailId);
			// Same as unitQuery but without DanWeiGCNo, so the query is scoped only by
			// BiaoDuanGuid and DanWeiGuid.
			Func<int, int, string> corpQuery = (headId, tailId) => str(headId) + BiaoDuanGuid + str(59802) + DanWeiGuid + str(tailId);
			// Runs a unit-scoped scalar query and converts the result with vDecimal, passing 0 as
			// the fallback.
			Func<int, int, decimal> unitValue = (headId, tailId) => vDecimal(ExecuteToString(unitQuery(headId, tailId)), 0m);

			bool isAccess = IsAccess();
			bool isSqlite = IsSqlite();
			string gcflName = "";
			// Both flags are evaluated before the test because the non-short-circuit operator is
			// used; on these two back ends a single scalar is read, and on the others the first
			// row of a view is read instead.
			if (isAccess | isSqlite)
			{
				gcflName = ExecuteToString(str(303292) + BiaoDuanGuid + str(24740));
			}
			else
			{
				DataView gcflTabel = ExecuteDataView(str(303432) + BiaoDuanGuid + str(24740));
				// gcflName stays empty when the view has no rows, which makes gcflSpecial false.
				if (gcflTabel.Count > 0)
				{
					gcflName = gcflTabel[0][str(58670)].ToString();
				}
			}
			// gcflSpecial later chooses which closing fragment is used for one of the summary-row
			// checks and one of the list-row checks.
			bool gcflSpecial = gcflName == str(62900) || gcflName == str(87294);
			// Caches formatted operand prices per operand and unit, so GetTouBiaoPriced runs at
			// most once per key for the two resolvers that use this cache.
			Dictionary<string, string> dict_FbfxPrice = new Dictionary<string, string>();
			string keyName_Query = str(305500);
			string sql_Query = str(305552);
			// The buffer table comes from BeginInsert and is cleared first, so only errors found
			// in this call are saved by it.
			DataTable dataTable_Query = BeginInsert(keyName_Query, sql_Query);
			dataTable_Query.Clear();
			decimal calcValue = 0m;
			decimal tableValue = 0m;
			decimal productValue = 0m;

			// Every error row goes through here; the stored difference is actualValue minus
			// expectedValue, and since callers pass the recorded value as expected and the
			// recomputed one as actual, a recomputed 105.00 against a recorded 100.00 stores 5.00.
			Action<string, string, string, decimal, decimal, string, string, string, decimal, decimal> addError = (errTitle, errLocation, errCode, expectedValue, actualValue, errDescription, errMark, errRemark, errQuantity, errPrice) =>
				mathErrors.InsertError_MathError(ref dataTable_Query, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, errTitle, errLocation, errCode, expectedValue, actualValue, str(2308), errDescription, actualValue - expectedValue, errMark, errRemark, errQuantity, errPrice, 0m, 0m, 0m, 0m, 0m);
			// Saves the buffer in batches of 500 and empties it only once its row count exceeds
			// limit, keeping memory bounded; rows below the limit wait for a later flush or the
			// final save.
			Action<int> flush = limit =>
			{
				if (dataTable_Query.Rows.Count > limit)
				{
					ExecDBSaveTable_SqlBulkCopy(dataTable_Query, keyName_Query, 500, sql_Query);
					dataTable_Query.Clear();
				}
			};

			DataView view_form8a = ExecuteDataView(unitQuery(306062, 24740));
			// The summary view and the list view are re-ordered by row index so their rows are
			// checked in document order.
			view_form8a = GetViewOrderByRowIndex(view_form8a);
			DataView view_Xxs = ExecuteDataView(unitQuery(306226, 24740));
			view_Xxs = GetViewOrderByRowIndex(view_Xxs);
			// One region value switches the closing fragment of the four composed-row queries; any
			// other value, or an empty DQInfo, uses the default fragment.
			int listTail = (!string.IsNullOrEmpty(DQInfo) && DQInfo.ToLower() == str(295404)) ? 306172 : 24740;
			DataView view_Xxs2 = ExecuteDataView(unitQuery(306342, listTail));
			DataView view_Xxs3 = ExecuteDataView(unitQuery(306464, listTail));
			DataView view_Xxs2_bhs = ExecuteDataView(unitQuery(306818, listTail));
			DataView view_Xxs3_bhs = ExecuteDataView(unitQuery(306940, listTail));
			DataView view_FeeBase = GetViewOrderByRowIndex(ExecuteDataView(unitQuery(306594, 24740)));
			DataView view_Fees = GetViewOrderByRowIndex(ExecuteDataView(unitQuery(306704, 24740)));
			DataView view_Total = GetViewOrderByRowIndex(ExecuteDataView(unitQuery(307070, 24740)));
			DataView view_Items = ExecuteDataView(unitQuery(307338, 24740));
			DataView view_Unit = ExecuteDataView(unitQuery(307468, 24740));
			string unitFilter = str(150394) + DanWeiGCNo + str(24740);
			// Trailing zeros and then a trailing dot are stripped, so a stored "3.00" becomes "3"
			// and can be compared with plain flag strings.
			string projectFlag = GetDvValue(view_Unit, unitFilter, str(307584)).TrimEnd('0').TrimEnd('.');
			string corpFlag = ExecuteToString(corpQuery(340156, 340278)).TrimEnd('0').TrimEnd('.');
			// The four deduction views are loaded only when dqDeduct is true; they stay null
			// otherwise, and they are read only inside the list-row branch guarded by the same
			// flag.
			bool dqDeduct = !string.IsNullOrEmpty(DQInfo) && (DQInfo.ToLower() == str(340748) || DQInfo.ToLower() == str(256394));
			DataView view_DeductA = null;
			DataView view_DeductB = null;
			DataView view_DeductC = null;
			DataView view_DeductD = null;
			if (dqDeduct)
			{
				view_DeductA = ExecuteDataView(corpQuery(340772, 340976));
				view_DeductB = ExecuteDataView(corpQuery(341070, 340976));
				view_DeductC = ExecuteDataView(corpQuery(341274, 341480));
				view_DeductD = ExecuteDataView(corpQuery(341574, 341480));
			}

			// Splitting on these characters leaves only the operands of a formula; operators and
			// parentheses remain in the expression text.
			char[] operators = new char[] { '+', '-', '*', '/', '(', ')' };
			// Replaces a fixed set of fragments with their plain counterparts and removes one
			// fragment entirely, so the evaluator and the operand split see one form of each
			// symbol.
			Func<string, string> normalizeFormula = expression => expression.Replace(str(5814), "").Replace(str(312668), str(4198)).Replace(str(312674), str(4204)).Replace(str(312680), str(34560)).Replace(str(312686), str(34578)).Replace(str(312692), str(34566)).Replace(str(312698), str(34572));
			// Replaces each operand in the formula with a number and evaluates the result; literal
			// parts are wrapped directly, other parts are looked up through resolveOperand.
			Func<string, Func<string, string>, decimal> evaluateFormula = (expression, resolveOperand) =>
			{
				BiaoJiaCalcNew.BiaoJiaCalc calc = new BiaoJiaCalcNew.BiaoJiaCalc();
				int searchFrom = 0;
				foreach (string part in expression.Split(operators))
				{
					// Empty parts, which appear between adjacent operators, and parts matching the
					// first pattern are left in the expression untouched.
					if (part == "" || new Regex(str(312704)).IsMatch(part))
					{
						continue;
					}
					string value = new Regex(str(312734)).IsMatch(part) ? str(4198) + part.Replace(str(24662), str(312764)) + str(4204) : resolveOperand(part);
					// The search starts at searchFrom, and searchFrom is then moved past the
					// inserted value, so the next lookup begins after text already substituted
					// rather than finding an earlier occurrence of the same operand.
					int position = expression.IndexOf(part, searchFrom);
					expression = expression.Substring(0, position + part.Length).Replace(part, value) + expression.Substring(position + part.Length);
					searchFrom = position + value.Length;
				}
				// The evaluated value is rounded to two places, so every formula-based check
				// compares rounded amounts.
				return round2(Convert.ToDecimal(calc.GetValue(expression)));
			};
			// Resolves a list-formula operand, first from the list view, then from the summary
			// view, and finally from the priced lookup; it leaves RowFilter set on both views,
			// which is why the list-row loop clears the filter again after evaluating a formula.
			Func<string, string> resolveListOperand = operand =>
			{
				view_Xxs.RowFilter = str(342468) + operand.Trim() + str(24740);
				view_form8a.RowFilter = str(342468) + operand.Trim() + str(24740);
				if (view_Xxs.Count > 0)
				{
					return str(4198) + Convert.ToString(view_Xxs[0][str(310448)]) + str(4204);
				}
				if (view_form8a.Count > 0)
				{
					return str(4198) + Convert.ToString(view_form8a[0][str(366)]) + str(4204);
				}
				// The key joins operand, unit and project number, so the same operand in another
				// unit gets its own entry.
				string key = operand + DanWeiGuid + DanWeiGCNo;
				string value;
				if (dict_FbfxPrice.ContainsKey(key))
				{
					value = dict_FbfxPrice[key];
				}
				else
				{
					// Values cached here are stored already wrapped; dict_FbfxPrice is also filled
					// by resolveCachedPrice, so a key cached by one resolver is returned as stored
					// to the other.
					value = str(4198) + GetTouBiaoPriced(operand, DanWeiGuid, DanWeiGCNo).ToString() + str(4204);
					dict_FbfxPrice.Add(key, value);
				}
				// Values containing this fragment get one extra wrap so they evaluate as a single
				// operand.
				if (value.Contains(str(34572)))
				{
					value = str(4198) + value + str(4204);
				}
				return value;
			};
			// Used for fee-row formulas; unlike resolveListOperand it stores the unwrapped value
			// in the cache and wraps only the returned copy.
			Func<string, string> resolveCachedPrice = operand =>
			{
				string key = operand + DanWeiGuid + DanWeiGCNo;
				if (dict_FbfxPrice.ContainsKey(key))
				{
					return dict_FbfxPrice[key];
				}
				string value = GetTouBiaoPriced(operand, DanWeiGuid, DanWeiGCNo).ToString();
				dict_FbfxPrice.Add(key, value);
				if (value.Contains(str(34572)))
				{
					value = str(4198) + value + str(4204);
				}
				return value;
			};
			// Used only for the total formula; it has no cache and calls GetTouBiaoPriced every
			// time.
			Func<string, string> resolvePrice = operand =>
			{
				string value = GetTouBiaoPriced(operand, DanWeiGuid, DanWeiGCNo).ToString();
				if (value.Contains(str(34572)))
				{
					value = str(4198) + value + str(4204);
				}
				return value;
			};

			// childColumns and parentColumns are parallel: index c of a child row's columns is
			// summed and compared with index c of the parent row, and the four title and
			// description arrays below share the same index.
			int[] childColumns = { 311194, 54124, 39390, 311226, 311252, 38886, 38898, 38910, 266422, 38922, 311288, 39042 };
			int[] parentColumns = { 311326, 54124, 39390, 311226, 311596, 38886, 38898, 38910, 266422, 38922, 311998, 312100 };
			int[] composedTitles = { 311364, 311422, 311480, 311538, 311638, 311696, 311750, 311812, 311874, 311936, 312042, 312122 };
			int[] composedDescriptions = { 311414, 311472, 311530, 311588, 311688, 23240, 311804, 311866, 311928, 311990, 312092, 312168 };
			int[] bhsComposedTitles = { 312914, 313002, 313064, 313126, 313188, 313250, 313308, 313374, 313440, 313506, 313572, 313634 };
			int[] bhsComposedDescriptions = { 312994, 313056, 313118, 313180, 313242, 302782, 313366, 313432, 313498, 313564, 313626, 313684 };
			// Sums each child column weighted by child quantity over parent quantity; for a child
			// quantity of 3 and a baseQty of 4, the ratio is 0.75, so a column value of 10.01
			// contributes round2(7.5075) = 7.51.
			Func<DataView, decimal, decimal[]> sumShares = (children, baseQty) =>
			{
				decimal[] shares = new decimal[childColumns.Length];
				for (int k = 0; k < children.Count; k++)
				{
					// A zero parent quantity gives a ratio of 0, so every share is 0 instead of a
					// division error; the ratio is rounded to six places before it is multiplied.
					decimal ratio = baseQty != 0m ? Math.Round(vDecimal(children[k][str(5048)], 0m) / baseQty, 6, MidpointRounding.AwayFromZero) : 0m;
					for (int c = 0; c < childColumns.Length; c++)
					{
						shares[c] += round2(vDecimal(children[k][str(childColumns[c])], 0m) * ratio);
					}
				}
				return shares;
			};

			// categories, marketColumns, quotaColumns and both title arrays are parallel
			// five-entry arrays; position k of each refers to the same category, and Array.IndexOf
			// on categories maps a resource category to that position.
			string[] categories = { str(2308), str(2314), str(2320), str(14288), str(14774) };
			int[] marketColumns = { 311194, 54124, 39390, 311226, 311252 };
			int[] quotaColumns = { 38886, 38898, 38910, 266422, 38922 };
			int[] marketTitles = { 314528, 314554, 314580, 314606, 314632 };
			int[] quotaTitles = { 314658, 314694, 314722, 314750, 314778 };
			// Two-stage check per category: the recorded sum of item amounts is compared with the
			// row's column first, and only when that differs is the amount recomputed from
			// quantities times prices and reported if it differs as well; this runs once for
			// market columns and once for quota columns.
			Action<DataRowView, string, string, decimal[], decimal[], decimal[], decimal[], int[], int[]> checkCategories = (deRow, categoryLocation, categoryCode, marketAmounts, quotaAmounts, marketCalc, quotaCalc, marketDescriptions, quotaDescriptions) =>
			{
				for (int k = 0; k < categories.Length; k++)
				{
					tableValue = vDecimal(deRow[str(marketColumns[k])], 0m);
					// A category whose item totals already match the row is never reported, even
					// if the recomputed value would differ.
					if (IsPriceError(marketAmounts[k], tableValue, DanWeiGuid))
					{
						calcValue = round2(marketCalc[k]);
						if (IsPriceError(calcValue, tableValue, DanWeiGuid))
						{
							addError(str(marketTitles[k]), categoryLocation, categoryCode, tableValue, calcValue, str(marketDescriptions[k]), deRow[str(312330)].ToString(), "", 0m, 0m);
						}
					}
				}
				for (int k = 0; k < categories.Length; k++)
				{
					tableValue = vDecimal(deRow[str(quotaColumns[k])], 0m);
					if (IsPriceError(quotaAmounts[k], tableValue, DanWeiGuid))
					{
						calcValue = round2(quotaCalc[k]);
						if (IsPriceError(calcValue, tableValue, DanWeiGuid))
						{
							addError(str(quotaTitles[k]), categoryLocation, categoryCode, tableValue, calcValue, str(quotaDescriptions[k]), deRow[str(312330)].ToString(), "", 0m, 0m);
						}
					}
				}
			};

			// Clears any filter so the loop walks every summary row.
			view_form8a.RowFilter = "";
			for (int i = 0; i < view_form8a.Count; i++)
			{
				DataRowView row = view_form8a[i];
				string RowType = row[str(14392)].ToString();
				// Created per row so it captures this row; it reads calcValue and tableValue when
				// it is called, so both must be set by the branch just before.
				Action<int, int> reportRow = (titleId, descriptionId) => addError(str(titleId), str(308078) + row[str(346)].ToString(), row[str(346)].ToString(), tableValue, calcValue, str(descriptionId), row[str(1608)].ToString(), "", 0m, 0m);
				if (RowType == str(14794))
				{
					// Access uses its own query variant for the same figure; every other back end,
					// including SQLite, uses the second one.
					calcValue = isAccess ? unitValue(307614, 24740) : unitValue(307832, 24740);
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(308036, 308100);
					}
				}
				else if (RowType == str(17988))
				{
					// This summary value is the sum of two scalar queries, the second of which
					// again has an Access-specific variant.
					decimal firstPart = unitValue(308108, 24740);
					decimal secondPart = isAccess ? unitValue(308246, 24740) : unitValue(308464, 24740);
					calcValue = firstPart + secondPart;
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(308668, 308730);
					}
				}
				else if (RowType == str(14288))
				{
					// This row type is checked twice against the same recorded column, using two
					// different query tails; the second tail depends on gcflSpecial.
					calcValue = unitValue(308738, 341780);
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(308990, 309026);
					}
					calcValue = unitValue(308738, gcflSpecial ? 341828 : 341962);
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(309204, 309234);
					}
				}
				else if (RowType == str(14774))
				{
					calcValue = unitValue(308738, 342096);
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(309338, 309374);
					}
				}
				// This is a separate if rather than part of the chain above, so it is evaluated
				// for every row type; it only matches its own type.
				if (RowType == str(14318))
				{
					decimal firstPart = isAccess ? unitValue(309382, 24740) : unitValue(309602, 24740);
					decimal secondPart = isAccess ? unitValue(309808, 24740) : unitValue(310028, 24740);
					calcValue = firstPart + secondPart;
					tableValue = vDecimal(row[str(366)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(310234, 310296);
					}
				}
				// Saves the buffer once it exceeds 10000 rows, keeping memory bounded across large
				// views.
				flush(10000);
			}

			view_Xxs.RowFilter = "";
			for (int i = 0; i < view_Xxs.Count; i++)
			{
				DataRowView row = view_Xxs[i];
				string RowType = row[str(310306)].ToString();
				// Per-row reporter for the list view, with location and mark taken from the list
				// row's own columns.
				Action<int, int> reportRow = (titleId, descriptionId) => addError(str(titleId), str(310502) + row[str(105490)].ToString(), row[str(105490)].ToString(), tableValue, calcValue, str(descriptionId), row[str(310538)].ToString(), "", 0m, 0m);
				if (RowType == str(2320))
				{
					calcValue = unitValue(308738, 342144);
					tableValue = vDecimal(row[str(310448)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(310472, 310530);
					}
				}
				else if (RowType == str(2308))
				{
					calcValue = unitValue(308738, gcflSpecial ? 341828 : 341962);
					tableValue = vDecimal(row[str(310448)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						reportRow(310564, 310590);
					}
				}
				else if (RowType == str(14794))
				{
					// This check is skipped whenever the scalar query returns the value given by
					// id 386.
					if (ExecuteToString(unitQuery(310598, 342210)) != str(386))
					{
						calcValue = unitValue(308738, 342338);
						tableValue = vDecimal(row[str(310448)], 0m);
						if (IsPriceError(calcValue, tableValue, DanWeiGuid))
						{
							reportRow(311096, 311138);
						}
					}
				}
				// Formula checks on list rows run only for the deduction regions, whose deduction
				// views were loaded earlier.
				if (dqDeduct)
				{
					// Two of the row types take part only when projectFlag differs from one
					// particular value; the others always take part.
					bool formulaRow = (RowType == str(14794) && projectFlag != str(14780)) || RowType == str(215088) || RowType == str(27790) || (RowType == str(215098) && projectFlag != str(14780)) || RowType == str(2314) || RowType == str(215108) || RowType == str(215118) || RowType == str(26144) || RowType == str(26214) || RowType == str(26290) || RowType == str(27712);
					if (formulaRow)
					{
						decimal formulaValue = 0m;
						string formula = normalizeFormula(row[str(11152)].ToString());
						// An empty formula leaves formulaValue at 0, and it is still compared with
						// the recorded value below.
						if (formula != "")
						{
							formulaValue = evaluateFormula(formula, resolveListOperand);
						}
						// resolveListOperand leaves a filter on view_Xxs, and this loop indexes
						// that same view, so the filter must be cleared before the next iteration.
						view_Xxs.RowFilter = "";
						// Each deduction is the sum of one column from two views, filtered to this
						// project with unitFilter.
						decimal deductA = vDecimal(GetDvValue(view_DeductA, unitFilter, str(315310)), 0m) + vDecimal(GetDvValue(view_DeductB, unitFilter, str(315310)), 0m);
						decimal deductB = vDecimal(GetDvValue(view_DeductC, unitFilter, str(315310)), 0m) + vDecimal(GetDvValue(view_DeductD, unitFilter, str(315310)), 0m);
						// One row type subtracts deductB; every other type except the one excluded
						// below subtracts deductA, unless it is the type whose formula contains
						// the fragment of id 15870.
						if (RowType == str(2314))
						{
							formulaValue -= deductB;
						}
						else if (RowType != str(14794))
						{
							if (RowType != str(215098) || !row[str(11152)].ToString().Contains(str(15870)))
							{
								formulaValue -= deductA;
							}
						}
						decimal recorded = vDecimal(row[str(342492)], 0m);
						if (IsPriceError(formulaValue, recorded, DanWeiGuid))
						{
							addError(str(342510), str(342550) + row[str(310538)].ToString(), row[str(105490)].ToString(), recorded, formulaValue, str(342576), row[str(310538)].ToString(), "", 0m, 0m);
						}
					}
				}
				flush(10000);
			}

			// Composed rows: each row's own amount columns are checked, then its child rows in
			// view_Xxs3 are summed and compared with its parent columns.
			view_Xxs2.RowFilter = "";
			for (int i = 0; i < view_Xxs2.Count; i++)
			{
				DataRowView row = view_Xxs2[i];
				string title;
				// With this corpFlag value a third column joins the sum and a different title is
				// reported.
				if (corpFlag == str(26470))
				{
					calcValue = vDecimal(row[str(39390)], 0m) + vDecimal(row[str(54124)], 0m) + vDecimal(row[str(311226)], 0m);
					title = str(342586);
				}
				else
				{
					calcValue = vDecimal(row[str(39390)], 0m) + vDecimal(row[str(54124)], 0m);
					title = str(342620);
				}
				tableValue = vDecimal(row[str(342646)], 0m);
				// This comparison uses IsPriceError3, not IsPriceError.
				if (IsPriceError3(calcValue, tableValue, DanWeiGuid))
				{
					addError(title, str(308078) + row[str(311172)].ToString(), row[str(311172)].ToString(), tableValue, calcValue, str(310296), row[str(109730)].ToString(), "", 0m, 0m);
				}
				// Restricts view_Xxs3 to the children of this row; the filter stays set until it
				// is cleared before the next loop.
				view_Xxs3.RowFilter = str(311146) + row[str(311172)] + str(24740);
				decimal[] shares = sumShares(view_Xxs3, vDecimal(row[str(5048)], 0m));
				for (int c = 0; c < parentColumns.Length; c++)
				{
					calcValue = shares[c];
					tableValue = vDecimal(row[str(parentColumns[c])], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(composedTitles[c]), str(308078) + row[str(311172)].ToString(), row[str(311172)].ToString(), tableValue, calcValue, str(composedDescriptions[c]), row[str(109730)].ToString(), "", 0m, 0m);
					}
				}
				flush(10000);
			}

			// Clears the child filter left by the composed-row loop so every child row is checked.
			view_Xxs3.RowFilter = "";
			for (int i = 0; i < view_Xxs3.Count; i++)
			{
				DataRowView row = view_Xxs3[i];
				// Built on demand, so the location string is assembled only when an error is
				// actually reported.
				Func<string> feeLocation = () => str(312278) + row[str(125898)].ToString() + str(34464) + row[str(312304)].ToString();
				// For example, a price of 12.50 and a quantity of 3.333 give round2(41.6625) =
				// 41.66, which is compared with the recorded total.
				productValue = round2(vDecimal(row[str(312176)], 0m) * vDecimal(row[str(5048)], 0m));
				tableValue = vDecimal(row[str(312210)], 0m);
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(312246), feeLocation(), row[str(312304)].ToString(), tableValue, productValue, str(312322), row[str(312330)].ToString(), row[str(5036)].ToString(), vDecimal(row[str(5048)], 0m), vDecimal(row[str(312176)], 0m));
				}
				// view_FeeBase is filtered three times per row with different closing fragments;
				// each check runs only when its filter leaves at least one row.
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(312372);
				if (view_FeeBase.Count > 0)
				{
					calcValue = GetSum(view_FeeBase, row, row[str(266338)].ToString());
					tableValue = vDecimal(row[str(312176)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312410), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(312422), row[str(312330)].ToString(), row[str(5036)].ToString(), vDecimal(row[str(5048)], 0m), vDecimal(row[str(312176)], 0m));
					}
				}
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(312430);
				if (view_FeeBase.Count > 0)
				{
					// The base sum is multiplied by the row's rate from column id 92400 and
					// rounded, then compared with the column that holds the result.
					calcValue = round2(GetSum(view_FeeBase, row, str(2308)) * vDecimal(row[str(92400)], 0m));
					tableValue = vDecimal(row[str(311288)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312466), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(312480), row[str(312330)].ToString(), "", 0m, 0m);
					}
				}
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(342690);
				if (view_FeeBase.Count > 0)
				{
					calcValue = round2(GetSum(view_FeeBase, row, str(2314)) * vDecimal(row[str(27870)], 0m));
					tableValue = vDecimal(row[str(39042)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312522), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(312534), row[str(312330)].ToString(), "", 0m, 0m);
					}
				}
				flush(10000);
			}

			view_Fees.RowFilter = "";
			for (int i = 0; i < view_Fees.Count; i++)
			{
				DataRowView row = view_Fees[i];
				decimal quantity = vDecimal(row[str(258904)], 0m);
				decimal basePrice = vDecimal(row[str(75120)], 0m);
				decimal unitPrice = vDecimal(row[str(6286)], 0m);
				decimal factor = vDecimal(row[str(94144)], 0m);
				decimal rateA = vDecimal(row[str(92400)], 0m);
				decimal rateB = vDecimal(row[str(27870)], 0m);
				// Two pricing rules: for example, with quantity 2, unitPrice 100, basePrice 80,
				// factor 1 and rates 0.10 plus 0.05, the first gives 200 + 2·80·1·0.15 = 224 and
				// the second gives 200·1.15 = 230.
				if (corpFlag == str(293440))
				{
					calcValue = round2(quantity * unitPrice + quantity * basePrice * factor * (rateA + rateB));
				}
				else
				{
					calcValue = round2(quantity * unitPrice * (1m + factor * (rateA + rateB)));
				}
				tableValue = vDecimal(row[str(366)], 0m);
				if (IsPriceError(calcValue, tableValue, DanWeiGuid))
				{
					addError(str(312542), str(340022) + row[str(346)].ToString(), row[str(346)].ToString(), tableValue, calcValue, str(312596), row[str(1608)].ToString(), "", 0m, 0m);
				}
				// The ratio-based check is skipped for four projectFlag values.
				if (projectFlag != str(14288) && projectFlag != str(14780) && projectFlag != str(14318) && projectFlag != str(14240))
				{
					decimal ratio = vDecimal(row[str(312604)], 0m);
					if (corpFlag == str(26470))
					{
						// The inner result is rounded before the ratio is applied, so 2 × 40.125 =
						// 80.25 times a ratio of 0.333 gives round2(26.72325) = 26.72.
						calcValue = round2(round2(quantity * unitPrice * (1m + factor * (rateA + rateB))) * ratio);
					}
					else
					{
						calcValue = round2(round2(quantity * basePrice) * ratio);
					}
					bool dqRegion = false;
					if (!string.IsNullOrEmpty(DQInfo))
					{
						string dq = DQInfo.ToLower();
						dqRegion = dq == str(64002) || dq == str(64066) || dq == str(340748) || dq == str(295404) || dq == str(293448) || dq == str(256394);
					}
					// Only this combination of region and corpFlag reads the recorded value from
					// the alternative column.
					if (dqRegion && corpFlag == str(293440))
					{
						tableValue = vDecimal(row[str(38886)], 0m);
					}
					else
					{
						tableValue = vDecimal(row[str(23938)], 0m);
					}
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(342724), str(340022) + row[str(346)].ToString(), row[str(346)].ToString(), tableValue, calcValue, str(312658), row[str(1608)].ToString(), "", 0m, 0m);
					}
				}
				decimal formulaValue = 0m;
				// An empty formula leaves formulaValue at 0, so a nonzero recorded value is still
				// compared against 0.
				string formula = row[str(11312)].ToString();
				if (formula != "")
				{
					formulaValue = evaluateFormula(normalizeFormula(formula), resolveCachedPrice);
				}
				decimal recorded = vDecimal(row[str(182582)], 0m);
				if (IsPriceError(formulaValue, recorded, DanWeiGuid))
				{
					addError(str(342764), str(342808) + row[str(1608)].ToString(), row[str(346)].ToString(), recorded, formulaValue, str(312842), row[str(1608)].ToString(), "", 0m, 0m);
				}
				flush(10000);
			}

			// Mirrors the composed-row pass for the bhs views, with their own location prefix, key
			// columns and title arrays.
			view_Xxs2_bhs.RowFilter = "";
			for (int i = 0; i < view_Xxs2_bhs.Count; i++)
			{
				DataRowView row = view_Xxs2_bhs[i];
				string title;
				if (corpFlag == str(26470))
				{
					calcValue = vDecimal(row[str(39390)], 0m) + vDecimal(row[str(54124)], 0m) + vDecimal(row[str(311226)], 0m);
					title = str(342586);
				}
				else
				{
					calcValue = vDecimal(row[str(39390)], 0m) + vDecimal(row[str(54124)], 0m);
					title = str(342620);
				}
				tableValue = vDecimal(row[str(342646)], 0m);
				if (IsPriceError3(calcValue, tableValue, DanWeiGuid))
				{
					addError(title, str(312968) + row[str(105490)].ToString(), row[str(105490)].ToString(), tableValue, calcValue, str(312658), row[str(105510)].ToString(), "", 0m, 0m);
				}
				view_Xxs3_bhs.RowFilter = str(312850) + row[str(312884)] + str(24740);
				decimal[] shares = sumShares(view_Xxs3_bhs, vDecimal(row[str(5048)], 0m));
				for (int c = 0; c < parentColumns.Length; c++)
				{
					calcValue = shares[c];
					tableValue = vDecimal(row[str(parentColumns[c])], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(bhsComposedTitles[c]), str(312968) + row[str(312884)].ToString(), row[str(312884)].ToString(), tableValue, calcValue, str(bhsComposedDescriptions[c]), row[str(105510)].ToString(), "", 0m, 0m);
					}
				}
				// This pass flushes only after more than 100000 buffered rows, unlike the 10000
				// used everywhere else.
				flush(100000);
			}

			view_Xxs3_bhs.RowFilter = "";
			// Mirrors the child-row fee checks for the bhs views; the first GetSum here is keyed
			// by the row's code column rather than its group column, and the fixed keys differ
			// from the earlier pass.
			for (int i = 0; i < view_Xxs3_bhs.Count; i++)
			{
				DataRowView row = view_Xxs3_bhs[i];
				Func<string> feeLocation = () => str(313692) + row[str(312884)].ToString() + str(34464) + row[str(312304)].ToString();
				productValue = round2(vDecimal(row[str(312176)], 0m) * vDecimal(row[str(5048)], 0m));
				tableValue = vDecimal(row[str(312210)], 0m);
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(312246), feeLocation(), row[str(312304)].ToString(), tableValue, productValue, str(313722), row[str(312330)].ToString(), row[str(5036)].ToString(), vDecimal(row[str(5048)], 0m), vDecimal(row[str(312176)], 0m));
				}
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(312372);
				if (view_FeeBase.Count > 0)
				{
					calcValue = GetSum(view_FeeBase, row, row[str(312304)].ToString());
					tableValue = vDecimal(row[str(312176)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312410), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(313730), row[str(312330)].ToString(), row[str(5036)].ToString(), vDecimal(row[str(5048)], 0m), vDecimal(row[str(312176)], 0m));
					}
				}
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(312430);
				if (view_FeeBase.Count > 0)
				{
					calcValue = round2(GetSum(view_FeeBase, row, str(14288)) * vDecimal(row[str(92400)], 0m));
					tableValue = vDecimal(row[str(311288)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312466), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(313738), row[str(312330)].ToString(), "", 0m, 0m);
					}
				}
				view_FeeBase.RowFilter = str(312352) + row[str(266338)] + str(342690);
				if (view_FeeBase.Count > 0)
				{
					calcValue = round2(GetSum(view_FeeBase, row, str(14774)) * vDecimal(row[str(27870)], 0m));
					tableValue = vDecimal(row[str(39042)], 0m);
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(312522), feeLocation(), row[str(312304)].ToString(), tableValue, calcValue, str(313746), row[str(312330)].ToString(), "", 0m, 0m);
					}
				}
				flush(10000);
			}

			calcValue = 0m;
			// The total formula and recorded total come from the row of view_Total matched by the
			// fixed filter; with no formula calcValue stays 0 and is still compared.
			string totalFormula = GetDvValue(view_Total, str(313754), str(11152));
			if (totalFormula != "")
			{
				calcValue = evaluateFormula(normalizeFormula(totalFormula), resolvePrice);
			}
			tableValue = vDecimal(GetDvValue(view_Total, str(313754), str(310448)), 0m);
			if (IsPriceError(calcValue, tableValue, DanWeiGuid))
			{
				// Location, code and mark are taken from the first row of view_Total, not from the
				// filtered match.
				addError(str(313792), str(313828) + view_Total[0][str(105490)].ToString(), view_Total[0][str(105490)].ToString(), tableValue, calcValue, str(14218), view_Total[0][str(313854)].ToString(), "", 0m, 0m);
			}

			for (int i = 0; i < view_Items.Count; i++)
			{
				DataRowView row = view_Items[i];
				// Item check: quantity column times unit price, rounded, against the recorded
				// amount.
				calcValue = round2(vDecimal(row[str(19634)], 0m) * vDecimal(row[str(6286)], 0m));
				tableValue = vDecimal(row[str(366)], 0m);
				if (IsPriceError(calcValue, tableValue, DanWeiGuid))
				{
					addError(str(313884), str(313924) + row[str(1608)].ToString(), row[str(1608)].ToString(), tableValue, calcValue, str(313958), row[str(1608)].ToString(), "", vDecimal(row[str(313966)], 0m), vDecimal(row[str(19634)], 0m));
				}
				flush(10000);
			}

			// Resource prices come back nested by unit and project number; when this unit or
			// project is absent the list stays empty and every later resource pass does nothing.
			Dictionary<string, Dictionary<string, List<Resource>>> resourcePrices = Load_ResourceCaiLiaoPrice(BiaoDuanGuid, DanWeiGuid, DanWeiGCNo);
			List<Resource> resources = new List<Resource>();
			if (resourcePrices.ContainsKey(DanWeiGuid) && resourcePrices[DanWeiGuid].ContainsKey(DanWeiGCNo))
			{
				resources = resourcePrices[DanWeiGuid][DanWeiGCNo];
			}
			Dictionary<string, Dictionary<string, List<ResourceComposition>>> compositionsByUnit = Load_PbZc(BiaoDuanGuid, DanWeiGuid, DanWeiGCNo);
			List<ResourceComposition> compositions = new List<ResourceComposition>();
			if (compositionsByUnit.ContainsKey(DanWeiGuid) && compositionsByUnit[DanWeiGuid].ContainsKey(DanWeiGCNo))
			{
				compositions = compositionsByUnit[DanWeiGuid][DanWeiGCNo];
			}
			foreach (Resource resource in resources)
			{
				string rcjBm = resource.RcjBm;
				string rcjlb = resource.Rcjlb;
				string rcjlbMx = resource.RcjlbMx;
				string unit = resource.Unit;
				string isChaiFen = resource.IsChaiFen;
				string rcjMc = resource.RcjMc;
				decimal rcjSl = resource.RcjSl;
				decimal dj = resource.Dj;
				decimal xxj = resource.Xxj;
				string location = str(313998) + rcjBm;
				// Read for every resource, although it depends only on the unit filter.
				string taxMode = GetDvValue(view_Unit, unitFilter, str(58688));
				productValue = round2(rcjSl * dj);
				tableValue = resource.Hj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(313974), location, rcjBm, tableValue, productValue, str(314026), rcjMc, "", rcjSl, dj);
				}
				productValue = round2(rcjSl * xxj);
				tableValue = resource.Xhj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(314034), location, rcjBm, tableValue, productValue, str(14226), rcjMc, "", rcjSl, xxj);
				}
				// Recovers the price without tax from the price with tax; for HsXxj 113 and Tzxs
				// 13 the result is 113 / 1.13 = 100, and it is compared unrounded with
				// IsPriceError2.
				if (taxMode == str(295448) && (rcjlbMx == str(2314) || rcjlbMx == str(2320) || rcjlbMx == str(14774) || rcjlbMx == str(14780)) && isChaiFen.ToLower() == str(24636) && unit != str(24662) && unit != str(1266))
				{
					productValue = resource.HsXxj / (1m + resource.Tzxs / 100m);
					tableValue = resource.Xxj;
					if (IsPriceError2(productValue, tableValue, DanWeiGuid))
					{
						addError(str(314060), location, rcjBm, tableValue, productValue, str(314092), rcjMc, "", rcjSl, xxj);
					}
				}
				// Composite resources of two categories are re-priced from their parts: each
				// composition row whose Parent_No equals this resource's RcjId adds DwSl times
				// that child's quota and market prices.
				if ((rcjlb == str(2314) || rcjlb == str(14774)) && isChaiFen.ToLower() == str(24684))
				{
					decimal quotaSum = 0m;
					decimal marketSum = 0m;
					foreach (ResourceComposition composition in compositions)
					{
						if (composition.Parent_No == resource.RcjId)
						{
							foreach (Resource child in resources)
							{
								// Every resource with a matching RcjId contributes, so duplicate
								// ids would each be counted.
								if (composition.RcjId == child.RcjId)
								{
									quotaSum += composition.DwSl * child.Dj;
									marketSum += composition.DwSl * child.Xxj;
								}
							}
						}
					}
					// The category only chooses which title and description ids are reported; the
					// computation is the same for both categories.
					bool isFirstKind = rcjlb == str(2314);
					calcValue = round2(quotaSum);
					tableValue = dj;
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(isFirstKind ? 314100 : 314212), location, rcjBm, tableValue, calcValue, str(isFirstKind ? 314146 : 314262), rcjMc, "", 0m, 0m);
					}
					calcValue = round2(marketSum);
					tableValue = xxj;
					if (IsPriceError(calcValue, tableValue, DanWeiGuid))
					{
						addError(str(isFirstKind ? 314154 : 314270), location, rcjBm, tableValue, calcValue, str(isFirstKind ? 314204 : 314324), rcjMc, "", 0m, 0m);
					}
				}
				flush(10000);
			}

			Dictionary<string, Dictionary<string, List<DEResourceItem>>> deResourceMap = Load_DERcjhl(BiaoDuanGuid, DanWeiGuid, DanWeiGCNo);
			List<DEResourceItem> deResources = new List<DEResourceItem>();
			if (deResourceMap.ContainsKey(DanWeiGuid) && deResourceMap[DanWeiGuid].ContainsKey(DanWeiGCNo))
			{
				deResources = deResourceMap[DanWeiGuid][DanWeiGCNo];
			}
			foreach (DEResourceItem item in deResources)
			{
				string debm = item.Debm;
				decimal sl = item.Sl;
				// Find returns the first resource with a matching id; when none exists, the name
				// stays empty and both prices stay 0, so the recomputed amounts are 0.
				Resource resource = resources.Find(r => r.RcjId == item.DERcjId);
				string rcjMc = "";
				decimal dj = 0m;
				decimal xxj = 0m;
				if (resource != null)
				{
					rcjMc = resource.RcjMc;
					dj = resource.Dj;
					xxj = resource.Xxj;
				}
				string location = str(314392) + debm + str(314432) + item.DERcjId;
				productValue = round2(sl * xxj);
				tableValue = item.Xhj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(314332), location, item.DERcjId, tableValue, productValue, str(314450), rcjMc, "", sl, xxj);
				}
				productValue = round2(sl * dj);
				tableValue = item.Dehj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(314458), location, item.DERcjId, tableValue, productValue, str(314520), rcjMc, "", sl, dj);
				}
				flush(10000);
			}

			// Per child row, the quota-resource items with matching list code, quota code and
			// quota guid are totalled by category, then checkCategories compares those totals with
			// the row.
			view_Xxs3.RowFilter = "";
			for (int i = 0; i < view_Xxs3.Count; i++)
			{
				DataRowView row = view_Xxs3[i];
				string debm = row[str(312304)].ToString();
				string qdbm = row[str(311172)].ToString();
				string deGuid = row[str(266238)].ToString();
				decimal[] marketAmounts = new decimal[categories.Length];
				decimal[] quotaAmounts = new decimal[categories.Length];
				decimal[] marketCalc = new decimal[categories.Length];
				decimal[] quotaCalc = new decimal[categories.Length];
				foreach (DEResourceItem item in deResources)
				{
					if (qdbm == item.Qdbm && debm == item.Debm && deGuid == item.DeGuid)
					{
						Resource resource = resources.Find(r => r.RcjId == item.DERcjId);
						if (resource != null)
						{
							// Resources whose category is not one of the five are left out of
							// every total.
							int index = Array.IndexOf(categories, resource.Rcjlb);
							if (index >= 0)
							{
								marketAmounts[index] += item.Xhj;
								quotaAmounts[index] += item.Dehj;
								marketCalc[index] += resource.Xxj * item.Sl;
								quotaCalc[index] += resource.Dj * item.Sl;
							}
						}
					}
				}
				// These two arrays give the market and quota description ids for the five
				// categories, in category order.
				checkCategories(row, str(312278) + qdbm + str(34464) + debm, debm, marketAmounts, quotaAmounts, marketCalc, quotaCalc, new int[] { 314546, 314572, 314598, 314624, 314650 }, new int[] { 342834, 314714, 314742, 314770, 276 });
				flush(10000);
			}

			// Same lookup pattern as above, for measure-quota resource items; a missing unit or
			// project gives an empty list.
			Dictionary<string, Dictionary<string, List<CSDEResourceItem>>> csDeResourceMap = Load_CSDERcjhl(BiaoDuanGuid, DanWeiGuid, DanWeiGCNo);
			List<CSDEResourceItem> csDeResources = new List<CSDEResourceItem>();
			if (csDeResourceMap.ContainsKey(DanWeiGuid) && csDeResourceMap[DanWeiGuid].ContainsKey(DanWeiGCNo))
			{
				csDeResources = csDeResourceMap[DanWeiGuid][DanWeiGCNo];
			}
			foreach (CSDEResourceItem item in csDeResources)
			{
				string debm = item.CS_Debm;
				decimal sl = item.CS_Sl;
				Resource resource = resources.Find(r => r.RcjId == item.CS_DERcjId);
				string rcjMc = "";
				decimal dj = 0m;
				decimal xxj = 0m;
				if (resource != null)
				{
					rcjMc = resource.RcjMc;
					dj = resource.Dj;
					xxj = resource.Xxj;
				}
				string location = str(314798) + debm + str(314432) + item.CS_DERcjId;
				productValue = round2(sl * xxj);
				tableValue = item.CS_Xhj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(314332), location, item.CS_DERcjId, tableValue, productValue, str(314842), rcjMc, "", sl, xxj);
				}
				productValue = round2(sl * dj);
				tableValue = item.CS_Dehj;
				if (IsPriceError(productValue, tableValue, DanWeiGuid))
				{
					addError(str(314458), location, item.CS_DERcjId, tableValue, productValue, str(314852), rcjMc, "", sl, dj);
				}
				flush(10000);
			}

			// Same aggregation as the child-row pass, but over the bhs child rows and matched on
			// the CS_Bm code.
			view_Xxs3_bhs.RowFilter = "";
			for (int i = 0; i < view_Xxs3_bhs.Count; i++)
			{
				DataRowView row = view_Xxs3_bhs[i];
				string debm = row[str(312304)].ToString();
				string bm = row[str(312884)].ToString();
				string deGuid = row[str(266238)].ToString();
				decimal[] marketAmounts = new decimal[categories.Length];
				decimal[] quotaAmounts = new decimal[categories.Length];
				decimal[] marketCalc = new decimal[categories.Length];
				decimal[] quotaCalc = new decimal[categories.Length];
				foreach (CSDEResourceItem item in csDeResources)
				{
					if (bm == item.CS_Bm && debm == item.CS_Debm && deGuid == item.CS_DeGuid)
					{
						Resource resource = resources.Find(r => r.RcjId == item.CS_DERcjId);
						if (resource != null)
						{
							int index = Array.IndexOf(categories, resource.Rcjlb);
							if (index >= 0)
							{
								marketAmounts[index] += item.CS_Xhj;
								quotaAmounts[index] += item.CS_Dehj;
								marketCalc[index] += resource.Xxj * item.CS_Sl;
								quotaCalc[index] += resource.Dj * item.CS_Sl;
							}
						}
					}
				}
				checkCategories(row, str(313692) + bm + str(34464) + debm, debm, marketAmounts, quotaAmounts, marketCalc, quotaCalc, new int[] { 314862, 314872, 314882, 314892, 314902 }, new int[] { 314912, 302762, 314922, 314932, 314942 });
				flush(10000);
			}

			// Saves whatever the last flush left behind, since flush only writes once its limit is
			// exceeded.
			if (dataTable_Query.Rows.Count > 0)
			{
				ExecDBSaveTable_SqlBulkCopy(dataTable_Query, keyName_Query, 500, sql_Query);
			}
		}
	}
}
