/*
 * Holds one printable row of figures for a report: two text fields and four decimal amounts, each
 * exposed through a property whose PrintSource attribute carries a caption, the property's own
 * name and the same pair of numbers 2 and 0. It also has an IsHb flag that has no such attribute.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    /// <summary>
    /// 分部分项指标记录类
    /// </summary>
    public class FeeApportionment
    {
        private string _xh;
        private string _fymc;
        /// <summary>
        /// The decimal fields start at zero and the string fields at null until assigned, and the
        /// accessors store and return values unchanged, with no rounding or range checks.
        /// </summary>
        private decimal _zj;
        private decimal _zjbl;
        private decimal _zybl;
        private decimal _zjzb;
        /// <summary>
        /// IsHb starts true, so a newly created row has the flag set unless a caller clears it;
        /// QuantityIndex starts the same flag as false.
        /// </summary>
        private bool _ishb = true;

        /// <summary>
        /// 序号
        /// </summary>
        [PrintSource("序号", "Xh", 2, 0)]
        public string Xh
        {
            get { return _xh; }
            set { _xh = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [PrintSource("名称", "Fymc", 2, 0)]
        public string Fymc
        {
            get { return _fymc; }
            set { _fymc = value; }
        }

        /// <summary>
        /// 造价
        /// </summary>
        [PrintSource("造价", "Zj", 2, 0)]
        public decimal Zj
        {
            get { return _zj; }
            set { _zj = value; }
        }

        /// <summary>
        /// 总价比例
        /// </summary>
        [PrintSource("总价比例", "Zjbl", 2, 0)]
        public decimal Zjbl
        {
            get { return _zjbl; }
            set { _zjbl = value; }
        }

        /// <summary>
        /// 专业比例
        /// </summary>
        [PrintSource("专业比例", "Zybl", 2, 0)]
        public decimal Zybl
        {
            get { return _zybl; }
            set { _zybl = value; }
        }

        /// <summary>
        /// 造价指标
        /// </summary>
        [PrintSource("造价指标", "Zjzb", 2, 0)]
        public decimal Zjzb
        {
            get { return _zjzb; }
            set { _zjzb = value; }
        }

        /// <summary>
        /// 是否合并
        /// </summary>
        public bool IsHb
        {
            get
            {
                return _ishb;
            }
            set
            {
                _ishb = value;
            }
        }
    }
}
