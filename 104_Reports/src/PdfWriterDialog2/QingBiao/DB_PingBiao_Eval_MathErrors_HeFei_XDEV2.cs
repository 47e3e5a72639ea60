/*
 * Checks one bidding unit's prices for consistency by comparing pairs of amounts returned by
 * database queries, and writes each mismatch into the shared MethErrorItem table. MathCheck1 and
 * MathCheck2 load their comparison data once, then pass LoopDanWeiGC a callback that takes a unit
 * project's name and number, pick the row whose DanWeiGCNo matches, and let IsPriceError decide
 * whether the pair disagrees. Most checks run only when their QingBiaoCfg switch is on, but the
 * two price comparisons at the end of MathCheck1 always run. Each recorded error carries both
 * amounts and their difference.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PdfWriterDialog2.QingBiao
{

	/// <summary>
	/// DB平标竞价数学模型检测错误
	/// </summary>
	public class DB_PingBiao_Eval_MathErrors_HeFei_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_MathErrors
	{
		/// <summary>
		/// Runs up to five comparisons for each unit project. SBJ is queried once up front because
		/// the first three comparisons all read its SJBJ column, and only from rows whose Flag is
		/// YBDanWei.
		/// </summary>
		protected override void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			//获取各施工单位的实际报价

			decimal DWGCQDH = 0;
			// The three callbacks below share DWGCQDH and SJBJ and overwrite them on every call,
			// so a value holds only within the iteration that set it.
			decimal SJBJ = 0;
			DataView SBJ = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_GCQD_SJBJ_SBJ, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));

			#region 建设成本下浮异常
			if (QingBiaoCfg.JscwXMQDHJError)
			{
				var UpRate = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Up_MoneyRate, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
				LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
				{
					// 0 is passed as ToDecimal's fallback value for both sides.
					DWGCQDH = ToDecimal(GetDvValue2(UpRate, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "DWGCQDH"), 0);
					SJBJ = ToDecimal(GetDvValue2(SBJ, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo) && object.Equals(a["Flag"], "YBDanWei"), "SJBJ"), 0);
					if (IsPriceError(DWGCQDH, SJBJ))
					{
						// The error stores SJBJ, DWGCQDH and DWGCQDH minus SJBJ, so the sign shows
						// which side is larger. For example, 1000 against 950 records 50, and 950
						// against 1000 records -50.
						InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]与项目清单报价不符",
							__JSCuoWu, SJBJ, DWGCQDH, __元, QDDanWei, DWGCQDH - SJBJ);
					}
				});
			}
			#endregion

			#region 措施项目清单(技)
			if (QingBiaoCfg.JscwCSXMQDJJHJError)
			{
				var LowRate = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Low_MoneyRate, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
				LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
				{
					// Same pattern as the region above, except that DWGCQDH comes from the LowRate
					// query.
					DWGCQDH = ToDecimal(GetDvValue2(LowRate, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "DWGCQDH"), 0);
					SJBJ = ToDecimal(GetDvValue2(SBJ, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo) && object.Equals(a["Flag"], "YBDanWei"), "SJBJ"), 0);
					if (IsPriceError(DWGCQDH, SJBJ))
					{
						InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]与下浮单位报价不符",
							__JSCuoWu, SJBJ, DWGCQDH, __元, QDDanWei, DWGCQDH - SJBJ);
					}
				});
			}
			#endregion

			#region 其他项目清单
			if (QingBiaoCfg.JscwQTXMHJError)
			{
				var HighRate = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_High_MoneyRate, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
				LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
				{
					DWGCQDH = ToDecimal(GetDvValue2(HighRate, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "DWGCQDH"), 0);
					SJBJ = ToDecimal(GetDvValue2(SBJ, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo) && object.Equals(a["Flag"], "YBDanWei"), "SJBJ"), 0);
					if (IsPriceError(DWGCQDH, SJBJ))
					{
						InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]与上浮单位报价不符",
							__JSCuoWu, SJBJ, DWGCQDH, __元, QDDanWei, DWGCQDH - SJBJ);
					}
				});
			}
			#endregion

			// These two comparisons have no QingBiaoCfg switch. The callbacks capture the DWGCZJ
			// and DWGC_GF_YHF variables themselves, not their current values, so each loop reads
			// whichever view the variable holds when the callback runs.
			DataView DWGCZJ = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_SinglePrice, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));

			DataView DWGC_GF_YHF = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_ReverseSinglePrice, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));

			LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
			{
				// Each side reads the XiangMuGuid column of its own query result, and the rows are
				// matched on DanWeiGCNo alone.
				decimal DBJDWC = ToDecimal(GetDvValue2(DWGCZJ, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
				decimal YBDanWei = ToDecimal(GetDvValue2(DWGC_GF_YHF, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
				if (IsPriceError(DBJDWC, YBDanWei))
				{
					// YBDanWei is passed as the first amount, and the difference is DBJDWC minus
					// YBDanWei.
					InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]的" + base.GFDW + "施工单位报价、" + base.HTJ + "不符",
						__JSCuoWu, YBDanWei, DBJDWC, __元, QDDanWei, DBJDWC - YBDanWei);
				}
			});

			// Repeats the check with the project-price queries instead of the single-price ones.
			// The message text is the same, so the two checks cannot be told apart by text alone.
			DWGCZJ = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_ProjectPrice, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));

			DWGC_GF_YHF = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_ReverseProjectPrice, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));

			LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
			{
				decimal DBJDWC = ToDecimal(GetDvValue2(DWGCZJ, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
				decimal YBDanWei = ToDecimal(GetDvValue2(DWGC_GF_YHF, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
				if (IsPriceError(DBJDWC, YBDanWei))
				{
					InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]的" + base.GFDW + "施工单位报价、" + base.HTJ + "不符",
						__JSCuoWu, YBDanWei, DBJDWC, __元, QDDanWei, DBJDWC - YBDanWei);
				}
			});
		}

		/// <summary>
		/// Same comparison as the end of MathCheck1, but it uses the _DWGC variants of the
		/// single-price queries and runs only when JscwDwgczj is set.
		/// </summary>
		protected override void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			#region 单位工程报价暂缓执行
			if (QingBiaoCfg.JscwDwgczj)
			{
				var Bid_SinglePrice_DWGC = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_SinglePrice_DWGC, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
				var Bid_ReverseSinglePrice_DWGC = ExecuteDataView(SqlHelper.eco160_QingBiao_GetMathModel_Bid_ReverseSinglePrice_DWGC, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
				LoopDanWeiGC((DanWeiGCName, DanWeiGCNo) =>
				{
					decimal DBJDWC = ToDecimal(GetDvValue2(Bid_SinglePrice_DWGC, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
					decimal YBDanWei = ToDecimal(GetDvValue2(Bid_ReverseSinglePrice_DWGC, a => object.Equals(a["DanWeiGCNo"], DanWeiGCNo), "XiangMuGuid"), 0);
					if (IsPriceError(DBJDWC, YBDanWei))
					{
						InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, __YPError, "[" + DanWeiGCName + "]的" + base.GFDW + "施工单位报价、" + base.HTJ + "不符",
							__JSCuoWu, YBDanWei, DBJDWC, __元, QDDanWei, DBJDWC - YBDanWei);
					}
				});
			}
			#endregion
		}

		/// <summary>
		/// Compares two totals for the whole unit rather than per unit project, so the error is
		/// recorded under a fixed item name with an empty unit project number.
		/// </summary>
		protected override void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			if (QingBiaoCfg.JscwGCZZJ)
			{
                // Each side is a single value read through ExecuteToString, with decimal.Zero as
                // ToDecimal's fallback.
                decimal DanWeiGuanLiFei = ToDecimal(ExecuteToString(SqlHelper.sqlTongJiDanWeiGCBiaoSuanDWGLF_DH, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid })), decimal.Zero);
                decimal ReportDWGLF = ToDecimal(ExecuteToString(SqlHelper.sqlTongJiDanWeiGCBiaoSuanReportDWGLF_DH, AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid })), decimal.Zero);
                if (IsPriceError(DanWeiGuanLiFei, ReportDWGLF))
                {
                    // DataTable.Select searches MethErrorItem for an error of type __DWGZJError
                    // already recorded for this DanWeiGuid. A new row is inserted only when none
                    // is found, so this method never adds a second error of that type for the same
                    // unit.
                    if (MethErrorItem.Select("MathCheckType='" + __DWGZJError + "' and DanWeiGuid='" + DanWeiGuid + "'").Length == 0)
                    {
                        // The difference is DanWeiGuanLiFei minus ReportDWGLF. For example, 500
                        // against 480 records 20.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "其他项目清单-单位工程总价", "", __DWGZJError, "",
						"单位工程“报价清单-其他项目清单-单位工程总价”与总表“其他项目清单”中单位工程项的不相符", ReportDWGLF, DanWeiGuanLiFei, __元, QDDanWei,
						DanWeiGuanLiFei - ReportDWGLF);
                    }
                }
			}
		}
	}
}
