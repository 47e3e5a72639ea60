// Stands in for AxPDFViewerLib.AxAxPDFViewer, the Windows Forms wrapper of the PDF viewer/signing ActiveX control,
// and its event types. ActiveX does not run here, so this is a plain control: it renders no page content (it shows
// the current page as a blank sheet of the page's size, with the boxes of the seals on it; the mouse wheel turns the
// pages), and signs through PdfSignatures (iTextSharp.LGPLv2.Core):
// ClickToPlaceSignature makes the next click on the page raise NotifyClickPoint (page coordinates in points, from
// the page's lower left corner; GetCurrentPageNo is the clicked page); FindKeyword finds text through PdfPig
// (the same coordinates); SignFile_Image / SignCrossPageSeal raise
// NotifySignHash with the Base64 hash of the signed bytes and, when the handler returns a signature value, write the
// signed revision (seal image and value) into the open file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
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
    }

    public delegate void _IAxPDFViewerEvents_NotifyClickPointEventHandler(object sender, _IAxPDFViewerEvents_NotifyClickPointEvent e);
    public delegate void _IAxPDFViewerEvents_NotifySignHashEventHandler(object sender, _IAxPDFViewerEvents_NotifySignHashEvent e);
    public delegate void _IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler(object sender, _IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent e);

    public class AxAxPDFViewer : Control, ISupportInitialize
    {
        /// <summary>The longer side of a placed seal, in points (chosen: a seal's usual 4.2 cm).</summary>
        private const float SealSize = 120f;
        private string openFile = "";
        private byte[] document;
        private readonly List<iTextSharp.text.Rectangle> pageBoxes = new List<iTextSharp.text.Rectangle>();
        private List<iTextSharp.text.Rectangle> currentSeals = new List<iTextSharp.text.Rectangle>();
        private List<FindResult> findResults = new List<FindResult>();
        private int signatureCount;
        private int currentPage;
        private string placingSeal;
        private readonly List<float[]> positions = new List<float[]>();
        private string hashAlg = "SHA1";
        private byte[] signerCert;

        public event _IAxPDFViewerEvents_NotifyClickPointEventHandler NotifyClickPoint;
        public event _IAxPDFViewerEvents_NotifySignHashEventHandler NotifySignHash;
        public event _IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler NotifyPreRemoveSignature;

        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        public AxAxPDFViewer()
        {
            BackColor = Color.FromArgb(128, 128, 128);
            ForeColor = Color.White;
            DoubleBuffered = true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Runs a change of the view on the control's thread (the program calls some members from others).</summary>
        private void OnUi(Action action)
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke(action);
            else action();
        }

        /// <summary>The current page's sheet on the screen, and points to pixels.</summary>
        private RectangleF Sheet(out float scale)
        {
            scale = 0;
            if (currentPage < 1) return RectangleF.Empty;
            iTextSharp.text.Rectangle box = pageBoxes[currentPage - 1];
            scale = Math.Min((ClientSize.Width - 20) / box.Width, (ClientSize.Height - 40) / box.Height);
            if (scale <= 0) return RectangleF.Empty;
            float w = box.Width * scale, h = box.Height * scale;
            return new RectangleF((ClientSize.Width - w) / 2, (ClientSize.Height - 20 - h) / 2, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RectangleF sheet = Sheet(out float scale);
            if (sheet.IsEmpty)
            {
                TextRenderer.DrawText(e.Graphics, openFile == "" ? "PDF viewer control not available" : openFile + " (no pages)", Font, ClientRectangle, ForeColor);
                return;
            }
            e.Graphics.FillRectangle(Brushes.White, sheet);
            iTextSharp.text.Rectangle box = pageBoxes[currentPage - 1];
            using (Pen pen = new Pen(Color.Red, 2))
            {
                foreach (iTextSharp.text.Rectangle seal in currentSeals)
                {
                    e.Graphics.DrawRectangle(pen, sheet.Left + (seal.Left - box.Left) * scale, sheet.Bottom - (seal.Top - box.Bottom) * scale, seal.Width * scale, seal.Height * scale);
                }
            }
            string status = Path.GetFileName(openFile) + "  " + currentPage + " / " + pageBoxes.Count + (signatureCount > 0 ? "  signatures: " + signatureCount : "")
                + (placingSeal != null ? "  (click on the page to place the seal)" : "");
            TextRenderer.DrawText(e.Graphics, status, Font, new Rectangle(0, ClientSize.Height - 20, ClientSize.Width, 20), ForeColor);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            RectangleF sheet = Sheet(out float scale);
            if (placingSeal == null || e.Button != MouseButtons.Left || !sheet.Contains(e.Location)) return;
            placingSeal = null;
            Cursor = Cursors.Default;
            NotifyClickPoint?.Invoke(this, new _IAxPDFViewerEvents_NotifyClickPointEvent((e.X - sheet.Left) / scale, (sheet.Bottom - e.Y) / scale));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Focus();   // the wheel goes to the focused control
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            GoToPage(currentPage + (e.Delta < 0 ? 1 : -1));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>Reads the open file again: its pages, signatures and the seals on the current page.</summary>
        private void Reload()
        {
            pageBoxes.Clear();
            currentSeals = new List<iTextSharp.text.Rectangle>();
            signatureCount = 0;
            document = null;
            try
            {
                byte[] bytes = File.ReadAllBytes(openFile);
                PdfReader reader = new PdfReader(bytes);
                for (int i = 1; i <= reader.NumberOfPages; i++) pageBoxes.Add(reader.GetPageSize(i));
                signatureCount = PdfSignatures.Names(reader).Count;
                currentPage = Math.Max(1, Math.Min(currentPage, pageBoxes.Count));
                currentSeals = PdfSignatures.SealBoxes(reader, currentPage);
                document = bytes;
            }
            catch (Exception)
            {
                // not a PDF this viewer can read: it shows no pages
                currentPage = 0;
            }
            OnUi(Invalidate);
        }

        public int OpenLocalFile(string filePath)
        {
            openFile = filePath ?? "";
            currentPage = 1;
            positions.Clear();
            Reload();
            return 0;
        }

        public void CloseFile()
        {
            openFile = "";
            document = null;
            pageBoxes.Clear();
            currentSeals.Clear();
            signatureCount = 0;
            currentPage = 0;
            OnUi(Invalidate);
        }

        public int GetPageCount() { return pageBoxes.Count; }
        public int GetCurrentPageNo() { return currentPage; }

        public void GoToPage(int nPageNo)
        {
            if (nPageNo < 1 || nPageNo > pageBoxes.Count || nPageNo == currentPage) return;
            currentPage = nPageNo;
            Reload();
        }

        public float GetPageWidth(int nPageNo) { return nPageNo < 1 || nPageNo > pageBoxes.Count ? 0 : pageBoxes[nPageNo - 1].Width; }
        public float GetPageHeight(int nPageNo) { return nPageNo < 1 || nPageNo > pageBoxes.Count ? 0 : pageBoxes[nPageNo - 1].Height; }
        /// <summary>Finds keyword in the pages' text (through PdfPig); returns the number of places found.</summary>
        public int FindKeyword(string keyword, bool matchCase)
        {
            findResults = document == null || string.IsNullOrEmpty(keyword) ? new List<FindResult>()
                : PdfSignatures.Find(document, keyword, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            return findResults.Count;
        }

        public FindResult GetFindResult(int index) { return index >= 0 && index < findResults.Count ? findResults[index] : new FindResult(); }
        public int GetSignatureCount() { return signatureCount; }

        public PDFSignature VerifySignature(int index)
        {
            return document == null ? new PDFSignature() : PdfSignatures.Verify(document, index);
        }

        /// <summary>algorithm "RSA" or "SM2"; the value is checked by the certificate's own key type. pubCert is the
        /// Base64 signer certificate, kept in the signature.</summary>
        public void SetUseExternalSigner(string algorithm, string pubCert = "", string reserved = "")
        {
            signerCert = string.IsNullOrWhiteSpace(pubCert) ? null : Convert.FromBase64String(pubCert);
        }

        public void SetSignatureHashAlg(string hashAlg) { this.hashAlg = hashAlg; }
        public void CompatibleWith2ndGenerationKey(bool compatible) { }
        public void EnableSidebar(short sidebarType) { }
        public void EnableRemoveSignature(short restriction) { }

        public void ClickToPlaceSignature(string sealImage)
        {
            placingSeal = sealImage ?? "";
            OnUi(() => { Cursor = Cursors.Cross; Invalidate(); });
        }

        /// <summary>Adds a place for the seal of the next SignFile_Image (batch and keyword signing).</summary>
        public void AddSignaturePosition(int pageNo, float x, float y)
        {
            positions.Add(new[] { pageNo, x, y });
        }

        /// <summary>The seal's box centred on (x, y) of a page.</summary>
        private SealPlacement SealAt(iTextSharp.text.Image seal, int pageNo, float x, float y)
        {
            iTextSharp.text.Rectangle box = pageBoxes[pageNo - 1];
            float w = seal.Width >= seal.Height ? SealSize : SealSize * seal.Width / seal.Height;
            float h = seal.Width >= seal.Height ? SealSize * seal.Height / seal.Width : SealSize;
            return new SealPlacement { Page = pageNo, X = box.Left + x - w / 2, Y = box.Bottom + y - h / 2, Width = w, Height = h };
        }

        /// <summary>Signs with the seal at (x, y) of the page, or at the places added by AddSignaturePosition.
        /// 0 when signed, -1 when no file is open or the signer returned no value.</summary>
        public int SignFile_Image(int pageNo, float x, float y, string sealImage)
        {
            if (document == null || pageNo < 1 || pageNo > pageBoxes.Count) return -1;
            iTextSharp.text.Image seal = PdfSignatures.SealImage(sealImage);
            List<SealPlacement> places = new List<SealPlacement>();
            foreach (float[] p in positions) places.Add(SealAt(seal, (int)p[0], p[1], p[2]));
            positions.Clear();
            if (places.Count == 0) places.Add(SealAt(seal, pageNo, x, y));
            return Sign(places, seal);
        }

        /// <summary>A cross-page seal: the seal is cut into equal pieces, one on each page from firstPage to lastPage
        /// (every other page when printed on both sides), at the right (1), left (3), alternately right and left (2)
        /// or bottom (4) edge, centred at offSet along that edge. firstSize and lastSize are not used.</summary>
        public int SignCrossPageSeal(short crossType, string sealImage, int firstPage, int lastPage, float firstSize, float lastSize, double offSet, bool isPrintDouble)
        {
            if (document == null) return -1;
            iTextSharp.text.Image seal = PdfSignatures.SealImage(sealImage);
            List<int> pages = new List<int>();
            for (int i = Math.Max(1, firstPage); i <= Math.Min(lastPage, pageBoxes.Count); i += isPrintDouble ? 2 : 1) pages.Add(i);
            if (pages.Count == 0) return -1;
            List<SealPlacement> places = new List<SealPlacement>();
            for (int k = 0; k < pages.Count; k++)
            {
                iTextSharp.text.Rectangle box = pageBoxes[pages[k] - 1];
                SealPlacement p = SealAt(seal, pages[k], (float)offSet, (float)offSet);
                bool right = crossType == 1 || (crossType == 2 && k % 2 == 0);
                if (crossType == 4)
                {
                    float piece = p.Height / pages.Count;
                    p.Y = box.Bottom - (p.Height - (k + 1) * piece);
                    p.Clip = new iTextSharp.text.Rectangle(p.X, box.Bottom, p.X + p.Width, box.Bottom + piece);
                }
                else
                {
                    float piece = p.Width / pages.Count;
                    p.X = right ? box.Right - (k + 1) * piece : box.Left - k * piece;
                    p.Clip = right ? new iTextSharp.text.Rectangle(box.Right - piece, p.Y, box.Right, p.Y + p.Height)
                        : new iTextSharp.text.Rectangle(box.Left, p.Y, box.Left + piece, p.Y + p.Height);
                }
                places.Add(p);
            }
            return Sign(places, seal);
        }

        private int Sign(List<SealPlacement> places, iTextSharp.text.Image seal)
        {
            byte[] signed = PdfSignatures.Sign(document, places, seal, hashAlg, signerCert, hash =>
            {
                _IAxPDFViewerEvents_NotifySignHashEvent e = new _IAxPDFViewerEvents_NotifySignHashEvent(hash, "");
                NotifySignHash?.Invoke(this, e);
                return e.pstrRetSignature;
            });
            if (signed == null) return -1;
            File.WriteAllBytes(openFile, signed);
            currentPage = places[0].Page;
            Reload();
            return 0;
        }

        public void ResetMouseAction()
        {
            placingSeal = null;
            positions.Clear();
            OnUi(() => { Cursor = Cursors.Default; Invalidate(); });
        }

        /// <summary>Takes the last signature's revision off the open file. 0 when one was removed.</summary>
        public int RemoveLastSignature()
        {
            byte[] before = document == null ? null : PdfSignatures.WithoutLastSignature(document);
            if (before == null) return -1;
            File.WriteAllBytes(openFile, before);
            Reload();
            return 0;
        }
    }
}
