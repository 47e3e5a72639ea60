/*
 * A home-desk user control with a left function bar and a middle content area. On Load,
 * LoadLeftPanel builds one clickable item for each type-"1" module read from the menu-bar XML
 * resource, unless the theme's home-desk type is "2", which hides the bar. LoadMidPanel then puts
 * a home-desk control in the middle panel; that control is created once and reused. Clicking an
 * item records the chosen module, may log the access, marks the matching items selected and hands
 * the module to the parent form. ParentForm and TBContext must be assigned before Load, because
 * both methods use them without null checks.
 */
namespace TorveRex.HomeDesk
{
    using DSkin.Controls;
    using DSkin.Forms;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.Entities;
    using TorveRex.Bizlogic.Helper;
    using TorveRex.Pro.Base;
    using TorveRex.Pro.Component;
    using AlvorioWinLib.Common;
    using AlvorioWinLib.Common.BaseForm;
    using AlvorioWinLib.Common.Entity;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Xml;

    public class HomeDeskBQ : DSkinUserControl
    {
        private IContainer components = null;
        public DSkinPanel pnlMid;
        protected DSkinToolTip dSkinToolTip1;
        protected DSkinFlowLayoutPanel pnlLeft;
        /// <summary>
        /// Declared dynamic so it can hold either a theme-supplied HomeDeskCtlBase or the default
        /// HomeDeskCtlT7. Its parentForm, tBContext and Dock members are resolved at runtime.
        /// </summary>
        public dynamic HomeDesk;

        public HomeDeskBQ()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HomeDeskBQ));
            this.pnlMid = new DSkinPanel();
            this.pnlLeft = new DSkinFlowLayoutPanel();
            this.dSkinToolTip1 = new DSkinToolTip(this.components);
            base.SuspendLayout();
            this.pnlMid.BackColor = Color.FromArgb(0xe4, 0xec, 0xf4);
            this.pnlMid.Borders.AllWidth = 0;
            this.pnlMid.Borders.BottomWidth = 0;
            this.pnlMid.Borders.LeftWidth = 0;
            this.pnlMid.Borders.RightWidth = 0;
            this.pnlMid.Borders.TopWidth = 0;
            this.pnlMid.Dock = DockStyle.Fill;
            this.pnlMid.Location = new Point(80, 0);
            this.pnlMid.Margin = new Padding(0);
            this.pnlMid.Name = "pnlMid";
            this.pnlMid.Padding = new Padding(15);
            this.pnlMid.RightBottom = (Image) resources.GetObject("pnlMid.RightBottom");
            this.pnlMid.Size = new Size(0x403, 0x2ce);
            this.pnlMid.TabIndex = 5;
            this.pnlLeft.BackColor = Color.FromArgb(0xed, 0xf3, 0xf9);
            this.pnlLeft.BitmapCache = false;
            this.pnlLeft.Borders.AllWidth = 0;
            this.pnlLeft.Borders.BottomWidth = 0;
            this.pnlLeft.Borders.LeftWidth = 0;
            this.pnlLeft.Borders.RightWidth = 0;
            this.pnlLeft.Borders.TopWidth = 0;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.DuiBackgroundRender.BorderWidth = 0;
            this.pnlLeft.FlowDirection = FlowDirection.TopDown;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Margin = new Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightBottom = (Image) resources.GetObject("pnlLeft.RightBottom");
            this.pnlLeft.Size = new Size(80, 0x2ce);
            this.pnlLeft.TabIndex = 6;
            this.dSkinToolTip1.AutoPopDelay = 0x1388;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            this.BackColor = Color.FromArgb(0xed, 0xf3, 0xf9);
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            base.Controls.Add(this.pnlMid);
            base.Controls.Add(this.pnlLeft);
            this.Margin = new Padding(0);
            base.Name = "HomeDeskBCtlT7";
            base.Size = new Size(0x453, 0x2ce);
            base.Load += new EventHandler(this.HomeDeskCtl_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Hides Control.ParentForm with a settable property, which callers must assign.
        /// </summary>
        public new frmHomeTab ParentForm { get; set; }

        public TBContext TBContext { get; set; }

        public EpModule selectModuleInfo { get; set; }

        protected virtual void HomeDeskCtl_Load(object sender, EventArgs e)
        {
            this.LoadLeftPanel();
            this.LoadMidPanel();
        }

        public virtual void LoadLeftPanel()
        {
            // With type "2", no items are built, so Item_MouseClick is never wired up.
            if (this.TBContext.ThemeConfig.HomeDesk.Type == "2")
            {
                this.pnlLeft.Visible = false;
            }
            else
            {
                // Clearing first keeps a repeated call from adding a second copy of every item.
                if (this.pnlLeft.Controls.Count > 0)
                {
                    this.pnlLeft.Controls.Clear();
                }
                // The counter advances only for items that are added, so the first type-"1" module
                // starts out selected. For example, with node types 2, 1, 1, the second node is
                // the selected one.
                int i = 1;
                foreach (XmlNode xn in ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem"))
                {
                    EpModule menu = this.ParentForm.parseXmlNode2EpModule(xn);
                    if (menu.ModuleType == "1")
                    {
                        OneFuctionItem1T7 item = new OneFuctionItem1T7();
                        DSkinPanel pnlContent = item.pnlContent;
                        DSkinPictureBox picFunIcon = item.picFunIcon;
                        DSkinLabel lblFunName = item.lblFunName;
                        // All three parts carry the module in Tag and share one handler, so a
                        // click on the icon, the label or the background gives the same module.
                        lblFunName.Tag = menu;
                        picFunIcon.Tag = menu;
                        pnlContent.Tag = menu;
                        item.FunName = menu.ModuleName;
                        this.dSkinToolTip1.SetToolTip(item.lblFunName, menu.ModuleName);
                        item.ToolTip = menu.ToolTip;
                        item.IconAssemblyName = menu.AssemblyName_Icon;
                        item.IconResourceName = menu.ResourceName_Icon;
                        item.HoverIconAssemblyName = menu.AssemblyName_HoverIcon;
                        item.HoverIconResourceName = menu.ResourceName_HoverIcon;
                        item.pnlContent.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                        item.picFunIcon.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                        item.lblFunName.MouseClick += new MouseEventHandler(this.Item_MouseClick);
                        item.Margin = new Padding(0, 0, 0, 0);
                        item.IfSelect = i == 1;
                        this.pnlLeft.Controls.Add(item);
                        i++;
                    }
                }
            }
        }

        public void LoadMidPanel()
        {
            // The control is created only on the first call; later calls re-add the same instance
            // and keep its state.
            if (this.HomeDesk == null)
            {
                if (!this.TBContext.ThemeTypelst.ContainsKey("HomeDeskCtl"))
                {
                    this.HomeDesk = this.TBContext.GetExtType<HomeDeskCtlT7>(null);
                }
                else
                {
                    // A type registered by the theme under "HomeDeskCtl" takes precedence over the
                    // default. Only in this branch is the middle background recolored from the
                    // theme config.
                    this.HomeDesk = Activator.CreateInstance(this.TBContext.ThemeTypelst["HomeDeskCtl"]) as HomeDeskCtlBase;
                    this.pnlMid.BackColor = ComFunction.GetThemeConfigColor(this.TBContext.ThemeConfig.HomeDesk.NormalBackColor);
                }
                this.HomeDesk.parentForm = this.ParentForm;
                this.HomeDesk.tBContext = this.TBContext;
                this.HomeDesk.Dock = DockStyle.Fill;
            }
            this.pnlMid.Controls.Clear();
            this.pnlMid.Controls.Add(this.HomeDesk);
        }

        public void DisposeHomeDesk()
        {
            // The HomeDesk reference is kept, so a later LoadMidPanel re-adds the same instance.
            this.pnlMid.Controls.Clear();
        }

        protected void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control item = (Control) sender;
            this.selectModuleInfo = (EpModule) item.Tag;
            List<PrefectureApplication> first = new List<PrefectureApplication>();
            if ((this.TBContext.PrefectureInfo != null) && (this.TBContext.PrefectureInfo.applicationlist != null))
            {
                // Matches applications whose applicationno equals the module's RelateCode. Logging
                // happens only when exactly one application matches; zero or several matches skip
                // it.
                first = this.TBContext.PrefectureInfo.applicationlist.FindAll(p => p.applicationno.Equals(this.selectModuleInfo.RelateCode));

                if (first.Count == 1)
                {
                    //新增日志
                    var logger = new AccessLogHelper();
                    logger.AddFuncLog(first[0].applicationguid);
                }
            }
            foreach (Control control in this.pnlLeft.Controls)
            {
                // The exact-type check leaves subclasses untouched. Because selection compares
                // names, items that share a ModuleName are all selected.
                if (control.GetType() == typeof(OneFuctionItem1T7))
                {
                    ((OneFuctionItem1T7) control).IfSelect = ((OneFuctionItem1T7) control).FunName == this.selectModuleInfo.ModuleName;
                }
            }
            // Selection is updated before the parent form handles the click.
            this.ParentForm.DoItemClick((EpModule) item.Tag);
        }
    }
}
