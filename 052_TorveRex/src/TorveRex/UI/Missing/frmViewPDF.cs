// Missing own code of TorveRex.UI: the PDF view and signing window the area forms open
// (019 GenTouBiaoFile, 027 TBFileUploadSXF, 061 SignTouBiaoFile) and whose open instances 061's
// GlobalCAModule closes when the CA tool reports a finished signature. Written from those callers:
// it shows FilePath in LorroLin's viewer (which hands on the signing events), with a prompt line.
using System;
using System.Windows.Forms;

namespace TorveRex.UI
{
    public class frmViewPDF : LorroLin.frmViewPDF
    {
        public Label lblPrompt;
        public Label lblCAhelp;

        public frmViewPDF()
        {
            lblCAhelp = new Label { Name = "lblCAhelp", Dock = DockStyle.Bottom, Height = 22 };
            lblPrompt = new Label { Name = "lblPrompt", Dock = DockStyle.Bottom, Height = 22 };
            Controls.Add(lblCAhelp);
            Controls.Add(lblPrompt);
        }

        /// <summary>The PDF shown (and signed).</summary>
        public string FilePath { get { return PDFPath; } set { PDFPath = value; } }

        /// <summary>The line shown under the document.</summary>
        public string LabInfo { get { return lblPrompt.Text; } set { lblPrompt.Text = value; } }

        /// <summary>Whether the viewer works on a new copy of the file.</summary>
        public bool IsCopyNew { get; set; } = true;

        /// <summary>The callback type the CA tool reported when it finished signing this file (GlobalCAModule).</summary>
        public string callbackRequestType { get; set; }

        protected override void frmViewPDF_Shown(object sender, EventArgs e)
        {
            fileShowCtl1.ShowFile(PDFPath, IsCopyNew);
        }
    }
}
