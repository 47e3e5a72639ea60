namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [总价措施项目核对] a bidder's lump-sum measures against the tender's; differences go to
    /// [PingBiao_Eval_MeasureAccordCheck].
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_OKCsxm1Mx : QingBiaoBase
    {
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>> lstZBs;
        protected Dictionary<string, Dictionary<string, PingBiao_TB_Csxm1Mx>> lstTBs;
        /// <summary>The differences found for the unit project being checked.</summary>
        protected DataTable dtError_Csxm1Item;

        public DB_PingBiao_Eval_OKCsxm1Mx()
        {
            tableName = "PingBiao_Eval_MeasureAccordCheck";
            fieldList = "ID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,XH,MeasureItemName,ErrorContent,RightContent,ErrorCount,TiaoZhengPrice,ErrorItem,ErrorDescription,ErrorType,Row_ID";
        }

        /// <summary>Adds one difference (the bidder's text, the tender's, the number of fields that differ, the amount, what, where, why).</summary>
        public void InsertError_Csxm1Item(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH, string MeasureItemName, string ErrorContent, string RightContent, int ErrorCount, decimal TiaoZhengPrice, string ErrorItem, string ErrorDescription, string ErrorType, int Row_ID)
        {
            dtError.Rows.Add(new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, XH, MeasureItemName, ErrorContent, RightContent, ErrorCount, TiaoZhengPrice, ErrorItem, ErrorDescription, ErrorType, Row_ID });
        }

        /// <summary>The tender's amount of the measure less the bidder's, a missing side counting 0.</summary>
        protected decimal GetTiaoZhengJE(string Xh, string DanWeiGCNo, string DanWeiGuid, string ErrorItem, string ErrorType)
        {
            decimal zb = 0m, tb = 0m;
            PingBiao_ZB_MeasureItem_Main zbItem;
            PingBiao_TB_Csxm1Mx tbItem;
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo) && lstZBs[DanWeiGCNo].TryGetValue(Xh ?? "", out zbItem)) zb = zbItem.Je;
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo) && lstTBs[DanWeiGCNo].TryGetValue(Xh ?? "", out tbItem)) tb = tbItem.Je;
            return zb - tb;
        }
    }
}
