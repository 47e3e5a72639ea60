using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// A fee-rate check row. The amounts and rates here are all strings, so the class itself does
    /// no arithmetic and no consistency checks.
    /// </summary>
    public class QingBiao_Date_QuFeiCheck
    {


        /// <summary>
        /// 费用序号
        /// </summary>
        private string _feiyongxLb;

        /// <summary>
        /// 费用序号
        /// </summary>
        public string FeiyongxLb
        {
            get { return _feiyongxLb; }
            set { _feiyongxLb = value; }
        }


        /// <summary>
        /// 单位工程编号
        /// </summary>
        private string _danweigcno;

        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string DanWeiGCNo
        {
            get { return _danweigcno; }
            set { _danweigcno = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string _danweigcname;

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return _danweigcname; }
            set { _danweigcname = value; }
        }

        /// <summary>
        /// 区费名称
        /// </summary>
        private string _QuFeiName;

        /// <summary>
        /// 区费名称
        /// </summary>
        public string QuFeiName
        {
            get { return _QuFeiName; }
            set { _QuFeiName = value; }
        }

        /// <summary>
        /// 区费基数
        /// </summary>
        private string _QuFeiJS;

        /// <summary>
        /// 区费基数
        /// </summary>
        public string QuFeiJS
        {
            // QuFeiJS is the base the rate is applied to. With a base of "1000" and a rate of "3",
            // a caller treating the rate as a percentage would expect an amount of 30.
            get { return _QuFeiJS; }
            set { _QuFeiJS = value; }
        }

        /// <summary>
        /// 费用金额
        /// </summary>
        private string _FeiYongPrice;

        /// <summary>
        /// 费用金额
        /// </summary>
        public string FeiYongPrice
        {
            get { return _FeiYongPrice; }
            set { _FeiYongPrice = value; }
        }

        /// <summary>
        /// 计算费率
        /// </summary>
        private string _FeiLv;

        /// <summary>
        /// 计算费率
        /// </summary>
        public string FeiLv
        {
            // FeiLv is the rate the bid actually used. It sits beside GuiDingFL so the two can be
            // compared, but this class never enforces that they match.
            get { return _FeiLv; }
            set { _FeiLv = value; }
        }

        /// <summary>
        /// 投标报价
        /// </summary>
        private string _TouBiaoPriced;

        /// <summary>
        /// 投标报价
        /// </summary>
        public string TouBiaoPriced
        {
            get { return _TouBiaoPriced; }
            set { _TouBiaoPriced = value; }
        }

     

        /// <summary>
        /// 规定费率
        /// </summary>
        private string _GuiDingFL;

        /// <summary>
        /// 规定费率
        /// </summary>
        public string GuiDingFL
        {
            // GuiDingFL holds the value used for checks, and GuiDingFL_show holds separate display
            // text. Updating one does not update the other.
            get { return _GuiDingFL; }
            set { _GuiDingFL = value; }
        }

        /// <summary>
        /// 计算价格
        /// </summary>
        private string _CalPrice;

        /// <summary>
        /// 计算价格
        /// </summary>
        public string CalPrice
        {
            // CalPrice is set independently of FeiYongPrice and TouBiaoPriced. Any mismatch
            // between them is left for the caller to detect.
            get { return _CalPrice; }
            set { _CalPrice = value; }
        }

        /// <summary>
        /// 规定费率显示
        /// </summary>
        private string _GuiDingFLshow;

        /// <summary>
        /// 规定费率显示
        /// </summary>
        public string GuiDingFL_show
        {
            // The display copy may be formatted differently from GuiDingFL, so never parse it back
            // for calculation.
            get { return _GuiDingFLshow; }
            set { _GuiDingFLshow = value; }
        }

    }
}
