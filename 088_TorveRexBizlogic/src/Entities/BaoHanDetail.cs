using System;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 保函申请记录详情。
    /// </summary>
    public class BaoHanDetail
    {
        /// <summary>
        /// 申请编号。
        /// </summary>
        public string ApplyNo { get; set; }
        /// <summary>
        /// 申请时间。
        /// </summary>
        public DateTime ApplyDate { get; set; }
        /// <summary>
        /// 标段编号。
        /// </summary>
        public string BiaoDuanNo { get; set; }
        /// <summary>
        /// 标段名称。
        /// </summary>
        public string BiaoDuanName { get; set; }
        /// <summary>
        /// 保函状态。
        /// </summary>
        public BaoHanStatusEnum BaoHanStatus { get; set; }
        /// <summary>
        /// 保证金金额。
        /// </summary>
        public string BzjAmount { get; set; }
        /// <summary>
        /// 产品担保类型。
        /// </summary>
        public string ProductSubtype { get; set; }
        /// <summary>
        /// 保函机构 
        /// </summary>
        public string BaoHanJiGou { get; set; }
        /// <summary>
        /// 唯一标识。
        /// </summary>
        public string RowGuid { get; set; }

        /// <summary>
        /// 保函状态。
        /// </summary>
        public enum BaoHanStatusEnum
        {
            /// <summary>
            /// Each member's explicit number is what it converts to and from as an int. Renumbering
            /// one member changes how existing numeric values map to states. Negative values mark
            /// states that come before an application or that end one.
            /// </summary>
            未申请 = -2, 
            已放弃 = -1, 
            /// <summary>
            /// Values 1 to 3 are the issuing stages: applying, then issued or failed.
            /// </summary>
            申请中 = 1, 
            出函成功 = 2,
            出函失败 = 3, 
            /// <summary>
            /// The forties are the cancellation stages: applying, done, rejected. Keep the tens
            /// digit shared within a group.
            /// </summary>
            注销申请中 = 41, 
            已注销 = 42, 
            注销审核不通过 = 43, 
            /// <summary>
            /// The fifties are the surrender stages, with the same last digits as the forties: 1
            /// pending, 2 done, 3 rejected. For example, 53 is the surrender counterpart of 43.
            /// </summary>
            退保申请中 = 51, 
            已退保 = 52, 
            退保审核不通过 = 53,
            /// <summary>
            /// The sixties are the letter stages of the bid-guarantee orders (061 frmBaoHanOrder); their
            /// numbers are chosen, the sources give none: to be made, made, receipt confirmed, returned.
            /// </summary>
            待生成函 = 61,
            已生成函 = 62,
            已确认收函 = 63,
            已退函 = 64
        }
    }

    /// <summary>
    /// 保函详情
    /// </summary>
    public class BaoHanInfoDetail
    {
        /// <summary>
        /// 申请编号
        /// </summary>
        public string ApplyNo { get; set; }
        /// <summary>
        /// 申请时间
        /// </summary>
        public string ApplyDate { get; set; }
        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanNo { get; set; }
        /// <summary>
        /// 标段名称
        /// </summary>
        public string BiaoDuanName { get; set; }
        /// <summary>
        /// 保函状态
        /// </summary>
        public string BaoHanStatus { get; set; }
        /// <summary>
        /// 保证金金额
        /// </summary>
        public string BzjAmount { get; set; }
        /// <summary>
        /// 产品担保类型
        /// </summary>
        public string ProductSubtype { get; set; }
    }
}
