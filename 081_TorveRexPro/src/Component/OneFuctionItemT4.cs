/*
 * A fixed 266x348 card that shows a large icon above a caption on a themed background image with
 * coloured borders. InitializeComponent builds the layout and takes the background from
 * ResourceHelper.GetThemeResource. The Load handler then puts in the caption and icon. The card
 * has no hover or selection states, and its properties are only stored until Load reads them.
 */
using DSkin.Controls;
using AlvorioWinLib.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class OneFuctionItemT4 : DSkinUserControl
	{
		private string _funName;

		private string _toolTip;

		private string _iconAssemblyName;

		private string _iconResourceName;

		private string _funIntroduction;

		private System.ComponentModel.IContainer components;

		public DSkinPanel pnlContent;

		public DSkinLabel lblFunName;

		public DSkinPictureBox picFunIcon;

		public string FunName
		{
			get
			{
				return this._funName;
			}
			set
			{
				this._funName = value;
			}
		}

		public string ToolTip
		{
			get
			{
				return this._toolTip;
			}
			set
			{
				this._toolTip = value;
			}
		}

		public string IconAssemblyName
		{
			get
			{
				return this._iconAssemblyName;
			}
			set
			{
				this._iconAssemblyName = value;
			}
		}

		public string IconResourceName
		{
			get
			{
				return this._iconResourceName;
			}
			set
			{
				this._iconResourceName = value;
			}
		}

		public string FunIntroduction
		{
			get
			{
				return this._funIntroduction;
			}
			set
			{
				this._funIntroduction = value;
			}
		}

		public OneFuctionItemT4()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Load is the only place where FunName and the icon names reach the controls. Set them
		/// before the card is shown, because later assignments have no visible effect.
		/// </summary>
		private void OneFuctionItemT4_Load(object sender, System.EventArgs e)
		{
			this.lblFunName.Text = this.FunName;
			this.ToolTip = this.ToolTip;
			this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneFuctionItemT4));
			this.pnlContent = new DSkinPanel();
			this.picFunIcon = new DSkinPictureBox();
			this.lblFunName = new DSkinLabel();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			this.pnlContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.BackgroundImage = ResourceHelper.GetThemeResource("bg_img.png", "");
			this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
			this.pnlContent.Borders.AllColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.BottomColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.LeftColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.RightColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Borders.TopColor = System.Drawing.Color.FromArgb(116, 111, 103);
			this.pnlContent.Controls.Add(this.picFunIcon);
			this.pnlContent.Controls.Add(this.lblFunName);
			this.pnlContent.Cursor = Cursors.Hand;
			this.pnlContent.Dock = DockStyle.Fill;
			this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
			this.pnlContent.DuiBackgroundRender.BorderWidth = 0;
			this.pnlContent.Location = new Point(0, 0);
			this.pnlContent.Margin = new Padding(0);
			this.pnlContent.Name = "";
			this.pnlContent.RightBottom = (Image)resources.GetObject("");
			this.pnlContent.Size = new Size(266, 348);
			this.pnlContent.TabIndex = 1;
			this.picFunIcon.Anchor = AnchorStyles.None;
			this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
			this.picFunIcon.Cursor = Cursors.Hand;
			this.picFunIcon.Image = null;
			this.picFunIcon.Images = new Image[1];
			this.picFunIcon.Location = new Point(61, 55);
			this.picFunIcon.Name = "";
			this.picFunIcon.Size = new Size(144, 166);
			this.picFunIcon.TabIndex = 2;
			this.picFunIcon.Text = "";
			this.lblFunName.Anchor = AnchorStyles.None;
			this.lblFunName.AutoEllipsis = true;
			this.lblFunName.AutoSize = false;
			this.lblFunName.Cursor = Cursors.Hand;
			this.lblFunName.Font = new Font("", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(233, 211, 179);
			this.lblFunName.Location = new Point(15, 258);
			this.lblFunName.Name = "";
			this.lblFunName.Size = new Size(236, 29);
			this.lblFunName.TabIndex = 0;
			this.lblFunName.TextAlign = ContentAlignment.MiddleCenter;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.pnlContent);
			this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			this.Margin = new Padding(0);
			this.Name = "";
			this.Size = new Size(266, 348);
			this.Load += new System.EventHandler(this.OneFuctionItemT4_Load);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
