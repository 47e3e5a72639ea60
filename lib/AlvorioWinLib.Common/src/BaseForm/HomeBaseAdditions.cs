// AlvorioWinLib.Common: members of the main-window bases that 080's frmHome, frmHomePro and
// frmHomeTab use, beside those of the bases' own files. Written from those callers:
// the content panel and progress line (mainPanel, picLogo/ifShowLogo, lblProcessInfo, picProcessInfo,
// dSkinToolTip1), the cached AutoSaveNotice setting, the advanced window's tray icon, menu and
// toolbar loading (from the menu file) and default skin, the tabbed window's CA-mode button and
// notice timer.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common.Entity;
using DSkin.Controls;
using DSkin.DirectUI;

namespace AlvorioWinLib.Common.BaseForm
{
    public partial class EpHomeBase
    {
        /// <summary>The AutoSaveNotice setting, read once by the windows' auto-save.</summary>
        protected string AutoSaveNotice;

        /// <summary>Modules of the menu file of the given ModuleType ("menu", "toolbarcommon"), in OrderNum order.</summary>
        protected System.Collections.Generic.List<EpModule> ReadMenuModules(string moduleType)
        {
            XmlDocument doc = ResourceHelper.ReadMenuBarXml_From_Resource();
            return doc.SelectNodes("//EpModule").Cast<XmlNode>()
                .Where(n => n.Attributes["ModuleType"] != null && n.Attributes["ModuleType"].Value == moduleType)
                .Select(parseXmlNode2EpModule).OrderBy(m => m.OrderNum).ToList();
        }

        /// <summary>
        /// Fills a menu or tool bar list with one clickable item per module, side by side, each as
        /// wide as its name; the list stands at the right of its bar, as wide as its items. A click
        /// opens the module.
        /// </summary>
        protected void FillModuleList(DSkinListBox list, System.Collections.Generic.List<EpModule> modules)
        {
            list.Dock = DockStyle.Right;
            list.Orientation = Orientation.Horizontal;
            list.Items.Clear();
            foreach (EpModule module in modules)
            {
                EpModule item = module;
                DuiLabel label = new DuiLabel { AutoSize = true, Text = item.ModuleName, Tag = item };
                label.Margin = new Padding(8, (list.Height - label.Height) / 2, 8, 0);
                label.MouseClick += (s, e) => DoItemClick(item);
                list.Items.Add(label);
            }
            list.Width = list.ContentLength;
        }
    }

    public partial class frmHomeBase
    {
        protected DSkinPanel mainPanel;
        protected DSkinPictureBox picLogo;
        protected DSkinPictureBox picProcessInfo;
        protected DSkinLabel lblProcessInfo;
        protected DSkinToolTip dSkinToolTip1;
        protected bool ifShowLogo;

        private void InitializeAddedComponent()
        {
            this.dSkinToolTip1 = new DSkinToolTip();
            this.mainPanel = HomeBaseControls.Panel("mainPanel", DockStyle.Fill, 0);
            this.picLogo = new DSkinPictureBox { Name = "picLogo", Size = new Size(40, 40) };
            this.picProcessInfo = new DSkinPictureBox { Name = "picProcessInfo", Size = new Size(24, 24) };
            this.lblProcessInfo = HomeBaseControls.Label("lblProcessInfo", this.pnlProcess);
            this.pnlProcess.Controls.Add(this.picProcessInfo);
            this.panelTop.Controls.Add(this.picLogo);
            this.Controls.Add(this.mainPanel);
            this.mainPanel.BringToFront();
        }
    }

    public partial class AdvfrmHomeBase
    {
        protected NotifyIcon ucNotifyIcon;

        private void InitializeAddedComponent()
        {
            this.ucNotifyIcon = new NotifyIcon();
            this.FormClosed += (s, e) => this.ucNotifyIcon.Dispose();
        }

        /// <summary>The top menu: the menu file's "menu" modules.</summary>
        protected virtual void InitMenus()
        {
            FillModuleList(this.lstTopMenu, ReadMenuModules("menu"));
        }

        /// <summary>The tool bar: the menu file's "toolbarcommon" modules.</summary>
        protected virtual void DynamicLoadToolbar()
        {
            FillModuleList(this.lstLToolbar, ReadMenuModules("toolbarcommon"));
        }

        /// <summary>The skin chosen at start (AppSetting.SkinName); "" for none.</summary>
        protected virtual string GetDefaultSkin()
        {
            return AppSetting.SkinName ?? "";
        }
    }

    public partial class frmTabHomeBase
    {
        protected DSkinButton btnCAMode;
        protected Timer timerNotice;

        private void InitializeAddedComponent()
        {
            this.btnCAMode = new DSkinButton { Name = "btnCAMode", Dock = DockStyle.Left, Width = 40 };
            this.panControlBox.Controls.Add(this.btnCAMode);
            this.timerNotice = new Timer { Interval = 60000 };
            this.timerNotice.Tick += (s, e) => BindNoticeImg();
            this.FormClosed += (s, e) => this.timerNotice.Dispose();
        }

        /// <summary>Shows on the notice button whether there are notices (CheckNotice).</summary>
        public virtual void BindNoticeImg()
        {
            if (this.IsDisposed)
            {
                return;
            }
            bool hasNotice = CheckNotice();
            Action set = () => this.btnNotice.Text = hasNotice ? "公告•" : "公告";
            if (this.btnNotice.InvokeRequired)
            {
                this.btnNotice.BeginInvoke(set);
            }
            else
            {
                set();
            }
        }
    }
}
