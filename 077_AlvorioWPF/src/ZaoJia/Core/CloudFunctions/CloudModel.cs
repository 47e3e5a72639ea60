/*
 * Plain data classes that Newtonsoft.Json reads and writes for the cloud service. AreaList forms
 * an in-memory tree, and CloudFolderAndFile groups one batch of files and folders. CloudData_Zj_Qd
 * nests three levels deep: each one owns a list of CloudData_Zj_Fa, and each of those owns a list
 * of CloudData_Zj_De. Properties with a JsonProperty attribute use the short wire names given
 * there. Properties without one are serialized under their own C# names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// Tree node. AreaItem holds the children and Parent points back up the tree. Neither list is
    /// created here, so both stay null until a caller assigns them.
    /// </summary>
    public class AreaList
    {
        string area;
        List<string> dataTime;
        List<AreaList> areaItem;
        /// <summary>
        /// Back-reference to the enclosing node. It is null for a root and for any node whose
        /// parent was never set.
        /// </summary>
        AreaList parent;

        public string Area
        {
            get { return area; }
            set { area = value; }
        }

        public List<string> DataTime
        {
            get { return dataTime; }
            set { dataTime = value; }
        }

        public List<AreaList> AreaItem
        {
            get { return areaItem; }
            set { areaItem = value; }
        }

        public AreaList Parent { get => parent; set => parent = value; }
    }

    /// <summary>
    /// The JSON keys for these lists are the property names, listCloudFile and listCloudFolder,
    /// because neither property carries an attribute.
    /// </summary>
    public class CloudFolderAndFile
    {
        List<CloudFile> cloudFiles;
        List<CloudFolder> cloudFolders;

        public List<CloudFile> listCloudFile { get => cloudFiles; set => cloudFiles = value; }
        public List<CloudFolder> listCloudFolder { get => cloudFolders; set => cloudFolders = value; }
    }

    public partial class CloudFile
    {
        string fileRowGuid;
        string projectRowGuid;
        string fileName;
        string modifiedTime;
        string createdTime;
        string filePath;
        string fileMd5;
        /// <summary>
        /// The wire name set in this attribute replaces the property name in both directions.
        /// Renaming the C# property is harmless, but changing the attribute string breaks the
        /// mapping to the service's fields.
        /// </summary>
        [JsonProperty("gcwjrowguid")]
        public string FileRowGuid { get => fileRowGuid; set => fileRowGuid = value; }
        [JsonProperty("gckjrowguid")]
        public string ProjectRowGuid { get => projectRowGuid; set => projectRowGuid = value; }
        [JsonProperty("wjmc")]
        public string FileName { get => fileName; set => fileName = value; }
        [JsonProperty("xgsj")]
        public string ModifiedTime { get => modifiedTime; set => modifiedTime = value; }
        [JsonProperty("cjsj")]
        public string CreatedTime { get => createdTime; set => createdTime = value; }
        /// <summary>
        /// path and md5 have no attribute, so they travel under exactly these lowercase names.
        /// </summary>
        public string path { get => filePath; set => filePath = value; }
        public string md5 { get => fileMd5; set => fileMd5 = value; }
    }

    public partial class CloudFolder
    {
        string rowGuid;
        string folderName;
        string modifiedTime;
        string createdTime;
        string parentFolderGuid;
        string folderPath;
        public string rowguid { get => rowGuid; set => rowGuid = value; }
        [JsonProperty("wjjmc")]
        public string FolderName { get => folderName; set => folderName = value; }
        [JsonProperty("xgsj")]
        public string ModifiedTime { get => modifiedTime; set => modifiedTime = value; }
        [JsonProperty("cjsj")]
        public string CreatedTime { get => createdTime; set => createdTime = value; }
        /// <summary>
        /// A folder refers to its parent through this guid string rather than through an object
        /// reference, unlike AreaList.Parent.
        /// </summary>
        public string parentwjjrowguid { get => parentFolderGuid; set => parentFolderGuid = value; }
        public string path { get => folderPath; set => folderPath = value; }
    }

    public partial class CloudData_Zj_Qd
    {
        private string rowGuid;
        private string billCode;
        private string billName;
        private string itemFeatures;
        private string billUnit;
        /// <summary>
        /// These three ints fall back to 0 when the JSON omits them, so 0 cannot be told apart from
        /// a missing value.
        /// </summary>
        private int billId;
        private int billRelationId;
        private int billCategory;
        private string remark;
        /// <summary>
        /// Stored as decimal, so a price such as 12.35 keeps its exact decimal digits.
        /// </summary>
        private decimal unitPrice;
        private string expandData;
        /// <summary>
        /// Child list. It stays null until it is deserialized or assigned, so check it before
        /// iterating.
        /// </summary>
        List<CloudData_Zj_Fa> items;

        public string rowguid { get => rowGuid; set => rowGuid = value; }
        [JsonProperty("qdbm")]
        public string BillCode { get => billCode; set => billCode = value; }
        [JsonProperty("qdmc")]
        public string BillName { get => billName; set => billName = value; }
        [JsonProperty("xmtz")]
        public string ItemFeatures { get => itemFeatures; set => itemFeatures = value; }
        [JsonProperty("qddw")]
        public string BillUnit { get => billUnit; set => billUnit = value; }
        [JsonProperty("qdid")]
        public int BillId { get => billId; set => billId = value; }
        [JsonProperty("qdglid")]
        public int BillRelationId { get => billRelationId; set => billRelationId = value; }
        [JsonProperty("qdlb")]
        public int BillCategory { get => billCategory; set => billCategory = value; }
        [JsonProperty("bz")]
        public string Remark { get => remark; set => remark = value; }
        [JsonProperty("dj")]
        public decimal UnitPrice { get => unitPrice; set => unitPrice = value; }
        public string expand { get => expandData; set => expandData = value; }
        public List<CloudData_Zj_Fa> Items { get => items; set => items = value; }
    }
    /// <summary>
    /// Second level of the CloudData_Zj_Qd hierarchy. It carries its own price and its own list of
    /// CloudData_Zj_De children.
    /// </summary>
    public class CloudData_Zj_Fa
    {
        private string rowGuid;
        /// <summary>
        /// Unlike the string time fields on CloudFile and CloudFolder, this one is parsed into a
        /// DateTime. An absent value leaves it at DateTime.MinValue.
        /// </summary>
        private DateTime saveTime;
        private string saver;
        private decimal unitPrice;
        List<CloudData_Zj_De> items;

        public string rowguid { get => rowGuid; set => rowGuid = value; }
        [JsonProperty("bzsj")]
        public DateTime SaveTime { get => saveTime; set => saveTime = value; }
        [JsonProperty("bzr")]
        public string Saver { get => saver; set => saver = value; }
        [JsonProperty("dj")]
        public decimal UnitPrice { get => unitPrice; set => unitPrice = value; }

        public List<CloudData_Zj_De> Items { get => items; set => items = value; }
    }
}
