using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    // The key names the services use to look up ServiceNameMap, SubServiceNameMap and
    // UploadTypeMap (the maps are in the .2.cs files). Every service goes through the one gateway
    // entry of ServiceNameMap.
    public static partial class ServiceName
    {
        public const string MINONOR = "网关服务名";
        public const string JYIDP = "网关服务名";
        public const string JYYQService = "网关服务名";

        public static class ServiceNameEnum
        {
            public const string JYZJ = "网关服务名";
        }
    }

    public static partial class SubServiceName
    {
        public const string JYIDP = "统一发布";
        public const string JYYQService_Verify = "优企E选";

        public static class SubServiceNameEnum
        {
            public const string JYZJ = "交易智检";
        }
    }

    public static partial class UploadType
    {
        public static class UploadTypeEnum
        {
            /// <summary>The file is a local path, sent through postEncrypted.</summary>
            public const string ENCRYPTED = "附件路径";
            /// <summary>The file is a download address, sent as "url".</summary>
            public const string DOWNLOAD_URL = "下载地址";
        }
    }

    /// <summary>
    /// Reply codes by name: DCBaseApi.getByValue and toStringValueReturnEnum turn a name into its
    /// number ("200" is the success code MinonorRentarenSHeader starts with and callers check).
    /// </summary>
    public enum ReturnEnum
    {
        Success = 200,
        成功 = 200,
        OK = 200,
        AccessForbidden = 403
    }

    /// <summary>Header type passed with a parameter error; SUCCESS names ReturnEnum.Success.</summary>
    public enum RESPONSE_STATUSCODE
    {
        SUCCESS,
        PARAMERROR
    }

    /// <summary>Header type passed with a failed guide check.</summary>
    public static class ErrorCode
    {
        public const string message_1 = "message_1";
    }

    /// <summary>Reply status names, checked through toStringValueReturnEnum.</summary>
    public static class HttpStatusEnum
    {
        public const string OK = "OK";
    }

    public static class SaasKeyWords
    {
        public const string true_ = "Success";
    }

    /// <summary>JSON member names of the service replies.</summary>
    public static class ResponseKeyWords
    {
        public const string data = "data";
        public const string custom_items = "custom_items";
        public const string rowguid = "rowguid";
        public const string groupguid = "groupguid";
        public const string datano = "datano";
        public const string isable = "isable";
        public const string item_text = "item_text";
        public const string formulalevelnewfullname = "formulalevelnewfullname";
        public const string isproject = "isproject";
        public const string levelitem_code = "levelitem_code";
        public const string parentcode = "parentcode";
        public const string year = "year";
        public const string item_code = "item_code";
        public const string itemlevel = "itemlevel";
    }

    /// <summary>
    /// What DCBaseApi.checkImage and checkPDF allow. The code itself names only the seal type "b";
    /// the picture types are the usual image extensions and the template types the PDF models of
    /// domain/PDFModel.cs (P901-P909).
    /// </summary>
    public static class NetClientConstants
    {
        public static readonly List<string> allowPic = new List<string> { "jpg", "jpeg", "png", "bmp" };
        public static readonly List<string> allowClient = new List<string> { "901", "902", "903", "904", "905", "906", "907", "908", "909" };
        public static readonly List<string> allowSeal = new List<string> { "a", "b" };
        public static readonly List<string> allowType = new List<string> { "901", "902", "903", "904", "905", "906", "907", "908", "909" };
        public static readonly List<string> allowPdfType = new List<string> { "901", "902", "903", "904", "905", "906", "907", "908", "909" };
    }
}
