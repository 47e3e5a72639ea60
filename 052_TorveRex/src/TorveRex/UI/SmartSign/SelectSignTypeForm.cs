/*
 * Lets the user pick between two signing paths. Clicking the smart-sign picture passes licence,
 * login and CA-mode checks, then opens the H5 or the Poppler form according to
 * TBContext.BasicDB.PreSmartSignType. When that form returns OK, its results are copied into this
 * form's public fields, the matching event fires, and this dialog closes with OK. The normal-sign
 * picture opens a maximized SignfrmViewPDF instead, and this form always closes with OK once it
 * returns. Load shows the home form's mask layer and FormClosing hides it. The hover handlers swap
 * pictures, using VIP artwork while the child app is locked.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.UI.Properties;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.SmartSign
{
	public class SelectSignTypeForm : BaseForm
	{
		/// <summary>
		/// Lets each sign handler pass itself to Invoke when it is called off the UI thread.
		/// </summary>
		private delegate void H5SmartPDFSignCallBack(object sender, EventArgs e);

		private delegate void PopplerPDFSignCallBack(object sender, EventArgs e);

		protected DataView dataview;

		private static string ApplicationCode = "SmartSign";

		/// <summary>
		/// Copied from the chosen signing form only when it returns OK, in the same way as the
		/// fields below.
		/// </summary>
		public bool IsShowSignFrm;

		/// <summary>
		/// The H5 path stores list_epPdfSigns serialized to JSON; the Poppler path copies that
		/// form's own message text.
		/// </summary>
		public string CompletetSignMessage = "";

		public List<PopplerPDFSignEntity.CASealInfo> ListUsedSealInfo = new List<PopplerPDFSignEntity.CASealInfo>();

		public List<PopplerPDFSignEntity.PDFAndCatalog> ListPDFAndCatalogs = new List<PopplerPDFSignEntity.PDFAndCatalog>();

		private IContainer components;

		private DSkin.Controls.DSkinPanel pnlSmartSign;

		private DSkin.Controls.DSkinPanel pnlNormalSign;

		private DSkin.Controls.DSkinPictureBox PicSmartSign;

		private DSkin.Controls.DSkinPictureBox PicNormalSign;

		/// <summary>
		/// Raised after the result fields are filled and before DialogResult is set.
		/// </summary>
		public event EventHandler AfterPopplerPDFSignClickHandler;

		public event EventHandler AfterH5SmartSignClickHandler;

		public SelectSignTypeForm(DataView dv, TBContext TBContext)
		{
			InitializeComponent();
			// Sets the outer size after InitializeComponent set the client area to the same 630 by
			// 360.
			base.Size = new System.Drawing.Size(630, 360);
			dataview = dv;
			this.TBContext = TBContext;
		}

		private void SelectSignTypeForm_Load(object sender, EventArgs e)
		{
			// frmHomeBase can be null; FormClosing hides the mask that is shown here.
			if (frmHomeBase != null)
			{
				frmHomeBase.ShowMaskLayer();
			}
			// Only the locked state changes the image at load; otherwise the designer's
			// SmartSignOff picture stays.
			if (ModuleHelper.GetChildAppState(ApplicationCode, TBContext, Res.SmartSignPdfSign).ChildAppState == ModuleHelper.ChildAppState.Locked)
			{
				PicSmartSign.BackgroundImage = Resources.SmartSignVipOff;
			}
		}

		private void SelectSignTypeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (frmHomeBase != null)
			{
				frmHomeBase.HideMaskLayer();
			}
		}

		private void H5SmartPDFSign(object sender, EventArgs e)
		{
			// Marshals the call synchronously to the UI thread and returns, so the dialog below is
			// only created on the UI thread.
			if (base.InvokeRequired)
			{
				H5SmartPDFSignCallBack d = H5SmartPDFSign;
				Invoke(d, sender, e);
				return;
			}
			PreSmartSignForm psform = TBContext.Instance.GetExtType<PreSmartSignForm>(null);
			psform.TBContext = TBContext;
			psform.frmHomeBase = frmHomeBase;
			psform.StartPosition = FormStartPosition.CenterScreen;
			psform.dataView=dataview;
			// Any result other than OK leaves the fields unchanged and keeps this dialog open.
			if (psform.ShowDialog() == DialogResult.OK)
			{
				CompletetSignMessage = Bizlogic.Common.JSONHelper.JsonSerializer(psform.list_epPdfSigns);
				ListUsedSealInfo = psform.ListUsedSealInfo;
				IsShowSignFrm = psform.IsOpenSignfrm;
				ListPDFAndCatalogs = psform.ListPDFAndCatalogs;
				if (this.AfterH5SmartSignClickHandler != null)
				{
					this.AfterH5SmartSignClickHandler(sender, e);
				}
				// Setting DialogResult on a modal form closes it, so the caller reads the fields
				// after this point.
				base.DialogResult = DialogResult.OK;
			}
		}

		private void PopplerPDFSign(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				PopplerPDFSignCallBack d = PopplerPDFSign;
				Invoke(d, sender, e);
				return;
			}
			// The Poppler path mirrors the H5 one, except that the message text comes straight
			// from the form.
			TorveRex.UI.SmartSign.PopplerPDFSign pdfSign = TBContext.Instance.GetExtType<TorveRex.UI.SmartSign.PopplerPDFSign>(null);
			pdfSign.TBContext = TBContext;
			pdfSign.frmHomeBase = frmHomeBase;
			pdfSign.StartPosition = FormStartPosition.CenterScreen;
			pdfSign.dataView = dataview;
			if (pdfSign.ShowDialog() == DialogResult.OK)
			{
				CompletetSignMessage = pdfSign.CompletetSignMessage;
				ListUsedSealInfo = pdfSign.ListUsedSealInfo;
				IsShowSignFrm = pdfSign.IsOpenSignfrm;
				ListPDFAndCatalogs = pdfSign.ListPDFAndCatalogs;
				if (this.AfterPopplerPDFSignClickHandler != null)
				{
					this.AfterPopplerPDFSignClickHandler(sender, e);
				}
				base.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Order matters: the licence check comes first, then login, then the CA mode. A missing
		/// login opens the login prompt, and the flow goes on to the CA check only once the user
		/// is logged in.
		/// </summary>
		private void PicSmartSign_Click(object sender, EventArgs e)
		{
			if (!ModuleHelper.ChildAppCondition(TBContext, frmHomeBase, ApplicationCode, Res.SmartSignPdfSign, null))
			{
				return;
			}
			if (!AdvanceTBGlobalInfo.gUser.IsLogin)
			{
				frmHomeBase.ShowLogin();
				// Checked again because the login prompt can end without a login.
				if (!AdvanceTBGlobalInfo.gUser.IsLogin)
				{
					return;
				}
			}
			if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.None)
			{
				MsgBox.ShowInformation(Res.SmartSignSetBCANotice);
				return;
			}
			ModuleHelper.AddFunsLogByCode(TBContext, Res.SmartSignTabControlGJC2);
			// Only the exact values "H5" and "Popppler" open a form; any other value, null
			// included, does nothing after the usage log entry.
			string PreSmartSignType = TBContext.BasicDB.PreSmartSignType;
			if (PreSmartSignType == "H5")
			{
				H5SmartPDFSign(sender, e);
			}
			else if (PreSmartSignType == "Popppler")
			{
				PopplerPDFSign(sender, e);
			}
		}

		/// <summary>
		/// Runs no licence, login or CA checks, unlike the smart-sign path.
		/// </summary>
		protected virtual void PicNormalSign_Click(object sender, EventArgs e)
		{
			ModuleHelper.AddFunsLogByCode(TBContext, Res.SmartSignTabControlGJC);
			TorveRex.UI.GenBiaoShu.SignfrmViewPDF frm = TBContext.GetExtType<TorveRex.UI.GenBiaoShu.SignfrmViewPDF>(dataview, TBContext);
			frm.frmHomeBase = frmHomeBase;
			frm.IsQianZhang = true;
			frm.Text = Res.COM_PicEquipment;
			frm.WindowState = FormWindowState.Maximized;
			// True only when the sender's text is "ShowSignCheckNode"; a null sender or any other
			// sender leaves it false.
			frm.ShowSignCheckNode = sender != null && sender.ToString().Equals("ShowSignCheckNode");
			frm.ShowDialog();
			// Set to OK whatever the viewer returned.
			base.DialogResult = DialogResult.OK;
		}

		private void PicSmartSign_MouseEnter(object sender, EventArgs e)
		{
			// The default hover image is set first and then replaced with the VIP version when
			// locked; the lock state is looked up on every hover.
			PicSmartSign.BackgroundImage = Resources.SmartSignOn;
			if (ModuleHelper.GetChildAppState(ApplicationCode, TBContext, Res.SmartSignPdfSign).ChildAppState == ModuleHelper.ChildAppState.Locked)
			{
				PicSmartSign.BackgroundImage = Resources.SmartSignVipOn;
			}
		}

		private void PicSmartSign_MouseLeave(object sender, EventArgs e)
		{
			PicSmartSign.BackgroundImage = Resources.SmartSignOff;
			if (ModuleHelper.GetChildAppState(ApplicationCode, TBContext, Res.SmartSignPdfSign).ChildAppState == ModuleHelper.ChildAppState.Locked)
			{
				PicSmartSign.BackgroundImage = Resources.SmartSignVipOff;
			}
		}

		private void PicNormalSign_MouseEnter(object sender, EventArgs e)
		{
			PicNormalSign.BackgroundImage = Resources.NormalSignOn;
		}

		private void PicNormalSign_MouseLeave(object sender, EventArgs e)
		{
			PicNormalSign.BackgroundImage = Resources.NormalSignOff;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.UI.SmartSign.SelectSignTypeForm));
			this.pnlSmartSign = new DSkin.Controls.DSkinPanel();
			this.pnlNormalSign = new DSkin.Controls.DSkinPanel();
			this.PicNormalSign = new DSkin.Controls.DSkinPictureBox();
			this.PicSmartSign = new DSkin.Controls.DSkinPictureBox();
			this.mainPanel.SuspendLayout();
			this.pnlSmartSign.SuspendLayout();
			this.pnlNormalSign.SuspendLayout();
			this.SuspendLayout();
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.panTop.Size = new System.Drawing.Size(630, 48);
			this.mainPanel.BackgroundImage = TorveRex.UI.Properties.Resources.SmartSignEquityBkg;
			this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mainPanel.Controls.Add(this.pnlSmartSign);
			this.mainPanel.Controls.Add(this.pnlNormalSign);
			this.mainPanel.Padding = new System.Windows.Forms.Padding(15);
			this.mainPanel.Size = new System.Drawing.Size(630, 312);
			this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
			this.pnlSmartSign.BackColor = System.Drawing.Color.Transparent;
			this.pnlSmartSign.Controls.Add(this.PicSmartSign);
			this.pnlSmartSign.Cursor = System.Windows.Forms.Cursors.Default;
			this.pnlSmartSign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSmartSign.Location = new System.Drawing.Point(15, 15);
			this.pnlSmartSign.Name = TorveRex.Res_Strings.SmartSignTabControlGJC;
			this.pnlSmartSign.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSmartSign.RightBottom")));
			this.pnlSmartSign.Size = new System.Drawing.Size(356, 282);
			this.pnlSmartSign.TabIndex = 0;
			this.pnlSmartSign.Text = TorveRex.Res_Strings.COM365;
			this.pnlNormalSign.BackColor = System.Drawing.Color.Transparent;
			this.pnlNormalSign.Controls.Add(this.PicNormalSign);
			this.pnlNormalSign.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlNormalSign.Location = new System.Drawing.Point(371, 15);
			this.pnlNormalSign.Name = TorveRex.Res_Strings.SmartSignTabControlGJC2;
			this.pnlNormalSign.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNormalSign.RightBottom")));
			this.pnlNormalSign.Size = new System.Drawing.Size(244, 282);
			this.pnlNormalSign.TabIndex = 1;
			this.pnlNormalSign.Text = TorveRex.Res_Strings.COM_PicEquipment;
			this.PicNormalSign.BackgroundImage = TorveRex.UI.Properties.Resources.NormalSignOff;
			this.PicNormalSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.PicNormalSign.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PicNormalSign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PicNormalSign.Image = null;
			this.PicNormalSign.Images = new System.Drawing.Image[1]
			{
				null
			};
			this.PicNormalSign.Location = new System.Drawing.Point(0, 0);
			this.PicNormalSign.Name = TorveRex.Res_Strings.SmartSignTabControlGJC2;
			this.PicNormalSign.Size = new System.Drawing.Size(244, 282);
			this.PicNormalSign.TabIndex = 0;
			this.PicNormalSign.Text = TorveRex.Res_Strings.COM365;
			this.PicNormalSign.Click += new System.EventHandler(PicNormalSign_Click);
			this.PicNormalSign.MouseEnter += new System.EventHandler(PicNormalSign_MouseEnter);
			this.PicNormalSign.MouseLeave += new System.EventHandler(PicNormalSign_MouseLeave);
			this.PicSmartSign.BackgroundImage = TorveRex.UI.Properties.Resources.SmartSignOff;
			this.PicSmartSign.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.PicSmartSign.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PicSmartSign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PicSmartSign.Image = null;
			this.PicSmartSign.Images = new System.Drawing.Image[1]
			{
				null
			};
			this.PicSmartSign.Location = new System.Drawing.Point(0, 0);
			this.PicSmartSign.Name = TorveRex.Res_Strings.SmartSignTabControlGJC;
			this.PicSmartSign.Size = new System.Drawing.Size(356, 282);
			this.PicSmartSign.TabIndex = 0;
			this.PicSmartSign.Text = TorveRex.Res_Strings.COM169;
			this.PicSmartSign.Click += new System.EventHandler(PicSmartSign_Click);
			this.PicSmartSign.MouseEnter += new System.EventHandler(PicSmartSign_MouseEnter);
			this.PicSmartSign.MouseLeave += new System.EventHandler(PicSmartSign_MouseLeave);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(630, 360);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = TorveRex.Res_Strings.SmartSignTabControlGJC;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = TorveRex.Res_Strings.COM171;
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(SelectSignTypeForm_FormClosing);
			base.Load += new System.EventHandler(SelectSignTypeForm_Load);
			this.mainPanel.ResumeLayout(false);
			this.pnlSmartSign.ResumeLayout(false);
			this.pnlNormalSign.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
