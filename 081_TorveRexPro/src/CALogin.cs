/*
 * Runs a login window with three overlapping panels: certificate login, account login and
 * certificate registration. Click handlers choose the panel by toggling Visible. On load the
 * window restores saved account details from an INI file, reads the selected certificate into
 * labels and looks up the area code. It then starts certificate login at once if the caller asked
 * for it. Each login or register path checks its inputs and the network, then calls a helper that
 * returns failure text through a ref string. On success it sets global user state and hides the
 * window about two seconds later through ThreadClose and CloseLogin.
 */
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.Utils;
using TorveRex.Pro.Properties;
using TorveRex.UI;
using SelveMex;
using Alvorio.QB.QingBiaoCommon;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.CaOperation;
using AlvorioWinLib.Common.GMCryptoUti;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

// ReSharper disable UnusedVariable
// ReSharper disable IdentifierTypo
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Local
// ReSharper disable EmptyNamespace

// ReSharper disable PossiblyMistakenUseOfParamsMethod

namespace TorveRex.Pro
{
    /// <summary>
    /// Borderless skinned form; its state lives in the panel controls' Visible flags, the label
    /// texts that carry the certificate, and the INI file at path.
    /// </summary>
    public class CALogin : DSkinForm
    {
        /// <summary>
        /// Static, so it is shared by every instance. CALogin_Load fills it before any login runs,
        /// and it is passed to ProLoginHelper.CALogin, PwdLogin and CARegister.
        /// </summary>
        public static string SoftwareAreaCode;//软件行业代码

        /// <summary>
        /// Signature that CloseLogin uses to pass itself to Invoke when called off the UI thread.
        /// </summary>
        public delegate void CloseLoginDelegate();

        /// <summary>
        /// Set by the caller before the form loads. When true, CALogin_Load calls DoCALogin after
        /// InitLockLogin, so the certificate labels must already be filled or DoCALogin stops at
        /// its empty-label checks.
        /// </summary>
        public bool AutoCALogin;

        private TBContext gu;

        public TBContext TBContext
        {
            get { return gu; }
            set { gu = value; }
        }

        /// <summary>
        /// Every RWIniHelper read and write in this form uses this file, always under section
        /// "LoginInfo" with keys UserName, PassWord, JZMM and ZDDL.
        /// </summary>
        public string path;

        private IContainer components;
        private ToolTip toolTip;
        private System.Windows.Forms.Timer loginFomrShowTime;
        private DSkinPanel panelCALogin;
        private BlueButton btnCALogin;
        private BlueLinkLabel btnReadCA;
        private DSkinBaseControl baseCA;
        private DSkinPictureBox picCAtop;
        private DSkinLabel lblCATab;
        private DSkinPanel panelRegister;
        private BlueLinkLabel linkAgreement;
        private DSkinCheckBox chkAgreement;
        private BlueButton btnRegister;
        private BlueLinkLabel btnRegReadCA;
        private DSkinPictureBox picRegister;
        private DSkinLabel lblRegisterTab;
        private DSkinPanel panelPwdLogin;
        private DSkinLabel lblPwdTab;
        private DSkinCheckBox Chk_Zddl;
        private DSkinCheckBox Chk_Jzmm;
        private DSkinTextBox txtUser;
        private DSkinPictureBox picUser;
        private DSkinBaseControl baseUser;
        private DSkinTextBox txtPwd;
        private DSkinPictureBox picPwd;
        private DSkinBaseControl basePwd;
        private BlueButton btnLogin;
        private ContentLabel lblToResetPwd;
        private DSkinLabel line4;
        private ContentLabel lblExit;
        private DSkinLabel dSkinLabel1;
        private ContentLabel lblToRegister;
        private DSkinLabel lblLineLockLogin;
        private DSkinPictureBox dSkinPictureBox1;
        private DSkinPictureBox picPwdlogo;
        private BlueLinkLabel lblToPwd;
        private ContentLabel lblOther;
        private DSkinPanel panelBottom;
        private DSkinPanel panelBack;
        private ContentLabel lblBack;
        private DSkinIcon iconBack;
        private DSkinBaseControl baseRegCA;
        private ContentLabel lblRegCA;
        private ContentLabel lblCA;
        private DSkinLabel lblCANum;
        private DSkinPictureBox picClose;
        private DSkinLabel dSkinLabel2;

        //用户密码账户登录
        public CALogin()
        {
            InitializeComponent();

            // Built after InitializeComponent from the application base directory, giving
            // Config\IniFile.ini beside the executable.
            this.path = AppDomain.CurrentDomain.BaseDirectory + @"Config\IniFile.ini";
            // The timer acts once: its tick handler disables it, so the checkbox lock below
            // happens once, about 700 ms after construction, when the message loop runs.
            this.loginFomrShowTime.Enabled = true;
            this.loginFomrShowTime.Interval = 700;
        }

        private void lblRegister_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 显示用户密码登录控件
        /// </summary>
        private void InitAll()
        {
            // Only account-panel controls are made visible here; the Visible flag of each parent
            // panel still decides what the user sees.
            this.picUser.Visible = true;
            this.txtUser.Visible = true;
            this.baseUser.Visible = true;
            this.picPwd.Visible = true;
            this.txtPwd.Visible = true;
            this.basePwd.Visible = true;
            this.btnLogin.Visible = true;
            this.Chk_Jzmm.Visible = true;
            this.Chk_Zddl.Visible = true;
            this.lblToResetPwd.Visible = true;
        }

        //登录窗体载入事件
        private void CALogin_Load(object sender, EventArgs e)
        {
            //界面初始化
            InitUserPwdLogin();

            // Runs after InitUserPwdLogin and hides the account and register panels, so the
            // certificate panel is the first view.
            this.InitLockLogin();

            // Must be set before DoCALogin below, which passes it to ProLoginHelper.CALogin.
            SoftwareAreaCode = BasicDB.GetBMByName(this.TBContext.BasicDB.SoftWareArea);

            if (AutoCALogin)
            {
                this.DoCALogin();
            }
        }

        //出现
        private void loginFomrShowTime_Tick(object sender, EventArgs e)
        {
            // If auto-login was restored as checked from the INI file, both checkboxes are
            // disabled, so the choice can no longer be changed in this window.
            loginFomrShowTime.Enabled = false;
            if (Chk_Zddl.Checked)
            {
                Chk_Jzmm.Enabled = false;
                Chk_Zddl.Enabled = false;
            }
        }


        /// <summary>
        /// 是否有许可
        /// </summary>
        private bool ValidLic()
        {
            // Reads the local license file first, then fetches a new one when the network is up or
            // the file text is empty. With no network and a saved file, only the saved text is
            // validated. The return value only says whether retrieval finished; the validity
            // itself goes to gLicense.IsHasLic.
            try
            {
                LicenseHelper licenseHelper = new LicenseHelper();
                BridgeInvokeHel bridge = new BridgeInvokeHel();
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "AdvaceTBToolMutipleLic.lic";
                string strlic = "";

                //判断是否来自本地，来自本地则提示
                if (File.Exists(filePath))
                {
                    strlic = File.ReadAllText(filePath);
                }

                // Table: online, with or without a file, means fetch and overwrite; offline with
                // file text means use the file; offline with no file still tries the fetch and
                // usually ends in the catch.
                if (SystemHelper.NetWorkStatus() || string.IsNullOrEmpty(strlic))
                {
                    //查找许可信息
                    string token = ComFunction.CreateToken("", Encoding.UTF8.GetBytes(""));
                    string diskSN = licenseHelper.GetDSerialNumber();
                    strlic = bridge.GetAuthlic(token, AdvanceTBGlobalInfo.gUser.Phone, "", AdvanceTBGlobalInfo.gUser.UserGuid, diskSN);

                    //有问题就返回
                    if (strlic.Contains("error"))
                    {
                        MsgBox.ShowInformation(strlic.Replace("error", "").Replace("<File><Message>获取授权信息失败，请稍后尝试！</Message></File>", "").Replace("<File><Message>", "") + "进入离线模式");
                        return false;
                    }
                    //lic写入并替换旧有文件
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "AdvaceTBToolMutipleLic.lic", strlic, Encoding.UTF8);
                }


                // ValidateLic decides validity from the license text, whether it was fetched or
                // read from disk.
                AdvanceTBGlobalInfo.gLicense.IsHasLic = licenseHelper.ValidateLic(strlic);
                //显示许可信息
                licenseHelper.GetLicInfo();
            }
            catch (Exception)
            {
                // Any exception from file access, the bridge call or validation ends here and
                // returns false.
                MsgBox.ShowInformation("获取授权信息失败，请稍后尝试！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 开启线程关闭窗口
        /// </summary>
        private void ThreadClose()
        {
            // The new STA thread only enters CloseLogin, which finds InvokeRequired true and hands
            // the work back to the UI thread.
            Thread closeThread = new Thread(CloseLogin);
            closeThread.SetApartmentState(ApartmentState.STA);
            closeThread.Start();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseLogin()
        {
            if (this == null)
            {
                return;
            }
            // On the second entry, now on the UI thread, the 2-second sleep and the Hide run. Hide
            // leaves the form alive and does not dispose it.
            if (InvokeRequired)
            {
                CloseLoginDelegate d = CloseLogin;
                Invoke(d);
                return;
            }
            Thread.Sleep(2000);
            Hide();
        }

        /// <summary>
        ///初始用户密码登录界面
        /// </summary>
        private void InitUserPwdLogin()
        {
            InitAll();


            // Runs before InitLockLogin in CALogin_Load, so saved account details are restored
            // even though the certificate panel is shown first.
            this.txtUser.Text = RWIniHelper.ReadValue("LoginInfo", "UserName", path);
            //密码解密
            string encryptPwd = RWIniHelper.ReadValue("LoginInfo", "PassWord", path);
            // PassWord is stored by DoLogin and DoPwdLogin through AESEncrypt with the same false
            // flag, and this call reverses that.
            this.txtPwd.Text = new AES().AESDecrypt(encryptPwd, false);

            // Only the exact text "1" counts as checked; any other value, including an empty one,
            // leaves the box unchecked.
            bool isJzmm = RWIniHelper.ReadValue("LoginInfo", "JZMM", path) == "1";
            int isZddl = RWIniHelper.ReadValue("LoginInfo", "ZDDL", path) == "1" ? 1 : 0;

            if (isJzmm)
            {
                // Setting Checked fires the CheckedChanged handlers, which colour the boxes
                // through InitCheckBox. Checking auto-login also forces remember-password on.
                this.Chk_Jzmm.Checked = true;
            }

            if (isZddl != 0)
            {
                this.Chk_Zddl.Checked = true;
            }
        }

        /// <summary>
        ///用户密码登录验证
        /// </summary>
        private void DoLogin()
        {
            // Twin of DoPwdLogin. It passes the credentials through AdvanceTBGlobalInfo.gUser to
            // LoginHelper.Login instead of as arguments, and does not set CAOrUserLog.
            if (String.IsNullOrEmpty(txtUser.Text))
            {
                MsgBox.ShowInformation("用户名不能为空！");
                return;
            }
            if (String.IsNullOrEmpty(txtPwd.Text))
            {
                MsgBox.ShowInformation("密码不能为空！");
                return;
            }
            // These checks run before the button is disabled, so their early returns leave the
            // button usable.
            if (!SystemHelper.NetWorkStatus())
            {
                Log.Error("错误：检测到没有连网：" + SystemHelper.NetWorkStatus());
                MsgBox.ShowInformation("当前没有连接网络");
                return;
            }

            try
            {
                // The disabled button blocks a second click during the call. Every failure path
                // below restores Enabled and the text "登录".
                btnLogin.Enabled = false;
                btnLogin.Text = "登录中...";

                string errorMsg = "";

                // Login receives only the error text by ref, so the credentials must be placed in
                // the global user first.
                AdvanceTBGlobalInfo.gUser.LoginID = txtUser.Text;
                AdvanceTBGlobalInfo.gUser.Password = txtPwd.Text;

                if (!LoginHelper.Login(ref errorMsg))
                {
                    MsgBox.ShowInformation(errorMsg);
                    btnLogin.Enabled = true;
                    btnLogin.Text = "登录";
                    return;
                }

                //密码加密
                string encryptPwd = new AES().AESEncrypt(AdvanceTBGlobalInfo.gUser.Password, false);
                //登录信息保存
                if (Chk_Jzmm.Checked)
                {
                    RWIniHelper.WriteValue("LoginInfo", "UserName", txtUser.Text, path);
                    RWIniHelper.WriteValue("LoginInfo", "PassWord", encryptPwd, path);
                    RWIniHelper.WriteValue("LoginInfo", "JZMM", "1", path);

                    if (Chk_Zddl.Checked)
                    {
                        RWIniHelper.WriteValue("LoginInfo", "ZDDL", "1", path);
                    }
                    else
                    {
                        RWIniHelper.WriteValue("LoginInfo", "ZDDL", "0", path);
                    }
                }
                else
                {
                    RWIniHelper.WriteValue("LoginInfo", "UserName", "", path);
                    RWIniHelper.WriteValue("LoginInfo", "PassWord", "", path);
                    RWIniHelper.WriteValue("LoginInfo", "ZDDL", "0", path);
                    RWIniHelper.WriteValue("LoginInfo", "JZMM", "0", path);
                }

                // Set after the INI writes. ThreadClose then hides the form about 2 seconds later.
                AdvanceTBGlobalInfo.gUser.IsLogin = true;
                ThreadClose();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the user sees a generic network message
                // and can retry.
                Log.Error("错误信息" + ex.Message.ToString());
                MsgBox.ShowInformation("登录异常，请检查网络是否通畅！");
                btnLogin.Enabled = true;
                btnLogin.Text = "登录";
                return;
            }



        }

        private void btnLogin_MouseClick(object sender, MouseEventArgs e)
        {
            DoLogin();
        }

        /// <summary>
        /// Auto-login needs remember-password. Example: ticking auto while remember is off sets
        /// remember, whose handler then runs. That handler sees it checked and leaves auto alone,
        /// so both boxes end up blue with no loop.
        /// </summary>
        private void Chk_Zddl_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_Zddl.Checked)
            {
                Chk_Jzmm.Checked = true;
            }

            InitCheckBox(Chk_Zddl);
        }

        private void Chk_Jzmm_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking remember clears auto. The auto handler then sees it unchecked and does not
            // touch remember again.
            if (!Chk_Jzmm.Checked)
            {
                Chk_Zddl.Checked = false;
            }

            InitCheckBox(Chk_Jzmm);
        }

        /// <summary>
        /// 初始化复选框按钮颜色
        /// </summary>
        /// <param name="chBox"></param>
        private void InitCheckBox(DSkinCheckBox chBox)
        {
            // Checked boxes get fill RGB(23,115,248) with a white mark. Unchecked boxes get a
            // white fill, and the mark colour is left as set.
            if (chBox.Checked)
            {
                chBox.CheckRectBackColorNormal = Color.FromArgb(23, 115, 248);
                chBox.CheckRectBackColorHighLight = Color.FromArgb(23, 115, 248);
                chBox.CheckFlagColor = Color.White;
            }
            else
            {
                chBox.CheckRectBackColorNormal = Color.White;
                chBox.CheckRectBackColorHighLight = Color.White;
            }
        }

        /// <summary>
        /// 锁登录初始化
        /// </summary>
        private void InitLockLogin()
        {
            //隐藏无用Tab
            InitAll();
            // Hides the other two panels so the certificate panel shown by the designer is the
            // only view.
            this.panelPwdLogin.Visible = false;
            this.panelRegister.Visible = false;
            // The saved mode is put back at the end of the method.
            var caType = this.TBContext.BasicDB.CAModeType;
            this.TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.External;
            // A certificate is read only when some selection exists; with NoneSelected the labels
            // stay empty and DoCALogin asks the user to choose one.
            if (this.TBContext != null&& this.TBContext.IsSelectedEntity != BasicDB.CAModeSelected.NoneSelected)
            {
                CaCerInfo caCerInfo = new CaCerInfo();
                // The returned info provides the unit name, serial number and validity date shown
                // below.
                caCerInfo = this.TBContext.ZtbCaExternalProxy.GetCertInfo("", null);

                // Labels are filled only when the context holds a unit name; the values themselves
                // come from caCerInfo.
                if (!string.IsNullOrEmpty(this.TBContext.CAContext.CertUnitName))
                {
                    lblCA.Text = caCerInfo.CertUnitName;

                    this.lblRegCA.Text = caCerInfo.CertUnitName;
                    // lblCANum is hidden (2x14, Visible false). It only carries the serial number
                    // for DoCALogin and BtnRegister_Click.
                    this.lblCANum.Text = caCerInfo.CertSN;

                    if (!string.IsNullOrEmpty(caCerInfo.CertValidDate))
                    {
                        // Parsed with Convert.ToDateTime and compared with today's date. A date
                        // before today only warns: the labels stay filled and login remains
                        // possible.
                        if (Convert.ToDateTime(caCerInfo.CertValidDate) < DateTime.Now.Date)
                        {
                            MsgBox.ShowInformation("警告：所选证书超过有效期限！");
                        }
                    }
                }
            }
            this.TBContext.BasicDB.CAModeType = caType;
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            // Closes the window. The success paths instead hide it through ThreadClose.
            this.Close();
        }

        private void lblToPwd_Click(object sender, EventArgs e)
        {
            // Also shows the back link and renames the bottom link, so clicking it on this view
            // opens the guide instead of registration.
            this.panelPwdLogin.Visible = true;
            this.panelCALogin.Visible = false;
            this.panelRegister.Visible = false;

            this.panelBottom.Visible = true;
            this.panelBack.Visible = true;
            this.lblToRegister.Text = "操作指引";
        }

        private void btnReadCA_Click(object sender, EventArgs e)
        {
            // Wired to both read buttons, btnReadCA and btnRegReadCA, so one read fills the login
            // labels and the register label together.
            baseCA.Borders.AllColor = Color.Gainsboro;

            // This follows the same save, force External, read, restore sequence as InitLockLogin.
            // The early return below restores it before exiting as well.
            var caType = this.TBContext.BasicDB.CAModeType;
            this.TBContext.BasicDB.CAModeType = BasicDB.EpCAModeType.External;
            if (this.TBContext != null&& this.TBContext.IsSelectedEntity != BasicDB.CAModeSelected.NoneSelected)
            {
                CaCerInfo caCerInfo = new CaCerInfo();
                caCerInfo = this.TBContext.ZtbCaExternalProxy.GetCertInfo("", null);

                if (string.IsNullOrEmpty(this.TBContext.CAContext.CertUnitName))
                {
                    MsgBox.ShowInformation("警告：请选择证书！");
                    // With no unit name the selection is reset to NoneSelected and the labels keep
                    // any earlier certificate. Later reads skip the block until a certificate is
                    // chosen again.
                    this.TBContext.IsSelectedEntity = BasicDB.CAModeSelected.NoneSelected;
                    this.TBContext.BasicDB.CAModeType = caType;
                    return;
                }

                lblCA.Text = caCerInfo.CertUnitName;

                this.lblRegCA.Text = caCerInfo.CertUnitName;
                this.lblCANum.Text = caCerInfo.CertSN;

                if (!string.IsNullOrEmpty(caCerInfo.CertValidDate))
                {
                    if (Convert.ToDateTime(caCerInfo.CertValidDate) < DateTime.Now.Date)
                    {
                        MsgBox.ShowInformation("警告：所选证书超过有效期限！");
                    }
                }
            }
            this.TBContext.BasicDB.CAModeType = caType;
        }

        private void LblRegister_Click(object sender, EventArgs e)
        {
            // The link text acts as a mode flag. "操作指引" is set by lblToPwd_Click and opens the
            // guide page in a browser. Any other text, such as the initial "登录手册", switches to the
            // register panel.
            if (this.lblToRegister.Text == "操作指引")
            {
                ComFunction.CallWebBrowserRun("http://guide.example/art/login-guide.html", false);
            }
            else
            {
                this.panelBack.Visible = true;
                this.panelBottom.Visible = false;
                this.panelRegister.Visible = true;
                this.panelRegister.BringToFront();
                this.panelCALogin.Visible = false;
                this.panelPwdLogin.Visible = false;
                // The height drops from 395 to 345 because the bottom panel is hidden;
                // LblBack_Click restores 395.
                this.Size = new Size(430, 345);
            }
        }

        private void btnToCA_Click(object sender, EventArgs e)
        {
            this.panelPwdLogin.Visible = false;
            this.panelCALogin.Visible = true;
            this.panelRegister.Visible = false;
        }

        private void LblExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LinkAgreement_Click(object sender, EventArgs e)
        {
            string link = "http://portal.example/service-agreement.html";
            if (link == String.Empty)
            {
                return;
            }
            // Process.Start hands the address to the shell, which opens it in the default browser.
            Process.Start(link);
        }

        private void BtnCALogin_Click(object sender, EventArgs e)
        {
            this.DoCALogin();
        }

        private void LblResetPwd_Click(object sender, EventArgs e)
        {
            string link = "http://portal.example/reset-password.html";
            if (link == String.Empty)
            {
                return;
            }
            Process.Start(link);
        }

        private void LblRegCA_Click(object sender, EventArgs e)
        {
            this.lblRegCA.Text = "选择证书";
        }

        private void LblBack_Click(object sender, EventArgs e)
        {
            // Returns to the certificate view, restores the 430x395 size and resets the bottom
            // link to "登录手册", so it again leads to registration.
            this.panelCALogin.Visible = true;
            this.panelCALogin.BringToFront();
            this.panelRegister.Visible = false;
            this.panelPwdLogin.Visible = false;

            this.panelBottom.Visible = true;
            this.panelBack.Visible = false;
            this.Size = new Size(430, 395);
            lblToRegister.Text = "登录手册";
        }

        private void ChkAgreement_CheckedChanged(object sender, EventArgs e)
        {
            InitCheckBox(this.chkAgreement);
        }

        private void BaseUser_MouseHover(object sender, EventArgs e)
        {
            ChangeBase(this.baseUser, "MouseOver");
        }

        private void BaseUser_MouseLeave(object sender, EventArgs e)
        {
            ChangeBase(this.baseUser, "MouseLeave");
        }

        private void BasePwd_MouseHover(object sender, EventArgs e)
        {
            ChangeBase(this.basePwd, "MouseOver");
        }

        private void BasePwd_MouseLeave(object sender, EventArgs e)
        {
            ChangeBase(this.basePwd, "MouseLeave");
        }

        private void ChangeBase(DSkinBaseControl basecontrol, string type)
        {
            // Resets all four frames to Gainsboro first, so only the hovered frame is highlighted.
            InitBorder();
            // "MouseOver" gives RGB(72,128,255); any other value gives Gainsboro. The frame, its
            // icon and its text box all raise these events.
            basecontrol.Borders.AllColor = type == "MouseOver" ? Color.FromArgb(72, 128, 255) : Color.Gainsboro;
        }

        private void InitBorder()
        {
            this.baseCA.Borders.AllColor = Color.Gainsboro;
            this.baseUser.Borders.AllColor = Color.Gainsboro;
            this.basePwd.Borders.AllColor = Color.Gainsboro;
            this.baseRegCA.Borders.AllColor = Color.Gainsboro;
        }

        /// <summary>
        /// 证书登录验证
        /// </summary>
        private void DoCALogin()
        {
            // Both labels are filled together by InitLockLogin or btnReadCA_Click; either being
            // empty means no certificate was read.
            if (String.IsNullOrEmpty(lblCA.Text))
            {
                MsgBox.ShowInformation("请选择证书！");
                return;
            }
            if (String.IsNullOrEmpty(lblCANum.Text))
            {
                MsgBox.ShowInformation("请选择证书！");
                return;
            }
            if (!SystemHelper.NetWorkStatus())
            {
                Log.Error("错误：检测到没有连网：" + SystemHelper.NetWorkStatus());
                MsgBox.ShowInformation("当前没有连接网络");
                return;
            }

            try
            {
                btnCALogin.Enabled = false;
                btnCALogin.Text = "登录中...";

                string errorMsg = "";

                // Sends the serial number, unit name and area code; on failure errorMsg holds the
                // text to show.
                if (!ProLoginHelper.CALogin(lblCANum.Text, this.lblCA.Text, SoftwareAreaCode, ref errorMsg))
                {
                    MsgBox.ShowInformation(errorMsg);
                    btnCALogin.Enabled = true;
                    btnCALogin.Text = "登录";
                    return;
                }
                // "1" marks a certificate login; DoPwdLogin writes "0".
                AdvanceTBGlobalInfo.gUser.CAOrUserLog = "1";

                ThreadClose();
            }
            catch (Exception ex)
            {
                Log.Error("错误信息" + ex.Message.ToString());
                MsgBox.ShowInformation("登录异常，请检查网络是否通畅！");
                btnCALogin.Enabled = true;
                btnCALogin.Text = "登录";
                return;
            }



        }

        /// <summary>
        /// 用户密码登录验证
        /// </summary>
        private void DoPwdLogin()
        {
            // Path used by the login button through BtnLogin_Click. It passes the typed name and
            // password to ProLoginHelper.PwdLogin with the area code, then saves the INI file with
            // the same rules as DoLogin.
            if (String.IsNullOrEmpty(txtUser.Text))
            {
                MsgBox.ShowInformation("用户名不能为空！");
                return;
            }
            if (String.IsNullOrEmpty(txtPwd.Text))
            {
                MsgBox.ShowInformation("密码不能为空！");
                return;
            }
            if (!SystemHelper.NetWorkStatus())
            {
                Log.Error("错误：检测到没有连网：" + SystemHelper.NetWorkStatus());
                MsgBox.ShowInformation("当前没有连接网络");
                return;
            }

            try
            {
                btnLogin.Enabled = false;
                btnLogin.Text = "登录中...";

                string errorMsg = "";

                if (!ProLoginHelper.PwdLogin(txtUser.Text, txtPwd.Text, SoftwareAreaCode, ref errorMsg))
                {
                    MsgBox.ShowInformation(errorMsg);
                    btnLogin.Enabled = true;
                    btnLogin.Text = "登录";
                    return;
                }
                // The login type and password go into the global user only after the helper
                // succeeds.
                AdvanceTBGlobalInfo.gUser.CAOrUserLog = "0";
                AdvanceTBGlobalInfo.gUser.Password = this.txtPwd.Text;
                //密码加密
                string encryptPwd = new AES().AESEncrypt(AdvanceTBGlobalInfo.gUser.Password, false);
                //登录信息保存
                if (Chk_Jzmm.Checked)
                {
                    RWIniHelper.WriteValue("LoginInfo", "UserName", txtUser.Text, path);
                    RWIniHelper.WriteValue("LoginInfo", "PassWord", encryptPwd, path);
                    RWIniHelper.WriteValue("LoginInfo", "JZMM", "1", path);

                    if (Chk_Zddl.Checked)
                    {
                        RWIniHelper.WriteValue("LoginInfo", "ZDDL", "1", path);
                    }
                    else
                    {
                        RWIniHelper.WriteValue("LoginInfo", "ZDDL", "0", path);
                    }
                }
                else
                {
                    RWIniHelper.WriteValue("LoginInfo", "UserName", "", path);
                    RWIniHelper.WriteValue("LoginInfo", "PassWord", "", path);
                    RWIniHelper.WriteValue("LoginInfo", "ZDDL", "0", path);
                    RWIniHelper.WriteValue("LoginInfo", "JZMM", "0", path);
                }

                AdvanceTBGlobalInfo.gUser.IsLogin = true;
                ThreadClose();
            }
            catch (Exception ex)
            {
                Log.Error("错误信息" + ex.Message.ToString());
                MsgBox.ShowInformation("登录异常，请检查网络是否通畅！");
                btnLogin.Enabled = true;
                btnLogin.Text = "登录";
                return;
            }



        }

        // SM3 加密算法
        public static byte[] SM3Hash(byte[] srcData)
        {
            // Feeds the whole array in one BlockUpdate, then DoFinal writes the digest into a
            // buffer sized by GetDigestSize, which is 32 bytes for SM3. A null array throws at
            // srcData.Length.
            SM3Digest sm3 = new SM3Digest();
            sm3.BlockUpdate(srcData, 0, srcData.Length);
            byte[] hash = new byte[sm3.GetDigestSize()];
            sm3.DoFinal(hash, 0);
            return hash;
        }

        /// <summary>
        /// 参数排序
        /// </summary>
        public static Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            // Builds a new dictionary and leaves the input unchanged. Keys are sorted with
            // CompareOrdinal by UTF-16 code unit. Example: "b", "B", "a" become "B", "a", "b",
            // since uppercase letters sort before lowercase.
            Dictionary<string, string> result = new Dictionary<string, string>();
            string[] keyArray = sArray.Keys.ToArray();
            Array.Sort(keyArray, string.CompareOrdinal);
            foreach (string key in keyArray)
            {
                string k = key;
                string v = sArray[k];
                result.Add(k, v);
            }
            return result;
        }




        private void BtnLogin_Click(object sender, EventArgs e)
        {
            this.DoPwdLogin();
        }

        private void BtnRegister_Click(object sender, EventArgs e)
        {
            // Needs a read certificate and the agreement ticked. The register call sends lblCANum
            // and lblCA, which btnReadCA_Click fills alongside lblRegCA.
            if (string.IsNullOrEmpty(this.lblRegCA.Text))
            {
                MsgBox.ShowInformation("请选择证书！");
                return;
            }
            if (!this.chkAgreement.Checked)
            {
                MsgBox.ShowInformation("请选择同意服务条款！");
                return;
            }
            if (!SystemHelper.NetWorkStatus())
            {
                Log.Error("错误：检测到没有连网：" + SystemHelper.NetWorkStatus());
                MsgBox.ShowInformation("当前没有连接网络");
                return;
            }

            try
            {
                // Every failure path restores the button text to "去注册".
                btnRegister.Enabled = false;
                btnRegister.Text = "注册中...";


                string errorMsg = "";

                if (!ProLoginHelper.CARegister(lblCANum.Text, this.lblCA.Text, SoftwareAreaCode, ref errorMsg))
                {
                    MsgBox.ShowInformation(errorMsg);
                    btnRegister.Enabled = true;
                    btnRegister.Text = "去注册";
                    return;
                }

                // Success is handled like a login: the user is marked logged in and the form is
                // hidden after the delay.
                AdvanceTBGlobalInfo.gUser.IsLogin = true;
                ThreadClose();
            }
            catch (Exception ex)
            {
                Log.Error("错误信息" + ex.Message.ToString());
                MsgBox.ShowInformation("登录异常，请检查网络是否通畅！");
                btnRegister.Enabled = true;
                btnRegister.Text = "去注册";
                return;
            }
        }

        private void DSkinLabel2_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and timer, so disposing it releases both.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three main panels sit at almost the same position, so only Visible decides which one
        /// appears. Shared handlers: both read buttons use btnReadCA_Click, lblExit and picClose
        /// use lblClose_Click, and picPwdlogo and lblToPwd use lblToPwd_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CALogin));
            this.toolTip = new ToolTip(this.components);
            this.loginFomrShowTime = new System.Windows.Forms.Timer(this.components);
            this.panelCALogin = new DSkinPanel();
            this.lblCANum = new DSkinLabel();
            this.lblCA = new ContentLabel();
            this.lblLineLockLogin = new DSkinLabel();
            this.dSkinPictureBox1 = new DSkinPictureBox();
            this.picPwdlogo = new DSkinPictureBox();
            this.lblToPwd = new BlueLinkLabel();
            this.lblOther = new ContentLabel();
            this.btnCALogin = new BlueButton();
            this.btnReadCA = new BlueLinkLabel();
            this.picCAtop = new DSkinPictureBox();
            this.lblCATab = new DSkinLabel();
            this.baseCA = new DSkinBaseControl();
            this.panelRegister = new DSkinPanel();
            this.lblRegCA = new ContentLabel();
            this.linkAgreement = new BlueLinkLabel();
            this.chkAgreement = new DSkinCheckBox();
            this.btnRegister = new BlueButton();
            this.btnRegReadCA = new BlueLinkLabel();
            this.picRegister = new DSkinPictureBox();
            this.lblRegisterTab = new DSkinLabel();
            this.baseRegCA = new DSkinBaseControl();
            this.panelPwdLogin = new DSkinPanel();
            this.lblPwdTab = new DSkinLabel();
            this.Chk_Zddl = new DSkinCheckBox();
            this.Chk_Jzmm = new DSkinCheckBox();
            this.txtUser = new DSkinTextBox();
            this.picUser = new DSkinPictureBox();
            this.baseUser = new DSkinBaseControl();
            this.txtPwd = new DSkinTextBox();
            this.picPwd = new DSkinPictureBox();
            this.basePwd = new DSkinBaseControl();
            this.btnLogin = new BlueButton();
            this.line4 = new DSkinLabel();
            this.dSkinLabel1 = new DSkinLabel();
            this.panelBottom = new DSkinPanel();
            this.lblToRegister = new ContentLabel();
            this.lblExit = new ContentLabel();
            this.lblToResetPwd = new ContentLabel();
            this.panelBack = new DSkinPanel();
            this.lblBack = new ContentLabel();
            this.iconBack = new DSkinIcon();
            this.picClose = new DSkinPictureBox();
            this.dSkinLabel2 = new DSkinLabel();
            this.panelCALogin.SuspendLayout();
            this.panelRegister.SuspendLayout();
            this.panelPwdLogin.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // loginFomrShowTime
            // 
            this.loginFomrShowTime.Tick += new EventHandler(this.loginFomrShowTime_Tick);
            // 
            // panelCALogin
            // 
            this.panelCALogin.BackColor = Color.Transparent;
            this.panelCALogin.Controls.Add(this.lblCANum);
            this.panelCALogin.Controls.Add(this.lblCA);
            this.panelCALogin.Controls.Add(this.lblLineLockLogin);
            this.panelCALogin.Controls.Add(this.dSkinPictureBox1);
            this.panelCALogin.Controls.Add(this.picPwdlogo);
            this.panelCALogin.Controls.Add(this.lblToPwd);
            this.panelCALogin.Controls.Add(this.lblOther);
            this.panelCALogin.Controls.Add(this.btnCALogin);
            this.panelCALogin.Controls.Add(this.btnReadCA);
            this.panelCALogin.Controls.Add(this.picCAtop);
            this.panelCALogin.Controls.Add(this.lblCATab);
            this.panelCALogin.Controls.Add(this.baseCA);
            this.panelCALogin.Location = new Point(28, 30);
            this.panelCALogin.Name = "panelCALogin";
            this.panelCALogin.RightBottom = (Image)resources.GetObject("panelCALogin.RightBottom");
            this.panelCALogin.Size = new Size(368, 311);
            this.panelCALogin.TabIndex = 104;
            this.panelCALogin.Text = "";
            // 
            // lblCANum
            // 
            this.lblCANum.Location = new Point(62, 200);
            this.lblCANum.Name = "lblCANum";
            this.lblCANum.Size = new Size(2, 14);
            this.lblCANum.TabIndex = 114;
            this.lblCANum.Visible = false;
            // 
            // lblCA
            // 
            this.lblCA.AutoEllipsis = true;
            this.lblCA.AutoSize = false;
            this.lblCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblCA.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblCA.Location = new Point(39, 173);
            this.lblCA.Margin = new Padding(0);
            this.lblCA.MaximumSize = new Size(257, 21);
            this.lblCA.Name = "lblCA";
            this.lblCA.Size = new Size(256, 21);
            this.lblCA.TabIndex = 113;
            this.lblCA.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCA.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // lblLineLockLogin
            // 
            this.lblLineLockLogin.AutoSize = false;
            this.lblLineLockLogin.BackColor = Color.Gray;
            this.lblLineLockLogin.ForeColor = Color.Silver;
            this.lblLineLockLogin.Location = new Point(29, 305);
            this.lblLineLockLogin.Margin = new Padding(0);
            this.lblLineLockLogin.Name = "lblLineLockLogin";
            this.lblLineLockLogin.Size = new Size(325, 1);
            this.lblLineLockLogin.TabIndex = 111;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.BackgroundImage = Resources.bx_exit;
            this.dSkinPictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.dSkinPictureBox1.Image = null;
            this.dSkinPictureBox1.Images = null;
            this.dSkinPictureBox1.Location = new Point(26, 266);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new Size(20, 20);
            this.dSkinPictureBox1.TabIndex = 104;
            this.dSkinPictureBox1.Text = "";
            // 
            // picPwdlogo
            // 
            this.picPwdlogo.BackgroundImage = Resources.mPwdHover;
            this.picPwdlogo.BackgroundImageLayout = ImageLayout.Center;
            this.picPwdlogo.Cursor = Cursors.Hand;
            this.picPwdlogo.Image = null;
            this.picPwdlogo.Images = null;
            this.picPwdlogo.Location = new Point(271, 267);
            this.picPwdlogo.Name = "picPwdlogo";
            this.picPwdlogo.Size = new Size(20, 20);
            this.picPwdlogo.TabIndex = 105;
            this.picPwdlogo.Text = "";
            this.picPwdlogo.Click += new EventHandler(this.lblToPwd_Click);
            // 
            // lblToPwd
            // 
            this.lblToPwd.Cursor = Cursors.Hand;
            this.lblToPwd.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblToPwd.ForeColor = Color.FromArgb(46, 108, 249);
            this.lblToPwd.Location = new Point(288, 267);
            this.lblToPwd.Margin = new Padding(0);
            this.lblToPwd.Name = "lblToPwd";
            this.lblToPwd.Size = new Size(63, 21);
            this.lblToPwd.TabIndex = 103;
            this.lblToPwd.Text = "账号登录";
            this.lblToPwd.TextAlign = ContentAlignment.MiddleCenter;
            this.lblToPwd.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblToPwd.Click += new EventHandler(this.lblToPwd_Click);
            // 
            // lblOther
            // 
            this.lblOther.AutoEllipsis = true;
            this.lblOther.AutoSize = false;
            this.lblOther.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblOther.ForeColor = Color.Black;
            this.lblOther.Location = new Point(46, 267);
            this.lblOther.Margin = new Padding(0);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new Size(102, 18);
            this.lblOther.TabIndex = 102;
            this.lblOther.Text = "其他登录方式";
            this.lblOther.TextAlign = ContentAlignment.MiddleLeft;
            this.lblOther.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // btnCALogin
            // 
            this.btnCALogin.AutoSize = false;
            this.btnCALogin.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.ButtonBorderWidth = 1;
            this.btnCALogin.Cursor = Cursors.Hand;
            this.btnCALogin.DialogResult = DialogResult.None;
            this.btnCALogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCALogin.DuiBackgroundRender.Radius = 4;
            this.btnCALogin.DuiBackgroundRender.RenderBorders = true;
            this.btnCALogin.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCALogin.ForeColor = Color.White;
            this.btnCALogin.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.HoverImage = null;
            this.btnCALogin.Location = new Point(28, 217);
            this.btnCALogin.Margin = new Padding(0);
            this.btnCALogin.Name = "btnCALogin";
            this.btnCALogin.NormalImage = null;
            this.btnCALogin.PressColor = Color.FromArgb(72, 128, 255);
            this.btnCALogin.PressedImage = null;
            this.btnCALogin.Radius = 4;
            this.btnCALogin.ShowButtonBorder = true;
            this.btnCALogin.Size = new Size(325, 33);
            this.btnCALogin.TabIndex = 65;
            this.btnCALogin.Text = "登录";
            this.btnCALogin.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCALogin.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCALogin.TextPadding = 0;
            this.btnCALogin.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnCALogin.Click += new EventHandler(this.BtnCALogin_Click);
            // 
            // btnReadCA
            // 
            this.btnReadCA.Cursor = Cursors.Hand;
            this.btnReadCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnReadCA.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnReadCA.Location = new Point(295, 173);
            this.btnReadCA.Margin = new Padding(0);
            this.btnReadCA.Name = "btnReadCA";
            this.btnReadCA.Size = new Size(54, 21);
            this.btnReadCA.TabIndex = 5;
            this.btnReadCA.Text = "读取证书";
            this.btnReadCA.TextAlign = ContentAlignment.MiddleCenter;
            this.btnReadCA.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnReadCA.Click += new EventHandler(this.btnReadCA_Click);
            // 
            // picCAtop
            // 
            this.picCAtop.Image = Resources.loginCAtop;
            this.picCAtop.Images = new Image[] { Resources.loginCAtop };
            this.picCAtop.Location = new Point(28, 61);
            this.picCAtop.Name = "picCAtop";
            this.picCAtop.Size = new Size(325, 90);
            this.picCAtop.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCAtop.TabIndex = 2;
            this.picCAtop.Text = "dSkinPictureBox1";
            // 
            // lblCATab
            // 
            this.lblCATab.Anchor = AnchorStyles.Top;
            this.lblCATab.AutoSize = false;
            this.lblCATab.Borders.BottomColor = Color.DodgerBlue;
            this.lblCATab.Borders.BottomWidth = 2;
            this.lblCATab.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblCATab.ForeColor = Color.FromArgb(72, 128, 255);
            this.lblCATab.Location = new Point(150, 0);
            this.lblCATab.Name = "lblCATab";
            this.lblCATab.Size = new Size(75, 42);
            this.lblCATab.TabIndex = 0;
            this.lblCATab.Text = "证书登录";
            this.lblCATab.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // baseCA
            // 
            this.baseCA.DuiBackgroundRender.BorderColor = Color.Gainsboro;
            this.baseCA.DuiBackgroundRender.Radius = 5;
            this.baseCA.DuiBackgroundRender.RenderBorders = true;
            this.baseCA.Location = new Point(28, 164);
            this.baseCA.Name = "baseCA";
            this.baseCA.Size = new Size(325, 37);
            this.baseCA.TabIndex = 3;
            this.baseCA.Text = "";
            // 
            // panelRegister
            // 
            this.panelRegister.BackColor = Color.Transparent;
            this.panelRegister.Controls.Add(this.lblRegCA);
            this.panelRegister.Controls.Add(this.linkAgreement);
            this.panelRegister.Controls.Add(this.chkAgreement);
            this.panelRegister.Controls.Add(this.btnRegister);
            this.panelRegister.Controls.Add(this.btnRegReadCA);
            this.panelRegister.Controls.Add(this.picRegister);
            this.panelRegister.Controls.Add(this.lblRegisterTab);
            this.panelRegister.Controls.Add(this.baseRegCA);
            this.panelRegister.Location = new Point(26, 30);
            this.panelRegister.Name = "panelRegister";
            this.panelRegister.RightBottom = (Image)resources.GetObject("panelRegister.RightBottom");
            this.panelRegister.Size = new Size(369, 302);
            this.panelRegister.TabIndex = 105;
            this.panelRegister.Text = "";
            // 
            // lblRegCA
            // 
            this.lblRegCA.AutoEllipsis = true;
            this.lblRegCA.AutoSize = false;
            this.lblRegCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRegCA.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblRegCA.Location = new Point(32, 165);
            this.lblRegCA.Margin = new Padding(0);
            this.lblRegCA.MaximumSize = new Size(257, 21);
            this.lblRegCA.Name = "lblRegCA";
            this.lblRegCA.Size = new Size(256, 21);
            this.lblRegCA.TabIndex = 112;
            this.lblRegCA.TextAlign = ContentAlignment.MiddleLeft;
            this.lblRegCA.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // linkAgreement
            // 
            this.linkAgreement.Cursor = Cursors.Hand;
            this.linkAgreement.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkAgreement.ForeColor = Color.FromArgb(46, 108, 249);
            this.linkAgreement.Location = new Point(64, 210);
            this.linkAgreement.Margin = new Padding(0);
            this.linkAgreement.Name = "linkAgreement";
            this.linkAgreement.Size = new Size(149, 21);
            this.linkAgreement.TabIndex = 109;
            this.linkAgreement.Text = "《用户服务协议》";
            this.linkAgreement.TextAlign = ContentAlignment.MiddleCenter;
            this.linkAgreement.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.linkAgreement.Click += new EventHandler(this.LinkAgreement_Click);
            // 
            // chkAgreement
            // 
            this.chkAgreement.CheckAlign = ContentAlignment.MiddleLeft;
            this.chkAgreement.Checked = false;
            this.chkAgreement.CheckFlagColor = Color.FromArgb(93, 151, 2);
            this.chkAgreement.CheckFlagColorDisabled = Color.Gray;
            this.chkAgreement.CheckRectBackColorDisabled = Color.Silver;
            this.chkAgreement.CheckRectBackColorHighLight = Color.White;
            this.chkAgreement.CheckRectBackColorNormal = Color.White;
            this.chkAgreement.CheckRectBackColorPressed = Color.FromArgb(239, 226, 188);
            this.chkAgreement.CheckRectColor = Color.DodgerBlue;
            this.chkAgreement.CheckRectColorDisabled = Color.Gray;
            this.chkAgreement.CheckRectWidth = 14;
            this.chkAgreement.CheckState = CheckState.Unchecked;
            this.chkAgreement.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.chkAgreement.InnerPaddingWidth = 2;
            this.chkAgreement.InnerRectInflate = 3;
            this.chkAgreement.Location = new Point(22, 208);
            this.chkAgreement.Name = "chkAgreement";
            this.chkAgreement.Size = new Size(55, 24);
            this.chkAgreement.SpaceBetweenCheckMarkAndText = 3;
            this.chkAgreement.TabIndex = 108;
            this.chkAgreement.Text = "同意";
            this.chkAgreement.TextColorDisabled = Color.Gray;
            this.chkAgreement.TextRenderingHint = TextRenderingHint.SystemDefault;
            this.chkAgreement.CheckedChanged += new EventHandler(this.ChkAgreement_CheckedChanged);
            // 
            // btnRegister
            // 
            this.btnRegister.AutoSize = false;
            this.btnRegister.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnRegister.ButtonBorderWidth = 1;
            this.btnRegister.Cursor = Cursors.Hand;
            this.btnRegister.DialogResult = DialogResult.None;
            this.btnRegister.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnRegister.DuiBackgroundRender.Radius = 4;
            this.btnRegister.DuiBackgroundRender.RenderBorders = true;
            this.btnRegister.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnRegister.ForeColor = Color.White;
            this.btnRegister.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnRegister.HoverImage = null;
            this.btnRegister.Location = new Point(21, 246);
            this.btnRegister.Margin = new Padding(0);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.NormalImage = null;
            this.btnRegister.PressColor = Color.FromArgb(72, 128, 255);
            this.btnRegister.PressedImage = null;
            this.btnRegister.Radius = 4;
            this.btnRegister.ShowButtonBorder = true;
            this.btnRegister.Size = new Size(325, 33);
            this.btnRegister.TabIndex = 107;
            this.btnRegister.Text = "去注册";
            this.btnRegister.TextAlign = ContentAlignment.MiddleCenter;
            this.btnRegister.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnRegister.TextPadding = 0;
            this.btnRegister.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnRegister.Click += new EventHandler(this.BtnRegister_Click);
            // 
            // btnRegReadCA
            // 
            this.btnRegReadCA.Cursor = Cursors.Hand;
            this.btnRegReadCA.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnRegReadCA.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnRegReadCA.Location = new Point(288, 165);
            this.btnRegReadCA.Margin = new Padding(0);
            this.btnRegReadCA.Name = "btnRegReadCA";
            this.btnRegReadCA.Size = new Size(54, 21);
            this.btnRegReadCA.TabIndex = 106;
            this.btnRegReadCA.Text = "读取证书";
            this.btnRegReadCA.TextAlign = ContentAlignment.MiddleCenter;
            this.btnRegReadCA.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnRegReadCA.Click += new EventHandler(this.btnReadCA_Click);
            // 
            // picRegister
            // 
            this.picRegister.Image = Resources.loginCAtop;
            this.picRegister.Images = new Image[] { Resources.loginCAtop };
            this.picRegister.Location = new Point(25, 58);
            this.picRegister.Name = "picRegister";
            this.picRegister.Size = new Size(325, 90);
            this.picRegister.SizeMode = PictureBoxSizeMode.Zoom;
            this.picRegister.TabIndex = 103;
            this.picRegister.Text = "";
            // 
            // lblRegisterTab
            // 
            this.lblRegisterTab.Anchor = AnchorStyles.Top;
            this.lblRegisterTab.AutoSize = false;
            this.lblRegisterTab.Borders.BottomColor = Color.DodgerBlue;
            this.lblRegisterTab.Borders.BottomWidth = 2;
            this.lblRegisterTab.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblRegisterTab.ForeColor = Color.DodgerBlue;
            this.lblRegisterTab.Location = new Point(148, 0);
            this.lblRegisterTab.Name = "lblRegisterTab";
            this.lblRegisterTab.Size = new Size(75, 42);
            this.lblRegisterTab.TabIndex = 101;
            this.lblRegisterTab.Text = "登录手册";
            this.lblRegisterTab.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // baseRegCA
            // 
            this.baseRegCA.DuiBackgroundRender.BorderColor = Color.Gainsboro;
            this.baseRegCA.DuiBackgroundRender.Radius = 5;
            this.baseRegCA.DuiBackgroundRender.RenderBorders = true;
            this.baseRegCA.Location = new Point(21, 157);
            this.baseRegCA.Name = "baseRegCA";
            this.baseRegCA.Size = new Size(325, 37);
            this.baseRegCA.TabIndex = 110;
            this.baseRegCA.Text = "";
            // 
            // panelPwdLogin
            // 
            this.panelPwdLogin.BackColor = Color.Transparent;
            this.panelPwdLogin.Controls.Add(this.lblPwdTab);
            this.panelPwdLogin.Controls.Add(this.Chk_Zddl);
            this.panelPwdLogin.Controls.Add(this.Chk_Jzmm);
            this.panelPwdLogin.Controls.Add(this.txtUser);
            this.panelPwdLogin.Controls.Add(this.picUser);
            this.panelPwdLogin.Controls.Add(this.baseUser);
            this.panelPwdLogin.Controls.Add(this.txtPwd);
            this.panelPwdLogin.Controls.Add(this.picPwd);
            this.panelPwdLogin.Controls.Add(this.basePwd);
            this.panelPwdLogin.Controls.Add(this.btnLogin);
            this.panelPwdLogin.Location = new Point(32, 33);
            this.panelPwdLogin.Name = "panelPwdLogin";
            this.panelPwdLogin.RightBottom = (Image)resources.GetObject("panelPwdLogin.RightBottom");
            this.panelPwdLogin.Size = new Size(370, 296);
            this.panelPwdLogin.TabIndex = 106;
            this.panelPwdLogin.Text = "";
            // 
            // lblPwdTab
            // 
            this.lblPwdTab.Anchor = AnchorStyles.Top;
            this.lblPwdTab.AutoSize = false;
            this.lblPwdTab.Borders.BottomColor = Color.DodgerBlue;
            this.lblPwdTab.Borders.BottomWidth = 2;
            this.lblPwdTab.Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblPwdTab.ForeColor = Color.DodgerBlue;
            this.lblPwdTab.Location = new Point(150, 0);
            this.lblPwdTab.Name = "lblPwdTab";
            this.lblPwdTab.Size = new Size(81, 42);
            this.lblPwdTab.TabIndex = 101;
            this.lblPwdTab.Text = "账号登录";
            this.lblPwdTab.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Chk_Zddl
            // 
            this.Chk_Zddl.CheckAlign = ContentAlignment.MiddleLeft;
            this.Chk_Zddl.Checked = false;
            this.Chk_Zddl.CheckFlagColor = Color.White;
            this.Chk_Zddl.CheckFlagColorDisabled = Color.Gray;
            this.Chk_Zddl.CheckRectBackColorDisabled = Color.Silver;
            this.Chk_Zddl.CheckRectBackColorHighLight = Color.Empty;
            this.Chk_Zddl.CheckRectBackColorNormal = Color.Empty;
            this.Chk_Zddl.CheckRectBackColorPressed = Color.Empty;
            this.Chk_Zddl.CheckRectColor = Color.Silver;
            this.Chk_Zddl.CheckRectColorDisabled = Color.Gray;
            this.Chk_Zddl.CheckRectWidth = 14;
            this.Chk_Zddl.CheckState = CheckState.Unchecked;
            this.Chk_Zddl.Cursor = Cursors.Hand;
            this.Chk_Zddl.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Chk_Zddl.ForeColor = Color.FromArgb(102, 102, 102);
            this.Chk_Zddl.InnerPaddingWidth = 2;
            this.Chk_Zddl.InnerRectInflate = 3;
            this.Chk_Zddl.Location = new Point(265, 205);
            this.Chk_Zddl.Name = "Chk_Zddl";
            this.Chk_Zddl.Size = new Size(84, 24);
            this.Chk_Zddl.SpaceBetweenCheckMarkAndText = 3;
            this.Chk_Zddl.TabIndex = 96;
            this.Chk_Zddl.Text = "自动登录";
            this.Chk_Zddl.TextColorDisabled = Color.Gray;
            this.Chk_Zddl.TextRenderingHint = TextRenderingHint.SystemDefault;
            this.Chk_Zddl.CheckedChanged += new EventHandler(this.Chk_Zddl_CheckedChanged);
            // 
            // Chk_Jzmm
            // 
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
            this.Chk_Jzmm.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Chk_Jzmm.ForeColor = Color.FromArgb(102, 102, 102);
            this.Chk_Jzmm.InnerPaddingWidth = 2;
            this.Chk_Jzmm.InnerRectInflate = 3;
            this.Chk_Jzmm.Location = new Point(29, 204);
            this.Chk_Jzmm.Name = "Chk_Jzmm";
            this.Chk_Jzmm.Size = new Size(84, 24);
            this.Chk_Jzmm.SpaceBetweenCheckMarkAndText = 3;
            this.Chk_Jzmm.TabIndex = 95;
            this.Chk_Jzmm.Text = "记住密码";
            this.Chk_Jzmm.TextColorDisabled = Color.Gray;
            this.Chk_Jzmm.TextRenderingHint = TextRenderingHint.SystemDefault;
            this.Chk_Jzmm.CheckedChanged += new EventHandler(this.Chk_Jzmm_CheckedChanged);
            // 
            // txtUser
            // 
            this.txtUser.BitmapCache = false;
            this.txtUser.BorderColor = Color.Transparent;
            this.txtUser.BorderStyle = BorderStyle.None;
            this.txtUser.FocusedBorderColor = Color.Transparent;
            this.txtUser.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtUser.ForeColor = Color.Gray;
            this.txtUser.HoverBorderColor = Color.Transparent;
            this.txtUser.Location = new Point(79, 85);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(267, 19);
            this.txtUser.TabIndex = 55;
            this.txtUser.TransparencyKey = Color.Empty;
            this.txtUser.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtUser.WaterFont = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtUser.WaterText = "请输入用户名";
            this.txtUser.WaterTextOffset = new Point(0, 0);
            this.txtUser.MouseLeave += new EventHandler(this.BaseUser_MouseLeave);
            this.txtUser.MouseHover += new EventHandler(this.BaseUser_MouseHover);
            // 
            // picUser
            // 
            this.picUser.BackColor = Color.White;
            this.picUser.Image = Resources.user_name;
            this.picUser.Images = new Image[] { Resources.user_name };
            this.picUser.Location = new Point(50, 88);
            this.picUser.Name = "picUser";
            this.picUser.Size = new Size(16, 16);
            this.picUser.SizeMode = PictureBoxSizeMode.Zoom;
            this.picUser.TabIndex = 54;
            this.picUser.Text = "";
            this.picUser.MouseLeave += new EventHandler(this.BaseUser_MouseLeave);
            this.picUser.MouseHover += new EventHandler(this.BaseUser_MouseHover);
            // 
            // baseUser
            // 
            this.baseUser.BackColor = Color.White;
            this.baseUser.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.baseUser.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.baseUser.DuiBackgroundRender.Radius = 3;
            this.baseUser.Location = new Point(31, 76);
            this.baseUser.Name = "baseUser";
            this.baseUser.Size = new Size(325, 38);
            this.baseUser.TabIndex = 53;
            this.baseUser.Text = "";
            this.baseUser.MouseLeave += new EventHandler(this.BaseUser_MouseLeave);
            this.baseUser.MouseHover += new EventHandler(this.BaseUser_MouseHover);
            // 
            // txtPwd
            // 
            this.txtPwd.BitmapCache = false;
            this.txtPwd.BorderColor = Color.Transparent;
            this.txtPwd.BorderStyle = BorderStyle.None;
            this.txtPwd.FocusedBorderColor = Color.Transparent;
            this.txtPwd.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPwd.ForeColor = Color.Gray;
            this.txtPwd.HoverBorderColor = Color.Transparent;
            this.txtPwd.Location = new Point(78, 153);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(267, 19);
            this.txtPwd.TabIndex = 63;
            this.txtPwd.TransparencyKey = Color.Empty;
            this.txtPwd.WaterColor = Color.FromArgb(214, 214, 214);
            this.txtPwd.WaterFont = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPwd.WaterText = "请输入密码";
            this.txtPwd.WaterTextOffset = new Point(0, 0);
            this.txtPwd.MouseLeave += new EventHandler(this.BasePwd_MouseLeave);
            this.txtPwd.MouseHover += new EventHandler(this.BasePwd_MouseHover);
            // 
            // picPwd
            // 
            this.picPwd.BackColor = Color.White;
            this.picPwd.Image = Resources.user_password;
            this.picPwd.Images = new Image[] { Resources.user_password };
            this.picPwd.Location = new Point(50, 155);
            this.picPwd.Name = "picPwd";
            this.picPwd.Size = new Size(16, 16);
            this.picPwd.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPwd.TabIndex = 62;
            this.picPwd.Text = "";
            this.picPwd.MouseLeave += new EventHandler(this.BasePwd_MouseLeave);
            this.picPwd.MouseHover += new EventHandler(this.BasePwd_MouseHover);
            // 
            // basePwd
            // 
            this.basePwd.BackColor = Color.White;
            this.basePwd.Borders.AllColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.BottomColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.LeftColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.RightColor = Color.FromArgb(220, 223, 226);
            this.basePwd.Borders.TopColor = Color.FromArgb(220, 223, 226);
            this.basePwd.DuiBackgroundRender.Radius = 3;
            this.basePwd.Location = new Point(30, 144);
            this.basePwd.Name = "basePwd";
            this.basePwd.Size = new Size(325, 38);
            this.basePwd.TabIndex = 61;
            this.basePwd.Text = "";
            this.basePwd.MouseLeave += new EventHandler(this.BasePwd_MouseLeave);
            this.basePwd.MouseHover += new EventHandler(this.BasePwd_MouseHover);
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = false;
            this.btnLogin.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnLogin.ButtonBorderWidth = 1;
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.DialogResult = DialogResult.None;
            this.btnLogin.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnLogin.DuiBackgroundRender.Radius = 4;
            this.btnLogin.DuiBackgroundRender.RenderBorders = true;
            this.btnLogin.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnLogin.HoverImage = null;
            this.btnLogin.Location = new Point(26, 247);
            this.btnLogin.Margin = new Padding(0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = null;
            this.btnLogin.PressColor = Color.FromArgb(72, 128, 255);
            this.btnLogin.PressedImage = null;
            this.btnLogin.Radius = 4;
            this.btnLogin.ShowButtonBorder = true;
            this.btnLogin.Size = new Size(325, 33);
            this.btnLogin.TabIndex = 64;
            this.btnLogin.Text = "登录";
            this.btnLogin.TextAlign = ContentAlignment.MiddleCenter;
            this.btnLogin.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnLogin.TextPadding = 0;
            this.btnLogin.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnLogin.Click += new EventHandler(this.BtnLogin_Click);
            // 
            // line4
            // 
            this.line4.AutoSize = false;
            this.line4.BackgroundImage = Resources.VerticalLine;
            this.line4.BackgroundImageLayout = ImageLayout.Center;
            this.line4.Location = new Point(120, 3);
            this.line4.Name = "line4";
            this.line4.Size = new Size(17, 21);
            this.line4.TabIndex = 108;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.BackgroundImage = Resources.VerticalLine;
            this.dSkinLabel1.BackgroundImageLayout = ImageLayout.Center;
            this.dSkinLabel1.Location = new Point(248, 3);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new Size(17, 21);
            this.dSkinLabel1.TabIndex = 108;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.Transparent;
            this.panelBottom.Controls.Add(this.lblToRegister);
            this.panelBottom.Controls.Add(this.lblExit);
            this.panelBottom.Controls.Add(this.lblToResetPwd);
            this.panelBottom.Controls.Add(this.dSkinLabel1);
            this.panelBottom.Controls.Add(this.line4);
            this.panelBottom.Location = new Point(31, 347);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = (Image)resources.GetObject("panelBottom.RightBottom");
            this.panelBottom.Size = new Size(368, 32);
            this.panelBottom.TabIndex = 110;
            this.panelBottom.Text = "";
            // 
            // lblToRegister
            // 
            this.lblToRegister.AutoEllipsis = true;
            this.lblToRegister.AutoSize = false;
            this.lblToRegister.Cursor = Cursors.Hand;
            this.lblToRegister.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblToRegister.ForeColor = Color.Gray;
            this.lblToRegister.Location = new Point(286, 3);
            this.lblToRegister.Margin = new Padding(0);
            this.lblToRegister.Name = "lblToRegister";
            this.lblToRegister.Size = new Size(63, 21);
            this.lblToRegister.TabIndex = 107;
            this.lblToRegister.Text = "登录手册";
            this.lblToRegister.TextAlign = ContentAlignment.MiddleCenter;
            this.lblToRegister.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblToRegister.Click += new EventHandler(this.LblRegister_Click);
            // 
            // lblExit
            // 
            this.lblExit.AutoEllipsis = true;
            this.lblExit.AutoSize = false;
            this.lblExit.Cursor = Cursors.Hand;
            this.lblExit.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblExit.ForeColor = Color.Gray;
            this.lblExit.Location = new Point(27, 3);
            this.lblExit.Margin = new Padding(0);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new Size(63, 21);
            this.lblExit.TabIndex = 109;
            this.lblExit.Text = "退出";
            this.lblExit.TextAlign = ContentAlignment.MiddleCenter;
            this.lblExit.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblExit.Click += new EventHandler(this.lblClose_Click);
            // 
            // lblToResetPwd
            // 
            this.lblToResetPwd.AutoEllipsis = true;
            this.lblToResetPwd.AutoSize = false;
            this.lblToResetPwd.Cursor = Cursors.Hand;
            this.lblToResetPwd.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblToResetPwd.ForeColor = Color.Gray;
            this.lblToResetPwd.Location = new Point(155, 3);
            this.lblToResetPwd.Margin = new Padding(0);
            this.lblToResetPwd.Name = "lblToResetPwd";
            this.lblToResetPwd.Size = new Size(63, 21);
            this.lblToResetPwd.TabIndex = 107;
            this.lblToResetPwd.Text = "忘记密码";
            this.lblToResetPwd.TextAlign = ContentAlignment.MiddleCenter;
            this.lblToResetPwd.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblToResetPwd.Click += new EventHandler(this.LblResetPwd_Click);
            // 
            // panelBack
            // 
            this.panelBack.BackColor = Color.Transparent;
            this.panelBack.Controls.Add(this.lblBack);
            this.panelBack.Controls.Add(this.iconBack);
            this.panelBack.Location = new Point(16, 12);
            this.panelBack.Name = "panelBack";
            this.panelBack.RightBottom = (Image)resources.GetObject("panelBack.RightBottom");
            this.panelBack.Size = new Size(105, 19);
            this.panelBack.TabIndex = 111;
            this.panelBack.Text = "";
            this.panelBack.Visible = false;
            // 
            // lblBack
            // 
            this.lblBack.AutoEllipsis = true;
            this.lblBack.AutoSize = false;
            this.lblBack.Cursor = Cursors.Hand;
            this.lblBack.Dock = DockStyle.Left;
            this.lblBack.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBack.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblBack.Location = new Point(12, 0);
            this.lblBack.Margin = new Padding(0);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new Size(83, 19);
            this.lblBack.TabIndex = 1;
            this.lblBack.Text = "返回";
            this.lblBack.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBack.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.lblBack.Click += new EventHandler(this.LblBack_Click);
            // 
            // iconBack
            // 
            this.iconBack.Cursor = Cursors.Hand;
            this.iconBack.Dock = DockStyle.Left;
            this.iconBack.Icon = FontAwesomeChars.icon_angle_left;
            this.iconBack.Location = new Point(0, 0);
            this.iconBack.Name = "iconBack";
            this.iconBack.Size = new Size(12, 19);
            this.iconBack.TabIndex = 0;
            this.iconBack.Click += new EventHandler(this.LblBack_Click);
            // 
            // picClose
            // 
            this.picClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picClose.Cursor = Cursors.Hand;
            this.picClose.Image = Resources.close;
            this.picClose.Images = new Image[] { Resources.close };
            this.picClose.Location = new Point(404, 10);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(14, 14);
            this.picClose.SizeMode = PictureBoxSizeMode.Zoom;
            this.picClose.TabIndex = 112;
            this.picClose.Text = "";
            this.picClose.Click += new EventHandler(this.lblClose_Click);
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Location = new Point(313, 7);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new Size(29, 14);
            this.dSkinLabel2.TabIndex = 113;
            this.dSkinLabel2.Text = "dSkinLabel2";
            this.dSkinLabel2.Visible = false;
            this.dSkinLabel2.Click += new EventHandler(this.DSkinLabel2_Click);
            // 
            // CALogin
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderColor = Color.Empty;
            this.CanResize = false;
            this.CaptionColor = Color.Transparent;
            this.CaptionHeight = 60;
            this.ClientSize = new Size(430, 395);
            this.CloseBox.HoverBackColor = Color.Empty;
            this.CloseBox.ImageSize = new Size(10, 10);
            this.CloseBox.NormalColor = Color.Empty;
            this.CloseBox.PressBackColor = Color.Empty;
            this.CloseBox.Size = new Size(10, 10);
            this.Controls.Add(this.dSkinLabel2);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.panelCALogin);
            this.Controls.Add(this.panelPwdLogin);
            this.Controls.Add(this.panelRegister);
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.panelBottom);
            this.Cursor = Cursors.Hand;
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaxBox.NormalColor = Color.White;
            this.MaxBox.PressColor = Color.Blue;
            this.MaximizeBox = false;
            this.MinBox.HoverBackColor = Color.Empty;
            this.MinBox.PressBackColor = Color.Empty;
            this.MinBox.Size = new Size(10, 10);
            this.MinimizeBox = false;
            this.Name = "CALogin";
            this.Padding = new Padding(-5);
            this.Radius = 3;
            this.ShadowColor = Color.FromArgb(226, 231, 238);
            this.ShowShadow = true;
            this.SystemButtonsGap = 15;
            this.SystemButtonsOffset = new Point(10, 10);
            this.Text = "";
            this.Load += new EventHandler(this.CALogin_Load);
            this.panelCALogin.ResumeLayout(false);
            this.panelCALogin.PerformLayout();
            this.panelRegister.ResumeLayout(false);
            this.panelRegister.PerformLayout();
            this.panelPwdLogin.ResumeLayout(false);
            this.panelPwdLogin.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
