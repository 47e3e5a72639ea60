/*
 * Shows a white strip holding a tip message and a link that copies a stored address to the
 * clipboard. The host sets TipContent and Url; on Load the label takes TipContent or falls back to
 * a default message. Resizing keeps the inner panel horizontally centred.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

namespace LorroLin
{
    public class TipControl : UserControl
    {
        private IContainer components;
        private Panel panBase;
        private Label lblTip;
        private LinkLabel linkCopy;

        /// <summary>
        /// 复制Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 提示内容
        /// </summary>
        public string TipContent { get; set; }
        public TipControl()
        {
            InitializeComponent();
        }

        private void linkCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A null or empty Url shows a notice instead of copying, because Clipboard.SetText
            // throws on null or empty text.
            if (string.IsNullOrEmpty(Url))
            {
                MsgBox.ShowInformation("右键菜单或下载地址不存在！");
            }
            else
            {
                Clipboard.SetText(Url);
                MsgBox.ShowInformation("已复制下载地址到剪切板！");
            }
        }

        private void TipControl_Resize(object sender, EventArgs e)
        {
            // Only X changes: width 621 and panel 395 give (621 - 395) / 2 = 113, and Y stays.
            panBase.Location = new Point((Width - panBase.Width) / 2, panBase.Location.Y);
        }

        private void TipControl_Load(object sender, EventArgs e)
        {
            // TipContent is read only here, so setting it after Load leaves the label unchanged.
            if (!string.IsNullOrEmpty(TipContent))
            {
                lblTip.Text = TipContent;
            }
            else
            {
                lblTip.Text = "还未使用该工具包内的在线工具";
            }
            ResourceCulture.SetUIChanges(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panBase = new Panel();
            this.linkCopy = new LinkLabel();
            this.lblTip = new Label();
            this.panBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = Color.White;
            this.panBase.Controls.Add(this.linkCopy);
            this.panBase.Controls.Add(this.lblTip);
            this.panBase.Location = new Point(117, 10);
            this.panBase.Margin = new Padding(0);
            this.panBase.Name = "panBase";
            this.panBase.Size = new Size(395, 27);
            this.panBase.TabIndex = 0;
            // 
            // linkCopy
            // 
            this.linkCopy.AutoSize = true;
            this.linkCopy.BackColor = Color.White;
            this.linkCopy.Font = new Font("Microsoft YaHei", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkCopy.LinkColor = Color.FromArgb(46, 108, 249);
            this.linkCopy.LinkVisited = true;
            this.linkCopy.Location = new Point(331, 5);
            this.linkCopy.Name = "linkCopy";
            this.linkCopy.Size = new Size(61, 19);
            this.linkCopy.TabIndex = 43;
            this.linkCopy.TabStop = true;
            this.linkCopy.Text = "复制地址";
            this.linkCopy.VisitedLinkColor = Color.FromArgb(45, 105, 203);
            this.linkCopy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkCopy_LinkClicked);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new Font("Microsoft YaHei", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTip.ForeColor = Color.FromArgb(252, 175, 49);
            this.lblTip.Location = new Point(4, 5);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(230, 19);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "还未使用该工具包内的在线工具";
            // 
            // TipControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.panBase);
            this.Margin = new Padding(0);
            this.Name = "TipControl";
            this.Size = new Size(621, 37);
            this.Load += new EventHandler(this.TipControl_Load);
            this.Resize += new EventHandler(this.TipControl_Resize);
            this.panBase.ResumeLayout(false);
            this.panBase.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
