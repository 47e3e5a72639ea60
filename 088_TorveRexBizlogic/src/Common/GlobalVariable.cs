/*
 * Keeps shared lookup tables that map Chinese form labels to field keys, one for deposit payment
 * records and one for guarantee responses. It also holds the message shown when a needed payment
 * field is empty. The tables are public mutable static fields, so an edit by any caller is seen
 * process-wide.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    public static partial class GlobalVariable
    {
        /// <summary>
        /// 保证金缴纳信息
        /// </summary>
        public static Dictionary<string, string> PaymentOrderKey = new Dictionary<string, string>()
        {
            { "标段编号","SectionCode" },
            {"订单编号","Orderid" },
            {"缴纳时间","OrderTime" },
            {"缴纳银行","PayCheckChannel" },
            {"缴纳银行所属区域","PayCheckChannelArea" },
            {"缴纳人账号开户行","DepartMentCode"},
            {"缴纳金额","OrderPrice"}
        };
        /// <summary>
        /// 保函响应的结果
        /// </summary>
        public static Dictionary<string, string> BaoHanResultKey = new Dictionary<string, string>()
        {
            { "标段编号","SectionCode" },
            {"保函提交时间","time" },
            {"保函开具银行","insurancebank" },
            {"保证金金额","ybz_price" },
            {"保函受益人","beneficiary"}
        };
        /// <summary>Shown when a payment field the order needs is empty.</summary>
        public static string BaseErrText3 = "保证金缴纳信息不完整，请先在工程信息中填写完整！";
        /// <summary>
        /// Even though it is empty, an explicit static constructor keeps the field initializers
        /// running at the first use of the class.
        /// </summary>
        static GlobalVariable()
        {
        }
    }
}
