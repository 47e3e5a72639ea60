/*
 * Shows the status of a payment order and lets the user pay, refresh or close. On load, and again
 * from BtnResult, it fetches the status with Service_TPOrder.GetOrderStatus and stores it in
 * payInfo. A failed query shows an error and closes the form with Cancel. Otherwise the form shows
 * the amount and switches panels: an unpaid order shows the notice panel, and a paid order shows
 * the pay time and pnlButton2. The pay buttons open payInfo.ZhiFuUrl in a browser and switch to
 * pnlButton3, so they rely on a successful query having set payInfo.
 */
using TalreNex.Controls;
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using System;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.PaymentChoose
{
	public partial class frmPaymentResult : TorveRex.BaseForm
	{
		/// <summary>
		/// Replaced on every status query, so it always holds the latest order status that the pay
		/// buttons read.
		/// </summary>
		public PaymentInfo payInfo;

		private DSkin.Controls.DSkinTableLayoutPanel tableInfo;

		private ContentLabel lblPayTime;

		private ContentLabel lblPayTime0;

		private ContentLabel lblJinE;

		private ContentLabel lblJinE0;

		private ContentLabel lblBiaoDuan;

		private ContentLabel lblBiaoDuan0;

		private ContentLabel lblFW;

		private ContentLabel lblFW0;

		private DSkin.Controls.DSkinPanel pnlNotice;

		private ContentLabel contentLabel2;

		private ContentLabel contentLabel1;

		private WhiteBlueButton btnCancel;

		private BlueButton btnToPay2;

		private DSkin.Controls.DSkinPanel pnlButton1;

		private WhiteBlueButton btnResult;

		private BlueButton btnToPay;

		private DSkin.Controls.DSkinPanel pnlButton2;

		private BlueButton btnSuccess;

		private DSkin.Controls.DSkinPanel pnlButton3;

		private WhiteBlueButton btnPaying;

		private ContentLabel lblExNotice;

		public frmPaymentResult()
		{
			this.InitializeComponent();
		}

		private void FrmPayment_Load(object sender, EventArgs e)
		{
			this.lblBiaoDuan.Text = base.TBContext.ProjectFileInfo.CurrentProject.GCMC;
			this.payInfo = new Service_TPOrder().GetOrderStatus(base.TBContext);
			// A null result and a false RestResult both count as failure.
			bool flag = this.payInfo == null || !this.payInfo.RestResult;
			if (flag)
			{
				// Shows ReturnMsg when it has text, and otherwise a fixed fallback message.
				AlvorioWinLib.Common.MsgBox.ShowError((this.payInfo == null || string.IsNullOrEmpty(this.payInfo.ReturnMsg)) ? "接口异常" : this.payInfo.ReturnMsg);
				// Setting DialogResult closes a modal form, so the layout code below never runs
				// after a failure.
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			this.lblJinE.Text = this.payInfo.JinEInfo;
			bool flag2 = !this.payInfo.PaidSuccess;
			if (flag2)
			{
				// Unpaid order: all three button panels are hidden and only the notice panel
				// shows.
				this.pnlButton1.Visible = false;
				this.pnlButton2.Visible = false;
				this.pnlButton3.Visible = false;
				this.pnlNotice.Visible = true;
				this.tableInfo.Visible = false;
			}
			else
			{
				this.lblPayTime.Text = this.payInfo.ZhiFuDate;
				this.pnlButton1.Visible = false;
				this.pnlButton2.Visible = true;
				this.pnlButton3.Visible = false;
				this.pnlNotice.Visible = false;
				this.lblPayTime0.Visible = true;
				this.lblPayTime.Visible = true;
				this.lblJinE0.Text = "交易金额：";
				// Gives row 3 the same height as row 2 so it shows; BtnToPay2_Click sets it back
				// to 0.
				this.tableInfo.RowStyles[3].Height = this.tableInfo.RowStyles[2].Height;
			}
		}

		/// <summary>
		/// Switches to pnlButton3 before launching the browser at the order's payment URL.
		/// </summary>
		private void BtnToPay_Click(object sender, EventArgs e)
		{
			this.pnlButton1.Visible = false;
			this.pnlButton2.Visible = false;
			this.pnlButton3.Visible = true;
			ComFunction.CallWebBrowserRun(this.payInfo.ZhiFuUrl, false);
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Repeats the load query and layout with fresh status, so a payment made in the browser
		/// can show up here.
		/// </summary>
		private void BtnResult_Click(object sender, EventArgs e)
		{
			this.payInfo = new Service_TPOrder().GetOrderStatus(base.TBContext);
			bool flag = this.payInfo == null || !this.payInfo.RestResult;
			if (flag)
			{
				AlvorioWinLib.Common.MsgBox.ShowError((this.payInfo == null || string.IsNullOrEmpty(this.payInfo.ReturnMsg)) ? "接口异常" : this.payInfo.ReturnMsg);
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			this.lblJinE.Text = this.payInfo.JinEInfo;
			bool flag2 = !this.payInfo.PaidSuccess;
			if (flag2)
			{
				this.pnlButton1.Visible = false;
				this.pnlButton2.Visible = false;
				this.pnlButton3.Visible = false;
				this.pnlNotice.Visible = true;
				this.tableInfo.Visible = false;
			}
			else
			{
				this.lblPayTime.Text = this.payInfo.ZhiFuDate;
				this.pnlButton1.Visible = false;
				this.pnlButton2.Visible = true;
				this.pnlButton3.Visible = false;
				this.pnlNotice.Visible = false;
				this.lblPayTime0.Visible = true;
				this.lblPayTime.Visible = true;
				this.lblJinE0.Text = "交易金额：";
				this.tableInfo.RowStyles[3].Height = this.tableInfo.RowStyles[2].Height;
			}
		}

		private void BtnSuccess_Click(object sender, EventArgs e)
		{
			// OK is only returned from this button, which sits on the panel shown once payment
			// succeeded.
			this.DialogResult = DialogResult.OK;
		}

		private void BtnToPay2_Click(object sender, EventArgs e)
		{
			ComFunction.CallWebBrowserRun(this.payInfo.ZhiFuUrl, false);
			this.pnlButton1.Visible = false;
			this.pnlButton2.Visible = false;
			this.pnlButton3.Visible = true;
			this.pnlNotice.Visible = false;
			this.lblPayTime0.Visible = false;
			this.lblPayTime.Visible = false;
			this.tableInfo.Visible = true;
			// Collapses row 3 and hides the pay-time labels while payment is still in progress.
			this.tableInfo.RowStyles[3].Height = 0f;
		}

		public virtual void setNoticeText()
		{
			// Clears the extra notice; a derived form can override this to supply its own text.
			this.lblExNotice.Text = "";
		}
	}
}
