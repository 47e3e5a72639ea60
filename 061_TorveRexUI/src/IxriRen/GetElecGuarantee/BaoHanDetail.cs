/*
 * Holds a detail response: a status block and a custom1 block of string fields. Amounts, rates,
 * times and flags all stay as text, so any format check or conversion happens outside these
 * classes. With no attributes present, each property name is the key Newtonsoft matches when
 * reading JSON.
 */
namespace TorveRex.UI.IxriRen.GetElecGuarantee
{
    public class BaoHanDetail
    {
        /// <summary>
        /// This is the status class declared in DanWeiInfo.cs, so editing it changes every response
        /// that reuses it.
        /// </summary>
        public status status { get; set; }

        public custom1 custom { get; set; }
    }

    public class custom1
    {
        /// <summary>
        /// 投标人
        /// </summary>
        public string danweiname { get; set; }
        /// <summary>
        /// 标段编码
        /// </summary>
        public string biaoduanno { get; set; }
        /// <summary>
        /// 标段名称
        /// </summary>
        public string biaoduanname { get; set; }

        public string platformcode { get; set; }

        /// <summary>
        /// 保函状态
        /// </summary>
        public string baohanstatus { get; set; }

        public string applynno { get; set; }
        /// <summary>
        /// 保函编号
        /// </summary>
        public string baohanno { get; set; }

        /// <summary>
        /// This amount and guaranteecost, rate and mincost are strings, so they need parsing before
        /// arithmetic.
        /// </summary>
        public string bzjamount { get; set; }

        public string company { get; set; }
        /// <summary>
        /// 办理保函时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 户名
        /// </summary>
        public string payername { get; set; }

        public string payeraccount { get; set; }

        public string guaranteecost { get; set; }

        public string rate { get; set; }

        public string mincost { get; set; }

        /// <summary>
        /// A flag held as a string, so its allowed values are not limited by type.
        /// </summary>
        public string iscancel { get; set; }

        public string currbasicaccountname { get; set; }

        public string currbasicaccountno { get; set; }

        public string basicaccountpaystatus { get; set; }
        /// <summary>
        /// 保函电子档
        /// </summary>
        public string baohanfile { get; set; }
    }
}
