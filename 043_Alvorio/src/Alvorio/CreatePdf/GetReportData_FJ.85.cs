/*
 * Builds the table data for three report tables, each listing the ListQtxmEx items of one Pbflbm
 * code (1D, 1E or 1F) taken from a ReportData. Each method creates one TableContext. Its row map
 * holds a header cell under key "1", built from gc.Mc and gc.Bh. Its row-map list gets one
 * dictionary per matching item, numbered from 1 under the "序列" key. The 1F method also appends a
 * summary row and a second header cell.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteFbrcl_YC(ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext tableInfo = new TableContext();
			tableInfo.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			tableInfo.SetRowMap(new Dictionary<string, string>());
			// The header puts gc.Mc after the first label and gc.Bh after the second, separated by
			// a fixed run of spaces, then appends the text the helper returns for key 20558.
			tableInfo.GetRowMap()["1"] = "标段号：" + gc.Mc + "                                                                                                            标段名称：" + gc.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(20558);
			int num = 1;
			// Rows follow the order of ListQtxmEx. If no item matches, the result is still one
			// table, holding only the header cell and an empty row list.
			foreach (QingBiaoData item in gc.ListQtxmEx.Where((QingBiaoData c) => c.Pbflbm == "1D"))
			{
				dictionary = new Dictionary<string, string>();
				// The post-increment stores the current value before raising it, so the first row
				// gets "1" and the second "2".
				dictionary["序列"] = num++.ToString();
				// Mc and the xmtz entry are joined with no separator.
				dictionary.Add("1", item.Mc + item.DicData["xmtz"]);
				dictionary.Add("2", item.Dw);
				// Quantity and unit price are turned into strings first, then formatted by
				// ConvertToJe.
				dictionary.Add("3", WriteCommon.ConvertToJe(item.Sl.ToString()));
				dictionary.Add("4", WriteCommon.ConvertToJe(item.Dj.ToString()));
				dictionary.Add("pgj", item.DicData["pgj"]);
				dictionary.Add("nsd", item.DicData["nsd"]);
				dictionary.Add("swf", item.DicData["swf"]);
				tableInfo.GetRowMaps().Add(dictionary);
			}
			list.Add(tableInfo);
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteCbrCe_YC(ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext tableInfo = new TableContext();
			tableInfo.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			tableInfo.SetRowMap(new Dictionary<string, string>());
			tableInfo.GetRowMap()["1"] = "标段号：" + gc.Mc + "                                                                                                            标段名称：" + gc.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(20558);
			int num = 1;
			foreach (QingBiaoData item in gc.ListQtxmEx.Where((QingBiaoData c) => c.Pbflbm == "1E"))
			{
				dictionary = new Dictionary<string, string>();
				dictionary["序列"] = num++.ToString();
				// The 1E rows replace the single unit price with four separate DicData amounts,
				// each formatted by ConvertToJe.
				dictionary.Add("1", item.Mc + "(" + item.DicData["xmtz"]);
				dictionary.Add("2", item.Dw);
				dictionary.Add("3", WriteCommon.ConvertToJe(item.Sl.ToString()));
				dictionary.Add("gdfdj", WriteCommon.ConvertToJe(item.DicData["gdfdj"]));
				dictionary.Add("zcfdj", WriteCommon.ConvertToJe(item.DicData["zcfdj"]));
				dictionary.Add("rgfdj", WriteCommon.ConvertToJe(item.DicData["rgfdj"]));
				dictionary.Add("fbflf", WriteCommon.ConvertToJe(item.DicData["fbflf"]));
				dictionary.Add("swf", item.DicData["swf"]);
				tableInfo.GetRowMaps().Add(dictionary);
			}
			list.Add(tableInfo);
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteCbrZs_YC(ReportData gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext tableInfo = new TableContext();
			tableInfo.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			tableInfo.SetRowMap(new Dictionary<string, string>());
			tableInfo.GetRowMap()["1"] = "标段号：" + gc.Mc + "                                                                                                            标段名称：" + gc.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(20558);
			int num = 1;
			decimal num2 = default(decimal);
			decimal d = default(decimal);
			foreach (QingBiaoData item in gc.ListQtxmEx.Where((QingBiaoData c) => c.Pbflbm == "1F"))
			{
				dictionary = new Dictionary<string, string>();
				dictionary["序列"] = num++.ToString();
				dictionary.Add("1", item.Mc + "(" + item.DicData["xmtz"]);
				// fdjqdzj is parsed to a decimal so it can be summed into num2, then formatted
				// back through result.ToString().
				decimal result = WriteCommon.ConvertToDecimal(item.DicData["fdjqdzj"]);
				// d is overwritten on every pass, so after the loop it holds the last 1F item's
				// glzdj value, or zero if nothing matched.
				d = WriteCommon.ConvertToDecimal(item.DicData["glzdj"]);
				num2 += result;
				dictionary.Add("fdjqdzj", WriteCommon.ConvertToJe(result.ToString()));
				dictionary.Add("glzdjs", WriteCommon.ConvertToJe(item.DicData["glzdjs"]));
				dictionary.Add("flbl", WriteCommon.ConvertToJe(item.DicData["flbl"]));
				dictionary.Add("swf", item.DicData["swf"]);
				tableInfo.GetRowMaps().Add(dictionary);
			}
			// The summary row follows the item rows and carries the same keys, with d in the
			// fdjqdzj column and the other columns blank.
			dictionary = new Dictionary<string, string>();
			dictionary["序列"] = "";
			dictionary.Add("1", "投标价=费率报价×费用基数（总包报价×20%×费率或四级以下报价×费率）+差异化定价补充项-自来水费");
			dictionary.Add("fdjqdzj", WriteCommon.ConvertToJe(d.ToString()));
			dictionary.Add("glzdjs", "");
			dictionary.Add("flbl", "");
			dictionary.Add("swf", "");
			tableInfo.GetRowMaps().Add(dictionary);
			// Add is safe here because the fresh row map so far holds only key "1".
			tableInfo.GetRowMap().Add("14", "合同总价();");
			list.Add(tableInfo);
			return list;
		}
	}
}
