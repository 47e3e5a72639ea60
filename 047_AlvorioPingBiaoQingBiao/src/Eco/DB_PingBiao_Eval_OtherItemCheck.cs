namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;

    /// <summary>
    /// Base of the checks that compare a bidder's other-item lists with the tender's; each
    /// difference becomes a row of [PingBiao_Eval_OtherAccordCheck].
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OtherItemCheck : QingBiaoBase
    {
        /// <summary>The differences found for the unit project being checked.</summary>
        protected DataTable dtError_OtherItem;

        public DB_PingBiao_Eval_OtherItemCheck()
        {
            tableName = "PingBiao_Eval_OtherAccordCheck";
            fieldList = "ID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,ItemName,ErrorContent,RightContent,ErrorCount,TiaoZhengPrice,ErrorItem,ErrorDescription,ErrorType,Row_ID";
        }

        /// <summary>
        /// Adds one difference: the bidder's text (ErrorContent), the tender's (RightContent), how
        /// many fields differ, the amount it changes, what was compared, where, and why.
        /// </summary>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string ItemName, string ErrorContent, string RightContent, int ErrorCount, decimal TiaoZhengPrice, string ErrorItem, string ErrorDescription, string ErrorType, int Row_ID)
        {
            dtError.Rows.Add(new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, ItemName, ErrorContent, RightContent, ErrorCount, TiaoZhengPrice, ErrorItem, ErrorDescription, ErrorType, Row_ID });
        }
    }
}
