/*
 * Builds the TableContext data for two report tables from a Dwgc: one from its ListFbfx entries
 * and one from the checked entries of its ListCsxm. Each method fills three parts: a header map
 * with two labelled title values and closing totals, a list of row dictionaries keyed by @@
 * placeholders in output order, and a name list holding each subsection's Mc. Subsection entries
 * produce a heading row followed by one row per child, Work entries produce a single row, and
 * other entry types are dropped. Running totals are summed from the raw DicData strings and
 * written to the header map after the loop.
 */
namespace Alvorio.CreatePdf
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using DataBaseInterFace.Model;
	using iTextSharp.text;
	using ReportModels2;
	using String = global::System.String;

	internal partial class GetReportData_FJ
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TableContext WriteFbfx_TB_SHST(Dwgc gc, String args1, String args2)
		{
			var model = new TableContext();
			model.SetRowMaps(new List<Dictionary<String, String>>());
			model.SetRowMap(new Dictionary<String, String>());
			//填充首行
			model.GetRowMap().	Add("@@qdmc" ,
			                    "编制日期：" + gc.Mc);
			model.GetRowMap()
			     .Add("@@sgdw" ,
			          "承包人：" + gc.xmParent.Xmxx.DicData["@@sgdw"]);

			// This first dictionary is never added to the row list. Each row below gets a fresh
			// dictionary, so rows already in the list are not changed later.
			Dictionary<String, String> Separate_row = new Dictionary<String, String>();
			model.SetNameList(new List<String>());
			// num9 and num13 accumulate the unrounded @@djrgf and @@djclf values of every emitted
			// data row, subsection children included.
			Decimal num9 = 0;
			Decimal num13 = 0;
			// best_mark holds the Level of the first Work entry in the list, or -1 when there is
			// none, and top-level Work rows are kept only at that level. For example, if the first
			// Work entry has Level 2, a later Work entry with Level 3 is skipped and adds nothing
			// to the totals.
			var best_mark = -1;
			if (gc.ListFbfx.Any(e => e.DataType == EnumDataType.Work))
				best_mark = gc.ListFbfx.FirstOrDefault(e => e.DataType == EnumDataType.Work).Level;
			foreach (QingBiaoData data in gc.ListFbfx)
			{
				if (data.DataType == EnumDataType.SubSection)
				{
					// A subsection yields a heading row whose text columns repeat its Mc and whose
					// amount columns are blank, so every row carries the same set of keys.
					Separate_row = new Dictionary<String, String>();
					Separate_row.Add("@@Xh" , 
					                 "");
					Separate_row.Add("@@bh" , 
					                 "");
					Separate_row.Add("@@qdmc" , 
					                 data.Mc);
					Separate_row.Add("@@jlgm" , 
					                 data.Mc);
					Separate_row.Add("@@jldw" , 
					                 data.Mc);
					Separate_row.Add("@@dw" , 
					                 "");
					Separate_row.Add("@@je" , 
					                 "");
					Separate_row.Add("@@hj" , 
					                 "");
					Separate_row.Add("@@djrgf" , 
					                 "");
					Separate_row.Add("@@djclf" , 
					                 "");
					Separate_row.Add("@@djbzmc" , 
					                 "");
					Separate_row.Add("@@bz" , 
					                 "");
					model.GetRowMaps().Add(Separate_row);
					model.GetNameList().Add(data.Mc);
					// Children are emitted in order without checking their DataType or Level. The
					// best_mark filter applies only to top-level Work entries.
					foreach (QingBiaoData child in data.Children)
					{
						Separate_row = new Dictionary<String, String>();
						Separate_row.Add("@@Xh" , 
						                 child.Xh);
						Separate_row.Add("@@bh" , 
						                 child.Bh);
						Separate_row.Add("@@qdmc" , 
						                 child.Mc);
						Separate_row.Add("@@jlgm" , 
						                 child.DicData["gzl"]);
						Separate_row.Add("@@jldw" , 
						                 child.DicData["@@jldw"]);
						Separate_row.Add("@@dw" , 
						                 child.Dw);
						Separate_row.Add("@@je" ,
						                 WriteCommon.ConvertToJe(child.DicData["@@je"]));
						Separate_row.Add("@@hj" ,
						                 WriteCommon.ConvertToJe(child.DicData["@@hj"]));
						Separate_row.Add("@@djrgf" ,
						                 WriteCommon.ConvertToJe(child.DicData["@@djrgf"]));
						Separate_row.Add("@@djclf" ,
						                 WriteCommon.ConvertToJe(child.DicData["@@djclf"]));
						Separate_row.Add("@@djbzmc" , 
						                 "");
						Separate_row.Add("@@bz" , 
						                 "");
						model.GetRowMaps().Add(Separate_row);
						// Totals come from ConvertToDecimal on the raw strings, not from the
						// ConvertToJe display text placed in the cells.
						num9 += WriteCommon.ConvertToDecimal(child.DicData["@@djrgf"]);
						num13 += WriteCommon.ConvertToDecimal(child.DicData["@@djclf"]);
					}
				}
				else
				{
					// Entries that are neither SubSection nor Work produce no row and add nothing
					// to the totals.
					if (data.DataType != EnumDataType.Work) continue;
					if (best_mark != -1 && data.Level != best_mark) continue;
					Separate_row = new Dictionary<String, String>();
					Separate_row.Add("@@Xh" , 
					                 data.Xh);
					Separate_row.Add("@@bh" , 
					                 data.Bh);
					Separate_row.Add("@@qdmc" , 
					                 data.Mc);
					Separate_row.Add("@@jlgm" , 
					                 data.DicData["gzl"]);
					Separate_row.Add("@@jldw" , 
					                 data.DicData["@@jldw"]);
					Separate_row.Add("@@dw" , 
					                 data.Dw);
					Separate_row.Add("@@je" ,
					                 WriteCommon.ConvertToJe(data.DicData["@@je"]));
					Separate_row.Add("@@hj" ,
					                 WriteCommon.ConvertToJe(data.DicData["@@hj"]));
					Separate_row.Add("@@djrgf" ,
					                 WriteCommon.ConvertToJe(data.DicData["@@djrgf"]));
					Separate_row.Add("@@djclf" ,
					                 WriteCommon.ConvertToJe(data.DicData["@@djclf"]));
					Separate_row.Add("@@djbzmc" , 
					                 "");
					Separate_row.Add("@@bz" , 
					                 "");
					model.GetRowMaps().Add(Separate_row);
					num9 += WriteCommon.ConvertToDecimal(data.DicData["@@djrgf"]);
					num13 += WriteCommon.ConvertToDecimal(data.DicData["@@djclf"]);
				}
			}
			// Totals are rounded to two decimals by MathRound before formatting. For example, rows
			// with @@djrgf of 10.125 and 5 give num9 = 15.125, which is rounded and then written
			// as the header's @@djrgf.
			model.GetRowMap().Add("@@djrgf" ,
			                   WriteCommon.ConvertToJe(WriteCommon.MathRound(num9 , 2).ToString()));
			model.GetRowMap().Add("@@zgjj" , 
			                   WriteCommon.ConvertToJe(WriteCommon.MathRound(num13 , 2).ToString()));
			model.GetRowMap().Add("@@qtsx" , 
			                   "");
			return model;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableContext WriteDjcs_TB_SHST(Dwgc gc, String args1, String args2)
		{
			var model = new TableContext();
			model.SetRowMaps(new List<Dictionary<String, String>>());
			model.SetRowMap(new Dictionary<String, String>());
			//填充首行
			model.GetRowMap().	Add("@@qdmc" ,
			                    "编制日期：" + gc.Mc);
			model.GetRowMap()
			     .Add("@@sgdw" ,
			          "承包人：" + gc.xmParent.Xmxx.DicData["@@sgdw"]);

			Dictionary<String, String> Separate_row = new Dictionary<String, String>();
			model.SetNameList(new List<String>());
			Decimal num9 = 0;
			// best_mark is taken from all of ListCsxm, not just the checked entries. An unchecked
			// first Work entry therefore still decides which level of checked Work entries is
			// kept.
			var best_mark = -1;
			if (gc.ListCsxm.Any(e => e.DataType == EnumDataType.Work))
				best_mark = gc.ListCsxm.FirstOrDefault(e => e.DataType == EnumDataType.Work).Level;

			foreach (QingBiaoData data in gc.ListCsxm.Where(e => e.IsChecked))
			{
				if (data.DataType == EnumDataType.SubSection)
				{
					// jt and qt are the subsection's subtotals of its children's @@djrgf and @@hj
					// values. They are computed before the heading row so it can show them. For
					// children with @@hj of 100 and 50.5, qt is 150.5. Unlike the grand total,
					// these subtotals are not passed through MathRound.
					Decimal jt = 0;
					Decimal qt = 0;
					foreach (QingBiaoData child in data.Children)
					{
						qt += WriteCommon.ConvertToDecimal(child.DicData["@@hj"]);
						jt += WriteCommon.ConvertToDecimal(child.DicData["@@djrgf"]);
					}

					Separate_row = new Dictionary<String, String>();
					Separate_row.Add("@@Xh" , 
					                 "");
					Separate_row.Add("@@bh" , 
					                 "");
					Separate_row.Add("@@qdmc" , 
					                 data.Mc);
					Separate_row.Add("@@jlgm" , 
					                 data.Mc);
					Separate_row.Add("@@jldw" , 
					                 data.Mc);
					Separate_row.Add("@@dw" , 
					                 "");
					Separate_row.Add("@@je" , 
					                 "");
					Separate_row.Add("@@hj" , 
					                 WriteCommon.ConvertToJe(qt.ToString()));
					Separate_row.Add("@@djrgf" , 
					                 WriteCommon.ConvertToJe(jt.ToString()));
					Separate_row.Add("@@bz" , 
					                 "");
					model.GetRowMaps().Add(Separate_row);
					model.GetNameList().Add(data.Mc);
					// Children are written whether or not they are checked, because only the
					// top-level entries pass the IsChecked filter.
					foreach (QingBiaoData child in data.Children)
					{
						Separate_row = new Dictionary<String, String>();
						Separate_row.Add("@@Xh" , 
						                 child.Xh);
						Separate_row.Add("@@bh" , 
						                 child.Bh);
						Separate_row.Add("@@qdmc" , 
						                 child.Mc);
						Separate_row.Add("@@jlgm" , 
						                 child.DicData["gzl"]);
						Separate_row.Add("@@jldw" , 
						                 child.DicData["@@jldw"]);
						Separate_row.Add("@@dw" , 
						                 child.Dw);
						Separate_row.Add("@@je" , 
						                 WriteCommon.ConvertToJe(child.DicData["@@je"]));
						Separate_row.Add("@@hj" , 
						                 WriteCommon.ConvertToJe(child.DicData["@@hj"]));
						Separate_row.Add("@@djrgf" , 
						                 WriteCommon.ConvertToJe(child.DicData["@@djrgf"]));
						Separate_row.Add("@@bz" , 
						                 "");
						model.GetRowMaps().Add(Separate_row);
						// Only @@djrgf feeds the grand total. The @@hj subtotal appears only on
						// the heading row.
						num9 += WriteCommon.ConvertToDecimal(child.DicData["@@djrgf"]);
					}
				}
				else
				{
					if (data.DataType != EnumDataType.Work) continue;
					if (best_mark != -1 && data.Level != best_mark) continue;
					Separate_row = new Dictionary<String, String>();
					Separate_row.Add("@@Xh" , 
					                 data.Xh);
					Separate_row.Add("@@bh" , 
					                 data.Bh);
					Separate_row.Add("@@qdmc" , 
					                 data.Mc);
					Separate_row.Add("@@jlgm" , 
					                 data.DicData["gzl"]);
					Separate_row.Add("@@jldw" , 
					                 data.DicData["@@jldw"]);
					Separate_row.Add("@@dw" , 
					                 data.Dw);
					Separate_row.Add("@@je" , 
					                 WriteCommon.ConvertToJe(data.DicData["@@je"]));
					Separate_row.Add("@@hj" , 
					                 WriteCommon.ConvertToJe(data.DicData["@@hj"]));
					Separate_row.Add("@@djrgf" , 
					                 WriteCommon.ConvertToJe(data.DicData["@@djrgf"]));
					Separate_row.Add("@@bz" , 
					                 "");
					model.GetRowMaps().Add(Separate_row);
					num9 += WriteCommon.ConvertToDecimal(data.DicData["@@djrgf"]);
				}
			}
			// The header gets a single total, and this method adds no @@zgjj or @@qtsx keys.
			model.GetRowMap().Add("@@djrgf" ,
			                   WriteCommon.ConvertToJe(WriteCommon.MathRound(num9 , 2).ToString()));
			return model;
		}
	}
}
