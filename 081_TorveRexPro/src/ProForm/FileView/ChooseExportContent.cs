/*
 * Shows a small export dialog with two checkboxes: one for the .tbf file, and one for downloading
 * web attachments, which carries a VIP badge. The OK handler copies both check states into public
 * properties and closes the dialog with OK. When there is no network connection, the Load handler
 * hides the attachment option and its badge. setcbxNetFile hides them according to a module state.
 */
namespace TorveRex.Pro.ProForm.FileView
{
	using DSkin.Controls;
	using TalreNex.Controls;
	using TorveRex.Bizlogic;
	using TorveRex.Bizlogic.Helper;
	using TorveRex.Pro.Properties;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;

	public class ChooseExportContent : BaseForm
	{
		private bool _IsExportTBFile;

		private bool _IsExportScanFile;

		private IContainer components;

		private DSkinCheckBox cbxNetFile;

		private DSkinCheckBox cbxExportFile;

		private BlueButton btnOK;

		private WhiteGrayButton btnCancel;

		private Label lblChooseExportContent;

		private DSkinPictureBox picVip;

		public bool IsExportTBFile
		{
			get
			{
				return _IsExportTBFile;
			}
			set
			{
				_IsExportTBFile = value;
			}
		}

		public bool IsExportScanFile
		{
			get
			{
				return _IsExportScanFile;
			}
			set
			{
				_IsExportScanFile = value;
			}
		}

		public ChooseExportContent()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The properties change only here. A Cancel close leaves them at their previous values,
		/// which are false unless a caller set them.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			IsExportTBFile = cbxExportFile.Checked;
			IsExportScanFile = cbxNetFile.Checked;
			base.DialogResult = DialogResult.OK;
		}

		private void ChooseExportContent_Load(object sender, EventArgs e)
		{
			if (!ComFunction.IsNetConnect())
			{
				cbxNetFile.Visible = picVip.Visible = false;
				// With the attachment row hidden, the remaining checkbox moves from y 66 down to y
				// 85.
				cbxExportFile.Location = new Point(28, 85);
			}
		}

		/// <summary>
		/// HasVip0N hides both the checkbox and the badge, and HasVip0B1N1 hides only the badge.
		/// BaseDataChange and any other state leave both controls unchanged.
		/// </summary>
		public void setcbxNetFile(ModuleHelper.ChildAppState AppState)
		{
			if (AppState != ModuleHelper.ChildAppState.BaseDataChange)
			{
				if (AppState == ModuleHelper.ChildAppState.HasVip0N)
				{
					cbxNetFile.Visible = false;
					picVip.Visible = false;
				}
				else if (AppState == ModuleHelper.ChildAppState.HasVip0B1N1)
				{
					picVip.Visible = false;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChooseExportContent));
			this.cbxExportFile = new DSkin.Controls.DSkinCheckBox();
			this.cbxNetFile = new DSkin.Controls.DSkinCheckBox();
			this.btnOK = new TalreNex.Controls.BlueButton();
			this.btnCancel = new TalreNex.Controls.WhiteGrayButton();
			this.lblChooseExportContent = new System.Windows.Forms.Label();
			this.picVip = new DSkin.Controls.DSkinPictureBox();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.panTop.Size = new System.Drawing.Size(452, 48);
			this.mainPanel.Controls.Add(this.picVip);
			this.mainPanel.Controls.Add(this.lblChooseExportContent);
			this.mainPanel.Controls.Add(this.btnOK);
			this.mainPanel.Controls.Add(this.btnCancel);
			this.mainPanel.Controls.Add(this.cbxNetFile);
			this.mainPanel.Controls.Add(this.cbxExportFile);
			this.mainPanel.Size = new System.Drawing.Size(452, 211);
			this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			this.cbxExportFile.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbxExportFile.Checked = true;
			this.cbxExportFile.CheckFlagColor = System.Drawing.Color.FromArgb(0, 122, 204);
			this.cbxExportFile.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.cbxExportFile.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.cbxExportFile.CheckRectBackColorHighLight = System.Drawing.Color.White;
			this.cbxExportFile.CheckRectBackColorNormal = System.Drawing.Color.White;
			this.cbxExportFile.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.cbxExportFile.CheckRectColor = System.Drawing.Color.FromArgb(234, 234, 234);
			this.cbxExportFile.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.cbxExportFile.CheckRectWidth = 14;
			this.cbxExportFile.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxExportFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cbxExportFile.Font = new System.Drawing.Font("微软雅黑 Regular", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cbxExportFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.cbxExportFile.InnerPaddingWidth = 2;
			this.cbxExportFile.InnerRectInflate = 3;
			this.cbxExportFile.Location = new System.Drawing.Point(28, 66);
			this.cbxExportFile.Name = "cbxExportFile";
			this.cbxExportFile.Size = new System.Drawing.Size(185, 24);
			this.cbxExportFile.SpaceBetweenCheckMarkAndText = 3;
			this.cbxExportFile.TabIndex = 4;
			this.cbxExportFile.Text = "电子标文件加密 (.tbf)";
			this.cbxExportFile.TextColorDisabled = System.Drawing.Color.Gray;
			this.cbxExportFile.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.cbxNetFile.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbxNetFile.Checked = false;
			this.cbxNetFile.CheckFlagColor = System.Drawing.Color.FromArgb(0, 122, 204);
			this.cbxNetFile.CheckFlagColorDisabled = System.Drawing.Color.Gray;
			this.cbxNetFile.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
			this.cbxNetFile.CheckRectBackColorHighLight = System.Drawing.Color.White;
			this.cbxNetFile.CheckRectBackColorNormal = System.Drawing.Color.White;
			this.cbxNetFile.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(239, 226, 188);
			this.cbxNetFile.CheckRectColor = System.Drawing.Color.FromArgb(234, 234, 234);
			this.cbxNetFile.CheckRectColorDisabled = System.Drawing.Color.Gray;
			this.cbxNetFile.CheckRectWidth = 14;
			this.cbxNetFile.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.cbxNetFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cbxNetFile.Font = new System.Drawing.Font("微软雅黑 Regular", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cbxNetFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.cbxNetFile.InnerPaddingWidth = 2;
			this.cbxNetFile.InnerRectInflate = 3;
			this.cbxNetFile.Location = new System.Drawing.Point(28, 105);
			this.cbxNetFile.Name = "cbxNetFile";
			this.cbxNetFile.Size = new System.Drawing.Size(242, 24);
			this.cbxNetFile.SpaceBetweenCheckMarkAndText = 3;
			this.cbxNetFile.TabIndex = 5;
			this.cbxNetFile.Text = "网页附件下载到指定目录（VIP功能）";
			this.cbxNetFile.TextColorDisabled = System.Drawing.Color.Gray;
			this.cbxNetFile.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnOK.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnOK.ButtonBorderWidth = 1;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
			this.btnOK.DuiBackgroundRender.Radius = 4;
			this.btnOK.DuiBackgroundRender.RenderBorders = true;
			this.btnOK.Font = new System.Drawing.Font("微软雅黑 Regular", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnOK.HoverImage = null;
			this.btnOK.Location = new System.Drawing.Point(299, 164);
			this.btnOK.Margin = new System.Windows.Forms.Padding(0);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalImage = null;
			this.btnOK.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
			this.btnOK.PressedImage = null;
			this.btnOK.Radius = 4;
			this.btnOK.ShowButtonBorder = true;
			this.btnOK.Size = new System.Drawing.Size(60, 32);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "确定";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnOK.TextPadding = 0;
			this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			this.btnCancel.ButtonBorderWidth = 1;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
			this.btnCancel.DuiBackgroundRender.Radius = 4;
			this.btnCancel.DuiBackgroundRender.RenderBorders = true;
			this.btnCancel.Font = new System.Drawing.Font("微软雅黑 Regular", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.btnCancel.HoverColor = System.Drawing.Color.White;
			this.btnCancel.HoverImage = null;
			this.btnCancel.Location = new System.Drawing.Point(375, 164);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalImage = null;
			this.btnCancel.PressColor = System.Drawing.Color.White;
			this.btnCancel.PressedImage = null;
			this.btnCancel.Radius = 4;
			this.btnCancel.ShowButtonBorder = true;
			this.btnCancel.Size = new System.Drawing.Size(60, 32);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCancel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
			this.btnCancel.TextPadding = 0;
			this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblChooseExportContent.AutoSize = true;
			this.lblChooseExportContent.BackColor = System.Drawing.Color.White;
			this.lblChooseExportContent.Font = new System.Drawing.Font("微软雅黑 Regular", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblChooseExportContent.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblChooseExportContent.Location = new System.Drawing.Point(24, 22);
			this.lblChooseExportContent.Name = "lblChooseExportContent";
			this.lblChooseExportContent.Size = new System.Drawing.Size(401, 20);
			this.lblChooseExportContent.TabIndex = 8;
			this.lblChooseExportContent.Text = "请选择需要导出的内容（以下勾选的内容可离线查看）";
			this.picVip.Image = Resources.picVip;
			this.picVip.Images = new Image[1]
			{
				Resources.picVip
			};
			this.picVip.Location = new System.Drawing.Point(269, 109);
			this.picVip.Name = "picVip";
			this.picVip.Size = new System.Drawing.Size(29, 16);
			this.picVip.TabIndex = 9;
			this.picVip.Text = "图片盒子";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(452, 259);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "ChooseExportContent";
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = "导出";
			base.Load += new System.EventHandler(ChooseExportContent_Load);
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
