/*
 * Checks one bidder's measure items (措施项目) against the tender's measure items for one unit project
 * and bulk-saves the discrepancies. The error table and both source caches are instance fields
 * that are reused across calls. The caches are filled on the first call for the whole section,
 * keyed by project number. Omitted tender items are logged with an amount from GetTiaoZhengJE.
 * Matched items are compared by name only, and bidder items flagged Isduplicate are logged as
 * duplicates before the table is saved.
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
	public class DB_PingBiao_Eval_OKCsxm1Mx_XDE : DB_PingBiao_Eval_OKCsxm1Mx
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			// The shared table is created once and emptied on later calls. Without Clear, rows
			// from the previous project would be bulk-copied again.
			if (dtError_Csxm1Item == null)
				dtError_Csxm1Item = base.BeginInsert(tableName, fieldList);
			else
				dtError_Csxm1Item.Clear();
			Dictionary<string, PingBiao_ZB_MeasureItem_Main> dictionary;
			// lstZBs is loaded only while it is null, so it holds the items for the BiaoDuanGuid
			// of the first call. Later calls reuse it whatever section they pass.
			if (this.lstZBs == null)
				lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
			// A project number that is absent from the cache gives an empty dictionary, so the
			// loops below do nothing for it.
			if (lstZBs.ContainsKey(DanWeiGCNo))
			{
				dictionary = lstZBs[DanWeiGCNo];
			}
			else
			{
				dictionary = new Dictionary<string, PingBiao_ZB_MeasureItem_Main>();
			}
			Dictionary<string, PingBiao_TB_Csxm1Mx> dictionary2;
			// The bidder cache is filled with the DanWeiGuid of the first call and then reused,
			// keyed only by project number.
			if (this.lstTBs == null)
				lstTBs = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
			if (lstTBs.ContainsKey(DanWeiGCNo))
			{
				dictionary2 = lstTBs[DanWeiGCNo];
			}
			else
			{
				dictionary2 = new Dictionary<string, PingBiao_TB_Csxm1Mx>();
			}
			// 1. 施工招标的工料一定要报，如果没报，直接插在错误表中
			foreach (KeyValuePair<string, PingBiao_ZB_MeasureItem_Main> keyValuePair in dictionary)
			{
				if (!dictionary2.ContainsKey(keyValuePair.Key))
				{
					// An omitted tender item gets the adjustment amount that GetTiaoZhengJE
					// returns for its Xh, rather than zero.
					base.InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, keyValuePair.Value.DanWeiGcNO, keyValuePair.Value.DanWeiGCName, DanWeiGuid, DanWeiName, keyValuePair.Value.Xh, keyValuePair.Value.Mc, "", keyValuePair.Value.Mc, 1, this.GetTiaoZhengJE(keyValuePair.Value.Xh, DanWeiGCNo, DanWeiGuid, "滩区", ""), "滩区", "笔数不符", "", 0);
				}
			}
			// 2.1 报的工料全部都处理
			foreach (KeyValuePair<string, PingBiao_TB_Csxm1Mx> keyValuePair2 in dictionary2)
			{
				if (!dictionary.ContainsKey(keyValuePair2.Key))
				{
				}
				else
				{
					// Only keys present on both sides reach this point, and the name is the only
					// field compared.
					string xh = keyValuePair2.Value.Xh;
					string mc = keyValuePair2.Value.Mc;
					string text2 = "";
					string biaoZhunInfo = "";
					string originZbInfo = "";
					// 2.1.1 判断格式是否统一 -------------------------------------------------------(1)
					if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(dictionary[keyValuePair2.Key].Mc))
					{
						text2 += "名称,";
						biaoZhunInfo = biaoZhunInfo + "名称:" + dictionary[keyValuePair2.Key].Mc + "<br>";
						originZbInfo = originZbInfo + "名称:" + mc + "<br>";
					}
					
					if (text2 != "")
					{
						// GetErrorType(text2) must return text in the form "message~number". Part
						// [1] is parsed as the error count and part [0] becomes the error text, so
						// a result without '~' or without an integer after it throws.
						base.InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, keyValuePair2.Value.DANWEIGCNO, keyValuePair2.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, originZbInfo, biaoZhunInfo, Convert.ToInt32(ComFunction.GetErrorType(text2).Split(new char[]
						{
							'~'
						})[1]), Convert.ToDecimal(0), "滩区", "笔数不符", ComFunction.GetErrorType(text2).Split(new char[]
						{
							'~'
						})[0], keyValuePair2.Value.Row_ID);
					}
				}
			}
			// Duplicates are taken from the Isduplicate flag on the cached bidder items; nothing
			// is reloaded.
			foreach (PingBiao_TB_Csxm1Mx pingBiao_TB_Csxm1Mx in dictionary2.Values)
			{
				if (pingBiao_TB_Csxm1Mx.Isduplicate)
				{
					base.InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, pingBiao_TB_Csxm1Mx.DANWEIGCNO, pingBiao_TB_Csxm1Mx.DanWeiGCName, pingBiao_TB_Csxm1Mx.DanWeiGuid, pingBiao_TB_Csxm1Mx.DanWeiName, pingBiao_TB_Csxm1Mx.Xh, pingBiao_TB_Csxm1Mx.Mc, "", "", 1, Convert.ToDecimal(0), "滩区", "笔数不符", "", pingBiao_TB_Csxm1Mx.Row_ID);
				}
			}
			if (this.dtError_Csxm1Item.Rows.Count > 0)
			{
				base.ExecDBSaveTable_SqlBulkCopy(dtError_Csxm1Item, this.tableName, 500, this.fieldList);
			}
			// These dictionaries are normally the cached entries, so clearing them leaves that
			// project empty in lstZBs and lstTBs for any later call.
			dictionary.Clear();
			dictionary2.Clear();
			dictionary = null;
			dictionary2 = null;
		}
	}
}
