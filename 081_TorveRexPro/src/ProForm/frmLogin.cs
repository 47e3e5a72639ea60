/*
 * Runs the sign-in window, offering password, SMS-code and QR-code sign-in, with only the modes
 * returned by GetAdvancedLoginType shown. The password and SMS paths check input, call the login
 * helpers and record the result in AdvanceTBGlobalInfo.gUser and an ini file; a later start can
 * then sign in again from that file. The QR path builds one request object and posts it to the
 * server to get a code image. A one-second timer then polls until the code is confirmed, and a
 * one-minute timer replaces the image. Every successful path ends in ThreadClose, which hides the
 * form after a short delay.
 */
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;
using NorvoBex.TBFile;
using Newtonsoft.Json;
using System.Text;
using AlvorioWinLib.Common;
namespace TorveRex.Pro.ProForm
{
	public class frmLogin : DSkinForm
	{
		/// <summary>
		/// Used with Invoke so CloseLogin, started on a worker thread, re-enters itself on the UI
		/// thread.
		/// </summary>
		public delegate void CloseLoginDelegate();

		/// <summary>
		/// Same role as CloseLoginDelegate, for GetQRImage.
		/// </summary>
		public delegate void QRDelegate();

		/// <summary>
		/// Full path of the ini file that holds the remembered account, the remember flag and the
		/// auto-login record.
		/// </summary>
		public string path;

		/// <summary>
		/// Encrypts the user guid before it is written to the ini file.
		/// </summary>
		private Alvorio.QB.QingBiaoCommon.AES aes;

		private TBContext qg;

		/// <summary>
		/// Countdown for the resend link, in seconds; TimerSms_Tick lowers it and puts it back to
		/// 60 when it reaches zero.
		/// </summary>
		private int SmsSecond;

		private string STR_MP_SERVERURL;

		/// <summary>
		/// Code id from the last QR image, sent back by picTime_Tick to ask for that code's status.
		/// </summary>
		private string strQRInfoCode;

		/// <summary>
		/// The QR request built by GetQRImage. RefreshQRImage and picTime_Tick both reuse it, so it
		/// must exist before either runs.
		/// </summary>
		private TBFileCAContext request;

		/// <summary>
		/// Static, so one value serves every instance; passed as the area argument to both the
		/// password and SMS login helpers.
		/// </summary>
		public static string SoftwareAreaCode;

		private System.ComponentModel.IContainer components;

		private DSkin.Controls.DSkinPanel pnlQRCodeLogin;

		private DSkin.Controls.DSkinPanel pnlLogin;

		private DSkin.Controls.DSkinPanel pnlBottom;

		private TalreNex.Controls.ContentLabel lblBottom1;

		private DSkin.Controls.DSkinPictureBox picClose;

		private DSkin.Controls.DSkinPictureBox picToQR;

		private TalreNex.Controls.ContentLabel lblBottom2;

		private DSkin.Controls.DSkinLabel tabSms;

		private DSkin.Controls.DSkinLabel tabPwd;

		private DSkin.Controls.DSkinIcon iconWX;

		private TalreNex.Controls.BlueButton btnLogin;

		private TalreNex.Controls.ContentLabel lblWX;

		private TalreNex.Controls.ContentLabel linkPwd;

		private DSkin.Controls.DSkinPanel pnlPwd;

		private DSkin.Controls.DSkinLabel LinePwd;

		private TalreNex.Controls.BlueLinkLabel linkToRegister;

		private TalreNex.Controls.ContentLabel lblRegister;

		private TalreNex.Controls.BlueLinkLabel linkBottom1;

		private TalreNex.Controls.BlueLinkLabel linkBottom2;

		private DSkin.Controls.DSkinTextBox txtUser;

		private DSkin.Controls.DSkinPictureBox picUser;

		private DSkin.Controls.DSkinBaseControl baseUser;

		private DSkin.Controls.DSkinTextBox txtPwd;

		private DSkin.Controls.DSkinPictureBox picPwd;

		private DSkin.Controls.DSkinBaseControl basePwd;

		private DSkin.Controls.DSkinCheckBox Chk_Jzmm;

		private DSkin.Controls.DSkinPanel pnlSms;

		private TalreNex.Controls.BlueLinkLabel linkGetSms;

		private DSkin.Controls.DSkinTextBox txtSms;

		private DSkin.Controls.DSkinPictureBox picSms;

		private DSkin.Controls.DSkinBaseControl baseSms;

		private DSkin.Controls.DSkinTextBox txtPhone;

		private DSkin.Controls.DSkinPictureBox picPhone;

		private DSkin.Controls.DSkinBaseControl basePhone;

		private DSkin.Controls.DSkinLabel tabPwd1;

		private DSkin.Controls.DSkinLabel tabSms1;

		private DSkin.Controls.DSkinLabel LineSms;

		/// <summary>
		/// Ticks every 1000 ms (set in InitializeComponent) to drive the resend countdown.
		/// </summary>
		private System.Windows.Forms.Timer timerSms;

		private DSkin.Controls.DSkinPictureBox picQR;

		private TalreNex.Controls.BlueLinkLabel linkBZT;

		private TalreNex.Controls.ContentLabel lblBottom3;

		private TalreNex.Controls.ContentLabel lblBottom4;

		private DSkin.Controls.DSkinLabel tabQR;

		private DSkin.Controls.DSkinLabel lineQR;

		private DSkin.Controls.DSkinPictureBox picToPwd;

		private DSkin.Controls.DSkinPictureBox picClose1;

		private DSkin.Controls.DSkinToolTip dSkinToolTip1;

		/// <summary>
		/// One-shot timer: its first tick disables it and may start auto-login.
		/// </summary>
		private System.Windows.Forms.Timer loginFomrShowTime;

		/// <summary>
		/// Set to 60000 ms by GetPic; each tick fetches a new QR image.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;

		/// <summary>
		/// Set to 1000 ms by GetPic; each tick polls the server for the QR code's status.
		/// </summary>
		private System.Windows.Forms.Timer picTime;

		private DSkin.Controls.DSkinLabel dSkinLabel1;

		/// <summary>
		/// Context handed in by the caller. Load reads the allowed login types from it, QR
		/// rendering uses it, and it is passed on to the browser forms.
		/// </summary>
		public TBContext TBContext
		{
			get
			{
				return this.qg;
			}
			set
			{
				this.qg = value;
			}
		}

		public frmLogin()
		{
			// The ini path rests on the application folder, not the working directory, so it holds
			// wherever the process is started from.
			this.path = AppDomain.CurrentDomain.BaseDirectory + "config\\InfConfig.ini";
			this.aes = new Alvorio.QB.QingBiaoCommon.AES();
			this.SmsSecond = 60;
			this.STR_MP_SERVERURL = BasicDB.Instance.MP_ServerURL;
			// The timer fields exist only after InitializeComponent, so the auto-login timer is
			// set up after it.
			this.InitializeComponent();
			this.loginFomrShowTime.Enabled = true;
			this.loginFomrShowTime.Interval = 300;
		}

		/// <summary>
		/// Picks the starting layout. Password sign-in wins when allowed, then SMS alone, then QR
		/// alone. The designer leaves pnlSms visible and pnlPwd hidden, so these branches mainly
		/// hide tabs and the QR corner and re-center what stays.
		/// </summary>
		private void FrmLogin_Load(object sender, EventArgs e)
		{
			this.SetWindowRegion();
			List<BasicDB.ProLoginType> advancedLoginType = this.TBContext.BasicDB.GetAdvancedLoginType();
			if (advancedLoginType.Contains(BasicDB.ProLoginType.Pwd))
			{
				this.pnlLogin.Visible = true;
				if (!advancedLoginType.Contains(BasicDB.ProLoginType.Sms))
				{
					this.tabSms.Visible = false;
					// Centering inside the 312 px panel: the 81 px tab goes to (312-81)/2 = 115,
					// and the 30 px underline to (312-30)/2 = 141.
					this.tabPwd.Location = new Point((this.pnlPwd.Width - this.tabPwd.Width) / 2, this.tabPwd.Location.Y);
					this.LinePwd.Location = new Point((this.pnlPwd.Width - this.LinePwd.Width) / 2, this.LinePwd.Location.Y);
				}
				if (!advancedLoginType.Contains(BasicDB.ProLoginType.QRCode))
				{
					this.picToQR.Visible = false;
				}
			}
			else if (advancedLoginType.Contains(BasicDB.ProLoginType.Sms))
			{
				this.pnlLogin.Visible = true;
				this.pnlPwd.Visible = false;
				this.pnlSms.Visible = true;
				this.tabPwd1.Visible = false;
				this.tabSms1.Location = new Point((this.pnlSms.Width - this.tabSms1.Width) / 2, this.tabSms1.Location.Y);
				this.LineSms.Location = new Point((this.pnlSms.Width - this.LineSms.Width) / 2, this.LineSms.Location.Y);
				if (!advancedLoginType.Contains(BasicDB.ProLoginType.QRCode))
				{
					this.picToQR.Visible = false;
				}
				else
				{
					this.dSkinToolTip1.SetToolTip(this.picToPwd, "密码登录");
				}
			}
			else if (advancedLoginType.Contains(BasicDB.ProLoginType.QRCode))
			{
				// QR-only: the corner that switches back to password has nowhere to go, so it is
				// hidden and the QR flow starts at once.
				this.picToPwd.Visible = false;
				this.pnlLogin.Visible = false;
				this.pnlQRCodeLogin.Visible = true;
				this.InitQR();
			}
			// Fills the fields from the ini file. The remember flag set here is what
			// loginFomrShowTime_Tick later checks to start auto-login.
			this.txtUser.Text = RWIniHelper.ReadValue("skin", "LoginID", this.path);
			string text = RWIniHelper.ReadValue("skin", "Password", this.path);
			this.txtPwd.Text = text;
			if (RWIniHelper.ReadValue("skin", "remember", this.path) == "1")
			{
				this.Chk_Jzmm.Checked = true;
			}
			// Both QR timers start off; GetPic turns them on only once an image has been
			// requested.
			this.picTime.Enabled = false;
			this.refreshTimer.Enabled = false;
		}

		/// <summary>
		/// Each GotFocus/LostFocus pair below swaps the field's icon and switches its frame between
		/// the blue focus color and the grey rest color.
		/// </summary>
		private void baseUser_GotFocus(object sender, EventArgs e)
		{
			this.picUser.Image = Resources.mUserHover;
			this.baseUser.Borders.AllColor = Color.FromArgb(72, 128, 255);
		}

		private void baseUser_LostFocus(object sender, EventArgs e)
		{
			this.picUser.Image = Resources.mUser;
			this.baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
		}

		private void basePwd_GotFocus(object sender, EventArgs e)
		{
			this.picPwd.Image = Resources.mPwdHover1;
			this.basePwd.Borders.AllColor = Color.FromArgb(72, 128, 255);
		}

		private void basePwd_LostFocus(object sender, EventArgs e)
		{
			this.picPwd.Image = Resources.mPwd;
			this.basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
		}

		private void basePhone_GotFocus(object sender, EventArgs e)
		{
			this.picPhone.Image = Resources.mPhoneHover;
			this.basePhone.Borders.AllColor = Color.FromArgb(72, 128, 255);
		}

		private void basePhone_LostFocus(object sender, EventArgs e)
		{
			this.picPhone.Image = Resources.mPhone;
			this.basePhone.Borders.AllColor = Color.FromArgb(220, 223, 226);
		}

		private void baseSms_GotFocus(object sender, EventArgs e)
		{
			this.picSms.Image = Resources.mSmsHover;
			this.baseSms.Borders.AllColor = Color.FromArgb(72, 128, 255);
		}

		private void baseSms_LostFocus(object sender, EventArgs e)
		{
			this.picSms.Image = Resources.mSms;
			this.baseSms.Borders.AllColor = Color.FromArgb(220, 223, 226);
		}

		private void TabPwd1_Click(object sender, EventArgs e)
		{
			this.pnlSms.Visible = false;
			this.pnlPwd.Visible = true;
		}

		private void TabSms_Click(object sender, EventArgs e)
		{
			this.pnlSms.Visible = true;
			this.pnlPwd.Visible = false;
		}

		/// <summary>
		/// Leaving for QR builds a new request each time, so every visit gets a fresh code.
		/// </summary>
		private void PicToQR_Click(object sender, EventArgs e)
		{
			this.pnlLogin.Visible = false;
			this.pnlQRCodeLogin.Visible = true;
			this.InitQR();
		}

		/// <summary>
		/// Stops both QR timers so no polling or refresh runs while the password panel is shown.
		/// </summary>
		private void PicToPwd_Click(object sender, EventArgs e)
		{
			this.pnlLogin.Visible = true;
			this.pnlQRCodeLogin.Visible = false;
			this.refreshTimer.Enabled = false;
			this.picTime.Enabled = false;
		}

		/// <summary>
		/// Starts the countdown only after the helper reports that the code was sent. On failure
		/// the link stays clickable and the helper's message is shown.
		/// </summary>
		private void LinkGetSms_Click(object sender, EventArgs e)
		{
			if (this.txtPhone.Text == "")
			{
				this.txtPhone.Focus();
				return;
			}
			string errMsg = "";
			if (!ProLoginHelper.SendSmsverifiCode(this.txtPhone.Text, "2", ref errMsg))
			{
				MsgBox.ShowError(errMsg);
				return;
			}
			this.txtSms.Focus();
			this.timerSms.Start();
		}

		/// <summary>
		/// Trace: the first tick shows 60 and leaves 59. The tick that shows 1 leaves 0, so the
		/// 61st tick stops the timer, restores the link and puts the counter back to 60.
		/// </summary>
		private void TimerSms_Tick(object sender, EventArgs e)
		{
			if (this.SmsSecond > 0)
			{
				this.linkGetSms.ForeColor = Color.Gray;
				this.linkGetSms.Cursor = Cursors.Default;
				this.linkGetSms.Enabled = false;
				this.linkGetSms.Text = "重新发送(" + this.SmsSecond.ToString() + ")";
				this.linkGetSms.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
				this.SmsSecond--;
				return;
			}
			this.timerSms.Stop();
			this.linkGetSms.Enabled = true;
			this.linkGetSms.ForeColor = Color.FromArgb(72, 128, 255);
			this.linkGetSms.Cursor = Cursors.Hand;
			this.linkGetSms.Text = "获取短信验证码";
			this.linkGetSms.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.SmsSecond = 60;
		}

		private void LinkBZT_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.portal.example/zxbm/153.jhtml");
		}

		/// <summary>
		/// Retry path for the QR image; the handler is detached again inside ProcessTBFileRequest
		/// while a code is live.
		/// </summary>
		private void PicQR_Click(object sender, EventArgs e)
		{
			this.ProcessTBFileRequest();
		}

		/// <summary>
		/// The worker thread only marshals GetQRImage back through Invoke, so the request is built
		/// and posted on the UI thread while the worker waits.
		/// </summary>
		private void InitQR()
		{
			Thread thread = new Thread(this.GetQRImage);
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void GetQRImage()
		{
			if (this == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				QRDelegate method = new QRDelegate(this.GetQRImage);
				base.Invoke(method, new object[0]);
				return;
			}
			// Builds the shared request from CAParamInstance, clears its description and adds one
			// signature object whose content is the current UTC time, Base64-encoded.
			Dictionary<string, string> param = this.CAParamInstance();
			this.request = TBFileCAContext.getInstance(param);
			this.request.body.qrinfo.des = "";
			SignBean signBean = new SignBean();
			signBean.org = ComFunction.EncodeBase64(ComFunction.GetUTCTime().ToString());
			this.request.body.qrinfo.signatureobjects.Add(signBean);
			RtnMsg rtnMsg = this.ProcessTBFileRequest();
			if (!rtnMsg.IsGood)
			{
				MsgBox.ShowInformation(rtnMsg.RtnContent);
				return;
			}
		}

		/// <summary>
		/// Parameters for TBFileCAContext.getInstance: server host, handler path, service id and QR
		/// type.
		/// </summary>
		public Dictionary<string, string> CAParamInstance()
		{
			return new Dictionary<string, string>
			{

				{
					"host",
					BasicDB.Instance.MP_ServerURL
				},

				{
					"action",
					"/TBFile/AppHandler.ashx"
				},

				{
					"serviceid",
					"GetTBRSAKey"
				},

				{
					"method",
					"/TBFile/AppHandler.ashx"
				},

				{
					"qrtype",
					"2"
				}
			};
		}

		/// <summary>
		/// With a network, detaches the image click so it cannot restart the flow while a code is
		/// live, then fetches the image. Without one, it stops both timers, shows the no-network
		/// image and returns an error for the caller to show.
		/// </summary>
		public RtnMsg ProcessTBFileRequest()
		{
			if (SystemHelper.NetWorkStatus())
			{
				this.picQR.Click -= this.PicQR_Click;
				this.GetPic();
			}
			else
			{
				this.picTime.Enabled = false;
				this.refreshTimer.Enabled = false;
				this.picQR.Image = Resources.hasnonetwork;
				this.picQR.Click -= this.PicQR_Click;
				return RtnMsg.Error("", "请检测网络连接！");
			}
			return RtnMsg.Good;
		}

		private void pboxEWM_MouseClick(object sender, MouseEventArgs e)
		{
			this.ProcessTBFileRequest();
		}

		/// <summary>
		/// The handlers are removed before being added so that repeated calls leave each timer with
		/// exactly one handler.
		/// </summary>
		private void GetPic()
		{
			this.RefreshQRImage();
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 60000;
			this.refreshTimer.Tick -= new System.EventHandler(this.refreshTimer_Tick);
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			this.picTime.Enabled = true;
			this.picTime.Interval = 1000;
			this.picTime.Tick -= new System.EventHandler(this.picTime_Tick);
			this.picTime.Tick += new System.EventHandler(this.picTime_Tick);
		}

		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			this.RefreshQRImage();
		}

		/// <summary>
		/// Refreshes the token, then posts the serialized request up to num2 = 2 times. A non-empty
		/// reply is wrapped as an RtnMsg and parsed. Its qrcodeid is kept for polling, and its
		/// content, or else a fallback text built from that id, is drawn as the QR image.
		/// </summary>
		private void RefreshQRImage()
		{
			int num = 0;
			int num2 = 2;
			this.request.RefreshToken();
			do
			{
				num++;
				string postResultStr = ComFunction.PostMsg(string.Format("{0}/TBFile/AppHandler.ashx", this.STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.request)));
				RtnMsg rtnMsg;
				if (string.IsNullOrEmpty(postResultStr))
				{
					rtnMsg = RtnMsg.Error("", "请求服务失败，请检查配置或联系管理员处理！");
				}
				else
				{
					rtnMsg = new RtnMsg("1", postResultStr);
				}
				if (rtnMsg.IsGood)
				{
					TBFileCAQRResponse tBFileCAQRResponse = JsonConvert.DeserializeObject<TBFileCAQRResponse>(rtnMsg.RtnContent);
					string text = "";
					this.strQRInfoCode = tBFileCAQRResponse.custom.qrcodeid;
					if (tBFileCAQRResponse.custom.content == null)
					{
						text = "CA认证(v" + this.strQRInfoCode + ")";
					}
					else
					{
						text = tBFileCAQRResponse.custom.content.ToString();
					}
					this.picQR.Image = this.TBContext.LoginManage.ConvertImage(text);
					if (!this.picTime.Enabled)
					{
						this.picTime.Enabled = true;
					}
					break;
				}
				// After a failed attempt it waits one second. Two failures mean two posts, two
				// one-second waits and one message, shown only after the second.
				Thread.Sleep(1000);
				if (num == num2)
				{
					MsgBox.ShowInformation(string.Format("登录服务器连接失败！", this.STR_MP_SERVERURL));
				}
			}
			while (num < num2);
		}

		/// <summary>
		/// Polls once a second. Only qrstatus "0" goes further; any other value returns, and the
		/// next tick asks again.
		/// </summary>
		private void picTime_Tick(object sender, EventArgs e)
		{
			// Losing the network stops polling and refresh and re-attaches the image click, so the
			// user can tap the image to retry.
			if (!SystemHelper.NetWorkStatus())
			{
				this.picTime.Enabled = false;
				this.refreshTimer.Enabled = false;
				this.picQR.Image = Resources.hasnonetwork;
				this.picQR.Click += new System.EventHandler(this.PicQR_Click);
				MsgBox.ShowInformation("请检测网络连接！");
				return;
			}
			TBFileCAQuery request = new TBFileCAQuery
			{
				head = this.request.head
			};
			// The query carries the shared request's head with a new UTC timestamp, plus the code
			// id from the last RefreshQRImage.
			request.head.timestamp = ComFunction.GetUTCTime();
			request.body = new CustomBean
			{
				qrcodeid = this.strQRInfoCode
			};
			string postResultStr = ComFunction.PostMsg(string.Format("{0}/TBFile/AppHandler.ashx", this.STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)));
			RtnMsg rtnMsg;
			if (string.IsNullOrEmpty(postResultStr))
			{
				rtnMsg = RtnMsg.Error("", "请求服务失败，请检查配置或联系管理员处理！");
			}
			else
			{
				rtnMsg = new RtnMsg("1", postResultStr);
			}
			if (rtnMsg.IsGood)
			{
				TBFileCAQRResponse tBFileCAQRResponse = JsonConvert.DeserializeObject<TBFileCAQRResponse>(rtnMsg.RtnContent);
				if (tBFileCAQRResponse.custom != null)
				{
					string text = tBFileCAQRResponse.custom.qrstatus;
					if (text != "0")
					{
						return;
					}
					// Once confirmed, the returned qrinfo replaces the request's qrinfo and both
					// timers stop before sign-in, so no further tick can run this block again.
					this.request.body.qrinfo = tBFileCAQRResponse.custom.qrinfo;
					this.picTime.Enabled = false;
					this.refreshTimer.Enabled = false;
					Dictionary<string, string> ext = this.request.body.qrinfo.ext;
					// Signs in only when there is no current operator. The ext dictionary must
					// contain LoginID, and UserName and CompanyName too if Login fails, or its
					// indexer throws.
					if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) || AdvanceTBGlobalInfo.gUser.UserName == "非操作员")
					{
						AdvanceTBGlobalInfo.gUser.LoginID = ext["LoginID"];
						AdvanceTBGlobalInfo.gUser.LoginType = "CA";
						string msg = "";
						if (!LoginHelper.Login(ref msg))
						{
							AdvanceTBGlobalInfo.gUser.UserName = ext["UserName"];
							AdvanceTBGlobalInfo.gUser.CompanyName = ext["CompanyName"];
						}
						// Fetching the user detail is best effort: any exception is swallowed and
						// sign-in still completes.
						if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
						{
							try
							{
								string message = "";
								ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, ext["LoginID"], AdvanceTBGlobalInfo.gUser.CertDogNum, ref message);
							}
							catch (Exception)
							{
							}
						}
						AdvanceTBGlobalInfo.gUser.IsLogin = true;
						this.ThreadClose();
					}
				}
			}
		}

		private void Chk_Jzmm_CheckedChanged(object sender, EventArgs e)
		{
			this.InitCheckBox(this.Chk_Jzmm);
		}

		/// <summary>
		/// Checked gives a blue box with a white mark; unchecked resets the box to white.
		/// </summary>
		private void InitCheckBox(DSkin.Controls.DSkinCheckBox chBox)
		{
			if (chBox.Checked)
			{
				chBox.CheckRectBackColorNormal = Color.FromArgb(23, 115, 248);
				chBox.CheckRectBackColorHighLight = Color.FromArgb(23, 115, 248);
				chBox.CheckFlagColor = Color.White;
				return;
			}
			chBox.CheckRectBackColorNormal = Color.White;
			chBox.CheckRectBackColorHighLight = Color.White;
		}

		/// <summary>
		/// The mode comes from which inner panel is visible: pnlSms visible means SMS sign-in,
		/// otherwise password. Empty fields are refused before any network call.
		/// </summary>
		private void BtnLogin_Click(object sender, EventArgs e)
		{
			if (this.pnlSms.Visible)
			{
				if (this.txtPhone.Text == "")
				{
					MsgBox.ShowInformation("手机号不能为空！");
					this.txtPhone.Focus();
					return;
				}
				if (this.txtSms.Text == "")
				{
					MsgBox.ShowInformation("验证码不能为空！");
					this.txtSms.Focus();
					return;
				}
				this.DoSmsLogin();
				return;
			}
			else
			{
				if (this.txtUser.Text == "")
				{
					MsgBox.ShowInformation("登录账号不能为空！");
					this.txtUser.Focus();
					return;
				}
				if (this.txtPwd.Text == "")
				{
					MsgBox.ShowInformation("密码不能为空！");
					this.txtPwd.Focus();
					return;
				}
				this.DoPwdLogin();
				return;
			}
		}

		/// <summary>
		/// The button is disabled during the call, and every failure path, thrown exceptions
		/// included, restores its text and enabled state.
		/// </summary>
		private void DoPwdLogin()
		{
			if (!SystemHelper.NetWorkStatus())
			{
				global::TorveRex.Bizlogic.Golobal.Log.Error("网络连接测试失败 NetWorkStatus：" + SystemHelper.NetWorkStatus());
				MsgBox.ShowInformation("网络连接不可用，请检查网络连接");
				return;
			}
			try
			{
				this.btnLogin.Enabled = false;
				this.btnLogin.Text = "正在登录...";
				string msg = "";
				if (!ProLoginHelper.PwdLogin(this.txtUser.Text, this.txtPwd.Text, SoftwareAreaCode, ref msg))
				{
					MsgBox.ShowInformation(msg);
					this.btnLogin.Enabled = true;
					this.btnLogin.Text = "登  录";
				}
				else
				{
					TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
					gUser.CAOrUserLog = "2";
					// Remembering writes the account, password, encrypted guid, the flag and a
					// dated auto-login record built by D_UserInfo. Otherwise only the typed
					// account and encrypted guid are kept, and the record is blanked so
					// DoAutoLogin returns early on the next start.
					if (this.Chk_Jzmm.Checked)
					{
						RWIniHelper.WriteValue("skin", "LoginID", gUser.Phone, this.path);
						RWIniHelper.WriteValue("skin", "Password", gUser.Password, this.path);
						RWIniHelper.WriteValue("skin", "UserInfoGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
						RWIniHelper.WriteValue("skin", "remember", "1", this.path);
						RWIniHelper.WriteValue("autoLogin", "autoUserinfo", this.D_UserInfo(gUser), this.path);
					}
					else
					{
						RWIniHelper.WriteValue("skin", "LoginID", this.txtUser.Text, this.path);
						RWIniHelper.WriteValue("skin", "Password", "", this.path);
						RWIniHelper.WriteValue("skin", "remember", "0", this.path);
						RWIniHelper.WriteValue("skin", "UserInfoGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
						RWIniHelper.WriteValue("autoLogin", "autoUserinfo", "", this.path);
					}
					AdvanceTBGlobalInfo.gUser.IsLogin = true;
					AdvanceTBGlobalInfo.gUser.LoginType = "账号";
					this.ThreadClose();
				}
			}
			catch (Exception ex)
			{
				global::TorveRex.Bizlogic.Golobal.Log.Error("Login_Click err---" + ex.Message.ToString());
				MsgBox.ShowInformation("手机号码或密码错误，请重新输入！！！");
				this.btnLogin.Enabled = true;
				this.btnLogin.Text = "登  录";
			}
		}

		/// <summary>
		/// Mirrors DoPwdLogin but signs in with phone and SMS code and records LoginType as SMS.
		/// </summary>
		private void DoSmsLogin()
		{
			if (!SystemHelper.NetWorkStatus())
			{
				global::TorveRex.Bizlogic.Golobal.Log.Error("网络连接测试失败 NetWorkStatus：" + SystemHelper.NetWorkStatus());
				MsgBox.ShowInformation("网络连接不可用，请检查网络连接");
				return;
			}
			try
			{
				this.btnLogin.Enabled = false;
				this.btnLogin.Text = "正在登录...";
				string msg = "";
				if (!ProLoginHelper.SmsLogin(this.txtPhone.Text, this.txtSms.Text, SoftwareAreaCode, ref msg))
				{
					MsgBox.ShowInformation(msg);
					this.btnLogin.Enabled = true;
					this.btnLogin.Text = "登  录";
				}
				else
				{
					TBTool_User gUser = AdvanceTBGlobalInfo.gUser;
					gUser.CAOrUserLog = "2";
					if (this.Chk_Jzmm.Checked)
					{
						RWIniHelper.WriteValue("skin", "LoginID", gUser.Phone, this.path);
						RWIniHelper.WriteValue("skin", "Password", gUser.Password, this.path);
						RWIniHelper.WriteValue("skin", "UserInfoGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
						RWIniHelper.WriteValue("skin", "remember", "1", this.path);
						RWIniHelper.WriteValue("autoLogin", "autoUserinfo", this.D_UserInfo(gUser), this.path);
					}
					else
					{
						RWIniHelper.WriteValue("skin", "LoginID", this.txtPhone.Text, this.path);
						RWIniHelper.WriteValue("skin", "Password", "", this.path);
						RWIniHelper.WriteValue("skin", "remember", "0", this.path);
						RWIniHelper.WriteValue("skin", "UserInfoGuid", this.aes.AESEncrypt(gUser.UserGuid, false), this.path);
						RWIniHelper.WriteValue("autoLogin", "autoUserinfo", "", this.path);
					}
					AdvanceTBGlobalInfo.gUser.IsLogin = true;
					AdvanceTBGlobalInfo.gUser.LoginType = "短信";
					this.ThreadClose();
				}
			}
			catch (Exception ex)
			{
				global::TorveRex.Bizlogic.Golobal.Log.Error("Login_Click err---" + ex.Message.ToString());
				MsgBox.ShowInformation("手机号码或密码错误，请重新输入！！！");
				this.btnLogin.Enabled = true;
				this.btnLogin.Text = "登  录";
			}
		}

		private void LinkToRegister_Click(object sender, EventArgs e)
		{
			string registerUrl = "http://www.portal.example/register";
			if (registerUrl == string.Empty)
			{
				return;
			}
			System.Diagnostics.Process.Start(registerUrl);
		}

		/// <summary>
		/// Disabling first makes this run only once. The checkbox is locked while auto-login runs,
		/// and the failure paths unlock it.
		/// </summary>
		private void loginFomrShowTime_Tick(object sender, EventArgs e)
		{
			this.loginFomrShowTime.Enabled = false;
			if (this.Chk_Jzmm.Checked)
			{
				this.Chk_Jzmm.Enabled = false;
				this.DoAutoLogin();
			}
		}

		/// <summary>
		/// Reads the record written by D_UserInfo. An empty record restores the manual form. An
		/// expired record clears the remember box. Otherwise it loads the user by guid and phone
		/// and accepts only if the password then held in gUser matches the saved one.
		/// </summary>
		protected void DoAutoLogin()
		{
			string text = RWIniHelper.ReadAllValue("autoLogin", "autoUserinfo", this.path);
			if (text == "")
			{
				this.btnLogin.Enabled = true;
				this.btnLogin.Text = "登  录";
				this.Chk_Jzmm.Enabled = true;
				this.txtPwd.Text = "";
				this.txtPwd.Focus();
				return;
			}
			Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(text);
			string text2 = dictionary["UserGuid"];
			string text3 = dictionary["Phone"];
			string text4 = dictionary["Password"];
			DateTime d = Convert.ToDateTime(dictionary["ValidTime"]);
			// Compared with today's date: a record saved on day D holds ValidTime D+31, so
			// auto-login works through day D+31 and stops from D+32.
			if (d < new SystemHelper().NowTime().Date)
			{
				this.txtPwd.Text = "";
				this.Chk_Jzmm.Checked = false;
				this.txtPwd.Text = "";
				this.txtPwd.Focus();
				return;
			}
			try
			{
				this.btnLogin.Enabled = false;
				this.btnLogin.Text = "正在登录...";
				string msg = "";
				if (!ProLoginHelper.GetUserDetail(text2, text3, "", ref msg))
				{
					MsgBox.ShowInformation(msg);
					this.Chk_Jzmm.Enabled = true;
					this.btnLogin.Enabled = true;
					this.txtPwd.Text = "";
					this.btnLogin.Text = "登  录";
				}
				else
				{
					if (AdvanceTBGlobalInfo.gUser.Password != text4)
					{
						MsgBox.ShowInformation("手机密码与保存密码不符，请手动登录");
						this.txtUser.Text = AdvanceTBGlobalInfo.gUser.Phone;
						// On a mismatch, gUser is replaced with an empty user so no partly loaded
						// account stays signed in.
						AdvanceTBGlobalInfo.gUser = new TBTool_User();
						AdvanceTBGlobalInfo.gUser.IsLogin = false;
						AdvanceTBGlobalInfo.gUser.IsVip = false;
						this.btnLogin.Enabled = true;
						this.txtPwd.Text = "";
						this.btnLogin.Text = "登  录";
					}
					else
					{
						AdvanceTBGlobalInfo.gUser.CAOrUserLog = "2";
						AdvanceTBGlobalInfo.gUser.IsLogin = true;
						this.ThreadClose();
					}
				}
			}
			catch (Exception ex)
			{
				global::TorveRex.Bizlogic.Golobal.Log.Error("Login_Click err---" + ex.Message.ToString());
				MsgBox.ShowInformation("手机号码或密码错误，请重新输入！！！");
				this.btnLogin.Enabled = true;
				this.btnLogin.Text = "登  录";
			}
		}

		/// <summary>
		/// Builds the JSON auto-login record: guid, phone and password, plus LoginTime as today's
		/// date and ValidTime as that date plus 31 days, both written with DateTime.ToString.
		/// </summary>
		private string D_UserInfo(TBTool_User u)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
					"UserGuid",
					u.UserGuid
				},

				{
					"Phone",
					u.Phone
				},

				{
					"Password",
					u.Password
				}
			};
			DateTime now = new SystemHelper().NowTime();
			DateTime dateTime = now.Date;
			dictionary.Add("LoginTime", dateTime.ToString());
			dateTime = now.Date;
			dateTime = dateTime.AddDays(31.0);
			dictionary.Add("ValidTime", dateTime.ToString());
			return JsonConvert.SerializeObject(dictionary);
		}

		private void PicClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Uses the license text in the _license file under the application folder. It fetches new
		/// text whenever the network is up or the file is empty; a reply containing "error:" shows
		/// a cleaned message and returns false. For example, "error:E002:x" is shown as "xE003:".
		/// </summary>
		private bool ValidLic()
		{
			try
			{
				LicenseHelper licenseHelper = new LicenseHelper();
				TorveRex.Bizlogic.Service.BridgeInvokeHel bridgeInvokeHel = new TorveRex.Bizlogic.Service.BridgeInvokeHel();
				string text = AppDomain.CurrentDomain.BaseDirectory + "_license";
				string text2 = "";
				if (System.IO.File.Exists(text))
				{
					text2 = System.IO.File.ReadAllText(text);
				}
				if (SystemHelper.NetWorkStatus() || string.IsNullOrEmpty(text2))
				{
					string strToken = ComFunction.CreateToken("", Encoding.UTF8.GetBytes(""));
					string dSerialNumber = licenseHelper.GetDSerialNumber();
					text2 = bridgeInvokeHel.GetAuthlic(strToken, AdvanceTBGlobalInfo.gUser.Phone, "", AdvanceTBGlobalInfo.gUser.UserGuid, dSerialNumber);
					if (text2.Contains("error:"))
					{
						MsgBox.ShowInformation(text2.Replace("error:", "").Replace("E001:", "").Replace("E002:", "") + "E003:");
						return false;
					}
					// A fetched license overwrites the file, so it can be used later when there is
					// no network.
					System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "_license", text2, Encoding.UTF8);
				}
				AdvanceTBGlobalInfo.gLicense.IsHasLic = licenseHelper.ValidateLic(text2);
				licenseHelper.GetLicInfo();
			}
			catch (Exception)
			{
				MsgBox.ShowInformation("许可证验证失败，请重启。");
				return false;
			}
			return true;
		}

		/// <summary>
		/// CloseLogin marshals back to the UI thread, waits 2000 ms there, then hides the form.
		/// Hide leaves the form undisposed for whoever opened it.
		/// </summary>
		private void ThreadClose()
		{
			Thread thread = new Thread(this.CloseLogin);
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void CloseLogin()
		{
			if (this == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				CloseLoginDelegate method = new CloseLoginDelegate(this.CloseLogin);
				base.Invoke(method, new object[0]);
				return;
			}
			Thread.Sleep(2000);
			base.Hide();
		}

		private void DSkinLabel1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Both footer links open a modal 1220x1000 browser form that shares this form's TBContext.
		/// </summary>
		private void LinkBottom1_Click(object sender, EventArgs e)
		{
			string agreement = "http://www.portal.example/agreement";
			WebBrowserForm webBrowserForm = new WebBrowserForm("登录", agreement, "InforIndex.html")
			{
				TBContext = this.TBContext
			};
			webBrowserForm.Size = new Size(1220, 1000);
			webBrowserForm.ShowDialog();
		}

		private void LinkBottom2_Click(object sender, EventArgs e)
		{
			string privacyStatementUrl = "http://www.portal.example/privacy";
			WebBrowserForm webBrowserForm = new WebBrowserForm("登录", privacyStatementUrl, "PrivacyStatement.html")
			{
				TBContext = this.TBContext
			};
			webBrowserForm.Size = new Size(1220, 1000);
			webBrowserForm.ShowDialog();
		}

		/// <summary>
		/// Clips the window to a rounded outline so the corners outside it are neither drawn nor
		/// clickable.
		/// </summary>
		private void SetWindowRegion()
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			Rectangle rect = new Rectangle(0, 0, base.Width, base.Height);
			graphicsPath = this.GetRoundedRectPath(rect, 10);
			base.Region = new Region(graphicsPath);
		}

		/// <summary>
		/// The arc square's side equals radius, so radius is in effect the corner diameter. With 10
		/// on a 400x380 form, the squares sit at (0,0), (390,0), (390,370) and (0,370), each giving
		/// a 5 px corner, joined clockwise.
		/// </summary>
		private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
		{
			int width = radius;
			Rectangle rect2 = new Rectangle(rect.Location, new Size(width, width));
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddArc(rect2, 180f, 90f);
			rect2.X = rect.Right - width;
			graphicsPath.AddArc(rect2, 270f, 90f);
			rect2.Y = rect.Bottom - width;
			graphicsPath.AddArc(rect2, 0f, 90f);
			rect2.X = rect.Left;
			graphicsPath.AddArc(rect2, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		private void LinkPwd_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://service.portal.example/zwdt/index.jhtml");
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
		/// Stacks the QR panel, hidden at first, and the login panel at (0,0) with the same size.
		/// Inside the login panel, pnlSms and pnlPwd overlap at (41,42), so only visibility decides
		/// which one shows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			this.pnlQRCodeLogin = new DSkin.Controls.DSkinPanel();
			this.picClose1 = new DSkin.Controls.DSkinPictureBox();
			this.picQR = new DSkin.Controls.DSkinPictureBox();
			this.linkBZT = new TalreNex.Controls.BlueLinkLabel();
			this.lblBottom3 = new TalreNex.Controls.ContentLabel();
			this.lblBottom4 = new TalreNex.Controls.ContentLabel();
			this.tabQR = new DSkin.Controls.DSkinLabel();
			this.lineQR = new DSkin.Controls.DSkinLabel();
			this.picToPwd = new DSkin.Controls.DSkinPictureBox();
			this.pnlLogin = new DSkin.Controls.DSkinPanel();
			this.Chk_Jzmm = new DSkin.Controls.DSkinCheckBox();
			this.pnlPwd = new DSkin.Controls.DSkinPanel();
			this.txtPwd = new DSkin.Controls.DSkinTextBox();
			this.picPwd = new DSkin.Controls.DSkinPictureBox();
			this.basePwd = new DSkin.Controls.DSkinBaseControl();
			this.txtUser = new DSkin.Controls.DSkinTextBox();
			this.picUser = new DSkin.Controls.DSkinPictureBox();
			this.baseUser = new DSkin.Controls.DSkinBaseControl();
			this.tabPwd = new DSkin.Controls.DSkinLabel();
			this.tabSms = new DSkin.Controls.DSkinLabel();
			this.LinePwd = new DSkin.Controls.DSkinLabel();
			this.pnlSms = new DSkin.Controls.DSkinPanel();
			this.linkGetSms = new TalreNex.Controls.BlueLinkLabel();
			this.txtSms = new DSkin.Controls.DSkinTextBox();
			this.picSms = new DSkin.Controls.DSkinPictureBox();
			this.baseSms = new DSkin.Controls.DSkinBaseControl();
			this.txtPhone = new DSkin.Controls.DSkinTextBox();
			this.picPhone = new DSkin.Controls.DSkinPictureBox();
			this.basePhone = new DSkin.Controls.DSkinBaseControl();
			this.tabPwd1 = new DSkin.Controls.DSkinLabel();
			this.tabSms1 = new DSkin.Controls.DSkinLabel();
			this.LineSms = new DSkin.Controls.DSkinLabel();
			this.linkToRegister = new TalreNex.Controls.BlueLinkLabel();
			this.iconWX = new DSkin.Controls.DSkinIcon();
			this.btnLogin = new TalreNex.Controls.BlueButton();
			this.lblWX = new TalreNex.Controls.ContentLabel();
			this.lblRegister = new TalreNex.Controls.ContentLabel();
			this.linkPwd = new TalreNex.Controls.ContentLabel();
			this.pnlBottom = new DSkin.Controls.DSkinPanel();
			this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
			this.lblBottom1 = new TalreNex.Controls.ContentLabel();
			this.lblBottom2 = new TalreNex.Controls.ContentLabel();
			this.linkBottom1 = new TalreNex.Controls.BlueLinkLabel();
			this.linkBottom2 = new TalreNex.Controls.BlueLinkLabel();
			this.picClose = new DSkin.Controls.DSkinPictureBox();
			this.picToQR = new DSkin.Controls.DSkinPictureBox();
			this.timerSms = new System.Windows.Forms.Timer(this.components);
			this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
			this.loginFomrShowTime = new System.Windows.Forms.Timer(this.components);
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.picTime = new System.Windows.Forms.Timer(this.components);
			this.pnlQRCodeLogin.SuspendLayout();
			this.pnlLogin.SuspendLayout();
			this.pnlPwd.SuspendLayout();
			this.pnlSms.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			base.SuspendLayout();
			this.pnlQRCodeLogin.BackColor = Color.White;
			this.pnlQRCodeLogin.Controls.Add(this.picClose1);
			this.pnlQRCodeLogin.Controls.Add(this.picQR);
			this.pnlQRCodeLogin.Controls.Add(this.linkBZT);
			this.pnlQRCodeLogin.Controls.Add(this.lblBottom3);
			this.pnlQRCodeLogin.Controls.Add(this.lblBottom4);
			this.pnlQRCodeLogin.Controls.Add(this.tabQR);
			this.pnlQRCodeLogin.Controls.Add(this.lineQR);
			this.pnlQRCodeLogin.Controls.Add(this.picToPwd);
			this.pnlQRCodeLogin.DuiBackgroundRender.BorderColor = Color.White;
			this.pnlQRCodeLogin.DuiBackgroundRender.Radius = 5;
			this.pnlQRCodeLogin.DuiBackgroundRender.RenderBorders = true;
			this.pnlQRCodeLogin.Location = new Point(0, 0);
			this.pnlQRCodeLogin.Name = "pnlQRCodeLogin";
			this.pnlQRCodeLogin.RightBottom = (Image)resources.GetObject("pnlQRCodeLogin.RightBottom");
			this.pnlQRCodeLogin.Size = new Size(400, 379);
			this.pnlQRCodeLogin.TabIndex = 0;
			this.pnlQRCodeLogin.Text = "dSkinPanel3";
			this.pnlQRCodeLogin.Visible = false;
			this.picClose1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.picClose1.Cursor = Cursors.Hand;
			this.picClose1.Image = Resources.close;
			this.picClose1.Images = new Image[]
			{
				Resources.close
			};
			this.picClose1.Location = new Point(366, 12);
			this.picClose1.Name = "picClose1";
			this.picClose1.Size = new Size(16, 16);
			this.picClose1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picClose1.TabIndex = 17;
			this.picClose1.Text = "dSkinPictureBox1";
			this.picClose1.Click += new System.EventHandler(this.PicClose_Click);
			this.picQR.Image = Resources.hasnonetwork;
			this.picQR.Images = new Image[]
			{
				Resources.hasnonetwork
			};
			this.picQR.Location = new Point(113, 95);
			this.picQR.Name = "picQR";
			this.picQR.Size = new Size(190, 190);
			this.picQR.SizeMode = PictureBoxSizeMode.Zoom;
			this.picQR.TabIndex = 16;
			this.picQR.Text = "dSkinPictureBox5";
			this.picQR.Click += new System.EventHandler(this.PicQR_Click);
			this.linkBZT.Cursor = Cursors.Hand;
			this.linkBZT.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkBZT.ForeColor = Color.FromArgb(46, 108, 249);
			this.linkBZT.Location = new Point(150, 310);
			this.linkBZT.Margin = new Padding(0);
			this.linkBZT.Name = "linkBZT";
			this.linkBZT.Size = new Size(77, 21);
			this.linkBZT.SudokuPartitionWidth = new Padding(0);
			this.linkBZT.TabIndex = 15;
			this.linkBZT.Text = "变更通";
			this.linkBZT.TextAlign = ContentAlignment.MiddleCenter;
			this.linkBZT.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkBZT.Click += new System.EventHandler(this.LinkBZT_Click);
			this.lblBottom3.AutoEllipsis = true;
			this.lblBottom3.AutoSize = false;
			this.lblBottom3.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblBottom3.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblBottom3.Location = new Point(227, 310);
			this.lblBottom3.Margin = new Padding(0);
			this.lblBottom3.Name = "lblBottom3";
			this.lblBottom3.Size = new Size(77, 21);
			this.lblBottom3.TabIndex = 14;
			this.lblBottom3.Text = "扫描成功后前往";
			this.lblBottom3.TextAlign = ContentAlignment.MiddleLeft;
			this.lblBottom3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblBottom4.AutoEllipsis = true;
			this.lblBottom4.AutoSize = false;
			this.lblBottom4.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblBottom4.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblBottom4.Location = new Point(119, 310);
			this.lblBottom4.Margin = new Padding(0);
			this.lblBottom4.Name = "lblBottom4";
			this.lblBottom4.Size = new Size(77, 21);
			this.lblBottom4.TabIndex = 8;
			this.lblBottom4.Text = "没有可用账号";
			this.lblBottom4.TextAlign = ContentAlignment.MiddleLeft;
			this.lblBottom4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.tabQR.Font = new Font("Microsoft YaHei", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
			this.tabQR.ForeColor = Color.FromArgb(72, 128, 255);
			this.tabQR.Location = new Point(168, 42);
			this.tabQR.Name = "tabQR";
			this.tabQR.Size = new Size(81, 27);
			this.tabQR.TabIndex = 6;
			this.tabQR.Text = "扫码登录";
			this.tabQR.TextAlign = ContentAlignment.MiddleCenter;
			this.lineQR.BackColor = Color.FromArgb(72, 128, 255);
			this.lineQR.Location = new Point(190, 71);
			this.lineQR.Name = "lineQR";
			this.lineQR.Size = new Size(30, 2);
			this.lineQR.TabIndex = 7;
			this.picToPwd.Cursor = Cursors.Hand;
			this.picToPwd.Image = Resources.corner_CP;
			this.picToPwd.Images = new Image[]
			{
				Resources.corner_CP
			};
			this.picToPwd.Location = new Point(12, 12);
			this.picToPwd.Name = "picToPwd";
			this.picToPwd.RightToLeft = RightToLeft.No;
			this.picToPwd.Size = new Size(40, 40);
			this.picToPwd.SizeMode = PictureBoxSizeMode.Zoom;
			this.picToPwd.TabIndex = 2;
			this.picToPwd.Text = "dSkinPictureBox4";
			this.picToPwd.Click += new System.EventHandler(this.PicToPwd_Click);
			this.pnlLogin.BackColor = Color.White;
			this.pnlLogin.Controls.Add(this.Chk_Jzmm);
			this.pnlLogin.Controls.Add(this.pnlSms);
			this.pnlLogin.Controls.Add(this.pnlPwd);
			this.pnlLogin.Controls.Add(this.linkToRegister);
			this.pnlLogin.Controls.Add(this.iconWX);
			this.pnlLogin.Controls.Add(this.btnLogin);
			this.pnlLogin.Controls.Add(this.lblWX);
			this.pnlLogin.Controls.Add(this.lblRegister);
			this.pnlLogin.Controls.Add(this.linkPwd);
			this.pnlLogin.Controls.Add(this.pnlBottom);
			this.pnlLogin.Controls.Add(this.picClose);
			this.pnlLogin.Controls.Add(this.picToQR);
			this.pnlLogin.DuiBackgroundRender.BorderColor = Color.White;
			this.pnlLogin.DuiBackgroundRender.Radius = 10;
			this.pnlLogin.DuiBackgroundRender.RenderBorders = true;
			this.pnlLogin.Location = new Point(0, 0);
			this.pnlLogin.Name = "pnlLogin";
			this.pnlLogin.RightBottom = (Image)resources.GetObject("pnlLogin.RightBottom");
			this.pnlLogin.Size = new Size(400, 379);
			this.pnlLogin.TabIndex = 0;
			this.pnlLogin.Text = "dSkinPanel2";
			this.Chk_Jzmm.CheckAlign = ContentAlignment.MiddleLeft;
			this.Chk_Jzmm.Checked = false;
			this.Chk_Jzmm.CheckFlagColor = Color.White;
			this.Chk_Jzmm.CheckFlagColorDisabled = Color.Gray;
			this.Chk_Jzmm.CheckRectBackColorDisabled = Color.White;
			this.Chk_Jzmm.CheckRectBackColorHighLight = Color.Empty;
			this.Chk_Jzmm.CheckRectBackColorNormal = Color.Empty;
			this.Chk_Jzmm.CheckRectBackColorPressed = Color.Empty;
			this.Chk_Jzmm.CheckRectColor = Color.Silver;
			this.Chk_Jzmm.CheckRectColorDisabled = Color.Gray;
			this.Chk_Jzmm.CheckRectWidth = 14;
			this.Chk_Jzmm.CheckState = CheckState.Unchecked;
			this.Chk_Jzmm.Cursor = Cursors.Hand;
			this.Chk_Jzmm.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.Chk_Jzmm.ForeColor = Color.FromArgb(102, 102, 102);
			this.Chk_Jzmm.InnerPaddingWidth = 2;
			this.Chk_Jzmm.InnerRectInflate = 3;
			this.Chk_Jzmm.Location = new Point(55, 218);
			this.Chk_Jzmm.Name = "Chk_Jzmm";
			this.Chk_Jzmm.Size = new Size(115, 24);
			this.Chk_Jzmm.SpaceBetweenCheckMarkAndText = 3;
			this.Chk_Jzmm.TabIndex = 96;
			this.Chk_Jzmm.Text = "记住密码，自动登录";
			this.Chk_Jzmm.TextColorDisabled = Color.Gray;
			this.Chk_Jzmm.TextRenderingHint = TextRenderingHint.SystemDefault;
			this.Chk_Jzmm.CheckedChanged += new System.EventHandler(this.Chk_Jzmm_CheckedChanged);
			this.pnlPwd.BackColor = Color.Transparent;
			this.pnlPwd.Controls.Add(this.txtPwd);
			this.pnlPwd.Controls.Add(this.picPwd);
			this.pnlPwd.Controls.Add(this.basePwd);
			this.pnlPwd.Controls.Add(this.txtUser);
			this.pnlPwd.Controls.Add(this.picUser);
			this.pnlPwd.Controls.Add(this.baseUser);
			this.pnlPwd.Controls.Add(this.tabPwd);
			this.pnlPwd.Controls.Add(this.tabSms);
			this.pnlPwd.Controls.Add(this.LinePwd);
			this.pnlPwd.Location = new Point(41, 42);
			this.pnlPwd.Name = "pnlPwd";
			this.pnlPwd.RightBottom = (Image)resources.GetObject("pnlPwd.RightBottom");
			this.pnlPwd.Size = new Size(312, 170);
			this.pnlPwd.TabIndex = 7;
			this.pnlPwd.Text = "dSkinPanel2";
			this.pnlPwd.Visible = false;
			this.txtPwd.BitmapCache = false;
			this.txtPwd.BorderColor = Color.Transparent;
			this.txtPwd.BorderStyle = BorderStyle.None;
			this.txtPwd.FocusedBorderColor = Color.Transparent;
			this.txtPwd.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPwd.ForeColor = Color.Gray;
			this.txtPwd.HoverBorderColor = Color.Transparent;
			this.txtPwd.Location = new Point(59, 133);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.PasswordChar = '*';
			this.txtPwd.Size = new Size(222, 19);
			this.txtPwd.TabIndex = 66;
			this.txtPwd.TransparencyKey = Color.Empty;
			this.txtPwd.WaterColor = Color.FromArgb(214, 214, 214);
			this.txtPwd.WaterFont = new Font("Microsoft YaHei", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPwd.WaterText = "密码";
			this.txtPwd.WaterTextOffset = new Point(0, 0);
			this.txtPwd.GotFocus += new System.EventHandler(this.basePwd_GotFocus);
			this.txtPwd.LostFocus += new System.EventHandler(this.basePwd_LostFocus);
			this.picPwd.BackColor = Color.White;
			this.picPwd.Image = Resources.mPwd;
			this.picPwd.Images = new Image[]
			{
				Resources.mPwd
			};
			this.picPwd.Location = new Point(30, 135);
			this.picPwd.Name = "picPwd";
			this.picPwd.Size = new Size(16, 16);
			this.picPwd.SizeMode = PictureBoxSizeMode.Zoom;
			this.picPwd.TabIndex = 65;
			this.picPwd.Text = "dSkinPictureBox4";
			this.basePwd.BackColor = Color.White;
			this.basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
			this.basePwd.Borders.BottomColor = Color.FromArgb(220, 223, 226);
			this.basePwd.Borders.LeftColor = Color.FromArgb(220, 223, 226);
			this.basePwd.Borders.RightColor = Color.FromArgb(220, 223, 226);
			this.basePwd.Borders.TopColor = Color.FromArgb(220, 223, 226);
			this.basePwd.DuiBackgroundRender.Radius = 3;
			this.basePwd.Location = new Point(14, 124);
			this.basePwd.Name = "basePwd";
			this.basePwd.Size = new Size(281, 38);
			this.basePwd.TabIndex = 64;
			this.basePwd.Text = "dSkinBaseControl1";
			this.txtUser.BitmapCache = false;
			this.txtUser.BorderColor = Color.Transparent;
			this.txtUser.BorderStyle = BorderStyle.None;
			this.txtUser.FocusedBorderColor = Color.Transparent;
			this.txtUser.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtUser.ForeColor = Color.Gray;
			this.txtUser.HoverBorderColor = Color.Transparent;
			this.txtUser.Location = new Point(59, 75);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new Size(222, 19);
			this.txtUser.TabIndex = 58;
			this.txtUser.TransparencyKey = Color.Empty;
			this.txtUser.WaterColor = Color.FromArgb(214, 214, 214);
			this.txtUser.WaterFont = new Font("Microsoft YaHei", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtUser.WaterText = "手机号码";
			this.txtUser.WaterTextOffset = new Point(0, 0);
			this.txtUser.GotFocus += new System.EventHandler(this.baseUser_GotFocus);
			this.txtUser.LostFocus += new System.EventHandler(this.baseUser_LostFocus);
			this.picUser.BackColor = Color.White;
			this.picUser.Image = Resources.mUser;
			this.picUser.Images = new Image[]
			{
				Resources.mUser
			};
			this.picUser.Location = new Point(30, 78);
			this.picUser.Name = "picUser";
			this.picUser.Size = new Size(16, 16);
			this.picUser.SizeMode = PictureBoxSizeMode.Zoom;
			this.picUser.TabIndex = 57;
			this.picUser.Text = "dSkinPictureBox4";
			this.baseUser.BackColor = Color.White;
			this.baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
			this.baseUser.Borders.BottomColor = Color.FromArgb(220, 223, 226);
			this.baseUser.Borders.LeftColor = Color.FromArgb(220, 223, 226);
			this.baseUser.Borders.RightColor = Color.FromArgb(220, 223, 226);
			this.baseUser.Borders.TopColor = Color.FromArgb(220, 223, 226);
			this.baseUser.DuiBackgroundRender.Radius = 3;
			this.baseUser.Location = new Point(14, 66);
			this.baseUser.Name = "baseUser";
			this.baseUser.Size = new Size(281, 38);
			this.baseUser.TabIndex = 56;
			this.baseUser.Text = "dSkinBaseControl1";
			this.tabPwd.Font = new Font("Microsoft YaHei", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
			this.tabPwd.ForeColor = Color.FromArgb(72, 128, 255);
			this.tabPwd.Location = new Point(170, 4);
			this.tabPwd.Name = "tabPwd";
			this.tabPwd.Size = new Size(81, 27);
			this.tabPwd.TabIndex = 4;
			this.tabPwd.Text = "密码登录";
			this.tabSms.Cursor = Cursors.Hand;
			this.tabSms.Font = new Font("Microsoft YaHei", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
			this.tabSms.ForeColor = Color.FromArgb(92, 92, 92);
			this.tabSms.Location = new Point(62, 4);
			this.tabSms.Name = "tabSms";
			this.tabSms.Size = new Size(81, 27);
			this.tabSms.TabIndex = 4;
			this.tabSms.Text = "短信登录";
			this.tabSms.Click += new System.EventHandler(this.TabSms_Click);
			this.LinePwd.BackColor = Color.FromArgb(72, 128, 255);
			this.LinePwd.Location = new Point(195, 33);
			this.LinePwd.Name = "LinePwd";
			this.LinePwd.Size = new Size(30, 2);
			this.LinePwd.TabIndex = 5;
			this.pnlSms.BackColor = Color.Transparent;
			this.pnlSms.Controls.Add(this.linkGetSms);
			this.pnlSms.Controls.Add(this.txtSms);
			this.pnlSms.Controls.Add(this.picSms);
			this.pnlSms.Controls.Add(this.baseSms);
			this.pnlSms.Controls.Add(this.txtPhone);
			this.pnlSms.Controls.Add(this.picPhone);
			this.pnlSms.Controls.Add(this.basePhone);
			this.pnlSms.Controls.Add(this.tabPwd1);
			this.pnlSms.Controls.Add(this.tabSms1);
			this.pnlSms.Controls.Add(this.LineSms);
			this.pnlSms.Location = new Point(41, 42);
			this.pnlSms.Name = "pnlSms";
			this.pnlSms.RightBottom = (Image)resources.GetObject("pnlSms.RightBottom");
			this.pnlSms.Size = new Size(312, 170);
			this.pnlSms.TabIndex = 97;
			this.pnlSms.Text = "dSkinPanel2";
			this.linkGetSms.AutoSize = false;
			this.linkGetSms.Cursor = Cursors.Hand;
			this.linkGetSms.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkGetSms.ForeColor = Color.FromArgb(46, 108, 249);
			this.linkGetSms.Location = new Point(194, 133);
			this.linkGetSms.Margin = new Padding(0);
			this.linkGetSms.Name = "linkGetSms";
			this.linkGetSms.Size = new Size(92, 21);
			this.linkGetSms.TabIndex = 67;
			this.linkGetSms.Text = "获取短信验证码";
			this.linkGetSms.TextAlign = ContentAlignment.MiddleRight;
			this.linkGetSms.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkGetSms.Click += new System.EventHandler(this.LinkGetSms_Click);
			this.txtSms.BitmapCache = false;
			this.txtSms.BorderColor = Color.Transparent;
			this.txtSms.BorderStyle = BorderStyle.None;
			this.txtSms.FocusedBorderColor = Color.Transparent;
			this.txtSms.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtSms.ForeColor = Color.Gray;
			this.txtSms.HoverBorderColor = Color.Transparent;
			this.txtSms.Location = new Point(59, 133);
			this.txtSms.Name = "txtSms";
			this.txtSms.Size = new Size(132, 19);
			this.txtSms.TabIndex = 66;
			this.txtSms.TransparencyKey = Color.Empty;
			this.txtSms.WaterColor = Color.FromArgb(214, 214, 214);
			this.txtSms.WaterFont = new Font("Microsoft YaHei", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtSms.WaterText = "短信验证码";
			this.txtSms.WaterTextOffset = new Point(0, 0);
			this.txtSms.GotFocus += new System.EventHandler(this.baseSms_GotFocus);
			this.txtSms.LostFocus += new System.EventHandler(this.baseSms_LostFocus);
			this.picSms.BackColor = Color.White;
			this.picSms.Image = Resources.mSms;
			this.picSms.Images = new Image[]
			{
				Resources.mSms
			};
			this.picSms.Location = new Point(30, 135);
			this.picSms.Name = "picSms";
			this.picSms.Size = new Size(16, 16);
			this.picSms.SizeMode = PictureBoxSizeMode.Zoom;
			this.picSms.TabIndex = 65;
			this.picSms.Text = "dSkinPictureBox4";
			this.baseSms.BackColor = Color.White;
			this.baseSms.Borders.AllColor = Color.FromArgb(220, 223, 226);
			this.baseSms.Borders.BottomColor = Color.FromArgb(220, 223, 226);
			this.baseSms.Borders.LeftColor = Color.FromArgb(220, 223, 226);
			this.baseSms.Borders.RightColor = Color.FromArgb(220, 223, 226);
			this.baseSms.Borders.TopColor = Color.FromArgb(220, 223, 226);
			this.baseSms.DuiBackgroundRender.Radius = 3;
			this.baseSms.Location = new Point(14, 124);
			this.baseSms.Name = "baseSms";
			this.baseSms.Size = new Size(281, 38);
			this.baseSms.TabIndex = 64;
			this.baseSms.Text = "dSkinBaseControl1";
			this.txtPhone.BitmapCache = false;
			this.txtPhone.BorderColor = Color.Transparent;
			this.txtPhone.BorderStyle = BorderStyle.None;
			this.txtPhone.FocusedBorderColor = Color.Transparent;
			this.txtPhone.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPhone.ForeColor = Color.Gray;
			this.txtPhone.HoverBorderColor = Color.Transparent;
			this.txtPhone.Location = new Point(59, 75);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new Size(222, 19);
			this.txtPhone.TabIndex = 58;
			this.txtPhone.TransparencyKey = Color.Empty;
			this.txtPhone.WaterColor = Color.FromArgb(214, 214, 214);
			this.txtPhone.WaterFont = new Font("Microsoft YaHei", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPhone.WaterText = "手机号码";
			this.txtPhone.WaterTextOffset = new Point(0, 0);
			this.txtPhone.GotFocus += new System.EventHandler(this.basePhone_GotFocus);
			this.txtPhone.LostFocus += new System.EventHandler(this.basePhone_LostFocus);
			this.picPhone.BackColor = Color.White;
			this.picPhone.Image = Resources.mPhone;
			this.picPhone.Images = new Image[]
			{
				Resources.mPhone
			};
			this.picPhone.Location = new Point(30, 78);
			this.picPhone.Name = "picPhone";
			this.picPhone.Size = new Size(16, 16);
			this.picPhone.SizeMode = PictureBoxSizeMode.Zoom;
			this.picPhone.TabIndex = 57;
			this.picPhone.Text = "dSkinPictureBox4";
			this.basePhone.BackColor = Color.White;
			this.basePhone.Borders.AllColor = Color.FromArgb(220, 223, 226);
			this.basePhone.Borders.BottomColor = Color.FromArgb(220, 223, 226);
			this.basePhone.Borders.LeftColor = Color.FromArgb(220, 223, 226);
			this.basePhone.Borders.RightColor = Color.FromArgb(220, 223, 226);
			this.basePhone.Borders.TopColor = Color.FromArgb(220, 223, 226);
			this.basePhone.DuiBackgroundRender.Radius = 3;
			this.basePhone.Location = new Point(14, 66);
			this.basePhone.Name = "basePhone";
			this.basePhone.Size = new Size(281, 38);
			this.basePhone.TabIndex = 56;
			this.basePhone.Text = "dSkinBaseControl1";
			this.tabPwd1.Cursor = Cursors.Hand;
			this.tabPwd1.Font = new Font("Microsoft YaHei", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
			this.tabPwd1.ForeColor = Color.FromArgb(92, 92, 92);
			this.tabPwd1.Location = new Point(170, 3);
			this.tabPwd1.Name = "tabPwd1";
			this.tabPwd1.Size = new Size(81, 27);
			this.tabPwd1.TabIndex = 4;
			this.tabPwd1.Text = "密码登录";
			this.tabPwd1.Click += new System.EventHandler(this.TabPwd1_Click);
			this.tabSms1.Font = new Font("Microsoft YaHei", 18f, FontStyle.Bold, GraphicsUnit.Pixel, 134);
			this.tabSms1.ForeColor = Color.FromArgb(72, 128, 255);
			this.tabSms1.Location = new Point(60, 3);
			this.tabSms1.Name = "tabSms1";
			this.tabSms1.Size = new Size(81, 27);
			this.tabSms1.TabIndex = 4;
			this.tabSms1.Text = "短信登录";
			this.LineSms.BackColor = Color.FromArgb(72, 128, 255);
			this.LineSms.Location = new Point(85, 32);
			this.LineSms.Name = "LineSms";
			this.LineSms.Size = new Size(30, 2);
			this.LineSms.TabIndex = 5;
			this.linkToRegister.Cursor = Cursors.Hand;
			this.linkToRegister.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkToRegister.ForeColor = Color.FromArgb(46, 108, 249);
			this.linkToRegister.Location = new Point(286, 300);
			this.linkToRegister.Margin = new Padding(0);
			this.linkToRegister.Name = "linkToRegister";
			this.linkToRegister.Size = new Size(63, 21);
			this.linkToRegister.TabIndex = 11;
			this.linkToRegister.Text = "立即开通";
			this.linkToRegister.TextAlign = ContentAlignment.MiddleCenter;
			this.linkToRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkToRegister.Click += new System.EventHandler(this.LinkToRegister_Click);
			this.iconWX.Cursor = Cursors.Hand;
			this.iconWX.ForeColor = Color.LimeGreen;
			this.iconWX.Icon = DSkin.Common.FontAwesomeChars.IconWeixin;
			this.iconWX.IconSize = 14f;
			this.iconWX.Location = new Point(52, 300);
			this.iconWX.Name = "iconWX";
			this.iconWX.Size = new Size(29, 21);
			this.iconWX.TabIndex = 10;
			this.iconWX.Visible = false;
			this.btnLogin.AutoSize = false;
			this.btnLogin.BaseColor = Color.FromArgb(46, 108, 249);
			this.btnLogin.ButtonBorderWidth = 1;
			this.btnLogin.Cursor = Cursors.Hand;
			this.btnLogin.DialogResult = DialogResult.None;
			this.btnLogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			this.btnLogin.DuiBackgroundRender.Radius = 6;
			this.btnLogin.DuiBackgroundRender.RenderBorders = true;
			this.btnLogin.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnLogin.ForeColor = Color.White;
			this.btnLogin.HoverColor = Color.FromArgb(72, 128, 255);
			this.btnLogin.HoverImage = null;
			this.btnLogin.Location = new Point(54, 252);
			this.btnLogin.Margin = new Padding(0);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.NormalImage = null;
			this.btnLogin.PressColor = Color.FromArgb(72, 128, 255);
			this.btnLogin.PressedImage = null;
			this.btnLogin.Radius = 4;
			this.btnLogin.ShowButtonBorder = true;
			this.btnLogin.Size = new Size(294, 32);
			this.btnLogin.TabIndex = 0;
			this.btnLogin.Text = "登  录";
			this.btnLogin.TextAlign = ContentAlignment.MiddleCenter;
			this.btnLogin.TextInnerPadding = new Padding(13, 6, 13, 5);
			this.btnLogin.TextPadding = 0;
			this.btnLogin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
			this.lblWX.AutoEllipsis = true;
			this.lblWX.AutoSize = false;
			this.lblWX.Cursor = Cursors.Hand;
			this.lblWX.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblWX.ForeColor = Color.LimeGreen;
			this.lblWX.Location = new Point(79, 300);
			this.lblWX.Margin = new Padding(0);
			this.lblWX.Name = "lblWX";
			this.lblWX.Size = new Size(63, 21);
			this.lblWX.TabIndex = 9;
			this.lblWX.Text = "微信一键登录";
			this.lblWX.TextAlign = ContentAlignment.MiddleRight;
			this.lblWX.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblWX.Visible = false;
			this.lblRegister.AutoEllipsis = true;
			this.lblRegister.AutoSize = false;
			this.lblRegister.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblRegister.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblRegister.Location = new Point(215, 300);
			this.lblRegister.Margin = new Padding(0);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new Size(77, 21);
			this.lblRegister.TabIndex = 9;
			this.lblRegister.Text = "还没有账号？";
			this.lblRegister.TextAlign = ContentAlignment.MiddleRight;
			this.lblRegister.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkPwd.AutoEllipsis = true;
			this.linkPwd.AutoSize = false;
			this.linkPwd.Cursor = Cursors.Hand;
			this.linkPwd.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkPwd.ForeColor = Color.FromArgb(92, 92, 92);
			this.linkPwd.Location = new Point(271, 217);
			this.linkPwd.Margin = new Padding(0);
			this.linkPwd.Name = "linkPwd";
			this.linkPwd.Size = new Size(77, 21);
			this.linkPwd.TabIndex = 9;
			this.linkPwd.Text = "忘记密码？";
			this.linkPwd.TextAlign = ContentAlignment.MiddleRight;
			this.linkPwd.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkPwd.Click += new System.EventHandler(this.LinkPwd_Click);
			this.pnlBottom.BackColor = Color.WhiteSmoke;
			this.pnlBottom.Controls.Add(this.dSkinLabel1);
			this.pnlBottom.Controls.Add(this.lblBottom1);
			this.pnlBottom.Controls.Add(this.lblBottom2);
			this.pnlBottom.Controls.Add(this.linkBottom1);
			this.pnlBottom.Controls.Add(this.linkBottom2);
			this.pnlBottom.Dock = DockStyle.Bottom;
			this.pnlBottom.Location = new Point(0, 345);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
			this.pnlBottom.Size = new Size(400, 34);
			this.pnlBottom.TabIndex = 3;
			this.dSkinLabel1.Location = new Point(12, 13);
			this.dSkinLabel1.Name = "dSkinLabel1";
			this.dSkinLabel1.Size = new Size(29, 14);
			this.dSkinLabel1.TabIndex = 98;
			this.dSkinLabel1.Text = "dSkin";
			this.dSkinLabel1.Visible = false;
			this.dSkinLabel1.Click += new System.EventHandler(this.DSkinLabel1_Click);
			this.lblBottom1.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.lblBottom1.AutoEllipsis = true;
			this.lblBottom1.AutoSize = false;
			this.lblBottom1.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblBottom1.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblBottom1.Location = new Point(71, 6);
			this.lblBottom1.Margin = new Padding(0);
			this.lblBottom1.Name = "lblBottom1";
			this.lblBottom1.Size = new Size(82, 21);
			this.lblBottom1.TabIndex = 0;
			this.lblBottom1.Text = "登录即代表同意";
			this.lblBottom1.TextAlign = ContentAlignment.MiddleLeft;
			this.lblBottom1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblBottom2.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.lblBottom2.AutoEllipsis = true;
			this.lblBottom2.AutoSize = false;
			this.lblBottom2.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblBottom2.ForeColor = Color.FromArgb(92, 92, 92);
			this.lblBottom2.Location = new Point(222, 6);
			this.lblBottom2.Margin = new Padding(0);
			this.lblBottom2.Name = "lblBottom2";
			this.lblBottom2.Size = new Size(16, 21);
			this.lblBottom2.TabIndex = 13;
			this.lblBottom2.Text = "及";
			this.lblBottom2.TextAlign = ContentAlignment.MiddleLeft;
			this.lblBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkBottom1.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.linkBottom1.Cursor = Cursors.Hand;
			this.linkBottom1.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkBottom1.ForeColor = Color.FromArgb(46, 108, 249);
			this.linkBottom1.Location = new Point(138, 6);
			this.linkBottom1.Margin = new Padding(0);
			this.linkBottom1.Name = "linkBottom1";
			this.linkBottom1.Size = new Size(92, 21);
			this.linkBottom1.SudokuPartitionWidth = new Padding(0);
			this.linkBottom1.TabIndex = 11;
			this.linkBottom1.Text = "审核交易管理协议";
			this.linkBottom1.TextAlign = ContentAlignment.MiddleCenter;
			this.linkBottom1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkBottom1.Click += new System.EventHandler(this.LinkBottom1_Click);
			this.linkBottom2.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.linkBottom2.AutoSize = false;
			this.linkBottom2.Cursor = Cursors.Hand;
			this.linkBottom2.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.linkBottom2.ForeColor = Color.FromArgb(46, 108, 249);
			this.linkBottom2.Location = new Point(231, 6);
			this.linkBottom2.Margin = new Padding(0);
			this.linkBottom2.Name = "linkBottom2";
			this.linkBottom2.Size = new Size(98, 21);
			this.linkBottom2.SudokuPartitionWidth = new Padding(0);
			this.linkBottom2.TabIndex = 11;
			this.linkBottom2.Text = "隐私声明与数据指令";
			this.linkBottom2.TextAlign = ContentAlignment.MiddleLeft;
			this.linkBottom2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.linkBottom2.Click += new System.EventHandler(this.LinkBottom2_Click);
			this.picClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.picClose.Cursor = Cursors.Hand;
			this.picClose.Image = Resources.close;
			this.picClose.Images = new Image[]
			{
				Resources.close
			};
			this.picClose.Location = new Point(366, 12);
			this.picClose.Name = "picClose";
			this.picClose.Size = new Size(16, 16);
			this.picClose.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picClose.TabIndex = 2;
			this.picClose.Text = "dSkinPictureBox1";
			this.picClose.Click += new System.EventHandler(this.PicClose_Click);
			this.picToQR.Cursor = Cursors.Hand;
			this.picToQR.Image = Resources.corner_QR;
			this.picToQR.Images = new Image[]
			{
				Resources.corner_QR
			};
			this.picToQR.Location = new Point(12, 12);
			this.picToQR.Name = "picToQR";
			this.picToQR.RightToLeft = RightToLeft.No;
			this.picToQR.Size = new Size(40, 40);
			this.picToQR.SizeMode = PictureBoxSizeMode.Zoom;
			this.picToQR.TabIndex = 1;
			this.picToQR.Text = "dSkinPictureBox1";
			this.picToQR.Click += new System.EventHandler(this.PicToQR_Click);
			this.timerSms.Interval = 1000;
			this.timerSms.Tick += new System.EventHandler(this.TimerSms_Tick);
			this.dSkinToolTip1.AutoPopDelay = 5000;
			this.dSkinToolTip1.BackColor = Color.White;
			this.dSkinToolTip1.InitialDelay = 500;
			this.dSkinToolTip1.OwnerDraw = true;
			this.dSkinToolTip1.ReshowDelay = 800;
			this.dSkinToolTip1.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			this.loginFomrShowTime.Tick += new System.EventHandler(this.loginFomrShowTime_Tick);
			this.AllowDrop = false;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			base.BorderWidth = 0;
			base.CanResize = false;
			base.CaptionFont = new Font("Microsoft YaHei", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
			base.CaptionHeight = 4;
			base.CaptionOffset = new Point(12, 6);
			base.ClientSize = new Size(400, 380);
			base.CloseBox.Size = new Size(10, 10);
			base.Controls.Add(this.pnlLogin);
			base.Controls.Add(this.pnlQRCodeLogin);
			base.DoubleClickMaximized = false;
			base.DrawIcon = false;
			base.EnableAnimation = false;
			this.ForeColor = Color.Black;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmLogin";
			base.Padding = new Padding(-4);
			base.Radius = 5;
			base.ShadowColor = Color.FromArgb(224, 224, 224);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.ShowShadow = true;
			base.ShowSystemButtons = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			base.Load += new System.EventHandler(this.FrmLogin_Load);
			this.pnlQRCodeLogin.ResumeLayout(false);
			this.pnlQRCodeLogin.PerformLayout();
			this.pnlLogin.ResumeLayout(false);
			this.pnlLogin.PerformLayout();
			this.pnlPwd.ResumeLayout(false);
			this.pnlPwd.PerformLayout();
			this.pnlSms.ResumeLayout(false);
			this.pnlSms.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
