/*
 * Carries out the login form's password, SMS and saved-session logins: each path checks the
 * network, calls ProLoginHelper, and on success marks the global AdvanceTBGlobalInfo.gUser as
 * logged in and closes the form through ThreadClose. The password and SMS paths also write the
 * Login and SoftWare sections of the ini file at path. The one-shot loginFomrShowTime timer
 * decides at startup whether to set up QR codes and whether to start an automatic login, which
 * ThreadPwdLogin runs through DoAutoLogin on a thread-pool task. DoAutoLogin parses
 * SoftWare/UserInfo as JSON with userName, authType and password keys, so whatever D_UserInfo
 * writes must carry them.
 */
namespace TorveRex.Pro
{
	using global::TorveRex.Bizlogic.EntityPro;
	using static global::TorveRex.Bizlogic.Golobal;
	using global::TorveRex.Bizlogic.Helper;
	using global::TorveRex.Bizlogic.Service;
	using global::TorveRex.Bizlogic.Util;
	using global::TorveRex.Bizlogic.global;
	using global::TorveRex.UI.login;
	using global::AlvorioWinLib.Common;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	public partial class frmLoginPro : DSkin.Forms.DSkinForm
	{
		/// <summary>
		/// Logs in with txtUser and txtPwd. On failure it shows the message returned through mag
		/// and re-enables btnLogin. On success it saves or clears remembered credentials according
		/// to the two checkboxes, sets the login state and closes the form, so the button is left
		/// disabled.
		/// </summary>
		private void DoPwdLogin()
		{
			if (!SystemHelper.NetWorkStatus())
			{
				Log.Error("网络连接状态：" + SystemHelper.NetWorkStatus().ToString());
				MsgBox.ShowInformation("请检查网络连接");
				return;
			}
			try
			{
				btnLogin.Enabled = false;
				btnLogin.Text = "登录中...";
				string mag = "";
				string pwd = txtPwd.Text;
				if (!ProLoginHelper.PwdLogin(txtUser.Text, txtPwd.Text, frmLoginPro.SoftwareAreaCode, ref mag))
				{
					// A wrong account or password reply is shown instead as a message about
					// missing product authorization or an expired trial.
					if (mag == "帐号或密码错误")
						mag = "该用户未授权此产品或试用期已满，请联系管理员";

					MsgBox.ShowInformation(mag);
					btnLogin.Enabled = true;
					btnLogin.Text = "登&nbsp;录";
					return;
				}

				TBTool_User user = AdvanceTBGlobalInfo.gUser;
				user.CAOrUserLog = "0";

				// Either checkbox saves phone, password, encrypted UserGuid and the UserInfo blob.
				// Jzmm records only Chk_Jzmm, so with just Chk_RecordUserPwd checked, Jzmm becomes
				// False and DoAutoLogin will not replay the login even though UserInfo is saved.
				if (Chk_Jzmm.Checked || Chk_RecordUserPwd.Checked)
				{
					RWIniHelper.WriteValue("Login", "Phone", user.Phone, path);
					RWIniHelper.WriteValue("Login", "Pwd", user.Password, path);
					RWIniHelper.WriteValue("Login", "UserGuid", aes.AESEncrypt(user.UserGuid, false), path);
					if (Chk_Jzmm.Checked)
					{
						RWIniHelper.WriteValue("Login", "Jzmm", "True", path);
					}
					else
					{
						RWIniHelper.WriteValue("Login", "Jzmm", "False", path);
					}
					RWIniHelper.WriteValue("SoftWare", "UserInfo", TBContext.LoginManage.D_UserInfo(user), path);
					// Only this checkbox keeps the typed password, encoded, in jzpwd; otherwise
					// jzpwd is blanked.
					if (Chk_RecordUserPwd.Checked)
					{
						RWIniHelper.WriteValue("Login", "IsRecordLogInStatus", "True", path);
						RWIniHelper.WriteValue("Login", "jzpwd", new CryptData().EnCode(txtPwd.Text, "CRYPT_KEY_PLACEHOLDER"), path);
					}
					else
					{
						RWIniHelper.WriteValue("Login", "IsRecordLogInStatus", "False", path);
						RWIniHelper.WriteValue("Login", "jzpwd", "", path);
					}
				}
				else
				{
					// With neither box checked, only the account name and UserGuid remain, and the
					// empty UserInfo stops auto-login on the next start.
					RWIniHelper.WriteValue("Login", "Phone", txtUser.Text, path);      //登录界面账号名和密码 2016-4-8
					RWIniHelper.WriteValue("Login", "Pwd", "", path);
					RWIniHelper.WriteValue("Login", "Jzmm", "False", path);
					RWIniHelper.WriteValue("Login", "UserGuid", aes.AESEncrypt(user.UserGuid, false), path);
					RWIniHelper.WriteValue("SoftWare", "UserInfo", "", path);
					RWIniHelper.WriteValue("Login", "IsRecordLogInStatus", "False", path);
					RWIniHelper.WriteValue("Login", "jzpwd", "", path);
				}
				// The cache is refreshed only when IsUseCacheInfo is on, the same flag that lets
				// DoAutoLogin log in from the cache.
				if (BasicDB.Instance.IsUseCacheInfo)//网络异常时模拟登陆
				{
					CacheUserHelper.RefreshCacheUser();
				}
				AdvanceTBGlobalInfo.gUser.IsLogin = true;//新增登录状态 2018-9-6
				// LoginType separates this path from "sms" and from the "cache" value set by
				// DoAutoLogin.
				AdvanceTBGlobalInfo.gUser.LoginType = "pwd";
				this.ThreadClose();
			}
			catch (Exception ex)
			{
				// Any exception restores the button so the user can try again.
				Log.Error("登录界面PwdLogin()发生异常：" + ex.Message.ToString());
				MsgBox.ShowInformation("登录过程中发生异常，请联系管理员或重新操作！");
				btnLogin.Enabled = true;
				btnLogin.Text = "登&nbsp;录";
				return;
			}
		}

		/// <summary>
		/// Follows DoPwdLogin with phone and SMS code, but only Chk_Jzmm is consulted and jzpwd is
		/// always cleared.
		/// </summary>
		private void DoSmsLogin()
		{
			if (!SystemHelper.NetWorkStatus())
			{
				Log.Error("网络连接状态：" + SystemHelper.NetWorkStatus().ToString());
				MsgBox.ShowInformation("请检查网络连接");
				return;
			}

			try
			{
				btnLogin.Enabled = false;
				btnLogin.Text = "登录中...";
				string mag = "";
				if (!ProLoginHelper.SmsLogin(txtPhone.Text, txtSms.Text, frmLoginPro.SoftwareAreaCode, ref mag))
				{
					MsgBox.ShowInformation(mag);
					btnLogin.Enabled = true;
					btnLogin.Text = "登&nbsp;录";
					return;
				}

				TBTool_User user = AdvanceTBGlobalInfo.gUser;
				user.CAOrUserLog = "0";

				if (Chk_Jzmm.Checked)
				{
					RWIniHelper.WriteValue("Login", "Phone", user.Phone, path);
					RWIniHelper.WriteValue("Login", "Pwd", user.Password, path);
					RWIniHelper.WriteValue("Login", "UserGuid", aes.AESEncrypt(user.UserGuid, false), path);
					RWIniHelper.WriteValue("Login", "Jzmm", "True", path);
					// Phone is overwritten after the Phone ini key was written, so that key holds
					// the value from the login reply while the serialized UserInfo carries the
					// typed SMS phone.
					user.Phone = this.txtPhone.Text;//手机短信登录保存的是短信登录账号 2016-4-8
					RWIniHelper.WriteValue("SoftWare", "UserInfo", TBContext.LoginManage.D_UserInfo(user), path);
					RWIniHelper.WriteValue("Login", "IsRecordLogInStatus", "False", path);
					RWIniHelper.WriteValue("Login", "jzpwd", "", path);
				}
				else
				{
					RWIniHelper.WriteValue("Login", "Phone", txtPhone.Text, path);      //手机短信登录界面账号名和密码
					RWIniHelper.WriteValue("Login", "Pwd", "", path);////手机短信登录不记住用户名及密码 2016-4-8
					RWIniHelper.WriteValue("Login", "Jzmm", "False", path);
					RWIniHelper.WriteValue("Login", "UserGuid", aes.AESEncrypt(user.UserGuid, false), path);
					RWIniHelper.WriteValue("SoftWare", "UserInfo", "", path);
					RWIniHelper.WriteValue("Login", "IsRecordLogInStatus", "False", path);
					RWIniHelper.WriteValue("Login", "jzpwd", "", path);
				}
				if (BasicDB.Instance.IsUseCacheInfo)//网络异常时模拟登陆
				{
					CacheUserHelper.RefreshCacheUser();
				}
				AdvanceTBGlobalInfo.gUser.IsLogin = true;//新增登录状态 2018-9-6
				AdvanceTBGlobalInfo.gUser.LoginType = "sms";
				this.ThreadClose();
			}
			catch (Exception ex)
			{
				Log.Error("登录界面PwdLogin()发生异常：" + ex.Message.ToString());
				MsgBox.ShowInformation("登录过程中发生异常，请联系管理员或重新操作！");
				btnLogin.Enabled = true;
				btnLogin.Text = "登&nbsp;录";
				return;
			}
		}

		//注册按钮
		private void LinkToRegister_Click(object sender, EventArgs e)
		{
			// An empty registration URL leaves the link inert; otherwise Process.Start hands the
			// URL to the shell.
			var url = TBContext.BasicDB.T_Login_RegisterUrl;
			if (url == string.Empty)
				return;
			Process.Start(url);
		}

		/// <summary>
		/// Runs once: it loads the VIP product list if still missing for the light product, then
		/// disables itself.
		/// </summary>
		private void loginFomrShowTime_Tick(object sender, EventArgs e)
		{
			if (TBContext.AllVipProduct == null && BasicDB.Instance.IfLightPro)
			{
				var t_Login = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object> { { "LoginType", "USERSTRING" } });
				TBContext.AllVipProduct = t_Login.GetAllAreaVipList();
			}

			loginFomrShowTime.Enabled = false;

			var allLogin = TBContext.BasicDB.GetAdvancedLoginType();
            // When the interface failed and cache use is allowed, it goes straight to automatic
            // login and skips QR setup and the checkbox test below.
            if(TBContext.IfInterfaceFail && CacheUserHelper.IsAllowCacheInfo())
            {
				ThreadPwdLogin();
				return;
			}
			//二维码
			if (allLogin.Contains(BasicDB.ProLoginType.WeChat) || allLogin.Contains(BasicDB.ProLoginType.DD))
				InitQR();

			if (allLogin.Contains(BasicDB.ProLoginType.Pwd) || allLogin.Contains(BasicDB.ProLoginType.Sms))
			{
				// Auto-login needs both a saved UserInfo and Chk_Jzmm checked; the checkboxes are
				// locked so they stay fixed while the login runs.
				if (RWIniHelper.ReadAllValue("SoftWare", "UserInfo", path) != "" && Chk_Jzmm.Checked == true)//如果保存有登录账号密码，自动登录
				{
					Chk_Jzmm.Enabled = false;
					chkRead.Checked = true;
					chkRead.Enabled = false;
					ThreadPwdLogin();
				}
			}
		}


		/// <summary>
		/// Shows the busy text, then on a thread-pool task clears the previous user when HasLogin
		/// is set before calling DoAutoLogin.
		/// </summary>
		private void ThreadPwdLogin()
		{
			btnLogin.Text = "登录中...";

			Task.Run(() =>
			{
				if (HasLogin)
				{
					ClearTriggerUserInfo(false, true);
				}
				DoAutoLogin();
			});
		}

		/// <summary>
		/// Tries the cached user first. Otherwise it replays the saved UserInfo by fetching the
		/// user's details and comparing the stored password value with the fresh one.
		/// </summary>
		protected void DoAutoLogin()
		{
			//通过缓存自动登陆
			if (BasicDB.Instance.IsUseCacheInfo && CacheUserHelper.GetCacheUserInfo())
			{
				TBTool_User user = AdvanceTBGlobalInfo.gUser;
				user.CAOrUserLog = "0";
				user.LoginType = "cache";
				this.ThreadClose();
			}
			else
			{
				//上次登录方式
				int lastJzmm = RWIniHelper.ReadValue("Login", "Jzmm", path) == "True" ? 1 : 0;

				string info = RWIniHelper.ReadAllValue("SoftWare", "UserInfo", path);
				// Without Jzmm or UserInfo there is nothing to replay, so the form resets for
				// manual entry.
				if (lastJzmm == 0 || info == "")
				{
					btnLogin.Enabled = true;
					btnLogin.Text = "登&nbsp;录";
					Chk_Jzmm.Enabled = true;
					txtPwd.Text = "";
					txtPwd.Focus();
					return;
				}

				// The userName, authType and password keys must all be present; the Dictionary
				// indexer throws otherwise.
				var loginInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(info);
				var userName = loginInfo["userName"];
				string authType = loginInfo["authType"];
				string certificateNo = loginInfo["password"];


				try
				{
					btnLogin.Enabled = false;
					btnLogin.Text = "登录中...";
					string mag = "";
					if (!ProLoginHelper.GetUserDetail(userName, authType, "", ref mag))
					{
						MsgBox.ShowInformation(mag);
						Chk_Jzmm.Enabled = true;
						btnLogin.Enabled = true;
						txtPwd.Text = "";
						btnLogin.Text = "登&nbsp;录";
						return;
					}

					// A mismatch means the account's login data changed elsewhere; the global user
					// is reset and the account name is prefilled for a manual login.
					if (AdvanceTBGlobalInfo.gUser.Password != certificateNo)
					{
						MsgBox.ShowInformation("App端个人用户中修改了登录信息，请使用账号密码重新登录。");
						txtUser.Text = AdvanceTBGlobalInfo.gUser.Phone;
						AdvanceTBGlobalInfo.gUser = new TBTool_User();
						AdvanceTBGlobalInfo.gUser.IsLogin = false;
						AdvanceTBGlobalInfo.gUser.IsVip = false;
						btnLogin.Enabled = true;
						txtPwd.Text = "";
						btnLogin.Text = "登&nbsp;录";
						return;
					}

					// With NeedCheckLogin set, a "Client" certificateAppType for this user blocks
					// auto-login and resets the global user the same way.
					if (BasicDB.Instance.NeedCheckLogin)
					{
						string certificateAppType = "";
						string LoginType = "";
						ProLoginHelper.CheckLoginStatus(userName, ref certificateAppType, ref LoginType);
						if (certificateAppType == "Client")
						{
							txtUser.Text = AdvanceTBGlobalInfo.gUser.Phone;
							AdvanceTBGlobalInfo.gUser = new TBTool_User();
							AdvanceTBGlobalInfo.gUser.IsLogin = false;
							AdvanceTBGlobalInfo.gUser.IsVip = false;
							btnLogin.Enabled = true;
							txtPwd.Text = "";
							btnLogin.Text = "登&nbsp;录";
							MsgBox.ShowInformation("App端或者网页端已经登录。点击登录按钮可重新登录。");
							return;
						}
					}

					// A replayed login is tagged "cache", like the cache path.
					TBTool_User user = AdvanceTBGlobalInfo.gUser;
					user.CAOrUserLog = "0";
					user.LoginType = "cache";
					AdvanceTBGlobalInfo.gUser.IsLogin = true;//新增登录状态 2018-9-6
					this.ThreadClose();
				}
				catch (Exception ex)
				{
					Log.Error("登录界面PwdLogin()发生异常：" + ex.Message.ToString());
					MsgBox.ShowInformation("登录过程中发生异常，请联系管理员或重新操作！");
					btnLogin.Enabled = true;
					btnLogin.Text = "登&nbsp;录";
					return;
				}


			}

		}

		private void TimerCA_Tick(object sender, EventArgs e)
		{
			// One-shot: the timer disables itself and the CA button shows the busy state until
			// ReadCA finishes.
			timerCA.Enabled = false;
			btnCALogin.Text = "登录中...";
			btnCALogin.Enabled = false;
			Thread thread = new Thread(ReadCA);
			// The apartment state must be set before Start; it cannot be changed once the thread
			// runs.
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

	}
}
