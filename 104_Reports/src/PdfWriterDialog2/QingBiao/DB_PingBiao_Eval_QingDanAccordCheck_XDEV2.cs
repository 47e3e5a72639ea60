/*
 * Compares one bidder's bill of quantities with the tender's bill for a bid section and writes
 * each mismatch as a row in an error table, which is then bulk-saved to the database. The public
 * CheckItem loads the tender and bidder item dictionaries, which are keyed by unit-project number,
 * prepares the shared error table and passes control to the base class. The per-unit-project
 * CheckItem checks bill items and saves the results, then calls CheckDanWeiGC and CheckItemBT in
 * that order. Each of these three protected methods clears the one shared dtError_QingDanItem
 * before filling it and saves it before returning, so rows are not carried from one step to the
 * next.
 */
using System;
using System.Collections;
using System.Data;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Entity;
using Alvorio.PingBiao.QingBiao.Eco;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_QingDanAccordCheck_XDEV2 : DB_PingBiao_Eval_QingDanAccordCheck
    {
        /// <summary>
        /// The tender-side dictionaries and the bidder item dictionary are loaded only while they
        /// are still null, so later calls reuse them. The bidder provisional-sum dictionary
        /// lstTBBTs is reloaded on every call for the given DanWeiGuid.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            if (this.lstZBs == null)
                this.lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);

            if (this.lstTBs == null)
                this.lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            if (this.lstZBBTs == null)
                this.lstZBBTs = new PingBiao_ZB_QingDanBTItem(this).GetItems(BiaoDuanGuid);
            this.lstTBBTs = new PingBiao_TB_QingDanBTItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            // BeginInsert creates a new error table before the base check runs; the protected
            // overloads later reuse this instance and clear it.
            this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// Checks the bill items of one unit project, DanWeiGCNo. It reports tender items the
        /// bidder left out, bidder items the tender does not contain, field mismatches on shared
        /// items and duplicates. After saving those rows it runs the unit-project and
        /// provisional-sum checks.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (this.dtError_QingDanItem == null)
                this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
            else
                this.dtError_QingDanItem.Clear();

            // If DanWeiGCNo is absent from a cache, an empty dictionary is used, so the loops
            // below report every item on the other side as missing or extra.
            System.Collections.Generic.Dictionary<string, PingBiao_ZB_QingDanItem> lstzbs2 = null;
            if (this.lstZBs == null)
                this.lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);

            if (this.lstZBs.ContainsKey(DanWeiGCNo))
                lstzbs2 = this.lstZBs[DanWeiGCNo];
            else
                lstzbs2 = new System.Collections.Generic.Dictionary<string, PingBiao_ZB_QingDanItem>();

            System.Collections.Generic.Dictionary<string, PingBiao_TB_QingDanItem> lsttbs2 = null;
            if (this.lstTBs == null)
                this.lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            if (this.lstTBs.ContainsKey(DanWeiGCNo))
                lsttbs2 = this.lstTBs[DanWeiGCNo];
            else
                lsttbs2 = new System.Collections.Generic.Dictionary<string, PingBiao_TB_QingDanItem>();

            //招标文件中有此清单，投标文件中无此清单
            if (base.QingBiaoCfg.QueQingDan)
            {
                // Missing items have no bidder row, so the row id passed is 0 and the error code
                // is "1".
                foreach (System.Collections.Generic.KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_QingDanItem> kvp in lstzbs2)
                {
                    if (!lsttbs2.ContainsKey(kvp.Key))
                    {
                        //错误分类:漏项
                        base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, kvp.Value.DANWEIGCNO,
                            kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName,
                            kvp.Value.QingDanNO, kvp.Value.QingDanName, "", kvp.Value.QingDanName, 1, base.GetTiaoZhengJE(
                                kvp.Value.QingDanNO, DanWeiGCNo, DanWeiGuid, "漏项", "1", BiaoDuanGuid,
                                lstzbs2, lsttbs2), "漏项", "1", 0);
                    }
                }
            }
            //投标文件中有此清单，招标文件中无此清单
            foreach (System.Collections.Generic.KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_QingDanItem> kvp in lsttbs2)
            {
                string itemno = kvp.Value.QingDanNO;
                string itemname = kvp.Value.QingDanName;
                string itemtz = kvp.Value.XiangMuTZ;
                string txt_unit = kvp.Value.Unit;
                // Both quantities go through GetQuantity, so the comparison below is between
                // strings in the same format.
                string quantity = ComFunction.GetQuantity(kvp.Value.Quantity.ToString());

                string ErrorType = "";
                string ResultShow = "";
                string ResultSource = "";

                // The key is present on only one side: the item is extra when the DuoQingDan
                // switch is on, and otherwise it is ignored. When the key is present on both
                // sides, each enabled field check runs.
                if (!lstzbs2.ContainsKey(kvp.Key))
                {
                    if (base.QingBiaoCfg.DuoQingDan)
                    {
                        //错误分类:多余项
                        base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, kvp.Value.DanWeiGCNO,
                            kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName,
                            itemno, itemname, itemname, "", 1, base.GetTiaoZhengJE(
                                itemno, DanWeiGCNo, DanWeiGuid, "多余项", "2", BiaoDuanGuid,
                                lstzbs2, lsttbs2), "多余项", "2", kvp.Value.Row_ID);
                    }
                }
                else
                {
                    // The name check needs IsCheckQingDanMC to be "需要" and the QingDanMcError flag
                    // to be set; the feature check below needs only IsCheckQingDanTZ.
                    if (IsCheckQingDanMC == "需要")
                    {
                        if (base.QingBiaoCfg.QingDanMcError)
                        {
                            // Each mismatch appends a label to ErrorType and one bracketed value
                            // to each side's text. For example, if the name and the unit both
                            // differ, ErrorType becomes "清单名称、计量单位、" and ResultShow holds two
                            // "[招标人:…];" parts.
                            if (ComFunction.FormatSpecialStr(itemname) != ComFunction.FormatSpecialStr(lstzbs2[kvp.Key].QingDanName))
                            {
                                ErrorType += "清单名称、";
                                ResultShow += string.Format("[招标人:{0}]", lstzbs2[kvp.Key].QingDanName) + ";";
                                ResultSource += string.Format("[投标人:{0}]", itemname) + ";";
                            }
                        }
                    }
                    if (IsCheckQingDanTZ == "需要")
                    {
                        if (ComFunction.FormatSpecialStr(itemtz) != ComFunction.FormatSpecialStr(lstzbs2[kvp.Key].XiangMuTZ))
                        {
                            ErrorType += "项目特征、";
                            ResultShow += string.Format("[招标人:{0}]", lstzbs2[kvp.Key].XiangMuTZ) + ";";
                            ResultSource += string.Format("[投标人:{0}]", itemtz) + ";";
                        }
                    }
                    if (base.QingBiaoCfg.QingDanDwError)
                    {
                        if (ComFunction.FormatSpecialStr(txt_unit) != ComFunction.FormatSpecialStr(lstzbs2[kvp.Key].Unit))
                        {
                            ErrorType += "计量单位、";
                            ResultShow += string.Format("[招标人:{0}]", lstzbs2[kvp.Key].Unit) + ";";
                            ResultSource += string.Format("[投标人:{0}]", txt_unit) + ";";
                        }
                    }
                    if (base.QingBiaoCfg.QingDanSlError)
                    {
                        if (quantity != ComFunction.GetQuantity(lstzbs2[kvp.Key].Quantity.ToString()))
                        {
                            ErrorType += "工程量、";
                            ResultShow += string.Format("[招标人:{0}]", ComFunction.GetQuantity(lstzbs2[kvp.Key].Quantity.ToString())) + ";";
                            ResultSource += string.Format("[投标人:{0}]", quantity) + ";";
                        }
                    }
                    // One row is written per item, however many fields differ. GetErrorType maps
                    // the combined labels to a '~'-separated string: part 0 is the category and
                    // part 1 is parsed as the integer that other inserts pass as 1.
                    if (ErrorType != "")
                    {
                        //错误分类:工程量不一致 \ 项目特征描述不一致 \ 计量单位不一致
                        base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, DanWeiGCNo,
                            kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, itemno, itemname,
                            ResultSource, ResultShow, Convert.ToInt32(ComFunction.GetErrorType(ErrorType).Split('~')[1]),
                            base.GetTiaoZhengJE(itemno, DanWeiGCNo, DanWeiGuid, "2", ComFunction.GetErrorType(ErrorType).Split('~')[0], BiaoDuanGuid,
                                lstzbs2, lsttbs2), "2", ComFunction.GetErrorType(ErrorType).Split('~')[0], kvp.Value.Row_ID);
                    }
                }
            }

            // Duplicates come from the Isduplicate flag set on the loaded bidder items; they are
            // written with an adjustment amount of 0.
            if (base.QingBiaoCfg.QingDanCFError)
            {
                foreach (PingBiao_TB_QingDanItem m in lsttbs2.Values)
                {
                    //错误分类:清单重复
                    if (m.Isduplicate)
                        base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, m.DanWeiGCNO,
                            m.DanWeiGCName, m.DanWeiGuid, m.DanWeiName, m.QingDanNO, m.QingDanName, "", "",
                            1, 0, "2", ComFunction.GetErrorType("清单重复").Split('~')[0], m.Row_ID);
                }
            }

            // The table is saved only when it has rows, in batches of 500.
            if (this.dtError_QingDanItem.Rows.Count > 0)
                base.ExecDBSaveTable_SqlBulkCopy(this.dtError_QingDanItem, this.tableName, 500, this.fieldList);

            // The save above has to come first, because CheckDanWeiGC and CheckItemBT both clear
            // this same error table before they use it.
            this.CheckDanWeiGC(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);

            this.CheckItemBT(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);

            #region 清空数据

            // When these dictionaries came from lstZBs and lstTBs, Clear also empties the cached
            // entries for DanWeiGCNo, because the variables point to the same objects.
            lstzbs2.Clear();
            lsttbs2.Clear();
            lstzbs2 = null;
            lsttbs2 = null;

            #endregion
        }

        /// <summary>
        /// Checks the provisional-sum items of one unit project. It reports omissions, extras, and
        /// mismatched names, units and quantities, and these field checks run without configuration
        /// switches. Duplicates are found by reloading the bidder's items for this unit project,
        /// and the rows are saved at the end.
        /// </summary>
        protected override void CheckItemBT(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            if (this.dtError_QingDanItem == null)
                this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
            else
                this.dtError_QingDanItem.Clear();

            System.Collections.Generic.Dictionary<string, PingBiao_ZB_QingDanBTItem> lstzbs2 = null;
            // Either cache may be null here; a missing cache or a missing unit-project number
            // gives an empty dictionary.
            if (this.lstZBBTs != null && this.lstZBBTs.ContainsKey(DanWeiGCNo))
                lstzbs2 = this.lstZBBTs[DanWeiGCNo];
            else
                lstzbs2 = new System.Collections.Generic.Dictionary<string, PingBiao_ZB_QingDanBTItem>();

            System.Collections.Generic.Dictionary<string, PingBiao_TB_QingDanBTItem> lsttbs2 = null;
            if (this.lstTBBTs != null && this.lstTBBTs.ContainsKey(DanWeiGCNo))
                lsttbs2 = this.lstTBBTs[DanWeiGCNo];
            else
                lsttbs2 = new System.Collections.Generic.Dictionary<string, PingBiao_TB_QingDanBTItem>();

            //1、漏报
            foreach (System.Collections.Generic.KeyValuePair<string, PingBiao_ZB_QingDanBTItem> kvp in lstzbs2)
            {
                // A missing provisional-sum item is written with adjustment amount 0 and row id 0.
                if (!lsttbs2.ContainsKey(kvp.Key))
                {
                    //错误分类:暂列金额漏项
                    base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, kvp.Value.DanWeiGCNO,
                        kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, kvp.Value.QingDanNo, kvp.Value.Mc, "",
                        kvp.Value.Mc, 1, 0, "漏项", "漏报", 0);
                }
            }

            //2、错报
            foreach (System.Collections.Generic.KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_QingDanBTItem> kvp in lsttbs2)
            {
                string xh = kvp.Value.Xh;
                string name = kvp.Value.Mc;
                string unit = kvp.Value.Unit;
                string quantity = ComFunction.GetQuantity(kvp.Value.Quantity.ToString());

                string ErrorType = "";
                string ResultShow = "";
                string ResultSource = "";
                if (!lstzbs2.ContainsKey(kvp.Key))
                {
                    //错误分类:暂列金额多余项
                    base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, kvp.Value.DanWeiGCNO,
                        kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, name, name, "", 1, 0, "多余项", "多报", kvp.Value.Row_ID);
                }
                else
                {
                    // The name, unit and quantity are compared after the same normalisation used
                    // for bill items.
                    if (ComFunction.FormatSpecialStr(name) != ComFunction.FormatSpecialStr(lstzbs2[kvp.Key].Mc))
                    {
                        ErrorType += "项目名称、";
                        ResultShow += string.Format("[招标人:{0}]", lstzbs2[kvp.Key].Mc) + ";";
                        ResultSource += string.Format("[投标人:{0}]", name) + ";";
                    }
                    if (ComFunction.FormatSpecialStr(unit) != ComFunction.FormatSpecialStr(lstzbs2[kvp.Key].Unit))
                    {
                        ErrorType += "计量单位、";
                        ResultShow += string.Format("[招标人:{0}]", lstzbs2[kvp.Key].Unit) + ";";
                        ResultSource += string.Format("[投标人:{0}]", unit) + ";";
                    }
                    if (quantity != ComFunction.GetQuantity(lstzbs2[kvp.Key].Quantity.ToString()))
                    {
                        ErrorType += "工程数量、";
                        ResultShow += string.Format("[招标人:{0}]", ComFunction.GetQuantity(lstzbs2[kvp.Key].Quantity.ToString())) + ";";
                        ResultSource += string.Format("[投标人:{0}]", quantity) + ";";
                    }

                    if (!String.IsNullOrEmpty(ErrorType.TrimEnd(',')))
                    {
                        // The prefix marks the category as a provisional-sum error. For example, a
                        // unit mismatch alone gives "暂列金额:计量单位、".
                        ErrorType = "暂列金额:" + ErrorType.TrimEnd(',');
                    }

                    //错误分类:暂列金额ErrorType中要求错误类型
                    if (ErrorType != "")
                    {
                        base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, DanWeiGCNo,
                            kvp.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh, name,
                            ResultSource, ResultShow, Convert.ToInt32(ComFunction.GetErrorType(ErrorType).Split('~')[1]), 0, "2", ErrorType, kvp.Value.Row_ID);
                    }
                }
            }

            //清单重复

            PingBiao_TB_QingDanBTItem entityTBQDBT = new PingBiao_TB_QingDanBTItem(this);
            // The bidder's items are loaded again for this section, unit project and bidder, so
            // GetRepeatQD works on fresh data instead of the lstTBBTs cache.
            entityTBQDBT.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            foreach (Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_QingDanBTItem m in entityTBQDBT.GetRepeatQD())
            {
                //错误分类:清单重复
                base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid, m.DanWeiGCNO,
                    m.DanWeiGCName, m.DanWeiGuid, m.DanWeiName, m.Xh, m.Mc, "", ""
                    , 1, 0, "2", "暂列金额重复", m.Row_ID);
            }

            if (this.dtError_QingDanItem.Rows.Count > 0)
                base.ExecDBSaveTable_SqlBulkCopy(this.dtError_QingDanItem, this.tableName, 500, this.fieldList);
        }

        //检查有招标文件多了单位工程，投标文件则没有
        protected override void CheckDanWeiGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            // Unit projects are checked once per bidder; later calls for other unit projects of
            // the same DanWeiGuid return at once.
            if (this.ischecked.Contains(DanWeiGuid))
                return;

            this.ischecked.Add(DanWeiGuid);
            //招标文件 单位工程信息
            DataView dv_gc = this.SelectDWGC(BiaoDuanGuid, "ZhaoBiao");

            //投标文件 单位工程信息
            DataView dv_gc2 = this.SelectDWGC(BiaoDuanGuid, DanWeiGuid);

            if (this.dtError_QingDanItem == null)
                this.dtError_QingDanItem = base.BeginInsert(this.tableName, this.fieldList);
            else
                this.dtError_QingDanItem.Clear();


            //投标文件多余的单位工程
            foreach (DataRowView drv_TB_gc in dv_gc2)
            {
                // This pass reports only name differences for numbers found on both sides. Bidder
                // numbers the tender lacks are skipped here and are reported later among the
                // leftover rows.
                DataView nFilterGC = base.GetFilterDv(dv_gc, s => object.Equals(s["DanWeiGCNO"], drv_TB_gc["DanWeiGCNO"]));
                //漏报，招标文件未查找到
                if (nFilterGC.Count == 0)
                {
                    continue;
                }
                //错误，有此单位工程ID，单位工程名称不同
                else if (nFilterGC[0]["DanWeiGCName"].ToString() != drv_TB_gc["DanWeiGCName"].ToString())
                {
                    //错误分类：多余项
                    base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid,
                        nFilterGC[0]["DanWeiGCNO"].ToString(), nFilterGC[0]["DanWeiGCName"].ToString(), DanWeiGuid,
                        DanWeiName, "", "", drv_TB_gc["DanWeiGCName"].ToString(),
                        nFilterGC[0]["DanWeiGCName"].ToString(), 1, 0,
                        "", "多余项", 0);
                }
            }
            dv_gc2.RowFilter = "";
            // The first occurrence of each number is kept in the Hashtable, and every later row
            // with the same number is reported as a repeat.
            Hashtable htTable = new Hashtable();
            //判断投标文件单位工程ID重复
            foreach (DataRowView drvTable in dv_gc2)
            {
                //如果单位工程名称和ID已经存在，说明数据重复
                if (htTable.Contains(drvTable["DanWeiGCNO"]))
                {
                    //错误分类：重复项
                    base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid,
                     drvTable["DanWeiGCNO"].ToString(), drvTable["DanWeiGCName"].ToString(), DanWeiGuid, DanWeiName,
                     "", "", drvTable["DanWeiGCName"].ToString(),
                     "", 1, 0,
                     "", "重复项", 0);
                    continue;
                }
                else
                {
                    htTable.Add(drvTable["DanWeiGCNO"], "");
                }
            }

            // 判断错报漏报
            foreach (DataRowView drv_ZB_gc in dv_gc)
            {
                // For example, take tender numbers A and B and bidder numbers A, A and C. The
                // repeat pass has already flagged the second A. Here A removes one bidder A row,
                // and B is reported as missing. The leftover A and C rows are then reported as
                // extras.
                DataView nFilterGC = base.GetFilterDv(dv_gc2, s => object.Equals(s["DanWeiGCNO"], drv_ZB_gc["DanWeiGCNO"]));
                //漏报
                if (nFilterGC.Count == 0)
                {
                    base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid,
                        drv_ZB_gc["DanWeiGCNO"].ToString(), drv_ZB_gc["DanWeiGCName"].ToString(), DanWeiGuid,
                        DanWeiName, "", "", "", drv_ZB_gc["DanWeiGCName"].ToString(), 1, 0,
                        "漏项", "投标文件未公布", 0);
                }
                //错报
                else
                {
                    //支持一对多
                    foreach (DataRowView drvGC in dv_gc2)
                    {
                        // Only one bidder row is removed for each tender row, so several bidder
                        // rows with the same number leave extras behind.
                        if (object.Equals(drvGC["DanWeiGCNO"], nFilterGC[0]["DanWeiGCNO"]))
                        {
                            // The loop stops right after the removal, because the view being
                            // enumerated has just changed.
                            dv_gc2.Table.Rows.Remove(drvGC.Row);
                            break;
                        }
                    }
                }
            }

            //移除上面已经确认了错报的单位工程
            dv_gc2.Table.AcceptChanges();
            // AcceptChanges commits the removals, so the remaining rows are only the bidder unit
            // projects that no tender row matched, and each one is reported as extra.
            dv_gc2.RowFilter = "";
            foreach (DataRowView drvGC in dv_gc2)
            {
                //错误分类：多余项
                base.InsertError_QingDanItem(ref this.dtError_QingDanItem, BiaoDuanGuid,
                    drvGC["DanWeiGCNO"].ToString(), drvGC["DanWeiGCName"].ToString(), DanWeiGuid, DanWeiName,
                    "", "", drvGC["DanWeiGCName"].ToString(), "", 1, 0,
                    "多余项", "多余项", 0);
            }

            // The unit-project errors are saved in batches of 500, but only when at least one row
            // was added.
            if (this.dtError_QingDanItem.Rows.Count > 0)
                base.ExecDBSaveTable_SqlBulkCopy(this.dtError_QingDanItem, this.tableName, 500, this.fieldList);
        }
    }
}
