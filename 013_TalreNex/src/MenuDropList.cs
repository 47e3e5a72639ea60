/*
 * Shows a borderless, shadowed popup that lists strings as clickable rows. Callers set location
 * and menuItems before showing it; Load then moves the form, sizes it to the item count and adds
 * one button per string. A click on any row is passed on through the mouseClick event, with the
 * button as sender, and that button's Name and Text equal its string. The form closes itself on
 * its second deactivation.
 */
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex
{
    public class MenuDropList : DSkin.Forms.DSkinForm
    {
        private System.ComponentModel.IContainer components = null;
        private DSkinPanel panMain;
        /// <summary>
        /// Counts deactivations: the first one only raises this from 1 to 2, and every later one
        /// closes the form.
        /// </summary>
        private int _activitedCount = 1;
        private Point _location;
        private List<string> _menuItems;

        public Point location
        {
            get { return _location; }
            set { _location = value; }
        }

        public List<string> menuItems
        {
            get { return _menuItems; }
            set { _menuItems = value; }
        }

        public MenuDropList()
        {
            InitializeComponent();
        }

        private void MenuDropList_Load(object sender, EventArgs e)
        {
            int ButtonHeight = 35;
            this.Location = location;
            // Each row is 35 pixels, plus 8 for the designer gap between client height 43 and
            // panel height 35, so three items give 35 * 3 + 8 = 113. menuItems must be non-null,
            // and an empty list leaves an 8-pixel-high form with no rows.
            this.Size = new Size(this.Size.Width, ButtonHeight * menuItems.Count + 8);
            foreach (string menuItem in menuItems)
            {
                DSkinButton btn = new DSkinButton();
                btn.Cursor = Cursors.Hand;
                btn.Font = new Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                btn.ForeColor = Color.FromArgb(78, 90, 112);
                btn.HoverColor = Color.FromArgb(240, 243, 245);
                btn.Margin = new Padding(0);
                btn.PressColor = Color.FromArgb(240, 243, 245);
                btn.Name = menuItem;
                btn.Text = menuItem;
                btn.TextAlign = ContentAlignment.MiddleLeft;
                btn.TextInnerPadding = new Padding(8, 0, 0, 0);
                btn.Size = new Size(panMain.Width, ButtonHeight);
                btn.ShowButtonBorder = false;
                btn.Radius = 0;
                btn.MouseClick += btn_MouseClick;
                // Docked-Top controls stack so that the last one added sits highest, and docking
                // stretches each row to the panel width.
                btn.Dock = System.Windows.Forms.DockStyle.Top;
                panMain.Controls.Add(btn);
            }
        }

        private void btn_MouseClick(object sender, MouseEventArgs e)
        {
            // With no subscriber the click is ignored; the arguments passed on are the
            // MouseEventArgs of the click.
            if (this.mouseClick != null)
            {
                this.mouseClick(sender, e);
            }
        }

        public event EventHandler<EventArgs> mouseClick;

        /// <summary>Arguments of a click on one of the list's items.</summary>
        public class ItemClickEventArgs : EventArgs
        {
        }

        private void MenuDropList_Deactivate(object sender, EventArgs e)
        {
            if (_activitedCount == 1)
            {
                _activitedCount++;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuDropList));
            this.panMain = new DSkin.Controls.DSkinPanel();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.Transparent;
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(4, 4);
            this.panMain.Name = "panMain";
            this.panMain.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMain.RightBottom")));
            this.panMain.Size = new System.Drawing.Size(130, 35);
            this.panMain.TabIndex = 0;
            // 
            // MenuDropList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(239)))), ((int)(((byte)(244)))));
            this.CaptionHeight = 4;
            this.ClientSize = new System.Drawing.Size(138, 43);
            this.ControlBox = false;
            this.Controls.Add(this.panMain);
            this.DoubleClickMaximized = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MenuDropList";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ShadowWidth = 10;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.Deactivate += new System.EventHandler(this.MenuDropList_Deactivate);
            this.Load += new System.EventHandler(this.MenuDropList_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
