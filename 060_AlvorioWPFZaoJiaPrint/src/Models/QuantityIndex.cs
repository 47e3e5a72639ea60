/*
 * Holds one printable row of quantity data: three text fields and two decimal amounts, each
 * exposed through a property tagged with PrintSource (a caption, its own property name, then 2 and
 * 0), plus an IsHb flag with no attribute.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class QuantityIndex
    {
        private string _xh;
        private string _mc;
        private string _dw;
        private decimal _zl;
        private decimal _zlzb;
        /// <summary>
        /// Unlike FeeApportionment, IsHb starts false here, so rows are unflagged until a caller
        /// sets it.
        /// </summary>
        private bool _ishb = false;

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
        [PrintSource("名称", "Mc", 2, 0)]
        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        [PrintSource("单位", "Dw", 2, 0)]
        public string Dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        /// <summary>
        /// 总量
        /// </summary>
        [PrintSource("总量", "Zl", 2, 0)]
        public decimal Zl
        {
            get { return _zl; }
            // Zl and Zlzb are stored independently and nothing in this class derives one from the
            // other, so the caller has to keep them consistent.
            set { _zl = value; }
        }

        /// <summary>
        /// 总量指标
        /// </summary>
        [PrintSource("总量指标", "Zlzb", 2, 0)]
        public decimal Zlzb
        {
            get { return _zlzb; }
            set { _zlzb = value; }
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
