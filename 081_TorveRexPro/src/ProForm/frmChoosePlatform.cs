/*
 * Builds the platform-choice form as two tile grids: recently visited platforms on top and all
 * platforms for the current province below. InitPlatform is the entry point; it runs on each size
 * change of mainPanel or the form (wired in the designer). It restyles the scroll bar and rebuilds
 * both grids, so tile widths follow the current pnlAll width. Tiles are PlatformTemplate controls
 * placed row by row in 3 or 4 columns of 60-pixel rows. BindAllByFirstSpell is an alternative
 * layout that groups platforms by first letter under gray headings.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Component;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 选择平台
    /// </summary>
    public partial class frmChoosePlatform : BaseForm
    {
        public frmChoosePlatform()
        {
            InitializeComponent();
        }

        private void FrmChoosePlatform_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restyles the scroll bar, then rebuilds the history grid before the full list.
        /// </summary>
        protected void InitPlatform()
        {
            this.pnlAll.DSkinVScrollBar.Fillet = true;
            this.pnlAll.DSkinVScrollBar.ShowArrow = false;
            this.pnlAll.DSkinVScrollBar.BackColor = Color.Transparent;
            this.pnlAll.DSkinVScrollBar.Width = 8;
            this.pnlAll.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(220, 225, 234);
            this.pnlAll.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.pnlAll.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
            BindHistory();
            BindAll();
        }

        /// <summary>
        /// Hover handlers are attached only to tiles built by BindAll and BindAllByFirstSpell, not
        /// to history tiles.
        /// </summary>
        private void Plat_MouseMove(object sender, MouseEventArgs e)
        {
            PlatformTemplate pt = sender as PlatformTemplate;
            pt.ShowControl("234");
        }
        private void Plat_MouseLeave(object sender, EventArgs e)
        {
            PlatformTemplate pt = sender as PlatformTemplate;
            pt.ShowControl("234");
        }

        /// <summary>
        /// Handles both mainPanel.SizeChanged and the form's SizeChanged, so each of those events
        /// triggers a full rebuild.
        /// </summary>
        private void PnlHistory_SizeChanged(object sender, EventArgs e)
        {
            InitPlatform();
        }
        public void BindHistory()
        {
            this.pnlHistory.Controls.Clear();
            //调用逻辑层读取历史访问平台
            ProPlatformHistory pph = new ProPlatformHistory();
            string[] listHistory = pph.ShowHistory();
            // With no history, the label and panel are hidden. pnlAll is docked Fill, so it then
            // takes the freed space.
            if (listHistory == null || listHistory.Length == 0)
            {
                this.lblHistory.Visible = this.pnlHistory.Visible = false;
                return;
            }
            else
            {
                this.lblHistory.Visible = this.pnlHistory.Visible = true;                
            }

            int column = 0;
            int x = 0;
            int y = 0;
            int height = 60;
            // Uses pnlAll's width even for the history panel so the columns of both grids line up.
            // For example, a width of 922 gives 3 columns, each (922 - 8) / 3 = 304 pixels wide.
            int columnCount = this.pnlAll.Width > 1200 ? 4 : 3;

            //计算宽度
            int width = (this.pnlAll.Width - 8) / columnCount;

            //计算高度
            double rowCount = Math.Ceiling(listHistory.Length * 1.0 / columnCount);
            // Sizes the docked history panel to exactly fit its rows. For example, 7 entries in 3
            // columns gives ceil(7/3) = 3 rows, so the height is 180.
            this.pnlHistory.Height = height * Convert.ToInt32(rowCount);

            //遍历每个历史
            foreach (string history in listHistory)
            {
                // Each history entry must hold name★type★url; an entry with fewer than three parts
                // makes the indexing below throw.
                string[] hisArr = history.Split('★');
                PlatformTemplate plat = new PlatformTemplate();
                plat.PlatformName = hisArr[0];
                plat.PlatSysType = hisArr[1];
                plat.PlatSysUrl = hisArr[2];
                plat.parent = this;
                plat.Location = new Point(x, y);
                plat.Size = new Size(width, height);

                // Layout is row-major: after the last column, x resets and y moves down one row;
                // otherwise x shifts right by one tile width.
                ++column;
                if (column >= columnCount)
                {
                    column = 0;
                    x = 0;
                    y += height;
                }
                else
                {
                    x += width;
                }

                this.pnlHistory.Controls.Add(plat);
            }


        }

        public void BindAll()
        {
            // Each old tile is disposed before the collection is cleared, because Clear only
            // detaches controls. The list is copied first so disposing does not change the
            // collection being enumerated.
            foreach (Control old in this.pnlAll.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            this.pnlAll.Controls.Clear();
            //第一步获取平台数据列表
            string provincecode = this.TBContext.BasicDB.BQ_ProductGuid.Substring(0, 2) + "0000";
            var pars = new Dictionary<string, object> { { "ProvinceCode", provincecode } };

            //当前只有省级的适配情况
            Service_Platform service = new Service_Platform(pars);
            List<PlatformInfo> listPlatform = service.GetPlatformByProvince();

            int column = 0;
            int x = 0;
            int y = 0;
            int height = 60;
            int columnCount = this.pnlAll.Width > 1200 ? 4 : 3;

            //计算宽度
            int width = (this.pnlAll.Width - 8) / columnCount;

            //遍历每个模块
            foreach (var plat in listPlatform)
            {
                PlatformTemplate pt = new PlatformTemplate();
                pt.platformInfo = plat;
                pt.parent = this;
                pt.Location = new Point(x, y);
                pt.Size = new Size(width, height);
                pt.MouseLeave += new EventHandler(Plat_MouseLeave);
                pt.MouseMove += new MouseEventHandler(Plat_MouseMove);


                ++column;
                if (column >= columnCount)
                {
                    column = 0;
                    x = 0;
                    y += height;
                }
                else
                {
                    x += width;
                }

                this.pnlAll.Controls.Add(pt);
            }

        }

        /// <summary>
        /// 以首字母进行排序
        /// </summary>
        public void BindAllByFirstSpell()
        {
            this.pnlAll.Controls.Clear();
            //第一步获取平台数据列表
            var pars = new Dictionary<string, object> { { "ProvinceCode", "" } };

            Service_Platform service = new Service_Platform(pars);
            var listPlatformTemp = service.GetPlatformByProvince();
            // Platforms are sorted by their computed first spell, then grouped by it, so the
            // groups come out in alphabetical order.
            var listPlatform = listPlatformTemp.Select(p =>
            {
                p.FirstSpell = ComFunction.GetChineseFirstSpell(p.PlatformName);
                return p;
            }).ToList().OrderBy(p => p.FirstSpell).ToList().Select(p =>
            {
                p.FirstSpell = ComFunction.GetChineseFirstSpell(p.PlatformName);
                return p;
            }).ToList().GroupBy(p => p.FirstSpell).ToList();

            // subY is one running vertical offset shared by all groups; each letter heading takes
            // 24 pixels.
            int subY = 0;
            int subPlaceHolder = 24;


            int column = 0;
            int x = 0;
            int height = 60;
            int columnCount = this.pnlAll.Width > 1200 ? 4 : 3;


            //计算宽度
            int width = (this.pnlAll.Width - 8) / columnCount;


            //遍历不同的首字母
            foreach (var plat in listPlatform)
            {
                ///第二步：设置首字母Label控件
                ContentLabel lblFirstSpell = new ContentLabel();
                lblFirstSpell.Name = "lblSpell_" + plat.Key;
                lblFirstSpell.Location = new Point(10, subY);
                lblFirstSpell.Size = new Size(100, subPlaceHolder);
                lblFirstSpell.Text = plat.Key;
                lblFirstSpell.ForeColor = System.Drawing.Color.Gray;
                this.pnlAll.Controls.Add(lblFirstSpell);

                subY += subPlaceHolder;
                // Resets the column so each group's tiles start on a fresh row beneath its
                // heading.
                column = 0;
                x = 0;


                //依次循环索引
                foreach (var tempValue in plat.ToList())
                {
                    //创建一个平台
                    PlatformTemplate pt = new PlatformTemplate();
                    pt.platformInfo = tempValue;
                    pt.parent = this;
                    pt.Location = new Point(x, subY);
                    pt.Size = new Size(width, height);
                    pt.MouseLeave += new EventHandler(Plat_MouseLeave);
                    pt.MouseMove += new MouseEventHandler(Plat_MouseMove);


                    ++column;
                    if (column >= columnCount)
                    {
                        column = 0;
                        x = 0;
                        subY += height;
                    }
                    else
                    {
                        x += width;
                    }

                    this.pnlAll.Controls.Add(pt);
                }

                // Makes the next heading start directly below the group's last row. With 3 columns
                // and 3 tiles, the wrap already added 60, so this subtracts 60 and the next line
                // adds it back. With 2 tiles there was no wrap, so the next line adds the 60.
                if (column == 0)
                {
                    subY -= height;
                }


                subY += height;
            }


        }
    }
}
