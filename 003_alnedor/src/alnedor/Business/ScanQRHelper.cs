/*
 * Drives one QR-code scan from fetch to result. The scenario comes from the constructor overload,
 * which fixes two delegates: one fetches the code, the other polls for the scenario's result.
 * QRCodeLoad fetches and draws the code on a new thread. timer1 then polls the scan status until
 * the code is scanned or its tick budget runs out, and after a scan timer2 polls for an exit and
 * for the result. A non-blank ErrorDesc ends the run with Abort, a result ends it with OK, and
 * setting Result raises OnQRScanOver on the picture box's thread.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using alnedor.Business.Dto;
using alnedor.Business.Vo;

namespace alnedor.Business
{
    public class ScanQRHelper
    {
        /// <summary>
        /// Read only by timer2_Tick. At 0, each tick after a scan first asks the service whether
        /// the session was exited; any other value skips that check.
        /// </summary>
        public int appVersion;
        private string _serviceUrl;
        /// <summary>
        /// _picQRCode shows the code or the refresh image, and its thread receives all events and
        /// UI updates. _picScanned is the overlay shown once the code has been scanned.
        /// </summary>
        private PictureBox _picQRCode, _picScanned;        
        /// <summary>
        /// Only the DTO that matches the constructor overload is set; the others stay null.
        /// </summary>
        private LoginQRCodeDto _loginQRCodeDto;
        private SignQRCodeDto _signQRCodeDto;
        private RemoveSignQRCodeDto _removeSignQRCodeDto;
        private EncryptQRCodeDto _encryptQRCodeDto;
        private DecryptQRCodeDto _decryptQRCodeDto;
        private AuthorEncryptQRCodeDto _authorEncryptQRCodeDto;
        private AuthorDecryptQRCodeDto _authorDecryptQRCodeDto;
        /// <summary>
        /// Envelope that SetEnvelope submits; its tId is overwritten with the current code's tid
        /// before each submission.
        /// </summary>
        private SetEncryptEnvelopeDto _setEncryptEnvelopeDto;
        /// <summary>
        /// Created only when QRCodeLoad gets a positive interval: timer1 polls before a scan and
        /// timer2 after it. Their Elapsed handlers run on thread-pool threads, so UI changes go
        /// through InvokeHelper.
        /// </summary>
        private System.Timers.Timer timer1;
        private System.Timers.Timer timer2;
        /// <summary>
        /// Raised through InvokeHelper.InvokeEvent on _picQRCode's thread with this helper as
        /// sender; an event with no subscribers is skipped.
        /// </summary>
        public event EventHandler OnQRLoading;
        public event EventHandler OnQRTimeout;
        public event EventHandler OnQRLoaded;
        public event EventHandler OnQRScanned;
        /// <summary>
        /// ImgRefresh replaces the code after a timeout and can be swapped through QRCodeLoad.
        /// ImgScanned fills _picScanned only when that box has no image of its own.
        /// </summary>
        private Image ImgLogo { get; set; } = App_EncryptUtility.Properties.Resources.qr_logo;
        private Image ImgRefresh { get; set; } = App_EncryptUtility.Properties.Resources.qr_refresh;
        private Image ImgScanned { get; set; } = App_EncryptUtility.Properties.Resources.qr_scanned;

        public event EventHandler OnQRScanOver;

        /// <summary>
        /// 业务结果描述
        /// </summary>
        public string ErrorDesc { get; set; }
        /// <summary>
        /// 获取的二维码
        /// </summary>
        public QRCodeVo QRCode { get; set; }
        private DialogResult result;
        /// <summary>
        /// Every assignment raises OnQRScanOver, even when the value is unchanged, so a handler can
        /// read the outcome from Result.
        /// </summary>
        public DialogResult Result
        {
            get { return result; }
            set
            {
                result = value;
                InvokeHelper.InvokeEvent(_picQRCode, OnQRScanOver, this);
            }
        }



        /// <summary>
        /// 跨线程调属性 - UserInfo
        /// </summary>
        public UserInfoVo User { get; set; }
        /// <summary>
        /// 跨线程调属性 - SignValueList
        /// </summary>
        public List<string> SignValueList { get; set; }

        /// <summary>
        /// 跨线程调属性 - PubCert
        /// </summary>
        public string PubCert { get; set; }

        /// <summary>
        /// Set by GetEncCertInfo only when both encPubCert and caOrgType are non-empty; it stays
        /// null until then.
        /// </summary>
        public EncryptCertVo EncryptCert { get; set; }

        /// <summary>
        /// Set by GetAuthorEncCertInfo under the same non-empty encPubCert and caOrgType test.
        /// </summary>
        public AuthorEncryptCertVo AuthorEncryptCert { get; set; }

        /// <summary>
        /// Set by GetDecryptedData to the first item of a non-empty list.
        /// </summary>
        public DecryptDataVo DecryptData { get; set; }
        



        /// <summary>
        /// 登录场景
        /// </summary>
        public ScanQRHelper(string serviceUrl, LoginQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned)
        {
            // Login scenario: the code comes from GetLoginQRCode, and after the scan
            // GetLoginUserInfo is polled until the user info carries a personal transaction code.
            _serviceUrl = serviceUrl;
            _loginQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            getQRCodeInfo = GetLoginQRCode;
            getUserCertInfo = GetLoginUserInfo;
        }

        /// <summary>
        /// 子线程 - 获取扫码二维码
        /// </summary>
        private void GetLoginQRCode()
        {
            string msg = "";
            // On success the returned code replaces QRCode; on failure only ErrorDesc is set, and
            // StartScanQRCode aborts because it is non-blank. Every fetcher below follows this
            // pattern.
            if (HttpRequestManager.GetLoginQRCode(_serviceUrl, _loginQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }
        /// <summary>
        /// 子线程 - 获取扫码后的用户信息
        /// </summary>
        public void GetLoginUserInfo()
        {
            // Delegates to GetUserInfo, so the login and sign scenarios poll for their result in
            // the same way.
            GetUserInfo();
        }

        /// <summary>
        /// 签名场景
        /// </summary>
        public ScanQRHelper(string serviceUrl, SignQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned)
        {
            // Sign scenario: it polls for the result like login does, but the code comes from
            // GetSignQRCode.
            _serviceUrl = serviceUrl;
            _signQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            getQRCodeInfo = GetSignQRCode;
            getUserCertInfo = GetUserInfo;
        }

        /// <summary>
        /// 子线程 - 获取签名扫码二维码
        /// </summary>
        private void GetSignQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetSignQRCode(_serviceUrl, _signQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }

        /// <summary>
        /// 子线程 - 获取扫码后的用户信息
        /// </summary>
        public void GetUserInfo()
        {
            string msg = "";
            // Needs QRCode from a successful fetch, because its tid keys the request.
            if (HttpRequestManager.GetUserInfo(_serviceUrl, new UserInfoDto { tId = QRCode.tid }, out UserInfoVo userInfo, out msg))
            {
                // A blank personalTransactionCode means no user yet: nothing is stored, and the
                // next timer2 tick asks again.
                if (!string.IsNullOrWhiteSpace(userInfo.personalTransactionCode))
                {
                    User = userInfo;
                    // With interval 0 there are no timers, so the result is only stored and Finish
                    // is not reached; the caller must read User itself.
                    if (_interval == 0) return;
                    timer2.Stop();
                    Finish(DialogResult.OK);
                }
            }
            else
                ErrorDesc = msg;
        }

        /// <summary>
        /// 取消签名场景
        /// </summary>
        public ScanQRHelper(string serviceUrl, RemoveSignQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned)
        {
            // Remove-sign scenario: after the scan it polls GetSignValue for the signature values.
            _serviceUrl = serviceUrl;
            _removeSignQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            getQRCodeInfo = GetRemoveSignQRCode;
            getUserCertInfo = GetSignValue;
        }

        /// <summary>
        /// 子线程 - 获取取消签名扫码二维码
        /// </summary>
        private void GetRemoveSignQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetRemoveSignQRCode(_serviceUrl, _removeSignQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }
        /// <summary>
        /// 子线程 - 获取步骤2返回的签名值
        /// </summary>
        private void GetSignValue()
        {
            string msg = "";
            if (HttpRequestManager.GetSignValue(_serviceUrl, new SignValueDto { tId = QRCode.tid }, out SignValueListVo SignatureValueList, out msg))
            {
                // A result counts only when the list has at least one entry and the first is
                // non-blank; a list holding one empty string keeps polling.
                if (SignatureValueList.signValueResults.Count > 0 && !string.IsNullOrWhiteSpace(SignatureValueList.signValueResults[0]))
                {
                    SignValueList = SignatureValueList.signValueResults;
                    // PubCert comes from the same response as the list, so the two always describe
                    // one result.
                    this.PubCert = SignatureValueList.pubCert;
                    if (_interval == 0) return;
                    timer2.Stop();
                    Finish(DialogResult.OK);
                }
            }
            else
                ErrorDesc = msg;

        }


        /// <summary>
        /// 在线加密（指派人）场景
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="qRCodeDto"></param>
        /// <param name="pictureQRCode"></param>
        /// <param name="pictureScanned"></param>
        public ScanQRHelper(string serviceUrl, EncryptQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned)
        {
            // Online encrypt scenario: the result is the encryption certificate returned by
            // GetEncCertInfo.
            _serviceUrl = serviceUrl;
            _encryptQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            getQRCodeInfo = GetEncryptQRCode;
            getUserCertInfo = GetEncCertInfo;
        }

        /// <summary>
        /// 子线程 - 获取加密扫码二维码
        /// </summary>
        private void GetEncryptQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetEncryptQRCode(_serviceUrl, _encryptQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }

        /// <summary>
        /// 子线程 - 获取加密证书
        /// </summary>
        public void GetEncCertInfo()
        {
            string msg = "";
            if (HttpRequestManager.GetEncCertInfo(_serviceUrl, new EncryptCertDto { tId = QRCode.tid }, out EncryptCertVo encryptCert, out msg))
            {
                // Both fields must be non-empty. A partial certificate leaves EncryptCert null,
                // and polling continues.
                if (!string.IsNullOrEmpty(encryptCert.encPubCert) && !string.IsNullOrEmpty(encryptCert.caOrgType))
                {
                    EncryptCert = encryptCert;
                    if (_interval == 0) return;
                    timer2.Stop();
                    Finish(DialogResult.OK);
                }
            }
            else
                ErrorDesc = msg;
        }
        /// <summary>
        /// 在线解密（收件人）场景
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="qRCodeDto"></param>
        /// <param name="pictureQRCode"></param>
        /// <param name="pictureScanned"></param>
        public ScanQRHelper(string serviceUrl, DecryptQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned, SetEncryptEnvelopeDto setEncryptEnvelopeDto)
        {
            // Online decrypt scenario: the envelope given here is submitted right after the code
            // is fetched, and the result is polled with GetDecryptedData.
            _serviceUrl = serviceUrl;
            _decryptQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            _setEncryptEnvelopeDto = setEncryptEnvelopeDto;
            getQRCodeInfo = GetDecryptQRCode;
            getUserCertInfo = GetDecryptedData;
        }

        /// <summary>
        /// 子线程 - 获取解密扫码二维码
        /// </summary>
        private void GetDecryptQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetDecryptQRCode(_serviceUrl, _decryptQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
                // The envelope goes out automatically only when timers run. With interval 0 the
                // caller must call SetEnvelope once QRCode is set.
                if (_interval > 0)
                    SetEnvelope();
            }
            else
                ErrorDesc = msg;
        }

        /// <summary>
        /// 子线程 - 登录后提交信封数据
        /// </summary>
        /// <param name="setEncryptEnvelopeDto"></param>
        public void SetEnvelope(SetEncryptEnvelopeDto setEncryptEnvelopeDto = null)
        {
            // Problems are reported through ErrorDesc rather than by throwing. The calling fetch
            // or timer tick then turns the message into Abort.
            if (this.QRCode == null)
            {
                ErrorDesc = "二维码未赋值"; return;
            }

            // A passed envelope replaces the stored one, so later calls without an argument reuse
            // it.
            if (setEncryptEnvelopeDto != null)
                _setEncryptEnvelopeDto = setEncryptEnvelopeDto;

            if (_setEncryptEnvelopeDto == null)
            {
                ErrorDesc = "缺少信封数据"; return;
            }
            // Ties the envelope to the current code, so after a refresh the new tid is sent.
            _setEncryptEnvelopeDto.tId = this.QRCode.tid;

            // The tId returned by the service is not used; only success or failure matters here.
            if (!HttpRequestManager.SetEncryptEnvelopeInfo(_serviceUrl, _setEncryptEnvelopeDto, out string tId, out string msg))
            {
                ErrorDesc = msg;
            }

        }

        /// <summary>
        /// 子线程 - 获取解密数据
        /// </summary>
        public void GetDecryptedData()
        {
            string msg = "";
            // Shared by the decrypt and authorized-decrypt scenarios. Only the first item of a
            // non-empty list is kept: for three results, DecryptData becomes the one at index 0.
            if (HttpRequestManager.GetDecryptedData(_serviceUrl, new DecryptDataDto { tId = QRCode.tid }, out List<DecryptDataVo> DecryptData, out msg))
            {
                if (DecryptData != null && DecryptData.Count > 0)
                {
                    this.DecryptData = DecryptData[0];
                    if (_interval == 0) return;
                    timer2.Stop();
                    Finish(DialogResult.OK);
                }
            }
            else
                ErrorDesc = msg;
        }

        /// <summary>
        /// 授权加密场景
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="qRCodeDto"></param>
        /// <param name="pictureQRCode"></param>
        /// <param name="pictureScanned"></param>
        public ScanQRHelper(string serviceUrl, AuthorEncryptQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned)
        {
            // Authorized encrypt scenario: the code is fetched with GetAuthorEncryptQRCode and the
            // result polled with GetAuthorEncCertInfo.
            _serviceUrl = serviceUrl;
            _authorEncryptQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            getQRCodeInfo = GetAuthorEncryptQRCode;
            getUserCertInfo = GetAuthorEncCertInfo;
        }

        /// <summary>
        /// 子线程 - 获取加密扫码二维码
        /// </summary>
        private void GetAuthorEncryptQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetAuthorEncryptQRCode(_serviceUrl, _authorEncryptQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }
        
        /// <summary>
        /// 子线程 - 获取授权加密的加密证书
        /// </summary>
        public void GetAuthorEncCertInfo()
        {
            string msg = "";
            if (HttpRequestManager.GetAuthorEncCertInfo(_serviceUrl, new AuthorEncryptCertDto { tId = QRCode.tid }, out AuthorEncryptCertVo authorEncryptCert, out msg))
            {
                // Uses the same completeness test as GetEncCertInfo. If the request fails with a
                // message starting with "-1", nothing is recorded and polling continues; any other
                // failure message aborts on the same tick.
                if (!string.IsNullOrEmpty(authorEncryptCert.encPubCert) && !string.IsNullOrEmpty(authorEncryptCert.caOrgType))
                {
                    AuthorEncryptCert = authorEncryptCert;
                    if (_interval == 0) return;
                    timer2.Stop();
                    Finish(DialogResult.OK);
                }
            }
            else if (!msg.StartsWith("-1"))
                ErrorDesc = msg;
        }

        /// <summary>
        /// 授权解密场景
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="qRCodeDto"></param>
        /// <param name="pictureQRCode"></param>
        /// <param name="pictureScanned"></param>
        public ScanQRHelper(string serviceUrl, AuthorDecryptQRCodeDto qRCodeDto, PictureBox pictureQRCode, PictureBox pictureScanned, SetEncryptEnvelopeDto setEncryptEnvelopeDto)
        {
            // Authorized decrypt scenario. The envelope is not sent after the fetch;
            // GetQRCodeIsScaned submits it, with the scanned user's access token, when the scan
            // status has qrcodeType "14".
            _serviceUrl = serviceUrl;
            _authorDecryptQRCodeDto = qRCodeDto;
            _picQRCode = pictureQRCode;
            _picScanned = pictureScanned;
            _setEncryptEnvelopeDto = setEncryptEnvelopeDto;
            getQRCodeInfo = GetAuthorDecryptQRCode;
            getUserCertInfo = GetDecryptedData;
        }

        /// <summary>
        /// 子线程 - 获取授权解密密扫码二维码和应用标识
        /// </summary>
        private void GetAuthorDecryptQRCode()
        {
            string msg = "";
            if (HttpRequestManager.GetAuthorDecryptQRCode(_serviceUrl, _authorDecryptQRCodeDto, out QRCodeVo QRCode, out msg))
            {
                this.QRCode = QRCode;
            }
            else
                ErrorDesc = msg;
        }


        /// <summary>
        /// The constructor chooses one delegate of each kind per instance; StartScanQRCode calls
        /// the first and timer2_Tick the second.
        /// </summary>
        private delegate void GetQRCodeInfo();
        private delegate void GetUserCertInfo();

        private GetQRCodeInfo getQRCodeInfo;
        private GetUserCertInfo getUserCertInfo;

        /// <summary>
        /// 以子线程加载二维码及扫码状态
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="imgRefreshQR"></param>
        /// <param name="qRScanOver"></param>
        public void QRCodeLoad(int interval = 0, Image imgRefreshQR = null, EventHandler qRScanOver = null)
        {
            // A null image keeps the built-in refresh picture.
            if (imgRefreshQR != null) ImgRefresh = imgRefreshQR;
            // Milliseconds between ticks of both timers. It also switches the mode: 0 means fetch
            // and draw only, with no timers, no timeout and no automatic OK result.
            _interval = interval;
            if (interval > 0)
            {
                timer1 = new System.Timers.Timer();
                timer1.Interval = interval;
                timer1.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Tick);

                timer2 = new System.Timers.Timer();
                timer2.Interval = interval;
                timer2.Elapsed += new System.Timers.ElapsedEventHandler(timer2_Tick);

                // Each call that passes a handler adds one more subscription to OnQRScanOver;
                // without a handler, the omission is only logged.
                if (qRScanOver != null)
                    OnQRScanOver += qRScanOver.Invoke;
                else
                    LogInternal.AddLog("未设置扫码结束后的处理逻辑，无法判断扫码是否完成");
            }

            // The fetch and drawing run on a new thread, so this method returns immediately and
            // the HTTP call stays off the caller's thread.
            new Thread(() => StartScanQRCode()).Start();
        }
        /// <summary>
        /// Every QRCodeLoad call overwrites this default; other methods test it for 0 to tell
        /// whether timer1 and timer2 exist.
        /// </summary>
        private int _interval = 3000;

        /// <summary>
        /// 子线程 - 加载二维码
        /// </summary>
        private void StartScanQRCode()
        {
            // Reached from the background thread and, after a timeout, from PbxQRCode_Click on the
            // UI thread; InvokeHelper handles both.
            InvokeHelper.InvokeEvent(_picQRCode, OnQRLoading, this);
            getQRCodeInfo();
            // Any non-blank ErrorDesc, whatever set it, aborts before anything is drawn.
            if (!string.IsNullOrWhiteSpace(ErrorDesc))
            {
                Finish(DialogResult.Abort);
                return;
            }

            InvokeHelper.InvokeEvent(_picQRCode, OnQRLoaded, this);

            bool flag;
            // A server-supplied image wins; otherwise the content is rendered locally, for every
            // appVersion.
            if (string.IsNullOrEmpty(QRCode.qrCodeImageBase64))
                flag = ShowQRCodeImage(QRCode.content, "", false);
            else
                flag = ShowQRCodeImage(QRCode.content, QRCode.qrCodeImageBase64, true);

            // ShowQRCodeImage has already put its message into ErrorDesc, so the Abort carries a
            // reason.
            if (!flag)
            {
                Finish(DialogResult.Abort);
                return;
            }

            // With interval 0 the code stays on screen with no polling and no timeout.
            if (_interval == 0) return;
            // Each fresh code gets the full budget. At 3000 ms, timer1 polls 36 times and the 37th
            // tick, about 111 seconds in, shows the refresh image.
            overTime = overTimeLimit;
            timer1.Start();
        }
        /// <summary>
        /// Tick budget for each phase: timer1 before the scan and timer2 after it, each starting
        /// again at this value.
        /// </summary>
        private const int overTimeLimit = 36;
        /// <summary>
        /// Counts down once per tick of whichever timer is running; a tick that finds it at 0 or
        /// below times out instead of polling.
        /// </summary>
        private int overTime = overTimeLimit;

        /// <summary>
        /// 显示二维码
        /// </summary>
        /// <param name="QRCodeContent"></param>
        /// <returns></returns>
        private bool ShowQRCodeImage(string QRCodeContent, string QRCodeBase64Img = "", bool isImageMode = false)
        {
            // Returns true once the bitmap is on screen. On any exception it logs the error,
            // leaves the old image and returns false with a message in ErrorDesc.
            Bitmap img;
            bool flag = false;
            string msg = "";
            try
            {
                if (isImageMode)
                {
                    // Strips a data-URI header: "data:image/png;base64,iVBOR" becomes "iVBOR",
                    // which Convert.FromBase64String can decode.
                    if (QRCodeBase64Img.ToLower().Contains("base64,")) QRCodeBase64Img = QRCodeBase64Img.Substring(QRCodeBase64Img.IndexOf("base64,") + "base64,".Length);
                    img = (Bitmap)Bitmap.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(QRCodeBase64Img)));
                }
                else
                {
                    // Local rendering path: the content string is encoded into a QR bitmap with
                    // ZXing.
                    ZXing.BarcodeWriter bw = new ZXing.BarcodeWriter();
                    var options = new ZXing.QrCode.QrCodeEncodingOptions
                    {
                        DisableECI = true,//设置内容编码  
                        CharacterSet = "UTF-8",  //设置二维码的宽度和高度
                        Width = 300,
                        Height = 300,
                        Margin = 1,//设置二维码的边距,单位不是固定像素
                        ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M,
                        PureBarcode = false
                    };
                    bw.Options = options;
                    bw.Format = ZXing.BarcodeFormat.QR_CODE;
                    img = bw.Write(QRCodeContent);
                }

                // The bitmap is built on the calling thread, but assigning it and hiding the
                // scanned overlay must run on the control's thread.
                InvokeHelper.Invoke(_picQRCode, () =>
                {
                    _picQRCode.Image = img;
                    if (_picScanned != null && _picScanned.Visible) _picScanned.Visible = false;
                });
                flag = true;
            }
            catch (Exception e)
            {
                msg = "加载二维码图片:" + e.Message;
                LogInternal.AddLog(e.ToString());
            }
            // Runs on both paths. Success writes an empty string, which clears any earlier message
            // so the caller's blank check passes.
            ErrorDesc = msg;
            return flag;
        }

        /// <summary>
        /// Stops both timers before publishing the outcome, so no further ticks are scheduled when
        /// OnQRScanOver is raised.
        /// </summary>
        private void Finish(DialogResult resultDto)
        {
            StopScanning();
            Result = resultDto;
        }

        /// <summary>
        /// Public so the owner can stop polling; it does nothing at interval 0 because the timers
        /// were never created.
        /// </summary>
        public void StopScanning()
        {
            if (_interval == 0) 
                return;
            timer2.Stop();
            timer1.Stop();
        }


        /// <summary>
        /// 二维码已超时，刷新二维码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PbxQRCode_Click(object sender, EventArgs e)
        {
            if (overTime > 0) //防止异步过程前，点击了二维码图片
            {
                // The timeout handling stops both timers and swaps in the refresh image before a
                // new code is fetched.
                QRCodeOverTime();
                if (!string.IsNullOrWhiteSpace(ErrorDesc))
                {
                    Finish(DialogResult.Abort);
                    return;
                }
            }
            // Removes the subscription that QRCodeOverTime adds, before a new code is fetched.
            _picQRCode.Click -= PbxQRCode_Click;
            // Fetches and draws a new code synchronously on the clicking thread, then resets
            // overTime and restarts timer1.
            StartScanQRCode();
        }

        /// <summary>
        /// 二维码超时处理
        /// </summary>
        private void QRCodeOverTime()
        {
            // Called from a timer tick or the click handler. It shows the refresh image, arms
            // click-to-refresh and stops both timers, so an expired code is no longer polled.
            try
            {
                System.Threading.Thread.Sleep(500);
                InvokeHelper.InvokeEvent(_picQRCode, OnQRTimeout, this);
                InvokeHelper.Invoke(_picQRCode, () =>
                {
                    _picScanned.Visible = false;
                    _picQRCode.Image = ImgRefresh;
                    _picQRCode.Click += PbxQRCode_Click;
                });
                // After this, only a click on the refresh image starts polling again.
                StopScanning();
            }
            catch (Exception e)
            {
                // Any failure here becomes ErrorDesc, which the calling tick or click turns into
                // Abort.
                ErrorDesc = e.Message;
                LogInternal.AddLog(e.ToString());
            }
        }


        /// <summary>
        /// 子线程 - 查询二维码扫码状态
        /// </summary>
        public void GetQRCodeIsScaned()
        {
            string msg = "";
            try
            {
                
                // Polled on each timer1 tick. If the request succeeds but the code is not scanned
                // yet, the method returns with ErrorDesc untouched and polling continues.
                if (HttpRequestManager.GetQRCodeIsScanned(_serviceUrl, new ScanStatusDto { tId = QRCode.tid }, out ScanStatusVo scanStatusObj, out msg))
                {
                    // Only the literal "01" counts as scanned; any other value returns quietly.
                    if (scanStatusObj.isScaned == "01")
                    {
                        // For qrcodeType "14", user info is fetched at once. Its accessToken is
                        // copied into the stored envelope, which SetEnvelope then submits for this
                        // tid.
                        if (scanStatusObj.qrcodeType == "14")
                        {
                            if (HttpRequestManager.GetUserInfo(_serviceUrl, new UserInfoDto { tId = QRCode.tid }, out UserInfoVo userInfo, out msg))
                            {
                                if (!string.IsNullOrWhiteSpace(userInfo.personalTransactionCode))
                                {
                                    User = userInfo;
                                    // Requires _setEncryptEnvelopeDto from the constructor or from
                                    // an earlier SetEnvelope call.
                                    _setEncryptEnvelopeDto.tId = this.QRCode.tid;
                                    _setEncryptEnvelopeDto.accessToken = User.accessToken;
                                    SetEnvelope(_setEncryptEnvelopeDto);
                                    
                                }
                                else
                                    msg = "扫码授权解密未成功获取accessToken";
                            }
                        }

                        System.Threading.Thread.Sleep(500);
                        // Shows the scanned overlay on the UI thread, supplying the built-in image
                        // only if none is set.
                        InvokeHelper.Invoke(_picQRCode, () =>
                        {
                            if (_picScanned.Image == null) _picScanned.Image = ImgScanned;
                            _picScanned.Visible = true;
                        });
                        InvokeHelper.InvokeEvent(_picQRCode, OnQRScanned, this);
                        // With interval 0 the method ends here and puts any message from the "14"
                        // branch into ErrorDesc. With timers running, msg is not copied to
                        // ErrorDesc on this path.
                        if (_interval == 0)
                        {
                            ErrorDesc = msg;
                            return;
                        }
                        // Switches phase: timer2 gets a fresh 36-tick budget and timer1 stops, so
                        // the scan status of this code is not polled again.
                        overTime = overTimeLimit;
                        timer2.Start();
                        timer1.Stop();
                    }
                    return;
                }
                // Reached only when the status request fails; the text is appended to the
                // service's message and aborts the tick.
                msg += "检测扫码状态异常";
            }
            catch (Exception e)
            {
                msg = e.Message;
                LogInternal.AddLog(e.ToString());
            }
            ErrorDesc = msg;
        }

        /// <summary>
        /// Each tick either polls the scan status or, once the budget is spent, times out. With
        /// overTime at 1 it polls and drops to 0, and the next tick times out.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (overTime > 0)
            {
                GetQRCodeIsScaned();
            }
            else
                QRCodeOverTime();
            // Checked after either branch, so a failed poll or a failed timeout step both end the
            // run with Abort.
            if (!string.IsNullOrWhiteSpace(ErrorDesc))
            {
                Finish(DialogResult.Abort);
                return;
            }

            // Also runs after a timeout and leaves overTime at -1, so PbxQRCode_Click skips its
            // own timeout step and goes straight to a new code.
            overTime--;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            if (overTime > 0)
            {
                // At appVersion 0, each tick first checks whether the session was exited; any exit
                // aborts before the result is polled.
                if (appVersion == 0)
                {
                    if (HttpRequestManager.GetIsExitSignCntn(_serviceUrl, new ExitSignStatusDto { tId = QRCode.tid }, out ExitSignStatusVo exitStatus, out string msg))
                    {
                        if (exitStatus != null)
                        {
                            // exit "01" aborts with the service's msg, or with a default text when
                            // msg is empty.
                            if (exitStatus.exit == "01")
                            {
                                if (!string.IsNullOrEmpty(exitStatus.msg))
                                    ErrorDesc = exitStatus.msg;
                                else
                                    ErrorDesc = "取消扫码";
                            }
                            else if (!string.IsNullOrEmpty(exitStatus.pid) || !string.IsNullOrEmpty(exitStatus.tid))
                            {
                                // A non-empty pid or tid without exit "01" also counts as an exit;
                                // exitType, when present, becomes the message.
                                exitStatus.exit = "01";
                                if (string.IsNullOrEmpty(exitStatus.exitType))
                                    ErrorDesc = "取消扫码";
                                else
                                    ErrorDesc = exitStatus.exitType;
                            }
                        }
                    }
                    else
                        ErrorDesc = msg;

                    if (!string.IsNullOrWhiteSpace(ErrorDesc))
                    {
                        Finish(DialogResult.Abort);
                        return;
                    }
                }

                // Runs the scenario's result poll. On success it calls Finish(OK) itself, so this
                // method does not handle the OK case.
                getUserCertInfo();
            }
            else
                QRCodeOverTime();

            // A result poll that set ErrorDesc, or a failed timeout step, aborts here.
            if (!string.IsNullOrWhiteSpace(ErrorDesc))
            {
                Finish(DialogResult.Abort);
                return;
            }
            // The budget after a scan works the same way: 36 result polls, then the next tick
            // shows the refresh image even though the code was scanned.
            overTime--;
        }
    }
}
