// Stand-in for CefSharp.WinForms (not served): the browser control. With no engine it is an empty
// control that keeps its address and handlers; no page loads, so no load events are raised.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        readonly NoEngineBrowser browser = new NoEngineBrowser();
        readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            browser.Url = address;
        }

        public ChromiumWebBrowser(string address, IRequestContext requestContext) : this(address)
        {
        }

        public string Address { get; private set; }

        /// <summary>Always false: there is no engine to create the browser.</summary>
        public bool IsBrowserInitialized { get { return false; } }

        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IDialogHandler DialogHandler { get; set; }
        public IDragHandler DragHandler { get; set; }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        /// <summary>Objects registered for page script, by name.</summary>
        public IDictionary<string, object> JavascriptObjects { get { return jsObjects; } }

        public void Load(string url)
        {
            Address = url;
            browser.Url = url;
        }

        public void LoadHtml(string html, string url = "http://rendering/")
        {
            Load(url);
        }

        /// <summary>Loads the page text (as a data address when base64Encode is set).</summary>
        public void LoadHtml(string html, bool base64Encode)
        {
            LoadHtml(html);
        }

        public void RegisterJsObject(string name, object objectToBind, object options = null)
        {
            jsObjects[name] = objectToBind;
        }

        public IBrowser GetBrowser()
        {
            return browser;
        }

        public void ExecuteScriptAsync(string script)
        {
            browser.ExecuteJavaScriptAsync(script);
        }

        public void Back()
        {
            browser.GoBack();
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
