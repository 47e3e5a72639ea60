/*
 * Partial login form handling certificate (CA) login, the agreement and help links, closing,
 * switching between password, SMS and QR views, input focus styling and restoring saved login
 * values from an INI file. ReadCA reads the certificate serial and unit name from
 * TBContext.CAContext, checks the network, logs in through one of two services, and on success
 * stamps the shared global user before setting DialogResult to OK. CloseLogin runs on the UI
 * thread; when company binding is configured it may show a bind dialog and log the user out again,
 * then records the login time and closes the form. FormClosing stops both timers and hides the
 * home form's mask layer.
 */
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entity;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Manager.HeilongjiangCA;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Util;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro
{
  public partial class frmLoginPro : DSkinForm
    {
        #region CA 
        /// <summary>
        /// Does anything only when a CA mode other than None is selected; it then forces Entity
        /// mode before reading the certificate. Every failure path restores the button text and
        /// enables the button again so the user can retry.
        /// </summary>
        private void ReadCA()
        {
            if (TBContext != null && TBContext.IsSelectedEntity != BasicDB.CAModeSelected.None)
            {
                TBContext.IsSelectedEntity = BasicDB.CAModeSelected.Entity;
                CertSN = TBContext.CAContext.GetCertSN();
                CertUnitName = TBContext.CAContext.GetCertUnitName();

                if (!string.IsNullOrEmpty(CertSN))
                {
                    // The network check runs before any login call, so an offline machine gets a
                    // prompt instead of a failed login.
                    if (!SystemHelper.NetWorkStatus())
                    {
                        Log.Error("系统网络状态:" + SystemHelper.NetWorkStatus().ToString());
                        MsgBox.ShowInformation("请检查电脑网络！");
                        btnCALogin.Text = "CA登录";
                        btnCALogin.Enabled = true;
                        return;
                    }

                    try
                    {
                        string msg = "";
                        // IsHLJCA picks the login path: Service_CALogin.CALogin takes only the
                        // serial, while ProLoginHelper.CALogin also takes the unit name and an
                        // empty third argument. Both return false and put the reason in msg.
                        if (TBContext.LoginManage.IsHLJCA())
                        {
                            Service_CALogin loginManager = new Service_CALogin();
                            if (!loginManager.CALogin(CertSN, ref msg))
                            {
                                Log.Error("CA【" + CertSN + "】登录失败：" + msg);
                                MsgBox.ShowInformation("CA登录失败：" + msg);
                                btnCALogin.Text = "CA登录";
                                btnCALogin.Enabled = true;
                                return;
                            }
                        }
                        else
                        {
                            if (!ProLoginHelper.CALogin(CertSN, CertUnitName, "", ref msg))
                            {
                                Log.Error("CA【" + CertSN + "】登录失败：" + msg);
                                MsgBox.ShowInformation("CA登录失败：" + msg);
                                btnCALogin.Text = "CA登录";
                                btnCALogin.Enabled = true;
                                return;
                            }
                        }

                        // The two 500 ms sleeps run on the calling thread, so the grayed "logging
                        // in" button and the DialogResult assignment come after about one second.
                        Thread.Sleep(500);
                        btnCALogin.Text = "CA登录中";
                        btnCALogin.Enabled = false;
                        btnCALogin.BackColor = Color.Gray;
                        btnCALogin.Borders.AllColor = Color.Gray;
                        // LoginType and CertDogNum are written to the shared global user, so later
                        // code can tell that this session came from a certificate with this
                        // serial.
                        AdvanceTBGlobalInfo.gUser.LoginType = "CA登录";
                        AdvanceTBGlobalInfo.gUser.CertDogNum = CertSN;
                        Thread.Sleep(500);
                        if (frmHomeBase!=null)
                        {
                            frmHomeBase.HideMaskLayer();
                        }
                        // Setting DialogResult to a value other than None closes a form shown with
                        // ShowDialog, and that caller receives OK.
                        DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex)
                    {
                        // Catches exceptions from either login path and from the button updates;
                        // it logs only the message and re-enables the button.
                        Log.Error("CA登录失败：" + ex.Message.ToString());
                        btnCALogin.Text = "CA登录";
                        btnCALogin.Enabled = true;
                        MsgBox.ShowInformation("CA登录出错，可以试试CA登录！");
                    }
                }
                else
                {
                    // An empty serial resets only the text; the button is enabled below.
                    btnCALogin.Text = "CA登录";
                }
            }
            // Runs on every path that does not return early, including the success path, and also
            // when no CA mode is selected.
            btnCALogin.Enabled = true;
        }
        /// <summary>
        /// Resets IsCAInit to 0 on the UI thread. Invoke is synchronous, so a caller on another
        /// thread waits until the reset is done.
        /// </summary>
        private void ReLoadCA()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate ()
                {
                    TBContext.CAContext.IsCAInit = 0;
                }));
            }
            else
            {
                TBContext.CAContext.IsCAInit = 0;
            }
        }
        #endregion
        #region LinkLabel
        private void LinkBottom1_Click(object sender, EventArgs e)
        {
            // Opens the configured URL with Process.Start, or does nothing when the setting is an
            // empty string. The next two handlers follow the same pattern with other settings.
            string s1 = TBContext.BasicDB.T_Login_AgreementUrl;
            if (s1 == string.Empty)
            {
                return;
            }
            Process.Start(s1);
        }
        private void LinkBottom2_Click(object sender, EventArgs e)
        {
            string s1 = TBContext.BasicDB.T_Login_SecretUrl;
            if (s1 == string.Empty)
            {
                return;
            }
            Process.Start(s1);
        }
        private void LinkPwd_Click(object sender, EventArgs e)
        {
            string s1 = TBContext.BasicDB.T_Login_ForgetPwdUrl;
            if (s1 == string.Empty)
            {
                return;
            }
            Process.Start(s1);
        }

        private void lblDisclaimer_Click(object sender, EventArgs e)
        {
            string s1 = TBContext.BasicDB.T_Login_DisclaimerUrl;
            // Unlike the three handlers above, this check also returns early on null.
            if (string.IsNullOrEmpty(s1))
            {
                return;
            }
            Process.Start(s1);
        }
        #endregion
        #region 刷新
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            ReSetContent();
        }
        #endregion
        #region 关闭
        private void PicClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Starts a new STA thread for CloseLogin. CloseLogin then marshals back to the UI thread
        /// through Invoke, so that thread blocks until the close logic has finished.
        /// </summary>
        private void ThreadClose()
        {
            Thread newThread = new Thread(this.CloseLogin);
            newThread.SetApartmentState(ApartmentState.STA);
            newThread.Start();
        }

        private void CloseLogin()
        {
            if (this == null)
                return;
            if (this.InvokeRequired)
            {
                // Re-enters CloseLogin on the UI thread, because it shows a dialog and closes the
                // form.
                CloseLoginDelegate clt = new CloseLoginDelegate(CloseLogin);
                this.Invoke(clt);
            }
            else
            {
                // Binding applies only to a logged-in user who has neither confirmed a company nor
                // has a company name. The same test is repeated after the dialog to see whether
                // binding succeeded.
                if (TBContext.BasicDB.IsCheckCompanyNameBind)
                {
                    //查验-公司绑定
                    if (AdvanceTBGlobalInfo.gUser.IsLogin && !AdvanceTBGlobalInfo.gUser.BQCompanyConfirm && string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.BQCompanyName))
                    {
                        frmBindCompany bindForm = TBContext.GetExtType<frmBindCompany>();
                        bindForm.TBContext = TBContext;
                        bindForm.ShowDialog(this);
                        if (AdvanceTBGlobalInfo.gUser.IsLogin && !AdvanceTBGlobalInfo.gUser.BQCompanyConfirm && string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.BQCompanyName))
                        {
                            // If the user is still unbound, the session is logged out on the
                            // server, IsLogin is cleared, and the status is recorded. The saved CA
                            // serial and unique id are then blanked in the INI file only when
                            // Chk_Jzmm is checked.
                            string id = AdvanceTBGlobalInfo.gUser.UserGuid;
                            string strMsg = "";
                            //退出登录
                            ProLoginHelper.UserLogout(id, ref strMsg);
                            //清空 已登录 状态
                            AdvanceTBGlobalInfo.gUser.IsLogin = false;
                            //记录用户状态
                            RecordLoginStatus();

                            if (Chk_Jzmm.Checked)
                            {
                                RWIniHelper.WriteValue("登录", "CA锁号", "", path);
                                RWIniHelper.WriteValue("登录", "唯一标识", "", path);
                            }
                        }
                    }
                }
                // Only users still logged in after the binding step get their login time recorded.
                // The message and dwbh outputs are not used.
                if (AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    //记录用户登录的时间段
                    string strMsg = "";
                    string dwbh = "";
                    ProLoginHelper.RecordUserLoginTime(AdvanceTBGlobalInfo.gUser.UserGuid, ref strMsg, ref dwbh);
                }
                // Close raises FormClosing, which stops the timers.
                this.Close();
            }
        }
        private void frmLoginPro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // picTime and refreshTimer drive the QR view; disabling them stops further ticks after
            // the form closes.
            picTime.Enabled = false;
            refreshTimer.Enabled = false;
            if (frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }
        }
        #endregion
        #region 界面切换
        /// <summary>
        /// Visibility is set first, then the two Control_ methods adjust it. Control_RecordUserPwd
        /// reads pnlSms.Visible, and Control_RegiseterLabek may hide the register controls shown
        /// here, so reversing the order would give wrong visibility.
        /// </summary>
        private void TabPwd1_Click(object sender, EventArgs e)
        {
            pnlSms.Visible = false;
            pnlPwd.Visible = true;
            linkPwd.Visible = true;
            lblRegister.Visible = true;
            linkToRegister.Visible = true;
            lbltoLogin.Visible = false;
            //不显示记住密码 && 密码登录
            Control_RecordUserPwd();
            Control_RegiseterLabek();
        }
        private void TabSms_Click(object sender, EventArgs e)
        {
            pnlSms.Visible = true;
            pnlPwd.Visible = false;
            linkPwd.Visible = false;
            lblRegister.Visible = false;
            linkToRegister.Visible = false;
            lbltoLogin.Visible = true;
            //不显示记住密码 && 密码登录
            Control_RecordUserPwd();
            Control_RegiseterLabek();
        }
        //显示、不显示 记住密码
        private void Control_RecordUserPwd()
        {
            // The checkbox appears only when the setting allows remembering passwords and the SMS
            // panel is hidden; for example, on the SMS tab it is always hidden.
            if (TBContext.BasicDB.IfRecordUserPwd && !pnlSms.Visible)
            {
                Chk_RecordUserPwd.Visible = true;
            }
            else
            {
                Chk_RecordUserPwd.Visible = false;
            }
        }
        //控制注册按钮的隐藏显示
        private void Control_RegiseterLabek()
        {
            // Only ever hides the register controls and never shows them, because the tab handlers
            // set them visible beforehand.
            if (TBContext.BasicDB.IsNotShowRegister)
            {
                lblRegister.Visible = false;
                linkToRegister.Visible = false;
            }
        }
        private void PicToQR_Click(object sender, EventArgs e)
        {
            pnlLogin.Visible = false;
            pnlQRCodeLogin.Visible = true;
            // InitQR runs each time the QR panel is opened.
            InitQR();
        }
        private void PicToPwd_Click(object sender, EventArgs e)
        {
            pnlLogin.Visible = true;
            pnlQRCodeLogin.Visible = false;
            // Leaving the QR view stops both timers that InitQR's view depends on.
            refreshTimer.Enabled = false;
            picTime.Enabled = false;
        }
        #endregion
        #region 输入框-事件

        private void baseUser_GotFocus(object sender, EventArgs e)
        {
            picUser.Image = global::TorveRex.Pro.Properties.Resources.mUserHover;
            // Focused inputs get a blue border and the hover icon; losing focus restores a light
            // gray border and the normal icon. The other three field pairs below repeat this.
            baseUser.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void baseUser_LostFocus(object sender, EventArgs e)
        {
            picUser.Image = global::TorveRex.Pro.Properties.Resources.mUser;
            baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }
        private void basePwd_GotFocus(object sender, EventArgs e)
        {
            picPwd.Image = global::TorveRex.Pro.Properties.Resources.mPwdHover1;
            basePwd.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void basePwd_LostFocus(object sender, EventArgs e)
        {
            picPwd.Image = global::TorveRex.Pro.Properties.Resources.mPwd;
            basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }
        private void basePhone_GotFocus(object sender, EventArgs e)
        {
            picPhone.Image = global::TorveRex.Pro.Properties.Resources.mPhoneHover;
            basePhone.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }
        private void basePhone_LostFocus(object sender, EventArgs e)
        {
            picPhone.Image = global::TorveRex.Pro.Properties.Resources.mPhone;
            basePhone.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }
        private void baseSms_GotFocus(object sender, EventArgs e)
        {
            picSms.Image = global::TorveRex.Pro.Properties.Resources.mSmsHover;
            baseSms.Borders.AllColor = Color.FromArgb(72, 128, 255);
        }

        private void baseSms_LostFocus(object sender, EventArgs e)
        {
            picSms.Image = global::TorveRex.Pro.Properties.Resources.mSms;
            baseSms.Borders.AllColor = Color.FromArgb(220, 223, 226);
        }
        #endregion
        #region 自动登录
        /// <summary>
        /// Hides all three panels, so the caller must show one afterwards.
        /// </summary>
        private void SetDefaultView()
        {
            this.pnlQRCodeLogin.Visible = false;
            this.pnlLogin.Visible = false;
            this.pnlCA.Visible = false;
        }
        private void SetUserPasswordView()
        {
            // The same stored UserName fills both the account box and the phone box.
            txtUser.Text = RWIniHelper.ReadValue("登录", "UserName", path);
            string pwd = RWIniHelper.ReadValue("登录", "Password", path);
            txtPwd.Text = pwd;
            txtPhone.Text = RWIniHelper.ReadValue("登录", "UserName", path);

            string jzmbz = RWIniHelper.ReadValue("登录", "JZBZ", path);
            // The flag is true only when the stored value is exactly "是". IsDefaultJzmm forces it
            // to true whatever the file says.
            bool JZBZ = jzmbz == "是";
            //配置文件 设置 是否需要强制记住密码
            if (TBContext.BasicDB.IsDefaultJzmm)
            {
                JZBZ = true;
            }
            // This step only checks the box; it never unchecks it.
            if (JZBZ)
            {
                Chk_Jzmm.Checked = true;
            }
            if (TBContext.BasicDB.IfRecordUserPwd)
            {
                int JZBZ1 = RWIniHelper.ReadValue("登录", "JZBZ1", path) == "是" ? 1 : 0;
                if (JZBZ1 != 0)
                {
                    Chk_RecordUserPwd.Checked = true;
                }
                // Makes Chk_Jzmm match JZBZ, which can uncheck a box the designer left checked.
                if (JZBZ != true)
                {
                    Chk_Jzmm.Checked = false;
                }
                else
                {
                    Chk_Jzmm.Checked = true;
                }
                // The saved encoded password is used only when JZBZ1 is set and JZBZ is false.
                // Example: JZBZ "否", JZBZ1 "是" and IsDefaultJzmm off; then JZPwd, if not empty, is
                // decoded over the plain Password value and the password tab is shown. With
                // IsDefaultJzmm on, JZBZ is true and this branch never runs.
                if (JZBZ1 != 0 && JZBZ != true)
                {
                    string pwd_int = RWIniHelper.ReadValue("登录", "JZPwd", path);
                    if (pwd_int != "")
                    {
                        CryptData cryptData = new CryptData();
                        this.txtPwd.Text = cryptData.DeCode(pwd_int, "tbtool");
                    }
                    TabPwd1_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Unchecking "remember password" also unchecks Chk_Jzmm. Checking it leaves Chk_Jzmm
        /// unchanged.
        /// </summary>
        private void Chk_RecordUserPwd_CheckedChanged(object sender, EventArgs e)
        {
            InitCheckBox(Chk_RecordUserPwd);
            if (!Chk_RecordUserPwd.Checked)
            {
                Chk_Jzmm.Checked = false;
            }
        }
        #endregion
        #region dispose()
        protected override void Dispose(bool disposing)
        {
            // Designer-style dispose: releases the components container only on an explicit
            // dispose, then always calls the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
