// Own code written for the build: the folder/file node that 044's GchzMobanSetViewModel builds its template
// tree and file list from (new McTree(), new McTree(DirectoryInfo)): the folder or file it stands for, its
// kind (an .xml file is a bill-of-quantities template), and its tree state.
using System.Collections.Generic;
using System.IO;

namespace Alvorio.WPF.ZaoJia.Core.Views
{
    public partial class McTree
    {
        public McTree()
        {
            Children = new List<McTree>();
        }

        /// <summary>The node of a folder or a file; a path that is no folder is taken as a file.</summary>
        public McTree(DirectoryInfo info) : this()
        {
            Name = info.Name;
            FullPath = info.FullName;
            if (Directory.Exists(info.FullName))
            {
                Category = EnumMcTree.floder;
                EnumMcTree = EnumMcTree.floder;
            }
            else
            {
                McFile = new FileInfo(info.FullName);
                Category = EnumMcTree.@file;
                EnumMcTree = McFile.Extension.ToLower() == ".xml" ? EnumMcTree.工程量清单 : EnumMcTree.@file;
            }
        }

        public object Tag { get; set; }
        public int sortId { get; set; }
        public string FullName { get { return FullPath; } }
        public FileInfo McFile { get; set; }
        public EnumMcTree EnumMcTree { get; set; }
        public object Icon { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
    }
}
