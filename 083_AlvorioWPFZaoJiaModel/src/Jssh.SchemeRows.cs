// Own code written for the build: the settlement-scheme (结算方案) rows and columns that 086's XmPageViewModel_Jssh
// and XmPageView_Jssh read and write, which no part holds. Written from those callers: a property is what they read
// or set, typed as their uses require (guids that they compare as text are text). The tables live in the SQLite file
// that FindTable reads (one table per class, a column per property).
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The key of the project node in the scheme tables.</summary>
        public Guid guid { get; set; }
        /// <summary>The father node (Guid.Empty at the top).</summary>
        public Guid pid { get; set; }
        /// <summary>The father node under the name the layer queries use (the same as pid).</summary>
        public Guid Pid { get { return pid; } }
        public bool isDelete { get; set; }
        /// <summary>0 for a main row.</summary>
        public int mcolumn { get; set; }
        /// <summary>The area (建筑面积): a number, a formula in parentheses or an expression in [..].</summary>
        public string JzmjValue { get; set; }
        /// <summary>The pile figure (桩数).</summary>
        public string JzzhsValue { get; set; }
        public string FixedId { get; set; }
        public string JswjName_VarDesc { get; set; }
        public string JssjName_VarDesc { get; set; }
        public string JssjId { get; set; }
        /// <summary>The detail rows of a composite entry, comma-separated guids.</summary>
        public string WidIds { get; set; }
        public string JsshCountsValue { get; set; }
        public int TreeNodeType { get; set; }
        public string GjgczId { get; set; }
        public string DisplayName { get; set; }
        public int? ParentType { get; set; }

        private List<MoreFindModel> moreFind;

        /// <summary>The changes made to this node's values, with what made them.</summary>
        public List<MoreFindModel> MoreFind
        {
            get { return moreFind ?? (moreFind = new List<MoreFindModel>()); }
        }

        /// <summary>The settlement-program rows of this node.</summary>
        public List<ZaoJia_GC_Zalremex> GetProperty()
        {
            Guid id = guid;
            return FindTable.FindAll<ZaoJia_GC_Zalremex>(o => o.pid == id);
        }
    }

    public partial class ZaoJia_GC_Zalremex
    {
        public Guid guid { get; set; }
        /// <summary>The project node (ZaoJia_Property.guid) the row belongs to.</summary>
        public Guid pid { get; set; }
        public Guid ParentId { get; set; }
        public string FixedId { get; set; }
        /// <summary>The project node of the row's detail, as text.</summary>
        public string MX_pid { get; set; }
        public string ProjectName { get; set; }
        public string ZalremexName_VarDesc { get; set; }
        public string TclbName_VarDesc { get; set; }
        public double? JzmjFullValue { get; set; }
        public object JztcValue1 { get; set; }
        /// <summary>The row's source (an EnumZalremex name).</summary>
        public string ztsource { get; set; }
        public bool isDelete { get; set; }
        /// <summary>The summary rows of the scheme, as JSON.</summary>
        public string MoreValue2 { get; set; }
        public int DisplayOrder { get; set; }
        public int mcolumn { get; set; }
        public decimal hzValue { get; set; }
        public decimal TotalValue { get; set; }
        public decimal StructureVolume { get; set; }
        public string Bz1 { get; set; }
        public string Bz9 { get; set; }
    }

    public partial class StrcutRcjHz
    {
        public string strJssh { get; set; }
        public string JsshId { get; set; }
        public string strJscxmc { get; set; }
        public string strJslx { get; set; }
        public string strTclb { get; set; }
        public double JzmjValue { get; set; }
        public decimal tcl { get; set; }
        public string lValue { get; set; }
    }

    public partial class XmProject_Data
    {
        public string XmName { get; set; }
        public string XmlxFlag { get; set; }
    }

    public partial class FileInfo
    {
        /// <summary>The kind of the selected tree node, its key, its father and fixed id (not stored with the header).</summary>
        [field: NonSerialized]
        public EnumWbsType FsType { get; set; }
        [field: NonSerialized]
        public string guid { get; set; }
        [field: NonSerialized]
        public string pid { get; set; }
        [field: NonSerialized]
        public string FixedId { get; set; }
    }

    /// <summary>The kinds of the settlement tree's nodes: a scheme, a resource entry and its scheme rows (values chosen).</summary>
    public enum EnumWbsType
    {
        Jssh,
        Rcj,
        RcjWow
    }

    /// <summary>A resource-library entry (人材机库) and the schemes (WowCodes) it is made of.</summary>
    public class ZaoJia_RCJ_Jk
    {
        public Guid RcjGuid { get; set; }
        public Guid pid { get; set; }
        public Guid FileGuid { get; set; }
        public int mcolumn { get; set; }
        public bool isDelete { get; set; }
        /// <summary>The scheme rows, comma-separated guids.</summary>
        public string WowCodes { get; set; }
        public decimal ZongHeChengBen_Hz { get; set; }
        public decimal ZongHeChengBen_Rcj { get; set; }
    }

    /// <summary>The order of one scheme row in a resource-library entry.</summary>
    public class ZaoJia_RCJ_Jk_Wow
    {
        public Guid RcjGuid { get; set; }
        public Guid MX_guid { get; set; }
        public int OrderId { get; set; }
    }

    /// <summary>The settlement record of a project: the resource entries (Wids) it lists.</summary>
    public class ZaoJia_Property_Jssh
    {
        public string GcGuid { get; set; }
        public string Wids { get; set; }
        public bool isDelete { get; set; }
        public string StyleType { get; set; }
    }

    /// <summary>A cell of a combination (组合) table: the scheme (Jswj) and program (Xxjsh) it uses.</summary>
    public class CombinationCell
    {
        public string Guid { get; set; }
        public string Jswj { get; set; }
        public string Xxjsh { get; set; }
        public string SjPid { get; set; }
        public string Bz2 { get; set; }
        public string Bz8 { get; set; }
        public string line1Bunch { get; set; }
        public string line2Bunch { get; set; }
    }

    /// <summary>One change of a node's value and what made it.</summary>
    public class MoreFindModel
    {
        public string Guid { get; set; }
        public string PropertyValue { get; set; }
        public string PropertyName { get; set; }
        public string PropertyType { get; set; }
        public string Mark { get; set; }
    }
}
