/*
 * Builds the object that holds the business-logic settings. The private constructor first gives
 * every setting field a hard-coded default. It then records which setting names belong to which
 * ConfigLevel, which names form an ordered list, and which name is stored under a different name.
 * Next it resolves where the SQLite file BasicDB.db3 lives and stops with an exception if none
 * exists. Only after that does it call InitFromDB, so every default and lookup table is already in
 * place when that method runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

using Nancy;
using Nancy.Hosting.Self;


namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// 鍩虹閰嶇疆淇℃伅
    /// </summary>
    public partial class BasicDB
    {
        /// <summary>
        /// Being private, this constructor can only be called from inside BasicDB, including its
        /// other partial parts. It does file I/O and can throw, so a missing database shows up as
        /// an exception at the point where the instance is first created.
        /// </summary>
        private BasicDB()
        {
            // Called before anything else, ahead of every default below and well before InitFromDB
            // opens the database.
            UniversalTool.InitDataBaseType();
            m_ProjectPassword = "666666";
            //椤圭洰涓存椂澶囦唤鏂囦欢澶
            m_ProjectBakSize = 5000;
            //椤圭洰鏂囦欢澶
            m_TbFileBakSize = 5000;
            //CA绫诲瀷
            m_BZT_CAType = 195;
            // Only BZT_CAType is also named in PropertyStepNew below. EBUS_CAType is registered in
            // PropertyDictionary but left out of that list.
            m_EBUS_CAType = 306;
            //涓繀澶﹁鏉ョ殑PDF瑙嗗浘椤
            m_BZT_PdfOpenType = "1";
            //鍖哄煙 鍒悕
            m_AreaAliasName = "";
            //鏍囦功鏂囦欢澶у皬
            m_FileSize = 50;

            //姝ラ鎸夐挳绫诲瀷
            m_StepButtonType = 1;

            //Word鏂囦欢杞琔df鍦板潃
            m_WordToPdfUrl = "";
            //鏄惁鏀寔鎵归噺绛惧悕
            m_IsSupportBatchSign = "false";
            //鏄惁鏀寔鎵归噺瀵煎叆PDF
            m_IsSupportBatchImport = "false";
            //绁炲窞閫氶噺瀛樻湁鏈湴淇濆瓨娑堟伅鐨勬牳蹇冩祦姘
            m_IsNeedTBRCertInfo = "0";
            //鎶曟爣鏂囦欢澶у皬 闃舵
            m_TBFileSizeStage = "";
            //鎶曟爣鏂囦欢澶у皬 棣栨鍒涘缓椤圭洰
            m_OrgTBFileSizeStage = "";

            // These display and signing switches are real bools. Several yes/no flags above and
            // below, for example m_IsSupportBatchSign, hold the strings "true" or "false" instead,
            // so code reading those must compare text rather than test a bool.
            m_IsNeedShowCatalog = true;
            m_IsNeedShowPageNum = true;
            m_H5BatchSign = true;
            m_TimeoutSecond = 20;

            _camodetype = EpCAModeType.CA;
            m_Bid_TB_NeedUseMapUrl = true;

            m_CompareXMJL = true;
            m_CheckNetZiLiao = true;

            // The three crypto selectors all default to the string "0", and all three are
            // AllowFBList entries in PropertyDictionary.
            m_CryptType = "0";
            m_EncryMode = "0";
            m_EnvelopeAlgorithm = "0";
            // Kept as the string "false", not a bool, like the other text-typed flags.
            m_Bid_TB_CheckQDType = "false";  //鎶曟爣鏂囦欢鍙栨秷鏍囪 浜屾鏍¢獙暚鏀硅繘
            m_AttachmentName = "";  //闄勪欢鍚嶇О
            m_AttachmentNum = "";   //闄勪欢鏂囦欢鏁
            m_IsNeedAttachment = "";//闄勪欢浜掕妭娴佺▼  鏈夐檮浠跺綊妗 鏃犻檮浠惰烦杩

            m_AttachmentConfig = "";
            m_IsNeedCheckAB = "false";        //鏄惁鍙互鍊熼槄  false涓嶈兘鍊熼槄 涔熶笉妫€鏌AB濂楁枃浠
            // These four file names are literal strings. Each is also an AllowFBList key in
            // PropertyDictionary, with the lowercase n prefix kept as part of the key.
            m_EconTBFileName = "缁忓晢搴旂瓟鏂囦欢";
            m_nEconTBFileName = "缁忓晢涓嶅簲绛旀枃浠";
            m_TechTBFileName = "鎶€鏈簲绛旀枃浠";
            m_nTechTBFileName = "鎶€鏈笉搴旂瓟鏂囦欢";
            m_ShowNewsType = "0";
            m_PDFStartPageIndex = 1;
            m_BQUrlOpenType = "false";
            m_ShowAgreement = "false";//鏄剧ず璧勬簮璇勪环涓崗璁よ瘑涪鐨勮闂
            m_frmNewNotice = "";
            m_SynchronizeButtonName = "闃叉姢杞欢鍚屾璧勬枡";  // 鍚屾璧勬枡鎸夐挳鏄剧ず鐨勫悕绉
            m_RepeatInitCA = true;              // 閲嶅璁よ瘉CA璁惧

            m_PaymentType = "";
            m_SmartSignKeyWord = "";
            m_SmartSignType = "false";//鏄惁瀹瑰繊绛惧悕瀹氫綅绗﹀悎娉曠敓鎴愭柟寮

            m_BkTitle = "";
            m_ImportType = "";
            m_BkContent = "";
            m_BkDetail = "";
            m_SoftName = "";

            m_BijieAllAtBian = true;
            m_AdvancedLoginType = "0";
            //1.0鐨勯灏-2.0鐨勯灏□
            m_FrmHomeType = "2";
            // Like m_FrmHomeType ("2"), this is a numeric choice stored as a string.
            _LightType = "1";

            //鍚姩椤碉紝鍒囨崲鐢ㄦ埛鐧诲綍鏃ㄥ惎鐢 鑾峰彇鏈嶅姟鍣ㄧ櫥褰曞涓婅鎴蜂俊鎭紝闃叉鍓嶉潰鐨勭敤鎴

            _NeedAutoLogin = true;

            //VIP浼氬憳绫诲瀷
            m_Vip_BuyType = ProVipBuyType.Date;

            m_Vipname = "璧勬牸棣栫増鎬ф敹璐瑰簲绛斿叕鍛奸厤濂椾紭鎯犲灏忓伐鍏鎻掍欢";

            m_NeedCheckLogin = true;
            m_CheckBSSelectType = "false";
            m_BZT_AppName = "";
            m_BZT_AppUrl = "";
            m_PostHardInfo = true;
            m_IsShowCAMode = true;
            m_IsShowHomepageNotice = true;
            m_IsFastMakeBS = "false"; // 鎶曟爣鏂囦欢蹇€熸柟寮
            m_EnableAutobakSetting = true;//鎷涙爣宸ュ叿-鑷姩澶囦唤閰嶇疆

            //鏄惁鍒╃敤分緵搴斿晢搴撲负鏍囦功浜轰笂浼犵殑婧愭枃浠跺垱寤篴a濂楁枃浠
            m_IsCheckCompanyNameBind = true;
            //鍒嗕腑鑺傜偣鍚嶇О
            m_UnionCenferNodeName = "骞跺嚮寮€鏍囦腑蹇";

            m_PreSmartSignType = "false";//鏄惁棰勭
            m_SignImgageResizeBaseWidth = "false";
            m_SmartSignDefaultSignPositions = "";//鏅鸿兘绛惧悕榛樿閰嶇疆
            // The concurrency limit is the string "2", so anything using it as a number has to
            // parse it first.
            _QuickMakeMaxConcurrentTasks = "2";//蹇€熸敞鍐屾渶澶у苟鍙戜换鍔℃暟
            _GiftedRightSkuGuid = "";
            _BSCheckStepName = "鏂囦欢鍒堕棛鍒ゆ柇涓庝慨澶嶈嚜楠屽畬鍏呭宸ラ摵鏍囪";
            // Maps each setting name to its ConfigLevel. Keys must be unique: the collection
            // initializer calls Add for each pair, so a repeated name would throw
            // ArgumentException and abort the whole constructor. Reading an unlisted name with the
            // indexer would throw KeyNotFoundException.
            PropertyDictionary = new Dictionary<string, ConfigLevel>
            {
                {"ModifyPassword", ConfigLevel.AllowFBList},
                {"IsIntentionalSubmit", ConfigLevel.AllowFBList},
                {"AreaCode", ConfigLevel.DQBasicInfo},
                {"Model", ConfigLevel.DQBasicInfo},
                {"UploadPath", ConfigLevel.DQBasicInfo},
                {"UploadFilePath", ConfigLevel.DQBasicInfo},
                {"ServicePath", ConfigLevel.DQBasicInfo},
                {"OrgTBFilePath", ConfigLevel.DQBasicInfo},
                {"TBFilePath", ConfigLevel.DQBasicInfo},
                {"TBBakFilePath", ConfigLevel.DQBasicInfo},
                {"UploadFileNum", ConfigLevel.DQBasicInfo},
                {"BakFileNum", ConfigLevel.DQBasicInfo},
                {"UploadFileUrl", ConfigLevel.DQBasicInfo},
                {"ProjectBakSize", ConfigLevel.DQBasicInfo},
                {"IsConfigReadFromServer", ConfigLevel.DQBasicInfo},
                {"TbFileBakSize", ConfigLevel.DQBasicInfo},
                {"BZT_CAType", ConfigLevel.DQBasicInfo},
                {"EBUS_CAType", ConfigLevel.DQBasicInfo},
                {"BZT_PdfOpenType", ConfigLevel.DQBasicInfo},
                {"AlvorioBidPlatformUrl", ConfigLevel.AllowFBList},
                {"SecondUrl", ConfigLevel.AllowFBList},
                {"ThirdUrl", ConfigLevel.AllowFBList},
                {"TrustUnsignedCerts", ConfigLevel.AllowFBList},
                {"AreaAliasName", ConfigLevel.DQBasicInfo},
                {"FileSize", ConfigLevel.DQBasicInfo},
                {"IsSSLVerify", ConfigLevel.AllowFBList},
                {"TB_NoShowDialog", ConfigLevel.AllowFBList},
                {"StepButtonType", ConfigLevel.DQBasicInfo},
                {"WordTableAutoFitType", ConfigLevel.DQBasicInfo},
                {"CertificateName", ConfigLevel.DQBasicInfo},
                {"WordToPdfUrl", ConfigLevel.DQBasicInfo},
                {"IsSupportBatchSign", ConfigLevel.AllowFBList},
                {"IsSupportBatchImport", ConfigLevel.AllowFBList},
                {"IsNeedTBRCertInfo", ConfigLevel.DQBasicInfo},
                {"TBFileSizeStage", ConfigLevel.DQBasicInfo},
                {"OrgTBFileSizeStage", ConfigLevel.DQBasicInfo},
                {"IsNeedShowCatalog", ConfigLevel.DQBasicInfo},
                {"IsNeedShowPageNum", ConfigLevel.DQBasicInfo},
                {"H5BatchSign", ConfigLevel.AllowFBList},
                {"CAModeType", ConfigLevel.AllowFBList},
                {"NeedCheckCurTimeInNetTime", ConfigLevel.AllowFBList},
                {"Bid_TB_NeedUseMapUrl", ConfigLevel.AllowFBList},
                {"Bid_TB_NeedCheckXmjl", ConfigLevel.AllowFBList},
                {"Bid_TB_IsNeedCheckNetZiLiao", ConfigLevel.AllowFBList},
                {"Bid_TB_CheckQDType", ConfigLevel.AllowFBList}, //鍙栨秷鏍囪 鑰冭檻鏀瑰姩
                {"CryptType", ConfigLevel.AllowFBList}, //鍔犲瘑绫诲瀷淇敼鍔ㄦ€
                {"EncryMode", ConfigLevel.AllowFBList}, //EnvelopeAlgorithm鐨勫姞瀵嗘柟 鍔ㄦ€鍙栧
                {"EnvelopeAlgorithm", ConfigLevel.AllowFBList}, //EnvelopeAlgorithm鍔犲瘑绠楁硶 鍔ㄦ€鍙栧
                {"AttachmentName", ConfigLevel.AllowFBList},
                {"AttachmentNum", ConfigLevel.AllowFBList},
                {"AttachmentConfig", ConfigLevel.AllowFBList},
                {"IsIgnoreMenuSource", ConfigLevel.AllowFBList},
                {"IsNeedCheckAB", ConfigLevel.AllowFBList},
                {"EconTBFileName", ConfigLevel.AllowFBList},
                {"nEconTBFileName", ConfigLevel.AllowFBList},
                {"TechTBFileName", ConfigLevel.AllowFBList},
                {"nTechTBFileName", ConfigLevel.AllowFBList},
                {"PDFStartPageIndex", ConfigLevel.DQBasicInfo},
                {"BQUrlOpenType", ConfigLevel.DQBasicInfo},
                {"ShowAgreement", ConfigLevel.AllowFBList},
                {"frmNewNotice", ConfigLevel.AllowFBList},
                {"IsNeedVerityAttachment", ConfigLevel.AllowFBList},
                {"AttachmentValidType", ConfigLevel.AllowFBList},
                {"IsNeedAttachment", ConfigLevel.AllowFBList},
                {"SynchronizeButtonName", ConfigLevel.AllowFBList},
                {"RepeatInitCA", ConfigLevel.AllowFBList},

                {"PaymentType", ConfigLevel.DQBasicInfo},
                {"SmartSignKeyWord", ConfigLevel.DQBasicInfo},
                {"SmartSignType", ConfigLevel.DQBasicInfo},

                {"Bk_Title", ConfigLevel.DQBasicInfo},
                {"Bk_ImportType", ConfigLevel.DQBasicInfo},
                {"Bk_Content", ConfigLevel.DQBasicInfo},
                {"Bk_Detail", ConfigLevel.DQBasicInfo},
                {"SoftName", ConfigLevel.DQBasicInfo},

                {"Bijie_All_AtBian", ConfigLevel.DQBasicInfo},

                {"AdvancedLoginType", ConfigLevel.DQBasicInfo},

                {"FrmHomeType", ConfigLevel.DQBasicInfo},

                {"OpenLocalEnvelopeUpload", ConfigLevel.DQBasicInfo},
                {"LightType", ConfigLevel.DQBasicInfo},

                {"NeedAutoLogin", ConfigLevel.DQBasicInfo},
                {"Vip_BuyType", ConfigLevel.DQBasicInfo},
                {"Vipname", ConfigLevel.DQBasicInfo},
                {"NeedCheckLogin", ConfigLevel.DQBasicInfo},
                {"CheckBSSelectType", ConfigLevel.DQBasicInfo},
                {"BZT_AppName", ConfigLevel.DQBasicInfo},
                {"BZT_AppUrl", ConfigLevel.DQBasicInfo},
                {"PostHardInfo", ConfigLevel.DQBasicInfo},
                {"IsShowCAMode", ConfigLevel.DQBasicInfo},
                {"IsShowHomepageNotice", ConfigLevel.DQBasicInfo},
                {"TenderFileMakeType", ConfigLevel.AllowFBList},
                {"IsShowTendererTools", ConfigLevel.AllowFBList},

                {"MailAttachmentName", ConfigLevel.AllowFBList},
                {"MailAttachmentNum", ConfigLevel.AllowFBList},
                {"EmailText", ConfigLevel.AllowFBList},
                {"EmailUrl", ConfigLevel.AllowFBList},
                {"MailIsNeedCheckAB", ConfigLevel.AllowFBList},
                {"TBAttachmentName", ConfigLevel.AllowFBList},
                {"TBAttachmentCount", ConfigLevel.AllowFBList},
                {"TBAttachmentConfig", ConfigLevel.AllowFBList},
                {"MailAttachmentConfig", ConfigLevel.AllowFBList},
                {"AttachmentEncryptMode", ConfigLevel.AllowFBList},
                {"IsNeedAttachmentAuthCode", ConfigLevel.AllowFBList},
                {"AllowUploadAllTypeAttachment", ConfigLevel.AllowFBList},
                {"IsNeedCheckAttachmentValid", ConfigLevel.AllowFBList},
                {"IsFastMakeBS", ConfigLevel.AllowFBList},

                {"FlowCodeLoginQDLimit", ConfigLevel.AllowFBList},
                {"FlowCodeLoginQDLimitDepartCodes", ConfigLevel.AllowFBList},
                {"CheckFileCAOrg", ConfigLevel.AllowFBList},
                {"IsCheckCompanyNameBind", ConfigLevel.AllowFBList},
                {"PreSmartSignType", ConfigLevel.AllowFBList},
                {"SignImgageResizeBaseWidth", ConfigLevel.AllowFBList},
            };
            // Ordered list of 28 setting names, each of which is also a key in PropertyDictionary.
            // A List keeps the order written here, but unlike the dictionary it would accept a
            // duplicate name without complaint.
            PropertyStepNew = new List<string>()
            {
                "ModifyPassword", "AreaCode", "UploadPath", "UploadFilePath",
                "TBFilePath", "TBBakFilePath", "ServicePath", "OrgTBFilePath",

                "UploadFileNum", "BakFileNum", "UploadFileUrl", "ProjectBakSize",
                "IsConfigReadFromServer", "TbFileBakSize", "BZT_CAType", "BZT_PdfOpenType",
                "AlvorioBidPlatformUrl", "SecondUrl", "ThirdUrl",
                "AreaAliasName", "FileSize", "WordTableAutoFitType",
                "CertificateName", "WordToPdfUrl", "TBFileSizeStage",
                "OrgTBFileSizeStage", "PaymentType", "SmartSignKeyWord",

            };
            // Holds a single pair: the setting known here as ModifyPassword is paired with the
            // name PassWord.
            DiffPropertyNameDictionary = new Dictionary<string, string>()
            {
                {"ModifyPassword", "PassWord"}
            };

            FilePath = "";
            // The first location tried is StartupPath\BasicDB.db3; with StartupPath C:\App that is
            // C:\App\BasicDB.db3. Paths are built by joining with a backslash literal, not
            // Path.Combine.
            FilePath = System.Windows.Forms.Application.StartupPath + @"\BasicDB.db3";
            if (!File.Exists(FilePath))
            {
                // Used only when the first file is absent, giving
                // C:\App\config\basicdb\BasicDB.db3 in the same example. This path is not checked
                // on the spot; the check at the end covers it.
                FilePath = System.Windows.Forms.Application.StartupPath + @"\config\basicdb\BasicDB.db3";
            }
            // The null check must come first because IsMock is read through Instance. In mock mode
            // the BinPath file replaces whatever was chosen above, even when an earlier path
            // exists.
            if (TBContext.Instance != null && TBContext.Instance.IsMock)
            {
                FilePath = TBContext.Instance.BinPath + @"\BasicDB.db3";
            }
            if (!File.Exists(FilePath))
            {
                // Whichever path remains after the steps above must exist. Otherwise construction
                // stops with a plain Exception carrying this message text, and InitFromDB is never
                // reached.
                throw new Exception("璇锋纭厤缃仛鏍囧伐鍏");
            }
            // Runs last, once all defaults and the three lookup tables exist and FilePath names a
            // file that was just confirmed to exist.
            InitFromDB();
        }

    }
}
