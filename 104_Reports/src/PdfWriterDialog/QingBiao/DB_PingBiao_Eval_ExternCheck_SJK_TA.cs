/*
 * Compares a unit's rows in the SJK tables (filtered by UnitGUID) with the matching section-wide
 * tables for one bid section, and records each difference as a row in an in-memory error table
 * that is bulk-saved when not empty. The public CheckItem compares three amount columns at unit
 * level and per check type, saves, and then calls the protected overload once for each row of
 * DanWeiGCNODv. That overload runs six code-matching passes and a per-type amount comparison,
 * saves, and then calls CheckItem_QFY. CheckItem_QFY recomputes fee amounts, asks IsPriceError
 * whether each one differs, and saves to its own tables. CheckItemErrorTable is shared by both
 * CheckItem overloads and cleared at the start of each, so every save holds only that call's rows.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;
using System;
using System.Data;
using System.Data.SqlTypes;

namespace PdfWriterDialog.QingBiao
{
    using StringTable = StringResources.StringTable;
    /// <summary>
    /// Overrides the two CheckItem entry points of DB_PingBiao_Eval_ExternCheck and adds the fee
    /// recheck and helpers. All database access goes through base-class members such as
    /// ExecuteDataView, BeginInsert and ExecDBSaveTable_SqlBulkCopy.
    /// </summary>
    public class DB_PingBiao_Eval_ExternCheck_SJK_TA : DB_PingBiao_Eval_ExternCheck
    {

        /// <summary>
        /// Used only by CheckItem_QFY, to append math-error rows to its local ManageError table
        /// through InsertError_MathError.
        /// </summary>
        DB_PingBiao_Eval_MathErrors FutrDBLib = new DB_PingBiao_Eval_MathErrors();
        /// <summary>
        /// Created on first use by whichever CheckItem overload runs first and reused after that.
        /// Both overloads clear it before adding rows and save it themselves, so it never carries
        /// rows from one save into the next.
        /// </summary>
        DataTable CheckItemErrorTable;

        /// <summary>
        /// Runs the unit-level checks for one section and unit, saves whatever they found, and then
        /// checks each unit project in turn. The save happens before the loop because the overload
        /// clears the shared table on entry, which would otherwise drop these rows.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {

            string TheTableNameDetailInfo = "T_PB_ExternCheckDetailInfo";
            string TheTableNameError = "T_PB_OKOtherItem";


            // BeginInsert builds the table once for the detail-info and error table names. Later
            // calls skip it and reuse the existing schema.
            if (CheckItemErrorTable == null)
                CheckItemErrorTable = BeginInsert(TheTableNameDetailInfo, TheTableNameError);


            #region
            // The table lives on in the field between calls. Without this clear, rows that an
            // earlier call already bulk-saved would be written a second time.
            CheckItemErrorTable.Clear();

            // Unit rows of T_PB_SJK_ExternCheck for this section and unit, with no unit-project
            // filter. Only the first row is read in the block below.
            DataView dv = ExecuteDataView(
          "select ExternCheckType,"
            + " totalMoney1,"
            + " totalMoney2,"
            + " totalMoney3,"
            + " totalMoney4"
          + " from T_PB_SJK_ExternCheck where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "' and UnitGUID='" + SqlText(DanWeiGuid) + "'"
          );

            // The query prefix comes from StringTable entry 337912 and is completed with the
            // escaped section GUID and the closing quote, so in the shown text only the section is
            // constrained.
            DataView dv2 = ExecuteDataView(StringTable.Get(337912) + SqlText(BiaoDuanGuid) + "'");

            // Both views must have at least one row, and only row 0 of each is compared. If either
            // view is empty, this whole first comparison is skipped and records nothing.
            if (dv.Count > 0 && dv2.Count > 0)
            {
                {
                    // Convert.ToString turns null and DBNull into "", so a missing value counts as
                    // 0. A non-numeric string reaches Convert.ToDecimal and throws. For example,
                    // "" gives 0 and "12.50" gives 12.50.
                    decimal tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338064)]));
                    decimal tempd2 = (string.IsNullOrEmpty(Convert.ToString(dv2[0][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dv2[0][StringTable.Get(338064)]));
                    // The comparison is exact and has no tolerance, so any difference records a
                    // row. The recorded difference is tempd2 - tempd1: a unit value of 100 against
                    // a reference value of 120 records 20.
                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        // A new helper object appends one row to the shared table through the ref
                        // parameter. The 1 is the error count, and the two formatted strings carry
                        // the unit-side and reference-side values to two decimals.
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "计算值：" + ComFunction.FormatXiaoShuCount(tempd1, 2), "总价：" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338120), "招标文件汇总表A金额", 0);

                    }

                    // The same null-to-0 conversion and exact comparison, applied to the second
                    // amount column. The variables are reused, so each block must assign both
                    // values before comparing.
                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338172)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dv2[0][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dv2[0][StringTable.Get(338172)]));

                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "计算值：" + ComFunction.FormatXiaoShuCount(tempd1, 2), "总价：" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338246), "招标文件汇总表B金额", 0);

                    }

                    // Third amount column, following the same pattern as the two blocks above.
                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338294)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dv2[0][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dv2[0][StringTable.Get(338294)]));

                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "计算值：" + ComFunction.FormatXiaoShuCount(tempd1, 2), "总价：" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338368), "招标文件汇总表C金额", 0);

                    }


                }
            }

            // This reuses dv for a second query. Here the closing of the UnitGUID literal, and any
            // further condition, come from StringTable entry 178604 and not from an inline quote.
            dv = ExecuteDataView(
          "select ExternCheckType, "
            + "totalMoney1,"
            + "totalMoney2,"
            + "totalMoney3,"
            + "totalMoney4"
          + " from T_PB_SJK_ExternCheck where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "' and UnitGUID='" + SqlText(DanWeiGuid) + StringTable.Get(178604)
          );

            // Reference rows for the section whose UnitGUID is stored as an empty string. Each one
            // is matched against the unit rows by check type in the loop below.
            DataView dvct = ExecuteDataView(StringTable.Get(337912) + SqlText(BiaoDuanGuid) + "'  and UnitGUID=''");

            for (int i = 0; i < dvct.Count; i++)
            {
                // The filter keeps bidder rows whose ExternCheckType matches the reference
                // row's value. Only the first such row is compared, so the result depends on row
                // order.
                dv.RowFilter = "ExternCheckType='" + dvct[i][StringTable.Get(62910)] + "'";
                // When no unit row has this type, nothing is recorded, so a type that is missing
                // on the unit side goes unreported here.
                if (dv.Count > 0)
                {
                    // From here on, the unit value comes from the first filtered row and the
                    // reference value from row i of dvct. The labels passed below differ from
                    // those of the first block.
                    decimal tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338064)]));
                    decimal tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvct[i][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dvct[i][StringTable.Get(338064)]));
                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "单位:" + ComFunction.FormatXiaoShuCount(tempd1, 2), "汇总" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338552), "招标文件汇总表A金额", 0);


                    }

                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338172)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvct[i][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dvct[i][StringTable.Get(338172)]));

                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "单位:" + ComFunction.FormatXiaoShuCount(tempd1, 2), "汇总" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338660), "招标文件汇总表B金额", 0);

                    }

                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dv[0][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dv[0][StringTable.Get(338294)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvct[i][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dvct[i][StringTable.Get(338294)]));
                    if (tempd1 != tempd2)
                    {
                        DB_PingBiao_Eval_OKOtherItem dbothitem = new DB_PingBiao_Eval_OKOtherItem();
                        dbothitem.InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dv[0][StringTable.Get(62910)].ToString(), dv[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv[0]["ExternCheckType"].ToString(), dv[0][StringTable.Get(110374)].ToString(), "单位:" + ComFunction.FormatXiaoShuCount(tempd1, 2), "汇总" + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(338780), "招标文件汇总表C金额", 0);


                    }


                }
            }

            // The write happens only when at least one mismatch was found, so a clean check issues
            // no bulk save.
            if (CheckItemErrorTable.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(CheckItemErrorTable, TheTableNameDetailInfo, 500, TheTableNameError);

            #endregion


            #region
            // DanWeiGCNODv is loaded through SelectDWGC only while it is null. After that, the
            // cached view is reused by every later call on this instance.
            if (DanWeiGCNODv == null)
                DanWeiGCNODv = SelectDWGC(BiaoDuanGuid, StringTable.Get(338836));

            // Each unit project is checked and saved on its own.
            for (int i = 0; i < DanWeiGCNODv.Count; i++)
            {
                // The overload is given the unit project's key column and name column from the
                // cached view, and saves its own results before returning.
                CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName,
                     DanWeiGCNODv[i][StringTable.Get(62910)].ToString(), DanWeiGCNODv[i][StringTable.Get(110374)].ToString());
            }

            #endregion

        }



        /// <summary>
        /// Checks one unit project in six passes over pairs of SJK and section-wide tables keyed by
        /// ZJCode, then compares per-type amounts. All of these rows are saved in one write, after
        /// which the fee recheck runs.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {

            string TheTableNameDetailInfo = "T_PB_ExternCheckDetailInfo";
            string TheTableNameError = "T_PB_OKOtherItem";

            if (CheckItemErrorTable == null)
                CheckItemErrorTable = BeginInsert(TheTableNameDetailInfo, TheTableNameError);

            // This discards rows the public CheckItem has already saved, so the save at the end
            // holds only this unit project's findings.
            CheckItemErrorTable.Clear();




            // These four strings are reset at the top of every item loop, so text from one item
            // never reaches the next item's error row.
            string CodeNum = "";
            string BiaoHao = "";
            string ErrorMess = "";
            string BianzhiOrgCode = "";

            // Unit-side rows for this section, unit and unit project. The ORDER BY sets the order
            // of the views, which is the order in which errors are appended.
            DataView dvSJKZJ_Unit_GongCheng = ExecuteDataView("select * from T_PB_SJK_ExternCheckZJ where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            // Reference rows for the same section and unit project, not filtered by unit.
            DataView dv_Unit_GongCheng = ExecuteDataView("select * from T_PB_ExternCheckZJ where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "' order by ZJCode  ");

            // First direction: each reference row with no unit row matching the filter is recorded
            // as not extracted. The filter is the StringTable 304334 prefix, plus the value of
            // column 259214, plus a closing quote.
            for (int i = 0; i < dv_Unit_GongCheng.Count; i++)
            {
                dvSJKZJ_Unit_GongCheng.RowFilter = StringTable.Get(304334) + dv_Unit_GongCheng[i][StringTable.Get(259214)] + "'";
                if (dvSJKZJ_Unit_GongCheng.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_GongCheng[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_GongCheng[i]["ZJCode"].ToString(), dv_Unit_GongCheng[i]["ZJName"].ToString(), "", dv_Unit_GongCheng[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", "汇总表未提取", StringTable.Get(339114), 0);
                }
            }

            // Clearing the filter is required here. Otherwise the next loop would see only the
            // rows left by the last filter, which is none or one row, instead of every unit row.
            dvSJKZJ_Unit_GongCheng.RowFilter = "";

            DataRow[] DataRowArrTemp;

            // Second direction: each unit row is looked up by ZJCode among the reference rows.
            for (int i = 0; i < dvSJKZJ_Unit_GongCheng.Count; i++)
            {
                CodeNum = dvSJKZJ_Unit_GongCheng[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // Table.Select searches the underlying table rather than the view, so it ignores
                // any RowFilter on dv_Unit_GongCheng. An empty array means the unit row has no
                // reference counterpart.
                DataRowArrTemp = dv_Unit_GongCheng.Table.Select("ZJCode='" + CodeNum + "'");
                // If a code appears more than once in the reference data, that item is skipped
                // and the check goes on with the next item.
                if (DataRowArrTemp.Length > 1)
                {
                    continue;
                }
                else
                {
                    // Exactly one match means the item passes this pass, because this pass checks
                    // presence only. Passes 2 and 3 also compare content.
                    if (DataRowArrTemp.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJKZJ_Unit_GongCheng[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJKZJ_Unit_GongCheng[i]["ZJCode"].ToString(), dvSJKZJ_Unit_GongCheng[i]["ZJName"].ToString(), "", dvSJKZJ_Unit_GongCheng[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", "汇总表未提取", "未提取汇总表,请重新上传", 0);
                    }
                }
            }


            // Pass 2 takes both query prefixes from StringTable entries. The section, unit and
            // unit-project conditions are appended in the same way as in pass 1.
            DataView dvSJK_Unit_2 = ExecuteDataView(StringTable.Get(339158) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            DataView dv_Unit_2 = ExecuteDataView(StringTable.Get(339274) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");

            // The same reference-to-unit presence check as pass 1, with this pass's labels and
            // messages.
            for (int i = 0; i < dv_Unit_2.Count; i++)
            {
                dvSJK_Unit_2.RowFilter = StringTable.Get(304334) + dv_Unit_2[i][StringTable.Get(259214)] + "'";
                if (dvSJK_Unit_2.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_2[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_2[i]["ZJCode"].ToString(), dv_Unit_2[i]["ZJName"].ToString(), "", dv_Unit_2[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(263934), StringTable.Get(339390), 0);
                }
            }

            // Cleared for the same reason as after pass 1, so the next loop walks every unit row.
            dvSJK_Unit_2.RowFilter = "";

            DataRow[] DataRowArrTemp2;

            for (int i = 0; i < dvSJK_Unit_2.Count; i++)
            {
                CodeNum = dvSJK_Unit_2[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // The lookup by ZJCode, with duplicates skipped as in pass 1.
                DataRowArrTemp2 = dv_Unit_2.Table.Select("ZJCode='" + CodeNum + "'");
                if (DataRowArrTemp2.Length > 1)
                {
                    continue;
                }
                else
                {
                    if (DataRowArrTemp2.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_2[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_2[i]["ZJCode"].ToString(), dvSJK_Unit_2[i]["ZJName"].ToString(), "", dvSJK_Unit_2[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(263934), StringTable.Get(339410), 0);
                    }
                    else
                    {
                        // Names are compared after FormatSpecialStr has been applied to both
                        // sides, so only the normalized forms need to match.
                        if (ComFunction.FormatSpecialStr(dvSJK_Unit_2[i]["ZJName"].ToString()) != ComFunction.FormatSpecialStr(DataRowArrTemp2[0]["ZJName"].ToString()))
                        {
                            // ErrorMess collects message fragments, BiaoHao collects
                            // reference-side text, and BianzhiOrgCode collects unit-side text. All
                            // three are passed together into one error row.
                            ErrorMess += StringTable.Get(304416);
                            BiaoHao = BiaoHao + StringTable.Get(304430) + DataRowArrTemp2[0]["ZJName"].ToString() + StringTable.Get(182490);
                            BianzhiOrgCode = BianzhiOrgCode + StringTable.Get(304444) + dvSJK_Unit_2[i]["ZJName"].ToString() + StringTable.Get(182490);
                        }

                        // The pass label is prepended only once, and only when at least one
                        // fragment was added. An item that passes therefore leaves ErrorMess empty
                        // and records nothing.
                        if (!string.IsNullOrEmpty(ErrorMess))
                            ErrorMess = StringTable.Get(263934) + ErrorMess;

                        if (ErrorMess != "")
                        {
                            // The error count is the number of comma-separated pieces after
                            // trailing commas are trimmed. For example, "A,B," becomes "A,B" and
                            // gives 2. The amount difference passed is 0.
                            new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_2[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_2[i]["ZJCode"].ToString(), dvSJK_Unit_2[i]["ZJName"].ToString(), BianzhiOrgCode, BiaoHao, ErrorMess.TrimEnd(',').Split(',').Length, 0, "单位工程费汇总表", StringTable.Get(263934), ErrorMess, 0);
                        }
                    }
                }
            }


            // Per-type amounts for this unit project on the unit side, compared against
            // dvExternTotal.
            DataView dvExtern = ExecuteDataView(
          "select ExternCheckType,"
            + " totalMoney1,"
            + " totalMoney2,"
            + " totalMoney3,"
            + " totalMoney4"
          + " from T_PB_SJK_ExternCheck where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "' and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'"
          );
            // Reference totals for the section and unit project. The end of the query, after the
            // unit-project GUID, comes from StringTable entry 339430.
            DataView dvExternTotal = ExecuteDataView(StringTable.Get(337912) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + StringTable.Get(339430));

            for (int i = 0; i < dvExternTotal.Count; i++)
            {
                // As above, only the first bidder row whose type matches the reference row is
                // compared.
                dvExtern.RowFilter = "ExternCheckType='" + dvExternTotal[i][StringTable.Get(62910)] + "'";
                // As in the public method, a type with no unit row is skipped without recording
                // anything.
                if (dvExtern.Count > 0)
                {
                    // The unit value is taken from the first filtered row and the reference value
                    // from row i. Empty values become 0, and the difference is stored as reference
                    // minus unit.
                    decimal tempd1 = (string.IsNullOrEmpty(Convert.ToString(dvExtern[0][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dvExtern[0][StringTable.Get(338064)]));
                    decimal tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvExternTotal[i][StringTable.Get(338064)])) ? 0 : Convert.ToDecimal(dvExternTotal[i][StringTable.Get(338064)]));
                    if (tempd1 != tempd2)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dvExtern[0][StringTable.Get(62910)].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvExtern[0]["ExternCheckType"].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), StringTable.Get(339514) + ComFunction.FormatXiaoShuCount(tempd1, 2), StringTable.Get(339540) + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(339566), StringTable.Get(339586), 0);
                    }

                    // Second amount column, compared exactly, with all labels taken from
                    // StringTable.
                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dvExtern[0][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dvExtern[0][StringTable.Get(338172)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvExternTotal[i][StringTable.Get(338172)])) ? 0 : Convert.ToDecimal(dvExternTotal[i][StringTable.Get(338172)]));
                    if (tempd1 != tempd2)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dvExtern[0][StringTable.Get(62910)].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvExtern[0]["ExternCheckType"].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), StringTable.Get(339610) + ComFunction.FormatXiaoShuCount(tempd1, 2), StringTable.Get(339642) + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(339674), StringTable.Get(339700), 0);
                    }

                    // Third amount column, following the same pattern.
                    tempd1 = (string.IsNullOrEmpty(Convert.ToString(dvExtern[0][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dvExtern[0][StringTable.Get(338294)]));
                    tempd2 = (string.IsNullOrEmpty(Convert.ToString(dvExternTotal[i][StringTable.Get(338294)])) ? 0 : Convert.ToDecimal(dvExternTotal[i][StringTable.Get(338294)]));
                    if (tempd1 != tempd2)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, dvExtern[0][StringTable.Get(62910)].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvExtern[0]["ExternCheckType"].ToString(), dvExtern[0][StringTable.Get(110374)].ToString(), StringTable.Get(339730) + ComFunction.FormatXiaoShuCount(tempd1, 2), StringTable.Get(339762) + ComFunction.FormatXiaoShuCount(tempd2, 2), 1, tempd2 - tempd1, StringTable.Get(276), StringTable.Get(339794), StringTable.Get(339820), 0);
                    }
                }
            }


            // Pass 3 adds an amount comparison to the name check of pass 2.
            DataView dvSJK_Unit_3 = ExecuteDataView(StringTable.Get(304060) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            DataView dv_Unit_3 = ExecuteDataView(StringTable.Get(304216) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");

            for (int i = 0; i < dv_Unit_3.Count; i++)
            {
                // Reference-to-unit presence check for pass 3.
                dvSJK_Unit_3.RowFilter = StringTable.Get(304334) + dv_Unit_3[i][StringTable.Get(259214)] + "'";
                if (dvSJK_Unit_3.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_3[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_3[i]["ZJCode"].ToString(), dv_Unit_3[i]["ZJName"].ToString(), "", dv_Unit_3[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(277610), StringTable.Get(304356), 0);
                }
            }

            // The filter must be cleared before walking all unit rows.
            dvSJK_Unit_3.RowFilter = "";

            DataRow[] DataRowArrTemp3;

            for (int i = 0; i < dvSJK_Unit_3.Count; i++)
            {
                CodeNum = dvSJK_Unit_3[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // The lookup by ZJCode. Duplicates in the reference data are skipped.
                DataRowArrTemp3 = dv_Unit_3.Table.Select("ZJCode='" + CodeNum + "'");
                if (DataRowArrTemp3.Length > 1)
                {
                    continue;
                }
                else
                {
                    if (DataRowArrTemp3.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_3[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_3[i]["ZJCode"].ToString(), dvSJK_Unit_3[i]["ZJName"].ToString(), "", dvSJK_Unit_3[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(277610), StringTable.Get(304392), 0);
                    }
                    else
                    {
                        // The name check works as in pass 2, with this pass's prefix label.
                        if (ComFunction.FormatSpecialStr(dvSJK_Unit_3[i]["ZJName"].ToString()) != ComFunction.FormatSpecialStr(DataRowArrTemp3[0]["ZJName"].ToString()))
                        {
                            ErrorMess += StringTable.Get(304416);
                            BiaoHao = BiaoHao + StringTable.Get(304430) + DataRowArrTemp3[0]["ZJName"].ToString() + StringTable.Get(182490);
                            BianzhiOrgCode = BianzhiOrgCode + StringTable.Get(304444) + dvSJK_Unit_3[i]["ZJName"].ToString() + StringTable.Get(182490);
                        }

                        // Both amounts go through FormatXiaoShuCount(..., 2) and are parsed back,
                        // so the values compared are the formatted ones, not the raw ones. A
                        // formatted result that Convert.ToDecimal cannot parse would throw.
                        if (Convert.ToDecimal(ComFunction.FormatXiaoShuCount(dvSJK_Unit_3[i][StringTable.Get(366)].ToString(), 2)) != Convert.ToDecimal(ComFunction.FormatXiaoShuCount(DataRowArrTemp3[0][StringTable.Get(366)].ToString(), 2)))
                        {
                            ErrorMess += StringTable.Get(304512);
                            BiaoHao = BiaoHao + StringTable.Get(304526) + ComFunction.FormatXiaoShuCount(DataRowArrTemp3[0][StringTable.Get(366)].ToString(), 2) + StringTable.Get(182490);
                            BianzhiOrgCode = BianzhiOrgCode + StringTable.Get(304540) + ComFunction.FormatXiaoShuCount(dvSJK_Unit_3[i][StringTable.Get(366)].ToString(), 2) + StringTable.Get(182490);
                        }

                        // A name mismatch and an amount mismatch on one item share a single row.
                        // Their fragments are joined and counted by the comma split below.
                        if (!string.IsNullOrEmpty(ErrorMess))
                            ErrorMess = StringTable.Get(277610) + ErrorMess;

                        if (ErrorMess != "")
                        {
                            new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_3[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_3[i]["ZJCode"].ToString(), dvSJK_Unit_3[i]["ZJName"].ToString(), BianzhiOrgCode, BiaoHao, ErrorMess.TrimEnd(',').Split(',').Length, 0, "单位工程费汇总表", StringTable.Get(277610), ErrorMess, 0);
                        }
                    }
                }
            }


            // Passes 4, 5 and 6 check presence only, in both directions, with no name or amount
            // comparison.
            DataView dvSJK_Unit_4 = ExecuteDataView(StringTable.Get(304554) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            DataView dv_Unit_4 = ExecuteDataView(StringTable.Get(304670) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");

            for (int i = 0; i < dv_Unit_4.Count; i++)
            {
                // Reference-to-unit presence check for pass 4.
                dvSJK_Unit_4.RowFilter = StringTable.Get(304334) + dv_Unit_4[i][StringTable.Get(259214)] + "'";
                if (dvSJK_Unit_4.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_4[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_4[i]["ZJCode"].ToString(), dv_Unit_4[i]["ZJName"].ToString(), "", dv_Unit_4[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(288884), StringTable.Get(304786), 0);
                }
            }

            // The filter is cleared so the unit-to-reference loop sees every row.
            dvSJK_Unit_4.RowFilter = "";

            DataRow[] DataRowArrTemp4;

            for (int i = 0; i < dvSJK_Unit_4.Count; i++)
            {
                CodeNum = dvSJK_Unit_4[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // A single match passes. None records an error, and more than one skips the item.
                DataRowArrTemp4 = dv_Unit_4.Table.Select("ZJCode='" + CodeNum + "'");
                if (DataRowArrTemp4.Length > 1)
                {
                    continue;
                }
                else
                {
                    if (DataRowArrTemp4.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_4[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_4[i]["ZJCode"].ToString(), dvSJK_Unit_4[i]["ZJName"].ToString(), "", dvSJK_Unit_4[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(288884), StringTable.Get(304810), 0);
                    }
                }
            }


            // Pass 5 uses the same two-direction presence check with different query prefixes and
            // messages.
            DataView dvSJK_Unit_5 = ExecuteDataView(StringTable.Get(304876) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            DataView dv_Unit_5 = ExecuteDataView(StringTable.Get(304996) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");

            for (int i = 0; i < dv_Unit_5.Count; i++)
            {
                // Reference rows missing on the unit side are recorded with the pass-5 labels.
                dvSJK_Unit_5.RowFilter = StringTable.Get(304334) + dv_Unit_5[i][StringTable.Get(259214)] + "'";
                if (dvSJK_Unit_5.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_5[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_5[i]["ZJCode"].ToString(), dv_Unit_5[i]["ZJName"].ToString(), "", dv_Unit_5[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(289258), StringTable.Get(305116), 0);
                }
            }

            dvSJK_Unit_5.RowFilter = "";

            DataRow[] DataRowArrTemp5;

            for (int i = 0; i < dvSJK_Unit_5.Count; i++)
            {
                CodeNum = dvSJK_Unit_5[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // The unit-to-reference lookup for pass 5.
                DataRowArrTemp5 = dv_Unit_5.Table.Select("ZJCode='" + CodeNum + "'");
                if (DataRowArrTemp5.Length > 1)
                {
                    continue;
                }
                else
                {
                    if (DataRowArrTemp5.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_5[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_5[i]["ZJCode"].ToString(), dvSJK_Unit_5[i]["ZJName"].ToString(), "", dvSJK_Unit_5[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(289258), StringTable.Get(305144), 0);
                    }
                }
            }


            // Pass 6 uses the same two-direction presence check.
            DataView dvSJK_Unit_6 = ExecuteDataView(StringTable.Get(305172) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");
            DataView dv_Unit_6 = ExecuteDataView(StringTable.Get(305294) + SqlText(BiaoDuanGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'  order by ZJCode  ");

            for (int i = 0; i < dv_Unit_6.Count; i++)
            {
                // Reference rows missing on the unit side are recorded with the pass-6 labels.
                dvSJK_Unit_6.RowFilter = StringTable.Get(304334) + dv_Unit_6[i][StringTable.Get(259214)] + "'";
                if (dvSJK_Unit_6.Count == 0)
                {
                    new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dv_Unit_6[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dv_Unit_6[i]["ZJCode"].ToString(), dv_Unit_6[i]["ZJName"].ToString(), "", dv_Unit_6[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(305416), StringTable.Get(305440), 0);
                }
            }

            dvSJK_Unit_6.RowFilter = "";

            DataRow[] DataRowArrTemp6;

            for (int i = 0; i < dvSJK_Unit_6.Count; i++)
            {
                CodeNum = dvSJK_Unit_6[i]["ZJCode"].ToString();
                ErrorMess = "";
                BiaoHao = "";
                BianzhiOrgCode = "";

                // The unit-to-reference lookup for pass 6. Its result decides between skipping,
                // recording an error and passing.
                DataRowArrTemp6 = dv_Unit_6.Table.Select("ZJCode='" + CodeNum + "'");
                if (DataRowArrTemp6.Length > 1)
                {
                    continue;
                }
                else
                {
                    if (DataRowArrTemp6.Length == 0)
                    {
                        new DB_PingBiao_Eval_OKOtherItem().InsertError_OtherItem(ref CheckItemErrorTable, BiaoDuanGuid, DanWeiGCNo, dvSJK_Unit_6[i][StringTable.Get(110374)].ToString(), DanWeiGuid, DanWeiName, dvSJK_Unit_6[i]["ZJCode"].ToString(), dvSJK_Unit_6[i]["ZJName"].ToString(), "", dvSJK_Unit_6[i]["ZJName"].ToString(), 1, 0, "单位工程费汇总表", StringTable.Get(305416), StringTable.Get(305470), 0);
                    }
                }
            }

            // All six passes save together here.
            if (CheckItemErrorTable.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(CheckItemErrorTable, TheTableNameDetailInfo, 500, TheTableNameError);

            // Runs after the save and uses its own local table, so it neither reads nor clears
            // CheckItemErrorTable.
            CheckItem_QFY(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
        }

        /// <summary>
        /// Rechecks fee amounts for one unit project. Flagged merge rows are compared against a
        /// summed price, and fee rows are compared against a recomputed formula. Results go into a
        /// fresh table that is saved at the end if it has rows.
        /// </summary>
        protected void CheckItem_QFY(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {

            string TheTableNameDetailInfo = StringTable.Get(305500);
            string TheTableNameError = StringTable.Get(305552);

            // The database kind decides where TheCodeRestrict is read from. Access and SQLite read
            // the TheCodeRestrict column through ExecuteToString. Others read zd_dirid from the
            // first row, and the value stays "" when no project row exists.
            bool IsAccess = base.IsAccess();

            bool IsSQLite = base.IsSqlite();

            string TheCodeRestrict = "";
            if (IsAccess || IsSQLite)
            {
                TheCodeRestrict = ExecuteToString("select TheCodeRestrict from T_PB_Project where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "'");
            }
            else
            {
                DataView dv = ExecuteDataView("SELECT zd_dirid from T_PB_Project where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "'");
                if (dv.Count > 0)
                {
                    TheCodeRestrict = dv[0]["zd_dirid"].ToString();
                }
            }


            string TheTableName2 = "T_PB_OKSJKItemQFY_HeBing";



            // A new error table is built on every call and is not cached, unlike
            // CheckItemErrorTable.
            DataTable ManageError = BeginInsert(TheTableNameDetailInfo, TheTableNameError);






            decimal PriceBegin;
            decimal PriceEnd;

            // Merge rows for this section, unit and unit project, with the columns the loop below
            // reads.
            DataView dvSJKSend = ExecuteDataView("select ID,PriceBegin,PriceEnd,TotalPriceError,HeBingType from " + TheTableName2 + " where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "' ");
            // The rows are copied into a case-sensitive table, so later string comparisons in
            // filters and selects on this view distinguish upper and lower case.
            dvSJKSend = ToCaseSensitiveView(dvSJKSend);

            DataView dvSJK = ExecuteDataView(StringTable.Get(306704) + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + "'");

            dvSJK = ToCaseSensitiveView(dvSJK);

            dvSJKSend.RowFilter = "";
            // Only rows whose TotalPriceError exactly equals the literal "合并错误" are rechecked. All
            // other rows are ignored.
            for (int i = 0; i < dvSJKSend.Count; i++)
            {
                string strTotalPriceError = dvSJKSend[i]["TotalPriceError"].ToString();
                if (strTotalPriceError == "合并错误")
                {
                    // PriceBegin is the summed TotalPrice for the same section, unit and unit
                    // project, with the rest of the query taken from StringTable entry 339850. An
                    // empty or unparsable result becomes 0 through ToDecimalOrDefault.
                    PriceBegin = ToDecimalOrDefault(ExecuteToString("select sum(TotalPrice)  from T_PB_SJK_LTS_Price where BiaoDuanGUID='" + SqlText(BiaoDuanGuid) + "'  and UnitGUID='" + SqlText(DanWeiGuid) + "' and UnitGCGUID='" + SqlText(DanWeiGCNo) + StringTable.Get(339850)), 0);
                    PriceEnd = ToDecimalOrDefault(dvSJKSend[i]["PriceEnd"], 0);
                    // The recorded difference is PriceBegin - PriceEnd. For example, a sum of 1000
                    // against a PriceEnd of 990 records 10.
                    if (IsPriceError(PriceBegin, PriceEnd, DanWeiGuid))
                        FutrDBLib.InsertError_MathError(ref ManageError, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.Get(310564), StringTable.Get(310502) + dvSJKSend[i]["HeBingType"].ToString(), dvSJKSend[i]["HeBingType"].ToString(), PriceEnd, PriceBegin, StringTable.Get(2308), StringTable.Get(310590), PriceBegin - PriceEnd, dvSJKSend[i][StringTable.Get(310538)].ToString(), "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);
                }
            }



            // The formula recheck runs for every DQInfo value except "gz", compared in lower case.
            if (DQInfo.ToLower() != "gz")
            {
                dvSJK.RowFilter = "";
                for (int i = 0; i < dvSJK.Count; i++)
                {
                    // Seven factors are read through ToDecimalOrDefault, so a missing or
                    // unparsable column counts as 0 and can zero out whole terms of the formula
                    // below.
                    decimal tempd1 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(258904)], 0);
                    decimal tempd2 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(75120)], 0);
                    decimal tempd3 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(6286)], 0);
                    decimal tempd4 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(75130)], 0);
                    decimal tempd5 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(75142)], 0);
                    decimal tempd6 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(92400)], 0);
                    decimal tempd7 = ToDecimalOrDefault(dvSJK[i][StringTable.Get(27870)], 0);

                    // Worked example: tempd1=10, tempd3=5, tempd2=2, tempd4=3, tempd5=1, tempd6=20
                    // and tempd7=5 give 10*5 + 10*2*4*25/100 = 50 + 20 = 70. The result is rounded
                    // to 2 places with halves away from zero, so 70.125 becomes 70.13.
                    PriceBegin = Math.Round(tempd1 * tempd3 + tempd1 * tempd2 * (tempd4 + tempd5) * (tempd6 + tempd7) / 100, 2, MidpointRounding.AwayFromZero);
                    PriceEnd = ToDecimalOrDefault(dvSJK[i][StringTable.Get(366)], 0);

                    // The stored amount is compared with the recomputed one, and the difference is
                    // recorded as recomputed minus stored.
                    if (IsPriceError(PriceBegin, PriceEnd, DanWeiGuid))
                    {
                        FutrDBLib.InsertError_MathError(ref ManageError, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringTable.Get(312542), StringTable.Get(340022) + dvSJK[i]["ZJCode"].ToString(), dvSJK[i]["ZJCode"].ToString(), PriceEnd, PriceBegin, StringTable.Get(2308), StringTable.Get(312596), PriceBegin - PriceEnd, dvSJK[i]["ZJName"].ToString(), "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);
                    }


                }
            }



            // One bulk save covers both the merge recheck and the formula recheck, and runs only
            // when rows exist.
            if (ManageError.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(ManageError, TheTableNameDetailInfo, 500, TheTableNameError);
        }

        /// <summary>
        /// Both amounts are rounded to 6 places before comparing. Under "Cy", any remaining
        /// difference is an error. In the other mode, the relative difference is tested only when
        /// TotalPrice is nonzero. Example: 100.0000004 against 100 rounds to equal amounts and is
        /// no error. A sum of 5 against a TotalPrice of 0 is an error only under "Cy".
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice, string DanWeiGuid)
        {
            SumTotalPrice = Math.Round(SumTotalPrice, 6, MidpointRounding.AwayFromZero);
            TotalPrice = Math.Round(TotalPrice, 6, MidpointRounding.AwayFromZero);
            bool iPriceError = false;
            if (QingBiaoCfg.MathCheckMothed == "Cy")
            {
                if (Math.Abs(SumTotalPrice - TotalPrice) > 0)
                {
                    iPriceError = true;
                }
            }
            else
            {
                // With a TotalPrice of 0, the division is never reached, so this branch always
                // reports no error for it.
                if (TotalPrice != 0)
                {
                    if (Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > 0)
                    {
                        iPriceError = true;
                    }
                }
            }
            return iPriceError;
        }

        /// <summary>
        /// Converts a cell value to decimal, or returns defaultV. Null and values whose ToString is
        /// "", which includes DBNull, give defaultV. Text rejected by decimal.TryParse is retried
        /// through double.Parse, so exponent forms such as "1.5E2" give 150. Any exception in that
        /// retry, from bad text or a double outside the decimal range, returns defaultV.
        /// </summary>
        private decimal ToDecimalOrDefault(object o, decimal defaultV)
        {
            if (o == null) return defaultV;
            if (o.ToString() == "") return defaultV;

            decimal returnV;

            returnV = 0;



            // decimal.TryParse and double.Parse both use the current culture here, so the accepted
            // decimal separator depends on it.
            if (!decimal.TryParse(o.ToString(), out returnV))
            {
                try
                {
                    double db = double.Parse(o.ToString());
                    returnV = Convert.ToDecimal(db);
                }
                catch
                {
                    returnV = defaultV;
                }
            }

            return returnV;
        }

        /// <summary>
        /// Returns Field from the first row matching RowFilter, or "" when no row matches. The
        /// filter stays applied to the caller's view afterwards.
        /// </summary>
        protected string GetDvValue(DataView dv, string RowFilter, string Field)
        {
            dv.RowFilter = RowFilter;
            if (dv.Count == 0) return "";
            else return dv[0][Field].ToString();
        }
        /// <summary>
        /// Copies the view's visible rows, with their current filter and sort, into a new
        /// case-sensitive table and returns a view over it. A null or empty view is returned
        /// unchanged, so its original case sensitivity remains.
        /// </summary>
        private DataView ToCaseSensitiveView(DataView dv)
        {
            if (dv != null && dv.Count > 0)
            {
                DataTable _DataTable = dv.ToTable();

                _DataTable.CaseSensitive = true;

                dv = new DataView(_DataTable);
            }
            return dv;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside the surrounding quoted SQL literal: a'b
        /// becomes a''b. Null is returned as null, and string concatenation then inserts nothing
        /// between the quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }
    }
}
