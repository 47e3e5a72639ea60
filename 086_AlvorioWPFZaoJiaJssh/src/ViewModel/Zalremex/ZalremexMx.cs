using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Zalremex
{
    /// <summary>
    /// One row of the settlement-index sheet (ZalremexView): P1 fixed-point hours (cwP1 its cost value), P2..P4 the labour,
    /// material and machine completion counts, P5 the completion flag or value, P6 the cost-score formula.
    /// Only the members ZalremexView and ZalremexViewModel use.
    /// </summary>
    public class ZalremexMx : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        string bm = "", p1 = "", p2 = "", p3 = "", p4 = "", p5 = "", p6 = "", cwp1 = "";

        /// <summary>Row code; the key of the row in ZalremexViewModel.CbfFormData.</summary>
        public string Bm { get { return bm; } set { Set(ref bm, value, "Bm"); } }
        public string P1 { get { return p1; } set { Set(ref p1, value, "P1"); } }
        public string P2 { get { return p2; } set { Set(ref p2, value, "P2"); } }
        public string P3 { get { return p3; } set { Set(ref p3, value, "P3"); } }
        public string P4 { get { return p4; } set { Set(ref p4, value, "P4"); } }
        public string P5 { get { return p5; } set { Set(ref p5, value, "P5"); } }
        public string P6 { get { return p6; } set { Set(ref p6, value, "P6"); } }
        public string cwP1 { get { return cwp1; } set { Set(ref cwp1, value, "cwP1"); } }

        void Set(ref string field, string value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
