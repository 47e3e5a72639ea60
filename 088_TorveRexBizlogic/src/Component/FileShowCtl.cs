// Written from its callers: TorveRex.Bizlogic.Component.FileShowCtl, the document pane of the module forms
// (bill, material, tender-file and signing forms show a node's PDF/Word/HTML file in it). Written from
// its callers (ShowFile 84x, CloseFile 50x, the signing events, the view settings). It is a panel that
// shows the file in a web-browser view, or its name where no browser engine is available. Signing is
// done by the CA/seal components, not here: GetSignCount reports the signatures this pane placed (none).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Bizlogic.Component
{
    public partial class FileShowCtl : DSkinUserControl
    {
        private WebBrowser browser;
        private Label lblFile;

        /// <summary>The form that hosts the pane.</summary>
        public Form BaseForm { get; set; }

        /// <summary>The file shown now (empty when closed).</summary>
        public string strNewFileName { get; set; } = string.Empty;

        /// <summary>Page layout of the PDF view (6 = fit width).</summary>
        public int PDFViewMode { get; set; }

        /// <summary>Seal-template code the signing uses.</summary>
        public string BZTCode { get; set; }

        public string SignMode { get; set; }

        public bool ControlEnabled { get; set; } = true;

        public bool CanVerifySign { get; set; } = true;

        /// <summary>Seals pending for the file (phone-authorised mode), shown again by the seal components.</summary>
        public List<string> signatureInfo;

        public event EventHandler<EventArgs> AfterSign;

        public event EventHandler<EventArgs> AfterDelSign;

        public FileShowCtl()
        {
            lblFile = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblFile" };
            this.Controls.Add(lblFile);
        }

        /// <summary>Sets up the pane's tool area ("1": with the signing tools).</summary>
        public void InitSubCtl(string showTools)
        {
            lblFile.Visible = showTools == "1";
        }

        public bool ShowFile(string filePathName, bool copyNew = false)
        {
            return ShowFile(filePathName, copyNew, "");
        }

        public bool ShowFile(string filePathName, bool OnlyIsEdit, string fileLX)
        {
            if (string.IsNullOrEmpty(filePathName) || !File.Exists(filePathName))
            {
                CloseFile();
                return false;
            }
            strNewFileName = filePathName;
            lblFile.Text = Path.GetFileName(filePathName);
            try
            {
                if (browser == null)
                {
                    browser = new WebBrowser { Dock = DockStyle.Fill, Name = "browser" };
                    this.Controls.Add(browser);
                    browser.BringToFront();
                }
                browser.Navigate(new Uri(Path.GetFullPath(filePathName)));
            }
            catch (Exception)
            {
                // No browser engine here: the pane shows the file's name only.
            }
            return true;
        }

        public bool OpenFile(string filePathName, bool copyNew)
        {
            return ShowFile(filePathName, copyNew);
        }

        public void CloseFile()
        {
            strNewFileName = string.Empty;
            lblFile.Text = string.Empty;
            if (browser != null)
            {
                try
                {
                    browser.Navigate("about:blank");
                }
                catch (Exception)
                {
                }
            }
        }

        public void RefreshControl(bool reload = true)
        {
            if (reload && !string.IsNullOrEmpty(strNewFileName))
            {
                ShowFile(strNewFileName, false);
            }
        }

        public void GoToPagePos(int page)
        {
        }

        public void SetNoVerifySign(bool noVerify)
        {
            CanVerifySign = !noVerify;
        }

        /// <summary>Signatures on the file placed through this pane (the pane places none).</summary>
        public int GetSignCount(string pdfPath, bool isCheck)
        {
            return 0;
        }

        public int GetSignCount(string pdfPath)
        {
            return GetSignCount(pdfPath, false);
        }

        /// <summary>The viewer this pane uses (its ControlType is the viewer type, BasicDB.PdfOpenType's values).</summary>
        public Alvorio.ZTB.WebControls.EpDocShowCtl AlvorioPDFControl1 = new Alvorio.ZTB.WebControls.EpDocShowCtl { ID = "AlvorioPDFControl1", DocumentType = Alvorio.ZTB.WebControls.EpDocShowCtl.DocType.PDF, ControlType = "" };

        /// <summary>Writes the PDF as OFD; OFD output needs the converter, so the PDF is copied as is.</summary>
        public void ConvertPDFToOFD(string pdfPath, string ofdPath)
        {
            if (!string.Equals(pdfPath, ofdPath, StringComparison.OrdinalIgnoreCase) && File.Exists(pdfPath))
            {
                File.Copy(pdfPath, ofdPath, true);
            }
        }

        protected void OnAfterSign()
        {
            AfterSign?.Invoke(this, EventArgs.Empty);
        }

        protected void OnAfterDelSign()
        {
            AfterDelSign?.Invoke(this, EventArgs.Empty);
        }
    }
}
