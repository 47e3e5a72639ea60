/*
 * A collapsible group of file-history rows. It has a header strip (baseTop) with a title, a
 * divider line and a drop-down arrow, and below it a list box of FileHistoryItemV2 rows built from
 * HistroyViewFileInfo entries. The data constructor sizes the list to the total height of its rows
 * and sizes the control to the list plus the header. Clicks on a row's panel or menu button are
 * passed out through PanBaseClick and BtnMenuClick. Clicking the arrow flips isExpanded and starts
 * DoEffect with ExpandStep or CollapseStep. These grow or shrink Height by DoEffectIndex per step
 * until it reaches the full height or the header-only height.
 */
namespace TalreNex.Controls
{
    using DSkin.DirectUI;
    using KSvgTydSsEcH4xBY51;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class FileHistoryList : DuiBaseControl
    {
        /// <summary>
        /// Pixels added or removed by each ExpandStep or CollapseStep call; both constructors set
        /// it to 21.
        /// </summary>
        public int DoEffectIndex;
        public DuiBaseControl baseTop;
        /// <summary>
        /// Starts true, which matches the combox_Down image that InitializeComponent assigns to the
        /// arrow.
        /// </summary>
        private bool isExpanded = true;
        public DSkin.DirectUI.DuiLabel lblTitle;
        public DSkin.DirectUI.DuiListBox lstBoxInfo;
        public DSkin.DirectUI.DuiPictureBox picDropDown;
        private DSkin.DirectUI.DuiLabel lblLine;

        public event EventHandler<EventArgs> BtnMenuClick;

        public event EventHandler<EventArgs> PanBaseClick;

        public FileHistoryList()
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.DoEffectIndex = 0x15;
            this.InitializeComponent();
        }

        public FileHistoryList(string title, List<Entities.HistroyViewFileInfo> files, int pWidth)
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.DoEffectIndex = 0x15;
            this.InitializeComponent();
            base.Width = pWidth;
            // The list width is set before the loop because each row is built with
            // lstBoxInfo.Width.
            this.lstBoxInfo.Width = pWidth;
            this.lblTitle.Text = title;
            this.lblTitle.ToolTip = title;
            // y sums the row heights. For example, three 60-pixel rows give a 180-pixel list, and
            // with the 36-pixel header the control becomes 216 pixels high, fully expanded.
            int y = 0;
            foreach (Entities.HistroyViewFileInfo info in files)
            {
                FileHistoryItemV2 item = new FileHistoryItemV2(info.FilePath, info.FileLastOpenTime, info.FileSize, this.lstBoxInfo.Width);
                item.panBase.MouseClick += new EventHandler<DuiMouseEventArgs>(this.panBase_MouseClick);
                item.btnMenu.MouseClick += new EventHandler<DuiMouseEventArgs>(this.btnMenu_MouseClick);
                this.lstBoxInfo.Items.Add(item);
                y += item.Height;
            }
            this.lstBoxInfo.Height = y;
            base.Height = this.lstBoxInfo.Height + this.baseTop.Height;
            // Empty virtual hook that runs after all sizing, so an override sees the final width
            // and height.
            this.SetControlStyle();
        }

        private void FileHistoryList_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 30-pixel right margin; at the designer width of 975 with X at 10, the line
            // is 935 wide.
            this.lblLine.Width = base.Width - this.lblLine.Location.X - 30;
            this.lstBoxInfo.Width = base.Width;
            // The cast requires every item to be a FileHistoryItemV2; any other item type throws
            // InvalidCastException here.
            foreach (DuiBaseControl control in this.lstBoxInfo.Items)
            {
                ((FileHistoryItemV2) control).Width = this.lstBoxInfo.Width;
            }
        }

        private void FileHistoryList_Load(object sender, EventArgs e)
        {
        }

        private void picDropDown_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.isExpanded = !this.isExpanded;
                if (this.isExpanded)
                {
                    // The arrow image is reset to the variant that MouseEnter uses, because the
                    // pointer is over the arrow while it is being clicked; MouseLeave later
                    // switches to the plain variant.
                    this.picDropDown.BackgroundImage = Properties.Resources.comboxB_Down;
                }
                else
                {
                    this.picDropDown.BackgroundImage = Properties.Resources.comboxB_Up;
                }
                if (this.isExpanded)
                {
                    // Each step delegate returns false once it has clamped the height to its
                    // target.
                    this.DoEffect<FileHistoryList>(10, new Func<bool>(this.ExpandStep));
                }
                else
                {
                    this.DoEffect<FileHistoryList>(10, new Func<bool>(this.CollapseStep));
                }
            }
        }

        /// <summary>
        /// The hover and non-hover image pairs both follow isExpanded, so the arrow direction
        /// always matches the current state.
        /// </summary>
        private void picDropDown_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.isExpanded)
            {
                this.picDropDown.BackgroundImage = Properties.Resources.comboxB_Down;
            }
            else
            {
                this.picDropDown.BackgroundImage = Properties.Resources.comboxB_Up;
            }
        }

        private void picDropDown_MouseLeave(object sender, EventArgs e)
        {
            if (this.isExpanded)
            {
                this.picDropDown.BackgroundImage = Properties.Resources.combox_Down;
            }
            else
            {
                this.picDropDown.BackgroundImage = Properties.Resources.combox_Up;
            }
        }

        private void InitializeComponent()
        {
            this.baseTop = new DuiBaseControl();
            this.lblLine = new DuiLabel();
            this.lblTitle = new DuiLabel();
            this.picDropDown = new DuiPictureBox();
            this.lstBoxInfo = new DuiListBox();
            this.baseTop.SuspendLayout();
            this.lstBoxInfo.BeginInit();
            base.SuspendLayout();
            this.baseTop.AutoSize = false;
            this.baseTop.BackgroundImageLayout = ImageLayout.Center;
            this.baseTop.Borders.AllColor = Color.Transparent;
            this.baseTop.Borders.AllWidth = 0;
            this.baseTop.Borders.BottomColor = Color.Transparent;
            this.baseTop.Borders.BottomWidth = 0;
            this.baseTop.Borders.LeftColor = Color.Transparent;
            this.baseTop.Borders.LeftWidth = 0;
            this.baseTop.Borders.RightColor = Color.Transparent;
            this.baseTop.Borders.RightWidth = 0;
            this.baseTop.Borders.TopColor = Color.Transparent;
            this.baseTop.Borders.TopWidth = 0;
            this.baseTop.Controls.Add(this.lblLine);
            this.baseTop.Controls.Add(this.lblTitle);
            this.baseTop.Controls.Add(this.picDropDown);
            this.baseTop.DesignModeCanMove = false;
            this.baseTop.DesignModeCanResize = false;
            this.baseTop.Dock = DockStyle.Top;
            this.baseTop.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x27e), 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.baseTop.Location = new Point(0, 0);
            this.baseTop.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x24c4);
            this.baseTop.Size = new System.Drawing.Size(0x3cf, 0x24);
            this.lblLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLine.BackColor = Color.FromArgb(230, 230, 230);
            this.lblLine.Font = null;
            this.lblLine.ForeColor = Color.Empty;
            this.lblLine.Location = new Point(10, 0x20);
            this.lblLine.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x62e);
            this.lblLine.Size = new System.Drawing.Size(950, 1);
            this.lblLine.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTitle.Anchor = AnchorStyles.Left;
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.AutoSize = true;
            this.lblTitle.DesignModeCanResize = false;
            this.lblTitle.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.lblTitle.Location = new Point(10, 9);
            this.lblTitle.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x418);
            this.lblTitle.Size = new System.Drawing.Size(2, 0x13);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.picDropDown.Anchor = AnchorStyles.Right;
            this.picDropDown.AutoSize = false;
            this.picDropDown.BackgroundImage = Properties.Resources.combox_Down;
            this.picDropDown.BackgroundImageLayout = ImageLayout.Center;
            this.picDropDown.Cursor = Cursors.Hand;
            this.picDropDown.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x27e), 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.picDropDown.Images = null;
            this.picDropDown.Location = new Point(0x3a6, 9);
            this.picDropDown.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x24d6);
            this.picDropDown.Size = new System.Drawing.Size(20, 20);
            this.picDropDown.SizeMode = PictureBoxSizeMode.Normal;
            this.picDropDown.MouseEnter += new EventHandler<MouseEventArgs>(this.picDropDown_MouseEnter);
            this.picDropDown.MouseLeave += new EventHandler(this.picDropDown_MouseLeave);
            this.picDropDown.MouseClick += new EventHandler<DuiMouseEventArgs>(this.picDropDown_MouseClick);
            this.lstBoxInfo.AutoSize = false;
            this.lstBoxInfo.BackColor = Color.White;
            this.lstBoxInfo.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x27e), 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lstBoxInfo.ItemSize = new System.Drawing.Size(100, 100);
            this.lstBoxInfo.Location = new Point(0, 0x24);
            this.lstBoxInfo.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x24f0);
            this.lstBoxInfo.Orientation = Orientation.Vertical;
            this.lstBoxInfo.RollSize = 20;
            this.lstBoxInfo.ScrollBarWidth = 12;
            this.lstBoxInfo.ShowBorder = false;
            this.lstBoxInfo.ShowScrollBar = true;
            this.lstBoxInfo.Size = new System.Drawing.Size(0x3cf, 0xe5);
            this.lstBoxInfo.SmoothScroll = false;
            this.lstBoxInfo.Ulmul = false;
            this.BackColor = Color.White;
            base.Controls.Add(this.baseTop);
            base.Controls.Add(this.lstBoxInfo);
            base.Size = new System.Drawing.Size(0x3cf, 0x109);
            base.SizeChanged += new EventHandler(this.FileHistoryList_SizeChanged);
            base.Load += new EventHandler(this.FileHistoryList_Load);
            this.baseTop.ResumeLayout();
            this.lstBoxInfo.EndInit();
            base.ResumeLayout();
        }

        private void btnMenu_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Subscribers receive the row's button as sender, not this list, so they can tell
            // which row was clicked.
            if (this.BtnMenuClick != null)
            {
                this.BtnMenuClick(sender, e);
            }
        }

        private void panBase_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (this.PanBaseClick != null)
            {
                this.PanBaseClick(sender, e);
            }
        }

        public virtual void SetControlStyle()
        {
        }

        private bool ExpandStep()
        {
            // With a 216-pixel target, heights run 36, 57, 78 and so on up to 204, then 225, which
            // is clamped to 216 and ends the effect.
            base.Height += this.DoEffectIndex;
            if (base.Height >= (this.lstBoxInfo.Height + this.baseTop.Height))
            {
                base.Height = this.lstBoxInfo.Height + this.baseTop.Height;
                return false;
            }
            return true;
        }

        private bool CollapseStep()
        {
            base.Height -= this.DoEffectIndex;
            // The stop test allows a margin of one extra step so the last step lands exactly on
            // the header height instead of going below it: from 216 the heights run down to 69,
            // then 48, which is at most 57 and snaps to 36.
            if (base.Height <= (this.baseTop.Height + this.DoEffectIndex))
            {
                base.Height = this.baseTop.Height;
                return false;
            }
            return true;
        }
    }
}
