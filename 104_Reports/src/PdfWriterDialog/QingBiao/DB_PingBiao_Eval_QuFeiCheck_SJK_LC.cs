/*
 * Cross-checks each contract-section plan row against the bidder's row with the same CostCode,
 * recording a status and a difference for every matched pair. CheckItem loads two views of
 * T_PingBiao_QingBiao_YearPlanMent, both limited to rows whose NewName is empty. It compares Rise
 * times the reference Amount with AmountTime, and the two Amount values. Results are buffered in
 * an insert table and bulk-saved in batches of 500.
 */
using System;
using System.Data;
using Alvorio.PingBiao.QingBiao.Eco;

namespace PdfWriterDialog.QingBiao
{
	public class DB_PingBiao_Eval_QuFeiCheck_SJK_LC : DB_PingBiao_Eval_QuFeiCheck
	{
		protected string Version;

		protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
		{
			GlobalCache globalCache = new GlobalCache();
			DataTable insertTable = BeginInsert(tableName, fieldList);
			// Bidder-side rows; every value concatenated into SQL goes through Quote first.
			DataView dataView = ExecuteDataView("SELECT * FROM T_PingBiao_QingBiao_YearPlanMent WHERE BiaoDuanGuid='" + Quote(BiaoDuanGuid) + "' AND QingBiaoDanWeiGuid = '" + Quote(DanWeiGuid) + "' AND ProjectCode = '" + Quote(DanWeiGCNo) + "' AND ISnull(NewName,'') = '' Order by ItemNo");
			DataView dataView2 = ExecuteDataView("SELECT * FROM T_PingBiao_QingBiao_YearPlanMent WHERE BiaoDuanGuid='" + Quote(BiaoDuanGuid) + "' AND HeTongSegSectionCode = '" + Quote(DanWeiGCNo) + "' AND ISnull(NewName,'') = '' Order by ItemNo");
			for (int i = 0; i < dataView2.Count; i++)
			{
				string text = dataView2[i]["ItemNo"].ToString();
				string text2 = dataView2[i]["CostCode"].ToString();
				string text3 = "自检";
				double num = 0.0;
				double num2 = 0.0;
				double num3 = 0.0;
				double num4 = 0.0;
				double num5 = 0.0;
				double num6 = 0.0;
				double num7 = 0.0;
				string s = dataView2[i]["Amount"].ToString();
				double.TryParse(s, out num);
				// Only the first bidder row with this CostCode is used; an unmatched reference row
				// produces no output row.
				DataRow[] array = dataView.Table.Select("CostCode='" + Quote(text2) + "'");
				if (array.Length == 0)
				{
					continue;
				}
				double.TryParse(array[0]["AmountTime"].ToString(), out num3);
				double.TryParse(array[0]["Rise"].ToString(), out num2);
				// Like the other fields, a blank or non-numeric Amount here becomes 0.
				double.TryParse(array[0]["Amount"].ToString(), out num4);
				// For example, Rise 0.05 and reference Amount 2000 give 100, which must equal
				// AmountTime after rounding to two places.
				num5 = num2 * num;
				num6 = num2;
				decimal d = Convert.ToDecimal(num3);
				decimal d2 = Convert.ToDecimal(num5);
				if (Math.Round(d2, 2, MidpointRounding.AwayFromZero) != Math.Round(d, 2, MidpointRounding.AwayFromZero))
				{
					text3 = "错误";
					num7 = Convert.ToDouble(Math.Round(d2, 2, MidpointRounding.AwayFromZero) - Math.Round(d, 2, MidpointRounding.AwayFromZero));
				}
				// If only the amounts differ, the status is 错误 but num7 stays 0, because it holds
				// only the time difference.
				if (num4 != num)
				{
					text3 = "错误";
					num7 = Convert.ToDouble(Math.Round(d2, 2, MidpointRounding.AwayFromZero) - Math.Round(d, 2, MidpointRounding.AwayFromZero));
				}
				InsertError_QuFei(ref insertTable, BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, text + "(自检)", text2, num2, num4, Math.Round(num3, 2, MidpointRounding.AwayFromZero), num, Math.Round(num5, 2, MidpointRounding.AwayFromZero), num6, text3, num7);
			}
			ExecDBSaveTable_SqlBulkCopy(insertTable, tableName, 500, fieldList);
		}

		private static string Quote(string value)
		{
			// Null passes through, and string concatenation then renders it as empty.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
