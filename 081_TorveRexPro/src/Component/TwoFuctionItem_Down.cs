/*
 * Shows two stacked clickable tiles, each a white rounded panel with an icon, a centered name
 * label and a hidden badge picture. Hovering a panel or its children turns its border blue, and
 * leaving restores grey. Resizing splits the height, minus a 20-pixel gap, between the tiles.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class TwoFuctionItem_Down : DSkinUserControl
	{
		private System.ComponentModel.IContainer components = null;

		public DSkinPictureBox picFunIconUp;

		public DSkinLabel lblFunNameUp;

		public DSkinPictureBox picFunIconDown;

		public DSkinLabel lblFunNameDown;

		public DSkinPanel pnlUp;

		public DSkinPanel pnlDown;

		public DSkinPictureBox picVipUp;

		public DSkinPictureBox picVipDown;

		public TwoFuctionItem_Down()
		{
			InitializeComponent();
		}

		private void TwoFuctionItem_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The icon and label share this handler, so the border stays blue while the pointer is
		/// over them.
		/// </summary>
		private void pnlUp_MouseEnter(object sender, EventArgs e)
		{
			pnlUp.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
		}

		private void pnlUp_MouseLeave(object sender, EventArgs e)
		{
			pnlUp.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 236, 239);
		}

		private void pnlDown_MouseEnter(object sender, EventArgs e)
		{
			pnlDown.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
		}

		private void pnlDown_MouseLeave(object sender, EventArgs e)
		{
			pnlDown.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 236, 239);
		}

		private void TwoFuctionItem_SizeChanged(object sender, EventArgs e)
		{
			// Integer division means a height of 260 gives two 120-pixel panels with a 20-pixel
			// gap, while 261 gives 120 each and a 21-pixel gap.
			this.pnlDown.Height = (this.pnlUp.Height = (base.Height - 20) / 2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Pro.Component.TwoFuctionItem_Down));
			this.pnlUp = new DSkin.Controls.DSkinPanel();
			this.picVipUp = new DSkin.Controls.DSkinPictureBox();
			this.picFunIconUp = new DSkin.Controls.DSkinPictureBox();
			this.lblFunNameUp = new DSkin.Controls.DSkinLabel();
			this.pnlDown = new DSkin.Controls.DSkinPanel();
			this.picVipDown = new DSkin.Controls.DSkinPictureBox();
			this.picFunIconDown = new DSkin.Controls.DSkinPictureBox();
			this.lblFunNameDown = new DSkin.Controls.DSkinLabel();
			this.pnlUp.SuspendLayout();
			this.pnlDown.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUp
			// 
			this.pnlUp.BackColor = System.Drawing.Color.White;
			this.pnlUp.Controls.Add(this.picVipUp);
			this.pnlUp.Controls.Add(this.picFunIconUp);
			this.pnlUp.Controls.Add(this.lblFunNameUp);
			this.pnlUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUp.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(234, 236, 239);
			this.pnlUp.DuiBackgroundRender.Radius = 10;
			this.pnlUp.DuiBackgroundRender.RenderBorders = true;
			this.pnlUp.Location = new System.Drawing.Point(0, 0);
			this.pnlUp.Margin = new System.Windows.Forms.Padding(0);
			this.pnlUp.Name = "pnlUp";
			this.pnlUp.RightBottom = (System.Drawing.Image)resources.GetObject("pnlUp.RightBottom");
			this.pnlUp.Size = new System.Drawing.Size(190, 120);
			this.pnlUp.TabIndex = 1;
			this.pnlUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
			this.pnlUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
			
			this.picVipUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.picVipUp.BackColor = System.Drawing.Color.White;
			this.picVipUp.BackgroundImage = global::TorveRex.Pro.Properties.Resources.vip;
			this.picVipUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picVipUp.Image = null;
			this.picVipUp.Images = null;
			this.picVipUp.Location = new System.Drawing.Point(145, 7);
			this.picVipUp.Name = "picVipUp";
			this.picVipUp.Size = new System.Drawing.Size(36, 16);
			this.picVipUp.TabIndex = 3;
			this.picVipUp.Text = "";
			this.picVipUp.Visible = false;
			// 
			// picFunIconUp
			// 
			this.picFunIconUp.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picFunIconUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picFunIconUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picFunIconUp.Image = null;
			this.picFunIconUp.Images = null;
			this.picFunIconUp.Location = new System.Drawing.Point(64, 19);
			this.picFunIconUp.Name = "picFunIconUp";
			this.picFunIconUp.Size = new System.Drawing.Size(60, 60);
			this.picFunIconUp.TabIndex = 2;
			this.picFunIconUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
			this.picFunIconUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
			
			this.lblFunNameUp.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFunNameUp.AutoEllipsis = true;
			this.lblFunNameUp.AutoSize = false;
			this.lblFunNameUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblFunNameUp.Font = new System.Drawing.Font("微软雅黑", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblFunNameUp.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblFunNameUp.Location = new System.Drawing.Point(11, 85);
			this.lblFunNameUp.Name = "lblFunNameUp";
			this.lblFunNameUp.Size = new System.Drawing.Size(168, 24);
			this.lblFunNameUp.TabIndex = 0;
			this.lblFunNameUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblFunNameUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
			this.lblFunNameUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
			
			this.pnlDown.BackColor = System.Drawing.Color.White;
			this.pnlDown.Controls.Add(this.picVipDown);
			this.pnlDown.Controls.Add(this.picFunIconDown);
			this.pnlDown.Controls.Add(this.lblFunNameDown);
			this.pnlDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDown.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(234, 236, 239);
			this.pnlDown.DuiBackgroundRender.Radius = 10;
			this.pnlDown.DuiBackgroundRender.RenderBorders = true;
			this.pnlDown.Location = new System.Drawing.Point(0, 140);
			this.pnlDown.Margin = new System.Windows.Forms.Padding(0);
			this.pnlDown.Name = "pnlDown";
			this.pnlDown.RightBottom = (System.Drawing.Image)resources.GetObject("pnlDown.RightBottom");
			this.pnlDown.Size = new System.Drawing.Size(190, 120);
			this.pnlDown.TabIndex = 2;
			this.pnlDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
			this.pnlDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
			
			this.picVipDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.picVipDown.BackColor = System.Drawing.Color.White;
			this.picVipDown.BackgroundImage = global::TorveRex.Pro.Properties.Resources.vip;
			this.picVipDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picVipDown.Image = null;
			this.picVipDown.Images = null;
			this.picVipDown.Location = new System.Drawing.Point(145, 7);
			this.picVipDown.Name = "picVipDown";
			this.picVipDown.Size = new System.Drawing.Size(36, 16);
			this.picVipDown.TabIndex = 4;
			this.picVipDown.Text = "";
			this.picVipDown.Visible = false;
			// 
			// picFunIconDown
			// 
			this.picFunIconDown.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picFunIconDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picFunIconDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picFunIconDown.Image = null;
			this.picFunIconDown.Images = null;
			this.picFunIconDown.Location = new System.Drawing.Point(64, 18);
			this.picFunIconDown.Name = "picFunIconDown";
			this.picFunIconDown.Size = new System.Drawing.Size(60, 60);
			this.picFunIconDown.TabIndex = 2;
			this.picFunIconDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
			this.picFunIconDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
			
			this.lblFunNameDown.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFunNameDown.AutoEllipsis = true;
			this.lblFunNameDown.AutoSize = false;
			this.lblFunNameDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblFunNameDown.Font = new System.Drawing.Font("微软雅黑", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblFunNameDown.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblFunNameDown.Location = new System.Drawing.Point(11, 85);
			this.lblFunNameDown.Name = "lblFunNameDown";
			this.lblFunNameDown.Size = new System.Drawing.Size(168, 24);
			this.lblFunNameDown.TabIndex = 0;
			this.lblFunNameDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblFunNameDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
			this.lblFunNameDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
			
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlDown);
			this.Controls.Add(this.pnlUp);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TwoFuctionItem_Down";
			this.Size = new System.Drawing.Size(190, 260);
			this.Load += new System.EventHandler(this.TwoFuctionItem_Load);
			this.SizeChanged += new System.EventHandler(this.TwoFuctionItem_SizeChanged);
			this.pnlUp.ResumeLayout(false);
			this.pnlDown.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
