/*
 * Newtonsoft.Json maps a nested response onto these classes. The root holds AlvorioDataBody, which
 * holds DATA. DATA's ReturnInfo carries a Status and a Description, and its UserArea carries a
 * list of site records. JsonProperty attributes fix the JSON member names. UserArea and SiteList
 * have no attributes, so they rely on Newtonsoft's default matching of property names. These
 * classes hold no logic, only shape.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Alvorio.ZtbMis.WebDB_Entity
{
    public class JsonResult
    {
        [JsonProperty(PropertyName = "AlvorioDataBody")]
        public AlvorioDataBody AlvorioDataBody { get; set; }
    }

    public class AlvorioDataBody
    {
        [JsonProperty(PropertyName = "DATA")]
        public DATA DATA { get; set; }
    }

    public class DATA
    {
        [JsonProperty(PropertyName = "ReturnInfo")]
        public ReturnInfo ReturnInfo { get; set; }
        [JsonProperty(PropertyName = "UserArea")]
        public UserArea UserArea { get; set; }
    }
    /// <summary>
    /// Status and Description stay as the raw strings from the response, and nothing here
    /// interprets them.
    /// </summary>
    public class ReturnInfo
    {
        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }
        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }

    }
    public class UserArea
    {
        /// <summary>
        /// Each element is one site record. The JSON key must be "SiteList", matched by
        /// Newtonsoft's default name matching, which ignores case when reading.
        /// </summary>
        public List<SiteList> SiteList { get; set; }
    }
    /// <summary>
    /// Apart from CertContent, every field, including flags, times and order numbers, stays a
    /// string exactly as deserialized.
    /// </summary>
    public class SiteList
    {
        public string AppTime { get; set; }
        /// <summary>
        /// Because this is typed as Object, Newtonsoft accepts any JSON value here, and objects or
        /// arrays arrive as JToken instances rather than as a fixed class.
        /// </summary>
        public Object CertContent { get; set; }
        public string CertID { get; set; }
        public string CertName { get; set; }
        public string CreateTime { get; set; }
        public string DBName { get; set; }
        public string DBServerGuid { get; set; }
        public string DirName { get; set; }
        public string Domain { get; set; }
        public string DomainInUse { get; set; }
        public string FrontApplicationPath { get; set; }
        public string FtpLoginID { get; set; }
        public string FtpPassword { get; set; }
        public string FtpPath { get; set; }
        public string IsMainSite { get; set; }
        public string IsUsing { get; set; }
        public string LocalPath { get; set; }
        public string ModuleCodeList { get; set; }
        public string NeedPush { get; set; }
        public string OpenTime { get; set; }
        public string OrderNumber { get; set; }
        public string OuGuid { get; set; }
        public string OuManageUserGuid { get; set; }
        public string OuName { get; set; }
        public string OuNameAbb { get; set; }
        public string RowID { get; set; }
        public string ServerUrl { get; set; }
        public string Template { get; set; }
        public string UploadType { get; set; }
        public string VDirName { get; set; }
        public string WebdbServerGuid { get; set; }
    }
}
