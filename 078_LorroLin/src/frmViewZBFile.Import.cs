// Own code of LorroLin written for the build: the members of the tender-file view that 032's frmViewZBFile uses when it
// imports a clarification file: the view's state while the import runs, the dialogs' mock-aware opener, and
// the comparison form it shows. Written from that caller.
using System.Windows.Forms;

namespace LorroLin
{
    public partial class frmViewZBFile
    {
        /// <summary>Opens the file dialogs (in mock mode without showing them).</summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common;
        /// <summary>The comparison of the clarification being imported with the project.</summary>
        protected LorroLin.ViewZBFile.DYFileCompare frm;

        /// <summary>The view takes input (true) or is held while an import runs (false).</summary>
        protected void SetViewState(bool enabled)
        {
            if (_common == null)
            {
                _common = this;
            }
            toolStrip1.Enabled = enabled;
            tvZBFile.Enabled = enabled;
            Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
        }
    }
}
