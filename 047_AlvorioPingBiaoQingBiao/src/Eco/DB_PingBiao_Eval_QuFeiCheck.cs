namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// [取费核对] a bidder's fee rates and fee amounts against the rates laid down; one row per fee
    /// goes to [PingBiao_Eval_QuFeiCheck], IsOK telling whether it passed.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_QuFeiCheck : QingBiaoBase
    {
        /// <summary>The fee rows of the unit project being checked.</summary>
        protected DataTable dtError_QuFeiItem;
        /// <summary>The regulated fees (read once, by GetGuiFeiList).</summary>
        protected DataView GuiFeiListDv;

        public DB_PingBiao_Eval_QuFeiCheck()
        {
            tableName = "PingBiao_Eval_QuFeiCheck";
            fieldList = "ID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,QuFeiName,FeiyongxLb,QuFeiJS,FeiLv,TouBiaoPriced,GuiDingFl,CalPrice,FeiYongPrice,IsOK,TiaoZhengPrice";
        }

        /// <summary>The regulated fee items of the clearing.</summary>
        protected DataView GetGuiFeiList()
        {
            return ExecuteDataView("select * from PingBiao_Eval_QuFeiItem");
        }

        /// <summary>The fee columns read from the daily fee table (name, kind, base, rate).</summary>
        protected string getFeiYongXType()
        {
            return "QuFeiName,FeiyongxLb,QuFeiJS,Bhs";
        }

        /// <summary>Adds one fee row: base, rate, bid amount, laid-down rate, computed amount, fee amount, pass/fail and the adjustment.</summary>
        public void InsertError_QuFei(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QuFeiName, string FeiyongxLb, double QuFeiJS, double FeiLv, double TouBiaoPriced, double GuiDingFl, double CalPrice, double FeiYongPrice, string IsOK, double TiaoZhengPrice)
        {
            dtError.Rows.Add(new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, QuFeiName, FeiyongxLb, QuFeiJS, FeiLv, TouBiaoPriced, GuiDingFl, CalPrice, FeiYongPrice, IsOK, TiaoZhengPrice });
        }
    }
}
