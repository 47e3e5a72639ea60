/*
 * A dialog that opens a server page for the current user's certificate number and then asks the
 * user to finish or cancel. Each of the two bottom buttons builds a URL and opens it in a browser,
 * then hides the first button row and shows the finish/cancel row. Finish and cancel set
 * DialogResult to Yes or No, which closes the form when it is shown modally.
 */
using System;
using System.Windows.Forms;
using TorveRex.PlugIn.ProComBiz;
using TorveRex.Bizlogic.EntityPro;
using System.Web;
using TorveRex.Bizlogic.@global;
using System.Text;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common.Properties;
using System.Threading;
using System.Threading.Tasks;

namespace TorveRex.Pro.ProForm
{
	public class VipConfirmLyt : BaseForm
	{
		private System.ComponentModel.IContainer components;

		private DSkin.Controls.DSkinPanel panelBottom;

		private TalreNex.Controls.WhiteGrayButton btnSet;

		private DSkin.Controls.DSkinLabel lblInfo;

		private TalreNex.Controls.WhiteGrayButton btnSingle;

		private DSkin.Controls.DSkinPanel panelBuy;

		private TalreNex.Controls.WhiteGrayButton btnFinish_N;

		private DSkin.Controls.DSkinPictureBox picTip;

		private TalreNex.Controls.BlueButton blueButton1;

		public VipConfirmLyt()
		{
			this.InitializeComponent();
			// Starts with the information icon; BtnSingle_Click swaps it for the question icon.
			this.picTip.BackgroundImage=Resources.msgInformation;
		}
		private async void BtnSingle_Click(object sender, EventArgs e)
		{
			TBTool_User gInfo = AdvanceTBGlobalInfo.gUser;
			string userName = gInfo.CertDogNum;
			string url = BasicDB.Instance.LYT_DomainName + "/ajax/jsonp/excute_page.aspx?jsonp=onValueReceived&HandleFileName=VipConfirm.ashx&Mode=PayConfirm2&certnum=";
			// certnum is Base64 of the default-code-page bytes, then URL-encoded because Base64
			// may contain '+', '/' and '='.
			string us = HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.Default.GetBytes(userName)));
			url = url + us;
			ComFunction.CallWebBrowserRun(url,true);
			this.panelBottom.Visible = false;
			this.lblInfo.Text = "已下载文件,请按压证书载入令牌！";
			// Waits two seconds, without blocking the UI thread, before the confirm panel appears.
			await Task.Delay(2000);
			// The form may have closed during the delay, so its controls are not updated after
			// disposal.
			if (this.IsDisposed)
			{
				return;
			}
			this.panelBuy.Visible = true;
			this.lblInfo.Text = "请完成办理，彻底释放证书占用！";
			this.picTip.BackgroundImage = Resources.msgQuestion;
		}
		private void BtnFinish_Y_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Yes;
		}

		private void BtnFinish_N_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.No;
		}

		private void BtnSet_Click(object sender, EventArgs e)
		{
			TBTool_User gInfo = AdvanceTBGlobalInfo.gUser;
			string userName = gInfo.CertDogNum;
			// Same URL as BtnSingle_Click except Mode=PayConfirm3, and here the finish row appears
			// at once.
			string url = BasicDB.Instance.LYT_DomainName + "/ajax/jsonp/excute_page.aspx?jsonp=onValueReceived&HandleFileName=VipConfirm.ashx&Mode=PayConfirm3&certnum=";
			string us = HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.Default.GetBytes(userName)));
			url = url + us;
			ComFunction.CallWebBrowserRun(url,true);
			this.panelBuy.Visible = true;
			// Both panels dock to the bottom, so hiding this one lets panelBuy take its place.
			this.panelBottom.Visible = false;
			this.lblInfo.Text = "请完成办理，彻底释放证书占用！";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// blueButton1 and btnFinish_N occupy the same positions in panelBuy as btnSingle and
		/// btnSet in panelBottom.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipConfirmLyt));
			this.panelBottom = new DSkin.Controls.DSkinPanel();
			this.btnSingle = new TalreNex.Controls.WhiteGrayButton();
			this.btnSet = new TalreNex.Controls.WhiteGrayButton();
			this.lblInfo = new DSkin.Controls.DSkinLabel();
			this.panelBuy = new DSkin.Controls.DSkinPanel();
			this.blueButton1 = new TalreNex.Controls.BlueButton();
			this.btnFinish_N = new TalreNex.Controls.WhiteGrayButton();
			this.picTip = new DSkin.Controls.DSkinPictureBox();
			this.mainPanel.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelBuy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.Size = new System.Drawing.Size(536, 48);
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.picTip);
			this.mainPanel.Controls.Add(this.panelBuy);
			this.mainPanel.Controls.Add(this.lblInfo);
			this.mainPanel.Controls.Add(this.panelBottom);
			this.mainPanel.Size = new System.Drawing.Size(536, 176);
			// 
			// maxBox
			// 
			this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
			// 
			// panelBottom
			// 
			this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelBottom.Controls.Add(this.btnSingle);
			this.panelBottom.Controls.Add(this.btnSet);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 128);
			this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
			this.panelBottom.Size = new System.Drawing.Size(536, 48);
			this.panelBottom.TabIndex = 66;
			// 
			// btnSingle
			// 
			this.btnSingle.AutoSize = false;
			this.btnSingle.ButtonBorderWidth = 1;
			this.btnSingle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSingle.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSingle.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
			this.btnSingle.DuiBackgroundRender.Radius = 4;
			this.btnSingle.DuiBackgroundRender.RenderBorders = true;
			this.btnSingle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnSingle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.btnSingle.HoverColor = System.Drawing.Color.White;
			this.btnSingle.HoverImage = null;
			this.btnSingle.Location = new System.Drawing.Point(171, 9);
			this.btnSingle.Margin = new System.Windows.Forms.Padding(0);
			this.btnSingle.Name = "btnSingle";
			this.btnSingle.NormalImage = null;
			this.btnSingle.PressColor = System.Drawing.Color.White;
			this.btnSingle.PressedImage = null;
			this.btnSingle.Radius = 4;
			this.btnSingle.ShowButtonBorder = true;
			this.btnSingle.Size = new System.Drawing.Size(93, 32);
			this.btnSingle.TabIndex = 1;
			this.btnSingle.Text = "下载文件";
			this.btnSingle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSingle.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnSingle.TextPadding = 0;
			this.btnSingle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnSingle.Click += new System.EventHandler(this.BtnSingle_Click);
			// 
			// btnSet
			// 
			this.btnSet.AutoSize = false;
			this.btnSet.ButtonBorderWidth = 1;
			this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSet.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSet.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
			this.btnSet.DuiBackgroundRender.Radius = 4;
			this.btnSet.DuiBackgroundRender.RenderBorders = true;
			this.btnSet.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.btnSet.HoverColor = System.Drawing.Color.White;
			this.btnSet.HoverImage = null;
			this.btnSet.Location = new System.Drawing.Point(281, 9);
			this.btnSet.Margin = new System.Windows.Forms.Padding(0);
			this.btnSet.Name = "btnSet";
			this.btnSet.NormalImage = null;
			this.btnSet.PressColor = System.Drawing.Color.White;
			this.btnSet.PressedImage = null;
			this.btnSet.Radius = 4;
			this.btnSet.ShowButtonBorder = true;
			this.btnSet.Size = new System.Drawing.Size(93, 32);
			this.btnSet.TabIndex = 1;
			this.btnSet.Text = "完成用户配置";
			this.btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSet.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnSet.TextPadding = 0;
			this.btnSet.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnSet.Click += new System.EventHandler(this.BtnSet_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.AutoEllipsis = true;
			this.lblInfo.AutoSize = false;
			this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.lblInfo.Location = new System.Drawing.Point(157, 32);
			this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(324, 74);
			this.lblInfo.TabIndex = 67;
			this.lblInfo.Text = "请先办理用户配置，正常数字证书功能";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelBuy
			// 
			this.panelBuy.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelBuy.Controls.Add(this.blueButton1);
			this.panelBuy.Controls.Add(this.btnFinish_N);
			this.panelBuy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBuy.Location = new System.Drawing.Point(0, 80);
			this.panelBuy.Margin = new System.Windows.Forms.Padding(0);
			this.panelBuy.Name = "panelBuy";
			this.panelBuy.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBuy.RightBottom")));
			this.panelBuy.Size = new System.Drawing.Size(536, 48);
			this.panelBuy.TabIndex = 68;
			this.panelBuy.Visible = false;
			// 
			// blueButton1
			// 
			this.blueButton1.AutoSize = false;
			this.blueButton1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
			this.blueButton1.ButtonBorderWidth = 1;
			this.blueButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.blueButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.blueButton1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
			this.blueButton1.DuiBackgroundRender.Radius = 4;
			this.blueButton1.DuiBackgroundRender.RenderBorders = true;
			this.blueButton1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.blueButton1.ForeColor = System.Drawing.Color.White;
			this.blueButton1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.blueButton1.HoverImage = null;
			this.blueButton1.Location = new System.Drawing.Point(171, 9);
			this.blueButton1.Margin = new System.Windows.Forms.Padding(0);
			this.blueButton1.Name = "blueButton1";
			this.blueButton1.NormalImage = null;
			this.blueButton1.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.blueButton1.PressedImage = null;
			this.blueButton1.Radius = 4;
			this.blueButton1.ShowButtonBorder = true;
			this.blueButton1.Size = new System.Drawing.Size(93, 32);
			this.blueButton1.TabIndex = 0;
			this.blueButton1.Text = "完成";
			this.blueButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.blueButton1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.blueButton1.TextPadding = 0;
			this.blueButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.blueButton1.Click += new System.EventHandler(this.BtnFinish_Y_Click);
			// 
			// btnFinish_N
			// 
			this.btnFinish_N.AutoSize = false;
			this.btnFinish_N.ButtonBorderWidth = 1;
			this.btnFinish_N.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFinish_N.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnFinish_N.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
			this.btnFinish_N.DuiBackgroundRender.Radius = 4;
			this.btnFinish_N.DuiBackgroundRender.RenderBorders = true;
			this.btnFinish_N.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnFinish_N.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
			this.btnFinish_N.HoverColor = System.Drawing.Color.White;
			this.btnFinish_N.HoverImage = null;
			this.btnFinish_N.Location = new System.Drawing.Point(281, 9);
			this.btnFinish_N.Margin = new System.Windows.Forms.Padding(0);
			this.btnFinish_N.Name = "btnFinish_N";
			this.btnFinish_N.NormalImage = null;
			this.btnFinish_N.PressColor = System.Drawing.Color.White;
			this.btnFinish_N.PressedImage = null;
			this.btnFinish_N.Radius = 4;
			this.btnFinish_N.ShowButtonBorder = true;
			this.btnFinish_N.Size = new System.Drawing.Size(93, 32);
			this.btnFinish_N.TabIndex = 1;
			this.btnFinish_N.Text = "取消";
			this.btnFinish_N.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnFinish_N.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnFinish_N.TextPadding = 0;
			this.btnFinish_N.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnFinish_N.Click += new System.EventHandler(this.BtnFinish_N_Click);
			// 
			// picTip
			// 
			this.picTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picTip.Image = null;
			this.picTip.Images = null;
			this.picTip.Location = new System.Drawing.Point(71, 32);
			this.picTip.Name = "picTip";
			this.picTip.Size = new System.Drawing.Size(74, 74);
			this.picTip.TabIndex = 69;
			// 
			// VipConfirmLyt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(536, 224);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			this.Name = "VipConfirmLyt";
			this.ShowMaxButton = false;
			this.ShowMinButton = false;
			this.Text = "用户信息";
			this.mainPanel.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelBuy.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
