/*
 * Compares a unit's package MONEY and PRICE custom values with those stored under a fixed
 * REGION_GUID literal, one GCNO at a time. The public CheckItem runs four queries and groups their
 * rows into per-GCNO tables held in instance dictionaries. It then creates a fresh error table and
 * calls base.CheckItem. The protected overload queries the four values for one GCNO directly and
 * compares the first row of each pair. It adds an error row for each mismatch and bulk-saves
 * dtError_OtherItem when it holds rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PdfWriterDialog2.QingBiao
{
    public class DB_PingBiao_Eval_OKOtherItem_XDEV2 : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_OKOtherItem
    {
        /// <summary>
        /// All four dictionaries are rebuilt on every call, so nothing from a previous package or
        /// unit remains.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            this.lstPBOtherItemZLDv = new Dictionary<string, DataTable>();
            // Joins work items to their CUSTOMDATAJOIN rows by ROW_ID = RELATEGUID. Only MONEY
            // values of type PACK for this package and unit are kept.
            DataTable dt = ExecuteDataView("Select tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='MONEY' AND CUSTOMTYPE='PACK') CUSTOMTABLE where TW.ROW_ID=CUSTOMTABLE.RELATEGUID and packageguid=@BiaoDuanGuid AND REGION_GUID=@DanWeiGuid", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid })).Table;

            // Groups rows by GCNO. The first row of a GCNO adds an empty clone of dt's schema, and
            // later rows with that GCNO append to it.
            foreach (DataRow dr in dt.Rows)
            {
                if (!this.lstPBOtherItemZLDv.ContainsKey(dr["GCNO"].ToString())) this.lstPBOtherItemZLDv.Add(dr["GCNO"].ToString(), dt.Clone());
                DataRow dr_sub = this.lstPBOtherItemZLDv[dr["GCNO"].ToString()].NewRow();
                // Values are copied into a new row of the target table, because a DataRow already
                // owned by dt cannot be added to another table.
                foreach (DataColumn dc in dt.Columns)
                {
                    dr_sub[dc.ColumnName] = dr[dc.ColumnName];
                }
                this.lstPBOtherItemZLDv[dr["GCNO"].ToString()].Rows.Add(dr_sub);
            }

            this.lstPBOtherItemZYGCZGJDv = new Dictionary<string, DataTable>();
            // Same grouping, for the PRICE values of this package and unit.
            DataTable dt1 = ExecuteDataView("Select tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='PRICE' AND CUSTOMTYPE='PACK') CUSTOMTABLE where TW.ROW_ID=CUSTOMTABLE.RELATEGUID and packageguid=@BiaoDuanGuid AND REGION_GUID=@DanWeiGuid", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid })).Table;
            foreach (DataRow dr in dt1.Rows)
            {
                if (!this.lstPBOtherItemZYGCZGJDv.ContainsKey(dr["GCNO"].ToString())) this.lstPBOtherItemZYGCZGJDv.Add(dr["GCNO"].ToString(), dt1.Clone());
                DataRow dr_sub = this.lstPBOtherItemZYGCZGJDv[dr["GCNO"].ToString()].NewRow();
                foreach (DataColumn dc in dt1.Columns)
                {
                    dr_sub[dc.ColumnName] = dr[dc.ColumnName];
                }
                this.lstPBOtherItemZYGCZGJDv[dr["GCNO"].ToString()].Rows.Add(dr_sub);
            }



            this.lstZBOtherItemZLDv = new Dictionary<string, DataTable>();
            // Same MONEY query, except the region is the fixed GUID literal instead of DanWeiGuid.
            // That is why only the package is passed as a parameter.
            DataTable dt2 = ExecuteDataView("Select  tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='MONEY' AND CUSTOMTYPE='PACK') CUSTOMTABLE Where TW.ROW_ID=CUSTOMTABLE.RELATEGUID AND packageguid=@BiaoDuanGuid And  REGION_GUID ='p209253da-4a0d-4f2f-9634-639f5852add3'", AddParas(new List<object>() { BiaoDuanGuid })).Table;
            foreach (DataRow dr in dt2.Rows)
            {
                if (!this.lstZBOtherItemZLDv.ContainsKey(dr["GCNO"].ToString())) this.lstZBOtherItemZLDv.Add(dr["GCNO"].ToString(), dt2.Clone());
                DataRow dr_sub = this.lstZBOtherItemZLDv[dr["GCNO"].ToString()].NewRow();
                foreach (DataColumn dc in dt2.Columns)
                {
                    dr_sub[dc.ColumnName] = dr[dc.ColumnName];
                }
                this.lstZBOtherItemZLDv[dr["GCNO"].ToString()].Rows.Add(dr_sub);
            }

            this.lstZBOtherItemZYGCZGJDv = new Dictionary<string, DataTable>();
            // Filled the same way, from a query on the fixed region literal.
            DataTable dt3 = ExecuteDataView("Select  tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='MONEY' AND CUSTOMTYPE='PACK') CUSTOMTABLE Where TW.ROW_ID=CUSTOMTABLE.RELATEGUID AND packageguid=@BiaoDuanGuid And  REGION_GUID ='p209253da-4a0d-4f2f-9634-639f5852add3'", AddParas(new List<object>() { BiaoDuanGuid })).Table;
            foreach (DataRow dr in dt3.Rows)
            {
                if (!this.lstZBOtherItemZYGCZGJDv.ContainsKey(dr["GCNO"].ToString())) this.lstZBOtherItemZYGCZGJDv.Add(dr["GCNO"].ToString(), dt3.Clone());
                DataRow dr_sub = this.lstZBOtherItemZYGCZGJDv[dr["GCNO"].ToString()].NewRow();
                foreach (DataColumn dc in dt3.Columns)
                {
                    dr_sub[dc.ColumnName] = dr[dc.ColumnName];
                }
                this.lstZBOtherItemZYGCZGJDv[dr["GCNO"].ToString()].Rows.Add(dr_sub);
            }


            // Creates a new error table on each call. The protected overload clears the table
            // rather than recreating it when it is already set.
            this.dtError_OtherItem = BeginInsert(this.tableName, this.fieldList);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);

        }
        /// <summary>
        /// Checks one GCNO straight from the database, without using the dictionaries filled above.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid,string DanWeiGuid,string DanWeiName,string DanWeiGCNo, string DanWeiGCName)
        {
            if (dtError_OtherItem == null)
                dtError_OtherItem = BeginInsert(tableName, fieldList);
            else
                dtError_OtherItem.Clear();


            // dv and dv1 hold this unit's MONEY and PRICE rows; dv2 and dv3 hold the same for the
            // fixed region. All four expose ROW_ID as ROWID, but only dv and dv1 carry GCNAME.
            DataView dv = ExecuteDataView("Select tw.GCNO,tw.GCNAME,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.ROW_ID AS ROWID,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='MONEY' AND CUSTOMTYPE='PACK') CUSTOMTABLE where TW.ROW_ID=CUSTOMTABLE.RELATEGUID and packageguid=@BiaoDuanGuid AND REGION_GUID=@DanWeiGuid AND GCNO=@DanWeiGCNo", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid, DanWeiGCNo }));
            DataView dv1 = ExecuteDataView("Select  tw.GCNO,tw.GCNAME,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.ROW_ID AS ROWID,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='PRICE' AND CUSTOMTYPE='PACK') CUSTOMTABLE where TW.ROW_ID=CUSTOMTABLE.RELATEGUID and packageguid=@BiaoDuanGuid AND REGION_GUID=@DanWeiGuid AND GCNO=@DanWeiGCNo", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid, DanWeiGCNo }));

            DataView dv2 = ExecuteDataView("Select  tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.ROW_ID AS ROWID,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='MONEY' AND CUSTOMTYPE='PACK') CUSTOMTABLE Where TW.ROW_ID=CUSTOMTABLE.RELATEGUID AND packageguid=@BiaoDuanGuid And  REGION_GUID ='p209253da-4a0d-4f2f-9634-639f5852add3' AND GCNO=@DanWeiGCNo", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGCNo }));

            DataView dv3 = ExecuteDataView("Select  tw.GCNO,TP_WORKITEM.BIAODUANGUID,TP_WORKITEM.REGION_GUID,TP_WORKITEM.INDEXNUM,TP_WORKITEM.NAME,TP_WORKITEM.UNIT,TW.ROW_ID AS ROWID,TW.WORKAMOUNT, CUSTOMTABLE.VALUE From Tp_Workitem Tw ,(SELECT RELATEGUID,FIELD,VALUE FROM CUSTOMDATAJOIN Where Field ='PRICE' AND CUSTOMTYPE='PACK') CUSTOMTABLE Where TW.ROW_ID=CUSTOMTABLE.RELATEGUID AND packageguid=@BiaoDuanGuid And  REGION_GUID ='p209253da-4a0d-4f2f-9634-639f5852add3' AND GCNO=@DanWeiGCNo", AddParas(new List<object>() { BiaoDuanGuid, DanWeiGCNo }));
            // Only the first row of each view is compared, and only when both sides have one.
            if (dv.Count > 0 && dv2.Count > 0)
            {

                // Convert.ToString turns DBNull into an empty string, so a NULL VALUE falls back
                // to 0 just like an empty one.
                decimal sddj = string.IsNullOrEmpty(Convert.ToString(dv[0]["VALUE"])) ? 0 : Convert.ToDecimal(dv[0]["VALUE"]);
                decimal zbje = string.IsNullOrEmpty(Convert.ToString(dv2[0]["VALUE"])) ? 0 : Convert.ToDecimal(dv2[0]["VALUE"]);
                // The recorded difference is the fixed-region value minus the unit value. For
                // example, 120 against 100 gives 20. ROWID comes from the unit's row.
                if (sddj != zbje)
                {
                    InsertError_OtherItem(ref dtError_OtherItem, BiaoDuanGuid, dv[0]["GCNO"].ToString(), dv[0]["GCNAME"].ToString(), DanWeiGuid, DanWeiName, dv[0]["INDEXNUM"].ToString(), dv[0]["NAME"].ToString(), "单项金额：" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(sddj, 2), "单项金额：" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(zbje, 2), 1, zbje - sddj,"单项金额对比", "有差异", "标段单项金额与招标单项金额有差异", Convert.ToInt32(dv[0]["ROWID"]));

                }

            }

            if (dv1.Count > 0 && dv3.Count > 0)
            {

                // DBNull.ToString also yields an empty string, so NULL becomes "0". Both strings
                // are parsed with Convert.ToDecimal for the comparison and again for the
                // difference.
                string sddj = string.IsNullOrEmpty(dv1[0]["VALUE"].ToString()) ? "0" : dv1[0]["VALUE"].ToString();

                string zbje = string.IsNullOrEmpty(dv3[0]["VALUE"].ToString()) ? "0" : dv3[0]["VALUE"].ToString();
                if (Convert.ToDecimal(sddj) != Convert.ToDecimal(zbje))
                {
                    // Uses the same category and message texts as the MONEY check, but with 单价
                    // labels.
                    InsertError_OtherItem(ref dtError_OtherItem,BiaoDuanGuid, dv1[0]["GCNO"].ToString(), dv1[0]["GCNAME"].ToString(), DanWeiGuid, DanWeiName, dv1[0]["INDEXNUM"].ToString(), dv1[0]["NAME"].ToString(), "单价：" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(Convert.ToDecimal(sddj), 2), "单价：" + Alvorio.PingBiao.QingBiao.ComFunction.FormatXiaoShuCount(Convert.ToDecimal(zbje), 2),  1, Convert.ToDecimal(zbje) - Convert.ToDecimal(sddj), "单项金额对比", "有差异", "标段单项金额与招标单项金额有差异", Convert.ToInt32(dv1[0]["ROWID"]));
                }
            }
            // Saved only when rows exist, through ExecDBSaveTable_SqlBulkCopy with 500 and the
            // field list.
            if (dtError_OtherItem.Rows.Count > 0)
                this.ExecDBSaveTable_SqlBulkCopy(dtError_OtherItem, tableName, 500, fieldList);
        }
    }
}
