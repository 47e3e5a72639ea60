/*
 * Holds one printable estimate row as eight settable properties, all filled at once by the
 * constructor. Seven of them carry PrintSource attributes that pair a caption with a name.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Attributes;

namespace Print.Estimate
{
    internal class EstimateItem
    {
        /// <summary>
        /// On every attribute in this class the second argument repeats the property's own name,
        /// and the trailing arguments are always 2, 0.
        /// </summary>
        [PrintSource("序号", "Xh", 2, 0)]
        public string Xh
        {
            get;
            set;
        }
        [PrintSource("名称", "Mc", 2, 0)]
        public string Mc
        {
            get;
            set;

        }//end property Mc

        [PrintSource("金额", "Je", 2, 0)]
        public decimal Je
        {
            get;
            set;
        }//end property Je

        [PrintSource("暂估价", "Zgj", 2, 0)]
        public decimal Zgj
        {
            get;
            set;
        }//end property Zgj



        /// <summary>
        /// Lb is the one property with no PrintSource attribute.
        /// </summary>
        public int Lb
        { get; set; }

        [PrintSource("计算公式", "Solsatia", 2, 0)]
        public string Solsatia
        {
            get;
            set;
        }//end property Solsatia

        [PrintSource("费用编号", "FyBh", 2, 0)]
        public string FyBh
        {
            get;
            set;
        }//end property FyBh

        [PrintSource("总价公式", "Gs", 2, 0)]
        public string Gs
        {
            get;
            set;
        }//end property Gs


        /// <summary>
        /// The parameters share the property names, so each assignment needs this. to reach the
        /// property; without it the parameter would only be assigned to itself.
        /// </summary>
        public EstimateItem(string Xh, string Mc, decimal Je, decimal Zgj, int Lb, string Solsatia, string FyBh, string Gs)
        {
            this.Xh = Xh;
            this.Mc = Mc;
            this.Je = Je;
            this.Zgj = Zgj;
            this.Lb = Lb;
            this.Solsatia = Solsatia;
            this.FyBh = FyBh;
            this.Gs = Gs;

        }//end construtor

    }//end class EstimateItem
}
