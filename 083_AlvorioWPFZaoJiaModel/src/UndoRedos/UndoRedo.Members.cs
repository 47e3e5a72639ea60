// Own code written for the build: the half of UndoRedoData (a partial class) and the members of UnReDataEx
// that no part holds, written from their calls in UndoRedoData.cs and UnReDataEx.cs. The record names the
// two files use for one thing are joined: g_Object = Proto, Operation = Op, ObjT = ObjectType.
// An Edit record keeps the other state of its object: replaying it (undo or redo) swaps that state in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public enum UnReType
    {
        UNDO,
        REDO
    }

    /// <summary>Link counter of a linked object of a Delete/Cut record.</summary>
    [Serializable]
    public class Lrcont
    {
        public int PCount;
        public int tn;

        public Lrcont(int pcount, int _tn)
        {
            PCount = pcount;
            tn = _tn;
        }
    }

    /// <summary>Kinds of linked objects whose counters are reset after a replay.</summary>
    [Serializable]
    public class Ds_brace { }

    [Serializable]
    public class Sfcl_way { }

    [Serializable]
    public class pt_structure { }

    public partial class UnReDataEx
    {
        public object g_Object { get { return Proto; } set { Proto = value; } }
        public Operate Operation { get { return Op; } set { Op = value; } }
        public ObjType ObjT { get { return ObjectType; } set { ObjectType = value; } }

        /// <summary>Order number in the record list (0: not stacked yet).</summary>
        public int TN;
        public Dictionary<object, Lrcont> PCount;
        private Operate? _pcop;

        /// <summary>The operation replayed when link counters are kept; the record's own operation unless set.</summary>
        public Operate PCOP { get { return _pcop ?? Op; } set { _pcop = value; } }

        /// <summary>The list the object sits in (taken out again when a New record is undone).</summary>
        public object fatherO;
        /// <summary>The lists the object is put (back) into.</summary>
        public List<object> IntoO;
        public object OldValue;
        public object NewValue;
        /// <summary>The value before the change as stored (HuanSuanModel expands a packed one on load).</summary>
        public object PreValue;
    }

    public static class UndoRedoExtension
    {
        public static Operate UnOperate(this Operate op)
        {
            switch (op)
            {
                case Operate.Add:
                case Operate.Copy:
                    return Operate.Del;
                case Operate.Del:
                    return Operate.Add;
                default:
                    return op;
            }
        }

        /// <summary>The view to refresh for a kind of record: the flush type of the same name, else None.</summary>
        public static FlushType GetFlushType(this ObjType tp)
        {
            FlushType ft;
            return Enum.TryParse(tp.ToString(), out ft) ? ft : FlushType.None;
        }

        /// <summary>The objects to recount for an edit of obj: its Parent and/or its Items.</summary>
        public static IEnumerable<object> GetOper(this NeedCal nc, object obj)
        {
            if (obj == null)
                yield break;
            if (nc == NeedCal.Parent || nc == NeedCal.ParentAndChild)
            {
                var parent = UndoRedoData.MemberValue(obj, "Parent");
                if (parent != null)
                    yield return parent;
            }
            if (nc == NeedCal.Children || nc == NeedCal.ParentAndChild)
            {
                var items = UndoRedoData.MemberValue(obj, "Items") as IEnumerable;
                if (items != null)
                    foreach (var i in items)
                        if (i != null)
                            yield return i;
            }
        }

        /// <summary>Sets the public property of that name, when the object has a writable one.</summary>
        public static void SetProp(this object obj, string name, object value)
        {
            if (obj == null)
                return;
            var p = obj.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p != null && p.CanWrite)
                p.SetValue(obj, value is IConvertible && p.PropertyType != value.GetType() && p.PropertyType.IsPrimitive ? Convert.ChangeType(value, p.PropertyType) : value, null);
        }

        /// <summary>Clears the handled mark of the item and, once each, of its Items (visited holds those done).</summary>
        public static void ResetHandledI(this object obj, Hashtable visited, object from)
        {
            if (obj == null || visited.ContainsKey(obj))
                return;
            visited[obj] = from;
            var proxy = obj as ProxyBase;
            if (proxy != null)
                proxy.SetForLegacyI();
            var items = UndoRedoData.MemberValue(obj, "Items") as IEnumerable;
            if (items != null)
                foreach (var i in items)
                    i.ResetHandledI(visited, obj);
        }
    }

    public partial class UndoRedoData
    {
        internal static object MemberValue(object obj, string name)
        {
            var t = obj.GetType();
            var p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p != null && p.GetIndexParameters().Length == 0)
                return p.GetValue(obj, null);
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public);
            return f == null ? null : f.GetValue(obj);
        }

        /// <summary>The instance fields of an object (delegates left out), from its own type down to object.</summary>
        private static IEnumerable<FieldInfo> StateFields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        private static Dictionary<FieldInfo, object> Snapshot(object obj)
        {
            return StateFields(obj.GetType()).ToDictionary(f => f, f => f.GetValue(obj));
        }

        private static void Restore(object obj, Dictionary<FieldInfo, object> state)
        {
            foreach (var kv in state)
                kv.Key.SetValue(obj, kv.Value);
        }

        private bool IsEnable(UnReDataEx data)
        {
            return data != null && data.g_Object != null;
        }

        /// <summary>A record is taken unless its object is already recorded for the same operation.</summary>
        private bool AllowFlush(UnReDataEx data)
        {
            if (data == null || data.g_Object == null)
                return false;
            return m_DataList == null || !m_DataList.Any(s => ReferenceEquals(s.g_Object, data.g_Object) && s.Operation == data.Operation);
        }

        private UnReDataEx GetFirstData(ObjType tp)
        {
            return m_DataList == null ? null : m_DataList.FirstOrDefault(s => s.ObjT == tp);
        }

        /// <summary>The first record not stacked yet; new records go before it.</summary>
        private UnReDataEx GetFirstNoVlaue()
        {
            return m_DataList == null ? null : m_DataList.FirstOrDefault(s => s.TN == 0);
        }

        private UnReDataEx GetFirstNotZeroOrder()
        {
            return m_DataList == null ? null : m_DataList.FirstOrDefault(s => s.TN != 0);
        }

        /// <summary>A record added in a batch is stacked again after the batch's first stacked record.</summary>
        private void Sort(UnReDataEx first, UnReDataEx data)
        {
            if (first != null && data != null && data != first)
                data.TN = 0;
        }

        private void AddEnd(UnReDataEx data)
        {
            m_DataList.Add(data);
        }

        private void InsetHead(UnReDataEx data)
        {
            m_DataList.Insert(0, data);
            m_First = data;
        }

        private void InsertInto(UnReDataEx before, UnReDataEx data)
        {
            int i = m_DataList.IndexOf(before);
            m_DataList.Insert(i < 0 ? m_DataList.Count : i, data);
        }

        /// <summary>Numbers the record and, for an edit, keeps the state its object has before the edit.</summary>
        private void StackData(UnReDataEx data)
        {
            data.TN = ++count;
            if (data.Operation == Operate.Edit && data.OldValue == null && data.g_Object != null)
                data.OldValue = Snapshot(data.g_Object);
            SetFirstLast();
        }

        private void SetFirstLast()
        {
            m_First = m_DataList == null ? null : m_DataList.FirstOrDefault();
        }

        /// <summary>Keeps the state the object has now (after the edit) in the record.</summary>
        private void UnExecuteData(UnReDataEx data)
        {
            data.NewValue = Snapshot(data.g_Object);
        }

        /// <summary>Swaps the kept state of an edited object with the state it has now.</summary>
        private void SetEdit(UnReDataEx data)
        {
            var kept = data.OldValue as Dictionary<FieldInfo, object>;
            if (kept == null)
                return;
            var now = Snapshot(data.g_Object);
            Restore(data.g_Object, kept);
            data.OldValue = now;
        }

        private void StackedFlush(UnReDataEx data, bool unre = false)
        {
            GetFlushCode(data, unre ? UnReType.UNDO : UnReType.REDO);
        }

        private void GetFlushCode(UnReDataEx data, UnReType tp)
        {
            if (data.ObjT == ObjType.None)
                return;
            var ft = data.ObjT.GetFlushType();
            if (!FlushTpList.Contains(ft))
                FlushTpList.Add(ft);
        }

        /// <summary>Takes the object out of the list it sits in.</summary>
        private void SetNull(object father, UnReDataEx data)
        {
            var list = father as IList;
            if (list != null && list.Contains(data.g_Object))
                list.Remove(data.g_Object);
        }

        /// <summary>Puts the object (back) into a list, at its recorded index when there is one.</summary>
        private void LocalInsetInto(UnReDataEx data, object into, bool unre = false)
        {
            var list = into as IList;
            if (list == null || list.Contains(data.g_Object))
                return;
            if (data.index >= 0 && data.index < list.Count)
                list.Insert(data.index, data.g_Object);
            else
                list.Add(data.g_Object);
        }

        private void SetAloneO(UnReDataEx data)
        {
            SetEdit(data);
        }

        private void SetHide(UnReDataEx data)
        {
            var v = MemberValue(data.g_Object, "IsVisible");
            if (v is bool)
                data.g_Object.SetProp("IsVisible", !(bool)v);
        }
    }

    /// <summary>Items that keep a handled mark for the recalculation after a replay.</summary>
    [Serializable]
    public class ProxyBase
    {
        public int LegacyFlag;

        public void SetForLegacyI(int flag = 0)
        {
            LegacyFlag = flag;
        }
    }

    public static class Const
    {
        /// <summary>Handled mark: recalculate for the upper section.</summary>
        public const int SetForUpperGC = 1;
    }

    /// <summary>The project currently selected and the bill whose material children are rebuilt.</summary>
    public static class AlvorioAPITool
    {
        public static ZaoJia_Property SelectGC;
        public static WlBill current_wlbill = new WlBill();

        public class WlBill
        {
            public event Action ChildrenChanged;

            public void ClgChild()
            {
                var h = ChildrenChanged;
                if (h != null)
                    h();
            }
        }
    }

    /// <summary>Saved flags of items by key (registry-path style), kept for the session.</summary>
    public static class DataSaveManage
    {
        public const string RegistryPath_Jjcx = @"Software\ZaoJia\Jjcx\";
        private static readonly Dictionary<string, object> _store = new Dictionary<string, object>();

        public static KeyValuePair<string, object> dc(ProductGcCase jjcx)
        {
            return new KeyValuePair<string, object>(RegistryPath_Jjcx + jjcx.Guid, jjcx.JjcxFlag);
        }

        public static void Add(KeyValuePair<string, object> item)
        {
            _store[item.Key] = item.Value;
        }

        public static object Load(string key)
        {
            object v;
            return _store.TryGetValue(key, out v) ? v : null;
        }
    }

    public partial class UnReDataEx
    {
        /// <summary>What UnReDataEx.cs names Functions (FunctionSet, Functions.m_panelGCBQ): the record's own
        /// implementation of the interface Functions (FlushType.cs); undo and redo are the record's own.</summary>
        public class Functions : UndoRedos.Functions
        {
            /// <summary>The project panel the replayed records recalculate through; none until the program sets it.</summary>
            public static GcbqPanel m_panelGCBQ;

            public virtual bool DoUnDo(UnReDataEx data) { return data.Undo(); }
            public virtual bool DoReDo(UnReDataEx data) { return data.Redo(); }
            /// <summary>The model holds no view to refresh (the views refresh themselves from its change notices).</summary>
            public virtual void DoFlush(UnReDataEx obj, int tabindex, List<FlushType> ft) { }
        }
    }

    public class GcbqPanel
    {
        public class GcLib
        {
            public List<object> ContractObj = new List<object>();
            public List<object> ProjectObj = new List<object>();
            public ProjectNode m_currentProject = new ProjectNode();
        }

        public class ProjectNode
        {
            public List<object> ProjectObj = new List<object>();
        }

        public GcLib gcLib = new GcLib();

        public event Action<Alvorio.WPF.ZaoJia.Interface.EnumApplication> GcApplied;
        public event Action<Alvorio.WPF.ZaoJia.Interface.EnumApplication> ProjectApplied;

        public void ApplyToGC(Alvorio.WPF.ZaoJia.Interface.EnumApplication mode)
        {
            var h = GcApplied;
            if (h != null)
                h(mode);
        }

        public void ApplyToProject(Alvorio.WPF.ZaoJia.Interface.EnumApplication mode)
        {
            var h = ProjectApplied;
            if (h != null)
                h(mode);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A project (建设项目) with its sections.</summary>
    [Serializable]
    public partial class ZaoJia_Project : ModelBase
    {
        public ulong ID { get; set; }
        public IList<ZaoJia_GC> GCObj { get; set; }

        public ZaoJia_Project()
        {
            GCObj = new List<ZaoJia_GC>();
        }
    }

    /// <summary>A section (工程) of a project with its contract lines.</summary>
    [Serializable]
    public class ZaoJia_GC : ModelBase
    {
        public ulong ID { get; set; }
        public IList<ProductGcCase> GC_JjcxObj { get; set; }

        public ZaoJia_GC()
        {
            GC_JjcxObj = new List<ProductGcCase>();
        }
    }

    /// <summary>A construction plan (施工方案) of a section.</summary>
    [Serializable]
    public class ZaoJia_GC_Sgfa : ModelBase
    {
        public ulong ID { get; set; }
    }

    /// <summary>A section category holding its pricing bases.</summary>
    [Serializable]
    public class ZaoJia_GC_GCLB : ModelBase
    {
        public List<PricingBasis> ZJ_GC_ZHYSB = new List<PricingBasis>();
    }

    public partial class ProductGcCase
    {
        public ulong ID { get; set; }
        public string Guid { get; set; }
        public string Jjxe { get; set; }
        public string Jsdj { get; set; }
        public string StrJjxh_ID { get; set; }
        public string StrJsdj_ID { get; set; }
        /// <summary>Which stored ID is shown after a redo: 1 Jjxe, 2 Jsdj, else none.</summary>
        public int JjcxFlag { get; set; }
    }

    public partial class PricingBasis
    {
        public ulong ID { get; set; }
        /// <summary>预算书名 (the name of the pricing basis).</summary>
        public string Yssm { get; set; }
        public bool Readonly { get; set; }
        public object Tag { get; set; }
        public int LegacyFlag;

        public void SetForLegacyI(int flag = 0)
        {
            LegacyFlag = flag;
        }

        public void IDataErrorInfoCheck()
        {
            if (string.IsNullOrWhiteSpace(Yssm))
                SetError("Yssm", "Yssm");
            else
                ClearError("Yssm");
        }
    }
}
