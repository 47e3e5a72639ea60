using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// The part of QingBiaoBase the clearing checks (Eco.DB_PingBiao_Eval_*) use: it walks the
    /// unit projects of one bidder and lets the check compare each; the check's errors are
    /// buffered in a table made by BeginInsert(tableName, fieldList) and saved with
    /// ExecDBSaveTable_SqlBulkCopy.
    /// </summary>
    public partial class QingBiaoBase
    {
        /// <summary>The result table the check writes.</summary>
        protected string tableName;
        /// <summary>Its columns, comma-separated, in the order the InsertError_* methods add values.</summary>
        protected string fieldList;

        public QingBiaoConfig QingBiaoCfg = new QingBiaoConfig();

        /// <summary>The region code of the clearing (e.g. "sx", "gz").</summary>
        protected string DQInfo = "";

        [NonSerialized]
        private DataView danWeiGCView;

        /// <summary>The unit projects of the section, read once by a region's check.</summary>
        [NonSerialized]
        protected DataView DanWeiGCNODv;

        /// <summary>The unit projects (DanWeiGCNo, DanWeiGCName) of a bidder in a section.</summary>
        public virtual DataView SelectDWGC(string BiaoDuanGuid, string DanWeiGuid)
        {
            return ExecuteDataView("select DanWeiGCNO,DanWeiGCName,ZhuanYe,QuFeiLB,Gcszd from PingBiao_ZB_DanWeiGC where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and Parent_No<>'' and Parent_No is not null order by danweigcno",
                AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
        }

        /// <summary>Checks one bidder: each of its unit projects in turn.</summary>
        public virtual void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            danWeiGCView = SelectDWGC(BiaoDuanGuid, DanWeiGuid);
            LoopDanWeiGC(delegate (string DanWeiGCName, string DanWeiGCNo)
            {
                CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            });
        }

        /// <summary>Checks one unit project of the bidder.</summary>
        protected virtual void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
        }

        /// <summary>Calls the action with (name, number) of each unit project of the bidder being checked.</summary>
        protected void LoopDanWeiGC(Action<string, string> action)
        {
            if (danWeiGCView == null) return;
            foreach (DataRowView row in danWeiGCView)
            {
                action(Convert.ToString(row["DanWeiGCName"]), Convert.ToString(row["DanWeiGCNo"]));
            }
        }

        /// <summary>
        /// Whether a computed sum and the bid figure differ by more than QingBiaoCfg allows:
        /// absolutely ("数值误差") or relative to the bid figure (a zero figure is never an error).
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            if (QingBiaoCfg.MathCheckMothed == "数值误差")
            {
                return Math.Abs(SumTotalPrice - TotalPrice) > QingBiaoCfg.MathCheckData;
            }
            return TotalPrice != 0 && Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > QingBiaoCfg.MathCheckData;
        }

        /// <summary>The column of the first row the RowFilter <paramref name="filter"/> selects, as text; "" when none (the checks read it as text or as a number).</summary>
        protected string GetDvValue(DataView dv, string filter, string column)
        {
            if (dv == null || dv.Table == null) return "";
            DataRow[] rows = dv.Table.Select(filter);
            return rows.Length > 0 ? Convert.ToString(rows[0][column]) : "";
        }

        /// <summary>The same as GetDvValue.</summary>
        protected object GetDataViewValue(DataView dv, string filter, string column)
        {
            return GetDvValue(dv, filter, column);
        }

        /// <summary>
        /// The column of the first row the predicate accepts, among the rows the extra RowFilter
        /// <paramref name="config"/> selects (all rows when it is empty); null when none.
        /// </summary>
        protected object GetDvValue2(DataView dv, Predicate<DataRowView> match, string column, string config)
        {
            if (dv == null || dv.Table == null) return null;
            DataView view = new DataView(dv.Table);
            if (!string.IsNullOrEmpty(config)) view.RowFilter = config;
            foreach (DataRowView row in view)
            {
                if (match(row)) return row[column];
            }
            return null;
        }

        /// <summary>The view for the unit projects of the bidder being checked (set by CheckItem).</summary>
        protected DataView DanWeiGCView
        {
            get { return danWeiGCView; }
            set { danWeiGCView = value; }
        }
    }
}
