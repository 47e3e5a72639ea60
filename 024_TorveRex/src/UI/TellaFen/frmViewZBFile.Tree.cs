// This area's tender-file view shows its document tree in a
// DSkin tree (its ShowLoad builds DSkinTreeViewNodes and listens to SelectedNodeChanged), where the
// shared LorroLin view has a plain TreeView. Written from that caller: the DSkin tree takes the plain
// tree's place in the layout.
using System.Windows.Forms;
using TalreNex.Controls;

namespace TorveRex.UI.TellaFen
{
    public partial class frmViewZBFile
    {
        protected new FileTreeView tvZBFile;

        public frmViewZBFile()
        {
            base.tvZBFile.Visible = false;
            tvZBFile = new FileTreeView { Name = "tvZBFileTree", Dock = DockStyle.Left, Width = 240 };
            mainPanel.Controls.Add(tvZBFile);
            tvZBFile.BringToFront();
        }
    }
}
