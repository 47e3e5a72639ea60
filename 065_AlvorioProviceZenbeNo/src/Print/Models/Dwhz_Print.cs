/*
 * Holds one row of a unit summary for printing: serial number, name, amount, provisional price,
 * calculation formula, fee number, total-price formula, rate, remark and item category, plus an
 * integer Lb. Each printed property carries a PrintSource attribute that pairs a Chinese caption
 * with the property's own name. Lb is the only property with no such attribute.
 */
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Alvorio.Provice.ZenbeNo.Print.Models
{
    /// <summary>
    /// 单位汇总 打印实体
    /// </summary>
    public class Dwhz_Print
    {
        /// <summary>
        /// The short form sets the rate to zero and the remark to an empty string, so neither
        /// starts out unset.
        /// </summary>
        public Dwhz_Print(string _Xh, string _Mc, decimal _Je, decimal _Zgj, int _Lb, string _Solsatia, string _FyBh, string _Gs)
        {
            this.Xh = _Xh;
            this.Mc = _Mc;
            this.Je = _Je;
            this.Lb = _Lb;
            this.Solsatia = _Solsatia;
            this.Zgj = _Zgj;
            this.Fl = 0;
            this.Bz = "";
            this.FyBh = _FyBh;
            this.Gs = _Gs;
            // No constructor takes Xmlb as a parameter, so both constructors leave it empty for
            // the caller to fill in.
            this.Xmlb = "";
        }

        /// <summary>
        /// The long form is the same as the short one but also takes a rate and a remark; a null
        /// remark is stored as an empty string.
        /// </summary>
        public Dwhz_Print(string _Xh, string _Mc, decimal _Je, decimal _Zgj, int _Lb, string _Solsatia, decimal _Fl, string _Bz, string _FyBh, string _Gs)
        {
            this.Xh = _Xh;
            this.Mc = _Mc;
            this.Je = _Je;
            this.Lb = _Lb;
            this.Solsatia = _Solsatia;
            this.Zgj = _Zgj;
            this.Fl = _Fl;
            this.Bz = _Bz ?? "";
            this.FyBh = _FyBh;
            this.Gs = _Gs;
            this.Xmlb = "";
        }

        /// <summary>
        /// Leaves every string property null and every number zero.
        /// </summary>
        public Dwhz_Print()
        { }

        [PrintSource("序号", "Xh")]
        public string Xh { get; set; }

        [PrintSource("名称", "Mc")]
        public string Mc { get; set; }

        [PrintSource("金额", "Je")]
        public decimal Je { get; set; }

        /// <summary>
        /// 暂估价
        /// </summary>
        [PrintSource("暂估价", "Zgj")]
        public decimal Zgj { get; set; }

        public int Lb { get; set; }

        [PrintSource("计算公式", "Solsatia")]
        public string Solsatia { get; set; }

        /// <summary>
        /// 费用编码
        /// </summary>
        [PrintSource("费用编号", "FyBh")]
        public string FyBh { get; set; }

        /// <summary>
        /// 总价公式
        /// </summary>
        [PrintSource("总价公式", "Gs")]
        public string Gs { get; set; }

        /// <summary>
        /// 费率
        /// </summary>
        [PrintSource("费率", "Fl")]
        public decimal Fl { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PrintSource("备注", "Bz")]
        public string Bz { get; set; }

        /// <summary>
        /// 项目类别
        /// </summary>
        [PrintSource("类别", "Xmlb")]
        public string Xmlb { get; set; }
    }
}
