/*
 * Holds one row of a measure item list for a unit project: unit project number and name, category,
 * sequence, name, rate, unit and amount. Text members are strings, while the rate and amount are
 * nullable decimals. Every property simply reads or writes its backing field.
 */
namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 措施项目
    /// </summary>
    public class QD_CsXm_QingDan
    {
        #region 属性


        private string danWeiGCNo;
        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string DanWeiGCNo
        {
            get { return danWeiGCNo; }
            set { danWeiGCNo = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string danWeiGCName;
        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }
        /// <summary>
        /// 类别
        /// </summary>
        private string LB;
        /// <summary>
        /// Fields here are upper case and their properties lower case, so code that uses this type
        /// goes through lb, xh, mc, fl and je.
        /// </summary>
        public string lb
        {
            get { return LB; }
            set { LB = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
        private string XH;
        public string xh
        {
            get { return XH; }
            set { XH = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string MC;
        public string mc
        {
            get { return MC; }
            set { MC = value; }
        }
        /// <summary>
        /// 费率
        /// </summary>
        private decimal? FL;
        /// <summary>
        /// Null means no rate was given, which stays distinct from zero, and C# lifted arithmetic
        /// on a null fl yields null rather than 0.
        /// </summary>
        public decimal? fl
        {
            get { return FL; }
            set { FL = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string unit;
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private decimal? JE;
        public decimal? je
        {
            get { return JE; }
            set { JE = value; }
        }

        #endregion
    }
}
