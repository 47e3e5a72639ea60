/*
 * Drives the login form's sign-in paths and records the result in the shared
 * AdvanceTBGlobalInfo.gUser object. A QR poll posts the current QR code id to the server; once the
 * reply reports a SCAN status, it logs in through a back end chosen by BasicDB's login-type and
 * IsNoNeedRLCompany settings. The certificate button reads the serial and unit name from
 * TBContext.CAContext, with the work marshalled onto the UI thread. The main login button checks
 * the phone, SMS or password fields on the UI thread, then logs in on a background task. The QR
 * and button paths end with ThreadClose on success, while the certificate path sets DialogResult
 * to OK.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using NorvoBex.TBFile;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using Alvorio.Minonor.Api;
using TorveRex.UI;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entity;

namespace TorveRex.Pro
{
    public partial class frmLoginPro : DSkinForm
    {
        #region
        /// <summary>
        /// Checks the scan state of the QR code held in strQRInfoCode once per call. Only a SCAN
        /// status leads to any action, so INIT, any other status, an empty reply or a null custom
        /// section all return quietly and leave the next call to try again.
        /// </summary>
        private void GetScanLoginResult()
        {
            TBFileCAQuery restReq = new TBFileCAQuery();
            restReq.head = request.head;
            // The timestamp is refreshed on every poll, because the head is reused from request.
            restReq.head.timestamp = ComFunction.GetUTCTime();
            restReq.body = new CustomBean() { qrcodeid = strQRInfoCode };
            string result = ComFunction.PostMsg(string.Format("{0}PubServiceCAQRCode", STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(restReq)));
            RtnMsg reMsg;

            // An empty reply is turned into an error message; only a non-empty reply is wrapped as
            // SUCCESS and parsed below.
            if (string.IsNullOrEmpty(result))
            {
                reMsg = RtnMsg.Error("", "获取二维码失败，请检查系统配置");
            }
            else
            {
                reMsg = new RtnMsg("SUCCESS", result);
            }
            if (reMsg.IsGood)
            {
                TBFileCAQRResponse resp = JsonConvert.DeserializeObject<TBFileCAQRResponse>(reMsg.RtnContent);
                if (resp.custom != null)
                {
                    switch (resp.custom.qrstatus)
                    {
                        case "INIT":
                            break;
                        case "SCAN":
                            // The two controls are disabled before any login attempt and stay
                            // disabled even when that attempt fails and returns early.
                            request.body.qrinfo = resp.custom.qrinfo;
                            picTime.Enabled = false;
                            refreshTimer.Enabled = false;
                            CertObject certObj = request.body.qrinfo.certobject;
                            Dictionary<string, string> extObj = request.body.qrinfo.ext;
                            // A login happens only when no user name is set yet or the name equals
                            // the fixed admin label. Otherwise the scan is accepted, but gUser is
                            // left unchanged and the form stays open.
                            if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) || AdvanceTBGlobalInfo.gUser.UserName == "超级管理员")
                            {
                                //登录
                                AdvanceTBGlobalInfo.gUser.CertDogNum = certObj.dognum;
                                string strErr = "";
                                // DJLogin is tested first, so when both DJLogin and CALogin are
                                // configured, the certificate branch below is never reached.
                                if (BasicDB.Instance.GetAdvancedLoginType().Contains(BasicDB.ProLoginType.DJLogin))
                                {
                                    if (BasicDB.Instance.IsNoNeedRLCompany)
                                    {
                                        // Indexing ext throws KeyNotFoundException when the scan
                                        // data carries no USERAUTHCODE entry.
                                        string authCode = extObj["USERAUTHCODE"];
                                        string userInfo = GetUserInfobyauthcode(authCode);
                                        if (string.IsNullOrEmpty(userInfo))
                                        {
                                            MsgBox.ShowError("获取用户信息失败");
                                            return;
                                        }
                                        // The reply holds "msg" and "common" as JSON text, so each
                                        // is deserialized a second time. A msg status of "0" means
                                        // failure and shows the subject text.
                                        Dictionary<string, object> userDic = JSONHelper.DeserializeObject<Dictionary<string, object>>(userInfo);
                                        Dictionary<string, object> msg = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(userDic["msg"]));
                                        if (Convert.ToString(msg["status"]) == "0")
                                        {
                                            MsgBox.ShowError("登录失败：" + Convert.ToString(msg["subject"]));
                                            return;
                                        }
                                        Dictionary<string, object> common = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(userDic["common"]));
                                        AdvanceTBGlobalInfo.gUser.LoginID = Convert.ToString(common["loginid"]);
                                        AdvanceTBGlobalInfo.gUser.UserGuid = Convert.ToString(common["userguid"]);
                                        AdvanceTBGlobalInfo.gUser.LoginType = "推送扫码";
                                        if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                                        {
                                            try
                                            {
                                                string errMsg = "";
                                                // The error text from GetUserDetail is not checked.
                                                // Any exception in this block is caught, so the flow
                                                // still reaches IsLogin = true below.
                                                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.LoginID, AdvanceTBGlobalInfo.gUser.CertDogNum, ref errMsg);
                                                // The name from "common" is used only when the
                                                // detail lookup left UserName empty and
                                                // IfNewVIPSystem is off.
                                                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) && !BasicDB.Instance.IfNewVIPSystem)
                                                {
                                                    AdvanceTBGlobalInfo.gUser.UserName = Convert.ToString(common["username"]);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // LoginID and LoginType are set on gUser before the
                                        // LoginHelper.Login call, which receives only the error
                                        // reference.
                                        AdvanceTBGlobalInfo.gUser.LoginID = extObj["externalid"];
                                        AdvanceTBGlobalInfo.gUser.LoginType = "推送扫码";
                                        if (!LoginHelper.Login(ref strErr))
                                        {
                                            MsgBox.ShowError("登录失败：" + strErr);
                                            return;
                                        }
                                        if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                                        {
                                            try
                                            {
                                                string errMsg = "";
                                                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, extObj["externalid"], AdvanceTBGlobalInfo.gUser.CertDogNum, ref errMsg);
                                                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) && !BasicDB.Instance.IfNewVIPSystem)
                                                {
                                                    // Same fallback as above, but the name and company
                                                    // come from the scan's ext entries.
                                                    AdvanceTBGlobalInfo.gUser.UserName = extObj["name"];
                                                    AdvanceTBGlobalInfo.gUser.CompanyName = extObj["companyname"];
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }

                                }
                                else if (BasicDB.Instance.GetAdvancedLoginType().Contains(BasicDB.ProLoginType.CALogin))
                                {
                                    // The certificate path logs in with the dog number from the
                                    // scanned certificate object through Service_CALogin.
                                    AdvanceTBGlobalInfo.gUser.LoginType = "证书登录";
                                    if (!new Service_CALogin().CALogin(certObj.dognum, ref strErr))
                                    {
                                        MsgBox.ShowError("登录失败：" + strErr);
                                        return;
                                    }
                                }
                                // This line is reached after any branch above that did not return,
                                // including when neither DJLogin nor CALogin is configured.
                                AdvanceTBGlobalInfo.gUser.IsLogin = true;
                                if (BasicDB.Instance.IsUseCacheInfo)
                                {
                                    CacheUserHelper.RefreshCacheUser();
                                }
                                // ThreadClose is reached only on this successful path inside the
                                // login condition.
                                ThreadClose();
                            }
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Queries the user behind a scan auth code and returns the raw reply text, which the
        /// caller treats as failed when it is empty. Head and body are each serialized to a JSON
        /// string and stored as string values, so the posted payload looks like
        /// {"head":"{\"platformcode\":...}","body":"{...}"}.
        /// </summary>
        private string GetUserInfobyauthcode(string authcode)
        {
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("platformcode", request.head.platformcode);
            // The dictionaries hold only strings, so the UTC time is converted to text here.
            head.Add("timestamp", Convert.ToString(ComFunction.GetUTCTime()));
            head.Add("token", request.head.token);
            Dictionary<string, string> body = new Dictionary<string, string>();
            body.Add("platformcode", request.head.platformcode);
            body.Add("USERAUTHCODE", authcode);


            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("head", JsonConvert.SerializeObject(head));
            postData.Add("body", JsonConvert.SerializeObject(body));


            string result = ComFunction.PostMsg(string.Format("{0}r/third/getuserbyauthcode", STR_MP_SERVERURL), Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(postData)));
            return result;
        }
        #endregion

        #region CA登录

        /// <summary>
        /// Checking Chk_Jzmm also checks Chk_RecordUserPwd. Unchecking it leaves Chk_RecordUserPwd
        /// as it was.
        /// </summary>
        private void Chk_Jzmm_CheckedChanged(object sender, EventArgs e)
        {
            InitCheckBox(Chk_Jzmm);
            if (Chk_Jzmm.Checked)
            {
                Chk_RecordUserPwd.Checked = true;
            }
        }

        private void ChkRead_CheckedChanged(object sender, EventArgs e)
        {
            InitCheckBox(chkRead);
        }
        /// <summary>
        /// Restyles a checkbox to match its state: blue with a white mark when checked, white when
        /// unchecked.
        /// </summary>
        private void InitCheckBox(DSkinCheckBox chBox)
        {
            if (chBox.Checked)
            {
                // RGB (23, 115, 248) is the checked fill for both the normal and highlight states.
                chBox.CheckRectBackColorNormal = Color.FromArgb(23, 115, 248);
                chBox.CheckRectBackColorHighLight = Color.FromArgb(23, 115, 248);
                chBox.CheckFlagColor = Color.White;
            }
            else
            {

                // CheckFlagColor is not reset here; the white box alone hides the checked look.
                chBox.CheckRectBackColorNormal = Color.White;
                chBox.CheckRectBackColorHighLight = Color.White;
            }
        }

        /// <summary>
        /// CA按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCALogin_Click(object sender, MouseEventArgs e)
        {
            InvokeCALogin();
        }
        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke,
        /// which waits for the UI thread to run it, so DoCALogin always touches the controls on the
        /// UI thread.
        /// </summary>
        private void InvokeCALogin()
        {
            if (this == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                CALoginDelegate callBcak = new CALoginDelegate(InvokeCALogin);
                this.Invoke(callBcak, new object[] { });
            }
            else
            {
                DoCALogin();
            }
        }
        /// <summary>
        /// Logs in with the inserted certificate and updates btnCALogin's text, enabled state and
        /// colours for each outcome. It returns without doing anything when TBContext is null.
        /// </summary>
        private void DoCALogin()
        {
            if (TBContext == null)
            {
                return;
            }

                btnCALogin.Text = "登录中";
                // The selection mode is set before the serial and unit name are read from
                // CAContext.
                TBContext.IsSelectedEntity = BasicDB.CAModeSelected.Entity;

                CertSN = TBContext.CAContext.GetCertSN();
                CertUnitName = TBContext.CAContext.GetCertUnitName();
                // An empty unit name is treated as "no certificate present" and handled in the
                // else branch at the end.
                if (!string.IsNullOrEmpty(CertUnitName))
                {
                    // When the network check fails, the button is reset to its idle text and
                    // enabled before returning, as it is on every failure path below.
                    if (SystemHelper.NetWorkStatus()==false)
                    {
                        Bizlogic.Golobal.Log.Error("登录失败：" + SystemHelper.NetWorkStatus().ToString());
                        MsgBox.ShowInformation("无法连接到网络，请检查网络配置");
                        btnCALogin.Text = "一键登录";
                        btnCALogin.Enabled = true;
                        return;
                    }
                    try
                    {
                        string strerr = "";
                        // For HLJCA certificates, only the serial goes to Service_CALogin.
                        // Otherwise ProLoginHelper.CALogin gets the serial, the unit name and an
                        // empty third argument.
                        if (TBContext.LoginManage.IsHLJCA())
                        {
                            if (!new Service_CALogin().CALogin(CertSN, ref strerr))
                            {
                                Bizlogic.Golobal.Log.Error("登录证书[" + CertSN + "]失败：" + strerr);
                                MsgBox.ShowInformation("登录失败：" + strerr);
                                btnCALogin.Text = "一键登录";
                                btnCALogin.Enabled = true;
                                return;
                            }
                        }
                        else if (!ProLoginHelper.CALogin(CertSN, CertUnitName, "", ref strerr))
                        {
                            Bizlogic.Golobal.Log.Error("登录证书[" + CertSN + "]失败：" + strerr);
                            // When the error equals the user-cancel text, it is shown without the
                            // "login failed" prefix, so a cancel shows just that text.
                            MsgBox.ShowInformation((strerr.Equals("用户取消登录") ? "" : "登录失败：") + strerr);
                            btnCALogin.Text = "一键登录";
                            btnCALogin.Enabled = true;
                            return;
                        }
                        // Both 500 ms sleeps run on the UI thread, so the form stops responding
                        // for about one second before DialogResult is set to OK.
                        Thread.Sleep(500);
                        btnCALogin.Text = "登录成功";
                        btnCALogin.Enabled = false;
                        btnCALogin.BackColor = System.Drawing.Color.Gray;
                        btnCALogin.Borders.AllColor = System.Drawing.Color.Gray;
                        AdvanceTBGlobalInfo.gUser.LoginType = "证书登录";
                        AdvanceTBGlobalInfo.gUser.CertDogNum = CertSN;
                        Thread.Sleep(500);
                        this.DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex)
                    {
                        // Any exception here leads to the same fixed certificate-mismatch message,
                        // whatever its real cause; only the log keeps ex.Message.
                        Bizlogic.Golobal.Log.Error("登录时出现异常：" + ex.Message.ToString());
                        btnCALogin.Text = "一键登录";
                        btnCALogin.Enabled = true;
                        MsgBox.ShowInformation("登录CA锁失败：密钥与网站不匹配，请核实！");
                    }

                }
                else
                {
                    // During an automatic attempt with no certificate, the error box is suppressed
                    // and CAautoLogin is cleared. Later attempts with no certificate then show the
                    // error.
                    if (!CAautoLogin)
                    {
                         MsgBox.ShowError("没有CA锁：检查CA插口，并使用服务端ClientSrc_WebSocket整包安装CA依赖，然后CA锁插紧!");
                    }
                    else
                    {
                        CAautoLogin = false; 
                    }

                    btnCALogin.Text = "一键登录";
                    btnCALogin.Enabled = true;
                    return;
                }

            
        }
        #endregion

        /// <summary>
        /// pnlSms.Visible picks the mode: SMS uses txtPhone and txtSms, and the other mode uses
        /// txtUser and txtPwd. Field checks run on the UI thread and return early, while the
        /// network login runs in a Task.Run that is not awaited.
        /// </summary>
        private void BtnLogin_Click(object sender, EventArgs e)
        {
            if (!chkRead.Checked)
            {
                // The wording depends on whether a disclaimer URL is configured: with no URL the
                // message names the disclaimer, otherwise it refers to the related agreements.
                MsgBox.ShowInformation("您没有阅读并同意" + (string.IsNullOrEmpty(TBContext.BasicDB.T_Login_DisclaimerUrl) ? "《免责声明》，请阅读并勾选“我已阅读并同意”！" : "相关协议，请阅读并勾选“我已阅读并同意”！"));
                return;
            }
            if (pnlSms.Visible)
            {
                if (this.txtPhone.Text == "")
                {
                    MsgBox.ShowInformation("请输入手机号码");
                    this.txtPhone.Focus();
                    return;
                }
                string strMsg = "";
                // CheckPhone can fail with an empty message, and then only focus moves back to the
                // phone box.
                if (!this.CheckPhone(this.txtPhone.Text, ref strMsg))
                {
                    if (strMsg != "")
                    {
                        MsgBox.ShowError(strMsg);
                    }
                    this.txtPhone.Focus();
                    return;
                }
                if (this.txtSms.Text == "")
                {
                    MsgBox.ShowInformation("请输入短信验证码");
                    this.txtSms.Focus();
                    return;
                }
                // The handler returns at once while this task runs, and the task reads the text
                // boxes itself.
                Task.Run(() =>
                {
                    string errMsg = null;

                    // With company registration required, SMS login first looks up the company by
                    // phone, then logs in with the phone and the encoded code.
                    if (!BasicDB.Instance.IsNoNeedRLCompany)
                    {
                        // do { } while (false) lets each break skip straight to the shared IsLogin
                        // check after the loop.
                        do
                        {
                            string pwd = txtSms.Text.Trim();
                            Dictionary<string, string> extObj = new Dictionary<string, string>();
                            extObj.Add("VERNUM", "");
                            // A whitespace-only code passes the earlier empty check, but trims to
                            // "", so VERNUM stays "" and is not encoded.
                            if (!string.IsNullOrEmpty(pwd))
                            {
                                extObj["VERNUM"] = AdvanceTBHelper.GetSecretStr(txtSms.Text.Trim());
                            }

                            extObj.Add("TOKEN", "");
                            extObj.Add("ACCOUNTTYPE", "");
                            extObj.Add("ACCOUNTOPENID", "");
                            extObj.Add("PWD", "");

                            string externalId = txtPhone.Text.Trim();

                            string json = JsonConvert.SerializeObject(extObj);
                            // IsLogin is cleared first, so a true value left from an earlier login
                            // cannot trigger the success block after a failure.
                            AdvanceTBGlobalInfo.gUser.IsLogin = false;
                            if (!AdvanceTBHelper.GetCompanyInfoByMobilePhoneOrUSCC(new BaseUserCenter(true), externalId, json, ref errMsg))
                            {
                                MsgBox.ShowInformation("获取企业信息失败：" + errMsg);
                                break;
                            }

                            AdvanceTBGlobalInfo.gUser.LoginType = "短信验证码";
                            if (!LoginHelper.Login(externalId, extObj["VERNUM"], 1, ref errMsg))
                            {
                                MsgBox.ShowError("短信验证码登录失败：" + errMsg);
                                break;
                            }
                        } while (false);
                    }
                    else
                    {
                        //免入库短信登录
                        do
                        {
                            string pwd = txtSms.Text.Trim();
                            Dictionary<string, string> extObj = new Dictionary<string, string>();
                            extObj.Add("VERNUM", "");
                            if (!string.IsNullOrEmpty(pwd))
                            {
                                extObj["VERNUM"] = AdvanceTBHelper.GetSecretStr(txtSms.Text.Trim());
                            }

                            extObj.Add("TOKEN", "");
                            extObj.Add("ACCOUNTTYPE", "");
                            extObj.Add("ACCOUNTOPENID", "");
                            extObj.Add("PWD", "");

                            string externalId = txtUser.Text.Trim();

                            string json = JsonConvert.SerializeObject(extObj);
                            // In the mode without company registration, login data comes from
                            // RedirectEntInfo with an empty first argument. Its reply has the same
                            // msg and common layout as the scan path, and a status of "0" means
                            // failure.
                            string jsonMsg = new BaseUserCenter(true).RedirectEntInfo(string.Empty, json);
                            if (string.IsNullOrEmpty(jsonMsg))
                            {
                                MsgBox.ShowError("获取平台登录参数失败");
                                break;
                            }
                            JsonMsg jsonModel = JSONHelper.DeserializeObject<JsonMsg>(jsonMsg);
                            Dictionary<string, object> msg = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(jsonModel.msg));
                            if (Convert.ToString(msg["status"]) == "0")
                            {
                                MsgBox.ShowError("获取平台登录参数失败：" + Convert.ToString(msg["subject"]));
                                break;
                            }
                            Dictionary<string, object> common = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(jsonModel.common));
                            AdvanceTBGlobalInfo.gUser.LoginID = Convert.ToString(common["loginid"]);
                            AdvanceTBGlobalInfo.gUser.UserGuid = Convert.ToString(common["userguid"]);

                            AdvanceTBGlobalInfo.gUser.LoginType = "短信验证码";
                            if (!LoginHelper.Login(ref errMsg))
                            {
                                MsgBox.ShowError("短信验证码登录失败：" + errMsg);
                                break;
                            }
                            if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                            {
                                try
                                {
                                    string errMsg2 = "";
                                    ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.LoginID, AdvanceTBGlobalInfo.gUser.CertDogNum, ref errMsg2);
                                    // Same fallback rule as the scan path: common's user name is
                                    // used only when the detail lookup set none and IfNewVIPSystem
                                    // is off.
                                    if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) && !TBContext.BasicDB.IfNewVIPSystem)
                                    {
                                        AdvanceTBGlobalInfo.gUser.UserName = Convert.ToString(common["username"]);

                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        } while (false);

                    }
                    // Shared success block for both SMS branches. It runs only when some call in
                    // the branch set gUser.IsLogin to true.
                    if (AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        if (TBContext.BasicDB.IsUseCacheInfo)
                        {
                            CacheUserHelper.RefreshCacheUser();
                        }
                        // The save happens only when errMsg is still null. A call that wrote any
                        // text into it, even an empty string on success, skips saving.
                        if (errMsg == null)
                        {
                            if (Chk_Jzmm.Checked)
                            {
                                // SMS mode saves the user with an empty company and type 2, and
                                // stores the SMS code in the last argument.
                                TBContext.BasicDB.SaveUserPwdToDB(txtUser.Text.Trim(), "", 2, txtSms.Text.Trim());
                            }
                        }
                        this.ThreadClose();
                    }
                });
            }
            else
            {
                if (this.txtUser.Text == "")
                {
                    MsgBox.ShowInformation("请输入手机号码");
                    this.txtUser.Focus();
                    return;
                }
                string strMsg2 = "";
                if (!this.CheckPhone(this.txtUser.Text, ref strMsg2))
                {
                    if (strMsg2 != "")
                    {
                        MsgBox.ShowError(strMsg2);
                    }
                    this.txtUser.Focus();
                    return;
                }
                if (this.txtPwd.Text == "")
                {
                    MsgBox.ShowInformation("请输入密码");
                    this.txtPwd.Focus();
                    return;
                }
                // Password mode packs the encoded password into the ext JSON and passes that JSON
                // as the second Login argument.
                Task.Run(() =>
                {
                    string errMsg = null;

                    do
                    {
                        // The password is encoded with ZWRBase64Encode and an empty second
                        // argument before it goes into PWD.
                        string pwd = TorveRex.Bizlogic.Common.EncodeHelper.ZWRBase64Encode(txtPwd.Text.Trim(), "");
                        Dictionary<string, string> extObj = new Dictionary<string, string>();
                        extObj.Add("VERNUM", "");
                        extObj.Add("TOKEN", "");
                        extObj.Add("ACCOUNTTYPE", "");
                        extObj.Add("ACCOUNTOPENID", "");
                        extObj.Add("PWD", pwd);
                        string json = JsonConvert.SerializeObject(extObj);

                        string externalId = txtUser.Text.Trim();

                        AdvanceTBGlobalInfo.gUser.IsLogin = false;
                        // Without company registration the company lookup is skipped and only
                        // Login is called.
                        if (BasicDB.Instance.IsNoNeedRLCompany)
                        {
                            if (!LoginHelper.Login(externalId, json, 1, ref errMsg))
                            {
                                MsgBox.ShowError("登录失败：" + errMsg);
                                break;
                            }
                        }
                        else
                        {
                            if (!AdvanceTBHelper.GetCompanyInfoByMobilePhoneOrUSCC(new BaseUserCenter(true), externalId, json, ref errMsg))
                            {
                                MsgBox.ShowInformation("获取企业信息失败：" + errMsg);
                                break;
                            }
                            if (!LoginHelper.Login(externalId, json, 1, ref errMsg))
                            {
                                MsgBox.ShowError("登录失败：" + errMsg);
                                break;
                            }
                        }
                    } while (false);
                    if (AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        if (TBContext.BasicDB.IsUseCacheInfo)
                        {
                            CacheUserHelper.RefreshCacheUser();
                        }
                        // The stored record is deleted before the new save. The type is 2 when
                        // Chk_RecordUserPwd is checked and 1 otherwise, and the password is kept
                        // only when Chk_Jzmm is checked. For example, remember-password off with
                        // record on saves type 2 with an empty password.
                        BasicDB.Instance.DeleteUserPwdRecord();
                        if (errMsg == null)
                        {
                            string strpwd = Chk_Jzmm.Checked ? txtPwd.Text.Trim() : "";
                            BasicDB.Instance.SaveUserPwdToDB(txtUser.Text.Trim(), AdvanceTBGlobalInfo.gUser.CompanyName, Chk_RecordUserPwd.Checked ? 2 : 1, strpwd);
                        }
                        this.ThreadClose();
                    }
                });
            }
        }
    }
}
