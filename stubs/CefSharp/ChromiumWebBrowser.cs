// Stand-in for CefSharp.WinForms (not served): the browser control. With no engine it is an empty
// control that keeps its handlers; no page loads, so no load events are raised.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        readonly NoEngineBrowser browser = new NoEngineBrowser();

        public ChromiumWebBrowser(string address)
        {
        }

        public ChromiumWebBrowser(string address, IRequestContext requestContext) : this(address)
        {
        }

        /// <summary>Always false: there is no engine to create the browser.</summary>
        public bool IsBrowserInitialized { get { return false; } }

        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IDialogHandler DialogHandler { get; set; }
        public IDragHandler DragHandler { get; set; }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        /// <summary>No page loads: there is no engine.</summary>
        public void Load(string url)
        {
        }

        public void LoadHtml(string html, bool base64Encode)
        {
        }

        /// <summary>No page script runs here, so the object is not handed to any.</summary>
        public void RegisterJsObject(string name, object objectToBind, object options = null)
        {
        }

        public IBrowser GetBrowser()
        {
            return browser;
        }

        public void ExecuteScriptAsync(string script)
        {
        }

        public void Back()
        {
        }

        public void Reload()
        {
            browser.Reload();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                browser.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
