/*
 * Downloads an update package from DownLoadUrl into a Net-Update folder under the application
 * directory, then installs it, showing progress on a bar and label. Load starts
 * DownloadAndSetupFile on a separate STA thread, and that thread reports back through
 * DoUpdateValue, which moves every UI update onto the form's thread. Zip and rar packages are
 * extracted and the .msi or setup.exe inside is run; an .msi download is run directly. On success
 * the process exits; on failure an error box is shown and the dialog returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DSkin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
	public class frmLightUpdate : BaseForm
	{
		/// <summary>
		/// Must be set before the form loads; an empty value closes the dialog with Cancel straight
		/// away.
		/// </summary>
		public string DownLoadUrl;

		private IContainer components;

		private DSkin.Controls.DSkinPictureBox picCenter;

		private DSkin.Controls.DSkinProgressBar progressUpdate;

		private TalreNex.Controls.ContentLabel lblProgress;

		public frmLightUpdate()
		{
			this.InitializeComponent();
		}

		private void FrmLightUpdate_Load(object sender, EventArgs e)
		{
			bool flag = string.IsNullOrEmpty(this.DownLoadUrl);
			if (flag)
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				Application.DoEvents();
				base.BringToFront();
				// The download and install run off the UI thread so the form keeps painting.
				Thread thread = new Thread(new ThreadStart(this.DownloadAndSetupFile));
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
			}
		}

		public void DoUpdateValue(string PText, int PValue)
		{
			// Called from the worker thread, so the call is re-sent through Invoke and runs again
			// on the UI thread.
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<string, int>(this.DoUpdateValue), PText, PValue);
				return;
			}
			this.lblProgress.Text = PText;
			this.progressUpdate.Value = PValue;
			this.progressUpdate.Refresh();
			this.progressUpdate.Invalidate();
			Application.DoEvents();
		}

		public void DownloadAndSetupFile()
		{
			string text = Application.StartupPath + "\\Net-Update\\";
			Directory.CreateDirectory(text);
			string text2 = "";
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(this.DownLoadUrl);
			string extension = Path.GetExtension(this.DownLoadUrl);
			string text3 = text + "\\" + fileNameWithoutExtension + extension;
			try
			{
				this.DoUpdateValue("下载文件...", 0);
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(this.DownLoadUrl);
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				long num = httpWebResponse.ContentLength;
				bool flag = File.Exists(text3);
				if (flag)
				{
					File.Delete(text3);
				}
				// Maximum is 1.2 times the byte count, so the download fills about 83% of the bar
				// and the later fixed steps fill the rest. For 1000 bytes, Maximum is 1200, the
				// download ends at 1000, then the steps are 1020, 1080 and 1188.
				base.Invoke(new Action(delegate { this.progressUpdate.Maximum = (int)((double)num * 1.2); }));
				Stream responseStream = httpWebResponse.GetResponseStream();
				Stream stream = new FileStream(text3, FileMode.Create);
				long num2 = 0L;
				byte[] array = new byte[1024];
				// Copies the response in 1 KB blocks and reports the running byte total after each
				// block.
				int num3 = responseStream.Read(array, 0, array.Length);
				while (num3 > 0)
				{
					num2 = (long)num3 + num2;
					Application.DoEvents();
					stream.Write(array, 0, num3);
					this.DoUpdateValue("下载文件...", (int)num2);
					num3 = responseStream.Read(array, 0, array.Length);
				}
				stream.Close();
				responseStream.Close();
				this.DoUpdateValue("获取更新包...", Convert.ToInt32((double)this.progressUpdate.Maximum * 0.85));
				bool flag2 = extension == ".zip" || extension == ".rar";
				if (flag2)
				{
					// Strips the extension to get a folder named after the package, which is the
					// extraction target.
					string text4 = text3.Remove(text3.LastIndexOf(extension));
					bool flag3 = !Directory.Exists(text4);
					if (flag3)
					{
						Directory.CreateDirectory(text4);
					}
					this.DoUpdateValue("获取更新包...", Convert.ToInt32((double)this.progressUpdate.Maximum * 0.9));
					// Extraction is skipped when an installer from an earlier run is already in
					// that folder.
					bool flag4 = !File.Exists(text4 + "\\" + fileNameWithoutExtension + ".msi") && !File.Exists(text4 + "\\setup.exe");
					if (flag4)
					{
						bool flag5 = extension == ".rar";
						if (flag5)
						{
							// RAR extraction gets the parent folder, with the package-name part
							// removed from the path.
							new RarFile().UnRar(text4.Replace("\\" + fileNameWithoutExtension, ""), text3, "");
						}
						else
						{
							new ZipFile().UnZipFile(text3, text4, "");
						}
					}
					bool flag6 = File.Exists(text4 + "\\" + fileNameWithoutExtension + ".msi");
					if (flag6)
					{
						new ComFunction().RunInstallMSI(text4 + "\\" + fileNameWithoutExtension + ".msi");
					}
					else
					{
						bool flag7 = File.Exists(text4 + "\\setup.exe");
						if (flag7)
						{
							new ComFunction().RunInstallMSI(text4 + "\\setup.exe");
						}
						else
						{
							text2 = "无法找到对应的安装文件";
						}
					}
					this.DoUpdateValue("获取更新包...", Convert.ToInt32((double)this.progressUpdate.Maximum * 0.99));
				}
				else
				{
					bool flag8 = extension == ".msi";
					if (flag8)
					{
						// A non-empty result from the install call is treated as an error message.
						text2 = new ComFunction().RunInstallMSI(text3);
						this.DoUpdateValue("获取更新包...", Convert.ToInt32((double)this.progressUpdate.Maximum * 0.99));
					}
				}
				bool flag9 = !string.IsNullOrEmpty(text2);
				if (flag9)
				{
					// Any error text is thrown so the single catch block below handles it.
					throw new Exception(text2);
				}
				// Ends the whole application once the installer has been started without error.
				Environment.Exit(0);
			}
			catch (Exception ex)
			{
				text2 = "更新包失败错误:" + ex.Message;
				MsgBox.ShowError("更新包安装包 " + fileNameWithoutExtension);
				// DialogResult is set through Invoke because this code runs on the worker thread.
				base.Invoke(new Action(delegate { this.DialogResult = DialogResult.Cancel; }));
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLightUpdate));
			this.picCenter = new DSkin.Controls.DSkinPictureBox();
			this.lblProgress = new TalreNex.Controls.ContentLabel();
			this.progressUpdate = new DSkin.Controls.DSkinProgressBar();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			this.panTop.Size = new Size(835, 48);
			this.mainPanel.Controls.Add(this.progressUpdate);
			this.mainPanel.Controls.Add(this.lblProgress);
			this.mainPanel.Controls.Add(this.picCenter);
			this.mainPanel.Size = new Size(835, 442);
			this.maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
			this.picCenter.Anchor = AnchorStyles.Top;
			this.picCenter.BackgroundImage = Properties.Resources.LightUpdate;
			this.picCenter.BackgroundImageLayout = ImageLayout.Center;
			this.picCenter.Image = null;
			this.picCenter.Images = null;
			this.picCenter.Location = new Point(216, 40);
			this.picCenter.Name = "picCenter";
			this.picCenter.Size = new Size(429, 295);
			this.picCenter.TabIndex = 0;
			this.picCenter.Text = "dSkinPictureBox1";
			this.lblProgress.Anchor = AnchorStyles.Bottom;
			this.lblProgress.AutoEllipsis = true;
			this.lblProgress.AutoSize = false;
			this.lblProgress.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblProgress.ForeColor = Color.FromArgb(51, 51, 51);
			this.lblProgress.Location = new Point(70, 349);
			this.lblProgress.Margin = new Padding(0);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new Size(681, 19);
			this.lblProgress.TabIndex = 1;
			this.lblProgress.Text = "alvorioTB正在进行更新，请稍后...";
			this.lblProgress.TextAlign = ContentAlignment.MiddleCenter;
			this.lblProgress.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.progressUpdate.Anchor = AnchorStyles.Bottom;
			this.progressUpdate.AutoSize = false;
			this.progressUpdate.BackColor = Color.FromArgb(219, 231, 254);
			this.progressUpdate.DuiBackgroundRender.BorderColor = Color.White;
			this.progressUpdate.DuiBackgroundRender.Radius = 15;
			this.progressUpdate.DuiBackgroundRender.RenderBorders = true;
			this.progressUpdate.ForeColors = new Color[]
			{
				Color.FromArgb(13, 94, 250)
			};
			this.progressUpdate.ForeColorsAngle = 90f;
			this.progressUpdate.Location = new Point(70, 393);
			this.progressUpdate.Name = "progressUpdate";
			this.progressUpdate.Size = new Size(681, 15);
			this.progressUpdate.TabIndex = 2;
			this.progressUpdate.Text = "dSkinProgressBar1";
			this.progressUpdate.Value = 30;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(835, 490);
			this.CloseBox.Size = new Size(45, 45);
			base.Name = "frmLightUpdate";
			base.ShowCloseButton = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			base.ShowSystemButtons = false;
			this.Text = "alvorioTB 快速升级中...";
			base.Load += this.FrmLightUpdate_Load;
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
