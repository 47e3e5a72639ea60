using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Print.Measure
{
    /// <summary>
    /// One row of a quantity take-off list, in the same attribute style as the fee summary rows.
    /// </summary>
    internal class MeasureItem
    {
        [PrintSource("序号", "Xh", 2, 0)]
        public string Xh
        {
            get;
            set;
        }

        /// <summary>
        /// Zjz is the only property here without a PrintSource attribute.
        /// </summary>
        public bool Zjz
        {
            get;
            set;
        }//end property ZjZ


        [PrintSource("位置", "Wz", 2, 0)]
        public string Wz
        {
            get;
            set;
        }//end property Wz

        [PrintSource("名称", "Mc", 2, 0)]
        public string Mc
        {
            get;
            set;
        }//end property Mc

        [PrintSource("计算式", "Jss", 2, 0)]
        public string Jss
        {
            get;
            set;
        }//end Jss

        [PrintSource("单位", "Dw", 2, 0)]
        public string Dw
        {
            get;
            set;
        }//end property Dw

        /// <summary>
        /// Xtsl is double while Sl is decimal, so combining the two needs an explicit conversion.
        /// </summary>
        [PrintSource("相同数量", "Xtsl", 2, 0)]
        public double Xtsl
        {
            set;
            get;
        }//end property Xtsl

        [PrintSource("数量", "Sl", 2, 0)]
        public decimal Sl
        {
            get;
            set;
        }//end property Sl
    }//end class MeasureItem
}
