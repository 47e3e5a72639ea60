/*
 * Compares the tender's material price list with one bidder's list for a single unit project and
 * writes every discrepancy into an error table, which is then bulk-saved. Both sides come as
 * dictionaries keyed the same way, from the lstZBs/lstTBs caches when they hold the project
 * number, otherwise from GetItems. Three passes fill the table in order: tender items the bidder
 * omitted, bidder items that are unmatched or differ in name, spec, unit or price, and duplicate
 * bidder rows from GetRepeatQD. Text fields are compared after ComFunction.FormatSpecialStr, so
 * only differences that survive that normalisation count.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PdfWriterDialog2.QingBiao
{
	public class DB_PingBiao_Eval_OKCaiLiaoZGMX_XDE : DB_PingBiao_Eval_OKCaiLiaoZGMX
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// Every InsertError_OtherItem call below adds its row to this local table through the
			// ref parameter, and the table is saved only once, at the end.
			DataTable dataTable = base.BeginInsert(this.tableName, this.fieldList);
			Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> dictionary;
			// The cached dictionary is used only when it holds this project number; otherwise the
			// tender items are loaded for this section and project.
			if (this.lstZBs != null && this.lstZBs.ContainsKey(DanWeiGCNo))
			{
				dictionary = this.lstZBs[DanWeiGCNo];
			}
			else
			{
				dictionary = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
			}
			Dictionary<string, PingBiao_TB_CaiLiaoZGMX> dictionary2;
			if (this.lstTBs != null && this.lstTBs.ContainsKey(DanWeiGCNo))
			{
				dictionary2 = this.lstTBs[DanWeiGCNo];
			}
			else
			{
				dictionary2 = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			}
			// 1. 施工招标的工料一定要报，如果没报，直接插在错误表中
			foreach (KeyValuePair<string, PingBiao_ZB_CaiLiaoZGMX> keyValuePair in dictionary)
			{
				// A tender item with no bidder entry under the same key is recorded with an empty
				// bidder value, the tender name as the standard, a count of 1 and row id 0,
				// because there is no bidder row to point to.
				if (!dictionary2.ContainsKey(keyValuePair.Key))
				{
					base.InsertError_OtherItem(ref dataTable, BiaoDuanGuid, keyValuePair.Value.DanWeiGCNO, keyValuePair.Value.DanWeiGCName, DanWeiGuid, DanWeiName, keyValuePair.Value.Clbh, keyValuePair.Value.Mc, "", keyValuePair.Value.Mc, 1, Convert.ToDecimal(0), "滩区", "笔数不符", "数据类型不正确", 0);
				}
			}
			// 2.1 报的工料全部都处理
			foreach (KeyValuePair<string, PingBiao_TB_CaiLiaoZGMX> keyValuePair2 in dictionary2)
			{
				string xh = keyValuePair2.Value.Xh;
				string clbh = keyValuePair2.Value.Clbh;
				string rcjId = keyValuePair2.Value.RcjId;
				string mc = keyValuePair2.Value.Mc;
				string ggxh = keyValuePair2.Value.Ggxh;
				string dw = keyValuePair2.Value.Dw;
				decimal dj = keyValuePair2.Value.Dj;
				string text2 = "";
				string biaoZhunInfo = "";
				string originZbInfo = "";
				if (!dictionary.ContainsKey(keyValuePair2.Key))
				{
					// The bidder item has no tender counterpart, so its own name goes in the
					// bidder slot, the standard slot stays empty, and its Row_ID is kept.
					base.InsertError_OtherItem(ref dataTable, BiaoDuanGuid, keyValuePair2.Value.DanWeiGCNO, keyValuePair2.Value.DanWeiGCName, DanWeiGuid, DanWeiName, keyValuePair2.Value.Clbh, keyValuePair2.Value.Mc, keyValuePair2.Value.Mc, "", 1, Convert.ToDecimal(0), "滩区", "笔数不符", "原招标中没有此项", keyValuePair2.Value.Row_ID);
				}
				else
				{
					// 2.1.1 判断格式是否统一 -------------------------------------------------------(1)
					if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(dictionary[keyValuePair2.Key].Mc))
					{
						// Each differing field adds its label and a trailing comma to text2, and
						// adds a "label:value<br>" line to two texts: biaoZhunInfo gets the tender
						// value and originZbInfo gets the bidder value.
						text2 += "名称,";
						biaoZhunInfo = biaoZhunInfo + "名称:" + dictionary[keyValuePair2.Key].Mc + "<br>";
						originZbInfo = originZbInfo + "名称:" + mc + "<br>";
					}
					if (ComFunction.FormatSpecialStr(ggxh) != ComFunction.FormatSpecialStr(dictionary[keyValuePair2.Key].Ggxh))
					{
						text2 += "规格型号,";
						biaoZhunInfo = biaoZhunInfo + "规格型号:" + dictionary[keyValuePair2.Key].Ggxh + "<br>";
						originZbInfo = originZbInfo + "规格型号:" + ggxh + "<br>";
					}
					if (ComFunction.FormatSpecialStr(dw) != ComFunction.FormatSpecialStr(dictionary[keyValuePair2.Key].Dw))
					{
						text2 += "单位,";
						biaoZhunInfo = biaoZhunInfo + "单位:" + dictionary[keyValuePair2.Key].Dw + "<br>";
						originZbInfo = originZbInfo + "单位:" + dw + "<br>";
					}

					// 2.4. 判断单价是否统一
					
					if (ComFunction.FormatXiaoShuCount(dj, 2) != ComFunction.FormatXiaoShuCount(dictionary[keyValuePair2.Key].Dj, 2))
					{
						// Both prices go through FormatXiaoShuCount with 2 before comparison, so
						// they are compared in that formatted form and not as raw decimals.
						text2 += "单价,";
						biaoZhunInfo = biaoZhunInfo + "单价:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dictionary[keyValuePair2.Key].Dj), 2) + "<br>";
						originZbInfo = originZbInfo + "单价:" + ComFunction.FormatXiaoShuCount(dj, 2) + "<br>";
					}
					// Example: if name and unit differ, text2 is "名称,单位,". After the trailing
					// comma is trimmed and the prefix added, Split(',') gives 2, which is passed
					// as the count. The prefix contains no comma, so the count equals the number
					// of differing fields.
					if (text2.EndsWith(","))
					{
						text2 = text2.Substring(0, text2.Length - 1);
					}
					if (!string.IsNullOrEmpty(text2))
					{
						text2 = "笔数不符" + text2;
					}
					// text2 is non-empty here only if at least one field differed, because the
					// prefix is added only to a non-empty string.
					if (text2 != "")
					{
						base.InsertError_OtherItem(ref dataTable, BiaoDuanGuid, keyValuePair2.Value.DanWeiGCNO, keyValuePair2.Value.DanWeiGCName, DanWeiGuid, DanWeiName, keyValuePair2.Value.Clbh, keyValuePair2.Value.Mc, originZbInfo, biaoZhunInfo, text2.Split(new char[]
						{
							','
						}).Length, Convert.ToDecimal(0), "滩区", "笔数不符", text2, keyValuePair2.Value.Row_ID);
					}
				}
			}
			// Duplicates come from a separate loader instance that is filled by its own GetItems
			// call, which includes the bidder GUID. Each duplicate is logged with its own unit and
			// project identifiers and empty info.
			PingBiao_TB_CaiLiaoZGMX pingBiao_TB_CaiLiaoZGMX = new PingBiao_TB_CaiLiaoZGMX(this);
			pingBiao_TB_CaiLiaoZGMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			List<PingBiao_TB_CaiLiaoZGMX> repeatQD = pingBiao_TB_CaiLiaoZGMX.GetRepeatQD();
			foreach (PingBiao_TB_CaiLiaoZGMX pingBiao_TB_CaiLiaoZGMX2 in repeatQD)
			{
				base.InsertError_OtherItem(ref dataTable, BiaoDuanGuid, pingBiao_TB_CaiLiaoZGMX2.DanWeiGCNO, pingBiao_TB_CaiLiaoZGMX2.DanWeiGCName, pingBiao_TB_CaiLiaoZGMX2.DanWeiGuid, pingBiao_TB_CaiLiaoZGMX2.DanWeiName, pingBiao_TB_CaiLiaoZGMX2.Clbh, pingBiao_TB_CaiLiaoZGMX2.Mc, "", "", 1, Convert.ToDecimal(0), "滩区", "笔数不符", "", pingBiao_TB_CaiLiaoZGMX2.Row_ID);
			}
			// The save runs only when some error was found, and the bulk copy sends 500 rows per
			// batch.
			if (dataTable.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(dataTable, this.tableName, 500, this.fieldList);
			}
			// When the dictionaries came from lstZBs or lstTBs, these are the cached instances
			// themselves, so Clear also empties those cache entries.
			dictionary.Clear();
			dictionary2.Clear();
			dictionary = null;
			dictionary2 = null;
		}
	}
}
