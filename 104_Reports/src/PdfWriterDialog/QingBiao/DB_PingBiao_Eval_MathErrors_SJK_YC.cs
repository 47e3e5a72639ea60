/*
 * Cross-checks bid price figures for one BiaoDuanGuid and DanWeiGuid pair by reading pairs of
 * values from different tables and recording a math-error row whenever two figures that must agree
 * differ. Each MathCheck override runs its own SQL queries. It then pulls one value per
 * DanWeiGCNo, either through the LoopDanWeiGC or LoopDXGC callbacks or by walking result rows, and
 * hands the pair to IsPriceError. IsPriceError rounds both sides to six places and applies an
 * absolute or relative test chosen by the configured MathCheckMothed. Every mismatch is appended
 * to the shared MethErrorItem through InsertError_MathError by ref, so all checks accumulate into
 * the same table. BiaoDuanGuid and DanWeiGuid enter SQL text only after EscapeSql doubles their
 * quotes.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Database.Coefficient;
using Alvorio.PingBiao.QingBiao.Eco;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PdfWriterDialog.QingBiao
{
    /// <summary>
    /// Reuses the base class helpers ExecuteDataView, ExecuteToString, GetDvValue,
    /// InsertError_MathError and the MethErrorItem table; only the check bodies, the comparison
    /// rule and the quoting helper are defined here.
    /// </summary>
    public class DB_PingBiao_Eval_MathErrors_SJK_YC : DB_PingBiao_Eval_MathErrors
    {
        /// <summary>
        /// Runs six independent comparisons in sequence, one LoopDanWeiGC pass each, for a single
        /// DanWeiGuid. d and d2 are locals captured by every callback, so each pass overwrites
        /// them. In every InsertError_MathError call here d2 goes before d and the stored
        /// difference is d - d2, e.g. d = 1200, d2 = 1000 records 200.
        /// </summary>
        protected override void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            DataView dataView = new DataView();
            decimal d = 0m;
            decimal d2 = 0m;
            // DV_BiaoDuanGCT keeps only rows with IsComputeTotalPrice=0, while the next view has
            // the same filter without it; the first pass compares TenderTotalPrice from the
            // unrestricted set with TotalPrice from the restricted one.
            DataView DV_BiaoDuanGCT = this.ExecuteDataView("select * from PB_ProjectClearTree where DuanWeiType like '%Part_00%' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and IsComputeTotalPrice=0");
            DataView DV_BiaoDuanShuLiang = this.ExecuteDataView("select * from PB_ProjectClearTree where DuanWeiType like '%Part_00%' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(DV_BiaoDuanShuLiang, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TenderTotalPrice").ToDecimalNew(0m);
                d2 = this.GetDataViewValue(DV_BiaoDuanGCT, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "工程量清单值", "【必须相等】单位工程" + DanWeiGCName, "单位工程量清单值", d2, d, "0", "0", d - d2,"", "",0,0,0,0,0,0,0);
                }
            });
            DataView dataView2 = this.ExecuteDataView("select * from PB_BQ_JGC where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType = 'Part_003' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            DataView dataView3 = this.ExecuteDataView("select * from PB_BQ_ClearView_Item where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType = 'Part_003' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                // The left side is a sum of two sources, ZanLiSum from PB_BQ_JGC plus GongBuSum
                // from PB_BQ_ClearView_Item, e.g. 800 + 150 = 950, checked against
                // ArchiveTotalPrice of the IsComputeTotalPrice=0 tree rows.
                d = this.GetDvValue(dataView2, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ZanLiSum").ToDecimalNew(0m);
                decimal decimalNew = this.GetDvValue(dataView3, "DanWeiGCNo = '" + DanWeiGCNo + "'", "GongBuSum").ToDecimalNew(0m);
                d = d + decimalNew;
                d2 = this.GetDataViewValue(DV_BiaoDuanGCT, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "暂估价+', '+'工程设备费", "【必须相等】若招标人另行分包材料工程设备，应计入合同价；工程设备清单中含计日工、暂估价主材，应在暂估价、计日工表格中剔除入此表。", "清单报价表-归档定额合价", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
            // Reassigning DV_BiaoDuanShuLiang is harmless only because the first LoopDanWeiGC pass
            // has already finished; its callback captured the variable itself, not the view, so
            // running that callback after this line would read PB_BQ_SumGrand instead.
            DV_BiaoDuanShuLiang = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType = 'Part_003' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(DV_BiaoDuanShuLiang, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ZanLiSum").ToDecimalNew(0m);
                d2 = this.GetDataViewValue(DV_BiaoDuanGCT, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TenderTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "暂估价+', '+'工程设备费", "【必须相等】若招标人另行分包材料工程设备，应计入合同价；工程设备清单中含计日工、暂估价主材，应在暂估价、计日工表格中剔除入此表。", "工程量清单值", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
            // Both views drop rows with an empty DanWeiGCNo, so only rows tied to a specific
            // DanWeiGCNo can be matched by the filters below; this pass compares ArchiveTotalPrice
            // across the two tables for every BiaoDuanType.
            DataView dataView4 = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and DanWeiGCNo <> ''");
            DataView dataView5 = this.ExecuteDataView("select * from PB_BQ_JGC where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and DanWeiGCNo <> ''");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(dataView4, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice").ToDecimalNew(0m);
                d2 = this.GetDvValue(dataView5, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "清单报价表-归档定额合价", "【必须相等】单位工程" + DanWeiGCName, "单位工程量清单归档定额", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
            // This pass compares ZanLiSum from the summary table against YuanJiaTotalPrice from
            // PB_BQ_JGC, both limited to BiaoDuanType Part_003.
            DataView dataView6 = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and BiaoDuanType = 'Part_003'");
            DataView dataView7 = this.ExecuteDataView("select * from PB_BQ_JGC where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and BiaoDuanType = 'Part_003'");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(dataView6, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ZanLiSum").ToDecimalNew(0m);
                d2 = this.GetDvValue(dataView7, "DanWeiGCNo = '" + DanWeiGCNo + "'", "YuanJiaTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "清单报价表-工程量清单(元)", "【必须相等】单位工程" + DanWeiGCName, "清单报价表-材料暂估价表", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
            // Here BiaoDuanType uses LIKE '%Part_00%', so any type containing that text qualifies,
            // not only Part_003; in SQL LIKE the underscore also matches any single character.
            DataView dataView8 = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and BiaoDuanType like '%Part_00%'");
            DataView dataView9 = this.ExecuteDataView("select * from PB_BQ_JGC where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGCNo <> ''");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(dataView8, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TotalPrice").ToDecimalNew(0m);
                d2 = this.GetDvValue(dataView9, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "工程量清单值", "【必须相等】单位工程" + DanWeiGCName, "清单报价表-专业工程暂估价表", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
            // The final pass has no BiaoDuanType filter and compares TotalPrice of item rows with
            // ArchiveTotalPrice of tree rows restricted to IsComputeTotalPrice=0.
            DataView dataView10 = this.ExecuteDataView("select * from PB_BQ_ClearView_Item where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            DataView dataView11 = this.ExecuteDataView("select * from PB_ProjectClearTree where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and IsComputeTotalPrice=0");
            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                d = this.GetDvValue(dataView10, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TotalPrice").ToDecimalNew(0m);
                d2 = this.GetDvValue(dataView11, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "工程量清单值", "【必须相等】单位工程" + DanWeiGCName, "清单报价表-计日工表", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
        }

        /// <summary>
        /// Makes a single comparison per DanWeiGCNo: TotalPrice from PB_ProjectFeeTree (key)
        /// against TotalPrice from PB_BQ_SumGrand (num). num is passed first and the stored
        /// difference is key - num; e.g. key 5000 and num 4990 record 10.
        /// </summary>
        protected override void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            DataView DV_BiaoDuanGCT = this.ExecuteDataView("select * from PB_ProjectFeeTree where DuanWeiType like '%Part_00%' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            DataView DV_BiaoDuanShuLiang = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");

            this.LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                decimal key = this.GetDvValue(DV_BiaoDuanGCT, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TotalPrice").ToDecimalNew(0m);

                decimal num = this.GetDvValue(DV_BiaoDuanShuLiang, "DanWeiGCNo = '" + DanWeiGCNo + "'", "TotalPrice").ToDecimalNew(0m);
                if (this.IsPriceError(key, num, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "建设项目竣工结算", "【必须相等】单位工程" + DanWeiGCName, "单位工程竣工结算", num, key, "0", "0", key - num, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            });
        }

        /// <summary>
        /// Makes three row-by-row passes over PB_BQ_SumGrand rows with nonzero TotalPrice. Each
        /// pass compares TotalPrice with YuanJiaTotalPrice and differs only in the suffix appended
        /// to the reason text. DanWeiGCNo and DanWeiGCName come from the row itself rather than
        /// from a loop callback. Because of the TotalPrice &lt;&gt; 0 condition, a row whose total
        /// is zero never produces an error, even when YuanJiaTotalPrice is nonzero.
        /// </summary>
        protected override void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            decimal d = 0m;
            decimal d2 = 0m;
            DataView DV_WF = new DataView();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select * from PB_BQ_SumGrand where BiaoDuanGuid ='" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' AND TotalPrice <>0");
            DV_WF = this.ExecuteDataView(stringBuilder.ToString());
            for (int i = 0; i < DV_WF.Count; i++)
            {
                // Both sides are rounded to two places away from zero first, so 10.005 becomes
                // 10.01 and 10.004 becomes 10.00; values that round to the same cent compare equal
                // before IsPriceError applies its own six-place rounding.
                d = Math.Round(DV_WF[i]["TotalPrice"].ToString().ToDecimalNew(0m), 2, MidpointRounding.AwayFromZero);
                d2 = Math.Round(DV_WF[i]["YuanJiaTotalPrice"].ToString().ToDecimalNew(0m), 2, MidpointRounding.AwayFromZero);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DV_WF[i]["DanWeiGCNo"].ToString(), DV_WF[i]["DanWeiGCName"].ToString(), "标段合计", "【必须相等】单位工程" + DV_WF[i]["DanWeiGCName"].ToString() + "材料暂估价", "标段合计", d2, d, "0", "0", d - d2,"", "",0,0,0,0,0,0,0);
                }
            }
            StringBuilder stringBuilder2 = new StringBuilder();
            stringBuilder2.Append("select * from PB_BQ_SumGrand where BiaoDuanGuid ='" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' AND TotalPrice <>0");
            DV_WF = this.ExecuteDataView(stringBuilder2.ToString());
            for (int j = 0; j < DV_WF.Count; j++)
            {
                d = Math.Round(DV_WF[j]["TotalPrice"].ToString().ToDecimalNew(0m), 2, MidpointRounding.AwayFromZero);
                d2 = Math.Round(DV_WF[j]["YuanJiaTotalPrice"].ToString().ToDecimalNew(0m), 2, MidpointRounding.AwayFromZero);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DV_WF[j]["DanWeiGCNo"].ToString(), DV_WF[j]["DanWeiGCName"].ToString(), "标段合计", "【必须相等】单位工程" + DV_WF[j]["DanWeiGCName"].ToString() + "专业工程暂估价", "标段合计", d2, d, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            }
            StringBuilder stringBuilder3 = new StringBuilder();
            stringBuilder3.Append("select * from  PB_BQ_SumGrand where BiaoDuanGuid ='" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' ANd TotalPrice<>0");
            DV_WF = this.ExecuteDataView(stringBuilder3.ToString());
            for (int k = 0; k < DV_WF.Count; k++)
            {
                d = Math.Round(DV_WF[k]["TotalPrice"].ToString().ToDecimalNew(0m), 2, MidpointRounding.AwayFromZero);
                // Only TotalPrice is rounded in this pass; YuanJiaTotalPrice keeps full precision,
                // so 10.00 against 10.004 differs by 0.004 here, where the earlier passes would
                // have seen 10.00 on both sides.
                decimal num = DV_WF[k]["YuanJiaTotalPrice"].ToString().ToDecimalNew(0m);
                if (this.IsPriceError(d, num, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DV_WF[k]["DanWeiGCNo"].ToString(), DV_WF[k]["DanWeiGCName"].ToString(), "标段合计", "【必须相等】单位工程" + DV_WF[k]["DanWeiGCName"].ToString() + "计日工", "标段合计", num, d, "0", "0", d - num, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Checks that a row's TotalPrice equals the sum of its five YuanJia component columns. The
        /// check runs first over all Part_00-like types and then again for Part_003 only, so a
        /// Part_003 row can be reported by both passes with different reason suffixes. Here d is
        /// passed before d2, the reverse of the other checks.
        /// </summary>
        protected override void MathCheck4(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            decimal d = 0m;
            decimal d2 = 0m;
            DataView dataView = new DataView();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and BiaoDuanType like '%Part_00%' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and DanWeiGCNo <> ''");
            dataView = this.ExecuteDataView(stringBuilder.ToString());
            for (int i = 0; i < dataView.Count; i++)
            {
                // Example: YuanJiaTotalPrice 100, YuanJiaDNCLTotalPrice 20, YuanJiaZGCLTotalPrice
                // 5 and the other two 0 give d = 125; a TotalPrice of 125 passes, while 124 is
                // reported with difference 1.
                d = dataView[i]["YuanJiaTotalPrice"].ToString().ToDecimalNew(0m) + dataView[i]["YuanJiaDNCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[i]["YuanJiaZGCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[i]["YuanJiaFCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[i]["YuanJiaFZJXTotalPrice"].ToString().ToDecimalNew(0m);
                d2 = dataView[i]["TotalPrice"].ToString().ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dataView[i]["DanWeiGCNo"].ToString(), dataView[i]["DanWeiGCName"].ToString(), "标段合计", "【必须相等】单位工程" + dataView[i]["DanWeiGCName"].ToString() + "含税合计", "标段合计", d, d2, "0", "0", d - d2, "", "", 0, 0, 0, 0, 0, 0, 0);
                }
            }
            StringBuilder stringBuilder2 = new StringBuilder();
            stringBuilder2.Append("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGCNo <> '' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "' and BiaoDuanType = 'Part_003'");
            dataView = this.ExecuteDataView(stringBuilder2.ToString());
            for (int j = 0; j < dataView.Count; j++)
            {
                // Computes the same five-column sum as the first pass, now only for Part_003 rows
                // with a non-empty DanWeiGCNo.
                d = dataView[j]["YuanJiaTotalPrice"].ToString().ToDecimalNew(0m) + dataView[j]["YuanJiaDNCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[j]["YuanJiaZGCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[j]["YuanJiaFCLTotalPrice"].ToString().ToDecimalNew(0m) + dataView[j]["YuanJiaFZJXTotalPrice"].ToString().ToDecimalNew(0m);
                d2 = dataView[j]["TotalPrice"].ToString().ToDecimalNew(0m);
                if (this.IsPriceError(d, d2, DanWeiGuid))
                {
                    // This insert also fills the trailing arguments from the row: TenderTotalPrice
                    // as two strings and a decimal, then ArchiveTotalPrice, ZanLiSum, GongBuSum,
                    // the DNCL and ZGCL component prices and TotalPrice. Other calls pass empty
                    // strings and zeros there.
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, dataView[j]["DanWeiGCNo"].ToString(), dataView[j]["DanWeiGCName"].ToString(), "标段合计", "【必须相等】单位工程" + dataView[j]["DanWeiGCName"].ToString() + "工程设备费", "标段合计", d, d2, "0", "0", d - d2, dataView[j]["TenderTotalPrice"].ToString(), dataView[j]["TenderTotalPrice"].ToString(), dataView[j]["TenderTotalPrice"].ToString().ToDecimalNew(0m), dataView[j]["ArchiveTotalPrice"].ToString().ToDecimalNew(0m), dataView[j]["ZanLiSum"].ToString().ToDecimalNew(0m), dataView[j]["GongBuSum"].ToString().ToDecimalNew(0m), dataView[j]["YuanJiaDNCLTotalPrice"].ToString().ToDecimalNew(0m), dataView[j]["YuanJiaZGCLTotalPrice"].ToString().ToDecimalNew(0m), dataView[j]["TotalPrice"].ToString().ToDecimalNew(0m));
                }
            }

        }

        /// <summary>
        /// Compares two SQL aggregates for the whole DanWeiGuid rather than per DanWeiGCNo. One is
        /// the sum of three price columns over two DuLiYuanJiaType codes; the other is the
        /// SzhtotalPrice sum for a single SzhName.
        /// </summary>
        protected override void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            decimal d = 0m;
            decimal d2 = 0m;
            DataView dataView = new DataView();
            d = this.ExecuteToString("select sum(SzhPrice+YzcqPrice+FnjsfPrice) from PB_RQ_ExpressionResult_Price where DuLiYuanJiaType in ('Part_020040','Part_020060') and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'").ToDecimalNew(0m);
            d2 = this.ExecuteToString("select sum(SzhtotalPrice) from PB_BQ_Table01_SzhTotal where SzhName = '暂列金额' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'").ToDecimalNew(0m);
            // The Select on MethErrorItem suppresses a second row with this DanWeiGuid and reason
            // text; MathCheckDXGC inserts the same reason with the same guard, so whichever runs
            // first for a DanWeiGuid is the only one recorded.
            if (this.IsPriceError(d, d2, DanWeiGuid) && this.MethErrorItem.Select("DanWeiGuid = '" + DanWeiGuid + "' and ErrorReason='【必须相等】报价金额中的【暂列金额】'").Length == 0)
            {
                this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "标段合计", "【必须相等】报价金额中的【暂列金额】", "待确认价与计价中的预备金合计", d2, d, "0", "0", d - d2, "","", 0, 0, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// For each entry given by LoopDXGC, compares ArchiveTotalPrice from two Part_003 views of
        /// PB_BQ_SumGrand. It then compares two SzhtotalPrice aggregates for the whole DanWeiGuid,
        /// using the same duplicate guard as MathCheck5.
        /// </summary>
        protected override void MathCheckDXGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            DataView dataView_BDGC = new DataView();
            DataView dataView_DWGC = new DataView();
            decimal dWPrice = 0m;
            decimal dDPrice = 0m;
            dataView_BDGC = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGCNo <> '' and BiaoDuanType = 'Part_003' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'");
            dataView_DWGC = this.ExecuteDataView("select * from PB_BQ_SumGrand where BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGCNo <> ''  and BiaoDuanType = 'Part_003' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'") ;
            this.LoopDXGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                dWPrice = 0m;
                dDPrice = 0m;
                dWPrice = (this.GetDvValue(dataView_BDGC, "DanWeiGCNo = '" + DanWeiGCNo + "' ", "ArchiveTotalPrice")).ToDecimalNew(0m);
                dDPrice = (this.GetDvValue(dataView_DWGC, "DanWeiGCNo = '" + DanWeiGCNo + "'", "ArchiveTotalPrice")).ToDecimalNew(0m);
                if (this.IsPriceError(dWPrice, dDPrice, DanWeiGuid))
                {
                    this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, "标段共性工程费", "单项工程" + DanWeiGCName + "的取费清单", "单项工程项目表-归档定额合价", dDPrice, dWPrice, "0", "0", dWPrice - dDPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
                }

            });

            // The left sum includes rows for either SzhName, while the right sum includes only
            // one, so the two differ by exactly the total of the second name's rows: 5000 and 300
            // give 5300 against 5000, a recorded difference of 300.
            dWPrice = (this.ExecuteToString(string.Concat(new string[]
            {
            "select sum(SzhtotalPrice) from PB_BQ_Table01_SzhTotal where (SzhName = '暂列金额' or SzhName = '材料设备采购保管费') and BiaoDuanGuid = '",
            EscapeSql(BiaoDuanGuid),
            "' and DanWeiGuid = '",
            EscapeSql(DanWeiGuid),
            "'"
            }))).ToDecimalNew(0m);
            dDPrice = this.ExecuteToString("select sum(SzhtotalPrice) from PB_BQ_Table01_SzhTotal where SzhName = '暂列金额' and BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "' and DanWeiGuid = '" + EscapeSql(DanWeiGuid) + "'").ToDecimalNew(0m);
            if (this.IsPriceError(dWPrice, dDPrice, DanWeiGuid) && this.MethErrorItem.Select("DanWeiGuid = '" + DanWeiGuid + "' and ErrorReason='【必须相等】报价金额中的【暂列金额】'").Length == 0)
            {
                this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, "", "", "标段共性工程费", "【必须相等】报价金额中的【暂列金额】", "待确认价与计价中的预备金合计", dDPrice, dWPrice, "0", "0", dWPrice - dDPrice, "", "", 0, 0, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns true when the two amounts count as unequal. Both are first rounded to six places
        /// away from zero, so 100.0000004 and 100 compare as equal. When MathCheckMothed equals the
        /// given string, the absolute difference is compared with Coefficient.Decimal0. Otherwise
        /// the relative difference against TotalPrice is used, e.g. 101 against 100 gives 0.01,
        /// which is tested against the same threshold.
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice, string DanWeiGuid)
        {
            bool result = false;
            SumTotalPrice = Math.Round(SumTotalPrice, 6, MidpointRounding.AwayFromZero);
            TotalPrice = Math.Round(TotalPrice, 6, MidpointRounding.AwayFromZero);
            if (base.QingBiaoCfg.MathCheckMothed == "算式计算")
            {
                if (Math.Abs(SumTotalPrice - TotalPrice) > Coefficient.Decimal0)
                {
                    result = true;
                }
            }
            else
            {
                // When TotalPrice equals Coefficient.Decimal0, the relative branch skips the
                // division and reports no error, whatever SumTotalPrice is.
                if (TotalPrice != Coefficient.Decimal0)
                {
                    if (Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > Coefficient.Decimal0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null passes through as null. Every BiaoDuanGuid and DanWeiGuid placed in
        /// the SQL text above goes through it.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
