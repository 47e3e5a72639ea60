/*
 * Compares one bidder's challenged non-disqualifying items with a bid section's reference review
 * items, one evaluation step type at a time, and stores every mismatch it finds. For each active
 * step type that already has results, it loads the reference items and the bidder's items. It then
 * looks for three kinds of mismatch: reference items the bidder lacks, bidder items with no
 * reference item, and items whose normalised content differs. Each mismatch becomes a row in the
 * table returned by BeginInsert, through InsertError_OtherItem. That table is bulk-saved before
 * the next step begins.
 */
using System; 
using System.Collections.Generic;using System.Collections;
using System.Data;using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ResourceText = ResourceStrings.ResourceStrings;

namespace ElvaLio.QingBiao.Eco_JT
{
   
    public class PSCL_Check
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void CheckPCCL(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, QingBiaoBase QBBase)
{
	// Each active step type of the 'TZSF_T' project type is handled on its own pass through the
	// loop below.
	DataView dataView_Step = QBBase.ExecuteDataView("Select BPsType_Code,BPsType_Name from b_pr_pstype  where BPsType_XiangMuType = 'TZSF_T' and BPsType_State='正常'", QBBase.AddParas(new List<object>
	{
		BiaoDuanGuid
	}));
	int num;
	for (num = 0; num < dataView_Step.Count; num++)
	{
		string text = dataView_Step[num]["BPsType_Code"].ToString();
		// Counts the active result rows this bid section has for the current step; zero means the
		// step has not been evaluated yet.
		int num2 = QBBase.ExecuteToInt("select count(0) from p_pr_b_psjgb where PsJgB_BiaoDuanGuid=@PsJgB_BiaoDuanGuid and PsJgB_BPsType_Code =@PsJgB_BPsType_Code and PsjgB_State='正常'", QBBase.AddParas(new List<object>
		{
			BiaoDuanGuid,
			text
		}));
		// A step with no active results is skipped, and the check goes on with the later steps.
		// Mismatches found for earlier steps have already been saved.
		if (num2 == 0)
		{
			continue;
		}
		string resourceFormat = ResourceText.wVeFaLuSon(221738);
		string text2 = ResourceText.wVeFaLuSon(221802);
		// A new insert table is opened for each step and written at the end of that step's pass.
		// Mismatch rows therefore never carry over between steps.
		DataTable dataTable = QBBase.BeginInsert(resourceFormat, text2);
		// These are the bidder's items, ordered by position. The parameter list carries one
		// value for each named parameter, in order.
		DataView dataView_NSJF = QBBase.ExecuteDataView("SELECT  PsJgB_ItemGuid,PsJgB_NoPassItemSn,PsJgB_NoPassItem, PsJgB_NoPassItemContent,  PsJgB_BiaoDuanGuid, PsJgB_AuditorGuid ,PsJgB_AuditorName FROM dbo.P_Pr_B_PsJgB  where PsJgB_Type='质询非废标项' and   PsJgB_State = '正常'  and PsJgB_BiaoDuanGuid =@PsJgB_BiaoDuanGuid and PsJgB_DanWeiGuid=@PsJgB_DanWeiGuid and PsJgB_BPsType_Code=@PsJgB_BPsType_Code order by PsJgB_OrderPos", QBBase.AddParas(new List<object>
		{
			BiaoDuanGuid,
			DanWeiGuid,
			text
		}));
		// The reference items are not filtered by bidder and have no ordering. They are the rows
		// of the three review types for this section and step.
		DataView dataView = QBBase.ExecuteDataView("select PsJgB_ItemGuid,PsJgB_NoPassItemSn,PsJgB_NoPassItem,PsJgB_NoPassItemContent from P_Pr_B_PsJgB   where PsJgB_State = '正常' and PsJgB_Type in('资格审查项','符合性审查','修正项')and PsJgB_BiaoDuanGuid =@PsJgB_BiaoDuanGuid  and PsJgB_BPsType_Code=@PsJgB_BPsType_Code ", QBBase.AddParas(new List<object>
		{
			BiaoDuanGuid,
			text
		}));
		int num3 = 0;
		// First pass: every reference item must have a matching bidder item with the same item
		// guid. If there is none, the item is recorded with empty bidder content.
		while (num3 < dataView.Count)
		{
			// The guid goes through DvRowFilter before it is placed inside the quoted filter
			// expression.
			dataView_NSJF.RowFilter = "PsJgB_ItemGuid='" + QBBase.DvRowFilter(dataView[num3]["PsJgB_ItemGuid"].ToString()) + "'";
			if (dataView_NSJF.Count == 0)
			{
				new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref dataTable, BiaoDuanGuid, text, dataView[num3]["PsJgB_NoPassItemSn"].ToString(), DanWeiGuid, DanWeiName, dataView[num3]["PsJgB_ItemGuid"].ToString(), dataView[num3]["PsJgB_NoPassItem"].ToString(), "", dataView[num3]["PsJgB_NoPassItem"].ToString(), 1, decimal.Zero, ResourceText.wVeFaLuSon(210568), ResourceText.wVeFaLuSon(229556), ResourceText.wVeFaLuSon(229572), 0);
			}
			num3++;
		}
		// The filter must be cleared here. Otherwise the second pass would see only the rows
		// matching the last reference guid instead of all of the bidder's items.
		dataView_NSJF.RowFilter = "";
		string itemGuid = "";
		string psJgB_NoPassItem = "";
		string psJgB_NoPassItemContent = "";
		string message = "";
		string message2 = "";
		string text3 = "";
		int num4 = 0;
		while (num4 < dataView_NSJF.Count)
		{
			itemGuid = dataView_NSJF[num4]["PsJgB_ItemGuid"].ToString();
			psJgB_NoPassItem = dataView_NSJF[num4]["PsJgB_NoPassItem"].ToString();
			psJgB_NoPassItemContent = dataView_NSJF[num4]["PsJgB_NoPassItemContent"].ToString();
			// The mismatch text and both messages are reset for each item, so content from one
			// item never leaks into the next item's record.
			text3 = "";
			message2 = "";
			message = "";
			// Looks up the reference rows with this item guid directly in the underlying table.
			DataRow[] array = dataView.Table.Select("PsJgB_ItemGuid='" + QBBase.DvRowFilter(itemGuid) + "'");
			if (array.Length > 1)
			{
			}
			else if (array.Length == 0)
			{
				// A bidder item with no reference row is recorded with the bidder's content and an
				// empty reference content.
				new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref dataTable, BiaoDuanGuid, text, dataView_NSJF[num4]["PsJgB_NoPassItemSn"].ToString(), DanWeiGuid, DanWeiName, dataView_NSJF[num4]["PsJgB_ItemGuid"].ToString(), dataView_NSJF[num4]["PsJgB_NoPassItem"].ToString(), dataView_NSJF[num4]["PsJgB_NoPassItemContent"].ToString(), "", 1, decimal.Zero, ResourceText.wVeFaLuSon(210568), ResourceText.wVeFaLuSon(229556), ResourceText.wVeFaLuSon(229594), 0);
			}
			else
			{
				// Only content is compared, and both sides are first normalised by
				// FormatSpecialStr. Names and sequence numbers may differ without being recorded.
				if (ComFunction.FormatSpecialStr(dataView_NSJF[num4]["PsJgB_NoPassItemContent"].ToString()) != ComFunction.FormatSpecialStr(array[0]["PsJgB_NoPassItemContent"].ToString()))
				{
					text3 += "[内容不一致]";
					// The reference content goes into message and the bidder's content into
					// message2. They are passed bidder-first below.
					message = message + "【内容】：" + array[0]["PsJgB_NoPassItemContent"].ToString() + "<br/>";
					message2 = message2 + "【内容】：" + dataView_NSJF[num4]["PsJgB_NoPassItemContent"].ToString() + "<br/>";
				}
				if (text3 != "")
				{
					// The error type is the integer after the first '~' in GetErrorType's result.
					// For example, "a~2" gives 2.
					new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref dataTable, BiaoDuanGuid, text, dataView_NSJF[num4]["PsJgB_NoPassItemSn"].ToString(), DanWeiGuid, DanWeiName, dataView_NSJF[num4]["PsJgB_ItemGuid"].ToString(), dataView_NSJF[num4]["PsJgB_NoPassItem"].ToString(), message2, message, Convert.ToInt32(ComFunction.GetErrorType(text3).Split(new char[]
					{
						'~'
					})[1]), decimal.Zero, ResourceText.wVeFaLuSon(210568), ResourceText.wVeFaLuSon(229556), text3, 0);
				}
			}
			num4++;
		}
		if (dataTable.Rows.Count > 0)
		{
			// Saved in batches of 500 rows, and only when this step produced at least one
			// mismatch.
			QBBase.ExecDBSaveTable_SqlBulkCopy(dataTable, resourceFormat, 500, text2);
		}
	}
}
    }
}
