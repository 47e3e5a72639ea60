// Missing own code of TorveRex.UI: the PDF view and signing window the area forms open
// (019 GenTouBiaoFile, 027 TBFileUploadSXF, 061 SignTouBiaoFile) and whose open instances 061's
// GlobalCAModule closes when the CA tool reports a finished signature. Written from those callers:
// it shows FilePath in LorroLin's viewer, with a prompt line, and hands on the viewer's signing events.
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
            fileShowCtl1.AfterSign += (s, e) => AfterSign?.Invoke(this, e);
            fileShowCtl1.AfterDelSign += (s, e) => AfterDelSign?.Invoke(this, e);
        }

        /// <summary>The PDF shown (and signed).</summary>
        public string FilePath { get { return PDFPath; } set { PDFPath = value; } }

        /// <summary>The line shown under the document.</summary>
        public string LabInfo { get { return lblPrompt.Text; } set { lblPrompt.Text = value; } }

        /// <summary>Whether the viewer works on a new copy of the file.</summary>
        public bool IsCopyNew { get; set; } = true;

        /// <summary>The document catalogue of the node shown.</summary>
        public string OpenFileCatalog { get { return FileCatalog; } set { FileCatalog = value; } }

        /// <summary>Whether the window is opened to sign (seal) the document.</summary>
        public bool IsQianZhang { get; set; }

        /// <summary>The callback type the CA tool reported when it finished signing this file (GlobalCAModule).</summary>
        public string callbackRequestType { get; set; }

        public event EventHandler<EventArgs> AfterSign;
        public event EventHandler<EventArgs> AfterDelSign;

        protected override void frmViewPDF_Shown(object sender, EventArgs e)
        {
            fileShowCtl1.ShowFile(PDFPath, IsCopyNew);
        }
    }
}
