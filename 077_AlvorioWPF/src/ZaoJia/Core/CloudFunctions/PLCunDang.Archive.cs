// Own code written for the build: what the cloud batch-archive window (089 Cloud/PiLiangCunDang) keeps on a row
// (its tree ids, tick, cloud and local paths, kind, owner, project-data fields and its structure tree), the
// batch's shared settings (PLGCunDang) and the tick states (CheckState); no part holds them. Written from that
// caller.
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class PLCunDang
    {
        public int ID { get; set; }
        /// <summary>The ID of the row this one sits under (0 at the top).</summary>
        public int PID { get; set; }
        /// <summary>Ticked, unticked, or null when only some of its children are.</summary>
        public bool? IsChecked { get; set; } = false;
        public string YunPath { get; set; }
        public string LocalPath { get; set; }
        /// <summary>"生态" or "传统".</summary>
        public string gctype { get; set; }
        public string Type { get; set; }
        public string SubContractor { get; set; }
        public string Owner { get; set; }
        public string GCSJ_SJDW { get; set; }
        public string GCSJ_CJRQ { get; set; }
        public string GCSJ_BZ { get; set; }
        public XmProject_Data GCFile { get; set; }
        /// <summary>The row's structure as a tree, shown from the context menu.</summary>
        public PlcdFolderTree folderTree { get; } = new PlcdFolderTree();
    }

    public class PlcdFolderTree
    {
        public PlcdTreeView treeView1 { get; } = new PlcdTreeView();
    }

    public class PlcdTreeView : TreeView
    {
        public void AddXmNode(string name)
        {
            Items.Add(new TreeViewItem { Header = name });
        }
    }

    /// <summary>The batch archive's shared settings: the way it archives, the sign-in, the description of the paths and the design unit.</summary>
    public static class PLGCunDang
    {
        public static string isPL { get; set; }
        public static string GCSJ_dlhm { get; set; }
        public static string GCSJ_mm { get; set; }
        public static string GCSJ_Description { get; set; } = "";
        public static string parentDW { get; set; }
    }

    /// <summary>A row's tick: CheckedParent is a parent with only some children ticked.</summary>
    public enum CheckState
    {
        Unchecked,
        Checked,
        CheckedParent,
    }
}
