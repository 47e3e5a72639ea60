/*
 * Pairs a CostQueryList with a checked flag; both setters just assign their field and raise no
 * notification.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm
{
    public class FlInfoItem : ModelBase
    {
        private CostQueryList qfFile;
        public CostQueryList QfFile
        {
            get { return qfFile; }
            set { qfFile = value; }
        }

        /// <summary>
        /// Starts true, so each new item begins checked until a caller clears it.
        /// </summary>
        private bool _isChecked=true;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
    }
}
