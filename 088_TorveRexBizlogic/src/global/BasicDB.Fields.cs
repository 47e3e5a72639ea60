// Backing fields of the BasicDB settings (the first commit has the properties but not the fields).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        string _BSCheckStepName;
        bool _EnableCompressWordImage;
        string _GiftedRightSkuGuid;
        bool _IfGiftedRight;
        bool _IfLightPro;
        bool _IfZnSignSizeFixed;
        string _LightType;
        bool _NeedAutoLogin;
        bool _NeedStartLogin;
        string _QuickMakeMaxConcurrentTasks;
        bool _QuickMakeUseMultiThread;
        bool _forceAsposeConvert;
        bool aon;
        bool aoo;
        string m_ManualUrl;
        string m_T_Url_BJMKB;
        bool m_IsHideServiceCharge;
        bool m_IfFailUpdateExit;
        bool m_IfStartGetPerConditions;
        string aou;
        string m_StartAgreementUrl;
        string m_BqbkAllUrl;
        string m_BiaoXunUrl;
        bool m_EnableWPSSuffix;
        bool m_EnableNewHtmlReplace;
        bool m_ProjectNoAssignXiangMuBM;
        string m_CompareXMJLExtName;
        string m_TechCheckNodeName;
        int m_GoToPagePosOffset;
        string m_ThemeType;
        string m_BaoHanRestUrl;
        string m_SCK_RestUrl;
        bool m_ShowSCKButtons;
        string m_BaoHanPlatCode;
        string m_BH_TBToolType;
        string m_BH_ProductCode;
        string m_BH_RestUrl;
        string m_BH_AppKey;
        string m_BH_AppSecret;
        string m_BH_YWAppSecret;
        string m_BH_YWAppKey;
        string m_BH_YWRestUrl;
        string m_CAApplyUrl;
        string m_ZBDUrl;
        string m_SwitchDisplayType;
        bool m_ShowMergePdfButton;
        bool apx;
        string apy;
        bool m_SendOutOrgTBEcon;
        bool m_ShowSignCheckDetail;
        bool m_BatchSignPositionSelect;
        string aqc;
        string aqd;
        string aqe;
        string m_BiaoDuanTypeReset;
        bool m_GenDirectoryByFileCatalog;
        string m_EMPInitCAType;
        string m_Emall_AppKey;
        string m_Emall_AppSecret;
        string m_Api_AutoLoginUrl;
        string m_SignfrmViewPDFTip;
        string m_InitKeyWord;
        string m_TechAnalysisUrl;
        bool m_SaveOuterInfoLog;
        bool m_IsUseQdModule;
        bool m_IsNeedErrorCompare;
        string aqr;
        bool aqs;
        bool m_EnableEconFileHashCheck;
        bool m_EnableIWebNetThread;
        string m_BaoHanLinkUrl;
        bool m_EnableNationalSupport;
        bool m_IsEnableGZT;
        string m_GZTXiaQuCode;
        bool m_EnableQBPersonalization;
        bool m_EnableZZAfterSign;
        string m_LightRootGuid;
        string m_LightCompareRegName;
        string m_BQServiceUrl;
        string m_AdvancedRollImagePath;
        string m_BQ_RestUrl;
        string m_BQ_Url;
        string ari;
        string arj;
        string ark;
        string arl;
        string arm;
        string arn;
        string m_GetSCKUrl;
        string m_ImportSCKUrl;
        string arq;
        string m_CA_RestUrl;
        string ars;
        string art;
        string m_ExtWebserviceUrl;
        string m_PB_CalculateUrl;
        string m_PB_AssessitemResultUrl;
        string m_CheckBSMsgEx;
        string m_HomeDeskExtInfo;
        string m_SWB_SoftName;
        string m_SWB_RegLocation;
        string m_SWB_RegLocation2;
        string m_SWB_SoftGuid;
        string m_EconCheckSupportXMType;
        string m_ZiZhiCodes;
        bool m_HidePMYeJiSelector;
        string m_ZhQ_AreaName;
        string m_ZhQ_AreaCode;
        string m_ZhQ_ProvinceCode;
        string asj;
        string ask;
        string m_BZT_AppName_Frame;
        string m_H5_SignTip;
        bool m_NeedLogUseRecord;
        string m_GetFastMakeUrl;
        string m_Fast_RestUrl;
        string m_OptimizeFormatVersion;
        bool m_HideSaveAsEtbp;
        bool m_EnableFormatSetting;
        bool m_IsNeedRelate;
        string m_SmartSignPageRange;
        bool m_H5HideLogo;
        bool m_EnableBSCheckCompanyNameLimit;
        string m_BSCheckExcludeFilter;
        bool asy;
        bool m_IfHideUserInfo;
        bool ata;
        bool m_EnableNodeShowNewMode;
        string m_FMQDAnalysisURL;
        bool atd;
        bool m_IfYBT;
        bool m_HideUserCompanyName;
        bool m_ScanFileUploadMultipleImport;
        bool m_IsUploadBugLog;
        bool m_EnableSilentDownLoadAssembly;
        bool m_EnableCallEdgeFirst;
        bool m_HideZfTBTool;
        string m_TopContactUrl;
        string m_CALogin_AppKey;
        string m_CALogin_AppSecret;
        bool m_IsPreSignValid;
        bool m_IsNoNeedRLCompany;
        bool m_ForceUseWsdlUrl;
        bool m_IsLogoQRCode;
        string m_ZJYInterfaceUrl;
        string m_KszjExt;
        string m_H5PreSmartSignUrl;
        bool m_IsNoNetShowDel;
        string m_QuickMakeLearnUrl;
        bool m_SmartSignNoRepeat;
        string m_HideABCheckFromType;
        bool atz;
        bool aua;
        string m_AutoSaveNum;
        string m_QZSyscode;
        string m_QZauthcode;
        string m_QZUrl;
        string m_ENCSyscode;
        string m_ENCAuthcode;
        string m_ENCPostUrl;
        string m_ENCPort;
        string ca_VipResultUrl;
        string m_AdvancedLoginType;
        bool m_BH_ShowButton;
        string m_BQUrlOpenType;
        string m_BZT_AppName;
        string m_BZT_AppUrl;
        string m_BkContent;
        string m_BkDetail;
        string m_BkTitle;
        string m_CheckBSSelectType;
        string m_EconTBFileName;
        bool m_EnableAutobakSetting;
        string m_FrmHomeType;
        int m_GCMCSubLength;
        bool m_IfFailLogin2OutLine;
        bool m_IfHideCADUrlShowCtl;
        bool m_IfReadDWForWDYH;
        bool m_IfRecordUserPwd;
        bool m_IfShowCustomerPM;
        bool m_IfShowTopContact;
        bool m_IfUsePopplerPdfSign;
        string m_ImportType;
        bool m_IsCheckCompanyNameBind;
        bool m_IsDefaultJzmm;
        string m_IsFastMakeBS;
        string m_IsNeedCheckAB;
        bool m_IsNotShowRegister;
        bool m_IsPreviewBsShowSign;
        bool m_IsShowCAMode;
        bool m_IsShowChangBiao;
        bool m_IsShowHomepageNotice;
        bool m_IsUseSignType;
        bool m_MachineKeyType;
        string m_MultiZBQD;
        bool m_NeedCheckLogin;
        bool m_NeedShowLastLoginTime;
        int m_PDFStartPageIndex;
        string m_PaymentType;
        bool m_PostHardInfo;
        string m_PreSmartSignType;
        bool m_RepeatInitCA;
        string m_ShowAgreement;
        string m_ShowNewsType;
        string m_SignImgageResizeBaseWidth;
        string m_SmartSignDefaultSignPositions;
        string m_SmartSignKeyWord;
        string m_SmartSignType;
        string m_SoftName;
        string m_SynchronizeButtonName;
        string m_TechTBFileName;
        string m_UnionCenferNodeName;
        ProVipBuyType m_Vip_BuyType;
        string m_Vipname;
        string m_frmNewNotice;
        string m_nEconTBFileName;
        string m_nTechTBFileName;
    }
}
namespace TorveRex.Bizlogic.@global
{
    /// <summary>Settings whose defaults the constructors set but whose properties the first commit lacks.</summary>
    public partial class BasicDB
    {
        string m_ProjectPassword;
        long m_ProjectBakSize;
        long m_TbFileBakSize;
        int m_BZT_CAType;
        int m_EBUS_CAType;
        string m_BZT_PdfOpenType;
        string m_AreaAliasName;
        int m_FileSize;
        int m_StepButtonType;
        string m_WordToPdfUrl;
        string m_IsSupportBatchSign;
        string m_IsSupportBatchImport;
        string m_IsNeedTBRCertInfo;
        string m_TBFileSizeStage;
        string m_OrgTBFileSizeStage;
        bool m_IsNeedShowCatalog;
        bool m_IsNeedShowPageNum;
        bool m_H5BatchSign;
        int m_TimeoutSecond;
        EpCAModeType _camodetype;
        bool m_Bid_TB_NeedUseMapUrl;
        bool m_CompareXMJL;
        bool m_CheckNetZiLiao;
        string m_CryptType;
        string m_EncryMode;
        string m_EnvelopeAlgorithm;
        string m_Bid_TB_CheckQDType;
        string m_AttachmentName;
        string m_AttachmentNum;
        string m_IsNeedAttachment;
        string m_AttachmentConfig;
        bool m_BijieAllAtBian;

        /// <summary>Project file password (key ModifyPassword, column PassWord).</summary>
        public string ModifyPassword { get => m_ProjectPassword; set => m_ProjectPassword = value; }
        public long ProjectBakSize { get => m_ProjectBakSize; set => m_ProjectBakSize = value; }
        public long TbFileBakSize { get => m_TbFileBakSize; set => m_TbFileBakSize = value; }
        public int BZT_CAType { get => m_BZT_CAType; set => m_BZT_CAType = value; }
        public int EBUS_CAType { get => m_EBUS_CAType; set => m_EBUS_CAType = value; }
        public string BZT_PdfOpenType { get => m_BZT_PdfOpenType; set => m_BZT_PdfOpenType = value; }
        public string AreaAliasName { get => m_AreaAliasName; set => m_AreaAliasName = value; }
        public int FileSize { get => m_FileSize; set => m_FileSize = value; }
        public int StepButtonType { get => m_StepButtonType; set => m_StepButtonType = value; }
        public string WordToPdfUrl { get => m_WordToPdfUrl; set => m_WordToPdfUrl = value; }
        public string IsSupportBatchSign { get => m_IsSupportBatchSign; set => m_IsSupportBatchSign = value; }
        public string IsSupportBatchImport { get => m_IsSupportBatchImport; set => m_IsSupportBatchImport = value; }
        public string IsNeedTBRCertInfo { get => m_IsNeedTBRCertInfo; set => m_IsNeedTBRCertInfo = value; }
        public string TBFileSizeStage { get => m_TBFileSizeStage; set => m_TBFileSizeStage = value; }
        public string OrgTBFileSizeStage { get => m_OrgTBFileSizeStage; set => m_OrgTBFileSizeStage = value; }
        public bool IsNeedShowCatalog { get => m_IsNeedShowCatalog; set => m_IsNeedShowCatalog = value; }
        public bool IsNeedShowPageNum { get => m_IsNeedShowPageNum; set => m_IsNeedShowPageNum = value; }
        public bool H5BatchSign { get => m_H5BatchSign; set => m_H5BatchSign = value; }
        public int TimeoutSecond { get => m_TimeoutSecond; set => m_TimeoutSecond = value; }
        public EpCAModeType CAModeType { get => _camodetype; set => _camodetype = value; }
        public bool Bid_TB_NeedUseMapUrl { get => m_Bid_TB_NeedUseMapUrl; set => m_Bid_TB_NeedUseMapUrl = value; }
        public bool CompareXMJL { get => m_CompareXMJL; set => m_CompareXMJL = value; }
        public bool CheckNetZiLiao { get => m_CheckNetZiLiao; set => m_CheckNetZiLiao = value; }
        public string CryptType { get => m_CryptType; set => m_CryptType = value; }
        public string EncryMode { get => m_EncryMode; set => m_EncryMode = value; }
        public string EnvelopeAlgorithm { get => m_EnvelopeAlgorithm; set => m_EnvelopeAlgorithm = value; }
        public string Bid_TB_CheckQDType { get => m_Bid_TB_CheckQDType; set => m_Bid_TB_CheckQDType = value; }
        public string AttachmentName { get => m_AttachmentName; set => m_AttachmentName = value; }
        public string AttachmentNum { get => m_AttachmentNum; set => m_AttachmentNum = value; }
        public string IsNeedAttachment { get => m_IsNeedAttachment; set => m_IsNeedAttachment = value; }
        public string AttachmentConfig { get => m_AttachmentConfig; set => m_AttachmentConfig = value; }
        public bool BijieAllAtBian { get => m_BijieAllAtBian; set => m_BijieAllAtBian = value; }
    }
}
