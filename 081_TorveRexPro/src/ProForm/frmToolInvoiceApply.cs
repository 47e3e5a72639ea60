/*
 * Collects the invoice title details for a PaymentInvoice, checks them, and posts them through
 * Service_TPOrder.PostInvoice. It prefills the fields from the last saved entry in an INI file.
 * The caller sets invoice, then ShowLoad loads the saved record and calls SetControl. SetControl
 * restyles the toggle buttons from the IsDanWei and IsPuPiao flags, which the four type buttons
 * also change. On Apply the form checks the fields, rewrites the INI entry, builds the request
 * dictionary and sets the dialog result from the outcome. The INI record and the request carry the
 * same field set.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
	public class frmToolInvoiceApply : BaseForm
	{
		/// <summary>
		/// When true, SetControl shows pnlInfoDW, and Apply sends and saves the unit fields. When
		/// false, Apply sends those five fields as empty strings and stores empty slots.
		/// </summary>
		private bool IsDanWei;

		/// <summary>
		/// Sent as invoicetype "1" when true and "2" when false, and stored as the first INI field,
		/// 普票 or 专票.
		/// </summary>
		private bool IsPuPiao;

		/// <summary>
		/// Fixed path under Application.StartupPath. It holds one section whose single entry is the
		/// last submitted record.
		/// </summary>
		private string strIniPath;

		/// <summary>
		/// Must be set before ShowLoad runs. Its kaipiaoprice is shown as the amount, and its
		/// paymentno and shouzhiguid go into the request.
		/// </summary>
		public PaymentInvoice invoice;

		private IContainer components;

		private DSkin.Controls.DSkinPanel dSkinPanel1;

		private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;

		private DSkin.Controls.DSkinPanel dSkinPanel3;

		private TalreNex.Controls.WhiteBlueButton btnCancel;

		private TalreNex.Controls.BlueButton btnApply;

		private DSkin.Controls.DSkinPanel dSkinPanel2;

		private TalreNex.Controls.ContentLabel contentLabel4;

		private TalreNex.Controls.ContentLabel contentLabel3;

		private TalreNex.Controls.ContentLabel lblInvoiceJinE;

		private TalreNex.Controls.ContentLabel contentLabel2;

		private TalreNex.Controls.ContentLabel contentLabel1;

		private DSkin.Controls.DSkinPanel dSkinPanel4;

		private TalreNex.Controls.NormalTextBox txtPhone;

		private TalreNex.Controls.NormalTextBox txtAddress;

		private TalreNex.Controls.NormalTextBox txtAccount;

		private TalreNex.Controls.NormalTextBox txtUnitCode;

		private TalreNex.Controls.ContentLabel lblPhone;

		private TalreNex.Controls.ContentLabel lblAddress;

		private TalreNex.Controls.ContentLabel lblAccount;

		private TalreNex.Controls.ContentLabel lblUnitCode;

		private DSkin.Controls.DSkinPanel pnlInfoDW;

		private DSkin.Controls.DSkinPanel dSkinPanel5;

		private TalreNex.Controls.NormalTextBox txtPayerName;

		private DSkin.Controls.DSkinButton btnType_ZP;

		private DSkin.Controls.DSkinButton btnType_PP;

		private TalreNex.Controls.ContentLabel contentLabel7;

		private TalreNex.Controls.RedStarLabel redStarLabel3;

		private TalreNex.Controls.ContentLabel contentLabel6;

		private TalreNex.Controls.RedStarLabel redStarLabel2;

		private DSkin.Controls.DSkinButton btnType_GR;

		private DSkin.Controls.DSkinButton btnType_DW;

		private TalreNex.Controls.ContentLabel contentLabel5;

		private TalreNex.Controls.RedStarLabel redStarLabel1;

		private DSkin.Controls.DSkinPanel dSkinPanel7;

		private TalreNex.Controls.NormalTextBox txtEmail;

		private TalreNex.Controls.ContentLabel lblEmail;

		private TalreNex.Controls.RedStarLabel redStarLabel5;

		private TalreNex.Controls.NormalTextBox txtLxrTel;

		private TalreNex.Controls.ContentLabel lblLxrTel;

		private TalreNex.Controls.RedStarLabel redStarLabel4;

		private TalreNex.Controls.NormalTextBox txtBankName;

		private TalreNex.Controls.ContentLabel contentLabel8;

		private TalreNex.Controls.RedStarLabel redStarLabel6;

		public frmToolInvoiceApply()
		{
			this.strIniPath = Application.StartupPath + @"\数字证书\图帮称开票信息.ini";

			this.InitializeComponent();
		}

		public override void ShowLoad()
		{
			// With no invoice the form sets DialogResult.No and skips prefilling.
			if (this.invoice == null)
			{
				base.DialogResult = DialogResult.No;
				return;
			}
			this.lblInvoiceJinE.Text = this.invoice.kaipiaoprice;
			this.IsDanWei = true;
			this.IsPuPiao = true;
			Ini IniTool = new Ini(this.strIniPath);
			// The entry key is 单位 or 个人. Apply removes the whole section before writing one key,
			// so index 0 is the latest record and its key gives the title type.
			string[] sections = IniTool.GetEntryNames("常用开票信息");
			if (sections != null && sections.Length != 0)
			{
				this.IsDanWei = (sections[0] == "单位");
				// The value holds nine ★-separated fields: type, payer, unit code, account,
				// address, phone, bank, contact tel and email. Indexes 1 to 8 rely on all nine
				// being present, as Apply writes them.
				string[] contents = IniTool.GetValue("常用开票信息", sections[0]).ToString().Split(new char[]
				{
					'★'
				});
				this.IsPuPiao = (contents[0] == "普票");
				this.txtPayerName.Text = contents[1];
				this.txtUnitCode.Text = contents[2];
				this.txtAccount.Text = contents[3];
				this.txtAddress.Text = contents[4];
				this.txtPhone.Text = contents[5];
				this.txtBankName.Text = contents[6];
				this.txtLxrTel.Text = contents[7];
				this.txtEmail.Text = contents[8];
			}
			this.SetControl();
		}

		/// <summary>
		/// The selected button of each pair gets a blue border and text (13,94,250). The other gets
		/// a grey border (211,215,218) and dark text (51,51,51). The return in the IsPuPiao branch
		/// only skips the 专票-selected styling.
		/// </summary>
		private void SetControl()
		{
			if (this.IsDanWei)
			{
				this.pnlInfoDW.Visible = true;
				this.btnType_DW.ButtonBorderColor = (this.btnType_DW.ForeColor = Color.FromArgb(13, 94, 250));
				this.btnType_GR.ButtonBorderColor = Color.FromArgb(211, 215, 218);
				this.btnType_GR.ForeColor = Color.FromArgb(51, 51, 51);
			}
			else
			{
				this.pnlInfoDW.Visible = false;
				this.btnType_DW.ButtonBorderColor = Color.FromArgb(211, 215, 218);
				this.btnType_GR.ButtonBorderColor = (this.btnType_GR.ForeColor = Color.FromArgb(13, 94, 250));
				this.btnType_DW.ForeColor = Color.FromArgb(51, 51, 51);
			}
			if (this.IsPuPiao)
			{
				this.btnType_PP.ButtonBorderColor = (this.btnType_PP.ForeColor = Color.FromArgb(13, 94, 250));
				this.btnType_ZP.ButtonBorderColor = Color.FromArgb(211, 215, 218);
				this.btnType_ZP.ForeColor = Color.FromArgb(51, 51, 51);
				return;
			}
			this.btnType_PP.ButtonBorderColor = Color.FromArgb(211, 215, 218);
			this.btnType_ZP.ButtonBorderColor = (this.btnType_ZP.ForeColor = Color.FromArgb(13, 94, 250));
			this.btnType_PP.ForeColor = Color.FromArgb(51, 51, 51);
		}

		private void BtnType_DW_Click(object sender, EventArgs e)
		{
			// These type handlers only change a flag and restyle. Nothing is stored until Apply.
			this.IsDanWei = true;
			this.SetControl();
		}

		private void BtnType_GR_Click(object sender, EventArgs e)
		{
			this.IsDanWei = false;
			this.SetControl();
		}

		private void BtnType_PP_Click(object sender, EventArgs e)
		{
			this.IsPuPiao = true;
			this.SetControl();
		}

		private void BtnType_ZP_Click(object sender, EventArgs e)
		{
			this.IsPuPiao = false;
			this.SetControl();
		}

		private void BtnCancel_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a left click closes. Apply likewise ignores other buttons.
			if (e.Button == MouseButtons.Left)
			{
				base.DialogResult = DialogResult.Cancel;
			}
		}

		private void BtnApply_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Trimming rejects whitespace-only input. The unit code is required here for
				// either title type.
				if (this.txtPayerName.Text.Trim() == "" || this.txtUnitCode.Text.Trim() == "" || this.txtLxrTel.Text.Trim() == "" || this.txtEmail.Text.Trim() == "")
				{
					MsgBox.ShowInformation("请补全必填项");
					return;
				}
				// Accepts one digit or uppercase letter followed by 17, 19 or 20 digits, so 18, 20
				// or 21 characters. For example, "N" plus 17 digits passes and a plain 15-digit
				// value fails.
				Regex reg = new Regex("^[0-9A-Z](\\d{17}|\\d{19}|\\d{20})$");
				Match m = reg.Match(this.txtUnitCode.Text);
				if (!string.IsNullOrEmpty(this.txtUnitCode.Text) && !m.Success)
				{
					MsgBox.ShowInformation("纳税人识别号必须是18位数字！\r\n若仅为15位，首位须加“N”，或开票金额不大于10万");
					this.txtUnitCode.Focus();
					return;
				}
				// Accepts 11 digits starting with 1, or 0 plus 2 to 3 digits, an optional hyphen
				// and 7 to 8 digits. For example, 13800000000 and 010-12345678 both pass.
				reg = new Regex("^(1\\d{10}|0\\d{2,3}-?\\d{7,8})$");
				if (!reg.IsMatch(this.txtLxrTel.Text))
				{
					MsgBox.ShowInformation("请输入正确的发票联系人电话！");
					this.txtLxrTel.Focus();
					return;
				}
				reg = new Regex("^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$");
				if (!reg.IsMatch(this.txtEmail.Text))
				{
					MsgBox.ShowInformation("请输入正确的电子发票Email！");
					this.txtEmail.Focus();
					return;
				}
				Dictionary<string, string> dicParams = new Dictionary<string, string>();
				dicParams.Add("paymentno", this.invoice.paymentno);
				dicParams.Add("shouzhiguid", this.invoice.shouzhiguid);
				dicParams.Add("invoicetype", this.IsPuPiao ? "1" : "2");
				dicParams.Add("email", this.txtEmail.Text);
				dicParams.Add("lxrtel", this.txtLxrTel.Text);
				dicParams.Add("payername", this.txtPayerName.Text);
				// Seeds the section header when the file is absent, before Ini is opened on it.
				if (!File.Exists(this.strIniPath))
				{
					File.WriteAllText(this.strIniPath, "[常用开票信息]\r\n");
				}
				string content = this.IsPuPiao ? "普票★" : "专票★";
				content = content + this.txtPayerName.Text + "★";
				if (this.IsDanWei)
				{
					content = content + this.txtUnitCode.Text + "★";
					content = content + this.txtAccount.Text + "★";
					content = content + this.txtAddress.Text + "★";
					content = content + this.txtPhone.Text + "★";
					content = content + this.txtBankName.Text + "★";
					dicParams.Add("unitcode", this.txtUnitCode.Text);
					dicParams.Add("address", this.txtAddress.Text);
					dicParams.Add("account", this.txtAccount.Text);
					dicParams.Add("bankname", this.txtBankName.Text);
					dicParams.Add("phone", this.txtPhone.Text);
				}
				else
				{
					content += "★★★★★";
					dicParams.Add("unitcode", "");
					dicParams.Add("address", "");
					dicParams.Add("account", "");
					dicParams.Add("bankname", "");
					dicParams.Add("phone", "");
				}
				content = content + this.txtLxrTel.Text + "★";
				content += this.txtEmail.Text;
				Ini IniTool = new Ini(this.strIniPath);
				// Clearing the section first leaves only the new key, so a switch from 单位 to 个人
				// does not leave a stale entry first in the list.
				IniTool.RemoveSection("常用开票信息");
				// Saved before posting, so the details persist even when the request fails.
				IniTool.SetValue("常用开票信息", this.IsDanWei ? "单位" : "个人", content);
				string message = "";
				// On success the dialog closes with OK. On failure with a message, the message is
				// shown and the form stays open. On failure with an empty message, the generic
				// text is shown and the dialog still closes with OK.
				if (new Service_TPOrder().PostInvoice(dicParams, ref message))
				{
					base.DialogResult = DialogResult.OK;
					return;
				}
				if (!string.IsNullOrEmpty(message))
				{
					MsgBox.ShowInformation(message);
					return;
				}
				MsgBox.ShowInformation("申请发票失败！");
				base.DialogResult = DialogResult.OK;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container's components before the base form disposes itself.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. btnType_ZP, btnType_DW, btnType_GR, contentLabel5 and redStarLabel1
		/// start hidden and nothing in this class shows them, so the type flags change only through
		/// ShowLoad's saved record.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmToolInvoiceApply));
			this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
			this.lblInvoiceJinE = new TalreNex.Controls.ContentLabel();
			this.contentLabel2 = new TalreNex.Controls.ContentLabel();
			this.contentLabel1 = new TalreNex.Controls.ContentLabel();
			this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
			this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
			this.contentLabel3 = new TalreNex.Controls.ContentLabel();
			this.contentLabel4 = new TalreNex.Controls.ContentLabel();
			this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
			this.btnCancel = new TalreNex.Controls.WhiteBlueButton();
			this.btnApply = new TalreNex.Controls.BlueButton();
			this.lblUnitCode = new TalreNex.Controls.ContentLabel();
			this.lblAccount = new TalreNex.Controls.ContentLabel();
			this.lblAddress = new TalreNex.Controls.ContentLabel();
			this.lblPhone = new TalreNex.Controls.ContentLabel();
			this.txtUnitCode = new TalreNex.Controls.NormalTextBox();
			this.txtAccount = new TalreNex.Controls.NormalTextBox();
			this.txtAddress = new TalreNex.Controls.NormalTextBox();
			this.txtPhone = new TalreNex.Controls.NormalTextBox();
			this.dSkinPanel4 = new DSkin.Controls.DSkinPanel();
			this.dSkinPanel7 = new DSkin.Controls.DSkinPanel();
			this.txtEmail = new TalreNex.Controls.NormalTextBox();
			this.lblEmail = new TalreNex.Controls.ContentLabel();
			this.redStarLabel5 = new TalreNex.Controls.RedStarLabel();
			this.txtLxrTel = new TalreNex.Controls.NormalTextBox();
			this.lblLxrTel = new TalreNex.Controls.ContentLabel();
			this.redStarLabel4 = new TalreNex.Controls.RedStarLabel();
			this.pnlInfoDW = new DSkin.Controls.DSkinPanel();
			this.txtBankName = new TalreNex.Controls.NormalTextBox();
			this.contentLabel8 = new TalreNex.Controls.ContentLabel();
			this.dSkinPanel5 = new DSkin.Controls.DSkinPanel();
			this.txtPayerName = new TalreNex.Controls.NormalTextBox();
			this.btnType_ZP = new DSkin.Controls.DSkinButton();
			this.btnType_PP = new DSkin.Controls.DSkinButton();
			this.contentLabel7 = new TalreNex.Controls.ContentLabel();
			this.redStarLabel3 = new TalreNex.Controls.RedStarLabel();
			this.contentLabel6 = new TalreNex.Controls.ContentLabel();
			this.redStarLabel2 = new TalreNex.Controls.RedStarLabel();
			this.btnType_GR = new DSkin.Controls.DSkinButton();
			this.btnType_DW = new DSkin.Controls.DSkinButton();
			this.contentLabel5 = new TalreNex.Controls.ContentLabel();
			this.redStarLabel1 = new TalreNex.Controls.RedStarLabel();
			this.redStarLabel6 = new TalreNex.Controls.RedStarLabel();
			this.mainPanel.SuspendLayout();
			this.dSkinPanel1.SuspendLayout();
			this.dSkinPanel2.SuspendLayout();
			this.dSkinPanel3.SuspendLayout();
			this.dSkinPanel4.SuspendLayout();
			this.dSkinPanel7.SuspendLayout();
			this.pnlInfoDW.SuspendLayout();
			this.dSkinPanel5.SuspendLayout();
			this.SuspendLayout();
			this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			this.panTop.Size = new Size(870, 48);
			this.mainPanel.Controls.Add(this.dSkinPanel4);
			this.mainPanel.Controls.Add(this.dSkinPanel3);
			this.mainPanel.Controls.Add(this.dSkinPanel2);
			this.mainPanel.Controls.Add(this.dSkinPanel1);
			this.mainPanel.Padding = new Padding(15, 20, 15, 20);
			this.mainPanel.Size = new Size(870, 576);
			this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			this.dSkinPanel1.BackColor = Color.FromArgb(245, 249, 255);
			this.dSkinPanel1.Controls.Add(this.lblInvoiceJinE);
			this.dSkinPanel1.Controls.Add(this.contentLabel2);
			this.dSkinPanel1.Controls.Add(this.contentLabel1);
			this.dSkinPanel1.Controls.Add(this.dSkinPictureBox1);
			this.dSkinPanel1.Dock = DockStyle.Top;
			this.dSkinPanel1.Location = new Point(15, 20);
			this.dSkinPanel1.Name = "dSkinPanel1";
			this.dSkinPanel1.RightBottom = (Image)resources.GetObject("dSkinPanel1.RightBottom");
			this.dSkinPanel1.Size = new Size(840, 48);
			this.dSkinPanel1.TabIndex = 0;
			this.dSkinPanel1.Text = "dSkinPanel1";
			this.lblInvoiceJinE.AutoEllipsis = true;
			this.lblInvoiceJinE.AutoSize = false;
			this.lblInvoiceJinE.Font = new Font("Microsoft YaHei", 18f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblInvoiceJinE.ForeColor = Color.FromArgb(13, 94, 250);
			this.lblInvoiceJinE.Location = new Point(138, 10);
			this.lblInvoiceJinE.Margin = new Padding(0);
			this.lblInvoiceJinE.Name = "lblInvoiceJinE";
			this.lblInvoiceJinE.Size = new Size(266, 27);
			this.lblInvoiceJinE.TabIndex = 3;
			this.lblInvoiceJinE.Text = "0.00";
			this.lblInvoiceJinE.TextAlign = ContentAlignment.BottomLeft;
			this.lblInvoiceJinE.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.contentLabel2.AutoEllipsis = true;
			this.contentLabel2.AutoSize = false;
			this.contentLabel2.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel2.ForeColor = Color.FromArgb(13, 94, 250);
			this.contentLabel2.Location = new Point(119, 14);
			this.contentLabel2.Margin = new Padding(0);
			this.contentLabel2.Name = "contentLabel2";
			this.contentLabel2.Size = new Size(20, 21);
			this.contentLabel2.TabIndex = 2;
			this.contentLabel2.Text = "￥";
			this.contentLabel2.TextAlign = ContentAlignment.MiddleRight;
			this.contentLabel2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.contentLabel1.AutoEllipsis = true;
			this.contentLabel1.AutoSize = false;
			this.contentLabel1.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel1.ForeColor = Color.FromArgb(51, 51, 51);
			this.contentLabel1.Location = new Point(50, 14);
			this.contentLabel1.Margin = new Padding(0);
			this.contentLabel1.Name = "lblInfoDW";
			this.contentLabel1.Size = new Size(77, 21);
			this.contentLabel1.TabIndex = 1;
			this.contentLabel1.Text = "单位抬头";
			this.contentLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.contentLabel1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dSkinPictureBox1.Image = Resources.icon_JinE;
			this.dSkinPictureBox1.Images = new Image[]
			{
				Resources.icon_JinE
			};
			this.dSkinPictureBox1.Location = new Point(15, 10);
			this.dSkinPictureBox1.Name = "dSkinPictureBox1";
			this.dSkinPictureBox1.Size = new Size(32, 29);
			this.dSkinPictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.dSkinPictureBox1.TabIndex = 0;
			this.dSkinPictureBox1.Text = "dSkinPictureBox1";
			this.dSkinPanel2.BackColor = Color.Transparent;
			this.dSkinPanel2.Controls.Add(this.contentLabel3);
			this.dSkinPanel2.Controls.Add(this.contentLabel4);
			this.dSkinPanel2.Dock = DockStyle.Top;
			this.dSkinPanel2.Location = new Point(15, 68);
			this.dSkinPanel2.Name = "dSkinPanel2";
			this.dSkinPanel2.Padding = new Padding(0, 22, 0, 10);
			this.dSkinPanel2.RightBottom = (Image)resources.GetObject("dSkinPanel2.RightBottom");
			this.dSkinPanel2.Size = new Size(840, 55);
			this.dSkinPanel2.TabIndex = 1;
			this.dSkinPanel2.Text = "dSkinPanel2";
			this.contentLabel3.AutoEllipsis = true;
			this.contentLabel3.AutoSize = false;
			this.contentLabel3.Dock = DockStyle.Fill;
			this.contentLabel3.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel3.ForeColor = Color.FromArgb(38, 38, 38);
			this.contentLabel3.Location = new Point(4, 22);
			this.contentLabel3.Margin = new Padding(0);
			this.contentLabel3.Name = "contentLabel3";
			this.contentLabel3.Size = new Size(836, 23);
			this.contentLabel3.TabIndex = 0;
			this.contentLabel3.Text = "常用开票信息";
			this.contentLabel3.TextAlign = ContentAlignment.MiddleLeft;
			this.contentLabel3.TextInnerPadding = new Padding(10, 0, 0, 0);
			this.contentLabel3.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.contentLabel4.AutoEllipsis = true;
			this.contentLabel4.AutoSize = false;
			this.contentLabel4.BackColor = Color.FromArgb(56, 121, 247);
			this.contentLabel4.Dock = DockStyle.Left;
			this.contentLabel4.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel4.ForeColor = Color.FromArgb(92, 92, 92);
			this.contentLabel4.Location = new Point(0, 22);
			this.contentLabel4.Margin = new Padding(0);
			this.contentLabel4.Name = "contentLabel4";
			this.contentLabel4.Size = new Size(4, 23);
			this.contentLabel4.TabIndex = 1;
			this.contentLabel4.Text = "contentLabel4";
			this.contentLabel4.TextAlign = ContentAlignment.MiddleLeft;
			this.contentLabel4.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dSkinPanel3.BackColor = Color.Transparent;
			this.dSkinPanel3.Controls.Add(this.btnCancel);
			this.dSkinPanel3.Controls.Add(this.btnApply);
			this.dSkinPanel3.Dock = DockStyle.Bottom;
			this.dSkinPanel3.Location = new Point(15, 520);
			this.dSkinPanel3.Name = "dSkinPanel3";
			this.dSkinPanel3.RightBottom = (Image)resources.GetObject("dSkinPanel3.RightBottom");
			this.dSkinPanel3.Size = new Size(840, 36);
			this.dSkinPanel3.TabIndex = 3;
			this.dSkinPanel3.Text = "dSkinPanel3";
			this.btnCancel.ButtonBorderWidth = 1;
			this.btnCancel.Cursor = Cursors.Hand;
			this.btnCancel.DialogResult = DialogResult.None;
			this.btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnCancel.DuiBackgroundRender.Radius = 4;
			this.btnCancel.DuiBackgroundRender.RenderBorders = true;
			this.btnCancel.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnCancel.ForeColor = Color.FromArgb(46, 108, 249);
			this.btnCancel.HoverColor = Color.FromArgb(245, 248, 255);
			this.btnCancel.HoverImage = null;
			this.btnCancel.Location = new Point(427, 0);
			this.btnCancel.Margin = new Padding(0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalImage = null;
			this.btnCancel.PressColor = Color.FromArgb(245, 248, 255);
			this.btnCancel.PressedImage = null;
			this.btnCancel.Radius = 4;
			this.btnCancel.ShowButtonBorder = true;
			this.btnCancel.Size = new Size(60, 32);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "取消";
			this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
			this.btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnCancel.TextPadding = 0;
			this.btnCancel.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnCancel.MouseClick += new MouseEventHandler(this.BtnCancel_MouseClick);
			this.btnApply.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnApply.ButtonBorderWidth = 1;
			this.btnApply.Cursor = Cursors.Hand;
			this.btnApply.DialogResult = DialogResult.None;
			this.btnApply.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnApply.DuiBackgroundRender.Radius = 4;
			this.btnApply.DuiBackgroundRender.RenderBorders = true;
			this.btnApply.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnApply.ForeColor = Color.White;
			this.btnApply.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnApply.HoverImage = null;
			this.btnApply.Location = new Point(353, 0);
			this.btnApply.Margin = new Padding(0);
			this.btnApply.Name = "btnApply";
			this.btnApply.NormalImage = null;
			this.btnApply.PressColor = Color.FromArgb(72, 128, 255);
			this.btnApply.PressedImage = null;
			this.btnApply.Radius = 4;
			this.btnApply.ShowButtonBorder = true;
			this.btnApply.Size = new Size(60, 32);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "申请";
			this.btnApply.TextAlign = ContentAlignment.MiddleCenter;
			this.btnApply.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnApply.TextPadding = 0;
			this.btnApply.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.btnApply.MouseClick += new MouseEventHandler(this.BtnApply_MouseClick);
			this.lblUnitCode.AutoEllipsis = true;
			this.lblUnitCode.AutoSize = false;
			this.lblUnitCode.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblUnitCode.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblUnitCode.Location = new Point(50, 8);
			this.lblUnitCode.Margin = new Padding(0);
			this.lblUnitCode.Name = "lblUnitCode";
			this.lblUnitCode.Size = new Size(106, 21);
			this.lblUnitCode.TabIndex = 1;
			this.lblUnitCode.Text = "纳税人识别号";
			this.lblUnitCode.TextAlign = ContentAlignment.MiddleRight;
			this.lblUnitCode.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.lblAccount.AutoEllipsis = true;
			this.lblAccount.AutoSize = false;
			this.lblAccount.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblAccount.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblAccount.Location = new Point(50, 173);
			this.lblAccount.Margin = new Padding(0);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.Size = new Size(106, 21);
			this.lblAccount.TabIndex = 1;
			this.lblAccount.Text = "开户账号";
			this.lblAccount.TextAlign = ContentAlignment.MiddleRight;
			this.lblAccount.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.lblAddress.AutoEllipsis = true;
			this.lblAddress.AutoSize = false;
			this.lblAddress.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblAddress.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblAddress.Location = new Point(50, 49);
			this.lblAddress.Margin = new Padding(0);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new Size(106, 21);
			this.lblAddress.TabIndex = 1;
			this.lblAddress.Text = "地址";
			this.lblAddress.TextAlign = ContentAlignment.MiddleRight;
			this.lblAddress.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.lblPhone.AutoEllipsis = true;
			this.lblPhone.AutoSize = false;
			this.lblPhone.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblPhone.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblPhone.Location = new Point(50, 91);
			this.lblPhone.Margin = new Padding(0);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new Size(106, 21);
			this.lblPhone.TabIndex = 1;
			this.lblPhone.Text = "企业电话";
			this.lblPhone.TextAlign = ContentAlignment.MiddleRight;
			this.lblPhone.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.txtUnitCode.BackColor = Color.White;
			this.txtUnitCode.BitmapCache = false;
			this.txtUnitCode.Location = new Point(160, 3);
			this.txtUnitCode.Margin = new Padding(0);
			this.txtUnitCode.Name = "txtUnitCode";
			this.txtUnitCode.PasswordChar = '\0';
			this.txtUnitCode.RightBottom = (Image)resources.GetObject("txtUnitCode.RightBottom");
			this.txtUnitCode.Size = new Size(550, 32);
			this.txtUnitCode.TabIndex = 4;
			this.txtUnitCode.ToolTip = "";
			this.txtUnitCode.WateText = "请输入内容";
			this.txtAccount.BackColor = Color.White;
			this.txtAccount.BitmapCache = false;
			this.txtAccount.Location = new Point(160, 168);
			this.txtAccount.Margin = new Padding(0);
			this.txtAccount.Name = "txtAccount";
			this.txtAccount.PasswordChar = '\0';
			this.txtAccount.RightBottom = (Image)resources.GetObject("txtAccount.RightBottom");
			this.txtAccount.Size = new Size(550, 32);
			this.txtAccount.TabIndex = 4;
			this.txtAccount.ToolTip = "";
			this.txtAccount.WateText = "请输入内容";
			this.txtAddress.BackColor = Color.White;
			this.txtAddress.BitmapCache = false;
			this.txtAddress.Location = new Point(160, 43);
			this.txtAddress.Margin = new Padding(0);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.PasswordChar = '\0';
			this.txtAddress.RightBottom = (Image)resources.GetObject("txtAddress.RightBottom");
			this.txtAddress.Size = new Size(550, 32);
			this.txtAddress.TabIndex = 4;
			this.txtAddress.ToolTip = "";
			this.txtAddress.WateText = "请输入内容";
			this.txtPhone.BackColor = Color.White;
			this.txtPhone.BitmapCache = false;
			this.txtPhone.Location = new Point(160, 85);
			this.txtPhone.Margin = new Padding(0);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.PasswordChar = '\0';
			this.txtPhone.RightBottom = (Image)resources.GetObject("txtPhone.RightBottom");
			this.txtPhone.Size = new Size(550, 32);
			this.txtPhone.TabIndex = 4;
			this.txtPhone.ToolTip = "";
			this.txtPhone.WateText = "请输入内容";
			this.dSkinPanel4.BackColor = Color.Transparent;
			this.dSkinPanel4.Controls.Add(this.dSkinPanel7);
			this.dSkinPanel4.Controls.Add(this.pnlInfoDW);
			this.dSkinPanel4.Controls.Add(this.dSkinPanel5);
			this.dSkinPanel4.Dock = DockStyle.Fill;
			this.dSkinPanel4.Location = new Point(15, 123);
			this.dSkinPanel4.Name = "dSkinPanel4";
			this.dSkinPanel4.RightBottom = (Image)resources.GetObject("dSkinPanel4.RightBottom");
			this.dSkinPanel4.Size = new Size(840, 397);
			this.dSkinPanel4.TabIndex = 4;
			this.dSkinPanel4.Text = "dSkinPanel4";
			this.dSkinPanel7.BackColor = Color.Transparent;
			this.dSkinPanel7.Controls.Add(this.txtEmail);
			this.dSkinPanel7.Controls.Add(this.lblEmail);
			this.dSkinPanel7.Controls.Add(this.redStarLabel5);
			this.dSkinPanel7.Controls.Add(this.txtLxrTel);
			this.dSkinPanel7.Controls.Add(this.lblLxrTel);
			this.dSkinPanel7.Controls.Add(this.redStarLabel4);
			this.dSkinPanel7.Dock = DockStyle.Top;
			this.dSkinPanel7.Location = new Point(0, 290);
			this.dSkinPanel7.Name = "dSkinPanel7";
			this.dSkinPanel7.RightBottom = (Image)resources.GetObject("dSkinPanel7.RightBottom");
			this.dSkinPanel7.Size = new Size(840, 100);
			this.dSkinPanel7.TabIndex = 7;
			this.dSkinPanel7.Text = "dSkinPanel7";
			this.txtEmail.BackColor = Color.White;
			this.txtEmail.BitmapCache = false;
			this.txtEmail.Location = new Point(159, 52);
			this.txtEmail.Margin = new Padding(0);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.PasswordChar = '\0';
			this.txtEmail.RightBottom = (Image)resources.GetObject("txtEmail.RightBottom");
			this.txtEmail.Size = new Size(551, 32);
			this.txtEmail.TabIndex = 20;
			this.txtEmail.ToolTip = "";
			this.txtEmail.WateText = "请输入内容";
			this.lblEmail.AutoEllipsis = true;
			this.lblEmail.AutoSize = false;
			this.lblEmail.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblEmail.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblEmail.Location = new Point(65, 58);
			this.lblEmail.Margin = new Padding(0);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new Size(91, 21);
			this.lblEmail.TabIndex = 19;
			this.lblEmail.Text = "电子发票Email";
			this.lblEmail.TextAlign = ContentAlignment.MiddleRight;
			this.lblEmail.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.redStarLabel5.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel5.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel5.Location = new Point(53, 58);
			this.redStarLabel5.Margin = new Padding(0);
			this.redStarLabel5.Name = "redStarLabel5";
			this.redStarLabel5.Size = new Size(12, 21);
			this.redStarLabel5.TabIndex = 18;
			this.redStarLabel5.Text = "*";
			this.redStarLabel5.TextAlign = ContentAlignment.BottomCenter;
			this.txtLxrTel.BackColor = Color.White;
			this.txtLxrTel.BitmapCache = false;
			this.txtLxrTel.Location = new Point(159, 8);
			this.txtLxrTel.Margin = new Padding(0);
			this.txtLxrTel.Name = "txtLxrTel";
			this.txtLxrTel.PasswordChar = '\0';
			this.txtLxrTel.RightBottom = (Image)resources.GetObject("txtLxrTel.RightBottom");
			this.txtLxrTel.Size = new Size(551, 32);
			this.txtLxrTel.TabIndex = 17;
			this.txtLxrTel.ToolTip = "";
			this.txtLxrTel.WateText = "请输入内容";
			this.lblLxrTel.AutoEllipsis = true;
			this.lblLxrTel.AutoSize = false;
			this.lblLxrTel.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblLxrTel.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblLxrTel.Location = new Point(64, 14);
			this.lblLxrTel.Margin = new Padding(0);
			this.lblLxrTel.Name = "lblLxrTel";
			this.lblLxrTel.Size = new Size(92, 21);
			this.lblLxrTel.TabIndex = 16;
			this.lblLxrTel.Text = "发票联系人电话";
			this.lblLxrTel.TextAlign = ContentAlignment.MiddleRight;
			this.lblLxrTel.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.redStarLabel4.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel4.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel4.Location = new Point(53, 14);
			this.redStarLabel4.Margin = new Padding(0);
			this.redStarLabel4.Name = "redStarLabel4";
			this.redStarLabel4.Size = new Size(12, 21);
			this.redStarLabel4.TabIndex = 15;
			this.redStarLabel4.Text = "*";
			this.redStarLabel4.TextAlign = ContentAlignment.BottomCenter;
			this.pnlInfoDW.BackColor = Color.Transparent;
			this.pnlInfoDW.Controls.Add(this.redStarLabel6);
			this.pnlInfoDW.Controls.Add(this.txtBankName);
			this.pnlInfoDW.Controls.Add(this.contentLabel8);
			this.pnlInfoDW.Controls.Add(this.lblUnitCode);
			this.pnlInfoDW.Controls.Add(this.lblAccount);
			this.pnlInfoDW.Controls.Add(this.txtPhone);
			this.pnlInfoDW.Controls.Add(this.lblAddress);
			this.pnlInfoDW.Controls.Add(this.txtAddress);
			this.pnlInfoDW.Controls.Add(this.lblPhone);
			this.pnlInfoDW.Controls.Add(this.txtAccount);
			this.pnlInfoDW.Controls.Add(this.txtUnitCode);
			this.pnlInfoDW.Dock = DockStyle.Top;
			this.pnlInfoDW.Location = new Point(0, 86);
			this.pnlInfoDW.Name = "pnlInfoDW";
			this.pnlInfoDW.RightBottom = (Image)resources.GetObject("pnlInfoDW.RightBottom");
			this.pnlInfoDW.Size = new Size(840, 204);
			this.pnlInfoDW.TabIndex = 6;
			this.pnlInfoDW.Text = "pnlInfoDW";
			this.txtBankName.BackColor = Color.White;
			this.txtBankName.BitmapCache = false;
			this.txtBankName.Location = new Point(160, 126);
			this.txtBankName.Margin = new Padding(0);
			this.txtBankName.Name = "txtBankName";
			this.txtBankName.PasswordChar = '\0';
			this.txtBankName.RightBottom = (Image)resources.GetObject("txtBankName.RightBottom");
			this.txtBankName.Size = new Size(550, 32);
			this.txtBankName.TabIndex = 6;
			this.txtBankName.ToolTip = "";
			this.txtBankName.WateText = "请输入内容";
			this.contentLabel8.AutoEllipsis = true;
			this.contentLabel8.AutoSize = false;
			this.contentLabel8.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel8.ForeColor = Color.FromArgb(92, 92, 92);
			this.contentLabel8.Location = new Point(50, 132);
			this.contentLabel8.Margin = new Padding(0);
			this.contentLabel8.Name = "contentLabel8";
			this.contentLabel8.Size = new Size(106, 21);
			this.contentLabel8.TabIndex = 5;
			this.contentLabel8.Text = "开户银行";
			this.contentLabel8.TextAlign = ContentAlignment.MiddleRight;
			this.contentLabel8.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.dSkinPanel5.BackColor = Color.Transparent;
			this.dSkinPanel5.Controls.Add(this.txtPayerName);
			this.dSkinPanel5.Controls.Add(this.btnType_ZP);
			this.dSkinPanel5.Controls.Add(this.btnType_PP);
			this.dSkinPanel5.Controls.Add(this.contentLabel7);
			this.dSkinPanel5.Controls.Add(this.redStarLabel3);
			this.dSkinPanel5.Controls.Add(this.contentLabel6);
			this.dSkinPanel5.Controls.Add(this.redStarLabel2);
			this.dSkinPanel5.Controls.Add(this.btnType_GR);
			this.dSkinPanel5.Controls.Add(this.btnType_DW);
			this.dSkinPanel5.Controls.Add(this.contentLabel5);
			this.dSkinPanel5.Controls.Add(this.redStarLabel1);
			this.dSkinPanel5.Dock = DockStyle.Top;
			this.dSkinPanel5.Location = new Point(0, 0);
			this.dSkinPanel5.Name = "dSkinPanel5";
			this.dSkinPanel5.RightBottom = (Image)resources.GetObject("dSkinPanel5.RightBottom");
			this.dSkinPanel5.Size = new Size(840, 86);
			this.dSkinPanel5.TabIndex = 5;
			this.dSkinPanel5.Text = "dSkinPanel5";
			this.txtPayerName.BackColor = Color.White;
			this.txtPayerName.BitmapCache = false;
			this.txtPayerName.Location = new Point(160, 48);
			this.txtPayerName.Margin = new Padding(0);
			this.txtPayerName.Name = "txtPayerName";
			this.txtPayerName.PasswordChar = '\0';
			this.txtPayerName.RightBottom = (Image)resources.GetObject("txtPayerName.RightBottom");
			this.txtPayerName.Size = new Size(550, 32);
			this.txtPayerName.TabIndex = 14;
			this.txtPayerName.ToolTip = "";
			this.txtPayerName.WateText = "点击选择或输入此处开票";
			this.btnType_ZP.BaseColor = Color.Transparent;
			this.btnType_ZP.ButtonBorderColor = Color.FromArgb(207, 223, 254);
			this.btnType_ZP.ButtonBorderWidth = 1;
			this.btnType_ZP.Cursor = Cursors.Hand;
			this.btnType_ZP.DialogResult = DialogResult.None;
			this.btnType_ZP.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnType_ZP.HoverColor = Color.Empty;
			this.btnType_ZP.HoverImage = null;
			this.btnType_ZP.Location = new Point(338, 2);
			this.btnType_ZP.Name = "btnType_ZP";
			this.btnType_ZP.NormalImage = null;
			this.btnType_ZP.PressColor = Color.Empty;
			this.btnType_ZP.PressedImage = null;
			this.btnType_ZP.Radius = 10;
			this.btnType_ZP.ShowButtonBorder = true;
			this.btnType_ZP.Size = new Size(173, 35);
			this.btnType_ZP.TabIndex = 13;
			this.btnType_ZP.Text = "专票";
			this.btnType_ZP.TextAlign = ContentAlignment.MiddleCenter;
			this.btnType_ZP.TextPadding = 0;
			this.btnType_ZP.Visible = false;
			this.btnType_ZP.Click += new EventHandler(this.BtnType_ZP_Click);
			this.btnType_PP.BaseColor = Color.Transparent;
			this.btnType_PP.ButtonBorderColor = Color.FromArgb(13, 94, 250);
			this.btnType_PP.ButtonBorderWidth = 1;
			this.btnType_PP.Cursor = Cursors.Hand;
			this.btnType_PP.DialogResult = DialogResult.None;
			this.btnType_PP.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnType_PP.ForeColor = Color.FromArgb(13, 94, 250);
			this.btnType_PP.HoverColor = Color.Empty;
			this.btnType_PP.HoverImage = null;
			this.btnType_PP.Location = new Point(159, 2);
			this.btnType_PP.Name = "btnType_PP";
			this.btnType_PP.NormalImage = null;
			this.btnType_PP.PressColor = Color.Empty;
			this.btnType_PP.PressedImage = null;
			this.btnType_PP.Radius = 10;
			this.btnType_PP.ShowButtonBorder = true;
			this.btnType_PP.Size = new Size(173, 35);
			this.btnType_PP.TabIndex = 12;
			this.btnType_PP.Text = "普票";
			this.btnType_PP.TextAlign = ContentAlignment.MiddleCenter;
			this.btnType_PP.TextPadding = 0;
			this.btnType_PP.Click += new EventHandler(this.BtnType_PP_Click);
			this.contentLabel7.AutoEllipsis = true;
			this.contentLabel7.AutoSize = false;
			this.contentLabel7.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel7.ForeColor = Color.FromArgb(92, 92, 92);
			this.contentLabel7.Location = new Point(79, 54);
			this.contentLabel7.Margin = new Padding(0);
			this.contentLabel7.Name = "contentLabel7";
			this.contentLabel7.Size = new Size(77, 21);
			this.contentLabel7.TabIndex = 10;
			this.contentLabel7.Text = "抬头名称";
			this.contentLabel7.TextAlign = ContentAlignment.MiddleRight;
			this.contentLabel7.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.redStarLabel3.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel3.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel3.Location = new Point(67, 54);
			this.redStarLabel3.Margin = new Padding(0);
			this.redStarLabel3.Name = "redStarLabel3";
			this.redStarLabel3.Size = new Size(12, 21);
			this.redStarLabel3.TabIndex = 8;
			this.redStarLabel3.Text = "*";
			this.redStarLabel3.TextAlign = ContentAlignment.BottomCenter;
			this.contentLabel6.AutoEllipsis = true;
			this.contentLabel6.AutoSize = false;
			this.contentLabel6.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel6.ForeColor = Color.FromArgb(92, 92, 92);
			this.contentLabel6.Location = new Point(79, 10);
			this.contentLabel6.Margin = new Padding(0);
			this.contentLabel6.Name = "contentLabel6";
			this.contentLabel6.Size = new Size(77, 21);
			this.contentLabel6.TabIndex = 11;
			this.contentLabel6.Text = "抬头类型";
			this.contentLabel6.TextAlign = ContentAlignment.MiddleRight;
			this.contentLabel6.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.redStarLabel2.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel2.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel2.Location = new Point(67, 10);
			this.redStarLabel2.Margin = new Padding(0);
			this.redStarLabel2.Name = "redStarLabel2";
			this.redStarLabel2.Size = new Size(12, 21);
			this.redStarLabel2.TabIndex = 9;
			this.redStarLabel2.Text = "*";
			this.redStarLabel2.TextAlign = ContentAlignment.BottomCenter;
			this.btnType_GR.BaseColor = Color.Transparent;
			this.btnType_GR.ButtonBorderColor = Color.FromArgb(13, 94, 250);
			this.btnType_GR.ButtonBorderWidth = 1;
			this.btnType_GR.Cursor = Cursors.Hand;
			this.btnType_GR.DialogResult = DialogResult.None;
			this.btnType_GR.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnType_GR.HoverColor = Color.Empty;
			this.btnType_GR.HoverImage = null;
			this.btnType_GR.Location = new Point(732, 9);
			this.btnType_GR.Name = "btnType_GR";
			this.btnType_GR.NormalImage = null;
			this.btnType_GR.PressColor = Color.Empty;
			this.btnType_GR.PressedImage = null;
			this.btnType_GR.Radius = 10;
			this.btnType_GR.ShowButtonBorder = true;
			this.btnType_GR.Size = new Size(82, 35);
			this.btnType_GR.TabIndex = 7;
			this.btnType_GR.Text = "个人/非企业";
			this.btnType_GR.TextAlign = ContentAlignment.MiddleCenter;
			this.btnType_GR.TextPadding = 0;
			this.btnType_GR.Visible = false;
			this.btnType_GR.Click += new EventHandler(this.BtnType_GR_Click);
			this.btnType_DW.BaseColor = Color.Transparent;
			this.btnType_DW.ButtonBorderColor = Color.FromArgb(13, 94, 250);
			this.btnType_DW.ButtonBorderWidth = 1;
			this.btnType_DW.Cursor = Cursors.Hand;
			this.btnType_DW.DialogResult = DialogResult.None;
			this.btnType_DW.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnType_DW.ForeColor = Color.FromArgb(13, 94, 250);
			this.btnType_DW.HoverColor = Color.Empty;
			this.btnType_DW.HoverImage = null;
			this.btnType_DW.Location = new Point(638, 9);
			this.btnType_DW.Name = "btnType_DW";
			this.btnType_DW.NormalImage = null;
			this.btnType_DW.PressColor = Color.Empty;
			this.btnType_DW.PressedImage = null;
			this.btnType_DW.Radius = 10;
			this.btnType_DW.ShowButtonBorder = true;
			this.btnType_DW.Size = new Size(82, 35);
			this.btnType_DW.TabIndex = 6;
			this.btnType_DW.Text = "单位";
			this.btnType_DW.TextAlign = ContentAlignment.MiddleCenter;
			this.btnType_DW.TextPadding = 0;
			this.btnType_DW.Visible = false;
			this.btnType_DW.Click += new EventHandler(this.BtnType_DW_Click);
			this.contentLabel5.AutoEllipsis = true;
			this.contentLabel5.AutoSize = false;
			this.contentLabel5.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.contentLabel5.ForeColor = Color.FromArgb(92, 92, 92);
			this.contentLabel5.Location = new Point(558, 16);
			this.contentLabel5.Margin = new Padding(0);
			this.contentLabel5.Name = "contentLabel5";
			this.contentLabel5.Size = new Size(77, 21);
			this.contentLabel5.TabIndex = 5;
			this.contentLabel5.Text = "发票类型";
			this.contentLabel5.TextAlign = ContentAlignment.MiddleRight;
			this.contentLabel5.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			this.contentLabel5.Visible = false;
			this.redStarLabel1.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel1.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel1.Location = new Point(546, 16);
			this.redStarLabel1.Margin = new Padding(0);
			this.redStarLabel1.Name = "redStarLabel1";
			this.redStarLabel1.Size = new Size(12, 21);
			this.redStarLabel1.TabIndex = 4;
			this.redStarLabel1.Text = "*";
			this.redStarLabel1.TextAlign = ContentAlignment.BottomCenter;
			this.redStarLabel1.Visible = false;
			this.redStarLabel6.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.redStarLabel6.ForeColor = Color.FromArgb(255, 11, 11);
			this.redStarLabel6.Location = new Point(39, 8);
			this.redStarLabel6.Margin = new Padding(0);
			this.redStarLabel6.Name = "redStarLabel6";
			this.redStarLabel6.Size = new Size(12, 21);
			this.redStarLabel6.TabIndex = 9;
			this.redStarLabel6.Text = "*";
			this.redStarLabel6.TextAlign = ContentAlignment.BottomCenter;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(870, 624);
			this.CloseBox.Size = new Size(45, 45);
			base.Name = "frmToolInvoiceApply";
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = "申请纸质发票";
			this.mainPanel.ResumeLayout(false);
			this.dSkinPanel1.ResumeLayout(false);
			this.dSkinPanel2.ResumeLayout(false);
			this.dSkinPanel3.ResumeLayout(false);
			this.dSkinPanel3.PerformLayout();
			this.dSkinPanel4.ResumeLayout(false);
			this.dSkinPanel7.ResumeLayout(false);
			this.dSkinPanel7.PerformLayout();
			this.pnlInfoDW.ResumeLayout(false);
			this.pnlInfoDW.PerformLayout();
			this.dSkinPanel5.ResumeLayout(false);
			this.dSkinPanel5.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
