/*
 * Validates one unit project's reported material rows against the reference processed-material
 * list and records missing, extra, mismatched and repeated entries in a reused error table that is
 * bulk-saved at the end. Reference and reported sets are loaded once per instance for the section
 * into lstZBs and lstTBs and then looked up by unit project code, with an absent code giving an
 * empty set. Matching is by dictionary key. Matched pairs are compared on name, specification,
 * unit and two-decimal price, and all mismatches for one row are merged into a single error entry
 * with a count.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKFbrgyclMx_XDEV2 : DB_PingBiao_Eval_OKFbrgyclMx
    {
        /// <summary>
        /// 验证方法
        /// </summary>
        /// <param name="DanWeiGuid">上报单位标识</param>
        /// <param name="DanWeiName">上报单位名称</param>
        /// <param name="DanWeiGCNo">单位工程编码</param>
        /// <param name="DanWeiGCName">单位工程名称</param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The table field is created on the first call and cleared afterwards, so each unit
            // project saves only its own rows.
            if (dtError_OtherItem == null)
                dtError_OtherItem = BeginInsert(tableName, fieldList);
            else
                dtError_OtherItem.Clear();

            Dictionary<string, PingBiao_ZB_JiaGongCL> dicFbrgyClXmItem = null;
            // Filled only while null, so the section is read once and later calls only index by
            // unit code.
            if (lstZBs == null)
                lstZBs = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);
            if (lstZBs.ContainsKey(DanWeiGCNo))
                dicFbrgyClXmItem = lstZBs[DanWeiGCNo];
            else
                dicFbrgyClXmItem = new Dictionary<string, PingBiao_ZB_JiaGongCL>();

            Dictionary<string, PingBiao_TB_FbrgyclMx> dicFbrgyClXdItem = null;
            if (lstTBs == null)
                lstTBs = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            if (lstTBs.ContainsKey(DanWeiGCNo))
                dicFbrgyClXdItem = lstTBs[DanWeiGCNo];
            else
                dicFbrgyClXdItem = new Dictionary<string, PingBiao_TB_FbrgyclMx>();

            foreach (KeyValuePair<string, PingBiao_ZB_JiaGongCL> item in dicFbrgyClXmItem)
            {
                // Reference items with no reported match get row id 0 and the reference name as
                // the expected value.
                if (!dicFbrgyClXdItem.ContainsKey(item.Key))
                {
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Clbh, item.Value.Mc, "", item.Value.Mc, 1, 0,
"漏报", "工程量缺失", "建设单位清单中缺失此子项", 0);
                }
            }

             // The working variables are declared outside the loop and overwritten for each
             // reported item.
             string txXh;
             string txJbrgycl;
             string tx_mjrId;
             string tx_mc;
             string tx_ggxh;
             string tx_Dw;
             decimal tx_Dj;
             string strErrorType, strOldValue, errorValue;
             txXh = "";
             txJbrgycl = "";
             tx_mjrId = "";
             tx_mc = "";
             tx_ggxh = "";
             tx_Dw = "";
             tx_Dj = 0;
             strErrorType = "";
             strOldValue = "";
             errorValue = "";

            foreach (KeyValuePair<string, PingBiao_TB_FbrgyclMx> item in dicFbrgyClXdItem)
            {
                txXh = item.Value.Xh;
                txJbrgycl = item.Value.Clbh;
                tx_mjrId = item.Value.RcjId;
                tx_mc = item.Value.Mc;
                tx_ggxh = item.Value.Ggxh;
                tx_Dw = item.Value.Dw;
                // Dj goes through Convert.ToDecimal before the two-decimal comparison below.
                tx_Dj = Convert.ToDecimal(item.Value.Dj);
                // The three message strings are reset for every item so that one row's mismatches
                // never carry into the next.
                strOldValue = "";
                strErrorType = "";
                errorValue = "";

                if (!dicFbrgyClXmItem.ContainsKey(item.Key))
                {
                    // Reported keys with no reference entry are logged with the reported name as
                    // the old value and the reported row id.
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, txJbrgycl, tx_mc, item.Value.Mc, "", 1, 0, 
"漏报", "工程量缺失", "单位工程单价组成中缺失此子项", item.Value.Row_ID);
                }
                else
                {

                    

                    // Each differing field appends '子项核心字段不一致,' along with an expected and a
                    // reported message, after FormatSpecialStr is applied to both sides.
                    if (ComFunction.FormatSpecialStr(tx_mc) != ComFunction.FormatSpecialStr(dicFbrgyClXmItem[item.Key].Mc))
                    {
                        strErrorType += "子项核心字段不一致,";
                        errorValue += "清册材料名称为：" + dicFbrgyClXmItem[item.Key].Mc + "；";
                        strOldValue += "上报材料名称：" + tx_mc + "；";
                    }
                    if (ComFunction.FormatSpecialStr(tx_ggxh) != ComFunction.FormatSpecialStr(dicFbrgyClXmItem[item.Key].Ggxh))
                    {
                        strErrorType += "子项核心字段不一致,";
                        errorValue += "清册材料规格型号为：" + dicFbrgyClXmItem[item.Key].Ggxh + "；";
                        strOldValue += "上报材料规格型号：" + tx_ggxh + "；";
                    }
                    if (ComFunction.FormatSpecialStr(tx_Dw) != ComFunction.FormatSpecialStr(dicFbrgyClXmItem[item.Key].Dw))
                    {
                        strErrorType += "子项核心字段不一致,";
                        errorValue += "清册材料单位为：" + dicFbrgyClXmItem[item.Key].Dw + "；";
                        strOldValue += "上报材料单位为：" + tx_Dw + "；";
                    }
                    if (ComFunction.FormatXiaoShuCount(tx_Dj, 2) != ComFunction.FormatXiaoShuCount(dicFbrgyClXmItem[item.Key].Dj,2))
                    {
                        strErrorType += "子项核心字段不一致,";
                        errorValue += "清册材料单价为：" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal(dicFbrgyClXmItem[item.Key].Dj), 2) + "；";
                        strOldValue += "上报材料单价为：" + ComFunction.FormatXiaoShuCount(tx_Dj, 2) + "；";
                    }
                    // Whenever a field differed, the string ends with that segment, so this
                    // removes the trailing comma. Example: name and price differ, giving
                    // '子项核心字段不一致,子项核心字段不一致' after trimming and '工程量缺失子项核心字段不一致,子项核心字段不一致' after
                    // the prefix, which splits into 2 parts, the count passed to
                    // InsertError_OtherItem.
                    if (strErrorType.EndsWith("子项核心字段不一致,"))
                    {
                        strErrorType = strErrorType.Substring(0, strErrorType.Length-1);
                    }

                    if (!string.IsNullOrEmpty(strErrorType))
                    {
                        strErrorType = "工程量缺失" + strErrorType;
                    }

                    if (strErrorType != "")
                    {
                        InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.Value.DanWeiGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, txJbrgycl, tx_mc, strOldValue, errorValue, strErrorType.Split(',').Length, 0, 
"漏报", "工程量缺失", strErrorType, item.Value.Row_ID);
                    }
                }
            }

            // Repeats come from a separately loaded model for this section, unit code and
            // reporting unit, and each is logged with its own unit identity and row id.
            PingBiao_TB_FbrgyclMx mdl = new PingBiao_TB_FbrgyclMx(this);
            mdl.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            List<PingBiao_TB_FbrgyclMx> lstRepeatQD = mdl.GetRepeatQD();
            foreach (PingBiao_TB_FbrgyclMx item in lstRepeatQD)
            {
                InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Clbh, item.Mc, "", "", 1, 0,
"清单重复", "工程量缺失", "同一子单位工程下附表二集合中存在两条相同的子项", item.Row_ID);
            }

            // Nothing is written when no row was added; otherwise the table is bulk-copied with
            // 500 as the batch argument.
            if (dtError_OtherItem.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
        }

    }
}
