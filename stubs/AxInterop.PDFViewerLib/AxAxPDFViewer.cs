// Stands in for AxPDFViewerLib.AxAxPDFViewer, the Windows Forms wrapper of the PDF viewer/signing ActiveX control,
// and its event types. ActiveX does not run here, so this is a plain control: it shows the name of the open file,
// has no pages to render, finds no keywords, holds no signatures and never raises its sign events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFViewerLib;

namespace AxPDFViewerLib
{
    public class _IAxPDFViewerEvents_NotifyClickPointEvent
    {
        public float x;
        public float y;
        public _IAxPDFViewerEvents_NotifyClickPointEvent(float x, float y) { this.x = x; this.y = y; }
    }

    public class _IAxPDFViewerEvents_NotifySignHashEvent
    {
        public string strBase64Hash;
        public string pstrRetSignature;
        public _IAxPDFViewerEvents_NotifySignHashEvent(string strBase64Hash, string pstrRetSignature) { this.strBase64Hash = strBase64Hash; this.pstrRetSignature = pstrRetSignature; }
    }

    public class _IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent
    {
        public string strCertSN;
        public bool pbAuthorized;
        public _IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent(string strCertSN, bool pbAuthorized) { this.strCertSN = strCertSN; this.pbAuthorized = pbAuthorized; }
    }

    public delegate void _IAxPDFViewerEvents_NotifyClickPointEventHandler(object sender, _IAxPDFViewerEvents_NotifyClickPointEvent e);
    public delegate void _IAxPDFViewerEvents_NotifySignHashEventHandler(object sender, _IAxPDFViewerEvents_NotifySignHashEvent e);
    public delegate void _IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler(object sender, _IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent e);

    public class AxAxPDFViewer : Control, ISupportInitialize
    {
        private string openFile = "";

        public event _IAxPDFViewerEvents_NotifyClickPointEventHandler NotifyClickPoint;
        public event _IAxPDFViewerEvents_NotifySignHashEventHandler NotifySignHash;
        public event _IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler NotifyPreRemoveSignature;

        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        public AxAxPDFViewer()
        {
            BackColor = Color.FromArgb(128, 128, 128);
            ForeColor = Color.White;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, openFile == "" ? "PDF viewer control not available" : openFile + " (PDF viewer control not available)", Font, ClientRectangle, ForeColor);
        }

        public int OpenLocalFile(string filePath) { openFile = filePath ?? ""; Invalidate(); return 0; }
        public void CloseFile() { openFile = ""; Invalidate(); }
        public int GetPageCount() { return 0; }
        public int GetCurrentPageNo() { return 0; }
        public void GoToPage(int nPageNo) { }
        public float GetPageWidth(int nPageNo) { return 0; }
        public float GetPageHeight(int nPageNo) { return 0; }
        public int FindKeyword(string keyword, bool matchCase) { return 0; }
        public FindResult GetFindResult(int index) { return new FindResult(); }
        public int GetSignatureCount() { return 0; }
        public PDFSignature VerifySignature(int index) { return new PDFSignature(); }
        public void SetUseExternalSigner(string algorithm, string pubCert = "", string reserved = "") { }
        public void SetSignatureHashAlg(string hashAlg) { }
        public void CompatibleWith2ndGenerationKey(bool compatible) { }
        public void EnableSidebar(short sidebarType) { }
        public void EnableRemoveSignature(short restriction) { }
        public void ClickToPlaceSignature(string sealImage) { }
        public void AddSignaturePosition(int pageNo, float x, float y) { }
        public int SignFile_Image(int pageNo, float x, float y, string sealImage) { return -1; }
        public int SignCrossPageSeal(short crossType, string sealImage, int firstPage, int lastPage, float firstSize, float lastSize, double offSet, bool isPrintDouble) { return -1; }
        public void ResetMouseAction() { }
        public int RemoveLastSignature() { return -1; }
    }
}
