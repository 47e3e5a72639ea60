/*
 * Drives a QR-code scan dialog on top of ScanQRHelper, which paints the code and its scanned state
 * into the two picture boxes. The five constructors differ only in the request object, the default
 * title and the recorded QRCodeType. Authorized encryption shares the encryption type, and the
 * withdraw dialog also shows a remark. On load the form subscribes to the helper's loading,
 * timeout, loaded and scanned events and starts loading. Each event rewrites the status line and
 * shows or hides a FormStatus overlay centered on this form. Closing stops the helper's polling.
 * Handler exceptions are logged and their message is stored in the helper's ErrorDesc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IO = System.IO;  //20210412 新增 有冲突
using alnedor.Business;
using alnedor.Utills.Helpers;
using alnedor.Business.Dto;


namespace App_EncryptUtility
{
	/// <summary>
	/// 扫码签章窗体
	/// </summary>
	public class FormScanQRCode:FormBase
	{ 
		public ScanQRHelper scanQRCode;
		/// <summary>
		/// Progress overlay shown over the middle of this form while the code loads or after a
		/// scan.
		/// </summary>
		public FormStatus formStatus;
		/// <summary>
		/// Chooses the status prompt and overlay message in the scanned handler.
		/// </summary>
		public QRCodeType qRCodeType;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="serviceUrl"></param>
		public FormScanQRCode(string serviceUrl,SignQRCodeDto qRCodeDto,string title="扫码签章")
		{
			InitializeComponent();

			formStatus=new FormStatus(this);
			SetFormType(title,false,FormWindowState.Normal);
			this.Text=title;

			// The helper must exist before InitializeComponentEvent, which binds the refresh label
			// to the helper's click handler.
			this.scanQRCode=new ScanQRHelper(serviceUrl,qRCodeDto,this.pbxQRCode,this.pbxQRCodeStatus);
			InitializeComponentEvent();

			qRCodeType=QRCodeType.NoIdentitySign;
		}
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="serviceUrl"></param>
		public FormScanQRCode(string serviceUrl,RemoveSignQRCodeDto qRCodeDto,string title="扫码撤章")
		{
			InitializeComponent();

			formStatus=new FormStatus(this);
			SetFormType(title,false,FormWindowState.Normal);
			this.Text=title;

			// Only the withdraw dialog shows this remark.
			this.labelRemark.Visible=true;
			this.scanQRCode=new ScanQRHelper(serviceUrl,qRCodeDto,this.pbxQRCode,this.pbxQRCodeStatus);
			InitializeComponentEvent();

			qRCodeType=QRCodeType.WithdrawSign;
		}
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="serviceUrl"></param>
		public FormScanQRCode(string serviceUrl,LoginQRCodeDto qRCodeDto,string title="扫码登录")
		{
			InitializeComponent();

			formStatus=new FormStatus(this);
			SetFormType(title,false,FormWindowState.Normal);
			this.Text=title;

			this.scanQRCode=new ScanQRHelper(serviceUrl,qRCodeDto,this.pbxQRCode,this.pbxQRCodeStatus);
			InitializeComponentEvent();

			qRCodeType=QRCodeType.Login;
		}
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="serviceUrl"></param>
		public FormScanQRCode(string serviceUrl,EncryptQRCodeDto qRCodeDto,string title="扫码加密")
		{
			InitializeComponent();

			formStatus=new FormStatus(this);
			SetFormType(title,false,FormWindowState.Normal);
			this.Text=title;

			this.scanQRCode=new ScanQRHelper(serviceUrl,qRCodeDto,this.pbxQRCode,this.pbxQRCodeStatus);
			InitializeComponentEvent();

			qRCodeType=QRCodeType.AsymmetricEncrypt;
		}
		/// <summary>
		/// 授权加密初始化
		/// </summary>
		/// <param name="serviceUrl"></param>
		public FormScanQRCode(string serviceUrl,AuthorEncryptQRCodeDto qRCodeDto,string title="扫码加密")
		{
			InitializeComponent();

			formStatus=new FormStatus(this);
			SetFormType(title,false,FormWindowState.Normal);
			this.Text=title;

			this.scanQRCode=new ScanQRHelper(serviceUrl,qRCodeDto,this.pbxQRCode,this.pbxQRCodeStatus);
			InitializeComponentEvent();

			qRCodeType=QRCodeType.AsymmetricEncrypt;
		}

		/// <summary>
		/// 初始化组件事件
		/// </summary>
		private void InitializeComponentEvent()
		{
			//窗体加载
			this.Load+=new EventHandler(this.FormScanQRCode_Load);
			//刷新二维码
			this.labelRefresh.Click+=new EventHandler(scanQRCode.PbxQRCode_Click);
			//窗口关闭
			this.FormClosed+=new System.Windows.Forms.FormClosedEventHandler(this.FormScanQRCode_FormClosed);
			//窗体移动
			this.Move+=new EventHandler(FormScanQRCode_Move);
			//LabelAppUrl 20210608 新增
			this.labelAppUrl.Click+=new EventHandler(LabelAppUrl_Click);
		}

		//窗体移动
		private void FormScanQRCode_Move(object sender,EventArgs e)
		{
			// Keeps the overlay's center 60 px below this form's center. For example, a 360x390
			// form at (100,100) with a 200x50 overlay gives (180,330).
			formStatus.Location=new System.Drawing.Point(this.Location.X+(this.Width/2)-(formStatus.Width/2),this.Location.Y+(this.Height/2)-(formStatus.Height/2)+60);
		}

		//窗体加载
		private void FormScanQRCode_Load(object sender,EventArgs e)
		{			
			scanQRCode.OnQRLoading+=new EventHandler(ScanQRCode_OnQRLoading);
			scanQRCode.OnQRTimeout+=new EventHandler(ScanQRCode_OnQRTimeout);
			scanQRCode.OnQRLoaded+=new EventHandler(ScanQRCode_OnQRLoaded);
			scanQRCode.OnQRScanned+=new EventHandler(ScanQRCode_OnQRScanned);			
			
			// Loading starts only after all four handlers are attached, so the first loading event
			// is not missed; ScanQRCode_OnQRScanOver is passed in as the completion callback.
			scanQRCode.QRCodeLoad(3000,null,new EventHandler(ScanQRCode_OnQRScanOver));

			// Versions 1 and 2 get their own app name; any other value, including 0, falls to the
			// last text.
			if(scanQRCode.appVersion==1)
			{
				labelAppUrl.Text="互连招标APP";
			}
			else if(scanQRCode.appVersion==2)
			{
				labelAppUrl.Text="互连专家APP";
			}
			else
			{
				labelAppUrl.Text="CA共享互认APP";
			}
		}

		//扫描结束
		private void ScanQRCode_OnQRScanOver(object sender,EventArgs e)
		{
			try
			{
				// An aborted scan waits half a second and closes the form only while its window
				// handle exists.
				if(scanQRCode.Result==DialogResult.Abort)
				{
					System.Threading.Thread.Sleep(500);
					if(this.IsHandleCreated)
					{
						this.Close();
					}
				}
				else
				{
					//扫码撤章成功
					this.DialogResult=scanQRCode.Result;
				}
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		//二维码加载中
		private void ScanQRCode_OnQRLoading(object sender,EventArgs e)
		{
			try
			{
				// The prompt is rebuilt only when a timeout or a scan hid the app link, so
				// repeated loads do not reset it.
				if(!this.labelAppUrl.Visible)
				{
					this.labelStatusPre.Text="请使用";
					this.labelAppUrl.Visible=true;
					this.labelStatus.Text="扫描二维码";
				}

				formStatus.ShowForm("正在加载二维码...",this.Location.X+(this.Width/2),this.Location.Y+(this.Height/2));
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		//二维码过期
		private void ScanQRCode_OnQRTimeout(object sender,EventArgs e)
		{
			try
			{
				// Clears the prompt prefix and hides the overlay so only the expiry notice
				// remains.
				this.labelStatusPre.Text="";
				this.labelStatus.Text="二维码已失效";
				this.labelAppUrl.Visible=false;
				formStatus.Hide();
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		//二维码加载完成
		private void ScanQRCode_OnQRLoaded(object sender,EventArgs e)
		{
			try
			{
				formStatus.Hide();
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		//已扫描到二维码
		private void ScanQRCode_OnQRScanned(object sender,EventArgs e)
		{
			try
			{
				this.labelStatusPre.Text="请选择";
				this.labelAppUrl.Visible=false;

				// No branch matches any other type, leaving the status unchanged and the overlay
				// hidden; here the overlay sits 50 px below center.
				if(qRCodeType==QRCodeType.AsymmetricEncrypt)
				{
					formStatus.ShowForm("正在获取加密公钥...",this.Location.X+(this.Width/2),this.Location.Y+(this.Height/2)+50);
					this.labelStatus.Text="加密身份/证书，输入密码";
				}
				else if(qRCodeType==QRCodeType.Login)
				{
					formStatus.ShowForm("正在获取用户信息...",this.Location.X+(this.Width/2),this.Location.Y+(this.Height/2)+50);
					this.labelStatus.Text="登录身份/证书，输入密码";
				}
				else if(qRCodeType==QRCodeType.WithdrawSign)
				{
					formStatus.ShowForm("正在获取撤章信息...",this.Location.X+(this.Width/2),this.Location.Y+(this.Height/2)+50);
					this.labelStatus.Text="撤章证书，输入密码";
				}
				else if(qRCodeType==QRCodeType.NoIdentitySign)
				{
					formStatus.ShowForm("正在获取签章用户...",this.Location.X+(this.Width/2),this.Location.Y+(this.Height/2)+50);
					this.labelStatus.Text="签章身份/证书，输入密码";
				}
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		//FormScanQRCode_FormClosed
		private void FormScanQRCode_FormClosed(object sender,FormClosedEventArgs e)
		{
			try
			{
				//关闭轮询
				scanQRCode.StopScanning();
				formStatus.Hide();
			}
			catch(Exception ex)
			{
				scanQRCode.ErrorDesc=ex.Message;
				LogHelper.LogException(ex);
			}
		}

		/// <summary>
		/// LabelAppUrl 20210608 新增
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LabelAppUrl_Click(object sender,EventArgs e)
		{
			// Opens the download page with the system's default handler.
			System.Diagnostics.Process.Start("https://www.app-download.example/downloadCenter");
		}

		#region 代码生成

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbxQRCode;
		private System.Windows.Forms.Label labelRemark;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.PictureBox pbxQRCodeStatus;
		private System.Windows.Forms.Label labelRefresh;
		private System.Windows.Forms.LinkLabel labelAppUrl;
		private TipBalloonDnLdApp tipBalloonDnLdApp1;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.Label labelStatusPre;

		protected override void Dispose(bool disposing)
		{
			if(disposing&&(components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelRemark=new System.Windows.Forms.Label();
			this.pbxQRCode=new System.Windows.Forms.PictureBox();
			this.labelStatus=new System.Windows.Forms.Label();
			this.pbxQRCodeStatus=new System.Windows.Forms.PictureBox();
			this.labelRefresh=new System.Windows.Forms.Label();
			this.labelAppUrl=new System.Windows.Forms.LinkLabel();
			this.tipBalloonDnLdApp1=new TipBalloonDnLdApp();
			this.panelStatus=new System.Windows.Forms.Panel();
			this.labelStatusPre=new System.Windows.Forms.Label();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxQRCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxQRCodeStatus)).BeginInit();
			this.panelStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.panelStatus);
			this.panelMain.Controls.Add(this.tipBalloonDnLdApp1);
			this.panelMain.Controls.Add(this.labelRefresh);
			this.panelMain.Controls.Add(this.pbxQRCodeStatus);
			this.panelMain.Controls.Add(this.pbxQRCode);
			this.panelMain.Controls.Add(this.labelRemark);
			this.panelMain.Size=new System.Drawing.Size(358,356);
			// 
			// panelHeader
			// 
			this.panelHeader.Margin=new System.Windows.Forms.Padding(2);
			this.panelHeader.Size=new System.Drawing.Size(358,32);
			// 
			// labelRemark
			// 
			this.labelRemark.Font=new System.Drawing.Font("微软雅黑",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelRemark.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(225)))),((int)(((byte)(51)))),((int)(((byte)(51)))));
			this.labelRemark.Location=new System.Drawing.Point(40,315);
			this.labelRemark.Margin=new System.Windows.Forms.Padding(2,0,2,0);
			this.labelRemark.MaximumSize=new System.Drawing.Size(354,40);
			this.labelRemark.Name="labelRemark";
			this.labelRemark.Size=new System.Drawing.Size(293,40);
			this.labelRemark.TabIndex=0;
			this.labelRemark.Text="注意：签与撤同一印章的账号必须一致，且证书补发后不可撤章，只能使用未签章文件重新签章。";
			this.labelRemark.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRemark.Visible=false;
			// 
			// pbxQRCode
			// 
			this.pbxQRCode.BackColor=System.Drawing.Color.Transparent;
			this.pbxQRCode.BackgroundImageLayout=System.Windows.Forms.ImageLayout.Stretch;
			this.pbxQRCode.Cursor=System.Windows.Forms.Cursors.Default;
			this.pbxQRCode.Location=new System.Drawing.Point(77,53);
			this.pbxQRCode.Margin=new System.Windows.Forms.Padding(2);
			this.pbxQRCode.Name="pbxQRCode";
			this.pbxQRCode.Size=new System.Drawing.Size(202,216);
			this.pbxQRCode.SizeMode=System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbxQRCode.TabIndex=1;
			this.pbxQRCode.TabStop=false;
			// 
			// labelStatus
			// 
			this.labelStatus.Dock=System.Windows.Forms.DockStyle.Fill;
			this.labelStatus.Font=new System.Drawing.Font("微软雅黑",10.2F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelStatus.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(51)))),((int)(((byte)(51)))),((int)(((byte)(51)))));
			this.labelStatus.Location=new System.Drawing.Point(213,0);
			this.labelStatus.Margin=new System.Windows.Forms.Padding(2,0,2,0);
			this.labelStatus.MaximumSize=new System.Drawing.Size(354,20);
			this.labelStatus.Name="labelStatus";
			this.labelStatus.Size=new System.Drawing.Size(141,20);
			this.labelStatus.TabIndex=5;
			this.labelStatus.Text="扫描二维码";
			this.labelStatus.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pbxQRCodeStatus
			// 
			this.pbxQRCodeStatus.Image=App_EncryptUtility.Properties.Resources.qr_scanned;
			this.pbxQRCodeStatus.Location=new System.Drawing.Point(74,50);
			this.pbxQRCodeStatus.Margin=new System.Windows.Forms.Padding(2);
			this.pbxQRCodeStatus.Name="pbxQRCodeStatus";
			this.pbxQRCodeStatus.Size=new System.Drawing.Size(206,236);
			this.pbxQRCodeStatus.SizeMode=System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbxQRCodeStatus.TabIndex=6;
			this.pbxQRCodeStatus.TabStop=false;
			this.pbxQRCodeStatus.Visible=false;
			// 
			// labelRefresh
			// 
			this.labelRefresh.AutoSize=true;
			this.labelRefresh.Cursor=System.Windows.Forms.Cursors.Hand;
			this.labelRefresh.Font=new System.Drawing.Font("微软雅黑",15F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelRefresh.ForeColor=System.Drawing.Color.MediumBlue;
			this.labelRefresh.Location=new System.Drawing.Point(152,23);
			this.labelRefresh.Margin=new System.Windows.Forms.Padding(2,0,2,0);
			this.labelRefresh.Name="labelRefresh";
			this.labelRefresh.Size=new System.Drawing.Size(52,27);
			this.labelRefresh.TabIndex=7;
			this.labelRefresh.Text="刷新";
			// 
			// labelAppUrl
			// 
			this.labelAppUrl.ActiveLinkColor=System.Drawing.SystemColors.Highlight;
			this.labelAppUrl.AutoSize=true;
			this.labelAppUrl.Cursor=System.Windows.Forms.Cursors.Hand;
			this.labelAppUrl.Dock=System.Windows.Forms.DockStyle.Left;
			this.labelAppUrl.Font=new System.Drawing.Font("微软雅黑",10.2F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelAppUrl.LinkBehavior=System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.labelAppUrl.LinkColor=System.Drawing.Color.FromArgb(((int)(((byte)(65)))),((int)(((byte)(137)))),((int)(((byte)(235)))));
			this.labelAppUrl.Location=new System.Drawing.Point(120,0);
			this.labelAppUrl.Margin=new System.Windows.Forms.Padding(2,0,2,0);
			this.labelAppUrl.Name="labelAppUrl";
			this.labelAppUrl.Size=new System.Drawing.Size(93,20);
			this.labelAppUrl.TabIndex=8;
			this.labelAppUrl.TabStop=true;
			this.labelAppUrl.Text="中招互连APP";
			// 
			// tipBalloonDnLdApp1
			// 
			this.tipBalloonDnLdApp1.Arrowhead=System.Windows.Forms.AnchorStyles.Bottom;
			this.tipBalloonDnLdApp1.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(221)))),((int)(((byte)(224)))),((int)(((byte)(226)))));
			this.tipBalloonDnLdApp1.Location=new System.Drawing.Point(77,61);
			this.tipBalloonDnLdApp1.Margin=new System.Windows.Forms.Padding(2,2,2,2);
			this.tipBalloonDnLdApp1.Name="tipBalloonDnLdApp1";
			this.tipBalloonDnLdApp1.Size=new System.Drawing.Size(200,225);
			this.tipBalloonDnLdApp1.TabIndex=9;
			this.tipBalloonDnLdApp1.Visible=false;
			// 
			// panelStatus
			// 
			this.panelStatus.Controls.Add(this.labelStatus);
			this.panelStatus.Controls.Add(this.labelAppUrl);
			this.panelStatus.Controls.Add(this.labelStatusPre);
			this.panelStatus.Location=new System.Drawing.Point(2,286);
			this.panelStatus.Margin=new System.Windows.Forms.Padding(2);
			this.panelStatus.Name="panelStatus";
			this.panelStatus.Size=new System.Drawing.Size(354,22);
			this.panelStatus.TabIndex=10;
			// 
			// labelStatusPre
			// 
			this.labelStatusPre.Dock=System.Windows.Forms.DockStyle.Left;
			this.labelStatusPre.Font=new System.Drawing.Font("微软雅黑",10.2F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelStatusPre.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(51)))),((int)(((byte)(51)))),((int)(((byte)(51)))));
			this.labelStatusPre.Location=new System.Drawing.Point(0,0);
			this.labelStatusPre.Margin=new System.Windows.Forms.Padding(2,0,2,0);
			this.labelStatusPre.MaximumSize=new System.Drawing.Size(354,20);
			this.labelStatusPre.Name="labelStatusPre";
			this.labelStatusPre.Size=new System.Drawing.Size(120,20);
			this.labelStatusPre.TabIndex=6;
			this.labelStatusPre.Text="请使用";
			this.labelStatusPre.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FormScanQRCode
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(221)))),((int)(((byte)(229)))),((int)(((byte)(235)))));
			this.ClientSize=new System.Drawing.Size(360,390);
			this.Name="FormScanQRCode";
			this.ShowInTaskbar=false;
			this.Text="FormScanQRCode";
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxQRCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxQRCodeStatus)).EndInit();
			this.panelStatus.ResumeLayout(false);
			this.panelStatus.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
