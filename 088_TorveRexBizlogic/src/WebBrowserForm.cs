/*
 * Shows web content in a form, using a browser chosen by urltype. The choices are CefSharp-based
 * CtrBrowser controls, a bare ChromiumWebBrowser in a ControlHost, or WinForms WebBrowser
 * controls. The Load event calls ShowLoad, which restyles the top bar and calls InitControl to
 * build the browser into panelBrowser. Calls from page script arrive on a JsEvents object, and the
 * form relays them to its own public events, often turning the sender into a string and passing
 * null event args. Closing the form runs OnPrepareClose from FormClosing, which disposes whichever
 * browsers were created.
 */
namespace TorveRex.Bizlogic
{
    using CefSharp;
    using CefSharp.WinForms;
    using DSkin;
    using DSkin.Controls;
    using DSkin.DirectUI;
    using TalreNex.Controls;
    using TorveRex.Bizlogic.CAManagement;
    using TorveRex.Bizlogic.EntityPro;
    using static TorveRex.Bizlogic.EntityPro.Del;
    using static TorveRex.Bizlogic.EntityPro.JsFile;
    using TorveRex.Bizlogic.Service;
    using AlvorioWinLib.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class WebBrowserForm : BaseForm
    {
        /// <summary>
        /// Page address for most types; for the default branch of InitControl it is the HTML markup
        /// itself, and for "bqurl" it is replaced by the result of GetBQUrl.
        /// </summary>
        public string url;
        /// <summary>
        /// Selects the branch in InitControl; any value not matched by a case falls through to the
        /// DocumentText WebBrowser at the end.
        /// </summary>
        public string urltype;
        private WebBrowser wb;
        /// <summary>
        /// Created by the "url", "html", "tab" and "loadcef" branches; DoUploadFile prefers its
        /// browser when it is set.
        /// </summary>
        private CtrBrowser ctrBrowser;
        public event EventHandler doOpenForm;
        public event EventHandler doAddTab;
        /// <summary>
        /// Only created by the "bqurl" branch; the back buttons and the loading handlers use it.
        /// </summary>
        private ChromiumWebBrowser webbrowser;
        private ControlHost controlHost;
        public event EventHandler doGetSCK;
        public event EventHandler doDownLoadSCK;
        public event EventHandler doWeiHuSCK;
        public event EventHandler doCopyText;
        public event DelGetConfig doGetConfig;
        public event EventHandler doGetDW;
        public event GetFileFileter doGetFileFilter;
        public event DoUploadFile doUploadFile;
        /// <summary>
        /// Set by a back click and cleared by Webbrowser_FrameLoadEnd, so one click allows at most
        /// one extra step back past a login page.
        /// </summary>
        public bool IsBack;
        /// <summary>
        /// Only read by the "loadcef" branch, so it must be assigned before the form loads; its
        /// events are not wired to this form's relays.
        /// </summary>
        public JsEvents JsEvents;
        /// <summary>
        /// Passed to every CtrBrowser constructor that takes it; stays true unless the
        /// four-argument constructor is given false.
        /// </summary>
        public bool LifeSpan;
        /// <summary>
        /// Copied into ctrBrowser by LoadCef only when non-null; the "loadcef" branch does not copy
        /// it.
        /// </summary>
        public IDialogHandler dialogHandler;
        public IDragHandler dragHandler;
        public event EventHandler doGetResult;
        private IContainer components;
        private OpaqueLayer picLoading;
        private DSkinPanel panelNavi;
        private DSkinPanel panelBrowser;
        private DSkinLabel lblClose;
        private ContentLabel lblBack;
        private DSkinLabel imgBack;
        private DSkinPanel panelSpecialTop;
        private ContentLabel lblSpecTitle;
        private Label lblSpecClose;

        /// <summary>
        /// Leaves LifeSpan at true because this overload has no lifeSpan argument.
        /// </summary>
        public WebBrowserForm(string paraType, string paraText, string title = "")
        {
            this.LifeSpan = true;
            this.InitializeComponent();
            this.Text = title;
            this.url = paraText;
            this.urltype = paraType;
            // The url is Base64-encoded before logging, so the log line holds the type and title
            // in plain text and the address encoded.
            Golobal.Log.Info(paraType + ";" + title + ";" + ComFunction.EncodeBase64(this.url));
        }

        /// <summary>The two-argument form the callers use (081 CtrHomeLoginBase, CAApply): no title. Without it the
        /// call is ambiguous between the two constructors below and above.</summary>
        public WebBrowserForm(string paraType, string paraText) : this(paraType, paraText, "")
        {
        }

        public WebBrowserForm(string paraType, string paraText, string title = "", bool lifeSpan = true)
        {
            this.LifeSpan = true;
            this.InitializeComponent();
            this.Text = title;
            this.url = paraText;
            this.urltype = paraType;
            // The lifeSpan argument overrides the default set above.
            this.LifeSpan = lifeSpan;
            Golobal.Log.Info(paraType + ";" + title + ";" + ComFunction.EncodeBase64(this.url));
        }

        /// <summary>
        /// Shows the loading overlay and removes a direct child of panelBrowser whose Name is
        /// "ctrBrowser" (the search is not recursive). It then rebuilds through InitControl, which
        /// adds a new control beside whatever remains.
        /// </summary>
        private void BtnRefresh_MouseClick(object sender, MouseEventArgs e)
        {
            this.picLoading.Visible = true;
            Control[] controlArray = this.panelBrowser.Controls.Find("ctrBrowser", false);
            if (controlArray.Length > 0)
            {
                this.panelBrowser.Controls.Remove(controlArray[0]);
            }
            this.InitControl();
        }

        /// <summary>
        /// Runs on a thread-pool task started by OnPrepareClose. It disposes the browser and its
        /// host only while the browser is not yet disposed, and it logs any exception instead of
        /// letting it escape the task.
        /// </summary>
        public void ChromiumWebBrowserDispose()
        {
            try
            {
                if ((this.webbrowser != null) && !this.webbrowser.IsDisposed)
                {
                    this.webbrowser.Dispose();
                    this.controlHost.Dispose();
                }
            }
            catch (Exception exception)
            {
                Golobal.Log.Info(exception.ToString());
            }
        }

        private void DoAddTab(object sender, EventArgs e)
        {
            if (this.doAddTab != null)
            {
                this.doAddTab(sender, e);
            }
        }

        private void DoClose(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The page's value reaches subscribers as the sender string; event args are always null.
        /// </summary>
        private void DoCopyText(object sender, EventArgs e)
        {
            if (this.doCopyText != null)
            {
                this.doCopyText(sender.ToString(), null);
            }
        }

        /// <summary>
        /// Same string relay as DoGetSCK and DoWeiHuSCK; with no subscriber the value is dropped.
        /// </summary>
        private void DoDownLoadSCK(object sender, EventArgs e)
        {
            string strUserValue = sender.ToString();
            if (this.doDownLoadSCK != null)
            {
                this.doDownLoadSCK(strUserValue, null);
            }
        }

        /// <summary>
        /// Returns null when nobody subscribes, so the script side gets no configuration.
        /// </summary>
        private string DoGetConfig()
        {
            if (this.doGetConfig != null)
            {
                return this.doGetConfig();
            }
            return null;
        }

        private void DoGetDW(object sender, EventArgs e)
        {
            if (this.doGetDW != null)
            {
                this.doGetDW(sender, null);
            }
        }

        /// <summary>
        /// Returns null when there is no subscriber, whereas DoUploadFile returns an empty string.
        /// </summary>
        private string DoGetFileFilter(object sender)
        {
            if (this.doGetFileFilter != null)
            {
                return this.doGetFileFilter(sender.ToString());
            }
            return null;
        }

        private void DoGetSCK(object sender, EventArgs e)
        {
            string strUserValue = sender.ToString();
            if (this.doGetSCK != null)
            {
                this.doGetSCK(strUserValue, null);
            }
        }

        /// <summary>
        /// Public, so callers can raise doGetResult directly as well as through the JsEvents bridge
        /// set up in LoadCef.
        /// </summary>
        public void DoGetResult(object sender, EventArgs e)
        {
            if (this.doGetResult != null)
            {
                this.doGetResult(sender, null);
            }
        }

        private void DoOpenForm(object sender, EventArgs e)
        {
            if (this.doOpenForm != null)
            {
                this.doOpenForm(sender, e);
            }
        }

        private void DoWeiHuSCK(object sender, EventArgs e)
        {
            string strUserValue = sender.ToString();
            if (this.doWeiHuSCK != null)
            {
                this.doWeiHuSCK(strUserValue, null);
            }
        }

        /// <summary>
        /// Returns an empty string when nothing subscribes.
        /// </summary>
        private string DoUploadFile(object FilePath, ChromiumWebBrowser web)
        {
            if (this.doUploadFile != null)
            {
                // Passes the browser held by ctrBrowser when it is built, otherwise the web argument.
                return this.doUploadFile(FilePath, (this.ctrBrowser != null) ? this.ctrBrowser.webbrowser : web);
            }
            return "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only reachable from the "bqurl" navigation bar. Setting IsBack lets
        /// Webbrowser_FrameLoadEnd step back once more if this back lands on a "/#/login" route.
        /// </summary>
        private void ImgBack_Click(object sender, EventArgs e)
        {
            this.webbrowser.Back();
            this.IsBack = true;
        }

        /// <summary>
        /// Adds the host panel first, then starts CEF once per process with legacy JavaScript
        /// binding if it is not running yet, and resolves the real address through
        /// Service_LoginPro.
        /// </summary>
        public void InitChromViewer_BQ()
        {
            this.controlHost = new ControlHost();
            this.controlHost.Dock = DockStyle.Fill;
            this.panelBrowser.Controls.Add(this.controlHost);
            if (!Cef.IsInitialized)
            {
                CefSettings settings = new CefSettings();
                CefSharpSettings.LegacyJavascriptBindingEnabled = true;
                Cef.Initialize(settings);
            }
            Service_LoginPro pro = new Service_LoginPro(new Dictionary<string, object>());
            this.url = pro.GetBQUrl(this.url);
            // The replacements apply to the address text only, and the field keeps the unreplaced
            // value. For example, "a?cb=window.close" is loaded as "a?cb=window.do_back".
            this.webbrowser = new ChromiumWebBrowser(this.url.Replace("window.close", "window.do_back").Replace("window.open", "window.do_open"));
            this.controlHost.Controls.Clear();
            this.AddChromiumWebBrowser_BQ();
        }

        /// <summary>
        /// Re-enters itself through Invoke when called off the form's thread, so the control is
        /// always added on the thread that owns controlHost.
        /// </summary>
        private void AddChromiumWebBrowser_BQ()
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(this.AddChromiumWebBrowser_BQ));
            }
            else if ((this.webbrowser != null) && !this.webbrowser.IsDisposed)
            {
                CefSharpSettings.LegacyJavascriptBindingEnabled = true;
                this.webbrowser.Dock = DockStyle.Fill;
                this.webbrowser.FrameLoadEnd += new EventHandler<FrameLoadEndEventArgs>(this.Webbrowser_FrameLoadEnd);
                this.webbrowser.LoadingStateChanged += new EventHandler<LoadingStateChangedEventArgs>(this.Webbrowser_LoadingStateChanged);
                this.controlHost.Controls.Add(this.webbrowser);
            }
        }

        /// <summary>
        /// Both conditions are needed: a login route alone is navigated normally, and resetting the
        /// flag keeps a second login page from triggering another back.
        /// </summary>
        private void Webbrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            if (e.Url.Contains("/#/login") && this.IsBack)
            {
                this.webbrowser.Back();
                this.IsBack = false;
            }
        }

        /// <summary>
        /// Acts only when loading has finished. CanGoBack is read before posting, so the lambda
        /// applies the value from this event; BeginInvoke moves the visibility change onto the
        /// form's thread.
        /// </summary>
        private void Webbrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!((ChromiumWebBrowser) sender).GetBrowser().IsLoading)
            {
                bool canGoBack = this.webbrowser.GetBrowser().CanGoBack;
                base.BeginInvoke(new MethodInvoker(() =>
                {
                    this.lblBack.Visible = canGoBack;
                    this.imgBack.Visible = canGoBack;
                }));
            }
        }

        /// <summary>
        /// For the new tool the special top bar is made 50 pixels high with a flat background and
        /// darker text, instead of the image from the designer.
        /// </summary>
        public override void ShowLoad()
        {
            if ((this.TBContext != null) && this.TBContext.IsNewBQTool)
            {
                this.panelSpecialTop.Height = 50;
                this.panelSpecialTop.BackgroundImage = null;
                this.panelSpecialTop.BackColor = Color.FromArgb(228, 242, 255);
                this.lblSpecTitle.ForeColor = Color.FromArgb(69, 83, 109);
                this.lblSpecClose.ForeColor = Color.FromArgb(69, 83, 109);
            }
            this.InitControl();
        }

        /// <summary>
        /// Each branch adds its browser to panelBrowser and returns. Only the default branch, after
        /// the switch, builds a browser without a JsEvents bridge or a CtrBrowser.
        /// </summary>
        private void InitControl()
        {
            // Without a network connection a placeholder is shown, the standard top bar is made
            // visible and an error is logged; no browser is built.
            if (!ComFunction.IsNetConnectOrNoPlatform())
            {
                NoNetConnectControl noNetControl = new NoNetConnectControl();
                noNetControl.Dock = DockStyle.Fill;
                noNetControl.BackColor = Color.White;
                this.picLoading.Visible = false;
                this.panelBrowser.Controls.Add(noNetControl);
                this.panTop.Visible = true;
                Golobal.Log.Error("网络连接不可用");
                return;
            }
            switch (this.urltype)
            {
                // CtrBrowser is built without a JsEvents object, so no page calls are relayed.
                case "url":
                    this.ctrBrowser = new CtrBrowser(this.url);
                    this.ctrBrowser.Dock = DockStyle.Fill;
                    this.panelBrowser.Controls.Add(this.ctrBrowser);
                    return;

                // Full script bridge through LoadCef. The custom top bar replaces the standard one
                // and shows the form's title unless IsHLJCA is true.
                case "html":
                    this.LoadCef();
                    if (!TBContext.LoginManage.IsHLJCA())
                    {
                        this.panTop.Visible = false;
                        base.ShowSystemButtons = false;
                        this.panelSpecialTop.Visible = true;
                        this.lblSpecTitle.Text = this.Text;
                    }
                    this.picLoading.Visible = false;
                    return;

                // All window chrome is hidden, so the page alone fills the form.
                case "tab":
                    this.LoadCef();
                    this.panTop.Visible = false;
                    base.ShowSystemButtons = false;
                    this.panelSpecialTop.Visible = false;
                    this.picLoading.Visible = false;
                    return;

                // A WinForms WebBrowser with a smaller bridge: close, the three SCK calls and DW.
                // Clearing panelBrowser first removes anything added earlier.
                case "ssr":
                    {
                        this.wb = new WebBrowser();
                        JsEvents events = new JsEvents();
                        events.TBContext = this.TBContext;
                        events.DoCloseForm += new EventHandler<EventArgs>(this.DoClose);
                        events.DoGetSCK += new EventHandler<EventArgs>(this.DoGetSCK);
                        events.DoDownLoadSCK += new EventHandler<EventArgs>(this.DoDownLoadSCK);
                        events.DoWeiHuSCK += new EventHandler<EventArgs>(this.DoWeiHuSCK);
                        events.DoGetDW += new EventHandler<EventArgs>(this.DoGetDW);
                        this.wb.ObjectForScripting = events;
                        this.wb.ScriptErrorsSuppressed = true;
                        this.wb.IsWebBrowserContextMenuEnabled = false;
                        this.wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.Wb_DocumentCompleted);
                        this.wb.Navigate(this.url);
                        this.panelBrowser.Controls.Clear();
                        this.wb.Dock = DockStyle.Fill;
                        this.panelBrowser.Controls.Add(this.wb);
                        return;
                    }

                // Same as "ssr" plus the file filter and upload calls, both of which reach the
                // form's relays.
                case "sark":
                    {
                        this.wb = new WebBrowser();
                        JsEvents events = new JsEvents();
                        events.TBContext = this.TBContext;
                        events.DoCloseForm += new EventHandler<EventArgs>(this.DoClose);
                        events.DoGetSCK += new EventHandler<EventArgs>(this.DoGetSCK);
                        events.DoDownLoadSCK += new EventHandler<EventArgs>(this.DoDownLoadSCK);
                        events.DoWeiHuSCK += new EventHandler<EventArgs>(this.DoWeiHuSCK);
                        events.DoGetDW += new EventHandler<EventArgs>(this.DoGetDW);
                        events.DoGetFileFilter += new GetFileFileter(this.DoGetFileFilter);
                        events.DoUploadFile += new DoUploadFile(this.DoUploadFile);
                        this.wb.ObjectForScripting = events;
                        this.wb.ScriptErrorsSuppressed = true;
                        this.wb.IsWebBrowserContextMenuEnabled = false;
                        this.wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.Wb_DocumentCompleted);
                        this.wb.Navigate(this.url);
                        this.panelBrowser.Controls.Clear();
                        this.wb.Dock = DockStyle.Fill;
                        this.panelBrowser.Controls.Add(this.wb);
                        return;
                    }

                // Uses the caller-supplied JsEvents unchanged, so this form's relay events and the
                // dialog and drag handlers are not attached.
                case "loadcef":
                    this.LoadCefWithJsEvent(this.JsEvents);
                    base.ShowSystemButtons = false;
                    this.panelSpecialTop.Visible = false;
                    this.picLoading.Visible = false;
                    return;

                // The only branch that shows panelNavi with its back and close controls.
                case "bqurl":
                    this.InitChromViewer_BQ();
                    this.picLoading.Visible = false;
                    this.panelNavi.Visible = true;
                    this.panTop.Visible = false;
                    return;
            }
            // Setting Parent to the form is followed by adding to panelBrowser, so the control
            // ends up in panelBrowser.
            this.wb = new WebBrowser();
            this.wb.Parent = this;
            this.wb.Dock = DockStyle.Fill;
            this.wb.DocumentText = this.url;
            this.panelBrowser.Controls.Add(this.wb);
        }

        /// <summary>
        /// Designer layout. The loading overlay, navigation bar, custom top bar and back controls
        /// all start hidden. Both close labels go to lblClose_Click, and Load and FormClosing drive
        /// ShowLoad and OnPrepareClose.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(TorveRex.Bizlogic.WebBrowserForm));
            this.picLoading = new OpaqueLayer();
            this.panelNavi = new DSkinPanel();
            this.lblBack = new TalreNex.Controls.ContentLabel();
            this.imgBack = new DSkinLabel();
            this.lblClose = new DSkinLabel();
            this.panelBrowser = new DSkinPanel();
            this.panelSpecialTop = new DSkinPanel();
            this.lblSpecTitle = new TalreNex.Controls.ContentLabel();
            this.lblSpecClose = new Label();
            this.mainPanel.SuspendLayout();
            this.panelNavi.SuspendLayout();
            this.panelSpecialTop.SuspendLayout();
            base.SuspendLayout();
            this.panTop.Borders.BottomColor = Color.FromArgb(0xee, 0xee, 0xee);
            this.panTop.Size = new Size(0x534, 0x30);
            this.mainPanel.Controls.Add(this.panelBrowser);
            this.mainPanel.Controls.Add(this.panelNavi);
            this.mainPanel.Controls.Add(this.panelSpecialTop);
            this.mainPanel.Controls.Add(this.picLoading);
            this.mainPanel.Size = new Size(0x534, 0x386);
            this.maxBox.BackgroundImage = (Image) manager.GetObject("maxBox.BackgroundImage");
            this.picLoading.BackColor = Color.Transparent;
            this.picLoading.BitmapCache = true;
            this.picLoading.Dock = DockStyle.Fill;
            this.picLoading.Location = new Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.RightBottom = (Image) manager.GetObject("picLoading.RightBottom");
            this.picLoading.Size = new Size(0x534, 0x386);
            this.picLoading.TabIndex = 0;
            this.picLoading.Visible = false;
            this.panelNavi.BackColor = Color.Transparent;
            this.panelNavi.Controls.Add(this.lblBack);
            this.panelNavi.Controls.Add(this.imgBack);
            this.panelNavi.Controls.Add(this.lblClose);
            this.panelNavi.Dock = DockStyle.Top;
            this.panelNavi.Location = new Point(0, 0x3b);
            this.panelNavi.Name = "panelNavi";
            this.panelNavi.Padding = new Padding(15, 0, 15, 0);
            this.panelNavi.RightBottom = (Image) manager.GetObject("panelNavi.RightBottom");
            this.panelNavi.Size = new Size(0x534, 0x20);
            this.panelNavi.TabIndex = 1;
            this.panelNavi.Text = "dSkinPanel1";
            this.panelNavi.Visible = false;
            this.lblBack.AutoEllipsis = true;
            this.lblBack.AutoSize = false;
            this.lblBack.Cursor = Cursors.Hand;
            this.lblBack.Dock = DockStyle.Left;
            this.lblBack.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBack.ForeColor = Color.FromArgb(0x5c, 0x5c, 0x5c);
            this.lblBack.Location = new Point(0x25, 0);
            this.lblBack.Margin = new Padding(0);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new Size(0x22, 0x20);
            this.lblBack.TabIndex = 5;
            this.lblBack.Text = "返回";
            this.lblBack.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBack.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip.SetToolTip(this.lblBack, "返回上一步");
            this.lblBack.Visible = false;
            this.lblBack.Click += new EventHandler(this.ImgBack_Click);
            this.imgBack.AutoSize = false;
            this.imgBack.BackgroundImage = TorveRex.Bizlogic.Properties.Resources.backbase;
            this.imgBack.BackgroundImageLayout = ImageLayout.Center;
            this.imgBack.Cursor = Cursors.Hand;
            this.imgBack.Dock = DockStyle.Left;
            this.imgBack.Location = new Point(15, 0);
            this.imgBack.Name = "imgBack";
            this.imgBack.Size = new Size(0x16, 0x20);
            this.imgBack.TabIndex = 4;
            this.imgBack.TextAlign = ContentAlignment.MiddleCenter;
            this.dSkinToolTip.SetToolTip(this.imgBack, "返回上一步");
            this.imgBack.Visible = false;
            this.imgBack.Click += new EventHandler(this.ImgBack_Click);
            this.lblClose.BackgroundImage = TorveRex.Bizlogic.Properties.Resources.close;
            this.lblClose.BackgroundImageLayout = ImageLayout.Zoom;
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Right;
            this.lblClose.Location = new Point(0x51f, 0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(14, 0x20);
            this.lblClose.TabIndex = 3;
            this.dSkinToolTip.SetToolTip(this.lblClose, "close");
            this.lblClose.Click += new EventHandler(this.lblClose_Click);
            this.panelBrowser.BackColor = Color.Transparent;
            this.panelBrowser.Dock = DockStyle.Fill;
            this.panelBrowser.Location = new Point(0, 0x5b);
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.RightBottom = (Image) manager.GetObject("panelBrowser.RightBottom");
            this.panelBrowser.Size = new Size(0x534, 0x32b);
            this.panelBrowser.TabIndex = 2;
            this.panelBrowser.Text = "dSkinPanel1";
            this.panelSpecialTop.BackColor = Color.Transparent;
            this.panelSpecialTop.BackgroundImage = TorveRex.Bizlogic.Properties.Resources.topBackImg;
            this.panelSpecialTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelSpecialTop.Controls.Add(this.lblSpecTitle);
            this.panelSpecialTop.Controls.Add(this.lblSpecClose);
            this.panelSpecialTop.Dock = DockStyle.Top;
            this.panelSpecialTop.Location = new Point(0, 0);
            this.panelSpecialTop.Margin = new Padding(0);
            this.panelSpecialTop.Name = "panelSpecialTop";
            this.panelSpecialTop.RightBottom = (Image) manager.GetObject("panelSpecialTop.RightBottom");
            this.panelSpecialTop.Size = new Size(0x534, 0x3b);
            this.panelSpecialTop.TabIndex = 0;
            this.panelSpecialTop.Visible = false;
            this.panelSpecialTop.MouseDown += new MouseEventHandler(this.panelSpecialTop_MouseDown);
            this.lblSpecTitle.AutoEllipsis = true;
            this.lblSpecTitle.AutoSize = false;
            this.lblSpecTitle.Font = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSpecTitle.ForeColor = Color.White;
            this.lblSpecTitle.Location = new Point(0x19, 0x10);
            this.lblSpecTitle.Margin = new Padding(0);
            this.lblSpecTitle.Name = "lblSpecTitle";
            this.lblSpecTitle.Size = new Size(0x26f, 0x18);
            this.lblSpecTitle.TabIndex = 2;
            this.lblSpecTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblSpecTitle.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblSpecTitle.MouseDown += new MouseEventHandler(this.panelSpecialTop_MouseDown);
            this.lblSpecClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblSpecClose.AutoSize = true;
            this.lblSpecClose.Cursor = Cursors.Hand;
            this.lblSpecClose.Font = new Font("微软雅黑", 14f);
            this.lblSpecClose.ForeColor = Color.White;
            this.lblSpecClose.Location = new Point(0x511, 0x10);
            this.lblSpecClose.Name = "lblSpecClose";
            this.lblSpecClose.Size = new Size(0x1c, 0x13);
            this.lblSpecClose.TabIndex = 1;
            this.lblSpecClose.Text = "关闭";
            this.lblSpecClose.Click += new EventHandler(this.lblClose_Click);
            base.AllowDrop = false;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x534, 950);
            this.CloseBox.Size = new Size(0x2d, 0x2d);
            base.Name = "WebBrowserForm";
            this.ShadowColor = Color.Gray;
            base.ShowMinButton = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            base.FormClosing += new FormClosingEventHandler(this.WebBrowserForm_FormClosing);
            base.Load += new EventHandler(this.WebBrowserForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.panelNavi.ResumeLayout(false);
            this.panelNavi.PerformLayout();
            this.panelSpecialTop.ResumeLayout(false);
            this.panelSpecialTop.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes each browser that was created. ChromiumWebBrowser disposal runs on a background
        /// task, so this method returns before it finishes. The WinForms WebBrowser is disposed
        /// only when it has a Document.
        /// </summary>
        public override bool OnPrepareClose()
        {
            if (this.ctrBrowser != null)
            {
                this.ctrBrowser.Dispose();
            }
            if ((this.webbrowser != null) && !this.webbrowser.IsDisposed)
            {
                Task.Run(() =>
                {
                    this.ChromiumWebBrowserDispose();
                });
            }
            if (this.components != null)
            {
                this.components.Dispose();
            }
            if (((this.wb != null) && !this.wb.IsDisposed) && (this.wb.Document != null))
            {
                this.wb.Dispose();
            }
            return base.OnPrepareClose();
        }

        /// <summary>
        /// Both panelSpecialTop and lblSpecTitle send MouseDown here, so pressing on the custom bar
        /// or its title passes the window handle to NativeMethods.MouseToMoveControl.
        /// </summary>
        private void panelSpecialTop_MouseDown(object sender, MouseEventArgs e)
        {
            NativeMethods.MouseToMoveControl(base.Handle);
        }

        /// <summary>
        /// Re-invokes itself on the form's thread with null arguments. Any exception while setting
        /// the reload flag, such as a missing CA context, shows an error box instead of
        /// propagating.
        /// </summary>
        private void ReLoadCA(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(() => this.ReLoadCA(null, null)));
            }
            else
            {
                try
                {
                    this.TBContext.CAContext.IsReload = true;
                    return;
                }
                catch
                {
                    MsgBox.ShowError("当前CA对象异常，请重启CA客户端！");
                    return;
                }
            }
        }

        private void WebBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.OnPrepareClose();
        }

        private void WebBrowserForm_Load(object sender, EventArgs e)
        {
            this.ShowLoad();
        }

        /// <summary>
        /// Can fire more than once per navigation when a page has frames. Whenever the current
        /// address contains "login" anywhere, a fixed address is passed to the page's put_msgurl
        /// script function.
        /// </summary>
        private void Wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if ((!this.wb.IsDisposed && (this.wb.Url != null)) && this.wb.Url.ToString().Contains("login"))
            {
                string val = "http://127.0.0.1:8000/zjsfw/login/login_lookforpwd_sms";
                this.wb.Document.InvokeScript("put_msgurl", new object[] { val });
            }
        }

        /// <summary>
        /// Wires all twelve JsEvents calls to this form's relays. The optional dialog and drag
        /// handlers are set before the control is added to the panel.
        /// </summary>
        private void LoadCef()
        {
            JsEvents events1 = new JsEvents();
            events1.TBContext = this.TBContext;
            events1.DoOpenForm += new EventHandler<EventArgs>(this.DoOpenForm);
            events1.DoAddTab += new EventHandler<EventArgs>(this.DoAddTab);
            events1.DoCloseForm += new EventHandler<EventArgs>(this.DoClose);
            events1.ReadCA += new EventHandler<EventArgs>(this.ReLoadCA);
            events1.DoGetSCK += new EventHandler<EventArgs>(this.DoGetSCK);
            events1.DoDownLoadSCK += new EventHandler<EventArgs>(this.DoDownLoadSCK);
            events1.DoWeiHuSCK += new EventHandler<EventArgs>(this.DoWeiHuSCK);
            events1.DoGetConfig += new DelGetConfig(this.DoGetConfig);
            events1.DoGetFileFilter += new GetFileFileter(this.DoGetFileFilter);
            events1.DoUploadFile += new DoUploadFile(this.DoUploadFile);
            events1.DoCopyText += new EventHandler<EventArgs>(this.DoCopyText);
            events1.DoGetResult += new EventHandler<EventArgs>(this.DoGetResult);
            this.ctrBrowser = new CtrBrowser(this.url, events1, this.LifeSpan);
            this.ctrBrowser.Dock = DockStyle.Fill;
            if (this.dialogHandler != null)
            {
                this.ctrBrowser.dialogHandler = this.dialogHandler;
            }
            if (this.dragHandler != null)
            {
                this.ctrBrowser.dragHandler = this.dragHandler;
            }
            this.panelBrowser.Controls.Add(this.ctrBrowser);
        }

        /// <summary>
        /// Unlike LoadCef, this wires no relays and copies no dialog or drag handler.
        /// </summary>
        private void LoadCefWithJsEvent(JsEvents jsEvent)
        {
            this.ctrBrowser = new CtrBrowser(this.url, jsEvent, this.LifeSpan);
            this.ctrBrowser.Dock = DockStyle.Fill;
            this.panelBrowser.Controls.Add(this.ctrBrowser);
        }

        /// <summary>
        /// Setting DialogResult closes a modal form, which raises FormClosing and runs
        /// OnPrepareClose.
        /// </summary>
        private void lblClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }
    }
}
