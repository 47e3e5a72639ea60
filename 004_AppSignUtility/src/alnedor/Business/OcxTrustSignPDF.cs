/*
 * Places seal images on a PDF shown in an embedded PDF viewer control, while a mobile app produces
 * the signature value through an HTTP service. A caller builds the object around the viewer,
 * supplies user and QR session data through LoadUserInfo, fetches seals, opens a file and arms
 * placement with LocateSelectedSignImage. The viewer then raises NotifyClickPoint, where the
 * chosen mode places the seal, and NotifySignHash, where the hash is pushed to the service and the
 * signature is polled back. Each signing or removal is also recorded in an XML file beside the
 * PDF. The steps share state through currentSignImage, signFunction, _user, _qRCode and the exit
 * timer, whose Enabled flag marks continuous signing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using App_SignUtility;
using alnedor.Business.Dto;
using alnedor.Business.Vo;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using AxPDFViewerLib;
using PDFViewerLib;
using System.Timers;

namespace alnedor.Business
{
    /// <summary>
    /// 用于自主签章的方法集合
    /// </summary>
    public class OcxTrustSignPDF : IOcxSignPdf
    {
        /// <summary>
        /// Filled by GetSealImageListInfo from the service response; the same list object is handed
        /// back to the caller through the out parameter.
        /// </summary>
        public List<SignImageVo> signImageList;

        /// <summary>
        /// Seal chosen in LocateSelectedSignImage. The click handler, hash handler, XML writer and
        /// continuous-signing relocation all read it, so it must be set before the viewer raises
        /// those events.
        /// </summary>
        public SignImageVo currentSignImage;
        
        /// <summary>
        /// Signing mode settings shared by all handlers. In the click handler, signFunctionNo 1 is
        /// batch, 2 is cross-page and any other value is single-page. Value 3 takes the keyword
        /// path in AxClickToLocateSignImage. The click handler may write firstPage, lastPage and
        /// offSet back into it.
        /// </summary>
        public SignFunction signFunction { get; set; }
        /// <summary>
        /// 退出连续签章状态的定时器
        /// </summary>
        public System.Timers.Timer timerExitStatus { get; set; }
        /// <summary>
        /// 使用 App 扫码的 QRCodeVo
        /// </summary>
        public QRCodeVo _qRCode;
        /// <summary>
        /// _pdfFilePath
        /// </summary>
        public string _pdfFilePath { get; set; }
        /// <summary>
        /// Null means no user has been loaded; most public operations check it first and return
        /// "未登录".
        /// </summary>
        public UserInfoVo _user;

        /// <summary>
        /// The viewer control every call goes through; assigned in AxLoadSettings, so it is null if
        /// that method threw before its first line completed.
        /// </summary>
        AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer1;
        /// <summary>
        /// Starts from GlobalParams in the constructor and is replaced by whatever LoadUserInfo
        /// receives.
        /// </summary>
        private string _serviceUrl;
        /// <summary>
        /// Optional form the exit timer closes, on the form's own thread, when the app reports that
        /// signing has ended.
        /// </summary>
        public Form subform { get; set; }
        /// <summary>
        /// Only LoadUserInfo assigns this; the hash push and the exit notification send it to the
        /// service.
        /// </summary>
        private string _platformCode;
        /// <summary>
        /// Caller-supplied check that runs before the viewer removes a signature. Returning true
        /// authorizes the removal. When it returns false with a non-empty strDesc, that text is
        /// logged and shown.
        /// </summary>
        public delegate bool ScanQRBeforeRemoveSign(string serviceUrl, string platformCode, string strCertSN, out string signValue, out string pubCert,out string strDesc);
        /// <summary>
        /// When this is null, AxLoadSettings never subscribes the removal event, so this class
        /// neither authorizes nor records removals.
        /// </summary>
        private ScanQRBeforeRemoveSign _scanQRBeforeRemove;

        /// <summary>
        /// 开始获取印章列表
        /// </summary>
        public EventHandler OnGetImages { get; set; }
        /// <summary>
        /// 已获取印章列表
        /// </summary>
        public EventHandler OnGottenImages { get; set; }
        /// <summary>
        /// 推送签名hash
        /// </summary>
        public EventHandler OnSetSignHash { get; set; }
        /// <summary>
        /// 开始获取签名值
        /// </summary>
        public EventHandler OnGetSignVal { get; set; }
        /// <summary>
        /// 已获取签名值
        /// </summary>
        public EventHandler OnGottenSignVal { get; set; }
        /// <summary>
        /// 退出签章状态
        /// </summary>
        public EventHandler OnExitSign { get; set; }

        /// <summary>
        /// 初始化类
        /// </summary>
        /// <param name="axAxPDFViewer"></param>
        /// <param name="scanQRBeforeRemove"></param>
        public OcxTrustSignPDF(AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer, ScanQRBeforeRemoveSign scanQRBeforeRemove = null)
        {
            _serviceUrl = GlobalParams.serviceUrl;
            // Must be assigned before AxLoadSettings runs, because that method decides from it
            // whether to subscribe NotifyPreRemoveSignature.
            _scanQRBeforeRemove = scanQRBeforeRemove;

            signFunction = new SignFunction();
            // Polls every 3000 ms once started. Nothing in this class starts it; callers enable it
            // through the public property. Its Enabled flag is also what the open and hash
            // handlers test to decide whether continuous signing is still active.
            timerExitStatus = new System.Timers.Timer();
            timerExitStatus.Interval = 3000;
            timerExitStatus.Elapsed += timerExitStatus_Tick;

            string strDesc;
            // On failure the object is still returned, but its viewer events may not be wired; the
            // reason is logged and shown, and nothing is thrown.
            if (!AxLoadSettings(axAxPDFViewer, out strDesc))
            {
                LogInternal.AddLog("OcxTrustSignPDF.Init:" + strDesc);
                System.Windows.Forms.MessageBox.Show(strDesc);
                return;
            }
        }

        /// <summary>
        /// 初始化可信签章系统框架
        /// </summary>
        /// <param name="axAxPDFViewer"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        private bool AxLoadSettings(AxAxPDFViewer axAxPDFViewer, out string strDesc)
        {
            bool bResult = false;
            strDesc = "";
            try
            {
                axAxPDFViewer1 = axAxPDFViewer;

                // 清楚已有的事件方法列表；可不执行，不影响后面
                FieldInfo field = axAxPDFViewer1.GetType().GetField("NotifyClickPoint", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    field.SetValue(axAxPDFViewer1, null);
                }
                field = axAxPDFViewer1.GetType().GetField("NotifySignHash", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    field.SetValue(axAxPDFViewer1, null);
                }
                field = axAxPDFViewer1.GetType().GetField("NotifyPreRemoveSignature", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    field.SetValue(axAxPDFViewer1, null);
                }

                // 监听签章定位事件函数
                axAxPDFViewer1.NotifyClickPoint += AxPDFViewer1_NotifyClickPoint;

                // 监听签章 hash Base64 编码值事件函数
                axAxPDFViewer1.NotifySignHash += AxPDFViewer1_NotifySignHash;

                // 监听移除签名事件函数
                if (_scanQRBeforeRemove != null)
                    axAxPDFViewer1.NotifyPreRemoveSignature += AxPDFViewer1_NotifyPreRemoveSignature;

                // These are the default viewer settings. AxClickToLocateSignImage switches the
                // external signer to RSA or SM2 before every placement, based on the user's
                // algorithm.
                axAxPDFViewer1.CompatibleWith2ndGenerationKey(false);

                axAxPDFViewer1.SetUseExternalSigner("RSA");
                axAxPDFViewer1.SetSignatureHashAlg("SHA1");
                axAxPDFViewer1.EnableRemoveSignature(2);
                axAxPDFViewer1.EnableSidebar(1);

                bResult = true;
            }
            catch (Exception ex)
            {
                LogInternal.AddLog(ex.ToString());
                // The prefix tells the caller that setup failed, as opposed to a later file or
                // signing error.
                strDesc = "AxLoadSettings异常：" + ex.Message;
            }
            return bResult;
        }
        /// <summary>
        /// 按照指定文件路径打开PDF
        /// </summary>
        /// <param name="pdfFilePath"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool AxOpenLocalPdf(string pdfFilePath, out string strDesc)
        {
            strDesc = "";
            try
            {
                // Reopening the same path returns at once without touching the viewer or re-arming
                // continuous signing. AxCloseFile clears the path so that the same file can be
                // opened again.
                if (pdfFilePath == this._pdfFilePath)
                {
                    return true;
                }
                axAxPDFViewer1.OpenLocalFile(pdfFilePath);
                this._pdfFilePath = pdfFilePath;
                // Continuous signing re-arms only in single-page mode (signFunctionNo 0), and only
                // while the exit timer still runs; SetExitSign stops that timer.
                if (signFunction.isContinueSign && (signFunction.signFunctionNo==0) && timerExitStatus.Enabled)
                {
                    LogInternal.AddLog("连续签章，开始定位下个签章...");
                    // 不知道为什么要延时才能正常执行
                    Thread thread = new Thread(()=> { 
                        Thread.Sleep(100);
                        try
                        {
                            axAxPDFViewer1.Invoke(new MethodInvoker(() => axAxPDFViewer1.ClickToPlaceSignature(currentSignImage.sealImage)));
                        }
                        catch (Exception ex)
                        {
                            LogInternal.AddLog(ex.ToString());
                        }
                    }); 
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                strDesc = ex.Message;
                // When the COM error text carries this HRESULT, the raw message is replaced by a
                // format hint for the user; any other error keeps its own message.
                if(strDesc.Contains("HRESULT:0x8007006E)"))
                {
                    strDesc = "请检查您打开的文件是否时正确格式的PDF文件。";
                }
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

        /// <summary>
        /// 关闭OCX当前打开的PDF文档
        /// </summary>
        /// <returns></returns>
        public void AxCloseFile()
        {
            axAxPDFViewer1.CloseFile();
            // An empty path makes the "未打开文档" guards fail and lets AxOpenLocalPdf reopen a file it
            // just closed.
            _pdfFilePath = "";
        }

        /// <summary>
        /// 将PDF签名信息写到同名XML文件
        /// </summary>
        public void GenerateFileSignatureXml(string signPattern, string signImage, int lastIndex = -1)
        {
            // The record file sits beside the PDF under the same name with an .xml extension, for
            // example D:\a\doc.pdf gives D:\a\doc.xml. Any error is logged and shown rather than
            // thrown, so callers cannot tell whether the record was written.
            try
            {
                string signatureXmlFile = Path.ChangeExtension(_pdfFilePath, ".xml");
                // The match ignores case; the removal handler passes "RemoveSign", and any pattern
                // containing that text takes this branch.
                if (signPattern.ToLower().Contains("removesign"))
                {
                    if (File.Exists(signatureXmlFile))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(signatureXmlFile);
                        XmlElement docRoot = (XmlElement)doc.FirstChild;
                        // If the root holds any child, only the last record is removed. If the
                        // root has no children, a counter attribute is raised: with no attribute
                        // it becomes "1", and "1" becomes "2". The counter is read from
                        // Attributes[0], so RemoveOriginSign must stay the root's first attribute.
                        if (docRoot.LastChild != null) // 撤销单个
                        {
                            docRoot.RemoveChild(docRoot.LastChild);
                        }
                        else if (docRoot.Attributes.Count == 0) // 全部撤销
                        {
                            docRoot.SetAttribute("RemoveOriginSign", "1");
                        }
                        else // 全部撤销
                        {
                            docRoot.SetAttribute("RemoveOriginSign", (Convert.ToInt32(docRoot.Attributes[0].Value) + 1).ToString());
                        }
                        doc.Save(signatureXmlFile);
                    }
                    else
                    {
                        // With no record file yet, a root is created whose removal counter starts
                        // at 1.
                        XmlDocument doc = new XmlDocument();
                        XmlElement docRoot = doc.CreateElement("FileSignatureList");
                        doc.AppendChild(docRoot);
                        if (docRoot.Attributes.Count == 0)
                        {
                            docRoot.SetAttribute("RemoveOriginSign", "1");
                        }
                        else
                        {
                            docRoot.SetAttribute("RemoveOriginSign", (Convert.ToInt32(docRoot.Attributes[0].Value) + 1).ToString());
                        }
                        doc.Save(signatureXmlFile);
                    }

                }
                else
                {
                    // Only the newest signature (index signCnt - 1) is described; with no
                    // signatures in the viewer, nothing is written.
                    int signCnt = axAxPDFViewer1.GetSignatureCount();
                    if (signCnt > 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        XmlElement docRoot;
                        int i_No = 0;
                        // An existing file supplies both the running number (the count of
                        // SignIndex nodes) and lastIndex, which overrides the caller's value.
                        if (File.Exists(signatureXmlFile))
                        {
                            doc.Load(signatureXmlFile);
                            docRoot = (XmlElement)doc.FirstChild;
                            XmlNodeList xmlNodeList = docRoot.SelectNodes("SignInfo/SignIndex");
                            i_No = xmlNodeList.Count;
                            // lastIndex is taken after the last '-' of the final SignIndex. "3-5"
                            // gives 5, and "4" gives 4, because LastIndexOf returns -1 and
                            // Substring(0) keeps the whole text.
                            if (xmlNodeList.Count > 0)
                                lastIndex = Convert.ToInt32(xmlNodeList[xmlNodeList.Count - 1].InnerText.Substring(xmlNodeList[xmlNodeList.Count - 1].InnerText.LastIndexOf("-") + 1)); //获取上次的最后序号
                        }
                        else
                        {
                            docRoot = doc.CreateElement("FileSignatureList");
                            doc.AppendChild(docRoot);
                        }
                        // Verifying the newest signature gives the status, certificate and time
                        // fields written below.
                        PDFSignature pSignature = axAxPDFViewer1.VerifySignature(signCnt - 1);

                        XmlElement newElement = doc.CreateElement("SignInfo");
                        docRoot.AppendChild(newElement);
                        XmlElement newSubElement = doc.CreateElement("No");
                        // No is 1-based: with three earlier records the new one gets 4.
                        newSubElement.InnerText = (i_No + 1).ToString();
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignIndex");
                        // A single new signature is stored as its index and a run as a range. With
                        // lastIndex 2 and signCnt 4 the index is "3"; with lastIndex 2 and signCnt
                        // 6, as after a three-page batch, it is "3-5".
                        if ((lastIndex + 1) == signCnt - 1)
                            newSubElement.InnerText = (signCnt - 1).ToString();  //签章索引
                        else
                            newSubElement.InnerText = (lastIndex + 1).ToString() + "-" + (signCnt - 1).ToString();
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignValueType");
                        // Read from the selected seal, so this branch needs currentSignImage to be
                        // set; the removal branch above does not use it.
                        newSubElement.InnerText = currentSignImage.signTypeValue; //1企业签章（企业私钥签名）;2个人签章（个人私钥签名）;3企业签章带个人私钥签名；4北京自贸区企业印章;
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignPattern"); //15单页签，16骑缝签，17批量签，18移除签名，19关键字签章
                        newSubElement.InnerText = signPattern;  //签章信息
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignImage");
                        newSubElement.InnerText = signImage;
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignatureStatus");
                        //1 签章有效性状态
                        if (pSignature.GetSignatureStatus() == 0)
                        {
                            newSubElement.InnerText = "有效";
                        }
                        else if (pSignature.GetSignatureStatus() == 1)
                        {
                            newSubElement.InnerText = "无效";
                        }
                        else if (pSignature.GetSignatureStatus() == 2)
                        {
                            newSubElement.InnerText = "PDF文档中有格式错误，签名有被攻击的风险";
                        }
                        else if (pSignature.GetSignatureStatus() == -1)
                        {
                            newSubElement.InnerText = "其它错误";
                        }
                        else
                        {
                            newSubElement.InnerText = pSignature.GetSignatureStatus().ToString();
                        }
                        newElement.AppendChild(newSubElement);
                        newSubElement = doc.CreateElement("SignCertStatus");
                        //2 签名证书有效性状态
                        if (pSignature.GetSignCertStatus() == 0)
                        {
                            newSubElement.InnerText = "有效";
                        }
                        else if (pSignature.GetSignCertStatus() == 1)
                        {
                            newSubElement.InnerText = "签名时刻，证书的时间无效";
                        }
                        else if (pSignature.GetSignCertStatus() == 2)
                        {
                            newSubElement.InnerText = "签名者证书不受信任（证书链不完整）";
                        }
                        else if (pSignature.GetSignCertStatus() == -1)
                        {
                            newSubElement.InnerText = "其它错误";
                        }
                        else
                        {
                            newSubElement.InnerText = pSignature.GetSignCertStatus().ToString();
                        }
                        newElement.AppendChild(newSubElement);
                        //3 签名时刻 
                        newSubElement = doc.CreateElement("SignTime");
                        // Type.Missing leaves the COM method's optional argument out.
                        newSubElement.InnerText = pSignature.GetSignTime(Type.Missing);
                        newElement.AppendChild(newSubElement);
                        // Certificate details are written only when the signature status is 0.
                        // Each element name doubles as the key passed to GetSignCertInfo.
                        if (pSignature.GetSignatureStatus() == 0)
                        {
                            //4.1 签名者证书信息摘要 //4.2 签名者证书序列号 //4.3 签名者证书有效期起始时间 //4.4 签名者证书有效期终止时间 
                            //4.5 签名者证书算法名称 //4.6 签名者证书byte数据，可进行签名值验证
                            // 如果只是验签，以下就可以省略了
                            string signCertInfo;
                            signCertInfo = "SubjectCN";
                            newSubElement = doc.CreateElement(signCertInfo); //证书主题
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "SubjectDN";
                            newSubElement = doc.CreateElement(signCertInfo); //证书主题
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "IssuerDN";
                            newSubElement = doc.CreateElement(signCertInfo); //证书发布者信息
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "SerialNumber";
                            newSubElement = doc.CreateElement(signCertInfo); //证书序列号
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "ValidFrom";
                            newSubElement = doc.CreateElement(signCertInfo); //证书有效期起始时间
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "ValidTo";
                            newSubElement = doc.CreateElement(signCertInfo); //证书有效期截止时间
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "CertAlgorithm";
                            newSubElement = doc.CreateElement(signCertInfo); //证书算法类型
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                            signCertInfo = "CertContent";
                            newSubElement = doc.CreateElement(signCertInfo); //时间戳证书
                            newSubElement.InnerText = pSignature.GetSignCertInfo(signCertInfo);
                            newElement.AppendChild(newSubElement);
                        }
                        // The whole document is rewritten on every call, keeping earlier records.
                        doc.Save(signatureXmlFile);
                    }
                }
            }
            catch(Exception ex)
            {
                LogInternal.AddLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
            
        }

        /// <summary>
        /// 加载用户信息
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="platformCode"></param>
        /// <param name="qRCodeVo"></param>
        /// <param name="userInfoVo"></param>
        /// <returns></returns>
        public void LoadUserInfo(string serviceUrl, string platformCode, QRCodeVo qRCodeVo, UserInfoVo userInfoVo,string strEmpty)
        {
            // All four values are read later by the seal, placement, hash and exit calls, so this
            // must run before them; _qRCode in particular is dereferenced without a null check.
            _serviceUrl = serviceUrl;
            _platformCode = platformCode;
            _qRCode = qRCodeVo;
            _user = userInfoVo;
        }

        /// <summary>
        /// 加载用户印章列表
        /// </summary>
        /// <returns></returns>
        public bool GetSealImageListInfo(out List<SignImageVo> signImages,out string strDesc)
        {
            // OnGetImages and OnGottenImages are raised as a pair on every path, including the
            // not-logged-in return, so UI busy states can rely on the second one.
            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetImages, this, null);

            signImages = new List<SignImageVo>();
            // Without a user, the caller gets an empty list and false.
            if (_user == null)
            {
                strDesc = "未登录";
                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
                return false;
            }
            SignImageListDto dto = new SignImageListDto();
            dto.idCardMD5 = _user.idCardMd5;
            dto.legalCode = _user.legalCode;
            dto.accessToken = _user.accessToken;
            dto.certBelongType = _user.certBelongType;
            dto.personalTransactionCode = _user.personalTransactionCode;
            dto.unifiedTransactionCode = _user.unifiedTransactionCode;
            // Needs _qRCode from LoadUserInfo; a missing session object throws here.
            dto.PId = _qRCode.pid;
            // The service fills the field, and the same list is then returned to the caller.
            bool bUpdateSealImg = HttpRequestManager.GetSealImageListInfo(_serviceUrl, dto, out signImageList, out strDesc);
            if (bUpdateSealImg)
            {
                signImages = signImageList;
                // An empty or null list still returns true, with strDesc set to "没有可选印章"; callers
                // must check the count or the text.
                if ((signImages == null) || (signImages.Count <= 0))
                {
                    strDesc = "没有可选印章";
                }

            }

            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenImages, this, null);
            return bUpdateSealImg;
        }
        /// <summary>
        /// 定位选中的印章（到指定位置）
        /// </summary>
        /// <param name="signImage"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool LocateSelectedSignImage(SignImageVo signImage, out string strDesc)
        {
            // Both guards run before currentSignImage changes, so a rejected call keeps the
            // previous seal.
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
            // Set before arming, because the click and hash events raised afterwards read this
            // seal.
            currentSignImage = signImage;
            return AxClickToLocateSignImage(_user.algorithmType, _user.pubCert, currentSignImage.sealImage, out strDesc);
        }

        /// <summary>
        /// 定位到关键字位置然后进行签章
        /// </summary>
        /// <param name="algorithmType"></param>
        /// <param name="pubCert"></param>
        /// <param name="sealImage"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        internal bool AxClickToLocateSignImage(string algorithmType, string pubCert, string sealImage, out string strDesc)
        {
            strDesc = "";
            try
            {
                // 定位签名位置
                if (algorithmType == "01")  //RSA
                {
                    axAxPDFViewer1.SetUseExternalSigner("RSA");
                }
                else  //SM2
                {
                    // 调用外部签名
                    if (string.IsNullOrWhiteSpace(pubCert))
                    {
                        strDesc = "SM2获取PubCert为空！";
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    axAxPDFViewer1.SetUseExternalSigner("SM2", pubCert, "");
                }

                // Keyword mode signs at once from search hits, without a mouse click, and writes
                // its own XML record; other modes record in the click handler.
                if (signFunction.signFunctionNo == 3) //关键字签章
                {
                    // 取文档中已有签章数量
                    int signCnt = axAxPDFViewer1.GetSignatureCount();
                    string keyWord = "关键字:" + signFunction.pdfSignKeyWord;
                    // 1. 查找关键字并定位
                    int keywordNo = axAxPDFViewer1.FindKeyword(signFunction.pdfSignKeyWord, true);
                    if (keywordNo <= 0)
                    {
                        strDesc = "关键字签章文档未找到关键字:keywordNo=" + keywordNo.ToString();
                        LogInternal.AddLog(strDesc);
                        return false;
                    }
                    // Each loop pass reassigns this from hit 0 onward, so the signing call below
                    // uses the last hit. With hits on pages 1, 2 and 4, all three positions are
                    // queued and the call receives the page-4 hit.
                    FindResult pFindResult = axAxPDFViewer1.GetFindResult(0);
                    for (int i = 0; i < keywordNo; i++)
                    {
                        pFindResult = axAxPDFViewer1.GetFindResult(i);
                        axAxPDFViewer1.AddSignaturePosition(pFindResult.pageNo, pFindResult.x0, pFindResult.y0);

                        // The accumulated hit list becomes the SignPattern text in the XML record.
                        keyWord += ";(page:" + pFindResult.pageNo.ToString() + ",x:" + pFindResult.x0.ToString() + ",y:" + pFindResult.y0.ToString() + ")";
                    }

                    // 页面位置定位 签名   
                    axAxPDFViewer1.SignFile_Image(pFindResult.pageNo, pFindResult.x0, pFindResult.y0, sealImage);
                    GenerateFileSignatureXml(keyWord, sealImage, signCnt >= 0 ? signCnt - 1 : -1);
                }
                else
                {
                    // 设置签名印章的Image。由外部签章服务提供，如A系统PC客户端、A系统APP。
                    axAxPDFViewer1.ClickToPlaceSignature(sealImage);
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

        /// <summary>
        /// 鼠标定位页函数 获取鼠标点的相应页和页中坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxPDFViewer1_NotifyClickPoint(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifyClickPointEvent e)
        {
            // Page and coordinates are declared outside the try so the catch can report where
            // placement failed. The page defaults to 1 until the viewer is read.
            string strDesc;
            int iPosX = 0;
            int iPosY = 0;
            int iPageNo = 1;
            try
            {
                //读取印章文件
                string signImage = currentSignImage.sealImage;
                // Click coordinates are truncated to whole numbers for logging, the pattern text
                // and SignFile_Image; batch positions use the float values.
                iPosX = (int)e.x;
                iPosY = (int)e.y;
                iPageNo = axAxPDFViewer1.GetCurrentPageNo();
                LogInternal.AddLog("鼠标定位：P" + iPageNo.ToString() + "(" + iPosX.ToString() + "," + iPosY.ToString() + ")");
                // Zero means "whole document": an unset range becomes page 1 through the page
                // count. The values are written into the shared settings and stay there for later
                // clicks.
                if (signFunction.firstPage == 0)
                {
                    signFunction.firstPage = 1;
                }
                if (signFunction.lastPage == 0)
                {
                    signFunction.lastPage = axAxPDFViewer1.GetPageCount();
                }
                string signPattern = "";

                // Taken before signing and passed as lastIndex, so the XML record covers every
                // signature this click adds.
                int sigCount = axAxPDFViewer1.GetSignatureCount();

                if (signFunction.signFunctionNo == 1)   //批量签章
                {
                    // An inverted range stops here with a message only; no signature, no XML
                    // record and no exit from signing state.
                    if (signFunction.firstPage > signFunction.lastPage)
                    {
                        MessageBox.Show("批量签，起始页" + signFunction.firstPage.ToString() + "大于结尾页" + signFunction.lastPage.ToString());
                        return;
                    }
                    // Each page gets a queued position at the click point. A coordinate at or past
                    // that page's size is pulled 60 units inside it; for example, x 620 on a page
                    // 595 wide becomes 535.
                    for (int i = signFunction.firstPage; i <= signFunction.lastPage; i++)
                    {
                        float pageWidth = axAxPDFViewer1.GetPageWidth(i);
                        float pageHeight = axAxPDFViewer1.GetPageHeight(i);
                        float iPageX = e.x;
                        float iPageY = e.y;
                        if (e.x >= pageWidth)
                        {
                            iPageX = pageWidth - 60;
                        }
                        if (e.y >= pageHeight)
                        {
                            iPageY = pageHeight - 60;
                        }
                        // After the loop this equals lastPage, so SignFile_Image receives the last
                        // page of the range with the truncated click point.
                        iPageNo = i;
                        axAxPDFViewer1.AddSignaturePosition(i, iPageX, iPageY);
                    }

                    signPattern += "批量签;(page:" + signFunction.firstPage.ToString()
                        + "-" + signFunction.lastPage.ToString()
                        + ",x:" + iPosX.ToString()
                        + ",y:" + iPosY.ToString() + ")";

                    // 页面位置定位 签名
                    axAxPDFViewer1.SignFile_Image(iPageNo, iPosX, iPosY, signImage);
                }
                else if (signFunction.signFunctionNo == 2)  //骑缝签章
                {
                    // Top-bottom cross-page seals (crossType 4) take the click's x as the offset;
                    // the other types take y.
                    if (signFunction.crossType == 4) //上下骑缝
                    {
                        signFunction.offSet = iPosX;
                        signPattern += "骑缝签:上下骑缝;(page:" + signFunction.firstPage.ToString()
                            + "-" + signFunction.lastPage.ToString()
                            + ",x:" + iPosX.ToString()
                            + ",pieceSize:" + signFunction.firstSize.ToString()
                            + "-" + signFunction.lastSize.ToString()
                            + ",isPrintDouble:" + signFunction.isPrintDouble.ToString()
                            + ")";
                    }
                    else  //左右骑缝
                    {
                        signFunction.offSet = iPosY;
                        if (signFunction.crossType == 1) //右骑缝
                        {
                            signPattern += "骑缝签:右骑缝;(page:" + signFunction.firstPage.ToString()
                            + "-" + signFunction.lastPage.ToString()
                            + ",y:" + iPosY.ToString()
                            + ",firstSize:" + signFunction.firstSize.ToString()
                            + ",lastSize:" + signFunction.lastSize.ToString()
                            + ",isPrintDouble:" + signFunction.isPrintDouble.ToString()
                            + ")";
                        }
                        else if (signFunction.crossType == 2) //左右骑缝
                        {
                            signPattern += "骑缝签:左右骑缝;(page:" + signFunction.firstPage.ToString()
                            + "-" + signFunction.lastPage.ToString()
                            + ",y:" + iPosY.ToString()
                            + ",pieceSize:" + signFunction.firstSize.ToString()
                            + "-" + signFunction.lastSize.ToString()
                            + ",isPrintDouble:" + signFunction.isPrintDouble.ToString()
                            + ")";
                        }
                        else if (signFunction.crossType == 3) //左骑缝
                        {
                            signPattern += "骑缝签:左骑缝;(page:" + signFunction.firstPage.ToString()
                            + "-" + signFunction.lastPage.ToString()
                            + ",y:" + iPosY.ToString()
                            + ",firstSize:" + signFunction.firstSize.ToString()
                            + ",lastSize:" + signFunction.lastSize.ToString()
                            + ",isPrintDouble:" + signFunction.isPrintDouble.ToString()
                            + ")";
                        }
                    }

                    // The offset chosen above is stored in signFunction first, because this call
                    // reads every parameter from those shared settings.
                    axAxPDFViewer1.SignCrossPageSeal(signFunction.crossType, signImage, signFunction.firstPage, signFunction.lastPage, signFunction.firstSize, signFunction.lastSize, signFunction.offSet, signFunction.isPrintDouble);
                }
                else    //单页章
                {
                    signPattern += "单页签;(page:" + iPageNo.ToString() + ",x:" + iPosX.ToString() + ",y:" + iPosY.ToString() + ")";

                    // 页面位置定位 签名                   
                    axAxPDFViewer1.SignFile_Image(iPageNo, iPosX, iPosY, signImage);

                }
                // One record is appended for whichever mode ran; the batch and cross-page patterns
                // describe the whole page range.
                GenerateFileSignatureXml(signPattern, signImage, sigCount >= 0 ? sigCount - 1 : -1);
            }
            catch (Exception ex)
            {
                // Any failure first leaves signing state, then logs. A stack trace through
                // AddSignaturePosition shows the page and its size; errors whose text carries the
                // listed code are not shown to the user.
                SetExitSign(out strDesc);

                LogInternal.AddLog(ex.ToString());
                if (ex.StackTrace.Contains("AddSignaturePosition"))
                {
                    MessageBox.Show("签章位置异常，更换签章位置或调整文件版式：在第" + iPageNo.ToString() + "页定位坐标(" + iPosX.ToString() + "," + iPosY.ToString() + ")，页面大小" + axAxPDFViewer1.GetPageWidth(iPageNo) + "x" + axAxPDFViewer1.GetPageHeight(iPageNo));
                }
                else if (!ex.Message.Contains("0xA0071107"))  //跳过不需要骑缝签的页
                {
                    MessageBox.Show(ex.Message);
                }

            }

        }

        /// <summary>
        /// 获取base64签名hash值，通知可信签章系统框架
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxPDFViewer1_NotifySignHash(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifySignHashEvent e)
        {
            // The viewer waits for this handler to fill e.pstrRetSignature. The handler blocks its
            // thread while it polls, sleeping between requests.
            string strDesc;
            try
            {
                LogInternal.AddLog("开始推送hash...");
                string hashCode = e.strBase64Hash;

                InvokeHelper.InvokeEvent(axAxPDFViewer1, OnSetSignHash, this, null);
                //保存签名值
                string tid;
                SetSignHashDto setSignHashDto = new SetSignHashDto();
                setSignHashDto.accessToken = _user.accessToken;
                // signKey目前默认为"AH-0001" signOriVal使用hash值
                setSignHashDto.hashCodeList = "[{\"signKey\":\"AH-0001\",\"signOriVal\":\"" + hashCode + "\"}]";
                setSignHashDto.personalTransactionCode = _user.personalTransactionCode;
                setSignHashDto.PId = _qRCode.pid;
                setSignHashDto.platformCode = _platformCode;
                setSignHashDto.sealBelong = currentSignImage.sealBelong;
                setSignHashDto.sealImageType = currentSignImage.sealImageType;
                setSignHashDto.sealId = currentSignImage.sealToOrgId;
                // "01" tells the service the session continues after this seal; "00" marks a
                // single seal.
                setSignHashDto.signContinued = signFunction.isContinueSign ? "01" : "00";
                setSignHashDto.unifiedTransactionCode = _user.unifiedTransactionCode;
                setSignHashDto.userType = _user.userType;
                if (HttpRequestManager.SetSignHashListToAppService(_serviceUrl, setSignHashDto, out tid, out strDesc))
                {
                    LogInternal.AddLog("开始获取签名值...");
                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGetSignVal, this, null);
                    // The transaction id returned by the push is kept in the shared QR object and
                    // used as the key for polling.
                    _qRCode.tid = tid;
                    string signValueNew = "";
                    SignValueListVo signValueListResult;
                    // Each pass sleeps 2 seconds and then polls. After five empty polls (about 10
                    // seconds) the user is asked; Yes resets the counter for five more, while No
                    // exits signing state and returns without a signature.
                    int repeatTime = 0;
                    do
                    {
                        repeatTime++;
                        if(repeatTime>5)
                        {
                            if(DialogResult.Yes == MessageBox.Show("获取签名超时，请确认APP界面处于签章状态。继续获取选择“是”，取消当前签章动作选择“否”，请选择？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                            {
                                repeatTime = 0;
                            }
                            else
                            {
                                SetExitSign(out strDesc);
                                return;
                            }
                        }

                        Thread.Sleep(2000);
                        if (HttpRequestManager.GetSignValue(_serviceUrl, new SignValueDto { tId = _qRCode.tid }, out signValueListResult, out strDesc))
                        {
                            // A non-blank first result ends the loop; an empty list or blank value
                            // keeps it polling.
                            if (signValueListResult.signValueResults.Count > 0 && !string.IsNullOrWhiteSpace(signValueListResult.signValueResults[0]))
                            {
                                signValueNew = signValueListResult.signValueResults[0];
                            }
                        }
                        else
                        {
                            // A failed request ends the wait at once and exits signing state,
                            // unlike the helper GetSignValue, which retries.
                            LogInternal.AddLog(strDesc);
                            MessageBox.Show(strDesc);
                            SetExitSign(out strDesc);                                
                            return;
                        }
                    } while (string.IsNullOrWhiteSpace(signValueNew));

                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnGottenSignVal, this, null);

                    //返回签名值
                    e.pstrRetSignature = signValueNew;

                    LogInternal.AddLog("完成合章");

                    // While continuous signing is active, the same seal is armed again for the
                    // next click; otherwise signing state ends after this one seal.
                    if (signFunction.isContinueSign && (signFunction.signFunctionNo == 0) && timerExitStatus.Enabled)
                    {
                        LogInternal.AddLog("连续签章，开始定位下个签章...");
                        if(!AxClickToLocateSignImage(_user.algorithmType, _user.pubCert, currentSignImage.sealImage, out strDesc))
                        {
                            LogInternal.AddLog(strDesc);
                            MessageBox.Show(strDesc);
                            SetExitSign(out strDesc);
                            return;
                        }
                    }
                    else
                    {
                        SetExitSign(out _);
                    }
                }
                else
                {
                    LogInternal.AddLog(strDesc);
                    MessageBox.Show(strDesc);
                    SetExitSign(out _);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing user, session or seal, exits signing state
                // before the message is shown.
                SetExitSign(out strDesc);

                LogInternal.AddLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on a timer thread every 3 seconds. Exit value "01" or exitType "12" from the
        /// service stops polling, raises OnExitSign, closes the optional subform on its own thread
        /// and resets the viewer's pending placement.
        /// </summary>
        private void timerExitStatus_Tick(object sender, EventArgs e)
        {
            if (HttpRequestManager.GetIsExitSignCntn(_serviceUrl, new ExitSignStatusDto { PId=_qRCode.pid }, out ExitSignStatusVo exitSignStatusVo, out string strDesc))
            {
                if (exitSignStatusVo.exit == "01" || exitSignStatusVo.exitType=="12")
                {
                    timerExitStatus.Stop();

                    InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);

                    if(subform!=null)
                    {
                        InvokeHelper.Invoke(subform, new MethodInvoker(() => {
                            subform.Close();
                            subform = null;
                        }));
                    }
                    //可信签章系统框架（之前的QRCodeSignature已经退出进入可信签章系统框架）
                    if (AxResetMouseAction(out strDesc))
                    {
                        // The app's own message is preferred; a blank message gets the default
                        // text.
                        if (string.IsNullOrEmpty(exitSignStatusVo.msg))
                        {
                            strDesc = "APP端退出签章状态";
                        }
                        else
                        {
                            strDesc = exitSignStatusVo.msg;
                        }
                    }
                }
            }
            // While polling continues, error text from the status call is only logged.
            if(!string.IsNullOrEmpty(strDesc))
            {
                // After the timer is stopped, Enabled is false, so the final exit text appears in
                // a message box.
                if (timerExitStatus.Enabled)
                    LogInternal.AddLog(strDesc);
                else
                    MessageBox.Show(strDesc);
            }
        }

        /// <summary>
        /// 退出签章状态
        /// </summary>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool SetExitSign(out string strDesc)
        {
            // With no user or no open document this returns before stopping the timer, so polling
            // and continuous signing continue.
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

            // Stopping the timer first makes the continuous-signing checks in the open and hash
            // handlers see Enabled as false.
            timerExitStatus.Stop();

            InvokeHelper.InvokeEvent(axAxPDFViewer1, OnExitSign, this, null);

            bool bResult = false;
            //可信签章系统框架
            if (AxResetMouseAction(out strDesc))
            {
                if (HttpRequestManager.SetExitSignCntn(_serviceUrl, new SetExitSignStatusDto { accessToken = _user.accessToken, PId = _qRCode.pid, platformCode = _platformCode }, out string value, out strDesc))
                {
                    strDesc = "退出连续签章成功";
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Runs the same guards and steps as SetExitSign, in the same order, with the same results.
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

            bool bResult = false;
            //可信签章系统框架
            if (AxResetMouseAction(out strDesc))
            {
                if (HttpRequestManager.SetExitSignCntn(_serviceUrl, new SetExitSignStatusDto { accessToken = _user.accessToken, PId = _qRCode.pid, platformCode = _platformCode }, out string value,out strDesc))
                {
                    strDesc = "退出连续签章成功";
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Cancels any armed placement in the viewer and turns a control exception into false with
        /// its message.
        /// </summary>
        internal bool AxResetMouseAction(out string strDesc)
        {
            strDesc = "";
            try
            {
                axAxPDFViewer1.ResetMouseAction();
            }
            catch(Exception ex)
            {
                strDesc = ex.Message;
                LogInternal.AddLog(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 移除签名函数  本函数只包含二维码身份认证信息交换的代码，完整的身份认证需要其他认证逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxPDFViewer1_NotifyPreRemoveSignature(object sender, AxPDFViewerLib._IAxPDFViewerEvents_NotifyPreRemoveSignatureEvent e)
        {
            // The viewer passes the certificate serial number of the signature being removed.
            // Removal goes ahead only if the callback returns true, and in that case it is
            // recorded in the XML before returning.
            try
            {
                LogInternal.AddLog("扫码撤章...");
                string strCertSN = e.strCertSN;
                if (_scanQRBeforeRemove != null)
                {
                    if (_scanQRBeforeRemove.Invoke(_serviceUrl, _platformCode, strCertSN, out string signValue, out string pubCert,out string strDesc))
                    {
                        e.pbAuthorized = true;
                        GenerateFileSignatureXml("RemoveSign", "", -1);
                        LogInternal.AddLog("扫码撤章...完成");
                        return;
                    }
                    if(!string.IsNullOrEmpty(strDesc))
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
            // Reached on every path except success, so an exception, a declined callback or a
            // missing callback all refuse the removal.
            e.pbAuthorized = false;
        }

        /// <summary>
        /// 获取文档最后一次签章的证书序列号
        /// </summary>
        /// <param name="strCertSN"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool AxGetLastSignCertSN(out string strCertSN, out string strDesc)
        {
            // Returns true and the serial number even when the last signature fails verification;
            // strDesc then carries the warning.
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strCertSN = "";
                strDesc = "未打开文档";
                return false;
            }
            bool bResult = false;
            strCertSN = "";
            strDesc = "";
            int sigCount = axAxPDFViewer1.GetSignatureCount();
            if (sigCount == 0)
            {
                strDesc = "无签章";
                return bResult;
            }
            // Signatures are indexed from 0, so sigCount - 1 is the newest.
            PDFSignature pSignature = axAxPDFViewer1.VerifySignature(sigCount - 1);
            if (pSignature.GetSignatureStatus() != 0)
            {
                strDesc = "最后的签章无效";
            }
            strCertSN = pSignature.GetSignCertInfo("SerialNumber");
            bResult = true;
            return bResult;
        }


        /// <summary>
        /// 移除文档最后一次签章的证书序列号 V3.1_2版本（之前版本通过RemoveSignature({int index})移除）
        /// </summary>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        public bool AxRemoveLastSignature(ref string strDesc)
        {
            // strDesc is only cleared once a document is open; the viewer removes its newest
            // signature with no index given.
            if (string.IsNullOrEmpty(_pdfFilePath))
            {
                strDesc = "未打开文档";
                return false;
            }
            strDesc = "";
            axAxPDFViewer1.RemoveLastSignature();
            return true;
        }

        

        /// <summary>
        /// 验证PDF文件签章有效性
        /// </summary>
        /// <param name="filePaths"></param>
        /// <param name="strDesc"></param>
        /// <returns></returns>
        private bool AxVerifyFiles(List<string> filePaths, out string strDesc)
        {
            // Starts true and turns false for any unsigned file or any signature with nonzero
            // status. Messages pile up separated by ';'. An empty list returns true with no text.
            bool bResult = true;
            strDesc = "";
            //循环判断，若文件数量大于0，则顺序检查每个文件的签名状态
            try
            {
                foreach (var filePath in filePaths)
                {
                    // Each file replaces the viewer's current document, and _pdfFilePath is not
                    // updated to match.
                    axAxPDFViewer1.OpenLocalFile(filePath);
                    int sigCount = axAxPDFViewer1.GetSignatureCount();
                    if (sigCount == 0)
                    {
                        bResult = false;
                        strDesc += "文件" + filePath + "未签章;";
                    }
                    else if (sigCount > 0)
                    {
                        for (int k = 0; k < sigCount; k++)
                        {
                            //获取签名状态
                            // 此段获取签名状态代码仅用于证书对接测试时方便检查数据
                            PDFSignature pSignature = axAxPDFViewer1.VerifySignature(k);
                            int nSignStatus = pSignature.GetSignatureStatus();
                            int nSignCertStatus = pSignature.GetSignCertStatus();
                            int nTimestampStatus = pSignature.GetTimestampStatus();
                            string signTime = pSignature.GetSignTime(Type.Missing);
                            string subjectDN = pSignature.GetSignCertInfo("SubjectDN");
                            string issuerDN = pSignature.GetSignCertInfo("IssuerDN");
                            string serialNumber = pSignature.GetSignCertInfo("SerialNumber");
                            string algorithmOID = pSignature.GetSignCertInfo("CertAlgorithm");
                            if (nSignStatus != 0)
                            {
                                bResult = false;
                                strDesc += "文件"+ filePath+ "验章出错,signStatus=" + nSignStatus.ToString()+ ",certStatus=" + nSignCertStatus.ToString()+ ",timestampStatus=," + nTimestampStatus.ToString() 
                                    + "signTime=" + signTime +",证书自"+ issuerDN + "发给" + subjectDN + ",序列号"+ serialNumber + ";";
                            }
                        }
                    }
                }
                //显示出错信息
                LogInternal.AddLog("验章结果" + strDesc);

            }
            catch (Exception ex)
            {
                // An exception stops the remaining files and appends its message to the text
                // gathered so far.
                bResult = false;
                strDesc += ex.Message;
                LogInternal.AddLog(ex.ToString());
            }
            return bResult;
        }

        /// <summary>
        /// 调用应用服务的合章
        /// </summary>
        /// <param name="hashCode"></param>
        /// <returns></returns>
        private string SetSignHashListToAppService(string hashCode)
        {
            // Builds the same hash request as the NotifySignHash handler on a pool thread and
            // blocks until it finishes. On failure the message is shown and signing state is
            // exited, but the returned id is still whatever the service call produced.
            string tidNew;
            string strDesc;
            SetSignHashDto setSignHashDto = new SetSignHashDto();
            Task<string> task = Task.Run(() =>
            {
                //保存签名值
                setSignHashDto.accessToken = _user.accessToken;
                // signKey目前默认为"AH-0001" signOriVal使用hash值
                setSignHashDto.hashCodeList = "[{\"signKey\":\"AH-0001\",\"signOriVal\":\"" + hashCode + "\"}]";
                setSignHashDto.personalTransactionCode = _user.personalTransactionCode;
                setSignHashDto.PId = _qRCode.pid;
                setSignHashDto.platformCode = _platformCode;
                setSignHashDto.sealBelong = currentSignImage.sealBelong;
                setSignHashDto.sealImageType = currentSignImage.sealImageType;
                setSignHashDto.sealId = currentSignImage.sealToOrgId;
                setSignHashDto.signContinued = signFunction.isContinueSign ? "01" : "00"; //01
                setSignHashDto.unifiedTransactionCode = _user.unifiedTransactionCode;
                setSignHashDto.userType = _user.userType;

                if (!HttpRequestManager.SetSignHashListToAppService(_serviceUrl, setSignHashDto, out tidNew, out strDesc))
                {
                    LogInternal.AddLog(strDesc);
                    MessageBox.Show(strDesc);
                    SetExitSign(out _);
                }

                return tidNew;
            });
            // Wait rethrows a failure inside the task wrapped in an AggregateException.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// 获取签名值
        /// </summary>
        /// <returns></returns>
        private string GetSignValue()
        {
            // Polls every 2 seconds on a pool thread until the first result is non-blank. There is
            // no attempt limit, and failed requests are simply retried, so the caller blocks on
            // Wait until a value arrives.
            SignValueListVo signValueListVo;
            string strDesc;
            string signValue = "";
            Task<string> task = Task.Run(() =>
            {
                //保存签名值
                do
                {
                    Thread.Sleep(2000);
                    if (HttpRequestManager.GetSignValue(_serviceUrl, new SignValueDto { tId = _qRCode.tid }, out signValueListVo, out strDesc))
                    {
                        if (signValueListVo.signValueResults.Count > 0 && !string.IsNullOrWhiteSpace(signValueListVo.signValueResults[0]))
                        {
                            signValue = signValueListVo.signValueResults[0];
                        }
                    }

                } while (string.IsNullOrWhiteSpace(signValue));

                return signValue;
            });
            task.Wait();
            return task.Result;
        }

    }
}
