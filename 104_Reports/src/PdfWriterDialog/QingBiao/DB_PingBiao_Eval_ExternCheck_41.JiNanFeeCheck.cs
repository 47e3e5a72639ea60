/*
 * Checks one unit's fee amounts for one bid section by querying several views filtered by section,
 * unit and project number, recomputing totals, and comparing each with the stored value through
 * IsPriceError. Each mismatch becomes an error row that mathErrors appends to a table opened by
 * BeginInsert, and the table is bulk-saved once all loops finish. GetSum evaluates an arithmetic
 * expression from the first row of one view: it replaces each operand token with a value taken
 * from a DataRowView or with a rewritten literal, then hands the whole text to BiaoJiaCalc.
 */
using BiaoJiaCalcNew;
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace PdfWriterDialog.QingBiao
{
	public partial class DB_PingBiao_Eval_ExternCheck_41 : DB_PingBiao_Eval_ExternCheck
    {
		/// <summary>
		/// Runs four checking loops in sequence, all writing into the same table dt, which is saved
		/// only at the end. The decimals new_bill, jjcbill and cxmbill are reassigned before every
		/// comparison, so no value carries from one row or loop into the next.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CheckItem_JiNanQFY(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			bool flag = base.IsAccess();
			bool flag2 = base.IsSqlite();
			string text = "";
			// Doubling single quotes lets the three ids sit inside quoted SQL literals; a null id
			// becomes an empty string, so the queries still run and simply filter on ''.
			string biaoDuanSql = (BiaoDuanGuid ?? "").Replace("'", "''");
			string danWeiSql = (DanWeiGuid ?? "").Replace("'", "''");
			string danWeiGCNoSql = (DanWeiGCNo ?? "").Replace("'", "''");
			if (flag || flag2)
			{
				text = base.ExecuteToString(StringResources.StringTable.SHhuG63R74(303292) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(24740));
			}
			else
			{
				DataView dataView = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(303432) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(24740));
				if (dataView.Count > 0)
				{
					text = dataView[0][StringResources.StringTable.SHhuG63R74(58670)].ToString();
				}
			}
			string TableName = StringResources.StringTable.SHhuG63R74(305500);
			string KeyColumn = StringResources.StringTable.SHhuG63R74(305552);
			// dt must exist before any loop, because every InsertError_MathError call takes it by
			// ref and adds rows to it; TableName and KeyColumn are passed again to the bulk save
			// so the rows land in the same table under the same key.
			DataTable dt = base.BeginInsert(TableName, KeyColumn);
			decimal new_bill = default(decimal);
			decimal jjcbill = default(decimal);
			decimal cxmbill = default(decimal);
			// Every view query is built the same way: a query head, then the escaped section id,
			// unit id and project number joined by fixed fragments, then a shared tail. Only the
			// head differs between the views.
			DataView dataView2 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306062) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			dataView2 = this.Il5UHQ8MoI(dataView2);
			DataView dataView3 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306226) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			dataView3 = this.Il5UHQ8MoI(dataView3);
			DataView dataView4 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306342) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			DataView dataView5 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306464) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			DataView dataView6 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306594) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			dataView6 = this.Il5UHQ8MoI(dataView6);
			DataView dataView7 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306704) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			dataView7 = this.Il5UHQ8MoI(dataView7);
			DataView dataView8 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306818) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			DataView dataView9 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(306940) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			DataView dataView10 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(307070) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			dataView10 = this.Il5UHQ8MoI(dataView10);
			DataView dataView11 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(307338) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			DataView dataView12 = base.ExecuteDataView(StringResources.StringTable.SHhuG63R74(307468) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(306172));
			string dvValue = base.GetDvValue(dataView12, StringResources.StringTable.SHhuG63R74(150394) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(24740), StringResources.StringTable.SHhuG63R74(307584));
			dvValue = dvValue.TrimEnd(new char[]
			{
				'0'
			});
			dvValue = dvValue.TrimEnd(new char[]
			{
				'.'
			});
			string value = base.ExecuteToString(StringResources.StringTable.SHhuG63R74(340156) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(340278));
			value = value.TrimEnd(new char[]
			{
				'0'
			});
			value = value.TrimEnd(new char[]
			{
				'.'
			});
			// An empty RowFilter removes any filter left on the view, so the loop sees every row
			// that Il5UHQ8MoI returned.
			dataView2.RowFilter = "";
			for (int i = 0; i < dataView2.Count; i++)
			{
				string a = dataView2[i][StringResources.StringTable.SHhuG63R74(14392)].ToString();
				// Rows whose type column equals neither compared value are skipped. The first case
				// runs two checks per row and can add up to two error rows.
				if (a == StringResources.StringTable.SHhuG63R74(14288))
				{
					// The expected amount comes from a scalar query that ends in its own tail
					// fragment, while the stored amount is read from the current row. For example,
					// a recomputed 105.00 against a stored 100.00 passes 5.00 as the difference
					// when IsPriceError reports the pair.
					new_bill = this.qHRUdvC2Xx(base.ExecuteToString(StringResources.StringTable.SHhuG63R74(308738) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(308894)), 0m);
					jjcbill = this.qHRUdvC2Xx(dataView2[i][StringResources.StringTable.SHhuG63R74(366)], 0m);
					if (this.IsPriceError(new_bill, jjcbill, DanWeiGuid))
					{
						this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(308990), StringResources.StringTable.SHhuG63R74(308078) + dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), jjcbill, new_bill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(309026), new_bill - jjcbill, dataView2[i][StringResources.StringTable.SHhuG63R74(1608)].ToString(), "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
					}
					// This second check reuses the same stored column as the first one and differs
					// only in the query tail and the labels written with the error.
					new_bill = this.qHRUdvC2Xx(base.ExecuteToString(StringResources.StringTable.SHhuG63R74(308738) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(342842)), 0m);
					jjcbill = this.qHRUdvC2Xx(dataView2[i][StringResources.StringTable.SHhuG63R74(366)], 0m);
					if (this.IsPriceError(new_bill, jjcbill, DanWeiGuid))
					{
						this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(309204), StringResources.StringTable.SHhuG63R74(308078) + dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), jjcbill, new_bill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(309234), new_bill - jjcbill, dataView2[i][StringResources.StringTable.SHhuG63R74(1608)].ToString(), "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
					}
				}
				else if (a == StringResources.StringTable.SHhuG63R74(14774))
				{
					new_bill = this.qHRUdvC2Xx(base.ExecuteToString(StringResources.StringTable.SHhuG63R74(308738) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(309242)), 0m);
					jjcbill = this.qHRUdvC2Xx(dataView2[i][StringResources.StringTable.SHhuG63R74(366)], 0m);
					if (this.IsPriceError(new_bill, jjcbill, DanWeiGuid))
					{
						this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(309338), StringResources.StringTable.SHhuG63R74(308078) + dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), dataView2[i][StringResources.StringTable.SHhuG63R74(346)].ToString(), jjcbill, new_bill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(309374), new_bill - jjcbill, dataView2[i][StringResources.StringTable.SHhuG63R74(1608)].ToString(), "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
					}
				}
			}
			dataView3.RowFilter = "";
			for (int i = 0; i < dataView3.Count; i++)
			{
				// Only rows whose column matches the single compared value are checked. Here the
				// stored amount comes from a different column than in the previous loop.
				string b = dataView3[i][StringResources.StringTable.SHhuG63R74(310306)].ToString();
				if (b == StringResources.StringTable.SHhuG63R74(2320))
				{
					new_bill = this.qHRUdvC2Xx(base.ExecuteToString(StringResources.StringTable.SHhuG63R74(308738) + biaoDuanSql + StringResources.StringTable.SHhuG63R74(59802) + danWeiSql + StringResources.StringTable.SHhuG63R74(182542) + danWeiGCNoSql + StringResources.StringTable.SHhuG63R74(310334)), 0m);
					jjcbill = this.qHRUdvC2Xx(dataView3[i][StringResources.StringTable.SHhuG63R74(310448)], 0m);
					if (this.IsPriceError(new_bill, jjcbill, DanWeiGuid))
					{
						this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(310472), StringResources.StringTable.SHhuG63R74(310502) + dataView3[i][StringResources.StringTable.SHhuG63R74(105490)].ToString(), dataView3[i][StringResources.StringTable.SHhuG63R74(105490)].ToString(), jjcbill, new_bill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(310530), new_bill - jjcbill, dataView3[i][StringResources.StringTable.SHhuG63R74(310538)].ToString(), "", 0m, 0m, 0m, 0m, 0m, 0m, 0m);
					}
				}
			}
			dataView5.RowFilter = "";
			for (int i = 0; i < dataView5.Count; i++)
			{
				// The expected amount is the product of two row columns, rounded to 2 decimals
				// with midpoint away from zero; for example, 3 × 2.345 = 7.035 becomes 7.04.
				cxmbill = Math.Round(this.qHRUdvC2Xx(dataView5[i][StringResources.StringTable.SHhuG63R74(312176)], 0m) * this.qHRUdvC2Xx(dataView5[i][StringResources.StringTable.SHhuG63R74(5048)], 0m), 2, MidpointRounding.AwayFromZero);
				jjcbill = this.qHRUdvC2Xx(dataView5[i][StringResources.StringTable.SHhuG63R74(312210)], 0m);
				if (this.IsPriceError(cxmbill, jjcbill, DanWeiGuid))
				{
					// Unlike the earlier checks, this error row also carries the two factors of
					// the product in the numeric slots that the earlier calls fill with 0m.
					this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(312246), StringResources.StringTable.SHhuG63R74(312278) + dataView5[i][StringResources.StringTable.SHhuG63R74(125898)].ToString() + StringResources.StringTable.SHhuG63R74(34464) + dataView5[i][StringResources.StringTable.SHhuG63R74(312304)].ToString(), dataView5[i][StringResources.StringTable.SHhuG63R74(312304)].ToString(), jjcbill, cxmbill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(312322), cxmbill - jjcbill, dataView5[i][StringResources.StringTable.SHhuG63R74(312330)].ToString(), dataView5[i][StringResources.StringTable.SHhuG63R74(5036)].ToString(), this.qHRUdvC2Xx(dataView5[i][StringResources.StringTable.SHhuG63R74(5048)], 0m), this.qHRUdvC2Xx(dataView5[i][StringResources.StringTable.SHhuG63R74(312176)], 0m), 0m, 0m, 0m, 0m, 0m);
				}
			}
			dataView9.RowFilter = "";
			// Same product-against-stored comparison as the loop above, run on another view, with
			// different fragments for the description and label.
			for (int i = 0; i < dataView9.Count; i++)
			{
				cxmbill = Math.Round(this.qHRUdvC2Xx(dataView9[i][StringResources.StringTable.SHhuG63R74(312176)], 0m) * this.qHRUdvC2Xx(dataView9[i][StringResources.StringTable.SHhuG63R74(5048)], 0m), 2, MidpointRounding.AwayFromZero);
				jjcbill = this.qHRUdvC2Xx(dataView9[i][StringResources.StringTable.SHhuG63R74(312210)], 0m);
				if (this.IsPriceError(cxmbill, jjcbill, DanWeiGuid))
				{
					this.mathErrors.InsertError_MathError(ref dt, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringTable.SHhuG63R74(312246), StringResources.StringTable.SHhuG63R74(313692) + dataView9[i][StringResources.StringTable.SHhuG63R74(312884)].ToString() + StringResources.StringTable.SHhuG63R74(34464) + dataView9[i][StringResources.StringTable.SHhuG63R74(312304)].ToString(), dataView9[i][StringResources.StringTable.SHhuG63R74(312304)].ToString(), jjcbill, cxmbill, StringResources.StringTable.SHhuG63R74(2308), StringResources.StringTable.SHhuG63R74(313722), cxmbill - jjcbill, dataView9[i][StringResources.StringTable.SHhuG63R74(312330)].ToString(), dataView9[i][StringResources.StringTable.SHhuG63R74(5036)].ToString(), this.qHRUdvC2Xx(dataView9[i][StringResources.StringTable.SHhuG63R74(5048)], 0m), this.qHRUdvC2Xx(dataView9[i][StringResources.StringTable.SHhuG63R74(312176)], 0m), 0m, 0m, 0m, 0m, 0m);
				}
			}
			// Writes every collected error row in batches of 500. Error rows added after this call
			// would not be saved by it.
			base.ExecDBSaveTable_SqlBulkCopy(dt, TableName, 500, KeyColumn);
		}

		/// <summary>
		/// Builds an expression string from a column of the first row of JjcxDv, substitutes
		/// operands, and evaluates it. An empty expression returns 0. JjcxDv must hold at least one
		/// row, because reading index 0 of an empty view throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public decimal GetSum(DataView JjcxDv, DataRowView Dezj, string a)
		{
			decimal result = 0m;
			string text = JjcxDv[0][StringResources.StringTable.SHhuG63R74(11152)].ToString();
			if (text != "")
			{
				// These fixed replacements run in order, and each one sees the output of the one
				// before it. The first two produce the same pair of strings that substituted
				// values are wrapped in below.
				text = text.Replace(StringResources.StringTable.SHhuG63R74(5814), "");
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312668), StringResources.StringTable.SHhuG63R74(4198));
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312674), StringResources.StringTable.SHhuG63R74(4204));
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312680), StringResources.StringTable.SHhuG63R74(34560));
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312686), StringResources.StringTable.SHhuG63R74(34578));
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312692), StringResources.StringTable.SHhuG63R74(34566));
				text = text.Replace(StringResources.StringTable.SHhuG63R74(312698), StringResources.StringTable.SHhuG63R74(34572));
				// Splitting on the four operators and both parentheses leaves the operand tokens.
				// Adjacent operators or parentheses produce empty tokens, which the check below
				// skips.
				string[] array = text.Split(new char[]
				{
					'+','-','*','/','(',')'
				});
				// The calculator is created once and used only for the final evaluation.
				BiaoJiaCalc biaoJiaCalc = new BiaoJiaCalc();
				// num is the offset where the next token search starts in the partly rewritten
				// text; it moves past each inserted value.
				int num = 0;
				foreach (string text2 in array)
				{
					// Empty tokens and tokens matching the first pattern stay in the text
					// unchanged.
					if (!(text2.ToString() == "") && !new Regex(StringResources.StringTable.SHhuG63R74(312704)).IsMatch(text2))
					{
						string value = StringResources.StringTable.SHhuG63R74(386);
						// Tokens matching this pattern are kept as literal text, with one
						// substring replaced and the result wrapped. All other tokens are resolved
						// through Dezj.
						if (new Regex(StringResources.StringTable.SHhuG63R74(312734)).IsMatch(text2))
						{
							value = StringResources.StringTable.SHhuG63R74(4198) + text2.Replace(StringResources.StringTable.SHhuG63R74(24662), StringResources.StringTable.SHhuG63R74(312764)) + StringResources.StringTable.SHhuG63R74(4204);
						}
						else
						{
							// SolsatiaName maps the formula token to a column of Dezj. A name that
							// maps to no column throws, and a DBNull value becomes an empty
							// string.
							value = Convert.ToString(Dezj[this.SolsatiaName(text2)]);
							// A looked-up value containing this string is wrapped in the same pair
							// of strings before it is inserted.
							if (value.Contains(StringResources.StringTable.SHhuG63R74(34572)))
							{
								value = StringResources.StringTable.SHhuG63R74(4198) + value + StringResources.StringTable.SHhuG63R74(4204);
							}
						}
						// The search starts at num, so text already inserted for earlier tokens is
						// not found again as a later token.
						int num2 = text.IndexOf(text2, num);
						// Only the head of the text, up to the end of the found token, goes
						// through Replace; the tail is appended unchanged. For example, "A*B" with
						// A→"12" becomes "12*B" with num 2; then B is found at 3, and "12*B"
						// becomes "12*3" with num 4.
						text = text.Substring(0, num2 + text2.Length).Replace(text2, value) + text.Substring(num2 + text2.Length);
						num = num2 + value.Length;
					}
				}
				// The fully substituted text is evaluated by BiaoJiaCalc.GetValue and converted to
				// decimal; a result that cannot be converted makes Convert.ToDecimal throw.
				result = Convert.ToDecimal(biaoJiaCalc.GetValue(text));
			}
			return result;
		}

		/// <summary>
		/// Every error insert in CheckItem_JiNanQFY goes through this instance, so it must be set
		/// before that method finds its first mismatch.
		/// </summary>
		private DB_PingBiao_Eval_MathErrors mathErrors;
    }
}
