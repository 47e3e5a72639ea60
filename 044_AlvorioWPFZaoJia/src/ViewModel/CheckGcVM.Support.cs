// Own code written for the build: what 044's check page (CheckGcVM) names and no part holds: the project it
// checks, its window, the check tree's nodes for a sheet, the re-check, the tree node and check-item members,
// the row search over the loaded tables (DataSearch), the audit-item collection, the title, the parent look-up,
// the jump to an item and to the unit project's window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CheckGcVM
    {
        /// <summary>The project or sheet being checked (an XmProject_Data or a ZaoJia_Property).</summary>
        protected dynamic CurrentProject { get; set; }

        public Window CurrentWindow { get; set; }

        /// <summary>The check items of the checked building: one node per sheet (TableKey), its findings below.</summary>
        public Jcxm SelectBuildingXm { get; set; }

        /// <summary>Adds the sheet as a node (with its sub-pages) under parent.</summary>
        public void CheckTreeItem(ZaoJia_Property item, ref CheckTree parent)
        {
            var node = new CheckTree(item.GC_Lb, parent) { Data = item, GUID = item.ZaoJia_Property_GUID };
            foreach (var child in item.Childrens)
                CheckTreeItem(child, ref node);
            parent.Childrens.Add(node);
        }

        /// <summary>Collects the check items again for the checked sheet or project and rebuilds the tree.</summary>
        public virtual void ReCheck()
        {
            ValidateAuditItem.Items.Clear();
            if (CurrentData is XmProject_Data)
                CheckXmdata((XmProject_Data)CurrentData);
            else if (CurrentData is ZaoJia_Property)
                CheckDwgc((ZaoJia_Property)CurrentData);
            var root = new Jcxm(CurrentData, "", EnumTableName.ZaoJia_GC_Zhys);
            root.children.AddRange(ValidateAuditItem.Items);
            SelectBuildingXm = root;
            LoadTree();
        }
    }

    public partial class CheckTree
    {
        public CheckTree() : this(null)
        {
        }

        /// <summary>The sheet, row or project the node stands for.</summary>
        public dynamic Data { get; set; }
        /// <summary>The check page's name for the node's caption (Name).</summary>
        public string Title { get { return Name; } set { Name = value; } }
        /// <summary>What the node jumps to in its sheet (a section id, a category name).</summary>
        public string TargetId { get; set; }
        public string GUID { get; set; }
        /// <summary>The check page's name for IsExpand.</summary>
        public bool IsExpanded { get { return IsExpand; } set { IsExpand = value; } }

        /// <summary>The check page's name for the node's children (Item), made on first use.</summary>
        public List<CheckTree> Childrens
        {
            get { return Item ?? (Item = new List<CheckTree>()); }
            set { Item = value; }
        }
    }

    /// <summary>The check tree's node categories; the value was chosen.</summary>
    public static class CheckTreeCategory
    {
        /// <summary>A discipline summary sheet.</summary>
        public const string Zyhz = "Zyhz";
    }

    public enum EnumTableName
    {
        ZaoJia_GC_Zhys,
    }

    public partial class Jcxm
    {
        private List<Jcxm> _children = new List<Jcxm>();

        /// <summary>A check item for a row of a table: the row, its name, its table.</summary>
        public Jcxm(object s, string name, EnumTableName table) : this("", "", name, table.ToString(), "", s, "")
        {
            TableKey = s is ZaoJia_Property ? ((ZaoJia_Property)s).ZaoJia_Property_GUID : (s is CostItem ? ((CostItem)s).ZaoJia_Property_GUID : null);
            GC_Zhys = new List<CostItem>();
        }

        public Jcxm parentItem { get; set; }
        /// <summary>The GUID of the sheet the item belongs to.</summary>
        public string TableKey { get; set; }
        /// <summary>The places the item links to.</summary>
        public List<object> LinkTarget { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>The building's cost items.</summary>
        public List<CostItem> GC_Zhys { get; set; }

        public List<Jcxm> children
        {
            get { return _children; }
            set { _children = value; }
        }

        /// <summary>Every item below this one, depth first.</summary>
        public List<Jcxm> GetAllTree()
        {
            var all = new List<Jcxm>();
            foreach (var child in children)
            {
                all.Add(child);
                all.AddRange(child.GetAllTree());
            }
            return all;
        }
    }

    /// <summary>The rows of the loaded tables, by row type, that the check page searches.</summary>
    public static class DataSearch
    {
        public static readonly Dictionary<Type, IList> Tables = new Dictionary<Type, IList>();

        /// <summary>The rows of type T (of source when given, else of the loaded table) that match; an empty list when there are none.</summary>
        public static List<T> SelectData<T>(IEnumerable<T> source, Func<T, bool> where, out string errStr)
        {
            errStr = "";
            IList table;
            if (source == null && Tables.TryGetValue(typeof(T), out table))
                source = table.Cast<T>();
            return source == null ? new List<T>() : source.Where(where).ToList();
        }
    }

    /// <summary>The audit items collected for the checked sheets: one node per sheet.</summary>
    public static class ValidateAuditItem
    {
        public static readonly List<Jcxm> Items = new List<Jcxm>();

        public static void Collect_AuditItem(XmProject_Data xm)
        {
            if (xm.gGcList == null)
                return;
            foreach (ZaoJia_Property dwgc in xm.gGcList)
                Collect_AuditItem(dwgc);
        }

        public static void Collect_AuditItem(ZaoJia_Property dwgc)
        {
            Collect_AuditItem(dwgc, false);
        }

        public static void Collect_AuditItem(ZaoJia_Property dwgc, bool ztb)
        {
            if (!Items.Any(o => o.TableKey == dwgc.ZaoJia_Property_GUID))
                Items.Add(new Jcxm(dwgc, dwgc.GC_Lb, EnumTableName.ZaoJia_GC_Zhys));
        }
    }

    public static class TitlteHelper
    {
        /// <summary>The title of the check page: the single project's name (when given), the name, the form and the contact.</summary>
        public static string GetCheckSelectViewTitle(object data, string name, string form, string lxr, string lxrdh)
        {
            var parts = new List<string>();
            var sq = data as ShortProject_Data;
            if (sq != null) parts.Add(sq.Name);
            parts.Add(name);
            parts.Add(form);
            if (!string.IsNullOrEmpty(lxr)) parts.Add("联系人：" + lxr);
            if (!string.IsNullOrEmpty(lxrdh)) parts.Add("电话：" + lxrdh);
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    public static class DataOptCommonFunctions
    {
        /// <summary>The nearest of data's parents (its Parent chain) that is a T, or null.</summary>
        public static T FindParentData<T>(object data) where T : class
        {
            object node = data;
            while (node != null)
            {
                var prop = node.GetType().GetProperty("Parent");
                node = prop == null ? null : prop.GetValue(node, null);
                if (node is T)
                    return (T)node;
            }
            return null;
        }
    }

    public static class XmTreeVM
    {
        /// <summary>Brings the window that shows the project to the front.</summary>
        public static void FindDWGWnd(object project)
        {
            var win = GCCommon.FindHost<Window>(project);
            if (win != null)
                win.Activate();
        }
    }

    public static class ComAssistant
    {
        /// <summary>Raised to move a sheet's page to an item.</summary>
        public static event EventHandler<EventArgsDingWei> DingWei;

        public static void DingWeiToASamll(ZaoJia_Property dwgc, OperationStateEnum state, object selItem)
        {
            var handler = DingWei;
            if (handler != null)
                handler(null, new EventArgsDingWei { GcGuid = dwgc == null ? null : dwgc.ZaoJia_Property_GUID, Label = state.ToString(), SelItem = selItem });
        }
    }
}
