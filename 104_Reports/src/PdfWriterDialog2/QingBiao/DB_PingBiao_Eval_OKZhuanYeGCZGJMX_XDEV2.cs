/*
 * Overrides CheckItem to compare, for one DanWeiGCNo, the ZB entries loaded for a BiaoDuanGuid
 * with the TB entries for that BiaoDuanGuid and DanWeiGuid, matched by key. It records each
 * mismatch as a row in dtError_OtherItem via InsertError_OtherItem. A mismatch is a ZB entry
 * absent from TB, a TB entry absent from ZB, or a matched pair whose Mc, Gcnr or Je differs. A
 * second TB query adds one row per entry GetRepeatQD returns. The error table is created once and
 * cleared on later calls, the cached lstZBs and lstTBs load only while null, and rows are
 * bulk-saved 500 at a time only when any exist.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao;
using System.Data.Common;
using Alvorio.PingBiao.QingBiao.Entity;


namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKZhuanYeGCZGJMX_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZhuanYeGCZGJMX
    {
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (dtError_OtherItem == null)
                dtError_OtherItem = base.BeginInsert(tableName, this.fieldList);
            else
                dtError_OtherItem.Clear();
            Dictionary<String, PingBiao_ZB_ZhuanYeGCZGJ> lstZBs1 = null;
            if (lstZBs == null)
                lstZBs = new PingBiao_ZB_ZhuanYeGCZGJ(this).GetItems(BiaoDuanGuid);
            // If the DanWeiGCNo has no ZB entries, an empty dictionary stands in, so no TB entry
            // finds a match.
            if (lstZBs.ContainsKey(DanWeiGCNo))
                lstZBs1 = lstZBs[DanWeiGCNo];
            else
                lstZBs1 = new Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>();
            Dictionary<String, PingBiao_TB_ZhuanYeGCZGJMX> lstTBs1 = null;

            if (lstTBs == null)
                lstTBs = new PingBiao_TB_ZhuanYeGCZGJMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            // If the DanWeiGCNo has no TB entries, every ZB entry under it is reported by the next
            // loop.
            if (lstTBs.ContainsKey(DanWeiGCNo))
                lstTBs1 = lstTBs[DanWeiGCNo];
            else
                lstTBs1 = new Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>();

            foreach (KeyValuePair<string, PingBiao_ZB_ZhuanYeGCZGJ> de in lstZBs1)
            {
                if (!lstTBs1.ContainsKey(de.Key))
                {
                    // Each ZB entry missing from TB gives one row: the ZB name in the ZB value
                    // column, an empty TB value, count 1 and Row_ID 0.
                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, de.Value.DanWeiGCNO, de.Value.DanWeiGCName, DanWeiGuid, DanWeiName, de.Value.Xh, de.Value.Mc, "", de.Value.Mc, 1, this.GetTiaoZhengJE(de.Value.Xh, de.Value.DanWeiGCNO, DanWeiGuid, "不得删除表中数据"), "预算金额(元)", "专业工程暂估价明细", "不得删除表中数据", 0);
                }
            }

            // These are declared once outside the loop and reset at the top of each iteration, so
            // no text carries over between entries.
            string TBItemNo, TBItemName, TBItemGCNR;
            decimal TBJE;
            string checkInfo, ZBItemvalue, TBItemValue;
            foreach (KeyValuePair<string, PingBiao_TB_ZhuanYeGCZGJMX> th in lstTBs1)
            {   //对每条信息进行检查，把不符合要求的信息记录下来
                TBItemNo = th.Value.Xh;
                TBItemName = th.Value.Mc;
                TBItemGCNR = th.Value.Gcnr;
                TBJE = Convert.ToDecimal(th.Value.Je);



                checkInfo = "";
                ZBItemvalue = "";
                TBItemValue = "";


                // dicZBZhuanYeGCZGJMXDv maps DanWeiGCNo, then item number, to a flag. Each lookup
                // is guarded, so a missing dictionary or key goes straight to the comparison.
                if (dicZBZhuanYeGCZGJMXDv != null && dicZBZhuanYeGCZGJMXDv.ContainsKey(DanWeiGCNo) && dicZBZhuanYeGCZGJMXDv[DanWeiGCNo].ContainsKey(TBItemNo))
                {
                    if (dicZBZhuanYeGCZGJMXDv[DanWeiGCNo][TBItemNo])
                    {
                        return;
                    }
                }

                // A TB entry whose key is absent from ZB is reported as added, carrying its name
                // in the TB value column and its Row_ID.
                if (!lstZBs1.ContainsKey(th.Key))
                {

                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, th.Value.DanWeiGCNO, th.Value.DanWeiGCName, DanWeiGuid, DanWeiName, TBItemNo, TBItemName, th.Value.Mc, "", 1, this.GetTiaoZhengJE(TBItemNo, th.Value.DanWeiGCNO, DanWeiGuid, "不得新增表中数据"), "预算金额(元)", "专业工程暂估价明细", "不得新增表中数据", th.Value.Row_ID);
                }
                else
                {
                    //检查
                    if (ComFunction.FormatSpecialStr(TBItemName) != ComFunction.FormatSpecialStr(lstZBs1[th.Key].Mc))
                    {
                        checkInfo += "名称,";
                        ZBItemvalue += "名称：" + lstZBs1[th.Key].Mc + "，";
                        TBItemValue += "名称：" + TBItemName + "，";
                    }
                    // Gcnr is compared after FormatSpecialStr on both sides, like the name, but it
                    // is labelled 特征 in the message.
                    if (ComFunction.FormatSpecialStr(TBItemGCNR) != ComFunction.FormatSpecialStr(lstZBs1[th.Key].Gcnr))
                    {
                        checkInfo += "特征,";
                        ZBItemvalue += "特征：" + lstZBs1[th.Key].Gcnr + "，";
                        TBItemValue += "特征：" + TBItemGCNR + "，";
                    }
                    // Amounts are compared through FormatXiaoShuCount with 2, and the same
                    // formatted values are written into both value strings.
                    if (ComFunction.FormatXiaoShuCount(TBJE, 2) != ComFunction.FormatXiaoShuCount(lstZBs1[th.Key].Je, 2))
                    {
                        checkInfo += "最低金额,";
                        ZBItemvalue += "最低金额：" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZBs1[th.Key].Je), 2) + "，";
                        TBItemValue += "最低金额：" + ComFunction.FormatXiaoShuCount(TBJE, 2) + "，";
                    }


                    // Example: if Gcnr and Je differ, "特征,最低金额," is trimmed and prefixed to
                    // "专业工程暂估价明细特征,最低金额". Splitting on ',' then gives the count 2.
                    if (checkInfo.EndsWith(","))
                    {
                        checkInfo = checkInfo.Substring(0, checkInfo.Length - 1);
                    }
                    if (!string.IsNullOrEmpty(checkInfo))
                    {
                        checkInfo = "专业工程暂估价明细" + checkInfo;
                    }
                    if (checkInfo != "")
                    {
                        // The prefixed text serves both as the message and as the key handed to
                        // GetTiaoZhengJE for the amount.
                        this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, th.Value.DanWeiGCNO, th.Value.DanWeiGCName, DanWeiGuid, DanWeiName, TBItemNo, TBItemName, TBItemValue, ZBItemvalue, checkInfo.Split(','.ToString().ToCharArray()).Length, this.GetTiaoZhengJE(TBItemNo, th.Value.DanWeiGCNO, DanWeiGuid, checkInfo), "预算金额(元)", "专业工程暂估价明细", checkInfo, th.Value.Row_ID);
                    }
                }
            }

            //检查重复
            PingBiao_TB_ZhuanYeGCZGJMX TBMX = new PingBiao_TB_ZhuanYeGCZGJMX(this);
            // A separate TB instance reloads entries for this BiaoDuanGuid, DanWeiGCNo and
            // DanWeiGuid, independent of lstTBs. GetRepeatQD then yields those reported under
            // "项目名称重复!".
            TBMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

            foreach (PingBiao_TB_ZhuanYeGCZGJMX modelMX in TBMX.GetRepeatQD())
            {
                // Duplicate rows use the entry's own unit fields, an amount of 0 and empty value
                // columns.
                this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, modelMX.DanWeiGCNO, modelMX.DanWeiGCName, modelMX.DanWeiGuid, modelMX.DanWeiName, modelMX.Xh, modelMX.Mc, "", "", 1, 0, "预算金额(元)", "专业工程暂估价明细", "项目名称重复!", 0);
            }

            //插入数据
            if (dtError_OtherItem.Rows.Count > 0)
                base.ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, this.tableName, 500, this.fieldList);
            //清楚ZB，TB信息
            lstZBs1.Clear();
            lstTBs1.Clear();
            lstZBs1 = null;
            lstTBs1 = null;
        }
    }
}
