// Stand-in for CefSharp (Chromium engine, not served): the core types, handler interfaces and
// event data the parts use. There is no engine behind them.
using System;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>Global engine state. Initialize only records that it was called.</summary>
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize(CefSettingsBase settings)
        {
            IsInitialized = true;
            return true;
        }

        public static void EnableHighDPISupport()
        {
        }
    }

    public static class CefSharpSettings
    {
        public static bool LegacyJavascriptBindingEnabled { get; set; }
    }

    public abstract class CefSettingsBase
    {
    }

    public enum KeyType { RawKeyDown, KeyUp }

    [Flags]
    public enum CefEventFlags
    {
        ControlDown = 4
    }

    public enum WindowOpenDisposition
    {
    }

    /// <summary>Result of a script evaluation.</summary>
    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Result { get; set; }
    }

    public interface IFrame : IDisposable
    {
        Task<JavascriptResponse> EvaluateScriptAsync(string script, TimeSpan? timeout = null);
        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine, TimeSpan? timeout = null);
        Task<string> GetSourceAsync();
    }

    public interface IBrowser : IDisposable
    {
        bool IsDisposed { get; }
        bool IsPopup { get; }
        bool IsLoading { get; }
        bool CanGoBack { get; }
        IFrame MainFrame { get; }
        void Reload(bool ignoreCache = false);
        void ShowDevTools();
        System.Collections.Generic.List<long> GetFrameIdentifiers();
        IFrame GetFrame(long identifier);
    }

    public interface IWebBrowser : IDisposable
    {
    }

    public interface IPopupFeatures { }
    public interface IWindowInfo { }
    public interface IBrowserSettings { }

    public class DownloadItem
    {
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : IDisposable
    {
    }

    public interface ILifeSpanHandler
    {
        bool DoClose(IWebBrowser browserControl, IBrowser browser);
        void OnAfterCreated(IWebBrowser browserControl, IBrowser browser);
        void OnBeforeClose(IWebBrowser browserControl, IBrowser browser);
        bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
    }

    public interface IKeyboardHandler
    {
        bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
        bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
    }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    /// <summary>File-dialog handler (the parts only hold and pass on instances).</summary>
    public interface IDialogHandler { }

    /// <summary>The browser's request context (cookies, cache); a browser made without one shares the global one.</summary>
    public interface IRequestContext { }

    /// <summary>Drag handler (the parts only hold and pass on instances).</summary>
    public interface IDragHandler { }

    /// <summary>Arguments of a frame's load end; with no engine none is raised.</summary>
    public class FrameLoadEndEventArgs : EventArgs
    {
        public string Url { get; private set; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
    }

    /// <summary>Arguments of the browser's initialised-state change (061 SZYQFileShowCtl's handler signature).</summary>
    public class IsBrowserInitializedChangedEventArgs : EventArgs
    {
    }

    /// <summary>Browser and frame of a control with no engine: nothing loads, scripts report failure.</summary>
    internal sealed class NoEngineBrowser : IBrowser, IFrame
    {
        internal const string NoEngine = "浏览器组件不可用";

        public bool IsDisposed { get; private set; }
        public bool IsPopup { get { return false; } }
        public bool IsLoading { get { return false; } }
        public bool CanGoBack { get { return false; } }
        public IFrame MainFrame { get { return this; } }

        public void Reload(bool ignoreCache = false) { }
        public void ShowDevTools() { }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, TimeSpan? timeout = null)
        {
            return Task.FromResult(new JavascriptResponse { Message = NoEngine });
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine, TimeSpan? timeout = null)
        {
            return EvaluateScriptAsync(script, timeout);
        }

        /// <summary>Nothing loads, so the source is empty.</summary>
        public Task<string> GetSourceAsync()
        {
            return Task.FromResult("");
        }

        /// <summary>The one (main) frame, identifier 0.</summary>
        public System.Collections.Generic.List<long> GetFrameIdentifiers()
        {
            return new System.Collections.Generic.List<long> { 0 };
        }

        public IFrame GetFrame(long identifier)
        {
            return identifier == 0 ? this : null;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
