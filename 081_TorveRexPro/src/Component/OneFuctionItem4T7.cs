// Own code written for the build: the technology-service tile of the T7 home desk (080 HomeDeskCtlT7, 061's copy,
// FunsGroupControl, FunsSettingControl and AllFuncsForm fill it). Written from those callers: the
// name and introduction card of OneFuctionItem6T7 with the VIP/beta badge of OneFuctionItem2T7.
using DSkin.Controls;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
	/// <summary>
	/// Card showing a function's icon, name and introduction, with an optional VIP or beta badge.
	/// All properties are read in Load, so they must be set before the card is first shown.
	/// </summary>
	public class OneFuctionItem4T7 : DSkinUserControl
	{
		private IContainer components;

		public DSkinPanel pnlContent;

		public DSkinLabel lblFunName;

		public DSkinLabel lblFunIntro;

		private DSkinPictureBox picVip;

		public string FunName { get; set; }

		public string FunIntro { get; set; }

		public bool IfVIP { get; set; }

		public bool Beta { get; set; }

		public bool IsVip { get; set; }

		public string IconAssemblyName { get; set; }

		public string IconResourceName { get; set; }

		public string WebLogoInfo { get; set; }

		public string viplogo { get; set; }

		public string viptype { get; set; }

		public string logocdnurl { get; set; }

		public string viplogocdnurl { get; set; }

		public OneFuctionItem4T7()
		{
			InitializeComponent();
		}

		private void OneFuctionItem4T7_Load(object sender, EventArgs e)
		{
			picVip.Visible = IfVIP;
			if (string.IsNullOrEmpty(WebLogoInfo))
			{
				pnlContent.BackgroundImage = ResourceHelper.GetImage(IconAssemblyName, IconResourceName);
			}
			else
			{
				try
				{
					if (!string.IsNullOrEmpty(logocdnurl))
					{
						WebClient iconClient = new WebClient();
						iconClient.DownloadDataCompleted += (s, args) =>
						{
							iconClient.Dispose();
							if (args.Error != null || args.Cancelled || IsDisposed)
							{
								return;
							}
							try
							{
								pnlContent.BackgroundImage = Image.FromStream(new MemoryStream(args.Result));
							}
							catch
							{
							}
						};
						iconClient.DownloadDataAsync(new Uri(logocdnurl));
					}
					else
					{
						WebLogoInfo = WebLogoInfo.Substring(WebLogoInfo.IndexOf(",") + 7);
						pnlContent.BackgroundImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(WebLogoInfo)));
					}
				}
				catch
				{
				}
			}
			try
			{
				Image vipLogo = null;
				if (!string.IsNullOrEmpty(viplogocdnurl))
				{
					using (Stream stream = WebRequest.Create(viplogocdnurl).GetResponse().GetResponseStream())
					{
						vipLogo = Image.FromStream(stream);
					}
				}
				else if (!string.IsNullOrEmpty(viplogo))
				{
					viplogo = viplogo.Substring(viplogo.IndexOf(",") + 7);
					vipLogo = Image.FromStream(new MemoryStream(Convert.FromBase64String(viplogo)));
				}
				if (vipLogo != null)
				{
					picVip.BackgroundImage = vipLogo;
					picVip.Size = vipLogo.Size;
					picVip.Location = new Point(pnlContent.Width - picVip.Width - 2, 0);
				}
			}
			catch
			{
			}
			// A beta function that is not a VIP one shows the beta badge.
			if (!IsVip && Beta)
			{
				picVip.Visible = true;
				picVip.BackgroundImage = Resources.beta;
			}
			lblFunName.Text = FunName;
			lblFunIntro.Text = FunIntro;
		}

		private void OneFuctionItem4T7_SizeChanged(object sender, EventArgs e)
		{
			lblFunName.Location = new Point(lblFunName.Location.X, base.Height * 24 / 112);
			lblFunIntro.Location = new Point(lblFunIntro.Location.X, lblFunName.Location.Y + lblFunName.Height + 5);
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
			pnlContent = new DSkinPanel();
			picVip = new DSkinPictureBox();
			lblFunIntro = new DSkinLabel();
			lblFunName = new DSkinLabel();
			pnlContent.SuspendLayout();
			base.SuspendLayout();
			pnlContent.BackColor = Color.Transparent;
			pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
			pnlContent.Controls.Add(picVip);
			pnlContent.Controls.Add(lblFunIntro);
			pnlContent.Controls.Add(lblFunName);
			pnlContent.Cursor = Cursors.Hand;
			pnlContent.Dock = DockStyle.Fill;
			pnlContent.Location = new Point(15, 5);
			pnlContent.Margin = new Padding(0);
			pnlContent.Name = "pnlContent";
			pnlContent.Size = new Size(239, 117);
			pnlContent.TabIndex = 1;
			picVip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			picVip.BackgroundImage = Resources.picVip;
			picVip.BackgroundImageLayout = ImageLayout.Center;
			picVip.Location = new Point(207, 2);
			picVip.Margin = new Padding(0);
			picVip.Name = "picVip";
			picVip.Size = new Size(29, 16);
			picVip.TabIndex = 3;
			picVip.Visible = false;
			lblFunIntro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFunIntro.AutoEllipsis = true;
			lblFunIntro.AutoSize = false;
			lblFunIntro.Cursor = Cursors.Hand;
			lblFunIntro.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFunIntro.ForeColor = Color.White;
			lblFunIntro.Location = new Point(20, 53);
			lblFunIntro.Name = "lblFunIntro";
			lblFunIntro.Size = new Size(199, 35);
			lblFunIntro.TabIndex = 1;
			lblFunName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFunName.AutoEllipsis = true;
			lblFunName.AutoSize = false;
			lblFunName.Cursor = Cursors.Hand;
			lblFunName.Font = new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFunName.ForeColor = Color.White;
			lblFunName.Location = new Point(20, 24);
			lblFunName.Name = "lblFunName";
			lblFunName.Size = new Size(199, 24);
			lblFunName.TabIndex = 0;
			lblFunName.TextAlign = ContentAlignment.MiddleLeft;
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			BackgroundImage = Resources.RmFuncBkg;
			BackgroundImageLayout = ImageLayout.Stretch;
			base.Controls.Add(pnlContent);
			base.Margin = new Padding(0);
			base.Name = "OneFuctionItem4T7";
			base.Padding = new Padding(15, 5, 5, 5);
			base.Size = new Size(259, 127);
			base.Load += new EventHandler(OneFuctionItem4T7_Load);
			base.SizeChanged += new EventHandler(OneFuctionItem4T7_SizeChanged);
			pnlContent.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
