namespace TorveRex.Bizlogic.global
{
    public partial class BasicDB
    {
        /// <summary>
        /// 注册表地址2 SWB_RegLocation2
        /// </summary>
        public string SWB_RegLocation2 { get { return m_SWB_RegLocation2; } set { m_SWB_RegLocation2 = value; } }
        /// <summary>
        /// guid SWB_SoftGuid
        /// </summary>
        public string SWB_SoftGuid { get { return m_SWB_SoftGuid; } set { m_SWB_SoftGuid = value; } }
        /// <summary>
        /// 工程经济专项检测行业 EconCheckSupportXMType
        /// </summary>
        public string EconCheckSupportXMType { get { return m_EconCheckSupportXMType; } set { m_EconCheckSupportXMType = value; } }
        /// <summary>
        /// 设计条件单位的资质范围 ZiZhiCodes
        /// </summary>
        public string ZiZhiCodes { get { return m_ZiZhiCodes; } set { m_ZiZhiCodes = value; } }
        /// <summary>
        /// 销售报表隐藏业绩 HidePMYeJiSelector
        /// </summary>
        public bool HidePMYeJiSelector { get { return m_HidePMYeJiSelector; } set { m_HidePMYeJiSelector = value; } }

        /// <summary>
        /// 指数区域
        /// </summary>
        public string ZhQ_AreaName { get { return m_ZhQ_AreaName; } set { m_ZhQ_AreaName = value; } }
        /// <summary>
        /// 指数区域代码
        /// </summary>
        public string ZhQ_AreaCode { get { return m_ZhQ_AreaCode; } set { m_ZhQ_AreaCode = value; } }
        /// <summary>
        /// 省级行政区代码
        /// </summary>
        public string ZhQ_ProvinceCode { get { return m_ZhQ_ProvinceCode; } set { m_ZhQ_ProvinceCode = value; } }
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
        public string BZT_AppName_Frame { get { return m_BZT_AppName_Frame; } set { m_BZT_AppName_Frame = value; } }
        /// <summary>
        /// BZT_AppUrl
        /// </summary>
        public string BZT_AppUrl { get { return m_BZT_AppUrl; } set { m_BZT_AppUrl = value; } }
        /// <summary>
        /// H5_SignTip
        /// </summary>
        public string H5_SignTip { get { return m_H5_SignTip; } set { m_H5_SignTip = value; } }
        /// <summary>
        /// NeedLogUseRecord
        /// </summary>
        public bool NeedLogUseRecord { get { return m_NeedLogUseRecord; } set { m_NeedLogUseRecord = value; } }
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
        public string GetFastMakeUrl { get { return m_GetFastMakeUrl; } set { m_GetFastMakeUrl = value; } }
        /// <summary>
        /// Fast_RestUrl
        /// </summary>
        public string Fast_RestUrl { get { return m_Fast_RestUrl; } set { m_Fast_RestUrl = value; } }
        /// <summary>
        /// OptimizeFormatVersion
        /// </summary>
        public string OptimizeFormatVersion { get { return m_OptimizeFormatVersion; } set { m_OptimizeFormatVersion = value; } }
        /// <summary>
        /// HideSaveAsEtbp
        /// </summary>
        public bool HideSaveAsEtbp { get { return m_HideSaveAsEtbp; } set { m_HideSaveAsEtbp = value; } }
        /// <summary>
        /// EnableFormatSetting
        /// </summary>
        public bool EnableFormatSetting { get { return m_EnableFormatSetting; } set { m_EnableFormatSetting = value; } }
        /// <summary>
        /// EnableAutobakSetting
        /// </summary>
        public bool EnableAutobakSetting { get { return m_EnableAutobakSetting; } set { m_EnableAutobakSetting = value; } }
        /// <summary>
        /// IsNeedRelate
        /// </summary>
        public bool IsNeedRelate { get { return m_IsNeedRelate; } set { m_IsNeedRelate = value; } }

        /// <summary>
        /// NeedShowLastLoginTime
        /// </summary>
        public bool NeedShowLastLoginTime { get { return m_NeedShowLastLoginTime; } set { m_NeedShowLastLoginTime = value; } }

        /// <summary>
        /// SmartSignPageRange
        /// </summary>
        public string SmartSignPageRange { get { return m_SmartSignPageRange; } set { m_SmartSignPageRange = value; } }

        /// <summary>
        /// Reads and writes pass straight through to the field m_H5HideLogo with no check and no change
        /// event, so a new value is only seen by code that reads the property again afterwards.
        /// </summary>
        public bool H5HideLogo { get { return m_H5HideLogo; } set { m_H5HideLogo = value; } }

        /// <summary>
        /// Kept in its own field (m_EnableBSCheckCompanyNameLimit), separate from IsCheckCompanyNameBind
        /// (m_IsCheckCompanyNameBind), so setting one of these two flags never changes the other.
        /// BSCheckExcludeFilter is likewise stored on its own.
        /// </summary>
        public bool EnableBSCheckCompanyNameLimit { get { return m_EnableBSCheckCompanyNameLimit; } set { m_EnableBSCheckCompanyNameLimit = value; } }
        /// <summary>
        /// IsCheckCompanyNameBind
        /// </summary>
        public bool IsCheckCompanyNameBind { get { return m_IsCheckCompanyNameBind; } set { m_IsCheckCompanyNameBind = value; } }
        /// <summary>
        /// 审查-企业名称绑定排除的文件夹
        /// </summary>
        public string BSCheckExcludeFilter { get { return m_BSCheckExcludeFilter; } set { m_BSCheckExcludeFilter = value; } }
        /// <summary>
        /// IfHideVipInfo
        /// </summary>
        public bool IfHideVipInfo { get { return asy; } set { asy = value; } }
        /// <summary>
        /// IfHideUserInfo
        /// </summary>
        public bool IfHideUserInfo { get { return m_IfHideUserInfo; } set { m_IfHideUserInfo = value; } }
        /// <summary>
        /// IfNewVIPSystem
        /// </summary>
        public bool IfNewVIPSystem { get { return ata; } set { ata = value; } }

        /// <summary>
        /// EnableNodeShowNewMode
        /// </summary>
        public bool EnableNodeShowNewMode { get { return m_EnableNodeShowNewMode; } set { m_EnableNodeShowNewMode = value; } }

        /// <summary>
        /// FMQDAnalysisURL
        /// </summary>
        public string FMQDAnalysisURL { get { return m_FMQDAnalysisURL; } private set { m_FMQDAnalysisURL = value; } }

        /// <summary>
        /// IfProjectCheckVip
        /// </summary>
        public bool IfProjectCheckVip { get { return atd; } set { atd = value; } }
        /// <summary>
        /// IfYBT
        /// </summary>
        public bool IfYBT { get { return m_IfYBT; } set { m_IfYBT = value; } }
        /// <summary>
        /// HideUserCompanyName
        /// </summary>
        public bool HideUserCompanyName { get { return m_HideUserCompanyName; } set { m_HideUserCompanyName = value; } }
        /// <summary>
        /// ScanFileUploadMultipleImport
        /// </summary>
        public bool ScanFileUploadMultipleImport { get { return m_ScanFileUploadMultipleImport; } set { m_ScanFileUploadMultipleImport = value; } }
        /// <summary>
        /// IsUploadBugLog
        /// </summary>
        public bool IsUploadBugLog { get { return m_IsUploadBugLog; } set { m_IsUploadBugLog = value; } }
        /// <summary>
        /// EnableSilentDownLoadAssembly
        /// </summary>
        public bool EnableSilentDownLoadAssembly { get { return m_EnableSilentDownLoadAssembly; } set { m_EnableSilentDownLoadAssembly = value; } }
        /// <summary>
        /// EnableCallEdgeFirst
        /// </summary>
        public bool EnableCallEdgeFirst { get { return m_EnableCallEdgeFirst; } set { m_EnableCallEdgeFirst = value; } }
        /// <summary>
        /// HideZfTBTool
        /// </summary>
        public bool HideZfTBTool { get { return m_HideZfTBTool; } set { m_HideZfTBTool = value; } }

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
        public string TopContactUrl { get { return m_TopContactUrl; } set { m_TopContactUrl = value; } }
        /// <summary>
        /// IsShowChangBiao
        /// </summary>
        public bool IsShowChangBiao { get { return m_IsShowChangBiao; } set { m_IsShowChangBiao = value; } }
        /// <summary>
        /// CALogin_AppKey
        /// </summary>
        public string CALogin_AppKey { get { return m_CALogin_AppKey; } set { m_CALogin_AppKey = value; } }
        /// <summary>
        /// CALogin_AppSecret
        /// </summary>
        public string CALogin_AppSecret { get { return m_CALogin_AppSecret; } set { m_CALogin_AppSecret = value; } }
        /// <summary>
        /// IsPreSignValid
        /// </summary>
        public bool IsPreSignValid { get { return m_IsPreSignValid; } set { m_IsPreSignValid = value; } }
        /// <summary>
        /// IsNoNeedRLCompany
        /// </summary>
        public bool IsNoNeedRLCompany { get { return m_IsNoNeedRLCompany; } set { m_IsNoNeedRLCompany = value; } }
        /// <summary>
        /// ForceUseWsdlUrl
        /// </summary>
        public bool ForceUseWsdlUrl { get { return m_ForceUseWsdlUrl; } set { m_ForceUseWsdlUrl = value; } }

        /// <summary>
        /// IsLogoQRCode
        /// </summary>
        public bool IsLogoQRCode { get { return m_IsLogoQRCode; } set { m_IsLogoQRCode = value; } }
        /// <summary>
        /// IfRecordUserPwd
        /// </summary>
        public bool IfRecordUserPwd { get { return m_IfRecordUserPwd; } set { m_IfRecordUserPwd = value; } }
        /// <summary>
        /// ZJYInterfaceUrl
        /// </summary>
        public string ZJYInterfaceUrl { get { return m_ZJYInterfaceUrl; } set { m_ZJYInterfaceUrl = value; } }
        /// <summary>
        /// KszjExt
        /// </summary>
        public string KszjExt { get { return m_KszjExt; } set { m_KszjExt = value; } }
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
        public string H5PreSmartSignUrl { get { return m_H5PreSmartSignUrl; } set { m_H5PreSmartSignUrl = value; } }
        /// <summary>
        /// SignImgageResizeBaseWidth
        /// </summary>
        public string SignImgageResizeBaseWidth { get { return m_SignImgageResizeBaseWidth; } set { m_SignImgageResizeBaseWidth = value; } }
        /// <summary>
        /// IsNoNetShowDel
        /// </summary>
        public bool IsNoNetShowDel { get { return m_IsNoNetShowDel; } set { m_IsNoNetShowDel = value; } }
        /// <summary>
        /// SmartSignDefaultSignPositions
        /// </summary>
        public string SmartSignDefaultSignPositions { get { return m_SmartSignDefaultSignPositions; } set { m_SmartSignDefaultSignPositions = value; } }
        /// <summary>
        /// QuickMakeLearnUrl
        /// </summary>
        public string QuickMakeLearnUrl { get { return m_QuickMakeLearnUrl; } set { m_QuickMakeLearnUrl = value; } }
        /// <summary>
        /// SmartSignNoRepeat
        /// </summary>
        public bool SmartSignNoRepeat { get { return m_SmartSignNoRepeat; } set { m_SmartSignNoRepeat = value; } }


        /// <summary>
        /// HideABCheckFromType
        /// </summary>
        public string HideABCheckFromType { get { return m_HideABCheckFromType; } set { m_HideABCheckFromType = value; } }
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
        public string AutoSaveNum { get { return m_AutoSaveNum; } set { m_AutoSaveNum = value; } }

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
        public string QZSyscode { get { return m_QZSyscode; } set { m_QZSyscode = value; } }

        /// <summary>
        /// 勤政资源审查接口认证编码
        /// </summary>
        public string QZauthcode { get { return m_QZauthcode; } set { m_QZauthcode = value; } }

        /// <summary>
        /// 勤政资源审查URL
        /// </summary>
        public string QZUrl { get { return m_QZUrl; } set { m_QZUrl = value; } }

        /// <summary>
        /// 主前端完成系统编码
        /// </summary>
        public string ENCSyscode { get { return m_ENCSyscode; } set { m_ENCSyscode = value; } }

        /// <summary>
        /// 主前端认证编码
        /// </summary>
        public string ENCAuthcode { get { return m_ENCAuthcode; } set { m_ENCAuthcode = value; } }

        /// <summary>
        /// 主前端服务路径
        /// </summary>
        public string ENCPostUrl { get { return m_ENCPostUrl; } set { m_ENCPostUrl = value; } }

        /// <summary>
        /// 主前端端口
        /// </summary>
        public string ENCPort { get { return m_ENCPort; } set { m_ENCPort = value; } }
    }
}
