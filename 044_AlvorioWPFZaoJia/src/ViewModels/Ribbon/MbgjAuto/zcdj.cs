/*
 * Carries one record of text fields, an int and several decimal values, with no logic of its own:
 * each property stores and returns its field as given. Decimal fields start at 0 and string fields
 * at null. No property updates another, so Dej and DejNew, or Tzxs and YTzxs, change only when
 * each one is set.
 */
namespace Alvorio.WPF.ZaoJia.ViewModels.Ribbon.MbgjAuto
{
    using Alvorio.WPF.ZaoJia.Model;

    /// <summary>
    /// Nothing is validated on set, so negative or zero decimal values are stored as they arrive.
    /// </summary>
    public class zcdj : ModelBase
    {
        private string bh;
        private string mc;
        private string gg;
        private string dw;
        private int rcjLbMx;
        /// <summary>
        /// Decimal keeps base-10 fractions exact, so a value such as 0.1 is stored without the
        /// rounding error a double would add.
        /// </summary>
        private decimal sl;
        private decimal dej;
        private decimal xxj;
        private decimal tzxs;
        private decimal yTzxs;
        private decimal bgxs;
        /// <summary>
        /// DejNew is a string kept apart from the decimal Dej. Assigning one never converts into or
        /// copies to the other, so a caller that parses DejNew must handle null, empty or
        /// non-numeric text itself.
        /// </summary>
        private string dejNew;

        public string Bh
        {
            get
            {
                return this.bh;
            }
            set
            {
                this.bh = value;
            }
        }

        public string Mc
        {
            get
            {
                return this.mc;
            }
            set
            {
                this.mc = value;
            }
        }

        public string Gg
        {
            get
            {
                return this.gg;
            }
            set
            {
                this.gg = value;
            }
        }

        public string Dw
        {
            get
            {
                return this.dw;
            }
            set
            {
                this.dw = value;
            }
        }

        public int RcjLbMx
        {
            get
            {
                return this.rcjLbMx;
            }
            set
            {
                this.rcjLbMx = value;
            }
        }

        public decimal Sl
        {
            get
            {
                return this.sl;
            }
            set
            {
                this.sl = value;
            }
        }

        public decimal Dej
        {
            get
            {
                return this.dej;
            }
            set
            {
                this.dej = value;
            }
        }

        public decimal Xxj
        {
            get
            {
                return this.xxj;
            }
            set
            {
                this.xxj = value;
            }
        }

        public decimal Tzxs
        {
            get
            {
                return this.tzxs;
            }
            set
            {
                this.tzxs = value;
            }
        }

        public decimal YTzxs
        {
            get
            {
                return this.yTzxs;
            }
            set
            {
                this.yTzxs = value;
            }
        }

        public decimal Bgxs
        {
            get
            {
                return this.bgxs;
            }
            set
            {
                this.bgxs = value;
            }
        }

        public string DejNew
        {
            get
            {
                return this.dejNew;
            }
            set
            {
                this.dejNew = value;
            }
        }
    }
}
