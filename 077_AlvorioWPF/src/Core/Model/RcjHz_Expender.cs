/*
 * Wraps a CostSummary with a selection flag and a new code string; both of these notify on set,
 * while HzSource does not.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    public class RcjHz_Expender : ModelBase
    {

        private bool isSel = false;
        public bool IsSelected { get { return this.isSel; } set { isSel = value; NotifyPropertyChanged("IsSelected"); } }
        private string newBh = "";
        public string NewBh { get { return this.newBh; } set { newBh = value; NotifyPropertyChanged("NewBh"); } }


        public CostSummary HzSource { get; set; }
    }
}
