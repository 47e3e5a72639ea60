/*
 * Builds the row data for a set of report tables from one unit project (Dwgc). Each public method
 * stands alone and can be called in any order: it creates a fresh ReportData and fills DicData
 * with the project-name and section header strings. It then turns selected QingBiaoData records
 * into string dictionaries appended to ListDicData, and for most tables stores a total under
 * DicData["Hj"]. Records are chosen by DataType, Cslb, Fylb or Lb codes from gc.ListCsxm,
 * gc.ListQtxmEx, gc.ListGfsj or gc.ListRcjhzMx. Amounts go through WriteCommon.ConvertToJe and
 * rates through ConvertToFl, so every cell holds a display string rather than a number.
 */
namespace Alvorio.CreatePdf;

[System.Reflection.Obfuscation]
internal partial class GetReportData_FJ
{
	/// <summary>
	/// Lists measure items whose Cslb is 1 and whose Sublb is not 1, numbering rows itself and
	/// summing their Hj into the footer total.
	/// </summary>
	public ReportData WriteQtcs_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		// The indexer throws KeyNotFoundException when the parent project's Xmxx.DicData has no
		// "Bdh" key, and gc.xmParent must be non-null; every method here builds its header the
		// same way.
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		// Post-increment numbering means the first matching item gets "1", the second "2", in the
		// order ListCsxm yields them, regardless of the items' own Xh.
		int num = 1;
		decimal d = default(decimal);
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListCsxm, (DataBaseInterFace.Model.QingBiaoData o) => o.Cslb == 1 && o.Sublb != 1))
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", num++.ToString());
			dictionary.Add("Bh", item.Bh);
			dictionary.Add("Mc", item.Mc);
			// An item without a "Gznr" entry in DicData throws here and aborts the whole table.
			dictionary.Add("Gznr", item.DicData["Gznr"]);
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			// Each row shows its own unrounded Hj, and the sum is rounded only once at the end, so
			// row values may not add up exactly to the printed total.
			d += item.Hj;
			reportData.ListDicData.Add(dictionary);
		}
		// With no matching items d stays 0, and the footer is still written from that zero.
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// Builds a fixed summary table of other project items: it totals the ListQtxmEx records by
	/// DataType code, then emits the same rows "1", "2", "2.1", "2.2", "3", "4" in that order
	/// whether or not any record matched.
	/// </summary>
	public ReportData WriteQtxm_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		decimal d = default(decimal);
		decimal d2 = default(decimal);
		decimal d3 = default(decimal);
		decimal d4 = default(decimal);
		decimal d5 = default(decimal);
		decimal d6 = default(decimal);
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData s) => (int)s.DataType == 9))
		{
			// These sums read the "Hj" string from DicData rather than the Hj property; the
			// empty-dictionary check skips records with no data, but a non-empty dictionary
			// lacking "Hj" still throws.
			if (item.DicData.Count != 0)
			{
				// ConvertToDecimal turns the stored string into a decimal so values can be
				// accumulated exactly.
				d2 += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
			}
		}
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData s) => (int)s.DataType == 10))
		{
			if (item.DicData.Count != 0)
			{
				d3 += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
			}
		}
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData s) => (int)s.DataType == 11))
		{
			if (item.DicData.Count != 0)
			{
				d4 += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
			}
		}
		// DataType 13 parent records are not summed themselves; only their Children contribute,
		// each child with non-empty DicData adding its "Hj".
		foreach (DataBaseInterFace.Model.QingBiaoData item2 in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData s) => (int)s.DataType == 13))
		{
			foreach (DataBaseInterFace.Model.QingBiaoData child in item2.Children)
			{
				if (child.DicData.Count != 0)
				{
					d5 += WriteCommon.ConvertToDecimal(child.DicData["Hj"]);
				}
			}
		}
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData s) => (int)s.DataType == 16))
		{
			if (item.DicData.Count != 0)
			{
				d6 += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
			}
		}
		// Rows are added with fixed captions and sequence numbers; a category with no records
		// shows ConvertToJe of 0.
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "1");
		dictionary.Add("Mc", "暂列金额");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d2.ToString()));
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "2");
		dictionary.Add("Mc", "暂估价");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d4.ToString()));
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		// Row "2.1" carries an empty amount, while rows "2" and "2.2" both show the DataType 11
		// total.
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "2.1");
		dictionary.Add("Mc", "材料暂估价");
		dictionary.Add("Hj", "");
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "2.2");
		dictionary.Add("Mc", "专业工程暂估价");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d4.ToString()));
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "3");
		dictionary.Add("Mc", "计日工");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d5.ToString()));
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "4");
		dictionary.Add("Mc", "总承包服务费");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d6.ToString()));
		dictionary.Add("Bz", "");
		reportData.ListDicData.Add(dictionary);
		// Footer total is d2 + d4 + d5 + d6; for example 1000 + 200 + 50 + 30 gives 1280, then
		// rounded to two places.
		d = d2 + d4 + d5 + d6;
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// One row per DataType 9 record in ListQtxmEx, keeping the record's own Xh and taking Bz from
	/// DicData; the footer sums the Hj property, not the DicData "Hj" string used by
	/// WriteQtxm_ShBh.
	/// </summary>
	public ReportData WriteZlje_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		decimal d = default(decimal);
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 9))
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Xh);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Dw", item.Dw);
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			// A record without a "Bz" key in DicData throws here.
			dictionary.Add("Bz", item.DicData["Bz"]);
			d += item.Hj;
			reportData.ListDicData.Add(dictionary);
		}
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// One row per DataType 10 record with specification, quantity, procurement fields and prices;
	/// no total is computed, so DicData gets only the two header keys and no "Hj".
	/// </summary>
	public ReportData WriteClzg_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 10))
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Xh);
			dictionary.Add("Bh", item.Bh);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Gg", item.DicData["Gg"]);
			dictionary.Add("Dw", item.Dw);
			// Quantity and unit price are formatted with ConvertToJe, the same as amounts.
			dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
			dictionary.Add("Cgfs", item.DicData["Cgfs"]);
			dictionary.Add("Cgr", item.DicData["Cgr"]);
			dictionary.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			reportData.ListDicData.Add(dictionary);
		}
		return reportData;
	}

	/// <summary>
	/// One row per DataType 11 record, with procurement fields from DicData, and the Hj property
	/// summed into the footer.
	/// </summary>
	public ReportData WriteZygczg_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		decimal d = default(decimal);
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 11))
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Xh);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Cgfs", item.DicData["Cgfs"]);
			dictionary.Add("Cgr", item.DicData["Cgr"]);
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			d += item.Hj;
			reportData.ListDicData.Add(dictionary);
		}
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// Groups the Children of every DataType 13 record by Lb into three sections, "人工", "材料" and
	/// "机械". Each section has a heading row carrying its subtotal, the matching detail rows, and a
	/// subtotal row. The footer holds the sum of all three sections.
	/// </summary>
	public ReportData WriteJrg_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		decimal d = default(decimal);
		decimal d2 = default(decimal);
		decimal d3 = default(decimal);
		decimal d4 = default(decimal);
		// This first pass computes the subtotals before any rows exist, because each section
		// heading must show its subtotal ahead of its detail rows. d collects "人工", d3 "材料", d2
		// "机械", and d4 all three together. Children with any other Lb are neither listed nor
		// counted.
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 13))
		{
			foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
			{
				if (child.Lb == "人工")
				{
					d += child.Hj;
					d4 += child.Hj;
				}
				else if (child.Lb == "材料")
				{
					d3 += child.Hj;
					d4 += child.Hj;
				}
				else if (child.Lb == "机械")
				{
					d2 += child.Hj;
					d4 += child.Hj;
				}
			}
		}
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "一");
		dictionary.Add("Mc", "人工");
		dictionary.Add("Dw", "");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d.ToString()));
		reportData.ListDicData.Add(dictionary);
		// Each section re-scans all DataType 13 children and keeps only its own Lb, so detail rows
		// stay in source order within a section. For example, labour 100, material 40, machinery
		// 60 and one child with another Lb worth 5 give headings of 100, 40 and 60 and a footer of
		// 200.
		foreach (DataBaseInterFace.Model.QingBiaoData item2 in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 13))
		{
			foreach (DataBaseInterFace.Model.QingBiaoData child2 in item2.Children)
			{
				if (child2.Lb == "人工")
				{
					dictionary = new System.Collections.Generic.Dictionary<string, string>();
					dictionary.Add("Xh", child2.Xh);
					dictionary.Add("Mc", child2.Mc);
					dictionary.Add("Dw", child2.Dw);
					dictionary.Add("Sl", WriteCommon.ConvertToJe(child2.Sl.ToString()));
					dictionary.Add("Dj", WriteCommon.ConvertToJe(child2.Dj.ToString()));
					dictionary.Add("Hj", WriteCommon.ConvertToJe(child2.Hj.ToString()));
					reportData.ListDicData.Add(dictionary);
				}
			}
		}
		// The subtotal row puts the same caption into the Xh, Mc and Dw columns and repeats the
		// value shown in the section heading.
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "人工小计");
		dictionary.Add("Mc", "人工小计");
		dictionary.Add("Dw", "人工小计");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d.ToString()));
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "二");
		dictionary.Add("Mc", "材料");
		dictionary.Add("Dw", "");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d3.ToString()));
		reportData.ListDicData.Add(dictionary);
		foreach (DataBaseInterFace.Model.QingBiaoData item3 in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 13))
		{
			foreach (DataBaseInterFace.Model.QingBiaoData child3 in item3.Children)
			{
				if (child3.Lb == "材料")
				{
					dictionary = new System.Collections.Generic.Dictionary<string, string>();
					dictionary.Add("Xh", child3.Xh);
					dictionary.Add("Mc", child3.Mc);
					dictionary.Add("Dw", child3.Dw);
					dictionary.Add("Sl", WriteCommon.ConvertToJe(child3.Sl.ToString()));
					dictionary.Add("Dj", WriteCommon.ConvertToJe(child3.Dj.ToString()));
					dictionary.Add("Hj", WriteCommon.ConvertToJe(child3.Hj.ToString()));
					reportData.ListDicData.Add(dictionary);
				}
			}
		}
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "材料小计");
		dictionary.Add("Mc", "材料小计");
		dictionary.Add("Dw", "材料小计");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d3.ToString()));
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "三");
		dictionary.Add("Mc", "施工机械");
		dictionary.Add("Dw", "");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d2.ToString()));
		reportData.ListDicData.Add(dictionary);
		foreach (DataBaseInterFace.Model.QingBiaoData item4 in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 13))
		{
			foreach (DataBaseInterFace.Model.QingBiaoData child4 in item4.Children)
			{
				if (child4.Lb == "机械")
				{
					dictionary = new System.Collections.Generic.Dictionary<string, string>();
					dictionary.Add("Xh", child4.Xh);
					dictionary.Add("Mc", child4.Mc);
					dictionary.Add("Dw", child4.Dw);
					dictionary.Add("Sl", WriteCommon.ConvertToJe(child4.Sl.ToString()));
					dictionary.Add("Dj", WriteCommon.ConvertToJe(child4.Dj.ToString()));
					dictionary.Add("Hj", WriteCommon.ConvertToJe(child4.Hj.ToString()));
					reportData.ListDicData.Add(dictionary);
				}
			}
		}
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "机械小计");
		dictionary.Add("Mc", "机械小计");
		dictionary.Add("Dw", "机械小计");
		dictionary.Add("Sl", "");
		dictionary.Add("Dj", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d2.ToString()));
		reportData.ListDicData.Add(dictionary);
		// Only the grand total is rounded; the section headings and subtotal rows print their sums
		// unrounded.
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d4, 2).ToString()));
		return reportData;
	}

	public ReportData WriteZcbfwf_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		decimal d = default(decimal);
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListQtxmEx, (DataBaseInterFace.Model.QingBiaoData p) => (int)p.DataType == 16))
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Xh);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Xmjz", WriteCommon.ConvertToJe(item.DicData["Xmjz"].ToString()));
			dictionary.Add("Fwnr", item.DicData["Fwnr"]);
			dictionary.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			d += item.Hj;
			reportData.ListDicData.Add(dictionary);
		}
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// Builds the fees and tax table from gc.ListGfsj. It first computes two summary figures, then
	/// emits one row per item numbered by its Fylb and Bh, and finally totals every item into the
	/// footer.
	/// </summary>
	public ReportData WriteGfSj_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		decimal d = default(decimal);
		decimal d2 = default(decimal);
		decimal d3 = default(decimal);
		int num = 1;
		// d2 sums every item whose Fylb is not exactly "税金", which covers all fee kinds, not only
		// "规费子目".
		foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListGfsj)
		{
			if (item.Fylb != "税金")
			{
				d2 += item.Hj;
			}
		}
		foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListGfsj)
		{
			// && short-circuits, so DicData["Bh"] is read only for "规费子目" items; d3 sums just
			// those with Bh "gf110" or "gf120".
			if (item.Fylb == "规费子目" && (item.DicData["Bh"] == "gf110" || item.DicData["Bh"] == "gf120"))
			{
				d3 += item.Hj;
			}
		}
		// The two summary rows "1" and "1.1" are added before any item rows and carry no base or
		// rate.
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "1");
		dictionary.Add("Mc", "规费");
		dictionary.Add("Jsjc", "");
		dictionary.Add("Fl", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d2.ToString()));
		reportData.ListDicData.Add(dictionary);
		dictionary = new System.Collections.Generic.Dictionary<string, string>();
		dictionary.Add("Xh", "1.1");
		dictionary.Add("Mc", " 社会保险费");
		dictionary.Add("Jsjc", "");
		dictionary.Add("Fl", "");
		dictionary.Add("Hj", WriteCommon.ConvertToJe(d3.ToString()));
		reportData.ListDicData.Add(dictionary);
		// Numbering: each non-tax item other than Bh "gf200" gets "1.1." plus a running counter,
		// "gf200" gets "1.2", and every tax item gets "2". For example, items gf110, gf120, gf200
		// and one tax item yield 1.1.1, 1.1.2, 1.2 and 2. Here DicData["Bh"] is read for every
		// non-tax item.
		foreach (DataBaseInterFace.Model.QingBiaoData item2 in gc.ListGfsj)
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			if (item2.Fylb != "税金")
			{
				if (item2.DicData["Bh"] != "gf200")
				{
					dictionary.Add("Xh", "1.1." + num++);
					dictionary.Add("Mc", item2.Mc);
					dictionary.Add("Jsjc", item2.DicData["Jsjc"]);
					dictionary.Add("Fl", WriteCommon.ConvertToFl(item2.Fl.ToString()));
					dictionary.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
				}
				else
				{
					dictionary.Add("Xh", "1.2");
					dictionary.Add("Mc", item2.Mc);
					dictionary.Add("Jsjc", item2.DicData["Jsjc"]);
					dictionary.Add("Fl", WriteCommon.ConvertToFl(item2.Fl.ToString()));
					dictionary.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
				}
			}
			else
			{
				dictionary.Add("Xh", "2");
				dictionary.Add("Mc", item2.Mc);
				dictionary.Add("Jsjc", item2.DicData["Jsjc"]);
				dictionary.Add("Fl", WriteCommon.ConvertToFl(item2.Fl.ToString()));
				dictionary.Add("Hj", WriteCommon.ConvertToJe(item2.Hj.ToString()));
			}
			// The footer sums all items including tax; for example, fees of 300 plus tax of 27
			// give 327, then rounded to two places.
			d += item2.Hj;
			reportData.ListDicData.Add(dictionary);
		}
		reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()));
		return reportData;
	}

	/// <summary>
	/// Emits one row per ListRcjhzMx record with no filter and no total. The record's Bh fills the
	/// Xh column and RcjId fills the Bh column. Unit price goes through ConvertToFl rather than
	/// ConvertToJe.
	/// </summary>
	public ReportData WriteZycl_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		new System.Collections.Generic.List<ReportData>();
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListRcjhzMx)
		{
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Bh);
			dictionary.Add("Bh", item.RcjId);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Ggxh", item.DicData["Gg"]);
			dictionary.Add("Dw", item.Dw);
			dictionary.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
			dictionary.Add("Dj", WriteCommon.ConvertToFl(item.Dj.ToString()));
			dictionary.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
			reportData.ListDicData.Add(dictionary);
		}
		return reportData;
	}

	/// <summary>
	/// Lists the measure items with Cslb 2 that are flagged "IsZhdjfxb" = "true", with unit price
	/// only. DataType 1 entries contribute their flagged children, and DataType 2 entries are
	/// filtered by a level taken from the list.
	/// </summary>
	public ReportData WriteZyzhdj_ShBh(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
	{
		ReportData reportData = new ReportData();
		reportData.ListDicData = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>();
		reportData.DicData = new System.Collections.Generic.Dictionary<string, string>();
		reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);
		reportData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		reportData.ListData = new System.Collections.Generic.List<string>();
		// -1 means no level filter. When a DataType 1 item with Cslb 2 exists, num becomes the
		// Level of the first DataType 1 item in the whole ListCsxm, which may have any Cslb.
		int num = -1;
		if (System.Linq.Enumerable.Any(gc.ListCsxm, (DataBaseInterFace.Model.QingBiaoData o) => (int)o.DataType == 1 && o.Cslb == 2))
		{
			// FirstOrDefault cannot return null here because Any has just confirmed that a
			// DataType 1 item exists.
			num = System.Linq.Enumerable.FirstOrDefault(gc.ListCsxm, (DataBaseInterFace.Model.QingBiaoData o) => (int)o.DataType == 1).Level;
		}
		foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where(gc.ListCsxm, (DataBaseInterFace.Model.QingBiaoData o) => o.Cslb == 2))
		{
			// DataType 1 parents are never listed themselves. Their flagged children are listed
			// without a level check, and continue skips the DataType 2 test below.
			if ((int)item.DataType == 1)
			{
				foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
				{
					// The comparison is ordinal, so only the exact string "true" matches; a child
					// without the key throws.
					if (child.DicData["IsZhdjfxb"] == "true")
					{
						dictionary = new System.Collections.Generic.Dictionary<string, string>();
						dictionary.Add("Xh", child.Xh);
						dictionary.Add("Bh", child.Bh);
						dictionary.Add("Mc", child.Mc);
						dictionary.Add("Dw", child.Dw);
						dictionary.Add("Dj", WriteCommon.ConvertToJe(child.Dj.ToString()));
						reportData.ListDicData.Add(dictionary);
					}
				}
				continue;
			}
			// DataType 2 items pass only when num is -1 or their Level equals num, and their flag
			// is "true". Short-circuiting means the flag is read only after the type and level
			// tests pass. For example, with num 2 an item at Level 3 is skipped.
			if ((int)item.DataType != 2 || (num != -1 && item.Level != num) || !(item.DicData["IsZhdjfxb"] == "true"))
			{
				continue;
			}
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Xh", item.Xh);
			dictionary.Add("Bh", item.Bh);
			dictionary.Add("Mc", item.Mc);
			dictionary.Add("Dw", item.Dw);
			dictionary.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
			reportData.ListDicData.Add(dictionary);
		}
		return reportData;
	}
}
