/*
 * Drives a PDF viewer control through a seal-signing session whose signature values are produced
 * remotely and fetched over HTTP. LoadUserInfo stores the service address, codes, QR data and
 * user. GetSealImageListInfo fetches the seals, and LocateSelectedSignImage picks one and either
 * signs at keyword hits or arms click placement. The viewer's click event then places the seal.
 * Its sign-hash event pushes the hash to the service, polls until a signature value arrives, and
 * hands the value back through the event arguments. In continuous signing, placement is re-armed
 * after each signature until SetExitSign runs or timerExitStatus_Tick sees the app side end.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using AxPDFViewerLib;
using log4net;
using Newtonsoft.Json;
using PDFViewerLib;
using alnedor.Business.Dto;
using alnedor.Business.Vo;

namespace alnedor.Business
{
    public class OcxTrustSignPDFExpert : IOcxSignPdf
    {
        /// <summary>
        /// 扫码撤章实现
        /// </summary>
        /// <param name="strCertSN"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public delegate bool ScanQRBeforeRemoveSign(string serviceUrl,string platformCode, string toolCode, string strCertSN, out string signValue, out string pubCert, out string strDesc);

        /// <summary>
        /// signFunctionNo selects the path: 1 seals every page from firstPage to lastPage, 2 makes
        /// a cross-page seal, and 3 signs at keyword hits. Other values place one seal where the
        /// user clicks, and continuous signing applies only with 0.
        /// </summary>
        public  SignFunction signFunction { get; set; }
        /// <summary>
        /// Polls the service every 3000 ms for the app side ending the session. Elapsed runs on a
        /// thread-pool thread, so UI work in its handler goes through InvokeHelper. Enabled also
        /// gates continuous signing.
        /// </summary>
        public  System.Timers.Timer timerExitStatus { get; set; }

        public List<ExpertSignImageVo> signImageList;
        /// <summary>
        /// Must be set by LocateSelectedSignImage before the viewer raises its click or sign-hash
        /// events, because both handlers read its seal image or seal id.
        /// </summary>
        public ExpertSignImageVo currentSignImage;
        /// <summary>
        /// pid identifies the session in every service call. tid is filled in by the hash push and
        /// sent again when exiting.
        /// </summary>
        public ExpertQRCodeVo _qRCode;
       

        /// <summary>
        /// Stays null until LoadUserInfo runs; the public entry points treat null as not logged in.
        /// </summary>
        public ExpertUserInfoVo _user;
       
        private AxAxPDFViewer axAxPDFViewer1;
        private string _serviceUrl;
        private string _platformCode;
        private string _toolCode;

        private ScanQRBeforeRemoveSign _scanQRBeforeRemove;

        /// <summary>
        /// When the exit poll sees the app side end, it closes this form on the form's own thread
        /// and clears the property.
        /// </summary>
        public Form subform { get; set; }

       

        /// <summary>
        /// Empty or null means no document is open. AxOpenLocalPdf sets it after a successful open,
        /// AxCloseFile clears it, and the locate, exit and removal methods check it.
        /// </summary>
        public string _pdfFilePath { get; set; }

        /// <summary>
        /// Each of these is raised on the viewer's UI thread around one stage: seal fetch, hash
        /// push, signature polling and exit.
        /// </summary>
        public EventHandler OnGetImages { get; set; }
        public EventHandler OnGottenImages { get; set; }
        public EventHandler OnSetSignHash { get; set; }
        public EventHandler OnGetSignVal { get; set; }
        public EventHandler OnGottenSignVal { get; set; }
        public EventHandler OnExitSign { get; set; }

        public OcxTrustSignPDFExpert(AxAxPDFViewer axAxPDFViewer,ScanQRBeforeRemoveSign scanQRBeforeRemove=null)
        {
            // Assigned before AxLoadSettings, which attaches the pre-remove handler only when this
            // delegate is set.
            _scanQRBeforeRemove = scanQRBeforeRemove;
            //连续签章对照变量
            signFunction = new SignFunction();
            timerExitStatus = new System.Timers.Timer();
            timerExitStatus.Interval = 3000;
            timerExitStatus.Elapsed += new ElapsedEventHandler(this.timerExitStatus_Tick);
            string strDesc;
            // A setup failure is logged and shown but does not stop construction.
            bool nRet = AxLoadSettings(axAxPDFViewer,out strDesc);
            if (!nRet)
            {
                LogInternal.AddLog("OcxTrustSignPDF.Init:" + strDesc);
                MessageBox.Show(strDesc);
            }

        }

        bool AxLoadSettings(AxAxPDFViewer axAxPDFViewer,out string strDesc)
        {
            bool nRet = false;
            strDesc = "";
            try
            {
                axAxPDFViewer1 = axAxPDFViewer;
                // Nulls the delegate fields behind these three events on the control wrapper. This
                // drops any handlers attached earlier, for example by another instance built on
                // the same viewer, so each event reaches only this instance. A field that is not
                // found is skipped.
                System.Reflection.FieldInfo fieldInfo = axAxPDFViewer1.GetType().GetField("NotifyClickPoint", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (fieldInfo != null) fieldInfo.SetValue(axAxPDFViewer1, null);
                fieldInfo = axAxPDFViewer1.GetType().GetField("NotifySignHash", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (fieldInfo != null) fieldInfo.SetValue(axAxPDFViewer1, null);
                fieldInfo = axAxPDFViewer1.GetType().GetField("NotifyPreRemoveSignature", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (fieldInfo != null) fieldInfo.SetValue(axAxPDFViewer1, null);
                axAxPDFViewer1.NotifyClickPoint += new _IAxPDFViewerEvents_NotifyClickPointEventHandler(this.AxPDFViewer1_NotifyClickPoint);
                axAxPDFViewer1.NotifySignHash += new _IAxPDFViewerEvents_NotifySignHashEventHandler(this.AxPDFViewer1_NotifySignHash);
                if (_scanQRBeforeRemove != null)
                    axAxPDFViewer1.NotifyPreRemoveSignature += new _IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler(this.AxPDFViewer1_NotifyPreRemoveSignature);
                // Starts with an external RSA signer and SHA256, the same settings as the "01"
                // branch of AxClickToLocateSignImage.
                axAxPDFViewer1.CompatibleWith2ndGenerationKey(false);
                axAxPDFViewer1.SetUseExternalSigner("RSA");
                axAxPDFViewer1.SetSignatureHashAlg("SHA256");
                axAxPDFViewer1.EnableRemoveSignature((Int16)ERemoveSignTimeRestriction.RST_ONLY_ALLOW_RECENT_SIGNATURE);
                axAxPDFViewer1.EnableSidebar((Int16)ESidebarType.SBT_CERTIFICATE_LIST);
                nRet = true;
            }
            catch (Exception ex)
            {
                LogInternal.AddLog(ex.ToString());
                strDesc = "AxLoadSettings异常：" + ex.Message;
            }
            return nRet;
        }

        public bool AxOpenLocalPdf(string pdfFilePath, out string strDesc)
        {
            strDesc = "";
            try
            {
                // If the open throws, _pdfFilePath keeps its previous value and the error text is
                // returned.
                axAxPDFViewer1.OpenLocalFile(pdfFilePath);
                _pdfFilePath = pdfFilePath;

                // Same condition as after a signature in AxPDFViewer1_NotifySignHash. In
                // continuous single-seal mode with the exit poll running, opening the next file
                // re-arms click placement with the current seal.
                if (signFunction.isContinueSign && signFunction.signFunctionNo == 0 && this.timerExitStatus.Enabled)
                {
                    LogInternal.AddLog("连续签章，开始定位下个签章...");
                    // Placement starts on a background thread after a 100 ms delay, presumably so
                    // the freshly opened file settles; the placement runs on the viewer's UI thread,
                    // and a failure there is logged.
                    new Thread(() => {
                        Thread.Sleep(100);
                        try
                        {
                            axAxPDFViewer1.Invoke((MethodInvoker)(() => axAxPDFViewer1.ClickToPlaceSignature(currentSignImage.sealImage)));
                        }
                        catch (Exception ex)
                        {
                            LogInternal.AddLog(ex.ToString());
                        }
                    }).Start();
                }
            }
            catch (Exception ex)
            {
                strDesc = ex.Message;
                LogInternal.AddLog(ex.ToString());
                return false;
            }
            return true;
        }

        public int AxGetPageCount()
        {
            return axAxPDFViewer1.GetPageCount();
        }

        public void AxGoToPage(int nPageNo)
        {
            axAxPDFViewer1.GoToPage(nPageNo);
        }

        public void AxCloseFile()
        {
            axAxPDFViewer1.CloseFile();
            // Clearing the path makes the locate, exit and removal methods report 未打开文档 until
            // another file is opened.
            _pdfFilePath = "";
        }

        /// <summary>
        /// Must run before the seal, locate, sign-hash and exit paths, which read these fields. The
        /// plain Vo objects are converted to the Expert forms used in requests.
        /// </summary>
        public void LoadUserInfo(string serviceUrl, string platformCode, QRCodeVo qRCodeVo, UserInfoVo userInfoVo,string toolCode)
        {
            _serviceUrl = serviceUrl;
            _platformCode = platformCode;
            _toolCode = toolCode;
            _qRCode = VoConverter.ConvertQRCodeToExpert(qRCodeVo);
            _user=VoConverter.ConvertUserInfoToExpert(userInfoVo);
        }

        /// <summary>
        /// 获取印章列表
        /// </summary>
        /// <param name="signImages"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool GetSealImageListInfo(out List<SignImageVo> signImages, out string strDesc)
        {
            // OnGottenImages is raised on both return paths, so a handler reacting to OnGetImages
            // also sees the end.
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetImages, this, null);
            signImages = new List<SignImageVo>();
            if (_user==null)
            {
                strDesc = "未登录";
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
                return false;
            }
            var dto = new ExpertSignImageListDto() { algorithmType = _user.algorithmType, expertId = _user.expertId, loginUserType = _user.loginUserType,isSealTimestamp="00"};
            var ret = HttpRequestManager.GetSealImageListInfo(_serviceUrl, dto, out signImageList, out strDesc);
            if (ret)
            {
                // An empty list still returns the request result, true, and only strDesc says
                // there are no seals to choose.
                if(signImageList!=null && signImageList.Count > 0)
                {
                    foreach (var item in signImageList)
                    {
                        var signImage = VoConverter.ConvertSignImageFromExpert(item);
                        // After conversion, sealToOrgId is overwritten with the seal's own id.
                        signImage.sealToOrgId = item.sealId;
                        signImages.Add(signImage);
                    }
                }
                else
                {
                    strDesc = "没有可选印章";
                }
            }
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
            return ret;
        }

        /// <summary>
        /// 定位签章
        /// </summary>
        /// <param name="signImage"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool LocateSelectedSignImage(SignImageVo signImage, out string strDesc)
        {
            if (_user==null)
            {
                strDesc = "未登录";
                return false;
            }

            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }

            // Kept for the click and sign-hash handlers, which act after this method returns.
            currentSignImage = VoConverter.ConvertSignImageToExpert(signImage);
            return AxClickToLocateSignImage(_user.algorithmType, _user.pubCert, currentSignImage.sealImage, out strDesc);
        }

        /// <summary>
        /// Configures the signer for the user's algorithm. It then either signs at every keyword
        /// hit at once or arms a click placement, whose click arrives later in
        /// AxPDFViewer1_NotifyClickPoint.
        /// </summary>
        internal bool AxClickToLocateSignImage(string algorithmType, string pubCert, string sealImage, out string strDesc)
        {
            strDesc = "";
            try
            {
                //签名算法选择
                if (algorithmType == "01")
                {
                    //鼠标定位签章
                    this.axAxPDFViewer1.SetUseExternalSigner("RSA");
                    this.axAxPDFViewer1.SetSignatureHashAlg("SHA256");
                }
                else
                {
                    // Any algorithm type other than "01" takes the SM2 path, which cannot proceed
                    // without the public certificate.
                    if (string.IsNullOrWhiteSpace(pubCert))
                    {
                        strDesc = "SM2获取PubCert为空！";
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    //SetUseExternalSigner设置为“SM2”。
                    //pCert为国密SM2证书，设置为“SM2”时必须要设置此参数。
                    //pKeyContainerName为密钥容器名称，可选参数。如果未设置证书容器则使用默认设置，客户端可通过证书容器名进行用户身份标识，根据不同的签名业务系统需求自行定义。
                    this.axAxPDFViewer1.SetUseExternalSigner("SM2", pubCert, "");
                    this.axAxPDFViewer1.SetSignatureHashAlg("SHA1");
                }

                //关键字签章
                if (this.signFunction.signFunctionNo == 3)
                {
                    // Returns the number of hits; zero or a negative value ends with an error
                    // before any position is added.
                    int num = this.axAxPDFViewer1.FindKeyword(this.signFunction.pdfSignKeyWord, true);
                    if (num <= 0)
                    {
                        strDesc = "关键字签章文档未找到关键字:keywordNo=" + num.ToString();
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    FindResult findResult = this.axAxPDFViewer1.GetFindResult(0);
                    // Each hit becomes a signature position, and the loop leaves findResult on the
                    // last hit. With 3 hits, positions 0, 1 and 2 are added, and SignFile_Image
                    // gets hit 2's page and coordinates.
                    for (int i = 0; i < num; i++)
                    {
                        findResult = this.axAxPDFViewer1.GetFindResult(i);
                        this.axAxPDFViewer1.AddSignaturePosition(findResult.pageNo, findResult.x0, findResult.y0);
                    }
                    //VOF_139040
                    this.axAxPDFViewer1.SignFile_Image(findResult.pageNo, findResult.x0, findResult.y0, sealImage);
                }
                else
                {
                    //鼠标定位签章
                    this.axAxPDFViewer1.ClickToPlaceSignature(sealImage);
                }
            }
            catch (Exception ex)
            {
                // Any viewer exception becomes false with its message, and the full exception is
                // logged.
                strDesc = ex.Message;
                LogInternal.AddLog(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs when the user clicks after placement is armed. The coordinates are cast to int,
        /// dropping fractions, and the page starts as the viewer's current page.
        /// </summary>
        private void AxPDFViewer1_NotifyClickPoint(object sender, _IAxPDFViewerEvents_NotifyClickPointEvent e)
        {
            string strDesc;
            int num = 0;
            int num2 = 0;
            int num3 = 1;
            try
            {
                string sealImage = this.currentSignImage.sealImage;
                num = (int)e.x;
                num2 = (int)e.y;
                num3 = this.axAxPDFViewer1.GetCurrentPageNo();
                LogInternal.AddLog("鼠标定位：P" + num3.ToString() + "(" + num.ToString() + "," + num2.ToString() + ")");
                // Unset page bounds default to the whole document: for a 5-page file, 0 and 0
                // become 1 and 5. The filled values stay in signFunction for later clicks.
                if (signFunction.firstPage == 0)
                {
                    signFunction.firstPage = 1;
                }
                if (signFunction.lastPage == 0)
                {
                    signFunction.lastPage = this.axAxPDFViewer1.GetPageCount();
                }
                if (this.signFunction.signFunctionNo == 1)
                {
                    if (this.signFunction.firstPage > this.signFunction.lastPage)
                    {
                        MessageBox.Show("批量签，起始页" + this.signFunction.firstPage.ToString() + "大于结尾页" + this.signFunction.lastPage.ToString());
                        return;
                    }

                    // With firstPage 2 and lastPage 4, positions at the same point are added on
                    // pages 2, 3 and 4. num3 ends at 4, the page passed to SignFile_Image.
                    for (int i = this.signFunction.firstPage; i <= this.signFunction.lastPage; i++)
                    {
                        num3 = i;
                        this.axAxPDFViewer1.AddSignaturePosition(i, (float)num, (float)num2);
                    }
                    //VOF_139040 传入定位的页码作为当前页
                    this.axAxPDFViewer1.SignFile_Image(num3, (float)num, (float)num2, sealImage);
                }
                else if (this.signFunction.signFunctionNo == 2)
                {
                    // The click supplies only the offset: the y coordinate, or the x coordinate
                    // when crossType is 4. The other cross-page settings come from signFunction
                    // unchanged.
                    if (this.signFunction.crossType != 4)
                    {
                        this.signFunction.offSet = num2;
                    }
                    else
                    {
                        this.signFunction.offSet = num;
                    }
                    this.axAxPDFViewer1.SignCrossPageSeal(this.signFunction.crossType, sealImage, this.signFunction.firstPage, this.signFunction.lastPage, this.signFunction.firstSize, this.signFunction.lastSize, this.signFunction.offSet, this.signFunction.isPrintDouble);
                }
                else
                {
                    //VOF_139040 传入定位的页码作为当前页
                    this.axAxPDFViewer1.SignFile_Image(num3, (float)num, (float)num2, sealImage);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the session first. num3 still holds the page being processed,
                // so the position message names the page that failed.
                SetExitSign(out strDesc);
                LogInternal.AddLog(ex.ToString());
                if (ex.StackTrace.Contains("AddSignaturePosition"))
                {
                    MessageBox.Show("签章位置异常，更换签章位置或调整文件版式：" + "在第" + num3.ToString() + "页定位坐标(" + num.ToString() + "," + num2.ToString() + ")，页面大小" + this.axAxPDFViewer1.GetPageWidth(num3).ToString() + "x" + this.axAxPDFViewer1.GetPageHeight(num3).ToString());
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Raised by the viewer with the Base64 hash to sign. The handler blocks until the service
        /// yields a signature value or the user gives up, then hands the value back through
        /// e.pstrRetSignature.
        /// </summary>
        private void AxPDFViewer1_NotifySignHash(object sender, _IAxPDFViewerEvents_NotifySignHashEvent e)
        {
            string strDesc;
            try
            {
                LogInternal.AddLog("开始推送hash...");
                string original = e.strBase64Hash;
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnSetSignHash, this, null);
                // The hash is spliced into JSON text directly; Base64 contains no quote or
                // backslash, so nothing needs escaping. signContinued is "01" when continuous
                // signing is on and "00" otherwise.
                var dto = new ExpertSetSignHashDto()
                {
                    hashCodeList = "[{\"signKey\":\"AH-0001\",\"signOriVal\":\"" + original + "\"}]",
                    pId = _qRCode.pid,
                    platformCode = _platformCode,
                    sealId = currentSignImage.sealId,
                    signContinued = signFunction.isContinueSign ? "01" : "00",
                    toolCode = _toolCode,
                    userType = _user.loginUserType,
                };
               
                string tid;
                if (HttpRequestManager.SetSignHashListToAppService(_serviceUrl,dto, out tid, out strDesc) == true)
                {
                    LogInternal.AddLog("开始获取签名值...");
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetSignVal, this, null);
                    // tid is kept for the polling below and for the exit calls.
                    _qRCode.tid = tid;
                    string text2 = "";
                    ExpertSignValueListVo expertSignValueListVo;
                    int num = 0;

                    // Each round waits 2 s, then asks for the value. The first round runs without
                    // a prompt, and any round with num above 1 asks the user first. Yes resets num
                    // to 0, which gives two more rounds before the next prompt. No leaves the
                    // handler with no signature value set.
                    do
                    {
                        num++;
                        if (num > 1)
                        {
                            DialogResult dialogResult = MessageBox.Show(@"获取签名超时，请确认APP界面处于签章状态。继续获取选择“是”，取消当前签章动作选择“否”，请选择？", @"提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (dialogResult == DialogResult.Yes)
                            {
                                num = 0;
                            }
                            else
                            {
                                //退出签章
                                if (dialogResult == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        Thread.Sleep(2000);
                        var vdto = new ExpertSignValueDto()
                        {
                            tid = _qRCode.tid
                        };
                        // Only the first returned value is used. A request error is logged, shown,
                        // and ends the session.
                        if (HttpRequestManager.GetSignValue(_serviceUrl, vdto, out expertSignValueListVo, out strDesc))
                        {
                            var signResult = expertSignValueListVo.signValueResults;
                            if (signResult.Count > 0 && !string.IsNullOrWhiteSpace(signResult[0]))
                            {
                                text2 = signResult[0];
                            }
                        }
                        else
                        {
                            LogInternal.AddLog(strDesc);
                            MessageBox.Show(strDesc);
                            SetExitSign(out strDesc);
                            return;
                        }
                    } while (string.IsNullOrWhiteSpace(text2));
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenSignVal, this, null);
                    e.pstrRetSignature = text2;
                    LogInternal.AddLog("完成合章");
                }
                else
                {
                    LogInternal.AddLog(strDesc);
                    MessageBox.Show(strDesc);
                    SetExitSign(out strDesc);
                    return;
                }


                // In continuous single-seal mode with the exit poll running, placement is re-armed
                // for the next seal; otherwise the session ends after this signature.
                if (signFunction.isContinueSign && signFunction.signFunctionNo == 0 && this.timerExitStatus.Enabled)
                {
                    LogInternal.AddLog("连续签章，开始定位下个签章...");
                    if (!AxClickToLocateSignImage(_user.algorithmType, _user.pubCert, currentSignImage.sealImage, out strDesc))
                    {
                        LogInternal.AddLog(strDesc);
                        MessageBox.Show(strDesc);
                        SetExitSign(out strDesc);
                        return;
                    }
                } 
                else
                {
                    SetExitSign(out strDesc);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the push or polling ends the session before the message is
                // shown.
                SetExitSign(out strDesc);
                LogInternal.AddLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on every tick while the timer is enabled. A non-empty pid in the reply is taken as
        /// the app side ending signing.
        /// </summary>
        private void timerExitStatus_Tick(object sender, EventArgs e)
        {
            string strDesc;
            if (HttpRequestManager.GetIsExitSignCntn(_serviceUrl, new ExpertExitSignStatusDto() { PId = _qRCode.pid }, out ExpertExitSignStatusVo exitSign, out strDesc))
            {
                if(!String.IsNullOrEmpty(exitSign.pid))
                {
                    // The timer is stopped before the UI work, so the final message below goes to
                    // a message box rather than only to the log.
                    timerExitStatus.Stop();
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
                    if (subform != null)
                    {
                        InvokeHelper.Invoke(subform, () => {
                            subform.Close();
                            subform = null;
                        });
                    }
                    // A successful reset replaces strDesc with the exit reason from the reply; a
                    // failed reset leaves its error there.
                    if (AxResetMouseAction(out strDesc))
                        strDesc = "APP端签章状态:" + exitSign.exitReason;
                }
            }
            // strDesc is shown once polling has stopped, whether it holds a reset error or the
            // app's exit reason. While polling continues, a request error is only logged.
            if (!string.IsNullOrEmpty(strDesc))
            {
                if (timerExitStatus.Enabled)
                    LogInternal.AddLog(strDesc);
                else
                    MessageBox.Show(strDesc);
            }
        }

        //退出连续签章
        public bool SetExitSign(out string strDesc)
        {
            // Stops polling and raises OnExitSign, then resets the viewer's mouse mode. Only if
            // the reset succeeds is the service told, with pid and tid. Returns true only when
            // both steps succeed; otherwise strDesc holds the last error. The error paths in this
            // class call it and ignore the result.
            if (_user == null)
            {
                strDesc = "未登录";
                return false;
            }

            // Without a login or an open document, it returns before the timer, mouse mode and
            // service are touched.
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }
            this.timerExitStatus.Stop();
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
            bool nRet = false;
            if (AxResetMouseAction(out strDesc))
            {
                string tid;
                var ret = HttpRequestManager.SetExitSignCntn(_serviceUrl,new ExpertSetExitSignStatusDto() { PId = _qRCode.pid, tid = _qRCode.tid }, out tid, out strDesc);
                if(ret)
                {
                    strDesc = "退出连续签章成功";
                    nRet = true;
                }
            }
            return nRet;
        }

        //退出外调路径
        public bool SetExitSignExternal(out string strDesc)
        {
            // Runs the same gates and steps as SetExitSign, under a separate public entry point.
            if (_user == null)
            {
                strDesc = "未登录";
                return false;
            }

            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }
            this.timerExitStatus.Stop();
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
            bool nRet = false;
            if (AxResetMouseAction(out strDesc))
            {
                string tid;
                var ret = HttpRequestManager.SetExitSignCntn(_serviceUrl, new ExpertSetExitSignStatusDto() { PId = _qRCode.pid, tid = _qRCode.tid }, out tid, out strDesc);
                if (ret)
                {
                    strDesc = "退出连续签章成功";
                    nRet = true;
                }
            }
            return nRet;
        }

        internal bool AxResetMouseAction(out string strDesc)
        {
            // Wraps the viewer's ResetMouseAction, turning an exception into false and returning
            // its message.
            strDesc = "";
            try
            {
                this.axAxPDFViewer1.ResetMouseAction();
            }
            catch (Exception ex)
            {
                strDesc = ex.Message;
                LogInternal.AddLog(ex.ToString());
                return false;
            }
            return true;
        }

        //扫码撤章
        private void AxPDFViewer1_NotifyPreRemoveSignature(object sender, _IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent e)
        {
            // Removal is authorised only when the injected delegate returns true. Every other
            // outcome, including an exception, falls through to the final line and denies it.
            try
            {
                LogInternal.AddLog("扫码撤章...");
                string strCertSN = e.strCertSN;
                if (_scanQRBeforeRemove!=null)
                {
                    string signValue;
                    string pubCert;
                    string strDesc;
                    if (_scanQRBeforeRemove(_serviceUrl,_platformCode, _toolCode,strCertSN,out signValue,out pubCert, out strDesc))
                    {
                        e.pbAuthorized = true;
                        LogInternal.AddLog("扫码撤章...完成");
                        return;
                    }
                    else
                    {
                        // A refusal with no description is not shown to the user.
                        if (!string.IsNullOrEmpty(strDesc))
                        {
                            LogInternal.AddLog(strDesc);
                            MessageBox.Show(strDesc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogInternal.AddLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
            e.pbAuthorized = false;
        }

        /// <summary>
        /// 最后一个章签章者中心
        /// </summary>
        /// <param name="strCertSN"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool AxGetLastSignCertSN(out string strCertSN, out string strDesc)
        {
            // Reads the last signature at index count − 1.
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strCertSN = "";
                strDesc = "未打开文档";
                return false;
            }
            bool nRet = false;
            strCertSN = "";
            strDesc = "";
            int cntSignature = axAxPDFViewer1.GetSignatureCount();
            if (cntSignature == 0)
            {
                strDesc = "无签章";
                return nRet;
            }
            var signature = axAxPDFViewer1.VerifySignature(cntSignature - 1);
            // 检查最后一章是否完整有效
            if (((IPDFSignature)signature).GetSignatureStatus() != (Int16)ESignatureStatus.SS_SIGNED_VALID)
            {
                strDesc = "最后的签章无效";
            }
            strCertSN = ((IPDFSignature)signature).GetSignCertInfo("SerialNumber");
            nRet = true;
            return nRet;
        }

        /// <summary>
        /// 最后一个章
        /// </summary>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool AxRemoveLastSignature(ref string strDesc)
        {
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }
            // strDesc is cleared only once a document is known to be open.
            strDesc = "";
            axAxPDFViewer1.RemoveLastSignature();
            return true;
        }

        /// <summary>
        /// 生成签名接口xml
        /// </summary>
        /// <param name="signPattern"></param>
        /// <param name="signImage"></param>
        /// <param name="lastIndex"></param>
        public void GenerateFileSignatureXml(string signPattern, string signImage, int lastIndex)
        {

        }

        /// <summary>
        /// Opens each path in the viewer in turn, replacing the shown document without updating
        /// _pdfFilePath, and checks every signature. An unsigned file or any signature not in the
        /// valid state sets the result to false, but the loop goes on appending to strDesc.
        /// Certificate and timestamp status only feed the message. An empty list returns true with
        /// an empty description, and an exception stops the loop.
        /// </summary>
        private bool AxVerifyFiles(List<string> filePaths, out string strDesc)
        {
            bool nRet = true;
            strDesc = "";
            try
            {
                foreach (var filePath in filePaths)
                {
                    axAxPDFViewer1.OpenLocalFile(filePath);
                    int cntSignature = axAxPDFViewer1.GetSignatureCount();
                    //没有签章
                    if (cntSignature == 0)
                    {
                        nRet = false;
                        strDesc += "文件" + filePath + "未签章;";
                    }
                    else if (cntSignature >0)
                    {
                        for (int i = 0; i < cntSignature; i++)
                        {

                            IPDFSignature signature = axAxPDFViewer1.VerifySignature(i);
                            int signStatus = signature.GetSignatureStatus();
                            int certStatus = signature.GetSignCertStatus();
                            int signTsStatus = signature.GetTimestampStatus();
                            string signTime = signature.GetSignTime(Type.Missing);
                            string subjectInfo = signature.GetSignCertInfo("SubjectDN");
                            string issuerInfo = signature.GetSignCertInfo("IssuerDN");
                            string certNO = signature.GetSignCertInfo("SerialNumber");
                            string certAlg = signature.GetSignCertInfo("CertAlgorithm");
                            if (signStatus != (short)ESignatureStatus.SS_SIGNED_VALID)
                            {
                                nRet = false;
                                strDesc += "文件" + filePath + "验章出错,signStatus=" + signStatus + ",certStatus=" + certStatus + ",timestampStatus=," + signTsStatus + "signTime=" + signTime + ",证书自" + issuerInfo + "发给" + subjectInfo + ",序号" + certNO + ";";
                            }
                        }
                    }
                }
                LogInternal.AddLog("验章结果"+strDesc);
            }
            catch(Exception ex)
            {
                nRet = false;
                strDesc += ex.Message;
               LogInternal.AddLog(ex.ToString());
            }
            return nRet;
        }
    }

}
