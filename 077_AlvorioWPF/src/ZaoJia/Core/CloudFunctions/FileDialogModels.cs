// Own code written for the build: the members of the file dialog's cloud entries, recent files, filters and search
// results that the dialog window (AlvorioOpenFileDialog.xaml.cs) and its view model call, written from those callers.
// Where a caller names a value the class already holds under another name, the new name reads and writes that one.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class CloudFile
    {
        /// <summary>The entries under this one (CloudFile nodes).</summary>
        [JsonIgnore] public List<object> children { get; set; } = new List<object>();
        /// <summary>The file's content as the server sends it (compressed).</summary>
        [JsonIgnore] public byte[] file { get; set; }
        [JsonIgnore] public string name { get => FileName; set => FileName = value; }
        [JsonIgnore] public string filename { get => FileName; set => FileName = value; }
        [JsonIgnore] public string filepath { get => path; set => path = value; }
        [JsonIgnore] public string createdate { get => CreatedTime; set => CreatedTime = value; }
        [JsonIgnore] public string CreateDate { get => CreatedTime; set => CreatedTime = value; }
        [JsonIgnore] public string lastmodifieddate { get => ModifiedTime; set => ModifiedTime = value; }
        [JsonIgnore] public string ModifyDate { get => ModifiedTime; set => ModifiedTime = value; }
        [JsonIgnore] public string fileguid { get => FileRowGuid; set => FileRowGuid = value; }
        /// <summary>The server folder of this node and of its parent.</summary>
        [JsonIgnore] public string selfppath { get; set; }
        [JsonIgnore] public string ppath { get; set; }
        [JsonIgnore] public string filesize { get; set; }
        [JsonIgnore] public string FileSize { get => filesize; set => filesize = value; }
        [JsonIgnore] public string orgguid { get; set; }
        [JsonIgnore] public string orgcode { get => orgguid; set => orgguid = value; }
        [JsonIgnore] public string filecode { get => FileRowGuid; set => FileRowGuid = value; }
        [JsonIgnore] public string ServerFile { get => path; set => path = value; }
        [JsonIgnore] public string OnlineId { get; set; }
        [JsonIgnore] public string OnlineVersion { get; set; }
        /// <summary>"1" when locked / downloadable, as the server sends it.</summary>
        [JsonIgnore] public string islock { get; set; }
        [JsonIgnore] public string Lock { get => islock; set => islock = value; }
        [JsonIgnore] public string isdownload { get; set; }
        [JsonIgnore] public string IsDownload { get => isdownload; set => isdownload = value; }
        [JsonIgnore] public string fileType { get; set; }
        /// <summary>The project's code and id of a recently opened cloud project (the breadcrumb's root entry).</summary>
        [JsonIgnore] public string guoc { get; set; }
        [JsonIgnore] public string guod { get; set; }
    }

    public partial class CloudFolder
    {
        [JsonIgnore] public string foldername { get => FolderName; set => FolderName = value; }
        [JsonIgnore] public string folderpath { get => path; set => path = value; }
        [JsonIgnore] public string ServerFolder { get => path; set => path = value; }
        [JsonIgnore] public string folderguid { get => rowguid; set => rowguid = value; }
        [JsonIgnore] public string filecode { get => rowguid; set => rowguid = value; }
        [JsonIgnore] public string createdate { get => CreatedTime; set => CreatedTime = value; }
        [JsonIgnore] public string CreateDate { get => CreatedTime; set => CreatedTime = value; }
        [JsonIgnore] public string lastmodifieddate { get => ModifiedTime; set => ModifiedTime = value; }
        [JsonIgnore] public string ModifyDate { get => ModifiedTime; set => ModifiedTime = value; }
        [JsonIgnore] public string orgguid { get; set; }
        [JsonIgnore] public string orgcode { get => orgguid; set => orgguid = value; }
        [JsonIgnore] public string OnlineId { get; set; }
        [JsonIgnore] public string fileType { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    public partial class GcFile
    {
        public bool IsInCloud { get; set; }
        public string FileFullPath { get => Location; set => Location = value; }
        public string FileRecentName { get => Name; set => Name = value; }
        public string FileTypeToCloud { get; set; }
        /// <summary>The project's folder name under the recent-files folder.</summary>
        public string datafiles { get; set; }
    }

    public partial class MyFileFilter
    {
        /// <summary>The filter's shown name, e.g. "Cost files (*.gc)".</summary>
        public string FilterName { get => Title; set => Title = value; }
        /// <summary>The filter's patterns.</summary>
        public List<string> LstFilter { get; set; } = new List<string>();
    }

    public partial class SearchedFile
    {
        public SearchedFile()
        {
        }

        public MyFileInfo MyFileInfo { get => SearchedFileInfo; set => SearchedFileInfo = value; }
        public string FileDir { get; set; }
        /// <summary>How far the name is from the text searched (lower is closer; see CompareFilename).</summary>
        public int Relevancy { get; set; }
    }
}
