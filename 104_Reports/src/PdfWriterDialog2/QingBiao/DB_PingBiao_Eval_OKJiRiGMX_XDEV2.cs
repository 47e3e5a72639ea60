/*
 * Compares one unit's item list for a single GCNo against the tender-side list and writes one
 * error row per discrepancy. Both sides come from dictionaries keyed by GCNo and then by item key.
 * The code records items missing on either side, and name, unit or quantity mismatches on shared
 * items. It also records duplicates that GetRepeatQD reports. All rows collect in
 * dtError_OtherItem, which is bulk-saved at the end.
 */
namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKJiRiGMX_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKJiRiGMX
    {
        /// <summary>
        /// Runs for one GCNo of one unit. The shared error table is cleared rather than recreated,
        /// so each call saves only its own rows.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid,string DanWeiGuid,string DanWeiName,string DanWeiGCNo, string DanWeiGCName)
        {
            if (dtError_OtherItem == null)
                dtError_OtherItem = BeginInsert(tableName, fieldList);
            else
                dtError_OtherItem.Clear();

            // Tender-side items for this GCNo. If the GCNo is absent, the dictionary is empty, so
            // the first loop adds nothing and every section-side item below is reported as extra.
            System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_JiRiGMX> lstzbs = null;
            // Loaded only while the field is null, so the first call's result is reused by every
            // later call on this instance.
            if (lstZBs==null)
                lstZBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_JiRiGMX(this).GetItems(BiaoDuanGuid);

            if (lstZBs.ContainsKey(DanWeiGCNo))
                lstzbs = lstZBs[DanWeiGCNo];
            else
                lstzbs = new System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_JiRiGMX>();

            System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX> lsttbs = null;
            // Same caching as above: the query uses the DanWeiGuid of whichever call first finds
            // lstTBs null.
            if (lstTBs == null)
                lstTBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            if (lstTBs.ContainsKey(DanWeiGCNo))
                lsttbs = lstTBs[DanWeiGCNo];
            else
                lsttbs = new System.Collections.Generic.Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX>();

            // Each tender item whose key is missing on the section side becomes one row with count
            // 1, amount 0 and row ID 0.
            foreach (System.Collections.Generic.KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_JiRiGMX> kv in lstzbs)
            {
                if (!lsttbs.ContainsKey(kv.Key))
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kv.Value.Xh, kv.Value.Mc, "", kv.Value.Mc, 1, 0, "清单项对比", "有差异", "招标清单有标段清单没有", 0);
            }

            string xh = "";
            string hc = "";
            string hc1 = "";
            string hc2 = "";
            string hc3 = "";
            decimal sddl = 0;
            decimal sddj = 0;
            string dw = "";
            foreach (System.Collections.Generic.KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX> kv in lsttbs)
            {
                xh = kv.Value.Xh;
                hc3 = kv.Value.Mc;
                sddl = System.Convert.ToDecimal(kv.Value.ZdSl);//施工图数量
                sddj = System.Convert.ToDecimal(kv.Value.Zhdj);
                dw = kv.Value.Dw;
                hc1 = "";
                hc2 = "";
                hc = "";


                // A section item with no tender counterpart is recorded with its own Row_ID.
                if (!lstzbs.ContainsKey(kv.Key))
                {
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, hc3, kv.Value.Mc, "", 1, 0, "清单项对比", "有差异", "标段清单有招标清单没有", kv.Value.Row_ID);
                }
                else
                {

                    // Names and units are compared only after FormatSpecialStr, so only
                    // differences that survive it count. Both checks add the same 清单内容 label.
                    if (Alvorio.PingBiao.QingBiao.ComFunction.FormatSpecialStr(hc3) != Alvorio.PingBiao.QingBiao.ComFunction.FormatSpecialStr(lstzbs[kv.Key].Mc))
                    {
                        hc = hc + "清单内容,";
                        hc1 = hc1 + "标段清单:" + lstzbs[kv.Key].Mc + "\n";
                        hc2 = hc2 + "招标清单:" + hc3 + "\n";
                    }

                    if (Alvorio.PingBiao.QingBiao.ComFunction.FormatSpecialStr(dw) != Alvorio.PingBiao.QingBiao.ComFunction.FormatSpecialStr(lstzbs[kv.Key].Dw))
                    {
                        hc = hc + "清单内容,";
                        hc1 = hc1 + "标段清单:" + lstzbs[kv.Key].Dw + "\n";
                        hc2 = hc2 + "招标清单:" + dw + "\n";
                    }

                    // Quantities are compared through their two-place FormatXiaoShuCount forms.
                    if (Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(sddl, 2) != Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(lstzbs[kv.Key].ZdSl, 2))
                    {
                        hc = hc + "工程量,";
                        hc1 = hc1 + "标段清单:" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(System.Convert.ToDecimal(lstzbs[kv.Key].ZdSl), 2) + "\n";
                        hc2 = hc2 + "招标清单:" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(sddl, 2) + "\n";
                    }


                    // Trims the trailing separator.
                    if (hc.EndsWith(","))
                    {
                        hc = hc.Substring(0, hc.Length - 1);
                    }

                    // After trimming, hc holds the mismatched labels. For example, "清单内容,工程量"
                    // becomes " 您填写的清单内容,工程量".
                    if (!string.IsNullOrEmpty(hc)) { hc = " 您填写的" + hc; }

                    if (hc != "")
                    {
                        decimal zjval = 0;
                        // A money amount is set only for a quantity mismatch: the section unit
                        // price times (tender quantity minus section quantity). For example, 10 ×
                        // (5 − 3) = 20.
                        if (!(hc.IndexOf("工程量") == -1))
                        {
                            zjval = sddj * (System.Convert.ToDecimal(lstzbs[kv.Key].ZdSl) - sddl);
                        }
                        // The difference count is the number of comma-separated labels. The
                        // example above gives 2, and a name plus unit mismatch also gives 2.
                        InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, kv.Value.DanWeiGCNO, kv.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, hc3, hc2, hc1, hc.Split(',').Length, zjval, "清单项对比", "有差异", hc, kv.Value.Row_ID);
                    }

                }
            }

            // Duplicate detection uses a fresh per-GCNo query, separate from the cached
            // dictionaries. Each repeated item adds one row.
            Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX tbtable = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX(this);
            tbtable.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

            foreach (Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_JiRiGMX item in tbtable.GetRepeatQD())
            {
                InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, item.DanWeiGCNO, item.DanWeiGCName, item.DanWeiGuid, item.DanWeiName, item.Xh, item.Mc, "", "", 1, 0, "清单项对比", "有差异", "标段清单存在重复清单", 0);
            }

            // Saved only when rows exist, through ExecDBSaveTable_SqlBulkCopy with 500 and the
            // field list.
            if (dtError_OtherItem.Rows.Count > 0)
                this.ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
        }
    }
}
