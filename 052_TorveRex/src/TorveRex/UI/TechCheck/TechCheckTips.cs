/*
 * A confirmation dialog with an info icon, a message label and two buttons; callers set TipContent
 * before showing it, and the Load handler copies it into the label. Agree sets DialogResult to
 * Yes, which ends a modal dialog, while the other button calls Close, which leaves a modal result
 * of Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CO5sEPhCP6SpH4XhV2;
using l2vD8Fitdl8qSVEp19;

namespace TorveRex.UI.TechCheck
{
	public class TechCheckTips : BaseForm
	{
		private string tipContent;

		private IContainer components;

		private Label lblContent;

		private TalreNex.Controls.BlueButton btnAgree;

		private TalreNex.Controls.WhiteBlueButton btnDontAgree;

		private CCWin.SkinControl.SkinPictureBox picTips;

		private ToolTip toolTip;

		private DSkin.Controls.DSkinPanel panelBottom;

		public string TipContent
		{
			get
			{
				return this.tipContent;
			}
			set
			{
				this.tipContent = value;
			}
		}

		public TechCheckTips()
		{
			NJOADhoFiIhdt67r9V.jdY79NjzUrynx();
			this.InitializeComponent();
		}

		public void btnAgree_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
		}

		public void btnDontAgree_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		public void TechCheckTips_Load(object sender, EventArgs e)
		{
			this.picTips.BackgroundImage = AlvorioWinLib.Common.Properties.Resources.msgInformation;
            // A null or empty TipContent keeps the label's designer text.
            if (!string.IsNullOrEmpty(this.TipContent))
			{
				lblContent.Text = this.TipContent;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The container owns the ToolTip, so disposing it also releases that component.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(TechCheckTips));
			lblContent = new global::System.Windows.Forms.Label();
			btnAgree = new TalreNex.Controls.BlueButton();
			btnDontAgree = new TalreNex.Controls.WhiteBlueButton();
			picTips = new global::CCWin.SkinControl.SkinPictureBox();
			toolTip = new global::System.Windows.Forms.ToolTip(components);
			panelBottom = new global::DSkin.Controls.DSkinPanel();
            ((global::System.Windows.Forms.Control)mainPanel).SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)picTips).BeginInit();
            ((global::System.Windows.Forms.Control)panelBottom).SuspendLayout();
            this.SuspendLayout();
            ((global::System.Windows.Forms.Control)panTop).Size = new global::System.Drawing.Size(500, 48);
			((global::System.Windows.Forms.Control)mainPanel).Controls.Add((global::System.Windows.Forms.Control)panelBottom);
			((global::System.Windows.Forms.Control)mainPanel).Controls.Add(picTips);
			((global::System.Windows.Forms.Control)mainPanel).Controls.Add(lblContent);
            ((global::System.Windows.Forms.Control)mainPanel).Size = new global::System.Drawing.Size(500, 206);
            ((global::System.Windows.Forms.Control)maxBox).BackgroundImage = ((global::System.Drawing.Image)a.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9914)));
			lblContent.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
			lblContent.AutoEllipsis = true;
			lblContent.Font = new global::System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 16f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
			lblContent.ForeColor = global::System.Drawing.Color.FromArgb(92, 92, 92);
            lblContent.Location = new global::System.Drawing.Point(121, 25);
			lblContent.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47302);
			lblContent.Size = new global::System.Drawing.Size(360, 114);
			lblContent.TabIndex = 20;
			lblContent.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47326);
			lblContent.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            ((global::System.Windows.Forms.Control)btnAgree).AutoSize = false;
            ((global::DSkin.Controls.DSkinButton)btnAgree).BaseColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            ((global::DSkin.Controls.DSkinButton)btnAgree).ButtonBorderWidth = 1;
            ((global::DSkin.Controls.DSkinButton)btnAgree).Cursor = global::System.Windows.Forms.Cursors.Hand;
            ((global::DSkin.Controls.DSkinButton)btnAgree).DialogResult = global::System.Windows.Forms.DialogResult.None;
            ((global::DSkin.Controls.DSkinButton)btnAgree).DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            ((global::DSkin.Controls.DSkinButton)btnAgree).DuiBackgroundRender.Radius = 4;
            ((global::DSkin.Controls.DSkinButton)btnAgree).DuiBackgroundRender.RenderBorders = true;
            ((global::System.Windows.Forms.Control)btnAgree).Font = new global::System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 14f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            ((global::System.Windows.Forms.Control)btnAgree).ForeColor = global::System.Drawing.Color.White;
            ((global::DSkin.Controls.DSkinButton)btnAgree).HoverColor = global::System.Drawing.Color.FromArgb(72, 128, 255);
            ((global::DSkin.Controls.DSkinButton)btnAgree).HoverImage = null;
			((global::System.Windows.Forms.Control)btnAgree).Location = new global::System.Drawing.Point(168, 8);
			((global::System.Windows.Forms.Control)btnAgree).Margin = new global::System.Windows.Forms.Padding(0);
			((global::System.Windows.Forms.Control)btnAgree).Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47510);
            ((global::DSkin.Controls.DSkinButton)btnAgree).NormalImage = null;
            ((global::DSkin.Controls.DSkinButton)btnAgree).PressColor = global::System.Drawing.Color.FromArgb(72, 128, 255);
            ((global::DSkin.Controls.DSkinButton)btnAgree).PressedImage = null;
            ((global::DSkin.Controls.DSkinButton)btnAgree).Radius = 4;
            ((global::DSkin.Controls.DSkinButton)btnAgree).ShowButtonBorder = true;
			((global::System.Windows.Forms.Control)btnAgree).Size = new global::System.Drawing.Size(74, 32);
			((global::System.Windows.Forms.Control)btnAgree).TabIndex = 0;
			((global::System.Windows.Forms.Control)btnAgree).Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47530);
            ((global::DSkin.Controls.DSkinButton)btnAgree).TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            ((global::DSkin.Controls.DSkinButton)btnAgree).TextInnerPadding = new global::System.Windows.Forms.Padding(13, 6, 13, 5);
            ((global::DSkin.Controls.DSkinButton)btnAgree).TextPadding = 0;
            ((global::DSkin.Controls.DSkinButton)btnAgree).TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((global::System.Windows.Forms.Control)btnAgree).Click += new global::System.EventHandler(btnAgree_Click);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).ButtonBorderWidth = 1;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).Cursor = global::System.Windows.Forms.Cursors.Hand;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).DialogResult = global::System.Windows.Forms.DialogResult.None;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).DuiBackgroundRender.BorderColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).DuiBackgroundRender.Radius = 4;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).DuiBackgroundRender.RenderBorders = true;
            ((global::System.Windows.Forms.Control)btnDontAgree).Font = new global::System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 14f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
            ((global::System.Windows.Forms.Control)btnDontAgree).ForeColor = global::System.Drawing.Color.FromArgb(46, 108, 249);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).HoverColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).HoverImage = null;
			((global::System.Windows.Forms.Control)btnDontAgree).Location = new global::System.Drawing.Point(257, 8);
			((global::System.Windows.Forms.Control)btnDontAgree).Margin = new global::System.Windows.Forms.Padding(0);
			((global::System.Windows.Forms.Control)btnDontAgree).Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47538);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).NormalImage = null;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).PressColor = global::System.Drawing.Color.FromArgb(245, 248, 255);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).PressedImage = null;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).Radius = 4;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).ShowButtonBorder = true;
			((global::System.Windows.Forms.Control)btnDontAgree).Size = new global::System.Drawing.Size(74, 32);
			((global::System.Windows.Forms.Control)btnDontAgree).TabIndex = 0;
			((global::System.Windows.Forms.Control)btnDontAgree).Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47566);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).TextInnerPadding = new global::System.Windows.Forms.Padding(13, 6, 13, 5);
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).TextPadding = 0;
            ((global::DSkin.Controls.DSkinButton)btnDontAgree).TextRenderMode = global::System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((global::System.Windows.Forms.Control)btnDontAgree).Click += new global::System.EventHandler(btnDontAgree_Click);
            ((global::System.Windows.Forms.Control)picTips).BackColor = global::System.Drawing.Color.Transparent;
            ((global::System.Windows.Forms.Control)picTips).BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
            ((global::System.Windows.Forms.Control)picTips).Location = new global::System.Drawing.Point(35, 39);
			((global::System.Windows.Forms.Control)picTips).Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47576);
            ((global::System.Windows.Forms.Control)picTips).Size = new global::System.Drawing.Size(74, 74);
            ((global::System.Windows.Forms.PictureBox)picTips).TabIndex = 46;
            ((global::System.Windows.Forms.PictureBox)picTips).TabStop = false;
            ((global::System.Windows.Forms.Control)panelBottom).BackColor = global::System.Drawing.Color.WhiteSmoke;
            ((global::System.Windows.Forms.Control)panelBottom).Controls.Add(btnDontAgree);
            ((global::System.Windows.Forms.Control)panelBottom).Controls.Add(btnAgree);
            ((global::System.Windows.Forms.Control)panelBottom).Dock = global::System.Windows.Forms.DockStyle.Bottom;
            ((global::System.Windows.Forms.Control)panelBottom).Location = new global::System.Drawing.Point(0, 158);
            ((global::System.Windows.Forms.Control)panelBottom).Margin = new global::System.Windows.Forms.Padding(0);
			((global::System.Windows.Forms.Control)panelBottom).Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15558);
            panelBottom.RightBottom = ((global::System.Drawing.Image)a.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15584)));
            ((global::System.Windows.Forms.Control)panelBottom).Size = new global::System.Drawing.Size(500, 48);
            ((global::System.Windows.Forms.Control)panelBottom).TabIndex = 66;
            ((global::System.Windows.Forms.ContainerControl)this).AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            ((global::System.Windows.Forms.Control)this).BackColor = global::System.Drawing.Color.White;
            ((global::System.Windows.Forms.Form)this).ClientSize = new global::System.Drawing.Size(500, 254);
            base.CloseBox.Size = new global::System.Drawing.Size(45, 45);
            ((global::System.Windows.Forms.Form)this).MaximizeBox = false;
            ((global::System.Windows.Forms.Form)this).MinimizeBox = false;
			((global::System.Windows.Forms.Control)this).Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(47594);
            base.ShowCloseButton = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
			((global::System.Windows.Forms.Control)this).Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(28552);
			((global::System.Windows.Forms.Form)this).Load += new global::System.EventHandler(TechCheckTips_Load);
            ((global::System.Windows.Forms.Control)mainPanel).ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)picTips).EndInit();
            ((global::System.Windows.Forms.Control)panelBottom).ResumeLayout(false);
            ((global::System.Windows.Forms.Control)panelBottom).PerformLayout();
            ((global::System.Windows.Forms.Control)this).ResumeLayout(false);
        }
	}
}
