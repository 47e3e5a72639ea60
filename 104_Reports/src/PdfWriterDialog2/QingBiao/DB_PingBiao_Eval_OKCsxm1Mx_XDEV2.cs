/*
 * Checks one unit project's reported measure items against the reference measure items and saves
 * any mismatches through a reused error table. Both sources are loaded once per instance for the
 * whole section into the inherited lstZBs and lstTBs caches, then looked up by unit project code,
 * with a missing code treated as an empty set. The passes run in order: reference items the report
 * lacks, reported items whose name differs, and then reported items marked as duplicates. Reported
 * items that have no reference key produce no row.
 */
using System;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using Alvorio.PingBiao.QingBiao.Entity;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKCsxm1Mx_XDEV2 : DB_PingBiao_Eval_OKCsxm1Mx
    {
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // The table field is created once and cleared on later calls, so each unit project
            // saves only its own rows.
            if (dtError_Csxm1Item == null)
                dtError_Csxm1Item = BeginInsert(tableName, fieldList);
            else
                dtError_Csxm1Item.Clear();

            Dictionary<string, PingBiao_ZB_MeasureItem_Main> dicMeasureItem = null;
            // Filled only while null, so later calls just look up the unit code in data loaded for
            // the whole section.
            if (lstZBs == null)
                lstZBs = new PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
            if (lstZBs.ContainsKey(DanWeiGCNo))
                dicMeasureItem = lstZBs[DanWeiGCNo];
            else
                dicMeasureItem = new Dictionary<string, PingBiao_ZB_MeasureItem_Main>();

            Dictionary<string, PingBiao_TB_Csxm1Mx> dicXdMeasurexdItem = null;
            // The reported cache is filled with the DanWeiGuid passed on the call that finds it
            // null and is reused after that.
            if (lstTBs == null)
                lstTBs = new PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            if (lstTBs.ContainsKey(DanWeiGCNo))
                dicXdMeasurexdItem = lstTBs[DanWeiGCNo];
            else
                dicXdMeasurexdItem = new Dictionary<string, PingBiao_TB_Csxm1Mx>();

            foreach (KeyValuePair<string, PingBiao_ZB_MeasureItem_Main> item in dicMeasureItem)
            {
                if (!dicXdMeasurexdItem.ContainsKey(item.Key))
                {
                    // For a missing item, the amount argument comes from GetTiaoZhengJE for that
                    // item number, where the other rows pass 0.
                    InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, item.Value.DanWeiGcNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, item.Value.Xh, item.Value.Mc, "", item.Value.Mc, 1, GetTiaoZhengJE(item.Value.Xh, DanWeiGCNo, DanWeiGuid, "LLDY_GCLDY", "_JE"), "LLDY_GCLDY",  "BQT7 测算项目(部分项)采集", "_JE", 0);
                }
            }

            foreach (KeyValuePair<string, PingBiao_TB_Csxm1Mx> item in dicXdMeasurexdItem)
            {
                // Keys that are reported but absent from the reference are skipped here and get no
                // row.
                if (!dicMeasureItem.ContainsKey(item.Key))
                {
                    continue;
                }

                string xh = item.Value.Xh;
                string mc = item.Value.Mc;
                string strErrorType = "";
                string tbValue = "";
                string strOldValue = "";


                if (ComFunction.FormatSpecialStr(mc) != ComFunction.FormatSpecialStr(dicMeasureItem[item.Key].Mc))
                {
                    strErrorType += "名称缺失";
                    tbValue += "单位工程名称为：" + dicMeasureItem[item.Key].Mc + "；";
                    // strOldValue is assigned rather than appended because name is the only field
                    // checked, and a non-empty value is what triggers the row below.
                    strOldValue = "工程名称为：" + mc + "；";
                }


                if (strOldValue != "")
                {
                    // ComFunction.GetErrorType returns a '~'-separated string. Part 0 is used as
                    // the error text, and part 1 is parsed as the integer count.
                    InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, item.Value.DANWEIGCNO, item.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, mc, strOldValue, tbValue, Convert.ToInt32(ComFunction.GetErrorType(strErrorType).Split('~')[1]), 0, "清单重复", "BQT7 测算项目(部分项)采集", ComFunction.GetErrorType(strErrorType).Split('~')[0], item.Value.Row_ID);
                }
            }

            foreach (PingBiao_TB_Csxm1Mx item in dicXdMeasurexdItem.Values)
            {
                // Duplicates are read from the Isduplicate flag already set on the loaded items,
                // not recomputed here.
                if (item.Isduplicate)
                {
                    InsertError_Csxm1Item(ref dtError_Csxm1Item, BiaoDuanGuid, item.DANWEIGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Xh, item.Mc, "", "", 1, 0, 
                        "清单重复", "BQT7 测算项目(部分项)采集", "子项重复", item.Row_ID);
                }
            }

            if (dtError_Csxm1Item.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(dtError_Csxm1Item, tableName, 500, fieldList);
        }

    }
}
