/*
 * Shows a 70 by 70 tile for an EpModule. On Load it puts the module name in a tooltip on the icon.
 * If the module has logo text, it decodes the Base64 part into the icon's background. AppInfo must
 * be assigned before the control loads.
 */
using DSkin.Controls;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	public class FuncMiniControl : DSkinUserControl
	{
		private IContainer components;

		private DSkinPictureBox picIcon;

		private DSkinToolTip dSkinToolTip1;

		public EpModule AppInfo;

		public FuncMiniControl()
		{
			InitializeComponent();
		}

		private void FuncMiniControl_Load(object sender, EventArgs e)
		{
			dSkinToolTip1.SetToolTip(picIcon, AppInfo.ModuleName);
			if (!string.IsNullOrEmpty(AppInfo.LogoInfo))
			{
				try
				{
					// Base64 is taken from 7 characters past where the marker starts. If the
					// marker is missing, IndexOf gives -1, so only 6 characters are skipped.
					string logoData = AppInfo.LogoInfo.Substring(AppInfo.LogoInfo.IndexOf(StringTable.Get(89826)) + 7);
					Image backgroundImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(logoData)));
					picIcon.BackgroundImage = backgroundImage;
				}
				catch
				{
				}
			}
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
			components = new System.ComponentModel.Container();
			picIcon = new DSkin.Controls.DSkinPictureBox();
			dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(components);
			base.SuspendLayout();
			picIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
			picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			picIcon.Image = null;
			picIcon.Images = null;
			picIcon.Location = new System.Drawing.Point(15, 10);
			picIcon.Name = StringTable.Get(89844);
			picIcon.Size = new System.Drawing.Size(50, 50);
			picIcon.TabIndex = 0;
			picIcon.Text = StringTable.Get(5156);
			dSkinToolTip1.AutoPopDelay = 5000;
			dSkinToolTip1.InitialDelay = 500;
			dSkinToolTip1.OwnerDraw = true;
			dSkinToolTip1.ReshowDelay = 800;
			dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Transparent;
			BackgroundImage = TorveRex.Pro.Properties.Resources.MiniFuncBkg;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			base.Controls.Add(picIcon);
			base.Name = StringTable.Get(89862);
			base.Size = new System.Drawing.Size(70, 70);
			base.Load += new System.EventHandler(FuncMiniControl_Load);
			base.ResumeLayout(false);
		}
	}
}
