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
        string aop;
        string aoq;
        bool aor;
        bool aos;
        bool aot;
        string aou;
        string aov;
        string aow;
        string aox;
        bool aoy;
        bool aoz;
        bool apa;
        string apb;
        string apc;
        int apd;
        string ape;
        string apf;
        string apg;
        bool aph;
        string apj;
        string apk;
        string apl;
        string apm;
        string apn;
        string apo;
        string apq;
        string apr;
        string aps;
        string apt;
        string apu;
        string apv;
        bool apw;
        bool apx;
        string apy;
        bool apz;
        bool aqa;
        bool aqb;
        string aqc;
        string aqd;
        string aqe;
        string aqf;
        bool aqg;
        string aqh;
        string aqi;
        string aqj;
        string aqk;
        string aql;
        string aqm;
        string aqn;
        bool aqo;
        bool aqp;
        bool aqq;
        string aqr;
        bool aqs;
        bool aqt;
        bool aqu;
        string aqv;
        bool aqw;
        bool aqx;
        string aqy;
        bool aqz;
        bool ara;
        string arb;
        string arc;
        string ard;
        string are;
        string arf;
        string arh;
        string ari;
        string arj;
        string ark;
        string arl;
        string arm;
        string arn;
        string aro;
        string arp;
        string arq;
        string arr;
        string ars;
        string art;
        string aru;
        string arv;
        string arw;
        string arx;
        string ary;
        string arz;
        string asa;
        string asb;
        string asc;
        string asd;
        string ase;
        bool asf;
        string asg;
        string ash;
        string asi;
        string asj;
        string ask;
        string asl;
        string asm;
        bool asn;
        string aso;
        string asp;
        string asq;
        bool asr;
        bool ass;
        bool ast;
        string asu;
        bool asv;
        bool asw;
        string asx;
        bool asy;
        bool asz;
        bool ata;
        bool atb;
        string atc;
        bool atd;
        bool ate;
        bool atf;
        bool atg;
        bool ath;
        bool ati;
        bool atj;
        bool atk;
        string atl;
        string atm;
        string atn;
        bool ato;
        bool atp;
        bool atq;
        bool atr;
        string ats;
        string att;
        string atu;
        bool atv;
        string atw;
        bool atx;
        string aty;
        bool atz;
        bool aua;
        string aub;
        string auc;
        string aud;
        string aue;
        string auf;
        string aug;
        string auh;
        string aui;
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
