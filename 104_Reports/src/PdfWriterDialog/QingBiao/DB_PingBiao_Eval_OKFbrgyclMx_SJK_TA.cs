/*
 * Checks one section's bid material list against the tender list for each unit project and stores
 * the mismatches as error rows. The public CheckItem loads both lookups, keyed first by unit
 * project number and then by material key, opens the error table and hands off to the base check.
 * The protected overload compares the two lists for one unit project. It records items missing on
 * either side, differences in name, spec, unit and rounded unit price, and duplicates when
 * configured, then bulk-saves the rows. Both overloads share the cached lookups and the error
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTB.Core.Data;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Entity;
namespace PdfWriterDialog.QingBiao
{
    public class DB_PingBiao_Eval_OKFbrgyclMx_SJK_TA : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKFbrgyclMx
    {
        /// <summary>
        /// Target table name, passed to BeginInsert and to the bulk save so both work on the same
        /// table.
        /// </summary>
        protected string tableName = "";
        protected string fieldList = "";
        public Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>> IndicatorsByGroup = null;
        public Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> RecordsByGroup = null;
        public DB_PingBiao_Eval_OKFbrgyclMx_SJK_TA()
            : base()
        {
            tableName = "PingBiao_Eval_OKFbrgyclMx";
            // Column list shared by BeginInsert and the bulk save, so the error table's columns
            // and the saved columns stay in the same order.
            fieldList = "Row_ID,TName,TGuid, DWName,DWGuid, DWGCName,DWGCNO, ClBH,ClMC,QDID,QDMC," +
                           "BD_MC,BD_Index,BD_Guid, Price_Error, Price_Xishu, Error_Type,ErrorType, ErrorRemark, Shit_Value,ShitValue,RowIndex ";
        }
        /// <summary>
        /// Loads both lookups for the given section and unit on every call, then opens the error
        /// table before the base check runs. The dictionaries are cached for the unit projects
        /// checked within this call.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // Reloaded on every public call, so lookups from an earlier section or unit never
            // carry over.
            IndicatorsByGroup = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);

            RecordsByGroup = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            // Opened before the base check, so the per-project overload finds a table to clear and
            // reuse instead of creating one.
            dtError_OtherItem = BeginInsert(tableName, fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
        /// passed through unchanged.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Compares the two lists for one unit project; the bid side drives the main loop and each
        /// problem becomes one row in the error table.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName) {
            // The table is reused across unit projects; clearing it drops rows already saved for
            // the previous project so they are not saved twice.
            if (dtError_OtherItem == null)
                dtError_OtherItem = BeginInsert(tableName, fieldList);
            else
                dtError_OtherItem.Clear();

            //准备招标甲供材数据
            Dictionary<string, PingBiao_ZB_JiaGongCL> lstZBs_JGCs = null;

            // Loaded lazily when this overload runs without the public entry having filled the
            // cache.
            if (IndicatorsByGroup == null)
                IndicatorsByGroup = new PingBiao_ZB_JiaGongCL(this).GetItems(BiaoDuanGuid);

            // An unknown project number yields an empty dictionary, so every bid item for it is
            // reported as not in the tender list.
            if (IndicatorsByGroup.ContainsKey(DanWeiGCNo))
                lstZBs_JGCs = IndicatorsByGroup[DanWeiGCNo];
            else
                lstZBs_JGCs = new Dictionary<string, PingBiao_ZB_JiaGongCL>();

            #region 准备投标甲供材数据
            Dictionary<string, PingBiao_TB_FbrgyclMx> lstTBs_JGCs = null;
            if (RecordsByGroup == null)
                RecordsByGroup = new PingBiao_TB_FbrgyclMx(this).GetItems(BiaoDuanGuid, DanWeiGuid);

            if (RecordsByGroup.ContainsKey(DanWeiGCNo))
                lstTBs_JGCs = RecordsByGroup[DanWeiGCNo];
            else
                lstTBs_JGCs = new Dictionary<string, PingBiao_TB_FbrgyclMx>();
            #endregion
          
           // Selects the price field compared below: "0" compares CsDj, and any other result,
           // including an empty one, compares HsDj.
           string ErrorDefine = ExecuteToString("select ErrorDefine from PB_算法设置 where BD_GUID='" + SqlQuote(BiaoDuanGuid) + "' and DW_GUID='" + SqlQuote(DanWeiGuid) + "' and WTNO='" + SqlQuote(DanWeiGCNo) + "'");

            #region 判断投标价文件 未录入
            // Tender items with no matching key on the bid side are reported as not entered, one
            // row each with a count of 1.
            foreach (KeyValuePair<string, PingBiao_ZB_JiaGongCL> item in lstZBs_JGCs)
            {
                if (!lstTBs_JGCs.ContainsKey(item.Key))
                {
                    InsertError_OtherItem(ref dtError_OtherItem,
                        BiaoDuanGuid,
                        item.Value.DanWeiGCNO, item.Value.DanWeiGCName,
                        DanWeiGuid, DanWeiName,
                        item.Value.Clbh, item.Value.Mc,
                        "", item.Value.Mc,
                        1, 0, "1", "投标价书", "甲供材投标价书未录入该材料", 0);
                }
            }
            #endregion

         
            // Declared outside the loop and reset for each bid item, since the error strings are
            // built up by appending.
            string Clbh = "", DCJ_DCJID = "";
            string ErrorText = "", ErrorMc = "", ZbMc = "", TbMc = "", TbGgxh = "", TbDw = "";
            decimal HsDj = 0, CsDj = 0;

            foreach (KeyValuePair<string, PingBiao_TB_FbrgyclMx> itemTB in lstTBs_JGCs)
            {
                #region 定义公共变量
               
                Clbh = itemTB.Value.Clbh;
                DCJ_DCJID = itemTB.Value.RcjId;
                TbMc = itemTB.Value.Mc;
                TbGgxh = itemTB.Value.Ggxh;
                TbDw = itemTB.Value.Dw;
                // Both prices are converted to decimal up front, so the comparisons below work on
                // decimals.
                HsDj = Convert.ToDecimal(itemTB.Value.HsDj);
                CsDj = Convert.ToDecimal(itemTB.Value.CsDj);

                ErrorText = "";
                ErrorMc = "";
                ZbMc = "";
                #endregion

                #region 判断甲供材清单不齐全
               
                // A bid key missing from the tender list is reported on its own, and the field
                // comparisons are skipped.
                if (!lstZBs_JGCs.ContainsKey(itemTB.Key))
                {
                    InsertError_OtherItem(ref dtError_OtherItem,
                               BiaoDuanGuid,
                               itemTB.Value.DanWeiGCNO, itemTB.Value.DanWeiGCName,
                               DanWeiGuid, DanWeiName,
                               Clbh, TbMc,
                               itemTB.Value.Mc, "",
                               1, 0, "1", "投标价书", "投标价书的材料在招标清单中不存在", itemTB.Value.Row_ID);
                    
                }
                #endregion
                else
                {
                   
                   
                    #region 判断名称、规格、单位  
                        // Values are compared after FormatSpecialStr on both sides; codes 1, 2 and
                        // 3 mark a name, spec or unit difference.
                        if (ComFunction.FormatSpecialStr(TbMc) != ComFunction.FormatSpecialStr((lstZBs_JGCs[itemTB.Key].Mc)))
                        {
                            ErrorText += ",1";
                            // ZbMc gathers the tender-side values and ErrorMc the bid-side values,
                            // each ending in a <br>, so the two columns show matching lines.
                            ZbMc = ZbMc + "清单" + lstZBs_JGCs[itemTB.Key].Mc + "<br>";
                            ErrorMc = ErrorMc + "投标价" + TbMc + "<br>";
                        }

                        if (ComFunction.FormatSpecialStr(TbGgxh) != ComFunction.FormatSpecialStr(lstZBs_JGCs[itemTB.Key].Ggxh))
                        {
                            ErrorText += ",2";
                            ZbMc = ZbMc + "清单" + lstZBs_JGCs[itemTB.Key].Ggxh + "<br>";
                            ErrorMc = ErrorMc + "投标价" + TbGgxh + "<br>";
                        }

                        if (ComFunction.FormatSpecialStr(TbDw) != ComFunction.FormatSpecialStr((lstZBs_JGCs[itemTB.Key].Dw)))
                        {
                            ErrorText += ",3";
                            ZbMc = ZbMc + "清单" + lstZBs_JGCs[itemTB.Key].Dw + "<br>";
                            ErrorMc = ErrorMc + "投标价" + TbDw + "<br>";
                        }
                    #endregion

                    #region 判断单价计算
                        if (ErrorDefine == "0")
                        {
                            // Both prices are rounded to two decimals before comparing, so 12.344
                            // and 12.34 count as equal but 12.35 and 12.34 do not.
                            if (Convert.ToDecimal(ComFunction.FormatXiaoShuCount(CsDj, 2)) != Convert.ToDecimal(ComFunction.FormatXiaoShuCount(lstZBs_JGCs[itemTB.Key].CsDj, 2)))
                            {
                                ErrorText += ",4";
                                ZbMc = ZbMc + "公布价" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal((lstZBs_JGCs[itemTB.Key].CsDj)), 2) + "<br>";
                                ErrorMc = ErrorMc + "投标价" + ComFunction.FormatXiaoShuCount(CsDj, 2) + "<br>";
                            }
                        }
                        else
                        {
                            if (Convert.ToDecimal(ComFunction.FormatXiaoShuCount(HsDj, 2)) != Convert.ToDecimal(ComFunction.FormatXiaoShuCount(lstZBs_JGCs[itemTB.Key].HsDj, 2)))
                            {
                                ErrorText += ",4";
                                ZbMc = ZbMc + "公布价" + ComFunction.FormatXiaoShuCount(Convert.ToDecimal((lstZBs_JGCs[itemTB.Key].HsDj)), 2) + "<br>";
                                ErrorMc = ErrorMc + "投标价" + ComFunction.FormatXiaoShuCount(HsDj, 2) + "<br>";
                            }
                        }
                    #endregion

                        #region 判断错误
                    // Removes the last two characters only when the list ends in ",4", so a
                    // trailing price code is trimmed together with its comma.
                    // Example: ",1,4" becomes ",1" and ",4" becomes "".
                    if (ErrorText.EndsWith(",4"))
                        {
                            ErrorText = ErrorText.Substring(0, ErrorText.Length - 2);
                        }
                    // The prefix is added only when codes remain, so an empty list stays empty and
                    // no row is written.
                    if (!string.IsNullOrEmpty(ErrorText))
                    {
                        ErrorText = "投标价书" + ErrorText;
                    }

                    if (ErrorText != "")
                    {
                        // The count passed is the number of comma-separated pieces with the prefix
                        // included: "投标价书,1,3" gives 3.
                        InsertError_OtherItem(ref dtError_OtherItem,
                          BiaoDuanGuid,
                          itemTB.Value.DanWeiGCNO, itemTB.Value.DanWeiGCName,
                          DanWeiGuid, DanWeiName,
                          Clbh, TbMc,
                          ErrorMc,
                          ZbMc,
                          ErrorText.Split(',').Length,
                          0, "1", "投标价书", ErrorText, itemTB.Value.Row_ID);

                    }
                        #endregion
                }

            }

            #region 判断清单重复
            // The duplicate check runs only when the JgclCFError setting is on.
            if (QingBiaoCfg.JgclCFError)
            {
                // A separate loader filtered by unit project number supplies the rows for the
                // duplicate check, apart from the cached lookup.
                PingBiao_TB_FbrgyclMx lstRepeat = new PingBiao_TB_FbrgyclMx(this);
                lstRepeat.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

                foreach (PingBiao_TB_FbrgyclMx item in lstRepeat.GetRepeatQD())
                {
                    // Each duplicate is reported with its own unit fields, not the fields passed
                    // into this method.
                    InsertError_OtherItem(ref dtError_OtherItem,
                        BiaoDuanGuid,
                        item.DanWeiGCNO, item.DanWeiGCName,
                        item.DanWeiGuid, item.DanWeiName,
                        item.Clbh, item.Mc,
                        "", "",
                        1, 0, "1", "投标价书", "砼加工材料与砌筑用砂浆明细表清单存在重复",
                        item.Row_ID);
                }
            }
            #endregion

            // Saved only when rows exist, in batches of 500, with the same column list used to
            // open the table.
            if (dtError_OtherItem.Rows.Count > 0) ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);

            // The dictionaries are only read here and are not cleared, so the cached lookups stay
            // intact for a later check of the same unit project.
            lstZBs_JGCs = null;
            // Only the local references are dropped; the cached dictionaries stay set on the
            // instance.
            lstTBs_JGCs = null;
        }

    }
}
