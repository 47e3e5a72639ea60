/*
 * Compares a bidder's reported material price list for one unit project against the reference list
 * and writes each discrepancy as a row in an error table that is bulk-saved at the end. Both lists
 * are dictionaries for this unit project code, taken from the inherited caches when they hold the
 * code and otherwise loaded for this unit. Entries are matched by dictionary key. Three passes
 * feed the same table in order: reference items with no reported match, reported items that are
 * missing from or differ from the reference, and reported entries that a freshly loaded model
 * flags as repeated.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKCaiLiaoZGMX_XDEV2 : DB_PingBiao_Eval_OKCaiLiaoZGMX
    {
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // A new table is built on every call, so rows from an earlier unit project are not
            // saved again.
            DataTable dt = BeginInsert(tableName, fieldList);

            Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> zhmxItems = null;
            // The cache is used only when it already holds this unit project code; otherwise the
            // reference items are read by section and unit code alone, without the reporting unit.
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo))
                zhmxItems = lstZBs[DanWeiGCNo];
            else
                zhmxItems = new PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid, DanWeiGCNo);

            Dictionary<string, PingBiao_TB_CaiLiaoZGMX> tbhmxItems = null;
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo))
                tbhmxItems = lstTBs[DanWeiGCNo];
            else
                tbhmxItems = new PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid,DanWeiGCNo,DanWeiGuid);

            // Reference items absent from the report are logged with row id 0 and the reference
            // name as the expected value, since there is no reported row to point to.
            foreach (KeyValuePair<string, PingBiao_ZB_CaiLiaoZGMX> item in zhmxItems)
            {
                if (!tbhmxItems.ContainsKey(item.Key))
                {
                    InsertError_OtherItem(ref dt, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Clbh, item.Value.Mc, "", item.Value.Mc, 1, 0, "漏报", "清册材料索引缺失", "清册材料集合缺失此清单", 0);
                }
            }

            foreach (KeyValuePair<string, PingBiao_TB_CaiLiaoZGMX> item in tbhmxItems)
            {

                string tbXh = item.Value.Xh;
                string clbh = item.Value.Clbh;
                string tbProjectDanweiId = item.Value.RcjId;
                string tbMc = item.Value.Mc;
                string tbGgxh = item.Value.Ggxh;
                string tbDw = item.Value.Dw;
                decimal tbr = item.Value.Dj;
                string strErrorType = "";
                string errorValue = "";
                string oldValue = "";
                // A reported key unknown to the reference is logged with its own name as the old
                // value and its own row id.
                if (!zhmxItems.ContainsKey(item.Key))
                {
                    InsertError_OtherItem(ref dt, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Clbh, item.Value.Mc, item.Value.Mc, "", 1, 0,
"漏报", "清册材料索引缺失", "清册材料集合缺失此清单", item.Value.Row_ID);
                }
                else
                {

                    // Text fields are compared after ComFunction.FormatSpecialStr on both sides,
                    // and each mismatch appends one ',核心字段不一致' segment plus a paired expected and
                    // reported message.
                    if (ComFunction.FormatSpecialStr(tbMc) != ComFunction.FormatSpecialStr(zhmxItems[item.Key].Mc))
                    {
                        strErrorType += ",核心字段不一致";
                        errorValue += "清册材料名称为：" + zhmxItems[item.Key].Mc + "；";
                        oldValue += "上报材料名称：" + tbMc + "；";
                    }
                    if (ComFunction.FormatSpecialStr(tbGgxh) != ComFunction.FormatSpecialStr(zhmxItems[item.Key].Ggxh))
                    {
                        strErrorType += ",核心字段不一致";
                        errorValue += "清册材料规格型号为：" + zhmxItems[item.Key].Ggxh + "；";
                        oldValue += "上报材料规格型号：" + tbGgxh + "；";
                    }
                    if (ComFunction.FormatSpecialStr(tbDw) != ComFunction.FormatSpecialStr(zhmxItems[item.Key].Dw))
                    {
                        strErrorType += ",核心字段不一致";
                        errorValue += "清册材料单位为：" + zhmxItems[item.Key].Dw + "；";
                        oldValue += "上报材料单位为：" + tbDw + "；";
                    }

                    // Unit prices are compared as strings formatted to two decimals, so
                    // differences below that precision are not reported.
                    if (ComFunction.FormatXiaoShuCount(tbr,2) != ComFunction.FormatXiaoShuCount(zhmxItems[item.Key].Dj,2))
                    {
                        strErrorType += ",核心字段不一致";
                        errorValue += "清册材料单价为：" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(zhmxItems[item.Key].Dj), 2) + "；";
                        oldValue += "上报材料单价为：" + ComFunction.FormatXiaoShuCount(tbr, 2) + "；";
                    }
                    if (strErrorType.EndsWith(","))
                    {
                        strErrorType = strErrorType.Substring(0, strErrorType.Length - 1);
                    }

                    // The prefix is added only when at least one field differs. Example: name and
                    // unit differ, giving '清册材料索引缺失,核心字段不一致,核心字段不一致', which splits on commas into
                    // 3 parts, the number then passed to InsertError_OtherItem.
                    if (!string.IsNullOrEmpty(strErrorType))
                    {
                        strErrorType = "清册材料索引缺失" + strErrorType;
                    }

                    if (strErrorType != "")
                    {
                        InsertError_OtherItem(ref dt, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Clbh, item.Value.Mc, oldValue, errorValue, strErrorType.Split(',').Length, 0,
"漏报", "清册材料索引缺失", strErrorType, item.Value.Row_ID);
                    }
                }

            }


            // Repeat detection uses a separately loaded model rather than the dictionaries above,
            // and its rows take the unit identity from each item instead of the method arguments.
            PingBiao_TB_CaiLiaoZGMX mdl = new PingBiao_TB_CaiLiaoZGMX(this);
            mdl.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            List<PingBiao_TB_CaiLiaoZGMX> lstRepeatQD = mdl.GetRepeatQD();
            foreach (PingBiao_TB_CaiLiaoZGMX item in lstRepeatQD)
            {
                InsertError_OtherItem(ref dt, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Clbh, item.Mc, "", "", 1, 0,
"清单重复", "清册材料索引缺失", "同一子单位工程下材料清单不能重复", item.Row_ID);
            }

            // Saving is skipped for an empty table; otherwise rows go out through SqlBulkCopy with
            // 500 as the batch argument.
            if (dt.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(dt, tableName, 500, fieldList);
        }

    }
}
