/*
 * A payment dialog for the current project's order, driven by a PaymentInfo that the caller
 * assigns before showing the form. On load it closes at once on a missing or failed result;
 * otherwise it picks an unpaid layout (pay and check-status buttons) or a paid layout (confirm
 * button plus a payment-time row). Paying opens the payment URL in a browser and shows a waiting
 * panel. Checking status replaces payInfo with a fresh query and then shows the paid layout, a
 * retry notice, or closes with Cancel. Only the confirm button returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;



namespace TorveRex.UI.GenBiaoShu
{
    public class frmPayment : BaseForm
    {
        /// <summary>
        /// Must be set before Load runs, because Load reads it without a fallback; BtnResult_Click
        /// later overwrites it with the latest order status.
        /// </summary>
        public PaymentInfo payInfo;
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinTableLayoutPanel tableInfo;
        private DSkin.Controls.DSkinPanel pnlNotice;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private TalreNex.Controls.WhiteBlueButton btnCancel;
        private TalreNex.Controls.BlueButton btnToPay2;
        private DSkin.Controls.DSkinPanel pnlButton1;
        private TalreNex.Controls.WhiteBlueButton btnResult;
        private TalreNex.Controls.BlueButton btnToPay;
        private TalreNex.Controls.BlueButton btnSuccess;
        private TalreNex.Controls.ContentLabel lblPayTime;
        private TalreNex.Controls.ContentLabel lblPayTime0;
        private TalreNex.Controls.ContentLabel lblJinE;
        private TalreNex.Controls.ContentLabel lblJinE0;
        private TalreNex.Controls.ContentLabel lblBiaoDuan;
        private TalreNex.Controls.ContentLabel lblBiaoDuan0;
        private TalreNex.Controls.ContentLabel lblFW;
        private TalreNex.Controls.ContentLabel lblFW0;
        private DSkin.Controls.DSkinPanel pnlButton2;
        private DSkin.Controls.DSkinPanel pnlButton3;
        private TalreNex.Controls.WhiteBlueButton btnPaying;
        private TalreNex.Controls.ContentLabel lblExNotice;
        public frmPayment()
        {
            InitializeComponent();
        }
        private void FrmPayment_Load(object sender, EventArgs e)
        {

            // Setting DialogResult inside Load closes the modal dialog right after it opens, so
            // the caller gets Cancel without any data being shown.
            if (payInfo == null || payInfo.RestResult == false || this.TBContext.ProjectFileInfo == null || this.TBContext.ProjectFileInfo.CurrentProject == null)
            {//报价失败
                DialogResult = DialogResult.Cancel;
                return;
            }
            lblBiaoDuan.Text = this.TBContext.ProjectFileInfo.CurrentProject.GCMC;
            lblJinE.Text = payInfo.JinEInfo;
            lblPayTime.Text = payInfo.ZhiFuDate;
            if (payInfo.PaidSuccess == false)
            {//初始
                pnlButton1.Visible = true;
                pnlButton2.Visible = false;
                pnlButton3.Visible = false;
                pnlNotice.Visible = false;
                lblPayTime0.Visible = false;
                lblPayTime.Visible = false;
                // Row 3 holds the payment-time labels; a height of 0 collapses it so the unpaid
                // view shows only three rows.
                tableInfo.RowStyles[3].Height = 0;
            }
            else
            {//已支付
                pnlButton1.Visible = false;
                pnlButton2.Visible = true;
                pnlNotice.Visible = false;
                pnlButton3.Visible = false;
                lblPayTime0.Visible = true;
                lblPayTime.Visible = true;
                // Copying row 2's height restores the time row to the same size as the amount row,
                // for example 25 percent each.
                tableInfo.RowStyles[3].Height = tableInfo.RowStyles[2].Height;
            }

            // Called last so an override can fill lblExNotice after the layout is chosen; the base
            // version clears it.
            setNoticeText();

        }

        /// <summary>
        /// pnlButton3's only button is also wired to BtnResult_Click, so after paying in the
        /// browser the user confirms through the same status query.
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
            DialogResult = DialogResult.Cancel;
        }

        private void BtnResult_Click(object sender, EventArgs e)
        {
            // A new service object is built per query, and the result replaces payInfo, so a later
            // BtnToPay2_Click uses this result's ZhiFuUrl.
            this.payInfo = new Service_TPOrder().GetOrderStatus(this.TBContext);
            if (this.payInfo == null || this.payInfo.RestResult == false)
            {//查询失败
                // Uses the service's own message when one exists, otherwise a fixed error text.
                MsgBox.ShowError(this.payInfo == null || string.IsNullOrEmpty(this.payInfo.ReturnMsg) ? "保函获取失败（E0047）" : this.payInfo.ReturnMsg);
                DialogResult = DialogResult.Cancel;
                return;
            }
            this.lblJinE.Text = this.payInfo.JinEInfo;
            // When the order is still unpaid, the table and all button panels are hidden, leaving
            // pnlNotice to offer paying again or cancelling.
            if (this.payInfo.PaidSuccess == false)
            {
                this.pnlButton1.Visible = false;
                this.pnlButton2.Visible = false;
                this.pnlButton3.Visible = false;
                this.pnlNotice.Visible = true;
                this.tableInfo.Visible = false;
                return;

            }
            this.lblPayTime.Text = this.payInfo.ZhiFuDate;
            this.pnlButton1.Visible = false;
            this.pnlButton2.Visible = true;
            this.pnlButton3.Visible = false;
            this.pnlNotice.Visible = false;
            this.lblPayTime0.Visible = true;
            this.lblPayTime.Visible = true;
            this.lblJinE0.Text = "投保金额";
            this.tableInfo.RowStyles[3].Height = tableInfo.RowStyles[2].Height;

        }

        private void BtnSuccess_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Retrying from the notice reopens the browser, brings the table back with the time row
        /// collapsed, and shows the waiting panel again.
        /// </summary>
        private void BtnToPay2_Click(object sender, EventArgs e)
        {
            ComFunction.CallWebBrowserRun(this.payInfo.ZhiFuUrl,false);
            this.pnlButton1.Visible = false;
            this.pnlButton2.Visible = false;
            this.pnlButton3.Visible = true;
            this.pnlNotice.Visible = false;
            this.lblPayTime0.Visible = false;
            this.lblPayTime.Visible = false;
            this.tableInfo.Visible = true;
            this.tableInfo.RowStyles[3].Height = 0;
        }

        /// <summary>
        /// Virtual hook that subclasses can override to show red text under the unpaid buttons.
        /// </summary>
        public virtual void setNoticeText()
        {
            this.lblExNotice.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All panels dock Top in mainPanel. The designer locations show tableInfo first, then
        /// pnlButton1, pnlButton2, pnlNotice and pnlButton3, and a hidden panel takes no space, so
        /// toggling Visible restacks the view.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayment));
            this.tableInfo = new DSkin.Controls.DSkinTableLayoutPanel();
            this.lblPayTime = new TalreNex.Controls.ContentLabel();
            this.lblPayTime0 = new TalreNex.Controls.ContentLabel();
            this.lblJinE = new TalreNex.Controls.ContentLabel();
            this.lblJinE0 = new TalreNex.Controls.ContentLabel();
            this.lblBiaoDuan = new TalreNex.Controls.ContentLabel();
            this.lblBiaoDuan0 = new TalreNex.Controls.ContentLabel();
            this.lblFW = new TalreNex.Controls.ContentLabel();
            this.lblFW0 = new TalreNex.Controls.ContentLabel();
            this.btnToPay = new TalreNex.Controls.BlueButton();
            this.btnResult = new TalreNex.Controls.WhiteBlueButton();
            this.btnSuccess = new TalreNex.Controls.BlueButton();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.pnlButton1 = new DSkin.Controls.DSkinPanel();
            this.lblExNotice = new TalreNex.Controls.ContentLabel();
            this.btnCancel = new TalreNex.Controls.WhiteBlueButton();
            this.btnToPay2 = new TalreNex.Controls.BlueButton();
            this.pnlNotice = new DSkin.Controls.DSkinPanel();
            this.pnlButton2 = new DSkin.Controls.DSkinPanel();
            this.pnlButton3 = new DSkin.Controls.DSkinPanel();
            this.btnPaying = new TalreNex.Controls.WhiteBlueButton();
            this.mainPanel.SuspendLayout();
            this.tableInfo.SuspendLayout();
            this.pnlButton1.SuspendLayout();
            this.pnlNotice.SuspendLayout();
            this.pnlButton2.SuspendLayout();
            this.pnlButton3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(488, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlButton3);
            this.mainPanel.Controls.Add(this.pnlNotice);
            this.mainPanel.Controls.Add(this.pnlButton2);
            this.mainPanel.Controls.Add(this.pnlButton1);
            this.mainPanel.Controls.Add(this.tableInfo);
            this.mainPanel.Padding = new Padding(20);
            this.mainPanel.Size = new Size(488, 236);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // tableInfo
            // 
            this.tableInfo.BackColor = Color.Transparent;
            this.tableInfo.BitmapCache = false;
            this.tableInfo.ColumnCount = 2;
            this.tableInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32.36607F));
            this.tableInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67.63393F));
            this.tableInfo.Controls.Add(this.lblPayTime, 1, 3);
            this.tableInfo.Controls.Add(this.lblPayTime0, 0, 3);
            this.tableInfo.Controls.Add(this.lblJinE, 1, 2);
            this.tableInfo.Controls.Add(this.lblJinE0, 0, 2);
            this.tableInfo.Controls.Add(this.lblBiaoDuan, 1, 1);
            this.tableInfo.Controls.Add(this.lblBiaoDuan0, 0, 1);
            this.tableInfo.Controls.Add(this.lblFW, 1, 0);
            this.tableInfo.Controls.Add(this.lblFW0, 0, 0);
            this.tableInfo.Dock = DockStyle.Top;
            this.tableInfo.Location = new Point(20, 20);
            this.tableInfo.Name = "tableInfo";
            this.tableInfo.RightBottom = (Image)resources.GetObject("tableInfo.RightBottom");
            this.tableInfo.RowCount = 4;
            this.tableInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableInfo.Size = new Size(448, 150);
            this.tableInfo.TabIndex = 0;
            // 
            // lblPayTime
            // 
            this.lblPayTime.AutoEllipsis = true;
            this.lblPayTime.AutoSize = false;
            this.lblPayTime.Dock = DockStyle.Fill;
            this.lblPayTime.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblPayTime.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblPayTime.Location = new Point(144, 111);
            this.lblPayTime.Margin = new Padding(0);
            this.lblPayTime.Name = "lblPayTime";
            this.lblPayTime.Size = new Size(304, 39);
            this.lblPayTime.TabIndex = 7;
            this.lblPayTime.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPayTime.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblPayTime0
            // 
            this.lblPayTime0.AutoEllipsis = true;
            this.lblPayTime0.AutoSize = false;
            this.lblPayTime0.Dock = DockStyle.Fill;
            this.lblPayTime0.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblPayTime0.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblPayTime0.Location = new Point(0, 111);
            this.lblPayTime0.Margin = new Padding(0);
            this.lblPayTime0.Name = "lblPayTime0";
            this.lblPayTime0.Size = new Size(144, 39);
            this.lblPayTime0.TabIndex = 6;
            this.lblPayTime0.Text = "";
            this.lblPayTime0.TextAlign = ContentAlignment.MiddleRight;
            this.lblPayTime0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblJinE
            // 
            this.lblJinE.AutoEllipsis = true;
            this.lblJinE.AutoSize = false;
            this.lblJinE.Dock = DockStyle.Fill;
            this.lblJinE.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblJinE.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblJinE.Location = new Point(144, 74);
            this.lblJinE.Margin = new Padding(0);
            this.lblJinE.Name = "lblJinE";
            this.lblJinE.Size = new Size(304, 37);
            this.lblJinE.TabIndex = 5;
            this.lblJinE.TextAlign = ContentAlignment.MiddleLeft;
            this.lblJinE.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblJinE0
            // 
            this.lblJinE0.AutoEllipsis = true;
            this.lblJinE0.AutoSize = false;
            this.lblJinE0.Dock = DockStyle.Fill;
            this.lblJinE0.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblJinE0.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblJinE0.Location = new Point(0, 74);
            this.lblJinE0.Margin = new Padding(0);
            this.lblJinE0.Name = "lblJinE0";
            this.lblJinE0.Size = new Size(144, 37);
            this.lblJinE0.TabIndex = 4;
            this.lblJinE0.Text = "";
            this.lblJinE0.TextAlign = ContentAlignment.MiddleRight;
            this.lblJinE0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblBiaoDuan
            // 
            this.lblBiaoDuan.AutoEllipsis = true;
            this.lblBiaoDuan.AutoSize = false;
            this.lblBiaoDuan.Dock = DockStyle.Fill;
            this.lblBiaoDuan.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblBiaoDuan.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblBiaoDuan.Location = new Point(144, 37);
            this.lblBiaoDuan.Margin = new Padding(0);
            this.lblBiaoDuan.Name = "lblBiaoDuan";
            this.lblBiaoDuan.Size = new Size(304, 37);
            this.lblBiaoDuan.TabIndex = 3;
            this.lblBiaoDuan.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBiaoDuan.TextInnerPadding = new Padding(0, 8, 0, 8);
            this.lblBiaoDuan.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblBiaoDuan0
            // 
            this.lblBiaoDuan0.AutoEllipsis = true;
            this.lblBiaoDuan0.AutoSize = false;
            this.lblBiaoDuan0.Dock = DockStyle.Fill;
            this.lblBiaoDuan0.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblBiaoDuan0.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblBiaoDuan0.Location = new Point(0, 37);
            this.lblBiaoDuan0.Margin = new Padding(0);
            this.lblBiaoDuan0.Name = "lblBiaoDuan0";
            this.lblBiaoDuan0.Size = new Size(144, 37);
            this.lblBiaoDuan0.TabIndex = 2;
            this.lblBiaoDuan0.Text = "";
            this.lblBiaoDuan0.TextAlign = ContentAlignment.MiddleRight;
            this.lblBiaoDuan0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFW
            // 
            this.lblFW.AutoEllipsis = true;
            this.lblFW.AutoSize = false;
            this.lblFW.Dock = DockStyle.Fill;
            this.lblFW.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblFW.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblFW.Location = new Point(144, 0);
            this.lblFW.Margin = new Padding(0);
            this.lblFW.Name = "lblFW";
            this.lblFW.Size = new Size(304, 37);
            this.lblFW.TabIndex = 1;
            this.lblFW.Text = "";
            this.lblFW.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFW.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblFW0
            // 
            this.lblFW0.AutoEllipsis = true;
            this.lblFW0.AutoSize = false;
            this.lblFW0.Dock = DockStyle.Fill;
            this.lblFW0.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblFW0.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblFW0.Location = new Point(0, 0);
            this.lblFW0.Margin = new Padding(0);
            this.lblFW0.Name = "lblFW0";
            this.lblFW0.Size = new Size(144, 37);
            this.lblFW0.TabIndex = 0;
            this.lblFW0.Text = "";
            this.lblFW0.TextAlign = ContentAlignment.MiddleRight;
            this.lblFW0.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnToPay
            // 
            this.btnToPay.Anchor = AnchorStyles.Top;
            this.btnToPay.AutoSize = false;
            this.btnToPay.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnToPay.ButtonBorderWidth = 1;
            this.btnToPay.Cursor = Cursors.Hand;
            this.btnToPay.DialogResult = DialogResult.None;
            this.btnToPay.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnToPay.DuiBackgroundRender.Radius = 4;
            this.btnToPay.DuiBackgroundRender.RenderBorders = true;
            this.btnToPay.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnToPay.ForeColor = Color.White;
            this.btnToPay.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnToPay.HoverImage = null;
            this.btnToPay.Location = new Point(98, 6);
            this.btnToPay.Margin = new Padding(0);
            this.btnToPay.Name = "btnToPay";
            this.btnToPay.NormalImage = null;
            this.btnToPay.PressColor = Color.FromArgb(72, 128, 255);
            this.btnToPay.PressedImage = null;
            this.btnToPay.Radius = 4;
            this.btnToPay.ShowButtonBorder = true;
            this.btnToPay.Size = new Size(118, 32);
            this.btnToPay.TabIndex = 0;
            this.btnToPay.Text = "";
            this.btnToPay.TextAlign = ContentAlignment.MiddleCenter;
            this.btnToPay.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnToPay.TextPadding = 0;
            this.btnToPay.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnToPay.Click += new EventHandler(this.BtnToPay_Click);
            // 
            // btnResult
            // 
            this.btnResult.Anchor = AnchorStyles.Top;
            this.btnResult.AutoSize = false;
            this.btnResult.ButtonBorderWidth = 1;
            this.btnResult.Cursor = Cursors.Hand;
            this.btnResult.DialogResult = DialogResult.None;
            this.btnResult.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnResult.DuiBackgroundRender.Radius = 4;
            this.btnResult.DuiBackgroundRender.RenderBorders = true;
            this.btnResult.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnResult.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnResult.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnResult.HoverImage = null;
            this.btnResult.Location = new Point(232, 6);
            this.btnResult.Margin = new Padding(0);
            this.btnResult.Name = "btnResult";
            this.btnResult.NormalImage = null;
            this.btnResult.PressColor = Color.FromArgb(245, 248, 255);
            this.btnResult.PressedImage = null;
            this.btnResult.Radius = 4;
            this.btnResult.ShowButtonBorder = true;
            this.btnResult.Size = new Size(118, 32);
            this.btnResult.TabIndex = 0;
            this.btnResult.Text = "";
            this.btnResult.TextAlign = ContentAlignment.MiddleCenter;
            this.btnResult.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnResult.TextPadding = 0;
            this.btnResult.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnResult.Click += new EventHandler(this.BtnResult_Click);
            // 
            // btnSuccess
            // 
            this.btnSuccess.Anchor = AnchorStyles.Bottom;
            this.btnSuccess.AutoSize = false;
            this.btnSuccess.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnSuccess.ButtonBorderWidth = 1;
            this.btnSuccess.Cursor = Cursors.Hand;
            this.btnSuccess.DialogResult = DialogResult.None;
            this.btnSuccess.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnSuccess.DuiBackgroundRender.Radius = 4;
            this.btnSuccess.DuiBackgroundRender.RenderBorders = true;
            this.btnSuccess.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSuccess.ForeColor = Color.White;
            this.btnSuccess.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnSuccess.HoverImage = null;
            this.btnSuccess.Location = new Point(96, 6);
            this.btnSuccess.Margin = new Padding(0);
            this.btnSuccess.Name = "btnSuccess";
            this.btnSuccess.NormalImage = null;
            this.btnSuccess.PressColor = Color.FromArgb(72, 128, 255);
            this.btnSuccess.PressedImage = null;
            this.btnSuccess.Radius = 4;
            this.btnSuccess.ShowButtonBorder = true;
            this.btnSuccess.Size = new Size(254, 32);
            this.btnSuccess.TabIndex = 0;
            this.btnSuccess.Text = "";
            this.btnSuccess.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSuccess.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnSuccess.TextPadding = 0;
            this.btnSuccess.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSuccess.Click += new EventHandler(this.BtnSuccess_Click);
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = DockStyle.Top;
            this.contentLabel1.Font = new Font("", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new Point(0, 0);
            this.contentLabel1.Margin = new Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new Size(448, 66);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "";
            this.contentLabel1.TextAlign = ContentAlignment.MiddleCenter;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Dock = DockStyle.Top;
            this.contentLabel2.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = Color.FromArgb(92, 92, 92);
            this.contentLabel2.Location = new Point(0, 66);
            this.contentLabel2.Margin = new Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new Size(448, 66);
            this.contentLabel2.TabIndex = 2;
            this.contentLabel2.Text = "";
            this.contentLabel2.TextAlign = ContentAlignment.MiddleCenter;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlButton1
            // 
            this.pnlButton1.BackColor = Color.Transparent;
            this.pnlButton1.Controls.Add(this.lblExNotice);
            this.pnlButton1.Controls.Add(this.btnResult);
            this.pnlButton1.Controls.Add(this.btnToPay);
            this.pnlButton1.Dock = DockStyle.Top;
            this.pnlButton1.Location = new Point(20, 170);
            this.pnlButton1.Name = "pnlButton1";
            this.pnlButton1.RightBottom = (Image)resources.GetObject("pnlButton1.RightBottom");
            this.pnlButton1.Size = new Size(448, 59);
            this.pnlButton1.TabIndex = 3;
            this.pnlButton1.Text = "";
            // 
            // lblExNotice
            // 
            this.lblExNotice.AutoEllipsis = true;
            this.lblExNotice.AutoSize = false;
            this.lblExNotice.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblExNotice.ForeColor = Color.Red;
            this.lblExNotice.Location = new Point(18, 39);
            this.lblExNotice.Margin = new Padding(0);
            this.lblExNotice.Name = "lblExNotice";
            this.lblExNotice.Size = new Size(415, 19);
            this.lblExNotice.TabIndex = 1;
            this.lblExNotice.TextAlign = ContentAlignment.TopCenter;
            this.lblExNotice.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top;
            this.btnCancel.AutoSize = false;
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DialogResult = DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new Point(233, 139);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new Size(118, 32);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // btnToPay2
            // 
            this.btnToPay2.Anchor = AnchorStyles.Top;
            this.btnToPay2.AutoSize = false;
            this.btnToPay2.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnToPay2.ButtonBorderWidth = 1;
            this.btnToPay2.Cursor = Cursors.Hand;
            this.btnToPay2.DialogResult = DialogResult.None;
            this.btnToPay2.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnToPay2.DuiBackgroundRender.Radius = 4;
            this.btnToPay2.DuiBackgroundRender.RenderBorders = true;
            this.btnToPay2.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnToPay2.ForeColor = Color.White;
            this.btnToPay2.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnToPay2.HoverImage = null;
            this.btnToPay2.Location = new Point(97, 139);
            this.btnToPay2.Margin = new Padding(0);
            this.btnToPay2.Name = "btnToPay2";
            this.btnToPay2.NormalImage = null;
            this.btnToPay2.PressColor = Color.FromArgb(72, 128, 255);
            this.btnToPay2.PressedImage = null;
            this.btnToPay2.Radius = 4;
            this.btnToPay2.ShowButtonBorder = true;
            this.btnToPay2.Size = new Size(118, 32);
            this.btnToPay2.TabIndex = 0;
            this.btnToPay2.Text = "";
            this.btnToPay2.TextAlign = ContentAlignment.MiddleCenter;
            this.btnToPay2.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnToPay2.TextPadding = 0;
            this.btnToPay2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnToPay2.Click += new EventHandler(this.BtnToPay2_Click);
            // 
            // pnlNotice
            // 
            this.pnlNotice.BackColor = Color.Transparent;
            this.pnlNotice.Controls.Add(this.contentLabel2);
            this.pnlNotice.Controls.Add(this.contentLabel1);
            this.pnlNotice.Controls.Add(this.btnCancel);
            this.pnlNotice.Controls.Add(this.btnToPay2);
            this.pnlNotice.Dock = DockStyle.Top;
            this.pnlNotice.Location = new Point(20, 279);
            this.pnlNotice.Name = "pnlNotice";
            this.pnlNotice.RightBottom = (Image)resources.GetObject("pnlNotice.RightBottom");
            this.pnlNotice.Size = new Size(448, 195);
            this.pnlNotice.TabIndex = 5;
            this.pnlNotice.Text = "";
            // 
            // pnlButton2
            // 
            this.pnlButton2.BackColor = Color.Transparent;
            this.pnlButton2.Controls.Add(this.btnSuccess);
            this.pnlButton2.Dock = DockStyle.Top;
            this.pnlButton2.Location = new Point(20, 229);
            this.pnlButton2.Name = "pnlButton2";
            this.pnlButton2.RightBottom = (Image)resources.GetObject("pnlButton2.RightBottom");
            this.pnlButton2.Size = new Size(448, 50);
            this.pnlButton2.TabIndex = 1;
            this.pnlButton2.Text = "";
            // 
            // pnlButton3
            // 
            this.pnlButton3.BackColor = Color.Transparent;
            this.pnlButton3.Controls.Add(this.btnPaying);
            this.pnlButton3.Dock = DockStyle.Top;
            this.pnlButton3.Location = new Point(20, 474);
            this.pnlButton3.Name = "pnlButton3";
            this.pnlButton3.RightBottom = (Image)resources.GetObject("pnlButton3.RightBottom");
            this.pnlButton3.Size = new Size(448, 50);
            this.pnlButton3.TabIndex = 6;
            this.pnlButton3.Text = "";
            this.pnlButton3.Visible = false;
            // 
            // btnPaying
            // 
            this.btnPaying.Anchor = AnchorStyles.Top;
            this.btnPaying.AutoSize = false;
            this.btnPaying.ButtonBorderWidth = 1;
            this.btnPaying.Cursor = Cursors.Hand;
            this.btnPaying.DialogResult = DialogResult.None;
            this.btnPaying.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnPaying.DuiBackgroundRender.Radius = 4;
            this.btnPaying.DuiBackgroundRender.RenderBorders = true;
            this.btnPaying.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnPaying.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnPaying.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnPaying.HoverImage = null;
            this.btnPaying.Location = new Point(96, 9);
            this.btnPaying.Margin = new Padding(0);
            this.btnPaying.Name = "btnPaying";
            this.btnPaying.NormalImage = null;
            this.btnPaying.PressColor = Color.FromArgb(245, 248, 255);
            this.btnPaying.PressedImage = null;
            this.btnPaying.Radius = 4;
            this.btnPaying.ShowButtonBorder = true;
            this.btnPaying.Size = new Size(254, 32);
            this.btnPaying.TabIndex = 1;
            this.btnPaying.Text = "";
            this.btnPaying.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPaying.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnPaying.TextPadding = 0;
            this.btnPaying.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnPaying.Click += new EventHandler(this.BtnResult_Click);
            // 
            // frmPayment
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(488, 284);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "frmPayment";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.Load += new EventHandler(this.FrmPayment_Load);
            this.mainPanel.ResumeLayout(false);
            this.tableInfo.ResumeLayout(false);
            this.pnlButton1.ResumeLayout(false);
            this.pnlNotice.ResumeLayout(false);
            this.pnlButton2.ResumeLayout(false);
            this.pnlButton3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
