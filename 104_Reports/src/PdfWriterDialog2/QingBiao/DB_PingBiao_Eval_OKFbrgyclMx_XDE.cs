/*
 * Compares the tender's processing-material items with one bidder's list for a single unit project
 * and bulk-saves the mismatches. Like the measure-item check, it reuses an instance-level error
 * table and fills the lstZBs/lstTBs caches on the first call. Like the material check, it logs
 * omitted tender items, bidder items missing from the tender, differences in name, spec, unit or
 * price, and duplicates found by a fresh GetRepeatQD load. Matching is by dictionary key.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PdfWriterDialog2.QingBiao
{
	public class DB_PingBiao_Eval_OKFbrgyclMx_XDE : DB_PingBiao_Eval_OKFbrgyclMx
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// The table is reused between calls, and Clear keeps rows from the previous project
			// out of this save.
			if (dtError_OtherItem == null)
				dtError_OtherItem = base.BeginInsert(tableName, fieldList);
			else
				dtError_OtherItem.Clear();
			Dictionary<string, PingBiao_ZB_JiaGongCL> dictionary;
			// The caches are loaded once, using the section and bidder GUIDs of the first call. A
			// project number that is absent from a cache becomes an empty dictionary.
			if (this.lstZBs == null)
				lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
			if (lstZBs.ContainsKey(DanWeiGCNo))
			{
				dictionary = lstZBs[DanWeiGCNo];
			}
			else
			{
				dictionary = new Dictionary<string, PingBiao_ZB_JiaGongCL>();
			}
			Dictionary<string, PingBiao_TB_FbrgyclMx> dictionary2;
			if (this.lstTBs == null)
				lstTBs = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			if (lstTBs.ContainsKey(DanWeiGCNo))
			{
				dictionary2 = lstTBs[DanWeiGCNo];
			}
			else
			{
				dictionary2 = new Dictionary<string, PingBiao_TB_FbrgyclMx>();
			}
			// 1. 施工招标的工料一定要报，如果没报，直接插在错误表中
			foreach (KeyValuePair<string, PingBiao_ZB_JiaGongCL> keyValuePair in dictionary)
			{
				if (!dictionary2.ContainsKey(keyValuePair.Key))
				{
					// A tender item the bidder did not report is logged with the tender name as
					// the standard, a count of 1 and row id 0.
					base.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, keyValuePair.Value.DanWeiGCNO, keyValuePair.Value.DanWeiGCName, DanWeiGuid, DanWeiName, keyValuePair.Value.Clbh, keyValuePair.Value.Mc, "", keyValuePair.Value.Mc, 1, Convert.ToDecimal(0), "滩区", "笔数不符", "数据类型不正确", 0);
				}
			}
			// 2.1 报的工料全部都处理
			string xh = "";
			string text = "";
			string rcjId = "";
			string mc = "";
			string ggxh = "";
			string dw = "";
			decimal dj = 0;
			string text2 = "";
			string biaoZhunInfo = "";
			string originZbInfo = "";
			foreach (KeyValuePair<string, PingBiao_TB_FbrgyclMx> keyValuePair2 in dictionary2)
			{
				xh = keyValuePair2.Value.Xh;
				text = keyValuePair2.Value.Clbh;
				rcjId = keyValuePair2.Value.RcjId;
				mc = keyValuePair2.Value.Mc;
				ggxh = keyValuePair2.Value.Ggxh;
				dw = keyValuePair2.Value.Dw;
				// Dj is run through Convert.ToDecimal, and that value is what gets compared and
				// formatted as the bidder price.
				dj = Convert.ToDecimal(keyValuePair2.Value.Dj);
				text2 = "";
				biaoZhunInfo = "";
				originZbInfo = "";
				if (!dictionary.ContainsKey(keyValuePair2.Key))
				{
					// The bidder item has no tender counterpart. It is logged under its Clbh,
					// taken from text, with its Row_ID.
					base.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, keyValuePair2.Value.DanWeiGCNO, keyValuePair2.Value.DanWeiGCName, DanWeiGuid, DanWeiName, text, mc, keyValuePair2.Value.Mc, "", 1, Convert.ToDecimal(0), "滩区", "笔数不符", "原招标中没有此项", keyValuePair2.Value.Row_ID);
				}
				else
				{
					// 2.1.1 判断格式是否统一 -------------------------------------------------------(1)
					if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(dictionary[keyValuePair2.Key].Mc))
					{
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
						text2 += "单价,";
						biaoZhunInfo = biaoZhunInfo + "单价:" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dictionary[keyValuePair2.Key].Dj), 2) + "<br>";
						originZbInfo = originZbInfo + "单价:" + ComFunction.FormatXiaoShuCount(dj, 2) + "<br>";
					}
					if (text2.EndsWith(","))
					{
						text2 = text2.Substring(0, text2.Length - 1);
					}
					if (!string.IsNullOrEmpty(text2))
					{
						text2 = "笔数不符" + text2;
					}
					if (text2 != "")
					{
						// The count is the number of comma-separated labels. For example,
						// "笔数不符名称,规格型号,单价" splits into 3.
						base.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, keyValuePair2.Value.DanWeiGCNO, keyValuePair2.Value.DanWeiGCName, DanWeiGuid, DanWeiName, text, mc, originZbInfo, biaoZhunInfo, text2.Split(new char[]
						{
							','
						}).Length, Convert.ToDecimal(0), "滩区", "笔数不符", text2, keyValuePair2.Value.Row_ID);
					}
				}
			}
			// This loader is separate from the cached dictionaries. It is filled by a GetItems
			// call that includes the project number, and only its GetRepeatQD result is used.
			PingBiao_TB_FbrgyclMx pingBiao_TB_FbrgyclMx = new PingBiao_TB_FbrgyclMx(this);
			pingBiao_TB_FbrgyclMx.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
			List<PingBiao_TB_FbrgyclMx> repeatQD = pingBiao_TB_FbrgyclMx.GetRepeatQD();
			foreach (PingBiao_TB_FbrgyclMx pingBiao_TB_FbrgyclMx2 in repeatQD)
			{
				base.InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, pingBiao_TB_FbrgyclMx2.DanWeiGCNO, pingBiao_TB_FbrgyclMx2.DanWeiGCName, pingBiao_TB_FbrgyclMx2.DanWeiGuid, pingBiao_TB_FbrgyclMx2.DanWeiName, pingBiao_TB_FbrgyclMx2.Clbh, pingBiao_TB_FbrgyclMx2.Mc, "", "", 1, Convert.ToDecimal(0), "滩区", "笔数不符", "", pingBiao_TB_FbrgyclMx2.Row_ID);
			}
			// Nothing is written when no error was found, and otherwise rows are sent in batches
			// of 500.
			if (dtError_OtherItem.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, this.tableName, 500, this.fieldList);
			}
			// These may be the cached dictionaries, so clearing them also empties this project's
			// entries in lstZBs and lstTBs.
			dictionary.Clear();
			dictionary2.Clear();
			dictionary = null;
			dictionary2 = null;
		}
	}
}
