// Own code written for the build: what 046's RggzViewModel (the labour-price import base) reads: the tree kinds,
// the chosen import record and the records read, the quantity tree's and the project resource list's rows, the
// record dictionary and the undoable add; no part holds them.
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.ImportData
{
    /// <summary>The kind of tree the import works on.</summary>
    public enum TreeLx
    {
        JSFQ
    }

    /// <summary>The import's choice: the record whose project (XMBM) and unit (NUM) are imported.</summary>
    public class RggzInfo
    {
        public GridRecord Rggz { get; set; }
    }

    /// <summary>The labour-price records read for import.</summary>
    public static class RGGZ
    {
        public static List<GridRecord> lstAllMsg { get; set; } = new List<GridRecord>();
    }

    /// <summary>The rows of the quantity tree.</summary>
    public static class GcTree
    {
        public static List<CostItem> DataSource { get; set; } = new List<CostItem>();
    }

    /// <summary>The rows of the project resource list.</summary>
    public static class XmTraditionalListVeiw0105
    {
        public static List<ZaoJia_XM_Rcj> DataSource { get; set; } = new List<ZaoJia_XM_Rcj>();
    }

    /// <summary>The records added under a row, filed by the owner type and the row's id and key.</summary>
    public static class DictCommonHelper
    {
        private static readonly Dictionary<string, List<object>> Records = new Dictionary<string, List<object>>();

        public static void AddRange<T, TOwner>(IEnumerable<T> items, string id, string key)
        {
            string k = typeof(TOwner).Name + "|" + id + "|" + key;
            lock (Records)
            {
                List<object> lst;
                if (!Records.TryGetValue(k, out lst))
                    Records[k] = lst = new List<object>();
                foreach (T item in items)
                    lst.Add(item);
            }
        }
    }

    /// <summary>Adds a record under a row and records the addition so it can be undone.</summary>
    public static class CmdHelper
    {
        public static void SetAddGcRcj(CostItem node, GridRecord item, ref UndoRedoData data)
        {
            node.ParentChildren.Add(item);
            node.HASCHANGEMARK = true;
            Record(item, ref data);
        }

        public static void SetAddXmRcj(ZaoJia_XM_Jcdw node, GridRecord item, ref UndoRedoData data)
        {
            node.ParentChildren.Add(item);
            node.HASCHANGEMARK = true;
            Record(item, ref data);
        }

        private static void Record(GridRecord item, ref UndoRedoData data)
        {
            if (data == null)
                data = new UndoRedoData(item, Operate.Add);
            else
                data.AddData(item, Operate.Add);
        }
    }

    public static class Msgbox
    {
        /// <summary>Asks the user to confirm the change made to the row.</summary>
        public static bool Confirm(object item)
        {
            return MessageBox.Show(string.Format("确认对 {0} 的修改？", item), "", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }
    }
}
