/*
 * Holds one row: an int index plus a string and two decimals, whose setters store values without
 * raising change notification.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class FqRgData : ModelBase
    {
        string fq;
        int _fqindex;
        decimal dj;
        decimal sl;

        /// <summary>
        /// Only the index is set here; Fq stays null and Dj and Sl stay zero until assigned.
        /// </summary>
        public FqRgData(int fq)
        {
            this._fqindex = fq;
        }

        public string Fq
        {
            get { return this.fq; }
            set { this.fq = value; }
        }

        public int Fqindex
        {
            get { return this._fqindex; }
            set { this._fqindex = value; }
        }

        public decimal Dj
        {
            get { return this.dj; }
            set { this.dj = value; }
        }

        public decimal Sl
        {
            get { return this.sl; }
            set { this.sl = value; }
        }
    }
}
