/*
 * Holds one BulkAdjustInfo through DlgInfo, and the setter stores it without calling SetValue. The
 * constructor and LoadData have empty bodies, so the dialog data changes only when DlgInfo is
 * assigned.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class BulkAdjustViewModel : ModelBase
    {
        /// <summary>
        /// 对话框参数
        /// </summary>
        private BulkAdjustInfo _dlgInfo;
        public BulkAdjustInfo DlgInfo
        {
            get { return _dlgInfo; }
            set
            {
                _dlgInfo = value;
            }
        }
        public BulkAdjustViewModel()
        {

        }

        public void LoadData(BulkAdjustInfo _DlgInfo)
        {

        }
    }
}
