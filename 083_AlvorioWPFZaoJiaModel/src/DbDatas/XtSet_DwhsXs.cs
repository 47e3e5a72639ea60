// Own code written for the build: one unit-conversion row of the system settings (单位换算), which no part holds.
// Only what 046's DwHuanSuan window reads and sets: the unit its grid edits (column "Dw") and the row's State.
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    public class XtSet_DwhsXs : ModelBase
    {
        private string dw;
        private int state;

        /// <summary>The unit.</summary>
        public string Dw
        {
            get { return dw; }
            set { dw = value; OnPropertyChanged("Dw"); }
        }

        /// <summary>The row's state: 0 for a row added in the window.</summary>
        public int State
        {
            get { return state; }
            set { state = value; OnPropertyChanged("State"); }
        }
    }
}
