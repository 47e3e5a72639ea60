// Written from its callers (FormMain) after App_EncryptUtility's FormScanQRCode: the QR dialog of
// the sign flows. It shows the code that ScanQRHelper fetches, polls the service, and closes with OK when the phone
// has answered (Abort on error or cancel). The Buyer/Expert Dtos extend the common ones.
using System;
using System.Drawing;
using System.Windows.Forms;
using alnedor.Business;
using alnedor.Business.Dto;

namespace App_SignUtility
{
    public class FormScanQRCode : FormBase
    {
        public ScanQRHelper scanQRCode;
        public QRCodeType qRCodeType;
        private PictureBox pbxQRCode;
        private PictureBox pbxQRCodeStatus;
        private Label labelStatus;
        private Label labelRefresh;

        public FormScanQRCode(string serviceUrl, SignQRCodeDto qRCodeDto, string title = "扫码签章")
        {
            InitializeComponent();
            SetFormType(title, false, FormWindowState.Normal);
            scanQRCode = new ScanQRHelper(serviceUrl, qRCodeDto, pbxQRCode, pbxQRCodeStatus);
            if (qRCodeDto is ExpertSignQRCodeDto) scanQRCode.appVersion = 2;
            else if (qRCodeDto is BuyerSignQRCodeDto) scanQRCode.appVersion = 1;
            qRCodeType = QRCodeType.NoIdentitySign;
            InitializeComponentEvent();
        }

        public FormScanQRCode(string serviceUrl, RemoveSignQRCodeDto qRCodeDto, string title = "扫码撤章")
        {
            InitializeComponent();
            SetFormType(title, false, FormWindowState.Normal);
            scanQRCode = new ScanQRHelper(serviceUrl, qRCodeDto, pbxQRCode, pbxQRCodeStatus);
            if (qRCodeDto is ExpertRemoveSignQRCodeDto) scanQRCode.appVersion = 2;
            else if (qRCodeDto is BuyerRemoveSignQRCodeDto) scanQRCode.appVersion = 1;
            qRCodeType = QRCodeType.WithdrawSign;
            InitializeComponentEvent();
        }

        private void InitializeComponentEvent()
        {
            Load += FormScanQRCode_Load;
            labelRefresh.Click += scanQRCode.PbxQRCode_Click;
            FormClosed += (s, e) => scanQRCode.StopScanning();
        }

        private void FormScanQRCode_Load(object sender, EventArgs e)
        {
            scanQRCode.OnQRLoading += (s, a) => labelStatus.Text = "正在加载二维码...";
            scanQRCode.OnQRLoaded += (s, a) => labelStatus.Text = "请使用APP扫描二维码";
            scanQRCode.OnQRTimeout += (s, a) => labelStatus.Text = "二维码已失效，点击刷新";
            scanQRCode.OnQRScanned += (s, a) => labelStatus.Text = qRCodeType == QRCodeType.WithdrawSign ? "撤章证书，输入密码" : "签章身份/证书，输入密码";
            scanQRCode.QRCodeLoad(3000, null, ScanQRCode_OnQRScanOver);
        }

        private void ScanQRCode_OnQRScanOver(object sender, EventArgs e)
        {
            try
            {
                if (scanQRCode.Result == DialogResult.Abort)
                {
                    if (IsHandleCreated) Close();
                }
                else
                {
                    DialogResult = scanQRCode.Result;
                }
            }
            catch (Exception ex)
            {
                scanQRCode.ErrorDesc = ex.Message;
                LogHelper.LogException(ex);
            }
        }

        private void InitializeComponent()
        {
            pbxQRCode = new PictureBox();
            pbxQRCodeStatus = new PictureBox();
            labelStatus = new Label();
            labelRefresh = new Label();
            pbxQRCode.Location = new Point(54, 20);
            pbxQRCode.Size = new Size(250, 250);
            pbxQRCode.SizeMode = PictureBoxSizeMode.Zoom;
            pbxQRCodeStatus.Location = new Point(54, 20);
            pbxQRCodeStatus.Size = new Size(250, 250);
            pbxQRCodeStatus.BackColor = Color.FromArgb(200, 255, 255, 255);
            pbxQRCodeStatus.Visible = false;
            labelStatus.Location = new Point(10, 285);
            labelStatus.Size = new Size(338, 24);
            labelStatus.TextAlign = ContentAlignment.MiddleCenter;
            labelRefresh.Location = new Point(10, 315);
            labelRefresh.Size = new Size(338, 24);
            labelRefresh.TextAlign = ContentAlignment.MiddleCenter;
            labelRefresh.ForeColor = Color.FromArgb(52, 120, 204);
            labelRefresh.Text = "刷新二维码";
            panelMain.BackColor = Color.White;
            panelMain.Controls.AddRange(new Control[] { pbxQRCodeStatus, pbxQRCode, labelStatus, labelRefresh });
            panelHeader.Size = new Size(358, 32);
            ClientSize = new Size(360, 390);
        }
    }
}
