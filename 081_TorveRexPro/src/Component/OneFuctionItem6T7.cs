/*
 * Displays a function card: a panel filling the control shows name and introduction labels over an
 * icon background. Callers set the properties before Load. Load takes the icon from an embedded
 * resource, or from Base64 in WebLogoInfo when that is not empty. SizeChanged moves the labels to
 * follow the height.
 */
using DSkin.Controls;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class OneFuctionItem6T7 : DSkinUserControl
	{
		private IContainer components;

		private string funName;

		private string funIntro;

		private string toolTip;

		private string iconAssemblyName;

		private string iconResourceName;

		public DSkinPanel pnlContent;

		public DSkinLabel lblFunName;

		public DSkinLabel lblFunIntro;

		private string webLogoInfo;

		public string FunName
		{
			get
			{
				return funName;
			}
			set
			{
				funName = value;
			}
		}

		public string FunIntro
		{
			get
			{
				return funIntro;
			}
			set
			{
				funIntro = value;
			}
		}

		public string ToolTip
		{
			get
			{
				return toolTip;
			}
			set
			{
				toolTip = value;
			}
		}

		public string IconAssemblyName
		{
			get
			{
				return iconAssemblyName;
			}
			set
			{
				iconAssemblyName = value;
			}
		}

		public string IconResourceName
		{
			get
			{
				return iconResourceName;
			}
			set
			{
				iconResourceName = value;
			}
		}

		public string WebLogoInfo
		{
			get
			{
				return webLogoInfo;
			}
			set
			{
				webLogoInfo = value;
			}
		}

		public OneFuctionItem6T7()
		{
			InitializeComponent();
		}

		private void OneFuctionItem6T7_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(WebLogoInfo))
			{
				// With no web logo, ResourceHelper supplies the image, keyed by IconAssemblyName
				// and IconResourceName as they stand at Load.
				pnlContent.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);
			}
			else
			{
				// Any failure to trim or decode is swallowed and leaves pnlContent's background
				// unchanged.
				try
				{
					// WebLogoInfo is overwritten with the trimmed text, so after Load the property
					// no longer holds the original string.
					WebLogoInfo = WebLogoInfo.Substring(WebLogoInfo.IndexOf(StringTable.Get(89826)) + 7);
					Image backgroundImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(WebLogoInfo)));
					pnlContent.BackgroundImage = backgroundImage;
				}
				catch
				{
				}
			}
			// Labels are filled only here, so later changes to FunName or FunIntro are not shown.
			lblFunName.Text = FunName;
			lblFunIntro.Text = FunIntro;
			ToolTip = ToolTip;
		}

		private void OneFuctionItem6T7_MouseEnter(object sender, EventArgs e)
		{
		}

		private void OneFuctionItem6T7_MouseLeave(object sender, EventArgs e)
		{
		}

		private void OneFuctionItem6T7_SizeChanged(object sender, EventArgs e)
		{
			// The name label's top is at 24/112 of the height; at the designer height 127, integer
			// division gives 3048/112 = 27.
			lblFunName.Location = new System.Drawing.Point(lblFunName.Location.X, base.Height * 24 / 112);
			// The intro label sits 5 pixels below the name label, so the name label must be placed
			// first.
			lblFunIntro.Location = new System.Drawing.Point(lblFunIntro.Location.X, lblFunName.Location.Y + lblFunName.Height + 5);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneFuctionItem6T7));
			pnlContent = new DSkin.Controls.DSkinPanel();
			lblFunIntro = new DSkin.Controls.DSkinLabel();
			lblFunName = new DSkin.Controls.DSkinLabel();
			pnlContent.SuspendLayout();
			base.SuspendLayout();
			pnlContent.BackColor = System.Drawing.Color.Transparent;
			pnlContent.Controls.Add(lblFunIntro);
			pnlContent.Controls.Add(lblFunName);
			pnlContent.Cursor = System.Windows.Forms.Cursors.Default;
			pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
			pnlContent.DuiBackgroundRender.BorderWidth = 4;
			pnlContent.Location = new System.Drawing.Point(15, 5);
			pnlContent.Margin = new System.Windows.Forms.Padding(0);
			pnlContent.Name = StringTable.Get(12312);
			pnlContent.RightBottom = (System.Drawing.Image)resources.GetObject(StringTable.Get(12336));
			pnlContent.Size = new System.Drawing.Size(239, 117);
			pnlContent.TabIndex = 1;
			pnlContent.MouseEnter += new System.EventHandler(OneFuctionItem6T7_MouseEnter);
			pnlContent.MouseLeave += new System.EventHandler(OneFuctionItem6T7_MouseLeave);
			lblFunIntro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lblFunIntro.AutoEllipsis = true;
			lblFunIntro.AutoSize = false;
			lblFunIntro.Cursor = System.Windows.Forms.Cursors.Default;
			lblFunIntro.Font = new System.Drawing.Font(StringTable.Get(488), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			lblFunIntro.ForeColor = System.Drawing.Color.White;
			lblFunIntro.Location = new System.Drawing.Point(20, 53);
			lblFunIntro.Name = StringTable.Get(89896);
			lblFunIntro.Size = new System.Drawing.Size(199, 35);
			lblFunIntro.TabIndex = 1;
			lblFunName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lblFunName.AutoEllipsis = true;
			lblFunName.AutoSize = false;
			lblFunName.Cursor = System.Windows.Forms.Cursors.Default;
			lblFunName.Font = new System.Drawing.Font(StringTable.Get(488), 16f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			lblFunName.ForeColor = System.Drawing.Color.White;
			lblFunName.Location = new System.Drawing.Point(20, 24);
			lblFunName.Name = StringTable.Get(89922);
			lblFunName.Size = new System.Drawing.Size(199, 24);
			lblFunName.TabIndex = 0;
			lblFunName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lblFunName.MouseEnter += new System.EventHandler(OneFuctionItem6T7_MouseEnter);
			lblFunName.MouseLeave += new System.EventHandler(OneFuctionItem6T7_MouseLeave);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.Transparent;
			BackgroundImage = TorveRex.Pro.Properties.Resources.RmFuncBkg;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.Controls.Add(pnlContent);
			base.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
			base.DuiBackgroundRender.BorderWidth = 0;
			base.Margin = new System.Windows.Forms.Padding(0);
			base.Name = StringTable.Get(89946);
			base.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
			base.Size = new System.Drawing.Size(259, 127);
			base.Load += new System.EventHandler(OneFuctionItem6T7_Load);
			base.SizeChanged += new System.EventHandler(OneFuctionItem6T7_SizeChanged);
			base.MouseEnter += new System.EventHandler(OneFuctionItem6T7_MouseEnter);
			base.MouseLeave += new System.EventHandler(OneFuctionItem6T7_MouseLeave);
			pnlContent.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
