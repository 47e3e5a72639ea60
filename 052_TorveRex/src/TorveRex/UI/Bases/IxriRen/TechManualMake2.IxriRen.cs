// Members of the TechManualMake2 base (technical bid) that 061's TechManualMake2_JS reaches, written from that caller.
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.UI.Tech
{
    public partial class TechManualMake2
    {
        /// <summary>Right side: the tip bar (panelRightTop, with the size limits in lblTip) over the file list.</summary>
        protected Panel panelRight;
        protected Panel panelRightTop;
        protected Label lblTip;
        protected DSkinToolTip dSkinToolTip1 = new DSkinToolTip();
        /// <summary>The files of the chosen chapter, as the areas name the grid.</summary>
        protected DataGridView gridFileList => dgvTechFile;
        /// <summary>Opened only to view the file (no import bar), as IsGenForm is for a signing window.</summary>
        public bool IsViewForm { get; set; }

        void LayoutRightPanel()
        {
            panelRight = new Panel { Name = "panelRight", Dock = DockStyle.Bottom, Height = dgvTechFile.Height + 28 };
            panelRightTop = new Panel { Name = "panelRightTop", Dock = DockStyle.Top, Height = 28 };
            lblTip = new Label { Name = "lblTip", Dock = DockStyle.Fill, AutoEllipsis = true };
            panelRightTop.Controls.Add(lblTip);
            mainPanel.Controls.Remove(dgvTechFile);
            dgvTechFile.Dock = DockStyle.Fill;
            panelRight.Controls.Add(dgvTechFile);
            panelRight.Controls.Add(panelRightTop);
            mainPanel.Controls.Add(panelRight);
        }

        /// <summary>The tree has a third level (chapters below the categories, nodedepth 2).</summary>
        protected virtual bool HavePFDChild()
        {
            return TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where nodedepth = 2").Count > 0;
        }
    }
}
