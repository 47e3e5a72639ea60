/*
 * Overrides CheckItem to compare, for one DanWeiGCNo, the ZB entries loaded for a BiaoDuanGuid
 * with the TB entries loaded for that BiaoDuanGuid and DanWeiGuid, matched by dictionary key. Each
 * mismatch adds a row to dtError_OtherItem through InsertError_OtherItem, and GetTiaoZhengJE
 * supplies the amount column. A mismatch is a ZB key missing from TB, a TB key missing from ZB, or
 * a matched pair whose name, unit or ZdJe differs. A second TB query then adds one row per entry
 * from GetRepeatQD, and the table is bulk-saved in batches of 500 only when it holds rows. The
 * inherited lstZBs and lstTBs are loaded only while null, so later calls reuse them.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data.Common;


namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKZanLieJEMX_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKZanLieJEMX
    {

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The table is created once and cleared on later calls, so each call saves only the
            // rows it added itself.
            if (dtError_OtherItem == null)
                dtError_OtherItem = base.BeginInsert(tableName, this.fieldList);
            else
                dtError_OtherItem.Clear();
            Dictionary<String, PingBiao_ZB_ZanLieJEMX> lstZBs1 = null;
            if (lstZBs == null)
                lstZBs = new PingBiao_ZB_ZanLieJEMX(this).GetItems(BiaoDuanGuid);
            // A DanWeiGCNo with no ZB entries gets an empty dictionary, so none of its TB entries
            // find a match below.
            if (lstZBs.ContainsKey(DanWeiGCNo))
                lstZBs1 = lstZBs[DanWeiGCNo];
            else
                lstZBs1 = new Dictionary<string, PingBiao_ZB_ZanLieJEMX>();
            Dictionary<String, PingBiao_TB_ZanLieJEMX> lstTBs1 = null;

            if (lstTBs == null)
                lstTBs = new PingBiao_TB_ZanLieJEMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            // With no TB entries for this DanWeiGCNo, every ZB entry under it is reported by the
            // first loop.
            if (lstTBs.ContainsKey(DanWeiGCNo))
                lstTBs1 = lstTBs[DanWeiGCNo];
            else
                lstTBs1 = new Dictionary<string, PingBiao_TB_ZanLieJEMX>();

            // First pass: for ZB entries with no TB entry of the same key, the ZB name goes in the
            // ZB value column, the TB value stays empty, and the difference count is 1.
            foreach (KeyValuePair<string, PingBiao_ZB_ZanLieJEMX> de in lstZBs1)
            {
                if (!lstTBs1.ContainsKey(de.Key))
                {
                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, de.Value.DanWeiGCNO, de.Value.DanWeiGCName, DanWeiGuid, DanWeiName, de.Value.Xh, de.Value.Mc, "", de.Value.Mc, 1, this.GetTiaoZhengJE(de.Value.Xh, DanWeiGCNo, DanWeiGuid, "不得删除表中数据"), "预算金额(元)", "清单", "清单被删除!", 0);
                }
            }

            foreach (KeyValuePair<string, PingBiao_TB_ZanLieJEMX> th in lstTBs1)
            {
                string thItemNo = th.Value.Xh;
                string thItemName = th.Value.Mc;
                string thDanWei = th.Value.Dw;
                decimal thDanJia = Convert.ToDecimal(th.Value.ZdJe);


                string checkInfo = "";
                string ZBItemvalue = "";
                string TBItemValue = "";


                // dicZBZanLieJEMXDv maps DanWeiGCNo, then item number, to a flag. The three guards
                // let a missing dictionary or key fall through to the comparison.
                if (dicZBZanLieJEMXDv != null && dicZBZanLieJEMXDv.ContainsKey(DanWeiGCNo) && dicZBZanLieJEMXDv[DanWeiGCNo].ContainsKey(thItemNo))
                {
                    if (dicZBZanLieJEMXDv[DanWeiGCNo][thItemNo])
                    {
                        return;
                    }
                }

                // For a TB entry with no ZB counterpart, the TB name goes in the TB value column
                // and its Row_ID is passed along.
                if (!lstZBs1.ContainsKey(th.Key))
                {
                    this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, th.Value.DanWeiGCNO, th.Value.DanWeiGCName, DanWeiGuid, DanWeiName, th.Value.Xh, th.Value.Mc, th.Value.Mc, "", 1, this.GetTiaoZhengJE(th.Value.Xh, th.Value.DanWeiGCNO, DanWeiGuid, "不得新增表中数据"), "预算金额(元)", "清单", "清单被删除!", th.Value.Row_ID);
                }
                else
                {
                    // Names and units are compared after ComFunction.FormatSpecialStr on both
                    // sides, and amounts after FormatXiaoShuCount with 2. Each difference appends
                    // a label with a trailing comma, plus a "label：value，" pair to both value
                    // strings.
                    if (ComFunction.FormatSpecialStr(thItemName) != ComFunction.FormatSpecialStr(lstZBs1[th.Key].Mc))
                    {
                        checkInfo += "名称,";
                        ZBItemvalue += "名称：" + lstZBs1[th.Key].Mc + "，";
                        TBItemValue += "名称：" + thItemName + "，";
                    }
                    if (ComFunction.FormatSpecialStr(thDanWei) != ComFunction.FormatSpecialStr(lstZBs1[th.Key].Dw))
                    {
                        checkInfo += "单位,";
                        ZBItemvalue += "单位：" + lstZBs1[th.Key].Dw + "，";
                        TBItemValue += "单位：" + thDanWei + "，";
                    }
                    if (ComFunction.FormatXiaoShuCount(thDanJia, 2) != ComFunction.FormatXiaoShuCount(lstZBs1[th.Key].ZdJe, 2))
                    {
                        checkInfo += "最低金额,";
                        ZBItemvalue += "最低金额：" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(lstZBs1[th.Key].ZdJe), 2) + "，";
                        TBItemValue += "最低金额：" + ComFunction.FormatXiaoShuCount(thDanJia, 2) + "，";
                    }

                    // Example: if name and unit differ, "名称,单位," is trimmed to "名称,单位" and
                    // prefixed to "清单名称,单位". Splitting that on ',' gives 2, which is the count
                    // passed below.
                    if (checkInfo.EndsWith(","))
                    {
                        checkInfo = checkInfo.Substring(0, checkInfo.Length - 1);
                    }
                    if (!string.IsNullOrEmpty(checkInfo))
                    {
                        checkInfo = "清单" + checkInfo;
                    }
                    if (checkInfo != "")
                    {
                        this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, th.Value.DanWeiGCNO, th.Value.DanWeiGCName, DanWeiGuid, DanWeiName, thItemNo, thItemName, TBItemValue, ZBItemvalue, checkInfo.Split(','.ToString().ToCharArray()).Length, this.GetTiaoZhengJE(thItemNo, th.Value.DanWeiGCNO, DanWeiGuid, checkInfo), "预算金额(元)", "清单", checkInfo, th.Value.Row_ID);
                    }
                }
            }

            //检查重复
            PingBiao_TB_ZanLieJEMX TBMX = new PingBiao_TB_ZanLieJEMX(this);
            // A fresh TB instance loads entries for this BiaoDuanGuid, DanWeiGCNo and DanWeiGuid
            // apart from the cached lstTBs, and GetRepeatQD yields the entries reported as
            // duplicated.
            TBMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

            foreach (PingBiao_TB_ZanLieJEMX modelMX in TBMX.GetRepeatQD())
            {
                // Duplicate rows take unit name and GUID from the entry itself rather than from
                // the parameters, and their amount is 0.
                this.InsertError_OtherItem(ref this.dtError_OtherItem, BiaoDuanGuid, modelMX.DanWeiGCNO, modelMX.DanWeiGCName, modelMX.DanWeiGuid, modelMX.DanWeiName, modelMX.Xh, modelMX.Mc, "", "", 1, 0, "预算金额(元)", "清单", "序号重复!", 0);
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
