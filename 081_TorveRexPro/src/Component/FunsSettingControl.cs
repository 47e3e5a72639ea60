/*
 * Builds a titled panel of module tiles from AppList when the control loads, and sets its own
 * height to fit the rows those tiles need. A moduleType of "专用工具" produces OneFuctionItem2T7 tiles
 * and any other value produces OneFuctionItem4T7 tiles. Each tile's clickable parts carry their
 * EpModule in Tag, so one click handler passes the module to frmHomeBase.DoItemClick. The settings
 * and expand buttons only raise DoOpenSetting and DoExpand for the host to handle. AppList,
 * moduleType and frmHomeBase must be set before Load, because tiles are built only in the Load
 * handler.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public partial class FunsSettingControl : DSkinUserControl
    {
        /// <summary>
        /// Item_MouseClick dereferences this directly, so it must be assigned before any tile can
        /// be clicked.
        /// </summary>
        public EpHomeBase frmHomeBase;
        /// <summary>
        /// Compared by exact string. "特色功能" also switches CalculateControlsSize to
        /// OneFuctionItem4T7 dimensions.
        /// </summary>
        public string moduleType = "专用工具";
        public event EventHandler DoOpenSetting;
        public event EventHandler DoExpand;

        /// <summary>
        /// Tiles are built from this list only once, at Load, but its Count is read again on every
        /// resize to work out the row count.
        /// </summary>
        public List<EpModule> AppList = new List<EpModule>();

        int totalheight = 0;
        int itemWidth;
        int itemHeight;
        bool isDropDown = false;
        public bool ParentSizeChanged = false;

        public string AppTypeTitle
        {
            get { return lblAppTypeTitle.Text; }
            set
            {
                if (value != null)
                {
                    lblAppTypeTitle.Text = value;
                }
            }
        }

        public FunsSettingControl()
        {
            // A slot is a throwaway tile's size plus 40 and 30, which matches the 20 and 15 tile
            // margins applied on each side.
            itemWidth = new OneFuctionItem2T7().Width + 40;
            itemHeight = new OneFuctionItem2T7().Height + 30;
            InitializeComponent();
        }

        public int TotalHeight
        {
            get
            {
                return totalheight;
            }

            set
            {
                totalheight = value;
            }
        }

        /// <summary>
        /// Number of tile rows found by the last size calculation.
        /// </summary>
        int curLine;

        private void FunsSettingControl_Load(object sender, EventArgs e)
        {
            foreach (EpModule epModule in AppList)
            {
                if (moduleType == "专用工具")
                {
                    OneFuctionItem2T7 item = new OneFuctionItem2T7();
                    // Every clickable part gets the module, so the handler can recover it
                    // whichever part is clicked.
                    item.pnlContent.Tag = item.picFunIcon.Tag = item.lblFunName.Tag = epModule;
                    item.FunName = epModule.ModuleName;
                    // The VIP marker shows only when IfShowVip is also set, while IsVip keeps the
                    // raw flag.
                    item.IfVIP = epModule.IfVIP && epModule.IfShowVip;
                    item.Beta = epModule.IsBeta;
                    item.IsVip = epModule.IfVIP;
                    item.WebLogoInfo = epModule.LogoInfo;
                    ///提示功能介绍
                    dSkinToolTip1.SetToolTip(item.lblFunName, epModule.ModuleName);
                    dSkinToolTip1.SetToolTip(item.pnlContent, epModule.Introduce);

                    item.IconAssemblyName = epModule.AssemblyName_Icon;
                    item.IconResourceName = epModule.ResourceName_Icon;
                    item.pnlContent.MouseClick += Item_MouseClick;
                    item.picFunIcon.MouseClick += Item_MouseClick;
                    item.lblFunName.MouseClick += Item_MouseClick;

                    item.Margin = new Padding(20, 15, 20, 15);
                    item.viptype = epModule.viptype;
                    item.viplogo = epModule.viplogo;
                    item.logocdnurl = epModule.logocdnurl;
                    item.viplogocdnurl = epModule.viplogocdnurl;
                    fpnlAppItemList.Controls.Add(item);
                }
                else
                {
                    OneFuctionItem4T7 item = new OneFuctionItem4T7();
                    item.lblFunName.Tag = item.lblFunIntro.Tag = item.pnlContent.Tag = epModule;
                    item.FunName = epModule.ModuleName;
                    item.WebLogoInfo = epModule.LogoInfo;
                    item.Beta = epModule.IsBeta;
                    item.IsVip = epModule.IfVIP;
                    item.Margin = new Padding(10, 0, 10, 0);

                    item.FunIntro = epModule.Introduce;

                    item.IconAssemblyName = epModule.AssemblyName_Icon;
                    item.IconResourceName = epModule.ResourceName_Icon;
                    item.pnlContent.MouseClick += Item_MouseClick;
                    item.lblFunIntro.MouseClick += Item_MouseClick;
                    item.lblFunName.MouseClick += Item_MouseClick;

                    item.Margin = new Padding(20, 15, 20, 15);
                    fpnlAppItemList.Controls.Add(item);
                    item.viptype = epModule.viptype;
                    item.viplogo = epModule.viplogo;
                    item.logocdnurl = epModule.logocdnurl;
                    item.viplogocdnurl = epModule.viplogocdnurl;
                }
            }

            // Height depends on how many tiles exist, so it is computed again after they are
            // added.
            CalculateControlsSize();
        }

        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control ctl = sender as Control;
            // The as cast relies on sender being one of the controls wired in Load, whose Tag
            // holds an EpModule.
            frmHomeBase.DoItemClick(ctl.Tag as EpModule);
            // Use is logged only for modules that have an applicationGuid.
            if (!string.IsNullOrEmpty((ctl.Tag as EpModule).applicationGuid))
            {
                //记录使用应用名称
                (new AccessLogHelper()).AddFuncLog((ctl.Tag as EpModule).applicationGuid);
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            DoExpand?.Invoke(sender, e);
        }

        private void CalculateControlsSize()
        {
            if (moduleType == "特色功能")
            {
                itemWidth = new OneFuctionItem4T7().Width + 40;
                itemHeight = new OneFuctionItem4T7().Height + 30;
            }
            //计算某一类型下可以放几排几列
            decimal rowCount = Math.Floor(Convert.ToDecimal((fpnlAppItemList.Width - fpnlAppItemList.Padding.Left - fpnlAppItemList.Padding.Right) * 1m / (itemWidth == 0 ? 268 : itemWidth)));
            // Keeps at least one column when the panel is narrower than a tile, which also avoids
            // dividing by zero below.
            int columnCount = Convert.ToInt32(rowCount) == 0 ? 1 : Convert.ToInt32(rowCount);
            decimal lineCount = Math.Ceiling(Convert.ToDecimal(AppList.Count * 1m / columnCount));
            // For example, 10 modules in 3 columns give ceil(3.33) = 4 rows. An empty list gives 0
            // rows.
            int lineCountInt = AppList.Count == 0 ? 0 : Convert.ToInt32(Math.Ceiling(lineCount));
            curLine = lineCountInt;

            // The height is the title bar plus the rows plus the bottom bar. With no modules that
            // is 50 + 0 + 50 = 100. Setting Height can raise SizeChanged and re-enter this method.
            // The width is unchanged at that point, so the same height comes back and the resizing
            // stops.
            this.Height = TotalHeight = pnlTile.Height + (itemHeight * curLine) + pnlBottom.Height;
        }

        /// <summary>
        /// The fill-docked list follows the control's width, so a width change can change the
        /// number of columns and rows.
        /// </summary>
        private void FunsSettingControl_SizeChanged(object sender, EventArgs e)
        {
            CalculateControlsSize();
        }

        private void BtnSet_Click(object sender, EventArgs e)
        {
            DoOpenSetting?.Invoke(sender, e);
        }
    }
}
