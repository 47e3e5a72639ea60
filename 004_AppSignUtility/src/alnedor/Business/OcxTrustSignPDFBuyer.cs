/*
 * Drives an ActiveX PDF viewer through a buyer-side signing flow in which a remote app service
 * produces the signature. A caller loads login and QR data with LoadUserInfo, opens a document,
 * fetches seal images and picks one with LocateSelectedSignImage, which arms the viewer to place
 * it. The viewer then calls back: the click handler stamps the seal according to signFunction, and
 * the hash handler pushes the hash to the service, polls for the signature value and hands it
 * back. _user, _qRCode, currentSignImage and _pdfFilePath carry state between these steps, and a
 * timer plus SetExitSign end a continuous session.
 */
using Newtonsoft.Json;
using PDFViewerLib;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Newtonsoft.Json.Linq;
using alnedor.Business;
using alnedor.Business.Dto;
using alnedor.Business.Vo;

namespace alnedor.Business
{
    public class OcxTrustSignPDFBuyer : IOcxSignPdf
    {
        /// <summary>
        /// Callback run before a signature is removed; it receives the service settings and the
        /// certificate serial number of the signature, and its true result is what authorizes the
        /// removal in AxPDFViewer1_NotifyPreRemoveSignature.
        /// </summary>
        public delegate bool ScanQRBeforeRemoveSign(string serviceUrl, string platformCode, string toolCode, string strCertSN, out string signValue, out string pubCert, out string strDesc);
        /// <summary>
        /// Selects how a click is turned into seals (signFunctionNo 0 single, 1 batch, 2
        /// cross-page, 3 keyword) and holds the page range, cross-page options and continuous-sign
        /// flag read by the handlers below.
        /// </summary>
        public SignFunction signFunction { get; set; }
        /// <summary>
        /// Raw list returned by the service in GetSealImageListInfo; callers receive converted
        /// copies instead.
        /// </summary>
        public List<BuyerSignImageVo> signImageList;
        /// <summary>
        /// Seal chosen in LocateSelectedSignImage; its sealImage is stamped by the click handler
        /// and its sealId is sent with the hash, so it must be set before the viewer raises either
        /// event.
        /// </summary>
        public BuyerSignImageVo currentSignImage;
        /// <summary>
        /// Holds pid from login and tid from the hash push; both are sent when polling for the
        /// signature value, polling exit status and ending the session.
        /// </summary>
        public BuyerQRCodeVo _qRCode;
        /// <summary>
        /// Null until LoadUserInfo runs; the public entry points check it and report not logged in.
        /// </summary>
        public BuyerUserInfoVo _user;

        private AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer1;
        private string _serviceUrl;
        private string _platformCode;
        private string _toolCode;
        /// <summary>
        /// Also decides whether the pre-remove event is attached at all, so it must be assigned
        /// before AxLoadSettings runs.
        /// </summary>
        private ScanQRBeforeRemoveSign _scanQRBeforeRemove;
        /// <summary>
        /// Polls the service for an app-side exit every 3 seconds while enabled; being enabled is
        /// also what marks a continuous session as active in the open and hash handlers.
        /// </summary>
        public System.Timers.Timer timerExitStatus { get; set; }

        /// <summary>
        /// 签章文档地址
        /// </summary>
        public string _pdfFilePath { get; set; }

        /// <summary>
        /// 签章列表
        /// </summary>
        public Form subform { get; set; }

        public EventHandler OnGetImages { get; set; }
        public EventHandler OnGottenImages { get; set; }
        public EventHandler OnSetSignHash { get; set; }
        public EventHandler OnGetSignVal { get; set; }
        public EventHandler OnGottenSignVal { get; set; }
        public EventHandler OnExitSign { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OcxTrustSignPDFBuyer(AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer, ScanQRBeforeRemoveSign scanQRBeforeRemove = null)
        {
            // Assigned first because AxLoadSettings attaches the pre-remove handler only when this
            // delegate is not null.
            _scanQRBeforeRemove = scanQRBeforeRemove;
            signFunction = new SignFunction();
            timerExitStatus = new System.Timers.Timer();
            timerExitStatus.Interval = 3000;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the tick
            // handler routes UI work through InvokeHelper.
            timerExitStatus.Elapsed += timerExitStatus_Tick;
            string strDesc;
            // A setup failure is logged and shown but does not throw, so the object is still
            // created with a possibly half-configured viewer.
            if (!AxLoadSettings(axAxPDFViewer, out strDesc))
            {
                LogInternal.AddLog("OcxTrustSignPDF.Init:" + strDesc);
                MessageBox.Show(strDesc);
            }
        }

        /// <summary>
        ///  OCX设置
        /// </summary>
        /// <param name="strDesc">失败描述</param>
        private bool AxLoadSettings(AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer, out string strDesc)
        {
            bool bResult = false;
            strDesc = "";
            try
            {
                this.axAxPDFViewer1 = axAxPDFViewer;
                // Reads the control's NotifyClickPoint event field by reflection and sets it to
                // null, dropping any handlers already on the control, so each event ends up with
                // only this instance's handler even when a new instance wraps the same control.
                System.Reflection.FieldInfo axAxPDFViewer1NotifyClickPoint = this.axAxPDFViewer1.GetType().GetField("NotifyClickPoint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (axAxPDFViewer1NotifyClickPoint != null)
                {
                    axAxPDFViewer1NotifyClickPoint.SetValue(this.axAxPDFViewer1, null);
                }
                System.Reflection.FieldInfo axAxPDFViewer1NotifySignHash = this.axAxPDFViewer1.GetType().GetField("NotifySignHash", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (axAxPDFViewer1NotifySignHash != null)
                {
                    axAxPDFViewer1NotifySignHash.SetValue(this.axAxPDFViewer1, null);
                }
                System.Reflection.FieldInfo axAxPDFViewer1NotifyPreRemoveSignature = this.axAxPDFViewer1.GetType().GetField("NotifyPreRemoveSignature", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (axAxPDFViewer1NotifyPreRemoveSignature != null)
                {
                    axAxPDFViewer1NotifyPreRemoveSignature.SetValue(this.axAxPDFViewer1, null);
                }
                
                // Attached after the reflection reset above; the three event handlers are the only
                // way the viewer hands clicks, hashes and removal requests back to this class.
                this.axAxPDFViewer1.NotifyClickPoint += new AxPDFViewerLib._IAxPDFViewerEvents_NotifyClickPointEventHandler(this.AxPDFViewer1_NotifyClickPoint);
                this.axAxPDFViewer1.NotifySignHash += new AxPDFViewerLib._IAxPDFViewerEvents_NotifySignHashEventHandler(this.AxPDFViewer1_NotifySignHash);
                if (_scanQRBeforeRemove != null)
                {
                    this.axAxPDFViewer1.NotifyPreRemoveSignature += new AxPDFViewerLib._IAxPDFViewerEvents_NotifyPreRemoveSignatureEventHandler(this.AxPDFViewer1_NotifyPreRemoveSignature);
                }

                // Defaults the viewer to an external RSA signer with SHA256 hashing;
                // AxClickToLocateSignImage replaces these per user before every placement.
                this.axAxPDFViewer1.CompatibleWith2ndGenerationKey(false);
                this.axAxPDFViewer1.SetUseExternalSigner("RSA");
                this.axAxPDFViewer1.SetSignatureHashAlg("SHA256");
                this.axAxPDFViewer1.EnableRemoveSignature(2);
                this.axAxPDFViewer1.EnableSidebar(1);
                bResult = true;
            }
            catch (Exception excp)
            {
                LogInternal.AddLog(excp.ToString());
                strDesc = "AxLoadSettings异常：" + excp.Message;
            }
            return bResult;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="pdfFilePath">待打开的PDF</param>
        /// <param name="strDesc">失败描述</param>
        public bool AxOpenLocalPdf(string pdfFilePath, out string strDesc)
        {
            // On success the path is remembered, and the other entry points use a non-empty
            // _pdfFilePath as proof that a document is open.
            strDesc = "";
            try
            {
                axAxPDFViewer1.OpenLocalFile(pdfFilePath);
                _pdfFilePath = pdfFilePath;
                // In an active continuous single-seal session, reopening a file re-arms placement
                // of the same seal, so the user can click the next position without choosing the
                // seal again.
                if (signFunction.isContinueSign && signFunction.signFunctionNo == 0 && timerExitStatus.Enabled)
                {
                    LogInternal.AddLog("连续签章，开始定位下个签章...");
                    // The call runs on a new thread that waits 100 ms and then uses Invoke to run
                    // ClickToPlaceSignature on the thread that owns the control, as WinForms
                    // controls require; failures there are only logged.
                    new System.Threading.Thread(() =>
                    {
                        System.Threading.Thread.Sleep(100);
                        try
                        {
                            axAxPDFViewer1.Invoke(new MethodInvoker(() => axAxPDFViewer1.ClickToPlaceSignature(currentSignImage.sealImage)));
                        }
                        catch (Exception ex)
                        {
                            LogInternal.AddLog(ex.ToString());
                        }
                    }).Start();
                }                
            }
            catch (Exception e)
            {
                strDesc = e.Message;
                LogInternal.AddLog(e.ToString());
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
        /// <summary>
        /// 关闭PDF
        /// </summary>
        public void AxCloseFile()
        {
            axAxPDFViewer1.CloseFile();
            // Clearing the path makes later calls such as SetExitSign and LocateSelectedSignImage
            // report that no document is open.
            _pdfFilePath = "";
        }

        /// <summary>
        /// 设置服务器地址、平台编号，用户信息，工具编码
        /// </summary>
        /// <param name="serviceUrl">服务器地址</param>
        /// <param name="platformCode">平台编号</param>
        /// <param name="userInfoVo">用户信息</param>
        /// <param name="toolCode">工具代码</param>
        public void LoadUserInfo(string serviceUrl, string platformCode, QRCodeVo qRCodeVo, UserInfoVo userInfoVo, string toolCode)
        {
            _serviceUrl = serviceUrl;
            _platformCode = platformCode;
            _toolCode = toolCode;
            // Both objects are converted to buyer shapes and kept; nothing is sent to the service
            // here.
            _qRCode = VoConverter.ConvertQRCodeToBuyer(qRCodeVo);
            _user = VoConverter.ConvertUserInfoToBuyer(userInfoVo);
        }

        /// <summary>
        /// 获取签章列表
        /// </summary>
        /// <returns></returns>
        public bool GetSealImageListInfo(out List<SignImageVo> signImages, out string strDesc)
        {
            // OnGetImages is raised before the request and OnGottenImages on both return paths, so
            // a caller can show and hide a busy state around the call.
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetImages, this, null);
            signImages = new List<SignImageVo>();
            if (_user == null)
            {
                strDesc = "未登录";
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
                return false;
            }
            var dto = new BuyerSignImageListDto();
            dto.accessToken = _user.accessToken;
            dto.loginUserType = _user.loginUserType;
            dto.personalTransactionCode = _user.personalTransactionCode;
            dto.platformCode = _platformCode;
            dto.unifiedTransactionCode = _user.unifiedTransactionCode;
            // The raw list lands in the signImageList field; each entry is converted and its
            // sealId copied into sealToOrgId for the caller.
            var ret = HttpRequestManager.GetSealImageListInfo(_serviceUrl, dto, out signImageList, out strDesc);
            if (ret)
            {
                if (signImageList != null && signImageList.Count > 0)
                {
                    foreach (var item in signImageList)
                    {
                        var signImageVo = VoConverter.ConvertSignImageFromBuyer(item);
                        signImageVo.sealToOrgId = item.sealId;
                        signImages.Add(signImageVo);
                    }
                }
                else
                {
                    // An empty list still returns the service result (true), with only this
                    // description set.
                    strDesc = "没有可选印章";                
                }
            }
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
            return ret;
        }

        /// <summary>
        /// 选择印章定位
        /// </summary>
        public bool LocateSelectedSignImage(SignImageVo signImage, out string strDesc)
        {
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
            // Stored in a field because the click and hash handlers read it later, after this
            // method has returned.
            currentSignImage = VoConverter.ConvertSignImageToBuyer(signImage);
            return AxClickToLocateSignImage(_user.algorithmType, _user.pubCert, currentSignImage.sealImage, out strDesc);
        }

        internal bool AxClickToLocateSignImage(string algorithmType, string pubCert, string sealImage, out string strDesc)
        {
            strDesc = "";
            try
            {
                // A user algorithmType of "01" selects RSA with SHA256; any other value selects
                // SM2 with SHA1, which also needs the user's public certificate, so an empty
                // pubCert fails before the viewer is touched.
                if (algorithmType == "01")
                {
                    axAxPDFViewer1.SetUseExternalSigner("RSA");
                    axAxPDFViewer1.SetSignatureHashAlg("SHA256");
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(pubCert))
                    {
                        strDesc = "SM2获取PubCert为空！";
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    axAxPDFViewer1.SetUseExternalSigner("SM2", pubCert, "");
                    axAxPDFViewer1.SetSignatureHashAlg("SHA1");
                }
                //关键字定位
                if (signFunction.signFunctionNo == 3)
                {
                    // FindKeyword returns the number of hits; zero or a negative value is reported
                    // as a failure without placing anything.
                    var keywordNo = axAxPDFViewer1.FindKeyword(signFunction.pdfSignKeyWord, true);
                    if (keywordNo <= 0)
                    {
                        strDesc = "关键字签章文档未找到关键字:keywordNo=" + keywordNo;
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    FindResult findResult = axAxPDFViewer1.GetFindResult(0);
                    // A position is added for every hit, then SignFile_Image signs at the last
                    // hit; for example with 3 hits, positions 0, 1 and 2 are added and the
                    // signature is made at hit 2's page and coordinates.
                    for (int i = 0; i < keywordNo; i++)
                    {
                        findResult = axAxPDFViewer1.GetFindResult(i);
                        axAxPDFViewer1.AddSignaturePosition(findResult.pageNo, findResult.x0, findResult.y0);
                    }
                    axAxPDFViewer1.SignFile_Image(findResult.pageNo, findResult.x0, findResult.y0, sealImage);
                }
                else
                {
                    // For all other modes the viewer waits for a click, which arrives in
                    // AxPDFViewer1_NotifyClickPoint.
                    axAxPDFViewer1.ClickToPlaceSignature(sealImage);
                }
            }
            catch (Exception e)
            {
                strDesc = e.Message;
                LogInternal.AddLog(e.ToString());
                return false;
            }
            return true;
        }

        private void AxPDFViewer1_NotifyClickPoint(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifyClickPointEvent e)
        {
            string strDesc;
            int x = 0;
            int y = 0;
            int pageNo = 1;            
            try
            {
                // Throws into the catch below if no seal was chosen yet; that path also ends the
                // session through SetExitSign.
                string signImage = currentSignImage.sealImage;
                x = (int)e.x;
                y = (int)e.y;
                pageNo = axAxPDFViewer1.GetCurrentPageNo();
                LogInternal.AddLog("鼠标定位：P" + pageNo + "(" + x + "," + y + ")");
                // A zero page bound means unset: the range defaults to page 1 through the
                // document's page count, and the defaults are written back into signFunction, so
                // later clicks keep them.
                if (signFunction.firstPage == 0) signFunction.firstPage = 1;
                if (signFunction.lastPage == 0) signFunction.lastPage = axAxPDFViewer1.GetPageCount();
                //批量签章
                if (signFunction.signFunctionNo == 1)
                {
                    if (signFunction.firstPage > signFunction.lastPage)
                    {
                        MessageBox.Show("批量签，起始页" + signFunction.firstPage + "大于结尾页" + signFunction.lastPage);
                        return;
                    }
                    // The same click coordinates are reused on every page; for example firstPage 2
                    // and lastPage 4 add positions on pages 2, 3 and 4, and the loop leaves pageNo
                    // at 4 for the SignFile_Image call.
                    for (int i = signFunction.firstPage; i <= signFunction.lastPage; i++)
                    {
                        pageNo = i;
                        axAxPDFViewer1.AddSignaturePosition(i, x, y);
                    }
                    axAxPDFViewer1.SignFile_Image(pageNo, x, y, signImage);
                }
                //骑缝签章
                else if (signFunction.signFunctionNo == 2)
                {
                    // With crossType 4 the horizontal click position becomes the offset; every
                    // other type uses the vertical position.
                    if (signFunction.crossType == 4) //左页脚右对齐
                        signFunction.offSet = x;
                    else //上页脚下对齐
                        signFunction.offSet = y;
                    axAxPDFViewer1.SignCrossPageSeal(signFunction.crossType, signImage,
                        signFunction.firstPage, signFunction.lastPage, signFunction.firstSize,
                        signFunction.lastSize, signFunction.offSet, signFunction.isPrintDouble);
                }
                // 单个签章，非连续
                else
                {                    
                    axAxPDFViewer1.SignFile_Image(pageNo, x, y, signImage);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the session first; a failure inside AddSignaturePosition,
                // detected from the stack trace text, is shown with the page number, click point
                // and page size.
                SetExitSign(out strDesc);
                LogInternal.AddLog(ex.ToString());
                if (ex.StackTrace.Contains("AddSignaturePosition"))
                {
                    MessageBox.Show("签章位置异常，更换签章位置或调整文件版式：在第" + pageNo + "页定位坐标(" + x + "," + y + ")，页面大小" + axAxPDFViewer1.GetPageWidth(pageNo) + "x" + axAxPDFViewer1.GetPageHeight(pageNo));
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void AxPDFViewer1_NotifySignHash(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifySignHashEvent e)
        {
            string strDesc;
            try
            {
                LogInternal.AddLog("开始推送hash...");
                string strBase64Hash = e.strBase64Hash;
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnSetSignHash, this, null);
                //推送hash
                string hashCodeList = "[{\"signKey\":\"AH-0001\",\"signOriVal\":\"" + strBase64Hash + "\"}]";
                string tid;
                // The service returns a tid that identifies this signing request; it is stored in
                // _qRCode and used to poll for the result and to end the session.
                if (HttpRequestManager.SetSignHashListToAppService(_serviceUrl, new BuyerSetSignHashDto()
                {
                    accessToken = _user.accessToken,
                    hashCodeList = hashCodeList,
                    personalTransactionCode = _user.personalTransactionCode,
                    pId = _qRCode.pid,
                    platformCode = _platformCode,
                    sealId = currentSignImage.sealId,
                    signContinued = signFunction.isContinueSign ? "01" : "00",
                    toolCode = _toolCode,
                    unifiedTransactionCode = _user.unifiedTransactionCode,
                    userType = _user.loginUserType
                }, out tid, out strDesc))
                {
                    LogInternal.AddLog("开始获取签名值...");
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetSignVal, this, null);
                    _qRCode.tid = tid;
                    string strBase64SignValue = "";
                    BuyerSignValueListVo signValueList;
                    // Polls every 2 seconds; after five empty polls (about 10 seconds) the user is
                    // asked whether to keep waiting. Yes resets the counter to 0, so six more
                    // polls pass before the next prompt; No returns without giving the viewer a
                    // signature.
                    int times = 0;
                    do
                    {
                        times++;
                        if (times > 5)
                        {
                            var result = MessageBox.Show("获取签名超时，请确认APP界面处于签章状态。继续获取选择“是”，取消当前签章动作选择“否”，请选择？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                                times = 0;
                            else if (result == DialogResult.No)
                                return;
                        }
                        // The sleep blocks whichever thread raised the event for the whole wait.
                        Thread.Sleep(2000);

                        var isSignApp = HttpRequestManager.GetSignValue(_serviceUrl,
                            new BuyerSignValueDto()
                            {
                                tid = _qRCode.tid,
                            }, out signValueList, out strDesc);
                        if (isSignApp)
                        {
                            // Only the first result counts; an empty or blank value keeps the loop
                            // going.
                            if (signValueList.signValueResults.Count > 0 && !string.IsNullOrWhiteSpace(signValueList.signValueResults[0]))
                            {
                                strBase64SignValue = signValueList.signValueResults[0];
                            }
                        }
                        else
                        {
                            // A failed poll ends the session at once instead of retrying.
                            LogInternal.AddLog(strDesc);
                            MessageBox.Show(strDesc);
                            SetExitSign(out strDesc);
                            return;
                        }
                    }
                    while (string.IsNullOrWhiteSpace(strBase64SignValue));
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenSignVal, this, null);
                    // Setting this output hands the signature back to the viewer, which completes
                    // the signed document.
                    e.pstrRetSignature = strBase64SignValue;
                    LogInternal.AddLog("完成合章");
                    // In an active continuous single-seal session the same seal is armed again for
                    // the next click; otherwise the session is ended after this one signature.
                    if (signFunction.isContinueSign && signFunction.signFunctionNo == 0 && timerExitStatus.Enabled)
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
                else
                {
                    LogInternal.AddLog(strDesc);
                    MessageBox.Show(strDesc);
                    SetExitSign(out strDesc);
                }
            }
            catch (Exception ex)
            {
                SetExitSign(out strDesc);
                LogInternal.AddLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        private void timerExitStatus_Tick(object sender, EventArgs e)
        {
            string strDesc;
            BuyerExitSignStatusVo exitSignVo;
            // A status with a non-empty pid means the app side has left signing; only then is
            // polling stopped and the UI torn down.
            if (HttpRequestManager.GetIsExitSignCntn(_serviceUrl, new BuyerExitSignStatusDto() { PId = _qRCode.pid }, out exitSignVo, out strDesc) && !string.IsNullOrEmpty(exitSignVo.pid))
            {
                timerExitStatus.Stop();
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
                if (subform != null)
                {
                    // The sub-form is closed on its own thread and the field cleared there, since
                    // this handler runs on a thread-pool thread.
                    InvokeHelper.Invoke(subform, new MethodInvoker(() =>
                    {
                        subform.Close();
                        subform = null;
                    }));
                }
                // The exit reason replaces strDesc only when the viewer's mouse mode was reset;
                // otherwise the reset error text is shown.
                if (AxResetMouseAction(out strDesc))
                {
                    strDesc = "APP端签章状态:" + exitSignVo.exitReason;
                }
            }
            // Shows the exit reason, or any error text from the reset, once polling has stopped.
            // While polling continues, error text from the status call is only logged.
            if (!string.IsNullOrEmpty(strDesc))
            {                
                if (timerExitStatus.Enabled)
                    LogInternal.AddLog(strDesc);
                else
                    MessageBox.Show(strDesc);
            }
        }

        /// <summary>
        /// Requires a login and an open document; it stops polling, raises OnExitSign, resets the
        /// viewer's mouse mode and then tells the service to end the session by pid and tid. True
        /// only when both the reset and the service call succeed; a failed reset skips the service
        /// call.
        /// </summary>
        public bool SetExitSign(out string strDesc)
        {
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
            timerExitStatus.Stop();
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
            bool ret = false;
            if (AxResetMouseAction(out strDesc))
            {
                string rspData;
                if (HttpRequestManager.SetExitSignCntn(_serviceUrl,new BuyerSetExitSignStatusDto()
                {
                    accessToken = _user.accessToken,
                    PId = _qRCode.pid,
                    tid = _qRCode.tid
                }, out rspData, out strDesc))
                {
                    strDesc = "退出连续签章成功";
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the same checks and steps as SetExitSign and gives the same result.
        /// </summary>
        public bool SetExitSignExternal(out string strDesc)
        {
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
            timerExitStatus.Stop();
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);
            bool ret = false;
            if (AxResetMouseAction(out strDesc))
            {
                string rspData;
                if (HttpRequestManager.SetExitSignCntn(_serviceUrl, new BuyerSetExitSignStatusDto()
                {
                    accessToken = _user.accessToken,
                    PId = _qRCode.pid,
                    tid = _qRCode.tid
                }, out rspData, out strDesc))
                {
                    strDesc = "退出连续签章成功";
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Cancels any pending click-to-place mode in the viewer; exceptions become a false result
        /// with the message in strDesc.
        /// </summary>
        internal bool AxResetMouseAction(out string strDesc)
        {
            strDesc = "";
            try
            {
                axAxPDFViewer1.ResetMouseAction();
            }
            catch (Exception e)
            {
                strDesc = e.Message;
                LogInternal.AddLog(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attached only when a scan callback was supplied; removal is authorized only when that
        /// callback returns true, and every other path, including an exception, ends with
        /// pbAuthorized set to false.
        /// </summary>
        private void AxPDFViewer1_NotifyPreRemoveSignature(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent e)
        {
            try
            {
                LogInternal.AddLog("扫码撤章...");
                string strCertSN = e.strCertSN;
                if (this._scanQRBeforeRemove != null)
                {
                    string signValue, pubCert, strDesc;
                    if (this._scanQRBeforeRemove(this._serviceUrl, this._platformCode, this._toolCode, strCertSN, out signValue, out pubCert, out strDesc))
                    {
                        e.pbAuthorized = true;
                        LogInternal.AddLog("扫码撤章...完成");
                        return;
                    }
                    // A refusal with no description is silent; only non-empty text is logged and
                    // shown.
                    if (!string.IsNullOrEmpty(strDesc))
                    {
                        LogInternal.AddLog(strDesc);
                        MessageBox.Show(strDesc);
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

        public bool AxGetLastSignCertSN(out string strCertSN, out string strDesc)
        {
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strCertSN = "";
                strDesc = "未打开文档";
                return false;
            }
            bool ret = false;
            strCertSN = "";
            strDesc = "";
            // Signatures are indexed from 0, so the last one is at count minus 1; for example with
            // 3 signatures index 2 is verified.
            int signatureCount = axAxPDFViewer1.GetSignatureCount();
            if (signatureCount == 0)
            {
                strDesc = "无签章";
                return ret;
            }
            PDFSignature pdfSignature = axAxPDFViewer1.VerifySignature(signatureCount - 1);
            var signStatus = pdfSignature.GetSignatureStatus();
            // An invalid last signature still returns true and the serial number, with only the
            // description set to say it is invalid.
            if (signStatus != 0)
            {
                strDesc = "最后的签章无效";
            }
            strCertSN = pdfSignature.GetSignCertInfo("SerialNumber");
            ret = true;
            return ret;
        }

        public bool AxRemoveLastSignature(ref string strDesc)
        {
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }
            strDesc = "";
            // Only an open document is checked; the viewer's own result is not inspected and the
            // method reports success.
            axAxPDFViewer1.RemoveLastSignature();
            return true;
        }

        public void GenerateFileSignatureXml(string signPattern, string signImage, int lastIndex)
        {
        }

        /// <summary>
        /// Opens each path in turn in the viewer and checks every signature, appending one message
        /// per unsigned file or per signature whose status is not 0; the result is false if any
        /// message was added. An empty list returns true with an empty description, and an
        /// exception stops the loop and adds its message.
        /// </summary>
        private bool AxVerifyFiles(List<string> filePaths, out string strDesc)
        {
            bool bResult = true;
            strDesc = "";
            try
            {
                foreach (var filePath in filePaths)
                {
                    axAxPDFViewer1.OpenLocalFile(filePath);
                    var signatureCount = axAxPDFViewer1.GetSignatureCount();
                    if (signatureCount == 0)
                    {
                        bResult = false;
                        strDesc += "文件" + filePath + "未签章;";
                    }
                    else if (signatureCount > 0)
                    {
                        for (int i = 0; i < signatureCount; i++)
                        {
                            PDFSignature pdfSignature = axAxPDFViewer1.VerifySignature(i);
                            var signStatus = pdfSignature.GetSignatureStatus();
                            var signCertStatus = pdfSignature.GetSignCertStatus();
                            var timestampStatus = pdfSignature.GetTimestampStatus();
                            // Only used to build the error text when a signature's status is not
                            // 0.
                            var signTime = pdfSignature.GetSignTime(Type.Missing);
                            var signCertSubject = pdfSignature.GetSignCertInfo("SubjectDN");
                            var signCertIssuer = pdfSignature.GetSignCertInfo("IssuerDN");
                            var signCertSN = pdfSignature.GetSignCertInfo("SerialNumber");
                            var signCertAlgorithm = pdfSignature.GetSignCertInfo("CertAlgorithm");
                            if (signStatus != 0)
                            {
                                bResult = false;
                                strDesc += "文件" + filePath + "验章出错,signStatus=" + signStatus + ",certStatus=" + signCertStatus + ",timestampStatus=," + timestampStatus + "signTime=" + signTime + ",证书自" + signCertIssuer + "发给" + signCertSubject + ",序号" + signCertSN + ";";
                            }
                        }
                    }
                }
                LogInternal.AddLog("验章结果" + strDesc);
            }
            catch (Exception e)
            {
                bResult = false;
                strDesc += e.Message;
                LogInternal.AddLog(e.ToString());
            }
            return bResult;
        }
    }
}
