/*
 * Holds one editable rate row for the selection list: whether the row is chosen, its xxjfile, the
 * new Rate, and JqRate, which UserInfoViewModel compares Rate against before saving and sets to
 * Rate once the row is written.
 */
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class UserInfoRecord : Alvorio.WPF.ZaoJia.Model.ModelBase
    {

        private bool isSelected;

        private xxjfile file;


        private decimal rate;

        public decimal JqRate;

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }

        public xxjfile File
        {
            get
            {
                return this.file;
            }
            set
            {
                this.file = value;
            }
        }



        public decimal Rate
        {
            get
            {
                return this.rate;
            }
            set
            {
                this.rate = value;
                // Only Rate passes its own name to OnChanged; the IsSelected and File setters just
                // store the value.
                this.OnChanged(new object[] { "Rate" });
            }
        }

        public UserInfoRecord()
        {
        }
    }
}
