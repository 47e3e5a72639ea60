/*
 * Binds a zone (FenQu) to its mileage (LiCheng). Both are strings, and each setter raises
 * OnPropertyChanged with its property name so bound views refresh.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class ZoneMileageItem:ModelBase
    {
        private string _fenqu;

        public string FenQu
        {
            get { return _fenqu; }
            set { _fenqu = value;
            OnPropertyChanged("FenQu");
            }
        }

        /// <summary>
        /// Mileage is kept as text, so no numeric parsing or range check happens here.
        /// </summary>
        private string _licheng;

        public string LiCheng
        {
            get { return _licheng; }
            set { _licheng = value;
            OnPropertyChanged("LiCheng");
            }
        }
    }
}
