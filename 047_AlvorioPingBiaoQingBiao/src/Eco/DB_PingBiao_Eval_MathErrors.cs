namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// [计算错误检查] recomputes a bidder's sums (unit projects, lists, fees, bid totals) and
    /// writes each sum that differs from the figure in the bid to [PingBiao_Eval_MathErrors]. A
    /// region's check class gives the sums in MathCheck1..5 and MathCheckTBInfo.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_MathErrors : QingBiaoBase
    {
        /// <summary>The errors found for the bidder being checked.</summary>
        protected DataTable MethErrorItem;

        [NonSerialized]
        private DataView dxgcView;

        // Extra RowFilter conditions of the sums (empty: all rows).
        protected string JscwXMQDHJErrorConfig = "";
        protected string JscwCSXMQDJJHJErrorConfig1 = "";
        protected string JscwCSXMQDJJHJErrorConfig2 = "";
        protected string JscwJRGRGErrorConfig1 = "";
        protected string JscwJRGRGErrorConfig2 = "";
        protected string JscwJRGCLErrorConfig1 = "";
        protected string JscwJRGCLErrorConfig2 = "";
        protected string JscwJRGJXErrorConfig1 = "";
        protected string JscwJRGJXErrorConfig2 = "";
        protected string JscwJRGXMFYZJErrorConfig1 = "";
        protected string JscwJRGXMFYZJErrorConfig2 = "";
        protected string JscwZCBFUFXMQDJJBErrorConfig = "";

        public DB_PingBiao_Eval_MathErrors()
        {
            tableName = "PingBiao_Eval_MathErrors";
            fieldList = "ID,BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNo,MathCheckType,ErrorDW,TSXX,TotalPrice,CalTotalPrice,ErrorLevel,Des,ChaE,ItemCode,ItemName,Num1,Num2,Num3,Num4,Num5,Num6,Num7";
        }

        /// <summary>Runs the sums for one bidder and saves the errors found.</summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            MethErrorItem = BeginInsert(tableName, fieldList);
            DanWeiGCView = SelectDWGC(BiaoDuanGuid, DanWeiGuid);
            MathCheck1(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck2(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck3(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck4(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheck5(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            MathCheckTBInfo(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            dxgcView = ExecuteDataView("select DanWeiGCNO,DanWeiGCName from PingBiao_ZB_DanWeiGC where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid and (Parent_No='' or Parent_No is null) order by danweigcno",
                AddParas(new List<object>() { BiaoDuanGuid, DanWeiGuid }));
            MathCheckDXGC(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            if (MethErrorItem.Rows.Count > 0)
                ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);
        }

        /// <summary>Sums of each unit project.</summary>
        protected virtual void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        protected virtual void MathCheck2(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        protected virtual void MathCheck3(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        protected virtual void MathCheck4(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        /// <summary>Sums of the whole bid.</summary>
        protected virtual void MathCheck5(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        /// <summary>Sums of each single project (单项工程, the unit projects with no parent).</summary>
        protected virtual void MathCheckDXGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        /// <summary>Calls the action with (name, number) of each single project of the bidder being checked.</summary>
        protected void LoopDXGC(Action<string, string> action)
        {
            if (dxgcView == null) return;
            foreach (DataRowView row in dxgcView)
            {
                action(Convert.ToString(row["DanWeiGCName"]), Convert.ToString(row["DanWeiGCNo"]));
            }
        }

        /// <summary>The bid's own summary figures.</summary>
        protected virtual void MathCheckTBInfo(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
        }

        /// <summary>
        /// Adds one error: which check, where, the message, the figure in the bid, the computed
        /// one, level, description, the difference, the item's code and name and seven further
        /// figures of the item.
        /// </summary>
        public void InsertError_MathError(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCName, string DanWeiGCNo, string MathCheckType, string ErrorDW, string TSXX, decimal TotalPrice, decimal CalTotalPrice, string ErrorLevel, string Des, decimal ChaE, string ItemCode, string ItemName, decimal Num1, decimal Num2, decimal Num3, decimal Num4, decimal Num5, decimal Num6, decimal Num7)
        {
            dtError.Rows.Add(new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, MathCheckType, ErrorDW, TSXX, TotalPrice, CalTotalPrice, ErrorLevel, Des, ChaE, ItemCode, ItemName, Num1, Num2, Num3, Num4, Num5, Num6, Num7 });
        }
    }
}
