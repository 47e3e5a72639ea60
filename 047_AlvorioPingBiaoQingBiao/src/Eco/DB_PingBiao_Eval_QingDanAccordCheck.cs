namespace Alvorio.PingBiao.QingBiao.Eco
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.PingBiao.QingBiao.Entity;

    /// <summary>
    /// [清单符合性检查] a bidder's bill items (and provisional-sum items) against the tender's,
    /// unit project by unit project; differences go to [PingBiao_Eval_QingDanAccordCheck].
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
    {
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>> lstZBs;
        protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> lstTBs;
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>> lstZBBTs;
        protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>> lstTBBTs;
        /// <summary>The differences found for the unit project being checked.</summary>
        protected DataTable dtError_QingDanItem;
        /// <summary>The bidders whose unit projects were already compared.</summary>
        protected List<string> ischecked = new List<string>();
        /// <summary>"需要" when item names are compared.</summary>
        protected string IsCheckQingDanMC = "需要";
        /// <summary>"需要" when item features (项目特征) are compared.</summary>
        protected string IsCheckQingDanTZ = "需要";

        public DB_PingBiao_Eval_QingDanAccordCheck()
        {
            tableName = "PingBiao_Eval_QingDanAccordCheck";
            fieldList = "ID,BiaoDuanGuid,DanWeiGCNo,DanWeiGCName,DanWeiGuid,DanWeiName,QingDanNO,QingDanName,ErrorContent,RightContent,ErrorCount,TiaoZhengPrice,ErrorLevel,ErrorType,Row_ID";
        }

        /// <summary>Compares the provisional-sum items of one unit project.</summary>
        protected virtual void CheckItemBT(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
        }

        /// <summary>Compares the bidder's unit projects with the tender's.</summary>
        protected virtual void CheckDanWeiGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
        }

        /// <summary>Adds one difference (the bidder's text, the tender's, the number of fields that differ, the amount, level and kind).</summary>
        public void InsertError_QingDanItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QingDanNO, string QingDanName, string ErrorContent, string RightContent, int ErrorCount, decimal TiaoZhengPrice, string ErrorLevel, string ErrorType, int Row_ID)
        {
            dtError.Rows.Add(new object[] { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGCNo, DanWeiGCName, DanWeiGuid, DanWeiName, QingDanNO, QingDanName, ErrorContent, RightContent, ErrorCount, TiaoZhengPrice, ErrorLevel, ErrorType, Row_ID });
        }

        /// <summary>
        /// The amount by which the bidder's price changes for the item: an extra item takes its
        /// whole total off; a differing quantity changes it by the bidder's unit price times
        /// (tender quantity − bidder quantity); otherwise 0.
        /// </summary>
        protected decimal GetTiaoZhengJE(string QingDanNO, string DanWeiGCNo, string DanWeiGuid, string ErrorLevel, string ErrorType, string BiaoDuanGuid, Dictionary<string, PingBiao_ZB_QingDanItem> zbItems, Dictionary<string, PingBiao_TB_QingDanItem> tbItems)
        {
            PingBiao_ZB_QingDanItem zb = null;
            PingBiao_TB_QingDanItem tb = null;
            if (zbItems != null) zbItems.TryGetValue(QingDanNO ?? "", out zb);
            if (tbItems != null) tbItems.TryGetValue(QingDanNO ?? "", out tb);
            if (tb == null) return 0m;
            if (zb == null) return -tb.ZongHeTotalPrice;
            if ((ErrorType ?? "").Contains("工程量")) return tb.ZongHeUnitPrice * (zb.Quantity - tb.Quantity);
            return 0m;
        }
    }
}
