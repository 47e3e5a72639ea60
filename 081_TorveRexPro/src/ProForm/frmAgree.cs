/*
 * A modal agreement dialog that picks what agreement to show when it loads. It first tries a
 * prefecture protocol whose protocaltype matches a fixed label, then special-area content fetched
 * through Service_LoginPro, and otherwise falls back to a configured URL or a local HTML page.
 * SourceType records which path was taken, and InsertHistory later reads it. If a time limit is
 * configured, a one-second timer keeps the agree button disabled until the count runs out.
 * Agreeing writes a history entry and returns Yes, and declining returns Cancel.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.UI.BaseForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
	public class frmAgree : BaseForm
	{
		/// <summary>
		/// Seconds left before agreeing is allowed. It is set from ShowAgreement_TimeLimit and
		/// decremented on each timer tick.
		/// </summary>
		public int LimitSecond;

		/// <summary>
		/// Set to "deqz" for prefecture or area content and to "tryzt" for the HTML page. It
		/// decides whether InsertHistory stores the area name or the page path.
		/// </summary>
		public string SourceType;

		/// <summary>
		/// Must be assigned before the form loads, because the load handler dereferences it without
		/// a null check.
		/// </summary>
		public TBContext tbContext;

		private IContainer components;

		protected DSkinPanel panelBrowser;

		protected DSkinPanel panelBottom;

		protected BlueButton btnAgree;

		protected WhiteGrayButton whiteGrayButton1;

		protected Timer timer1;

		public frmAgree()
		{
			InitializeComponent();
		}

		private void BtnAgree_Click(object sender, EventArgs e)
		{
			InsertHistory();
			base.DialogResult = System.Windows.Forms.DialogResult.Yes;
		}

		protected virtual void FrmAgree_Load(object sender, EventArgs e)
		{
			// An empty value or "0" means there is no countdown. A non-numeric value makes
			// Convert.ToInt32 throw.
			if (!string.IsNullOrEmpty(tbContext.BasicDB.ShowAgreement_TimeLimit) && tbContext.BasicDB.ShowAgreement_TimeLimit != "0")
			{
				btnAgree.Enabled = false;
				btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(179, 214, 249);
				LimitSecond = Convert.ToInt32(tbContext.BasicDB.ShowAgreement_TimeLimit);
				timer1.Enabled = true;
				timer1.Start();
			}
			// When offline, clearing StartAgreementUrl makes GetHtmlPath use a local file instead.
			if (tbContext.IsNewBQTool && !ComFunction.IsNetConnect())
			{
				BasicDB.Instance.StartAgreementUrl = "";
			}
			else
			{
				if (tbContext.PrefectureInfo != null)
				{
					// Any exception, including a null protocallist, is swallowed, and the area
					// check below runs instead.
					try
					{
						PrefectureProtocal prefectureProtocal = tbContext.PrefectureInfo.protocallist.Find((PrefectureProtocal p) => p.protocaltype == "地市协议");
						if (prefectureProtocal != null)
						{
							WebBrowser webBrowser = new WebBrowser();
							webBrowser.Scale(new SizeF(10.5f, 20.8f));
							webBrowser.Parent = this;
							webBrowser.Dock = DockStyle.Fill;
							webBrowser.DocumentText = prefectureProtocal.protocalcontent;
							panelBrowser.Controls.Add(webBrowser);
							SourceType = "deqz";
							return;
						}
					}
					catch
					{
					}
				}
				// Both the area code and the area name are required before the service is asked
				// for content.
				if (!string.IsNullOrEmpty(tbContext.BasicDB.ZhQ_AreaCode) && !string.IsNullOrEmpty(tbContext.BasicDB.ZhQ_AreaName))
				{
					string specialAreaProtocolContent = (new Service_LoginPro(new Dictionary<string, object>())).GetSpecialAreaProtocolContent(tbContext.BasicDB.ZhQ_AreaCode, tbContext.BasicDB.ZhQ_AreaName, "zhqtools");
					if (!string.IsNullOrEmpty(specialAreaProtocolContent))
					{
						WebBrowser webBrowser1 = new WebBrowser
						{
							Parent = this,
							Dock = DockStyle.Fill,
							DocumentText = specialAreaProtocolContent
						};
						panelBrowser.Controls.Add(webBrowser1);
						SourceType = "deqz";
						return;
					}
				}
			}
			// Reached offline, or when neither the prefecture nor the area source produced
			// content.
			SourceType = "tryzt";
			panelBrowser.Controls.Add(new CtrBrowser(GetHtmlPath())
			{
				Dock = DockStyle.Fill
			});
		}

		public string GetHtmlPath()
		{
			// A configured URL takes priority over both local files. The area-specific file is
			// tried before the root one.
			if (!string.IsNullOrEmpty(BasicDB.Instance.StartAgreementUrl))
			{
				return BasicDB.Instance.StartAgreementUrl;
			}
			string str = string.Concat(Application.StartupPath, "\\App\\AppConfig\\", BasicDB.Instance.SoftWareArea, "\\tryzt.html");
			if (!File.Exists(str))
			{
				str = string.Concat(Application.StartupPath, "\\tryzt.html");
			}
			if (!File.Exists(str))
			{
				// With no page found, the dialog closes as accepted, but the missing path is still
				// returned.
				base.DialogResult = System.Windows.Forms.DialogResult.Yes;
			}
			return str;
		}

		public void InsertHistory()
		{
			// The history section is removed and rewritten, so only the latest acceptance is kept.
			string str = string.Concat(Application.StartupPath, "\\App\\AppConfig\\apphistory.ini");
			if (!File.Exists(str))
			{
				File.WriteAllText(str, "[version]");
			}
			Ini ini = new Ini(str);
			if (ini.GetEntryNames("history") != null)
			{
				((Profile)ini).RemoveSection("history");
			}
			((Profile)ini).SetValue("history", "date", (object)DateTime.Now.ToString());
			if (SourceType != "deqz")
			{
				((Profile)ini).SetValue("history", "url", (object)GetHtmlPath());
			}
			else
			{
				((Profile)ini).SetValue("history", "area", (object)tbContext.BasicDB.ZhQ_AreaName);
			}
		}

		private void WhiteGrayButton1_Click(object sender, EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			// With a limit of 3, ticks show 3, 2 and 1, and the fourth tick enables the button.
			if (LimitSecond >= 1)
			{
				btnAgree.Text = string.Concat("已阅读(", LimitSecond.ToString(), ")");
				LimitSecond--;
				return;
			}
			timer1.Stop();
			timer1.Enabled = false;
			btnAgree.BaseColor = btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnAgree.Enabled = true;
			btnAgree.Text = "我已阅读";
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
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmAgree));
			this.panelBottom = new DSkinPanel();
			this.whiteGrayButton1 = new WhiteGrayButton();
			this.btnAgree = new BlueButton();
			this.panelBrowser = new DSkinPanel();
			this.timer1 = new Timer(this.components);
			this.mainPanel.SuspendLayout();
			this.panelBottom.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Size = new System.Drawing.Size(800, 45);
			this.mainPanel.Controls.Add(this.panelBrowser);
			this.mainPanel.Controls.Add(this.panelBottom);
			this.mainPanel.Location = new System.Drawing.Point(0, 45);
			this.mainPanel.Padding = new System.Windows.Forms.Padding(25, 10, 25, 5);
			this.mainPanel.Size = new System.Drawing.Size(800, 562);
			this.maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
			this.panelBottom.BackColor = Color.Transparent;
			this.panelBottom.Controls.Add(this.whiteGrayButton1);
			this.panelBottom.Controls.Add(this.btnAgree);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(25, 508);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.RightBottom = (Image)componentResourceManager.GetObject("panelBottom.RightBottom");
			this.panelBottom.Size = new System.Drawing.Size(750, 49);
			this.panelBottom.TabIndex = 0;
			this.panelBottom.Text = "dSkinPanel2";
			this.whiteGrayButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.whiteGrayButton1.ButtonBorderWidth = 1;
			this.whiteGrayButton1.Cursor = Cursors.Hand;
			this.whiteGrayButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.whiteGrayButton1.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
			this.whiteGrayButton1.DuiBackgroundRender.Radius = 4;
			this.whiteGrayButton1.DuiBackgroundRender.RenderBorders = true;
			this.whiteGrayButton1.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.whiteGrayButton1.ForeColor = Color.FromArgb(92, 92, 92);
			this.whiteGrayButton1.HoverColor = Color.White;
			this.whiteGrayButton1.HoverImage = null;
			this.whiteGrayButton1.Location = new System.Drawing.Point(308, 12);
			this.whiteGrayButton1.Margin = new System.Windows.Forms.Padding(0);
			this.whiteGrayButton1.Name = "whiteGrayButton1";
			this.whiteGrayButton1.NormalImage = null;
			this.whiteGrayButton1.PressColor = Color.White;
			this.whiteGrayButton1.PressedImage = null;
			this.whiteGrayButton1.Radius = 4;
			this.whiteGrayButton1.ShowButtonBorder = true;
			this.whiteGrayButton1.Size = new System.Drawing.Size(60, 32);
			this.whiteGrayButton1.TabIndex = 0;
			this.whiteGrayButton1.Text = "不同意";
			this.whiteGrayButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.whiteGrayButton1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.whiteGrayButton1.TextPadding = 0;
			this.whiteGrayButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.whiteGrayButton1.Click += new EventHandler(this.WhiteGrayButton1_Click);
			this.btnAgree.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnAgree.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnAgree.ButtonBorderWidth = 1;
			this.btnAgree.Cursor = Cursors.Hand;
			this.btnAgree.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAgree.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnAgree.DuiBackgroundRender.Radius = 4;
			this.btnAgree.DuiBackgroundRender.RenderBorders = true;
			this.btnAgree.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnAgree.ForeColor = Color.White;
			this.btnAgree.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnAgree.HoverImage = null;
			this.btnAgree.Location = new System.Drawing.Point(378, 11);
			this.btnAgree.Margin = new System.Windows.Forms.Padding(0);
			this.btnAgree.Name = "btnAgree";
			this.btnAgree.NormalImage = null;
			this.btnAgree.PressColor = Color.FromArgb(72, 128, 255);
			this.btnAgree.PressedImage = null;
			this.btnAgree.Radius = 4;
			this.btnAgree.ShowButtonBorder = true;
			this.btnAgree.Size = new System.Drawing.Size(89, 32);
			this.btnAgree.TabIndex = 0;
			this.btnAgree.Text = "我已阅读";
			this.btnAgree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnAgree.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnAgree.TextPadding = 0;
			this.btnAgree.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnAgree.Click += new EventHandler(this.BtnAgree_Click);
			this.panelBrowser.BackColor = Color.Transparent;
			this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBrowser.DuiBackgroundRender.BorderColor = Color.Silver;
			this.panelBrowser.DuiBackgroundRender.Radius = 10;
			this.panelBrowser.DuiBackgroundRender.RenderBorders = true;
			this.panelBrowser.Location = new System.Drawing.Point(25, 10);
			this.panelBrowser.Name = "panelBrowser";
			this.panelBrowser.Padding = new System.Windows.Forms.Padding(2);
			this.panelBrowser.RightBottom = (Image)componentResourceManager.GetObject("panelBrowser.RightBottom");
			this.panelBrowser.Size = new System.Drawing.Size(750, 498);
			this.panelBrowser.TabIndex = 1;
			this.panelBrowser.Text = "dSkinPanel1";
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(800, 607);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "frmAgree";
			base.ShowCloseButton = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = "新疆公共资源交易电子服务系统";
			base.Load += new EventHandler(this.FrmAgree_Load);
			this.mainPanel.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBottom.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
