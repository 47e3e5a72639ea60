/*
 * A clickable 80x80 tile that shows an icon above a one-line caption and has a normal look and a
 * highlighted look. The highlighted look has white text, a blue background and the hover icon. The
 * normal look has dark text, a transparent background and the plain icon. The IfSelect setter
 * applies one of these looks at once. The mouse enter and leave handlers apply the same two looks,
 * but only while the tile is unselected, so a selected tile stays highlighted when the pointer
 * leaves. The caption and icon properties are read in Load, so set them before the control is
 * first shown. The hover handlers are attached to the panel, icon and label as well as the tile,
 * so pointing at any child gives the same effect.
 */
using DSkin.Controls;
using AlvorioWinLib.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class OneFuctionItem1T7 : DSkinUserControl
	{
		private string _funName;

		private string _toolTip;

		private string _iconAssemblyName;

		private string _iconResourceName;

		private string _hoverIconAssemblyName;

		private string _hoverIconResourceName;

		private string _funIntroduction;

		[System.ComponentModel.Description("选择状态")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		private bool m_IfSelect;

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

		public string HoverIconAssemblyName
		{
			get
			{
				return this._hoverIconAssemblyName;
			}
			set
			{
				this._hoverIconAssemblyName = value;
			}
		}

		public string HoverIconResourceName
		{
			get
			{
				return this._hoverIconResourceName;
			}
			set
			{
				this._hoverIconResourceName = value;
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

		/// <summary>
		/// Selection state that drives the tile's look; the stored flag also controls whether the
		/// hover handlers change anything.
		/// </summary>
		public bool IfSelect
		{
			get
			{
				return this.m_IfSelect;
			}
			set
			{
				this.m_IfSelect = value;
				// These colours and the hover icon match MouseEnter exactly, so a change to the
				// highlight look must be made in both places.
				if (value)
				{
					this.lblFunName.ForeColor = System.Drawing.Color.White;
					this.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
					this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.HoverIconAssemblyName, this.HoverIconResourceName);
				}
				else
				{
					this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
					this.BackColor = System.Drawing.Color.Transparent;
					this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
				}
			}
		}

		public OneFuctionItem1T7()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Runs once when the control loads: it copies FunName into the label and picks the icon
		/// from the current IfSelect value. Later changes to FunName do not reach the label.
		/// </summary>
		private void OneFuctionItem1T7_Load(object sender, System.EventArgs e)
		{
			this.lblFunName.Text = this.FunName;
			this.ToolTip = this.ToolTip;
			this.picFunIcon.BackgroundImage = this.IfSelect ? ResourceHelper.GetImage(this.HoverIconAssemblyName, this.HoverIconResourceName) : ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
		}

		private void OneFuctionItem1T7_MouseEnter(object sender, System.EventArgs e)
		{
			// Does nothing while selected, because the selected look already equals the hover
			// look.
			if (!this.IfSelect)
			{
				this.lblFunName.ForeColor = System.Drawing.Color.White;
				this.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
				this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.HoverIconAssemblyName, this.HoverIconResourceName);
			}
		}

		private void OneFuctionItem1T7_MouseLeave(object sender, System.EventArgs e)
		{
			// The selected check keeps the highlight in place when the pointer leaves a selected
			// tile. Without it, leaving would reset the tile to the normal look.
			if (!this.IfSelect)
			{
				this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
				this.BackColor = System.Drawing.Color.Transparent;
				this.picFunIcon.BackgroundImage = ResourceHelper.GetImage(this.IconAssemblyName, this.IconResourceName);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneFuctionItem1T7));
			this.pnlContent = new DSkinPanel();
			this.picFunIcon = new DSkinPictureBox();
			this.lblFunName = new DSkinLabel();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			this.pnlContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
			this.pnlContent.Borders.AllWidth = 0;
			this.pnlContent.Borders.BottomWidth = 0;
			this.pnlContent.Borders.LeftWidth = 0;
			this.pnlContent.Borders.RightWidth = 0;
			this.pnlContent.Borders.TopWidth = 0;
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
			this.pnlContent.Size = new Size(80, 80);
			this.pnlContent.TabIndex = 1;
			this.pnlContent.MouseEnter += new System.EventHandler(this.OneFuctionItem1T7_MouseEnter);
			this.pnlContent.MouseLeave += new System.EventHandler(this.OneFuctionItem1T7_MouseLeave);
			this.picFunIcon.Anchor = AnchorStyles.None;
			this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
			this.picFunIcon.Cursor = Cursors.Hand;
			this.picFunIcon.Image = null;
			this.picFunIcon.Images = new Image[1];
			this.picFunIcon.Location = new Point(24, 15);
			this.picFunIcon.Name = "";
			this.picFunIcon.Size = new Size(32, 32);
			this.picFunIcon.TabIndex = 2;
			this.picFunIcon.Text = "";
			this.picFunIcon.MouseEnter += new System.EventHandler(this.OneFuctionItem1T7_MouseEnter);
			this.picFunIcon.MouseLeave += new System.EventHandler(this.OneFuctionItem1T7_MouseLeave);
			this.lblFunName.AutoEllipsis = true;
			this.lblFunName.AutoSize = false;
			this.lblFunName.Cursor = Cursors.Hand;
			this.lblFunName.Font = new Font("", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.lblFunName.Location = new Point(3, 50);
			this.lblFunName.Name = "";
			this.lblFunName.Size = new Size(74, 22);
			this.lblFunName.TabIndex = 0;
			this.lblFunName.TextAlign = ContentAlignment.MiddleCenter;
			this.lblFunName.MouseEnter += new System.EventHandler(this.OneFuctionItem1T7_MouseEnter);
			this.lblFunName.MouseLeave += new System.EventHandler(this.OneFuctionItem1T7_MouseLeave);
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.pnlContent);
			this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
			this.Margin = new Padding(0);
			this.Name = "";
			this.Size = new Size(80, 80);
			this.Load += new System.EventHandler(this.OneFuctionItem1T7_Load);
			this.MouseEnter += new System.EventHandler(this.OneFuctionItem1T7_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.OneFuctionItem1T7_MouseLeave);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
