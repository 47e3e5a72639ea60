/*
 * Holds service addresses, feature switches and display settings as public properties of BasicDB,
 * each reading and writing a backing field declared elsewhere in the class. Nothing here checks or
 * converts a value: whatever is assigned is returned unchanged, so every range or format rule lies
 * with the code that fills and reads these fields. Most properties have public setters.
 * IsNeedCheckCA, ShowSignCheckDetail, BatchSignPositionSelect and CheckBSSelectType can be
 * assigned only from inside BasicDB. The T_BH_ properties add a fallback chain: the in-memory BH_
 * value first, then the application config file's appSettings entry, then an empty string.
 */
using TorveRex.Bizlogic.hiddenform;
using AlvorioWinLib.Common;
using Microsoft.Win32;
using System.Configuration;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.global
{
    /// <summary>
    /// 基础数据加载类
    /// </summary>
    public partial class BasicDB
    {
        #region 公用
        /// <summary>
        /// Kept as a string rather than a bool, so this property does not decide which text counts
        /// as on or off; each reader compares the text itself.
        /// </summary>
        public string IsNeedCheckAB { get => m_IsNeedCheckAB; set => m_IsNeedCheckAB = value; }

        /// <summary>
        /// Backed by an underscore-prefixed field instead of the m_ prefix most of this file uses;
        /// search for both spellings when tracing where it is set.
        /// </summary>
        public bool EnableCompressWordImage { get => _EnableCompressWordImage; set => _EnableCompressWordImage = value; }

        /// <summary>
        /// Economic bid file name. It is stored separately from nEconTBFileName, and assigning one
        /// never changes the other.
        /// </summary>
        public string EconTBFileName
        {
            get { return m_EconTBFileName; }
            set { m_EconTBFileName = value; }
        }
        /// <summary>
        /// Independent of EconTBFileName; both fields must be set if code expects them to agree.
        /// </summary>
        public string nEconTBFileName
        {
            get { return m_nEconTBFileName; }
            set { m_nEconTBFileName = value; }
        }


        /// <summary>
        /// Technical bid file name, paired the same way with nTechTBFileName below; neither
        /// property derives from the other.
        /// </summary>
        public string TechTBFileName
        {
            get { return m_TechTBFileName; }
            set { m_TechTBFileName = value; }
        }
        public string nTechTBFileName
        {
            get { return m_nTechTBFileName; }
            set { m_nTechTBFileName = value; }
        }
        /// <summary>
        /// The setter is private, so outside code can read this CA check flag but only members of
        /// BasicDB can change it.
        /// </summary>
        public bool IsNeedCheckCA { get => aon; private set => aon = value; }


        public string MultiZBQD { get => m_MultiZBQD; set => m_MultiZBQD = value; }

        public string ShowNewsType { get => m_ShowNewsType; set => m_ShowNewsType = value; }
        /// <summary>
        /// Unlike IsNeedCheckCA above, this flag has a public setter, so any caller holding the
        /// BasicDB instance can switch it.
        /// </summary>
        public bool IsLocalHuiYuan { get => aoo; set => aoo = value; }
        /// <summary>
        /// Plain int with no lower bound: zero, negative or out-of-range page numbers are stored as
        /// given and must be handled where the PDF is opened.
        /// </summary>
        public int PDFStartPageIndex { get => m_PDFStartPageIndex; set => m_PDFStartPageIndex = value; }
        public string BQUrlOpenType { get => m_BQUrlOpenType; set => m_BQUrlOpenType = value; }

        /// <summary>
        /// 帮助手册地址
        /// </summary>
        public string ManualUrl { get => m_ManualUrl; set => m_ManualUrl = value; }
        /// <summary>
        /// Raw address string; no trimming or URL validation happens on assignment.
        /// </summary>
        public string T_Url_BJMKB { get => m_T_Url_BJMKB; set => m_T_Url_BJMKB = value; }
        public string ShowAgreement { get => m_ShowAgreement; set => m_ShowAgreement = value; }
        public bool IsHideServiceCharge { get => m_IsHideServiceCharge; set => m_IsHideServiceCharge = value; }
        /// <summary>
        /// Only stores the flag; this file contains no update logic that reads it.
        /// </summary>
        public bool IfFailUpdateExit { get => m_IfFailUpdateExit; set => m_IfFailUpdateExit = value; }

        public bool IfStartGetPerConditions { get => m_IfStartGetPerConditions; set => m_IfStartGetPerConditions = value; }
        /// <summary>
        /// Held as free text rather than a number or date, so any time-limit parsing happens in the
        /// code that reads it.
        /// </summary>
        public string ShowAgreement_TimeLimit { get => aou; set => aou = value; }

        /// <summary>
        /// 更新协议url
        /// </summary>
        public string StartAgreementUrl { get => m_StartAgreementUrl; set => m_StartAgreementUrl = value; }
        /// <summary>
        /// 帮助手册全部页面地址
        /// </summary>
        public string BqbkAllUrl { get => m_BqbkAllUrl; set => m_BqbkAllUrl = value; }
        /// <summary>
        /// 标讯地址
        /// </summary>
        public string BiaoXunUrl { get => m_BiaoXunUrl; set => m_BiaoXunUrl = value; }

        /// <summary>
        /// 重载公告地址
        /// </summary>
        public string frmNewNotice { get => m_frmNewNotice; set => m_frmNewNotice = value; }
        /// <summary>
        /// 启用WPS后缀
        /// </summary>
        public bool EnableWPSSuffix { get => m_EnableWPSSuffix; set => m_EnableWPSSuffix = value; }
        /// <summary>
        /// Stored flag only; the HTML replacement behaviour it selects is not in this file.
        /// </summary>
        public bool EnableNewHtmlReplace { get => m_EnableNewHtmlReplace; set => m_EnableNewHtmlReplace = value; }
        public bool ProjectNoAssignXiangMuBM { get => m_ProjectNoAssignXiangMuBM; set => m_ProjectNoAssignXiangMuBM = value; }
        /// <summary>
        /// Despite the name, this is a bool, so only two machine key variants can be selected
        /// through it.
        /// </summary>
        public bool MachineKeyType { get => m_MachineKeyType; set => m_MachineKeyType = value; }

        public string CompareXMJLExtName { get => m_CompareXMJLExtName; set => m_CompareXMJLExtName = value; }
        public string TechCheckNodeName { get => m_TechCheckNodeName; set => m_TechCheckNodeName = value; }
        /// <summary>
        /// Offset applied by callers when jumping to a page; it is not clamped, so a large or
        /// negative value passes through unchanged.
        /// </summary>
        public int GoToPagePosOffset { get => m_GoToPagePosOffset; set => m_GoToPagePosOffset = value; }
        public string SynchronizeButtonName { get => m_SynchronizeButtonName; set => m_SynchronizeButtonName = value; }

        /// <summary>
        /// Stored switch only; this file does not perform or repeat any CA initialization.
        /// </summary>
        public bool RepeatInitCA { get => m_RepeatInitCA; set => m_RepeatInitCA = value; }

        /// <summary>
        /// 特定主题
        /// </summary>
        public string ThemeType { get => m_ThemeType; set => m_ThemeType = value; }
        #endregion

        #region 保函相关

        /// <summary>
        /// Raw guarantee service address. Unlike BH_RestUrl, it has no T_ variant with a config
        /// fallback.
        /// </summary>
        public string BaoHanRestUrl { get => m_BaoHanRestUrl; set => m_BaoHanRestUrl = value; }
        public string SCK_RestUrl { get => m_SCK_RestUrl; set => m_SCK_RestUrl = value; }
        public bool ShowSCKButtons { get => m_ShowSCKButtons; set => m_ShowSCKButtons = value; }
        public string BaoHanPlatCode { get => m_BaoHanPlatCode; set => m_BaoHanPlatCode = value; }
        public string BH_TBToolType { get => m_BH_TBToolType; set => m_BH_TBToolType = value; }
        public string BH_ProductCode { get => m_BH_ProductCode; set => m_BH_ProductCode = value; }
        /// <summary>
        /// Raw in-memory value. Code needing a usable address should read T_BH_RestUrl, which falls
        /// back to the config file when this is null or empty.
        /// </summary>
        public string BH_RestUrl { get => m_BH_RestUrl; set => m_BH_RestUrl = value; }
        public string T_BH_RestUrl
        {
            get
            {
                // IsNullOrEmpty does not trim, so a value made only of spaces counts as set and
                // hides the config entry.
                if (!string.IsNullOrEmpty(BH_RestUrl))
                {
                    return BH_RestUrl;
                }
                else
                {
                    // The emptiness test reads ConfigurationManager.AppSettings directly, while
                    // the returned value comes from AppSetting.ConfigGetValue; both use the same
                    // key constant, which must stay shared so the test and the read refer to one
                    // entry.
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_restUrl]))
                    {
                        // Missing or empty config gives string.Empty rather than null on this
                        // path.
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_restUrl);
                    }
                }
            }
        }
        /// <summary>
        /// Raw key; reading T_BH_AppKey applies the config fallback.
        /// </summary>
        public string BH_AppKey { get => m_BH_AppKey; set => m_BH_AppKey = value; }
        /// <summary>
        /// Same three-step order as T_BH_RestUrl, keyed on BH_AppKey: in-memory value, then config
        /// entry, then empty string. Setting BH_AppKey to "" restores the config value instead of
        /// blanking it.
        /// </summary>
        public string T_BH_AppKey
        {
            get
            {
                if (!string.IsNullOrEmpty(BH_AppKey))
                {
                    return BH_AppKey;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_AppKey]))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_AppKey);
                    }
                }
            }
        }
        /// <summary>
        /// Stored as a plain string with no special handling; T_BH_AppSecret is the read path with
        /// the config fallback.
        /// </summary>
        public string BH_AppSecret { get => m_BH_AppSecret; set => m_BH_AppSecret = value; }
        /// <summary>
        /// Falls back to the config entry only when BH_AppSecret is null or empty. A non-empty
        /// in-memory value always wins, even if the config holds a different secret.
        /// </summary>
        public string T_BH_AppSecret
        {
            get
            {
                if (!string.IsNullOrEmpty(BH_AppSecret))
                {
                    return BH_AppSecret;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_AppSecret]))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_AppSecret);
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of BH_AppSecret for the YW credentials; the two pairs are resolved
        /// independently.
        /// </summary>
        public string BH_YWAppSecret { get => m_BH_YWAppSecret; set => m_BH_YWAppSecret = value; }
        /// <summary>
        /// Same fallback chain as T_BH_AppSecret but with its own config key, so filling one secret
        /// never supplies the other.
        /// </summary>
        public string T_BH_YWAppSecret
        {
            get
            {
                if (!string.IsNullOrEmpty(BH_YWAppSecret))
                {
                    return BH_YWAppSecret;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_YWAppSecret]))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_YWAppSecret);
                    }
                }
            }
        }

        /// <summary>
        /// Raw YW key; T_BH_YWAppKey reads the config entry when this is empty.
        /// </summary>
        public string BH_YWAppKey { get => m_BH_YWAppKey; set => m_BH_YWAppKey = value; }
        /// <summary>
        /// Returns BH_YWAppKey if non-empty; otherwise the config value under the YW key, or
        /// string.Empty when that entry is absent or blank.
        /// </summary>
        public string T_BH_YWAppKey
        {
            get
            {
                if (!string.IsNullOrEmpty(BH_YWAppKey))
                {
                    return BH_YWAppKey;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_YWAppKey]))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_YWAppKey);
                    }
                }
            }
        }

        /// <summary>
        /// Raw YW service address, separate from BH_RestUrl.
        /// </summary>
        public string BH_YWRestUrl { get => m_BH_YWRestUrl; set => m_BH_YWRestUrl = value; }
        /// <summary>
        /// Resolved like T_BH_RestUrl but from the YW field and config key, so the two addresses
        /// can point at different hosts.
        /// </summary>
        public string T_BH_YWRestUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BH_YWRestUrl))
                {
                    return BH_YWRestUrl;
                }
                else
                {
                    if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[Cf_AppInfo.AppConfigKeyName.BH_YWRestUrl]))
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return AppSetting.ConfigGetValue(Cf_AppInfo.AppConfigKeyName.BH_YWRestUrl);
                    }
                }
            }
        }


        /// <summary>
        /// Button visibility flag; no other guarantee setting in this file changes it.
        /// </summary>
        public bool BH_ShowButton { get => m_BH_ShowButton; set => m_BH_ShowButton = value; }
        #endregion

        /// <summary>
        /// Raw address string, stored as given.
        /// </summary>
        public string CAApplyUrl { get => m_CAApplyUrl; set => m_CAApplyUrl = value; }
        public string ZBDUrl { get => m_ZBDUrl; set => m_ZBDUrl = value; }

        /// <summary>
        /// 切换显示（标段打包升级为分段开评标）
        /// DuanTou_DaBao           切换为分段-打包
        /// DuanTou_KaiPingBiao     切换为分段-开评标
        /// </summary>
        public string SwitchDisplayType { get => m_SwitchDisplayType; set => m_SwitchDisplayType = value; }

        /// <summary>
        /// 是否显示标书合并按钮
        /// </summary>
        public bool ShowMergePdfButton { get => m_ShowMergePdfButton; set => m_ShowMergePdfButton = value; }
        /// <summary>
        /// 是否需要上传订单文件
        /// </summary>
        public bool IsNeedPaymentOrder { get => apx; set => apx = value; }
        /// <summary>
        /// 交易流水类型，如Upay，Ytb
        /// </summary>
        public string PaymentType { get => m_PaymentType; set => m_PaymentType = value; }
        /// <summary>
        /// Named like an address or endpoint but kept as free text; this file does not check its
        /// form.
        /// </summary>
        public string RealNameRest { get => apy; set => apy = value; }

        /// <summary>
        /// Stored flag only; no sending logic in this file reads it.
        /// </summary>
        public bool SendOutOrgTBEcon { get => m_SendOutOrgTBEcon; set => m_SendOutOrgTBEcon = value; }
        #region 签章信息
        /// <summary>
        /// Private setter: only BasicDB code can turn this on. The two nested regions opened here
        /// close after BiaoDuanTypeReset and after CA_VipResultUrl, so the region names do not mark
        /// where the sign settings end.
        /// </summary>
        public bool ShowSignCheckDetail { get => m_ShowSignCheckDetail; private set => m_ShowSignCheckDetail = value; }
        #region 批量签章模糊查询
        /// <summary>
        /// Also private-set, so only code inside BasicDB can change it.
        /// </summary>
        public bool BatchSignPositionSelect { get => m_BatchSignPositionSelect; private set => m_BatchSignPositionSelect = value; }

        /// <summary>
        /// 支付方式接口地址 给湖南特殊使用
        /// </summary>
        public string TP_PaymentRestUrl { get => aqc; set => aqc = value; }

        /// <summary>
        /// 工具订单地址
        /// </summary>
        public string TP_ToolOrderRestUrl { get => aqd; set => aqd = value; }

        /// <summary>
        /// Web service address held beside the two REST addresses above; each is set and read on
        /// its own.
        /// </summary>
        public string TP_PaymentWebServiceUrl { get => aqe; set => aqe = value; }

        /// <summary>
        /// 标段类型重设置
        /// </summary>
        public string BiaoDuanTypeReset { get => m_BiaoDuanTypeReset; set => m_BiaoDuanTypeReset = value; }

        #endregion


        /// <summary>
        /// Only a stored switch; directory generation is not in this file.
        /// </summary>
        public bool GenDirectoryByFileCatalog { get => m_GenDirectoryByFileCatalog; set => m_GenDirectoryByFileCatalog = value; }
        /// <summary>
        /// String selector, not a bool, so any number of variants can be named; matching is up to
        /// the readers.
        /// </summary>
        public string EMPInitCAType { get => m_EMPInitCAType; set => m_EMPInitCAType = value; }
        /// <summary>
        /// Stored separately from the BH_ credentials and has no config fallback.
        /// </summary>
        public string Emall_AppKey { get => m_Emall_AppKey; set => m_Emall_AppKey = value; }
        /// <summary>
        /// Plain stored value with no T_ fallback; empty stays empty.
        /// </summary>
        public string Emall_AppSecret { get => m_Emall_AppSecret; set => m_Emall_AppSecret = value; }

        /// <summary>
        /// Raw address, stored without validation.
        /// </summary>
        public string Api_AutoLoginUrl { get => m_Api_AutoLoginUrl; set => m_Api_AutoLoginUrl = value; }
        /// <summary>
        /// 文件签章确认弹出提示
        /// </summary>
        public string SignfrmViewPDFTip { get => m_SignfrmViewPDFTip; set => m_SignfrmViewPDFTip = value; }
        /// <summary>
        /// 初始化关键字
        /// </summary>
        public string InitKeyWord { get => m_InitKeyWord; set => m_InitKeyWord = value; }
        /// <summary>
        /// Keyword text kept apart from InitKeyWord; neither value feeds the other.
        /// </summary>
        public string SmartSignKeyWord { get => m_SmartSignKeyWord; set => m_SmartSignKeyWord = value; }

        /// <summary>
        /// 技术标分析 接口
        /// </summary>
        public string TechAnalysisUrl { get => m_TechAnalysisUrl; set => m_TechAnalysisUrl = value; }

        /// <summary>
        /// Free-text selector paired with SmartSignKeyWord. Its allowed values are decided by the
        /// readers, not here.
        /// </summary>
        public string SmartSignType { get => m_SmartSignType; set => m_SmartSignType = value; }

        /// <summary>
        /// Stored as given; no formatting or length limit is applied.
        /// </summary>
        public string BkTitle { get => m_BkTitle; set => m_BkTitle = value; }
        /// <summary>
        /// 需要导入的文件类型，用;隔开
        /// </summary>
        public string JustImportDocTypes { get => m_ImportType; set => m_ImportType = value; }
        /// <summary>
        /// Plain text; this file adds no line-break handling.
        /// </summary>
        public string BkContent { get => m_BkContent; set => m_BkContent = value; }
        public string BkDetail { get => m_BkDetail; set => m_BkDetail = value; }
        public string SoftName { get => m_SoftName; set => m_SoftName = value; }
        /// <summary>
        /// Stored flag; no reading behaviour is attached here.
        /// </summary>
        public bool IfReadDWForWDYH { get => m_IfReadDWForWDYH; set => m_IfReadDWForWDYH = value; }
        /// <summary>
        /// 是否保存接口等敏感信息日志
        /// </summary>
        public bool SaveOuterInfoLog { get => m_SaveOuterInfoLog; set => m_SaveOuterInfoLog = value; }
        /// <summary>
        /// 是否使用清单模块
        /// </summary>
        public bool IsUseQdModule { get => m_IsUseQdModule; set => m_IsUseQdModule = value; }
        /// <summary>
        /// 是否错误提示框 
        /// </summary>
        public bool IsNeedErrorCompare { get => m_IsNeedErrorCompare; set => m_IsNeedErrorCompare = value; }
        /// <summary>
        /// Kept as free text rather than an enum, so an unknown value is stored without complaint.
        /// </summary>
        public string WeakenedFunctionType { get => aqr; set => aqr = value; }
        /// <summary>
        /// 启用有偿使用文件  湖北项目
        /// </summary>
        public bool EnableProjectFileOpenLimit { get => aqs; set => aqs = value; }
        /// <summary>
        /// 是否进行 经济标MD5验证
        /// </summary>
        public bool EnableEconFileHashCheck { get => m_EnableEconFileHashCheck; set => m_EnableEconFileHashCheck = value; }
        /// <summary>
        /// 是否启用WebClientEx类功能开启线程处理
        /// </summary>
        public bool EnableIWebNetThread { get => m_EnableIWebNetThread; set => m_EnableIWebNetThread = value; }
        /// <summary>
        /// 如果湖南子项项目名称比母项目长  取子项长度     如长度不够则母项全用 并用母项长度代替
        /// 如果子项长度为0 约定默认不取母项
        /// </summary>
        public int GCMCSubLength { get => m_GCMCSubLength; set => m_GCMCSubLength = value; }

        /// <summary>
        /// Separate from BaoHanRestUrl and BH_RestUrl; changing one does not change the others.
        /// </summary>
        public string BaoHanLinkUrl { get => m_BaoHanLinkUrl; set => m_BaoHanLinkUrl = value; }

        /// <summary>
        /// 默认false (广西标识)
        /// </summary>
        public bool EnableNationalSupport { get => m_EnableNationalSupport; set => m_EnableNationalSupport = value; }


        /// <summary>
        /// 启用国政通功能
        /// </summary>
        public bool IsEnableGZT { get => m_IsEnableGZT; set => m_IsEnableGZT = value; }

        /// <summary>
        /// 国政通行政区域编码
        /// </summary>
        public string GZTXiaQuCode { get => m_GZTXiaQuCode; set => m_GZTXiaQuCode = value; }

        /// <summary>
        /// 启用轻标个性化库
        /// </summary>
        public bool EnableQBPersonalization { get => m_EnableQBPersonalization; set => m_EnableQBPersonalization = value; }

        /// <summary>
        /// 是否检测：签章后相关模板文件资料是否修改
        /// </summary>
        public bool EnableZZAfterSign { get => m_EnableZZAfterSign; set => m_EnableZZAfterSign = value; }
        /// <summary>
        /// 广西的高级登录类型
        /// ZJKWHLogin          新登录界面
        /// GXSecondDev         广西的登录界面
        /// ZJDH                电子保函登录界面
        /// </summary>
        public string AdvancedLoginType { get => m_AdvancedLoginType; set => m_AdvancedLoginType = value; }
        /// <summary>
        /// 新平台-我的投标主页面-类型（ASCA-江西，DHBH_New，ZJKWH）
        /// </summary>
        public string FrmHomeType { get => m_FrmHomeType; set => m_FrmHomeType = value; }
        /// <summary>
        /// 是否启用轻文件替换模式
        /// </summary>
        public bool IfLightPro { get => _IfLightPro; set => _IfLightPro = value; }
        /// <summary>
        /// 轻文件的类型 ProLight:替换模式（核心库+具体项目）
        /// LightCompareModal:比对模式 （核心库）
        /// </summary>
        public string LightType { get => _LightType; set => _LightType = value; }
        /// <summary>
        /// 是否方便启动登录
        /// </summary>
        public bool NeedStartLogin { get => _NeedStartLogin; set => _NeedStartLogin = value; }
        /// <summary>
        /// 轻文件的根目录厂商Guid
        /// </summary>
        public string LightRootGuid { get => m_LightRootGuid; set => m_LightRootGuid = value; }
        /// <summary>
        /// 轻文件的比对的父类厂商的名称
        /// 此名称用于场景化的展现
        /// </summary>
        public string LightCompareRegName { get => m_LightCompareRegName; set => m_LightCompareRegName = value; }
        /// <summary>
        /// 传输登录名是否需要自动登录
        /// </summary>
        public bool NeedAutoLogin { get => _NeedAutoLogin; set => _NeedAutoLogin = value; }
        /// <summary>
        /// Raw address string, no fallback.
        /// </summary>
        public string BQServiceUrl { get => m_BQServiceUrl; set => m_BQServiceUrl = value; }
        /// <summary>
        /// Path stored as given; this property does not check that the file exists.
        /// </summary>
        public string AdvancedRollImagePath { get => m_AdvancedRollImagePath; set => m_AdvancedRollImagePath = value; }
        #region 保函
        /// <summary>
        /// Despite the enclosing region name, the BQ_ addresses are independent strings with no
        /// config fallback.
        /// </summary>
        public string BQ_RestUrl { get => m_BQ_RestUrl; set => m_BQ_RestUrl = value; }
        public string BQ_Url { get => m_BQ_Url; set => m_BQ_Url = value; }
        /// <summary>
        /// Each BQ_ purchase and order address below has its own backing field, so they must be
        /// filled one by one.
        /// </summary>
        public string BQ_ExchangeVIPUrl { get => ari; set => ari = value; }
        public string BQ_BuyVipUrl { get => arj; set => arj = value; }
        public string BQ_BuyPayPerUrl { get => ark; set => ark = value; }



        /// <summary>
        /// Stored as given, like the other BQ_ addresses.
        /// </summary>
        public string BQ_FunVipUrl { get => arl; set => arl = value; }

        public string BQ_OrderUrl { get => arm; set => arm = value; }
        /// <summary>
        /// Distinct from TP_ToolOrderRestUrl above; the two are set separately.
        /// </summary>
        public string BQ_ToolOrderUrl { get => arn; set => arn = value; }
        /// <summary>
        /// 获取SCK实物保证卡的保证卡编号链接
        /// </summary>
        public string GetSCKUrl { get => m_GetSCKUrl; set => m_GetSCKUrl = value; }
        /// <summary>
        /// 导入SCK实物保证卡的保证卡编号链接
        /// </summary>
        public string ImportSCKUrl { get => m_ImportSCKUrl; set => m_ImportSCKUrl = value; }

        /// <summary>
        /// Kept as a string; the value is not parsed as a GUID here.
        /// </summary>
        public string BQ_ProductGuid { get => arq; set => arq = value; }

        #endregion

        /// <summary>
        /// CA重构后的 域名
        /// </summary>
        public string CA_RestUrl { get => m_CA_RestUrl; set => m_CA_RestUrl = value; }

        #region LYT
        /// <summary>
        /// Domain part for the LYT service, held apart from LYT_RestUrl; neither property builds
        /// one from the other.
        /// </summary>
        public string LYT_DomainName { get => ars; set => ars = value; }

        /// <summary>
        /// Stored as given; it is not combined with LYT_DomainName here.
        /// </summary>
        public string LYT_RestUrl { get => art; set => art = value; }
        #endregion

        /// <summary>
        /// Typed by the ProVipBuyType enum, so only values of that type can be assigned.
        /// </summary>
        public ProVipBuyType Vip_BuyType { get => m_Vip_BuyType; set => m_Vip_BuyType = value; }
        /// <summary>
        /// Backing field is m_Vipname, spelled with a lowercase n, which matters when searching the
        /// other parts of the class.
        /// </summary>
        public string VipName { get => m_Vipname; set => m_Vipname = value; }
        /// <summary>
        /// Backing field ca_VipResultUrl does not follow the m_ prefix used by most of the file.
        /// </summary>
        public string CA_VipResultUrl { get => ca_VipResultUrl; set => ca_VipResultUrl = value; }
        #endregion


        /// <summary>
        /// Public flag, unlike the private-set CheckBSSelectType below.
        /// </summary>
        public bool NeedCheckLogin { get => m_NeedCheckLogin; set => m_NeedCheckLogin = value; }

        /// <summary>
        /// Private setter: only BasicDB members can change this selector, though anyone can read
        /// it.
        /// </summary>
        public string CheckBSSelectType { get => m_CheckBSSelectType; private set => m_CheckBSSelectType = value; }

        #region 广西专用
        /// <summary>
        /// Raw web service address; no fallback applies.
        /// </summary>
        public string ExtWebserviceUrl { get => m_ExtWebserviceUrl; set => m_ExtWebserviceUrl = value; }
        /// <summary>
        /// 评标计算接口地址
        /// </summary>
        public string PB_CalculateUrl { get => m_PB_CalculateUrl; set => m_PB_CalculateUrl = value; }
        /// <summary>
        /// 评标相关接口地址（本地操作换数据库结果值专用）
        /// </summary>
        public string PB_AssessitemResultUrl { get => m_PB_AssessitemResultUrl; set => m_PB_AssessitemResultUrl = value; }
        #endregion

        /// <summary>
        /// 首次用户登录时弹出的信息框  可以换行显示
        /// </summary>
        public string CheckBSMsgEx { get => m_CheckBSMsgEx; set => m_CheckBSMsgEx = value; }
        /// <summary>
        /// 待办的额外信息提醒
        /// </summary>
        public string HomeDeskExtInfo { get => m_HomeDeskExtInfo; set => m_HomeDeskExtInfo = value; }
        /// <summary>
        /// 山东配置
        /// </summary>
        public string SWB_SoftName { get => m_SWB_SoftName; set => m_SWB_SoftName = value; }
        /// <summary>
        /// Stored alongside SWB_SoftName with no check that the two agree.
        /// </summary>
        public string SWB_RegLocation { get => m_SWB_RegLocation; set => m_SWB_RegLocation = value; }

    }
}
