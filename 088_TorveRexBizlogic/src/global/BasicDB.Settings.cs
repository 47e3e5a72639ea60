// Written for TorveRex.Bizlogic: BasicDB settings the callers read that no fragment of the
// first commit declares (InitFromDB fills them from the DQBasicInfo column of the same name).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        bool m_DefaultEnabled;
        public bool DefaultEnabled { get => m_DefaultEnabled; set => m_DefaultEnabled = value; }

        /// <summary>Area folder name of the installed tool.</summary>
        public string SoftWareArea { get; set; }
        public string SysName { get; set; }
        /// <summary>Version text shown after the title.</summary>
        public string BanBenHao { get; set; }
        public string BasicDBVersion { get; set; }
        public string ExpiryDate { get; set; }
        public string XiaQuCode { get; set; }
        public string MP_ServerURL { get; set; }
        public string XSDCheckArea { get; set; }
        public string PdfOpenType { get; set; }
        public string OrgPdfOpenType { get; set; }
        public string WebServiceIP { get; set; }
        public string ShowZhiLiaoIP { get; set; }
        public string HuiYuanIP { get; set; }
        public string BlockChainIP { get; set; }
        public string TBFileUploadIP { get; set; }
        public string TBFileCount { get; set; }
        public string FileFilter { get; set; }
        public string EconZBFileFilter { get; set; }
        public string EconTBFileFilter { get; set; }
        public string EconBDFileFilter { get; set; }
        public string DataFileVersion { get; set; }
        public string ProjectName { get; set; }
        public string ExtendFileName { get; set; }
        public string IsNeedCADogNum { get; set; }
        public string Bid_KeyType { get; set; }
        public string PhoneNumber { get; set; }
        public string IsShowPBBF { get; set; }
        public string ZfTBTool { get; set; }
        public string MainFormTitle { get; set; }
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        public string AppName { get; set; }
        public string WXServiceAddress { get; set; }
        public string T_SHOW_QUrl { get; set; }
        public string QDZBFileExt { get; set; }
        public string TechABFilter { get; set; }
        public string CAProgressName { get; set; }
        public string PdfDisplayCode { get; set; }
        /// <summary>Area name shown in the About window.</summary>
        public string T_Area_Name { get; set; }
        /// <summary>CA vendor code of the bid tool.</summary>
        public int Bid_CAType { get; set; }
        /// <summary>Encryption level of bid files (0 none).</summary>
        public int JiaMi { get; set; }
        public bool IsSMAlgorithm { get; set; }
        public bool IsZhongZhaoProject { get; set; }
        public bool AdvancedEdition { get; set; }
        public bool IsUseCacheInfo { get; set; }
        public bool IsSpliteQB { get; set; }
        public bool IsUseEpReadFile { get; set; }
        public bool ForceStartNancy { get; set; }
        public bool IsNeedCheckBS { get; set; }
        public bool EnableOFD { get; set; }
        public bool Timeout2Free { get; set; }
        public bool IsMustOffice { get; set; }
        public string ZZ_TradingSystemCode { get; set; }
        public string ZZ_ServiceUrl { get; set; }
        public string ZZ_ClientId { get; set; }
        public string ZZ_ClientSecret { get; set; }
        public string ZZ_SignatureSecret { get; set; }
        public string ZZ_CallBackRequestUrl { get; set; }
        public string MP_BZTDownloadURL { get; set; }
        public string MP_CAHtmlURL { get; set; }
        public string MP_ActiveCodeURL { get; set; }
        public string ViewHtmlURL { get; set; }
        public string ZBAnalysisURL { get; set; }
        public string UploadJudgeIP { get; set; }
        public string EBUS_PdfOpenType { get; set; }
        public bool OrgIWebNetMode { get; set; }
        public string HideProjectExport { get; set; }
        public bool HideImportDY { get; set; }
        public bool IsShowHideRisk { get; set; }
        public bool IsNoShowBindComReadCA { get; set; }
        public bool NoNeedImportAttachment { get; set; }
        /// <summary>PDF open type for the H5 signing page (empty: PdfOpenType).</summary>
        public string InitH5PdfOpenType { get; set; }
        /// <summary>Word files may be converted without Office installed.</summary>
        public bool EnableAsposeConvert { get; set; }
        /// <summary>Member-service method that lists the companies (empty: "GetAllQy").</summary>
        public string GetAllQyFunName { get; set; }

        /// <summary>
        /// File filter of a module (DisplayType) for a template: column FileFilter of AllowFBList's row
        /// FBCode = template code, entries "DisplayType:filter" separated by ';;' or one filter for all.
        /// Empty when not configured (the caller keeps its own filter).
        /// </summary>
        public string GetFileFilter(string useZBTempCode, string displayType)
        {
            if (string.IsNullOrEmpty(useZBTempCode) || string.IsNullOrEmpty(FilePath) || !System.IO.File.Exists(FilePath) || !TableExists("AllowFBList"))
            {
                return "";
            }
            System.Data.DataTable dt = Query("select * from AllowFBList where FBCode=@key", useZBTempCode);
            if (dt.Rows.Count == 0 || !dt.Columns.Contains("FileFilter"))
            {
                return "";
            }
            string text = System.Convert.ToString(dt.Rows[0]["FileFilter"]);
            if (!text.Contains(":"))
            {
                return text;
            }
            foreach (string item in text.Split(new string[] { ";;" }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int i = item.IndexOf(':');
                if (i > 0 && item.Substring(0, i) == displayType)
                {
                    return item.Substring(i + 1);
                }
            }
            return "";
        }

        /// <summary>
        /// Code of the detection tool (its folder under the detection install path) for an area name:
        /// column DetectionToolCode of BasicDB.db3's DQBasicInfo row SoftWare = area name; empty when
        /// the area has none.
        /// </summary>
        public static string GetDetectionToolCodeByAreaName(string areaName)
        {
            if (string.IsNullOrEmpty(areaName) || string.IsNullOrEmpty(Instance.FilePath) || !System.IO.File.Exists(Instance.FilePath))
            {
                return "";
            }
            System.Data.DataTable dt = Instance.Query("select * from DQBasicInfo where SoftWare=@key", areaName);
            if (dt.Rows.Count == 0 || !dt.Columns.Contains("DetectionToolCode"))
            {
                return "";
            }
            return System.Convert.ToString(dt.Rows[0]["DetectionToolCode"]);
        }
    }

    /// <summary>App-setting key names of the guarantee (BaoHan) service.</summary>
    public static class Cf_AppInfo
    {
        public static class AppConfigKeyName
        {
            public const string BH_restUrl = "BH_restUrl";
            public const string BH_AppKey = "BH_AppKey";
            public const string BH_AppSecret = "BH_AppSecret";
            public const string BH_YWAppKey = "BH_YWAppKey";
            public const string BH_YWAppSecret = "BH_YWAppSecret";
            public const string BH_YWRestUrl = "BH_YWRestUrl";
        }
    }
}
