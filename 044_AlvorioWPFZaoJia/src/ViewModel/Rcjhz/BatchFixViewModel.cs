/*
 * Holds one BatchFixAssert through DlgInfo, and the setter stores it without calling SetValue. The
 * constructor and LoadData have empty bodies, so the settings object changes only when DlgInfo is
 * assigned.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class BatchFixViewModel : ModelBase
    {
        /// <summary>
        /// 对话框参数
        /// </summary>
        private BatchFixAssert _dlgInfo;
        public BatchFixAssert DlgInfo
        {
            get { return _dlgInfo; }
            set
            {
                _dlgInfo = value;
            }
        }
        public BatchFixViewModel()
        {

        }

        public void LoadData(BatchFixAssert _DlgInfo)
        {

        }
    }
}
