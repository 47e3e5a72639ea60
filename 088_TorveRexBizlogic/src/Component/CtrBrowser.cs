// Written for TorveRex.Bizlogic: CtrBrowser, the browser panel the web forms embed
// (WebBrowserForm, 081 frmQykj/frmAgree/TechAnalysis, 061 frmAgree/frmToolOrderNew). Written from
// those callers: a control filling with a ChromiumWebBrowser on the address, the page's script
// object (JsEvents, registered under its class name) when given, the dialog and drag handlers the
// callers pass on, and LoadUrl. With LifeSpan, pop-up windows open in the same browser.
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Bizlogic
{
    public class CtrBrowser : UserControl
    {
        /// <summary>The browser of the panel.</summary>
        public ChromiumWebBrowser webbrowser;

        public CtrBrowser(string url) : this(url, null, true)
        {
        }

        public CtrBrowser(string url, JsEvents jsEvents, bool LifeSpan)
        {
            Name = "ctrBrowser";
            webbrowser = new ChromiumWebBrowser(url);
            webbrowser.Dock = DockStyle.Fill;
            if (jsEvents != null)
            {
                webbrowser.RegisterJsObject("JsEvents", jsEvents);
            }
            if (LifeSpan)
            {
                webbrowser.LifeSpanHandler = new SameBrowserLifeSpan();
            }
            Controls.Add(webbrowser);
        }

        public IDialogHandler dialogHandler
        {
            get { return webbrowser.DialogHandler; }
            set { webbrowser.DialogHandler = value; }
        }

        public IDragHandler dragHandler
        {
            get { return webbrowser.DragHandler; }
            set { webbrowser.DragHandler = value; }
        }

        public void LoadUrl(string url)
        {
            webbrowser.Load(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && webbrowser != null && !webbrowser.IsDisposed)
            {
                webbrowser.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Opens a pop-up's address in the browser that asked for it.</summary>
        class SameBrowserLifeSpan : ILifeSpanHandler
        {
            public bool DoClose(IWebBrowser browserControl, IBrowser browser) { return false; }
            public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser) { }
            public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser) { }

            public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
            {
                newBrowser = null;
                ((ChromiumWebBrowser)browserControl).Load(targetUrl);
                return true;
            }
        }
    }
}
