/*
 * Lists unit types as clickable items and, when one is clicked, fetches member info for that type
 * and swaps the list for a detail view. On load it builds a helper that shares the context, shows
 * the current platform name, and fills the list on a background task that hands the work back to
 * the UI thread. Switching platform through a dialog reloads the list, or clears it when the
 * chosen platform has no service URL. The detail view and the loading overlay are created once and
 * reused, and visibility flags decide which one shows over panContent.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.ProForm.Platform;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.ZiLiao
{
    public partial class SelectDanWeiType : DSkinUserControl
    {
        private TBContext _TBContext;
        private ZiLiaoHelper _helper;
        private DSkinPanel _basePanel;
        /// <summary>
        /// Created on the first successful fetch and reused after that, so its handlers are wired
        /// only once.
        /// </summary>
        private ZDYZiLiaoView view;
        private LoadingProgress loadingProgress;

        public TBContext TBContext
        {
            get
            {
                return _TBContext;
            }
            set
            {
                _TBContext = value;
            }
        }

        public ZiLiaoHelper helper
        {
            get
            {
                return _helper;
            }
            set
            {
                _helper = value;
            }
        }

        public DSkinPanel basePanel
        {
            get
            {
                return _basePanel;
            }
            set
            {
                _basePanel = value;
            }
        }

        public SelectDanWeiType()
        {
            InitializeComponent();
        }

        private void SelectDanWeiType_Load(object sender, EventArgs e)
        {
            // The helper is created here from TBContext, so TBContext must be set before the
            // control loads.
            this.helper = new ZiLiaoHelper();
            this.helper.TBContext = TBContext;
            lblPlatform.Text = "当前：" + TBContext.PrefecturePlatformInfo.platformname;
            // Runs on a pool thread; SetUserTypeListView re-invokes itself on the UI thread before
            // touching controls.
            Task.Factory.StartNew(SetUserTypeListView);
        }

        private void Item_ItemClick(object sender, EventArgs e)
        {
            SelectTypeItem item = sender as SelectTypeItem;
            // The item's Tag is read as the unit type string.
            string DanWeiType = item.Tag.ToString();
            GetQyInfo(DanWeiType);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread. If ret is null, no view is shown and the
        /// overlay is simply hidden again.
        /// </summary>
        private void GetQyInfo(string DanWeiType)
        {
            SetLoadingView(true, "正在加载，请稍候 . . .");
            var qyInfo = helper.GetHuiYuanInfo(DanWeiType);
            if (qyInfo.ret != null)
            {
                if (view == null)
                {
                    view = new ZDYZiLiaoView();
                    view.qyInfo = qyInfo;
                    view.basePanel = basePanel;
                    view.Dock = DockStyle.Fill;
                    view.BackHandler += View_BackHandler;
                    view.GetHuiYuanInfoHandler += View_GetHuiYuanInfoHandler;
                    // The view fills panBase next to panContent, so the two are toggled by
                    // visibility.
                    panBase.Controls.Add(view);
                }
                else
                {
                    view.qyInfo = qyInfo;
                    view.ShowLoad();
                }
                panContent.Visible = false;
                view.Visible = true;
                view.BringToFront();
            }
            // Hiding the overlay sets panContent visible again. The view stays on top because it
            // was brought to the front above.
            SetLoadingView(false, "正在加载，请稍候 . . .");
        }

        private void View_GetHuiYuanInfoHandler(object sender, EventArgs e)
        {
            // The sender's ToString value is used as the unit type to fetch.
            string DanWeiType = sender.ToString();
            GetQyInfo(DanWeiType);
        }

        private void View_BackHandler(object sender, EventArgs e)
        {
            // The view is only hidden, not removed, so the next fetch reuses it.
            panContent.Visible = true;
            view.Visible = false;
        }

        private void btnSwitchPlatform_Click(object sender, EventArgs e)
        {
            PlatformChoosePage page = TBContext.GetExtType<PlatformChoosePage>();
            page.SourceFlag = "UserCenter";
            page.TBContext = this.TBContext;
            // Any result other than OK leaves the label and the list unchanged.
            if (page.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            lblPlatform.Text = "当前：" + TBContext.PrefecturePlatformInfo.platformname;
            
            if (string.IsNullOrEmpty(TBContext.PrefecturePlatformInfo.webserviceurl))
            {
                // With an empty service URL, the list is emptied and nothing is reloaded.
                panDWType.Controls.Clear();
                //部分平台未对接，暂不打开页面
                MsgBox.ShowInformation("当前平台未对接，请切换到已经对接的平台后进入。");
                return;
            }
            Task.Factory.StartNew(SetUserTypeListView);
        }

        public delegate void SetUserTypeList();
        private void SetUserTypeListView()
        {
            if (this.InvokeRequired)
            {
                // Spins until the window handle exists, and gives up if the control is being
                // disposed.
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }
                SetUserTypeList setUserTypeList = new SetUserTypeList(SetUserTypeListView);
                // Invoke blocks the pool thread until the list is built, so the helper calls below
                // also run on the UI thread.
                this.Invoke(setUserTypeList, new object[] { });
                return;

            }
            panDWType.Controls.Clear();
            string[] userTypeList = helper.GetUserTypeList();
            for (int i = 0; i < userTypeList.Length; i++)
            {
                // Empty entries are skipped but still use up an index, so ["A","","B"] yields
                // item_0 and item_2.
                if (!string.IsNullOrEmpty(userTypeList[i]))
                {
                    var info = helper.GetDanWeiInfo(userTypeList[i]);
                    // Entries whose type is "BatPlatformUser" get no item.
                    if (!info.DanWeiType.Equals("BatPlatformUser"))
                    {
                        SelectTypeItem item = new SelectTypeItem(info.DanWeiDescription, info.DanWeiType);
                        item.Name = "item_" + i.ToString();
                        item.Margin = new System.Windows.Forms.Padding(100, 20, 0, 0);
                        item.ItemClick += Item_ItemClick;
                        panDWType.Controls.Add(item);
                    }
                }
            }
            panDWType.Invalidate();
        }

        public delegate void SetLoadingViewDelegate(bool show, string msg);
        public void SetLoadingView(bool showLoading, string msg = "正在同步，请稍候 . . .")
        {
            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }
                SetLoadingViewDelegate setLoadingViewDelegate = new SetLoadingViewDelegate(SetLoadingView);
                this.Invoke(setLoadingViewDelegate, new object[] { showLoading, msg });
                return;
            }
            // Created on the first call only. ProcessInfo is set just then, so msg values passed
            // later don't change the text.
            if (loadingProgress == null)
            {
                loadingProgress = new LoadingProgress();
                loadingProgress.ProcessInfo = msg;
                loadingProgress.Dock = DockStyle.Fill;
                panBase.Controls.Add(loadingProgress);
                loadingProgress.BringToFront();
            }
            // Showing the overlay hides panContent, and hiding the overlay shows panContent.
            panContent.Visible = !showLoading;
            loadingProgress.Visible = showLoading;
        }
    }
}
