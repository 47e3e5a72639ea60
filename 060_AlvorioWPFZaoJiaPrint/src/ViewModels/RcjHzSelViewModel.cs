/*
 * Holds three selection flags for a summary dialog and hands them to whoever listens for
 * WindowClosed. OkClick passes the current flags with an OK result, while QuitClick passes all
 * three as false with a Cancel result, so a listener gets only false values when the dialog is
 * cancelled.
 */
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class RcjHzSelViewModel : ModelBase
    {
        public event WindowClosed_Handler WindowClosed;

        public RcjHzSelViewModel()
        {

        }

        private bool isrgsel;

        public bool IsRgSel
        {
            get { return isrgsel; }
            set
            {
                // Raises the change notification only on a real change; IsClSel and IsJxSel follow
                // the same pattern.
                if (isrgsel != value)
                {
                    isrgsel = value;
                    RaisePropertyChanged("IsRgSel");
                }
            }
        }

        private bool iscl;

        public bool IsClSel
        {
            get { return iscl; }
            set
            {
                if (iscl != value)
                {
                    iscl = value;
                    RaisePropertyChanged("IsClSel");
                }
            }
        }

        private bool isjxsel;

        public bool IsJxSel
        {
            get { return isjxsel; }
            set
            {
                if (isjxsel != value)
                {
                    isjxsel = value;
                    RaisePropertyChanged("IsJxSel");
                }
            }
        }

        #region "OkClick"  人材机汇总确认
        public void OkClick()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            if (WindowClosed != null)
            {
                // Flags are passed in the fixed order IsRgSel, IsClSel, IsJxSel, which the
                // listener must match.
                WindowClosed(this, IsRgSel, IsClSel, IsJxSel);
            }
        }
        #endregion

        #region "Quit"  取消
        public void QuitClick()
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            if (WindowClosed != null)
            {
                WindowClosed(this, false, false, false);
            }
        }
        #endregion
    }
}
