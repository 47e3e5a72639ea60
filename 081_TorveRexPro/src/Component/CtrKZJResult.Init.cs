// Own code of TorveRex.Pro written for the build: CtrKZJResult's designer code (no piece of it is in the first
// commit), written from the fields and handlers of CtrKZJResult.cs/.2.cs: the check tree on the left;
// on the right the four tabs in the order treeKZJ_SelectedNodeChanged selects them (totals, bid unit
// prices, labour/material/machine prices, measure fees), each price tab with its filter bar over its grid.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;

namespace TorveRex.Pro.Component
{
    public partial class CtrKZJResult
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.MainHomeGradientBrush = new DSkinLinearGradientBrush();
            this.pelQBResult = new DSkinPanel();
            this.pelRight = new DSkinPanel();
            this.pnlLeft = new DSkinPanel();
            this.treeKZJ = new DSkinTreeView();
            this.tabControl = new DSkinTabControl();
            this.TabPageTBZJ = new DSkinTabPage();
            this.TabPageTBDJ = new DSkinTabPage();
            this.TabPageRCJ = new DSkinTabPage();
            this.TabPageCSF = new DSkinTabPage();
            this.pnlXFL = new DSkinPanel();
            this.pnlKZJZJ = new DSkinPanel();
            this.pnlTBZJ = new DSkinPanel();
            this.pnlCSFxfl = new DSkinPanel();
            this.pnlCSFkzj = new DSkinPanel();
            this.pnlCSFZj = new DSkinPanel();
            this.lblXFLH = new DSkinLabel();
            this.lblXFL = new DSkinLabel();
            this.lblKZJZJH = new DSkinLabel();
            this.lblKZJZJ = new DSkinLabel();
            this.lblTbzjH = new DSkinLabel();
            this.lblTbzj = new DSkinLabel();
            this.lblCSFxflH = new DSkinLabel();
            this.lblCSFxfl = new DSkinLabel();
            this.lblCSFkzjH = new DSkinLabel();
            this.lblCSFkzj = new DSkinLabel();
            this.lblCSFZjH = new DSkinLabel();
            this.lblCSFZj = new DSkinLabel();
            this.pnlTopRCJ = new DSkinPanel();
            this.dpCompareRCJ = new DropDownList();
            this.lblRCJH = new DSkinLabel();
            this.lblRCJUnit = new DSkinLabel();
            this.dpTypeRCJ = new DropDownList();
            this.txtRCJ = new NormalTextBox();
            this.btnSerchRCJ = new BlueButton();
            this.panButtom = new DSkinPanel();
            this.pnlTopTBDJ = new DSkinPanel();
            this.dpCompareTBDJ = new DropDownList();
            this.lblTBDJH = new DSkinLabel();
            this.lblTBDJUnit = new DSkinLabel();
            this.dpTypeTBDJ = new DropDownList();
            this.txtTBDJ = new NormalTextBox();
            this.btnTBDJ = new BlueButton();
            this.gridRCJ = new NormalGridList();
            this.gridTBDJ = new NormalGridList();
            this.lblMark = new DSkinLabel();
            this.lblMarkRcj = new DSkinLabel();
            this.lblTBDJKey = new DSkinLabel();
            this.txtTBDJKey = new NormalTextBox();
            this.txtRCJKey = new NormalTextBox();
            this.lblRCJKey = new DSkinLabel();
            base.SuspendLayout();
            this.pelQBResult.Controls.Add(this.pelRight);
            this.pelQBResult.Controls.Add(this.pnlLeft);
            this.pelQBResult.Dock = DockStyle.Fill;
            this.pelQBResult.Name = "pelQBResult";
            this.pnlLeft.Controls.Add(this.treeKZJ);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Width = 218;
            this.treeKZJ.Dock = DockStyle.Fill;
            this.treeKZJ.SelectedNodeChanged += new EventHandler(this.treeKZJ_SelectedNodeChanged);
            this.pelRight.Controls.Add(this.tabControl);
            this.pelRight.Controls.Add(this.panButtom);
            this.pelRight.Dock = DockStyle.Fill;
            this.panButtom.Dock = DockStyle.Bottom;
            this.panButtom.Height = 10;
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.ItemSize = new Size(1, 1);
            this.tabControl.Controls.Add(this.TabPageTBZJ);
            this.tabControl.Controls.Add(this.TabPageTBDJ);
            this.tabControl.Controls.Add(this.TabPageRCJ);
            this.tabControl.Controls.Add(this.TabPageCSF);
            // totals: bid total, ceiling total, floating rate
            AddTotalRow(this.TabPageTBZJ, this.pnlXFL, this.lblXFLH, this.lblXFL, 2);
            AddTotalRow(this.TabPageTBZJ, this.pnlKZJZJ, this.lblKZJZJH, this.lblKZJZJ, 1);
            AddTotalRow(this.TabPageTBZJ, this.pnlTBZJ, this.lblTbzjH, this.lblTbzj, 0);
            AddTotalRow(this.TabPageCSF, this.pnlCSFxfl, this.lblCSFxflH, this.lblCSFxfl, 2);
            AddTotalRow(this.TabPageCSF, this.pnlCSFkzj, this.lblCSFkzjH, this.lblCSFkzj, 1);
            AddTotalRow(this.TabPageCSF, this.pnlCSFZj, this.lblCSFZjH, this.lblCSFZj, 0);
            // bid unit prices: type, comparison, value, keyword, search; the grid below
            this.TabPageTBDJ.Controls.Add(this.gridTBDJ);
            this.TabPageTBDJ.Controls.Add(this.lblMark);
            this.TabPageTBDJ.Controls.Add(this.pnlTopTBDJ);
            AddFilterBar(this.pnlTopTBDJ, this.lblTBDJH, this.dpTypeTBDJ, this.dpCompareTBDJ, this.txtTBDJ, this.lblTBDJUnit, this.lblTBDJKey, this.txtTBDJKey, this.btnTBDJ);
            this.dpTypeTBDJ.SelectedIndexChanged += new EventHandler(this.dpTypeTBDJ_SelectedIndexChanged);
            this.dpCompareTBDJ.SelectedIndexChanged += new EventHandler(this.dpCompareTBDJ_SelectedIndexChanged);
            this.btnTBDJ.MouseClick += new MouseEventHandler(this.btnTBDJ_MouseClick);
            this.gridTBDJ.Dock = DockStyle.Fill;
            this.lblMark.Dock = DockStyle.Bottom;
            // labour, material and machine prices
            this.TabPageRCJ.Controls.Add(this.gridRCJ);
            this.TabPageRCJ.Controls.Add(this.lblMarkRcj);
            this.TabPageRCJ.Controls.Add(this.pnlTopRCJ);
            AddFilterBar(this.pnlTopRCJ, this.lblRCJH, this.dpTypeRCJ, this.dpCompareRCJ, this.txtRCJ, this.lblRCJUnit, this.lblRCJKey, this.txtRCJKey, this.btnSerchRCJ);
            this.dpTypeRCJ.SelectedIndexChanged += new EventHandler(this.dpTypeRCJ_SelectedIndexChanged);
            this.dpCompareRCJ.SelectedIndexChanged += new EventHandler(this.dpCompareRCJ_SelectedIndexChanged);
            this.btnSerchRCJ.MouseClick += new MouseEventHandler(this.btnSerchRCJ_MouseClick);
            this.gridRCJ.Dock = DockStyle.Fill;
            this.lblMarkRcj.Dock = DockStyle.Bottom;
            base.Controls.Add(this.pelQBResult);
            base.Name = "CtrKZJResult";
            base.Size = new Size(1280, 625);
            base.Load += new EventHandler(this.CtrKZJResult_Load);
            base.SizeChanged += new EventHandler(this.CtrKZJResult_SizeChanged);
            base.ResumeLayout(false);
        }

        /// <summary>One line of a totals tab: its caption and value label in a panel docked at the top.</summary>
        private static void AddTotalRow(Control page, DSkinPanel panel, DSkinLabel caption, DSkinLabel value, int index)
        {
            panel.Controls.Add(value);
            panel.Controls.Add(caption);
            panel.Dock = DockStyle.Top;
            panel.Height = 40;
            caption.Location = new Point(20, 10);
            caption.AutoSize = true;
            value.Location = new Point(220, 10);
            value.AutoSize = true;
            page.Controls.Add(panel);
            panel.TabIndex = index;
        }

        /// <summary>A price tab's filter bar, its controls laid out left to right.</summary>
        private static void AddFilterBar(DSkinPanel bar, params Control[] items)
        {
            bar.Dock = DockStyle.Top;
            bar.Height = 48;
            int left = 14;
            foreach (Control item in items)
            {
                item.Location = new Point(left, 8);
                if (item is DSkinLabel label)
                {
                    label.AutoSize = true;
                }
                else
                {
                    item.Size = new Size(item is BlueButton ? 80 : 120, 30);
                }
                bar.Controls.Add(item);
                left += (item is DSkinLabel ? 80 : item.Width) + 8;
            }
        }
    }
}
