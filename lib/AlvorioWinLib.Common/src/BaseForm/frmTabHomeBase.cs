using System;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common.Entity;
using TalreNex.Controls;
using DSkin.Controls;
using DSkin.DirectUI;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// Base of the tabbed main window (080's frmHomeTab) (written from it and
    /// from the plug-ins that drive it).
    /// </summary>
    public partial class frmTabHomeBase : EpHomeBase
    {
        protected DSkinPanel panTop;
        protected DSkinPanel panControlBox;
        protected DSkinButton btnMoveLeft;
        protected DSkinButton btnMoveRight;
        protected DSkinButton btnNotice;
        protected DSkinButton btnContact;
        protected DSkinButton btnMax;
        /// <summary>The tabs of the open modules; each item's Tag is its EpModule.</summary>
        public DSkinTabBar tabBar;
        public DSkinTabControl mainTabControl;

        public frmTabHomeBase()
        {
            InitializeBaseComponent();
            this.FormClosing += frmTabHomeBase_FormClosing;
        }

        private void InitializeBaseComponent()
        {
            this.panTop = HomeBaseControls.Panel("panTop", DockStyle.Top, 40);
            this.panControlBox = HomeBaseControls.Panel("panControlBox", DockStyle.Right, 40);
            this.panControlBox.Width = 200;
            this.btnMoveLeft = new DSkinButton { Name = "btnMoveLeft", Dock = DockStyle.Left, Width = 20 };
            this.btnMoveRight = new DSkinButton { Name = "btnMoveRight", Dock = DockStyle.Right, Width = 20 };
            this.btnNotice = new DSkinButton { Name = "btnNotice", Dock = DockStyle.Left, Width = 40 };
            this.btnContact = new DSkinButton { Name = "btnContact", Dock = DockStyle.Left, Width = 40 };
            this.btnMax = new DSkinButton { Name = "btnMax", Dock = DockStyle.Left, Width = 40 };
            this.btnNotice.Click += (s, e) => BtnNotice_Click(s, e);
            this.btnContact.Click += (s, e) => btnContact_Click(s, e);
            this.panControlBox.Controls.Add(this.btnMax);
            this.panControlBox.Controls.Add(this.btnContact);
            this.panControlBox.Controls.Add(this.btnNotice);
            this.mainTabControl = new DSkinTabControl { Name = "mainTabControl", Dock = DockStyle.Fill };
            this.tabBar = new DSkinTabBar { Name = "tabBar", Dock = DockStyle.Fill };
            this.tabBar.TabControl = this.mainTabControl;
            this.panTop.Controls.Add(this.tabBar);
            this.panTop.Controls.Add(this.btnMoveLeft);
            this.panTop.Controls.Add(this.btnMoveRight);
            this.panTop.Controls.Add(this.panControlBox);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.panTop);
            this.FormClosed += frmTabHomeBase_FormClosed;
            InitializeAddedComponent();
        }

        protected void frmTabHomeBase_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the form in the tab page keyed by <paramref name="menuTag"/> (the module code),
        /// making the page when there is none yet.
        /// </summary>
        public override void OpenFormInTab(Form _f, string menuTag)
        {
            TabPage page = mainTabControl.TabPages[menuTag];
            if (page == null)
            {
                page = new TabPage { Name = menuTag };
                mainTabControl.TabPages.Add(page);
            }
            page.Controls.Clear();
            _f.TopLevel = false;
            _f.FormBorderStyle = FormBorderStyle.None;
            _f.Dock = DockStyle.Fill;
            page.Controls.Add(_f);
            _f.Show();
            mainTabControl.SelectedTab = page;
        }

        /// <summary>
        /// The tab item of the module (its Tag is the module), tied to the module's tab page; an
        /// existing item of the same code is reused. Clicking it runs TabItem_MouseClick, its close
        /// button CloseTabPage.
        /// </summary>
        public MenuTabItem AddMenuTabItem(EpModule module, bool showCloseBtn, Image logo = null)
        {
            foreach (object existing in tabBar.Items)
            {
                MenuTabItem old = existing as MenuTabItem;
                if (old != null && old.Tag is EpModule && ((EpModule)old.Tag).ModuleCode == module.ModuleCode)
                {
                    old.Tag = module;
                    old.Text = module.ModuleName;
                    return old;
                }
            }
            MenuTabItem item = new MenuTabItem();
            item.ShowCloseBtn = showCloseBtn;
            item.logo = logo;
            item.Text = module.ModuleName;
            item.Tag = module;
            item.TabPage = mainTabControl.TabPages[module.ModuleCode];
            item.MouseClick += (s, e) => TabItem_MouseClick(s, e);
            item.CloseHandler += (s, e) => CloseTabPage(module.ModuleCode);
            tabBar.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Marks the item as the selected tab and shows its page; <paramref name="refresh"/> also
        /// redraws the tab bar (after an item was added).
        /// </summary>
        public void ResetTabSelected(MenuTabItem item, bool refresh)
        {
            if (item == null)
            {
                return;
            }
            if (item.TabPage == null && item.Tag is EpModule)
            {
                item.TabPage = mainTabControl.TabPages[((EpModule)item.Tag).ModuleCode];
            }
            tabBar.SetSelect(item);
            if (refresh)
            {
                tabBar.Invalidate();
            }
        }

        /// <summary>Closes the tab of that module code (its tab item and page).</summary>
        public override void CloseTabPageWithTabItem(string moduleCode)
        {
            for (int i = tabBar.Items.Count - 1; i >= 0; i--)
            {
                DSkinTabItem item = tabBar.Items[i] as DSkinTabItem;
                Entity.EpModule module = item == null ? null : item.Tag as Entity.EpModule;
                if (module != null && module.ModuleCode == moduleCode)
                {
                    if (item.TabPage != null)
                    {
                        mainTabControl.TabPages.Remove(item.TabPage);
                    }
                    tabBar.Items.RemoveAt(i);
                }
            }
        }

        protected virtual void frmTabHomeBase_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected virtual void TabItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
        }

        public virtual void BtnNotice_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnContact_Click(object sender, EventArgs e)
        {
        }
    }
}
