namespace TorveRex.Bizlogic.global
{
    public partial class BasicDB
    {
        /// <summary>
        /// 注册表地址2 SWB_RegLocation2
        /// </summary>
        public string SWB_RegLocation2 { get { return asb; } set { asb = value; } }
        /// <summary>
        /// guid SWB_SoftGuid
        /// </summary>
        public string SWB_SoftGuid { get { return asc; } set { asc = value; } }
        /// <summary>
        /// 工程经济专项检测行业 EconCheckSupportXMType
        /// </summary>
        public string EconCheckSupportXMType { get { return asd; } set { asd = value; } }
        /// <summary>
        /// 设计条件单位的资质范围 ZiZhiCodes
        /// </summary>
        public string ZiZhiCodes { get { return ase; } set { ase = value; } }
        /// <summary>
        /// 销售报表隐藏业绩 HidePMYeJiSelector
        /// </summary>
        public bool HidePMYeJiSelector { get { return asf; } set { asf = value; } }

        /// <summary>
        /// 指数区域
        /// </summary>
        public string ZhQ_AreaName { get { return asg; } set { asg = value; } }
        /// <summary>
        /// 指数区域代码
        /// </summary>
        public string ZhQ_AreaCode { get { return ash; } set { ash = value; } }
        /// <summary>
        /// 省级行政区代码
        /// </summary>
        public string ZhQ_ProvinceCode { get { return asi; } set { asi = value; } }
        /// <summary>
        /// 区域guid
        /// </summary>
        public string ZhQ_Guid { get { return asj; } set { asj = value; } }
        /// <summary>
        /// 抽查使用的版本检测方式
        /// </summary>
        public string VipCheckFunction { get { return ask; } set { ask = value; } }

        /// <summary>
        /// 编制通应用程序名
        /// </summary>
        public string BZT_AppName { get { return m_BZT_AppName; } set { m_BZT_AppName = value; } }
        /// <summary>
        /// BZT_AppName_Frame
        /// </summary>
        public string BZT_AppName_Frame { get { return asl; } set { asl = value; } }
        /// <summary>
        /// BZT_AppUrl
        /// </summary>
        public string BZT_AppUrl { get { return m_BZT_AppUrl; } set { m_BZT_AppUrl = value; } }
        /// <summary>
        /// H5_SignTip
        /// </summary>
        public string H5_SignTip { get { return asm; } set { asm = value; } }
        /// <summary>
        /// NeedLogUseRecord
        /// </summary>
        public bool NeedLogUseRecord { get { return asn; } set { asn = value; } }
        /// <summary>
        /// PostHardInfo
        /// </summary>
        public bool PostHardInfo { get { return m_PostHardInfo; } set { m_PostHardInfo = value; } }
        /// <summary>
        /// IfShowCustomerPM
        /// </summary>
        public bool IfShowCustomerPM { get { return m_IfShowCustomerPM; } set { m_IfShowCustomerPM = value; } }
        /// <summary>
        /// IsShowCAMode
        /// </summary>
        public bool IsShowCAMode { get { return m_IsShowCAMode; } set { m_IsShowCAMode = value; } }
        /// <summary>
        /// IsShowHomepageNotice
        /// </summary>
        public bool IsShowHomepageNotice { get { return m_IsShowHomepageNotice; } set { m_IsShowHomepageNotice = value; } }
        /// <summary>
        /// IsFastMakeBS
        /// </summary>
        public string IsFastMakeBS { get { return m_IsFastMakeBS; } set { m_IsFastMakeBS = value; } }
        /// <summary>
        /// GetFastMakeUrl
        /// </summary>
        public string GetFastMakeUrl { get { return aso; } set { aso = value; } }
        /// <summary>
        /// Fast_RestUrl
        /// </summary>
        public string Fast_RestUrl { get { return asp; } set { asp = value; } }
        /// <summary>
        /// OptimizeFormatVersion
        /// </summary>
        public string OptimizeFormatVersion { get { return asq; } set { asq = value; } }
        /// <summary>
        /// HideSaveAsEtbp
        /// </summary>
        public bool HideSaveAsEtbp { get { return asr; } set { asr = value; } }
        /// <summary>
        /// EnableFormatSetting
        /// </summary>
        public bool EnableFormatSetting { get { return ass; } set { ass = value; } }
        /// <summary>
        /// EnableAutobakSetting
        /// </summary>
        public bool EnableAutobakSetting { get { return m_EnableAutobakSetting; } set { m_EnableAutobakSetting = value; } }
        /// <summary>
        /// IsNeedRelate
        /// </summary>
        public bool IsNeedRelate { get { return ast; } set { ast = value; } }

        /// <summary>
        /// NeedShowLastLoginTime
        /// </summary>
        public bool NeedShowLastLoginTime { get { return m_NeedShowLastLoginTime; } set { m_NeedShowLastLoginTime = value; } }

        /// <summary>
        /// SmartSignPageRange
        /// </summary>
        public string SmartSignPageRange { get { return asu; } set { asu = value; } }

        /// <summary>
        /// Reads and writes pass straight through to the field asv with no check and no change
        /// event, so a new value is only seen by code that reads the property again afterwards.
        /// </summary>
        public bool H5HideLogo { get { return asv; } set { asv = value; } }

        /// <summary>
        /// Kept in its own field (asw), separate from IsCheckCompanyNameBind
        /// (m_IsCheckCompanyNameBind), so setting one of these two flags never changes the other.
        /// BSCheckExcludeFilter is likewise stored on its own.
        /// </summary>
        public bool EnableBSCheckCompanyNameLimit { get { return asw; } set { asw = value; } }
        /// <summary>
        /// IsCheckCompanyNameBind
        /// </summary>
        public bool IsCheckCompanyNameBind { get { return m_IsCheckCompanyNameBind; } set { m_IsCheckCompanyNameBind = value; } }
        /// <summary>
        /// 审查-企业名称绑定排除的文件夹
        /// </summary>
        public string BSCheckExcludeFilter { get { return asx; } set { asx = value; } }
        /// <summary>
        /// IfHideVipInfo
        /// </summary>
        public bool IfHideVipInfo { get { return asy; } set { asy = value; } }
        /// <summary>
        /// IfHideUserInfo
        /// </summary>
        public bool IfHideUserInfo { get { return asz; } set { asz = value; } }
        /// <summary>
        /// IfNewVIPSystem
        /// </summary>
        public bool IfNewVIPSystem { get { return ata; } set { ata = value; } }

        /// <summary>
        /// EnableNodeShowNewMode
        /// </summary>
        public bool EnableNodeShowNewMode { get { return atb; } set { atb = value; } }

        /// <summary>
        /// FMQDAnalysisURL
        /// </summary>
        public string FMQDAnalysisURL { get { return atc; } private set { atc = value; } }

        /// <summary>
        /// IfProjectCheckVip
        /// </summary>
        public bool IfProjectCheckVip { get { return atd; } set { atd = value; } }
        /// <summary>
        /// IfYBT
        /// </summary>
        public bool IfYBT { get { return ate; } set { ate = value; } }
        /// <summary>
        /// HideUserCompanyName
        /// </summary>
        public bool HideUserCompanyName { get { return atf; } set { atf = value; } }
        /// <summary>
        /// ScanFileUploadMultipleImport
        /// </summary>
        public bool ScanFileUploadMultipleImport { get { return atg; } set { atg = value; } }
        /// <summary>
        /// IsUploadBugLog
        /// </summary>
        public bool IsUploadBugLog { get { return ath; } set { ath = value; } }
        /// <summary>
        /// EnableSilentDownLoadAssembly
        /// </summary>
        public bool EnableSilentDownLoadAssembly { get { return ati; } set { ati = value; } }
        /// <summary>
        /// EnableCallEdgeFirst
        /// </summary>
        public bool EnableCallEdgeFirst { get { return atj; } set { atj = value; } }
        /// <summary>
        /// HideZfTBTool
        /// </summary>
        public bool HideZfTBTool { get { return atk; } set { atk = value; } }

        /// <summary>
        /// IsUseSignType
        /// </summary>
        public bool IsUseSignType { get { return m_IsUseSignType; } set { m_IsUseSignType = value; } }
        /// <summary>
        /// IfFailLogin2OutLine
        /// </summary>
        public bool IfFailLogin2OutLine { get { return m_IfFailLogin2OutLine; } set { m_IfFailLogin2OutLine = value; } }
        /// <summary>
        /// IsDefaultJzmm
        /// </summary>
        public bool IsDefaultJzmm { get { return m_IsDefaultJzmm; } set { m_IsDefaultJzmm = value; } }
        /// <summary>
        /// IfShowTopContact
        /// </summary>
        public bool IfShowTopContact { get { return m_IfShowTopContact; } set { m_IfShowTopContact = value; } }
        /// <summary>
        /// TopContactUrl
        /// </summary>
        public string TopContactUrl { get { return atl; } set { atl = value; } }
        /// <summary>
        /// IsShowChangBiao
        /// </summary>
        public bool IsShowChangBiao { get { return m_IsShowChangBiao; } set { m_IsShowChangBiao = value; } }
        /// <summary>
        /// CALogin_AppKey
        /// </summary>
        public string CALogin_AppKey { get { return atm; } set { atm = value; } }
        /// <summary>
        /// CALogin_AppSecret
        /// </summary>
        public string CALogin_AppSecret { get { return atn; } set { atn = value; } }
        /// <summary>
        /// IsPreSignValid
        /// </summary>
        public bool IsPreSignValid { get { return ato; } set { ato = value; } }
        /// <summary>
        /// IsNoNeedRLCompany
        /// </summary>
        public bool IsNoNeedRLCompany { get { return atp; } set { atp = value; } }
        /// <summary>
        /// ForceUseWsdlUrl
        /// </summary>
        public bool ForceUseWsdlUrl { get { return atq; } set { atq = value; } }

        /// <summary>
        /// IsLogoQRCode
        /// </summary>
        public bool IsLogoQRCode { get { return atr; } set { atr = value; } }
        /// <summary>
        /// IfRecordUserPwd
        /// </summary>
        public bool IfRecordUserPwd { get { return m_IfRecordUserPwd; } set { m_IfRecordUserPwd = value; } }
        /// <summary>
        /// ZJYInterfaceUrl
        /// </summary>
        public string ZJYInterfaceUrl { get { return ats; } set { ats = value; } }
        /// <summary>
        /// KszjExt
        /// </summary>
        public string KszjExt { get { return att; } set { att = value; } }
        /// <summary>
        /// UnionCenferNodeName
        /// </summary>
        public string UnionCenferNodeName { get { return m_UnionCenferNodeName; } set { m_UnionCenferNodeName = value; } }
        /// <summary>
        /// IsPreviewBsShowSign
        /// </summary>
        public bool IsPreviewBsShowSign { get { return m_IsPreviewBsShowSign; } set { m_IsPreviewBsShowSign = value; } }
        /// <summary>
        /// IfHideCADUrlShowCtl
        /// </summary>
        public bool IfHideCADUrlShowCtl { get { return m_IfHideCADUrlShowCtl; } set { m_IfHideCADUrlShowCtl = value; } }
        /// <summary>
        /// IfUsePopplerPdfSign
        /// </summary>
        public bool IfUsePopplerPdfSign { get { return m_IfUsePopplerPdfSign; } set { m_IfUsePopplerPdfSign = value; } }

        /// <summary>
        /// IsNotShowRegister
        /// </summary>
        public bool IsNotShowRegister { get { return m_IsNotShowRegister; } set { m_IsNotShowRegister = value; } }
        /// <summary>
        /// PreSmartSignType
        /// </summary>
        public string PreSmartSignType { get { return m_PreSmartSignType; } set { m_PreSmartSignType = value; } }
        /// <summary>
        /// H5PreSmartSignUrl
        /// </summary>
        public string H5PreSmartSignUrl { get { return atu; } set { atu = value; } }
        /// <summary>
        /// SignImgageResizeBaseWidth
        /// </summary>
        public string SignImgageResizeBaseWidth { get { return m_SignImgageResizeBaseWidth; } set { m_SignImgageResizeBaseWidth = value; } }
        /// <summary>
        /// IsNoNetShowDel
        /// </summary>
        public bool IsNoNetShowDel { get { return atv; } set { atv = value; } }
        /// <summary>
        /// SmartSignDefaultSignPositions
        /// </summary>
        public string SmartSignDefaultSignPositions { get { return m_SmartSignDefaultSignPositions; } set { m_SmartSignDefaultSignPositions = value; } }
        /// <summary>
        /// QuickMakeLearnUrl
        /// </summary>
        public string QuickMakeLearnUrl { get { return atw; } set { atw = value; } }
        /// <summary>
        /// SmartSignNoRepeat
        /// </summary>
        public bool SmartSignNoRepeat { get { return atx; } set { atx = value; } }


        /// <summary>
        /// HideABCheckFromType
        /// </summary>
        public string HideABCheckFromType { get { return aty; } set { aty = value; } }
        /// <summary>
        /// IsShowIntegral
        /// </summary>
        public bool IsShowIntegral { get { return atz; } set { atz = value; } }

        /// <summary>
        /// Stored in its own field (aua), apart from IsShowIntegral (atz). Both flags can be true
        /// at once, and this setter does nothing to prevent it.
        /// </summary>
        public bool IsShowPayPerView { get { return aua; } set { aua = value; } }

        /// <summary>
        /// 快编多线程开关
        /// </summary>
        public bool QuickMakeUseMultiThread { get { return _QuickMakeUseMultiThread; } set { _QuickMakeUseMultiThread = value; } }

        /// <summary>
        /// 快编最大并发数
        /// </summary>
        public string QuickMakeMaxConcurrentTasks { get { return _QuickMakeMaxConcurrentTasks; } set { _QuickMakeMaxConcurrentTasks = value; } }


        /// <summary>
        /// 此端使用赠送额度
        /// </summary>
        public bool IfGiftedRight { get { return _IfGiftedRight; } set { _IfGiftedRight = value; } }

        /// <summary>
        /// 对赠送额度限制的商品Guid
        /// </summary>
        public string GiftedRightSkuGuid { get { return _GiftedRightSkuGuid; } set { _GiftedRightSkuGuid = value; } }

        /// <summary>
        /// The setter stores the string exactly as given, with no trimming, so null, empty or
        /// whitespace values are kept as they are. Any code that reads this must handle those cases
        /// itself.
        /// </summary>
        public string BSCheckStepName { get { return _BSCheckStepName; } set { _BSCheckStepName = value; } }

        /// <summary>
        /// 定时保存数量
        /// </summary>
        public string AutoSaveNum { get { return aub; } set { aub = value; } }

        /// <summary>
        /// 是否启用智能签章尺寸固定
        /// </summary>
        public bool IfZnSignSizeFixed { get { return _IfZnSignSizeFixed; } set { _IfZnSignSizeFixed = value; } }

        /// <summary>
        /// 强制启用Aspose进行转换
        /// </summary>
        public bool ForceAsposeConvert { get { return _forceAsposeConvert; } set { _forceAsposeConvert = value; } }

        /// <summary>
        /// 勤政资源审查接口系统编码
        /// </summary>
        public string QZSyscode { get { return auc; } set { auc = value; } }

        /// <summary>
        /// 勤政资源审查接口认证编码
        /// </summary>
        public string QZauthcode { get { return aud; } set { aud = value; } }

        /// <summary>
        /// 勤政资源审查URL
        /// </summary>
        public string QZUrl { get { return aue; } set { aue = value; } }

        /// <summary>
        /// 主前端完成系统编码
        /// </summary>
        public string ENCSyscode { get { return auf; } set { auf = value; } }

        /// <summary>
        /// 主前端认证编码
        /// </summary>
        public string ENCAuthcode { get { return aug; } set { aug = value; } }

        /// <summary>
        /// 主前端服务路径
        /// </summary>
        public string ENCPostUrl { get { return auh; } set { auh = value; } }

        /// <summary>
        /// 主前端端口
        /// </summary>
        public string ENCPort { get { return aui; } set { aui = value; } }
    }
}
