/*
 * Records one undoable change to a project-tree object and replays it in either direction. The
 * constructor captures the object, its ID and the selected GC. For an update, it also takes a
 * reflection snapshot of the object's writable properties before the edit is made. Undo and Redo
 * swap snapshots for updates, and for inserts and deletes they add or remove the object from the
 * collection GetRefValue returns, using the stored index. Afterwards the Calculation flag decides
 * which objects get SetForLegacyI and a recompute through Functions.m_panelGCBQ, and HasClg
 * triggers ClgChild on the current bill.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using GclZaojiaAPI;
using GclZaojiaAPIV2;
using GclZaojiaAPIV3;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public partial class UnReDataEx
    {
        /// <summary>
        /// The object the change applies to; on insert and delete it is also the item added to or
        /// removed from a collection.
        /// </summary>
        public object Proto;
        /// <summary>
        /// For Update, a List of property/value pairs holding the values Undo restores; Redo
        /// refreshes it with the values current at that moment.
        /// </summary>
        [NonSerialized]
        public object OldClone;//原始
        /// <summary>
        /// For Update, the pair list captured at Undo and applied by Redo; for other operations
        /// Undo stores Proto itself here.
        /// </summary>
        [NonSerialized]
        public object NewClone;//新计算之后
        /// <summary>
        /// Selects the branch in Undo and Redo: Undo performs the reverse of Op and Redo repeats
        /// it.
        /// </summary>
        public Operate Op;
        public ObjType ObjectType;
        public HuanSuan Conversion;
        /// <summary>
        /// Chooses the recalculation run at the end of Undo and Redo; NotNeed and NeedHandle do
        /// nothing.
        /// </summary>
        public NeedCal Calculation;
        /// <summary>
        /// The SelectGC value at construction, put back when an update to a ZaoJia_Project is
        /// undone or redone.
        /// </summary>
        public ZaoJia_Property CurrentGc;
        /// <summary>
        /// Position used to put Proto back into its collection; an index past the last item appends
        /// instead.
        /// </summary>
        public int index;
        public ulong NewQuote;
        /// <summary>
        /// Set from GetKey at construction; it is 0 when Proto is none of the five known types.
        /// </summary>
        public ulong Quote;
        /// <summary>
        /// When true, Undo and Redo finish by calling ClgChild on the current bill.
        /// </summary>
        public bool HasClg;

        /// <summary>
        /// Shared by all instances, so two snapshots of the same type come from one array and line
        /// up by index.
        /// </summary>
        private static Dictionary<Type, PropertyInfo[]> propertyCache;

        /// <summary>
        /// Runs once before first use, so the cache exists before any snapshot is taken.
        /// </summary>
        static UnReDataEx()
        {
            if (propertyCache == null)
            {
                propertyCache = new Dictionary<Type, PropertyInfo[]>();
            }
        }

        /// <summary>
        /// The same Type always gets the same array back. This keeps the property order identical
        /// between two snapshots of the same type. Only writable, non-indexed properties are taken,
        /// the ones a snapshot can read and put back.
        /// </summary>
        static PropertyInfo[] GetCachedProperties(Type type)
        {
            if (propertyCache.ContainsKey(type))
                return propertyCache[type];
            // Reading an indexer with a null index throws, and read-only properties could not be
            // restored, so both are filtered out here.
            var properties = Array.FindAll(type.GetProperties(), p => p.CanWrite && p.GetIndexParameters().Length == 0);
            propertyCache[type] = properties;
            return properties;
        }

        /// <summary>
        /// Each read builds a new Functions instance; Undo and Redo use the static
        /// Functions.m_panelGCBQ instead.
        /// </summary>
        public Functions FunctionSet
        {
            get
            {
                return new Functions();
            }
        }

        /// <summary>
        /// Must be created before the change is applied: for Update, OldClone is read from Proto
        /// here, so creating it afterwards would record the edited values as the old ones.
        /// </summary>
        public UnReDataEx(object _Proto, Operate _Op)
        {
            this.Op = _Op;

            this.Proto = _Proto;
            this.CurrentGc = AlvorioAPITool.SelectGC;
            this.Quote = GetKey(this.Proto);
            if (_Op == Operate.Update)
            {
                this.OldClone = this.GetPropertyValues(Proto);
                // For a ProductGcCase, the result of DataSaveManage.dc is passed to
                // DataSaveManage.Add; SaveNewClone later loads a flag from DataSaveManage keyed by
                // the item's Guid.
                if(this.Proto is ProductGcCase)
                {
                    var jjcx = this.Proto as ProductGcCase;
                    DataSaveManage.Add(DataSaveManage.dc(jjcx));
                }
            }
        }

        /// <summary>
        /// Reverses Op on Proto, reruns the recalculation chosen by Calculation and always returns
        /// true: Update restores OldClone, Delete puts Proto back at index, and Insert removes it.
        /// </summary>
        public bool Undo()
        {
            // Exact type match, so subclasses of PricingBasis skip this block; it runs before any
            // values are restored, and Readonly is cleared only when Yssm is not blank.
            if (this.Proto.GetType() == typeof(PricingBasis))
            {
                PricingBasis zhys = (PricingBasis)this.Proto;
                zhys.IDataErrorInfoCheck();
                if (!string.IsNullOrWhiteSpace(zhys.Yssm))
                {
                    zhys.Readonly = false;
                }
            }

            // NewClone is set before the branch, so Redo can reapply the values the item holds
            // now.
            this.NewClone = this.Op == Operate.Update ? (object)this.GetPropertyValues(this.Proto) : this.Proto;
            if (this.Op == Operate.Update)
            {
                // Sets Jjxe or Jsdj for a ProductGcCase from its stored flag; this happens after
                // NewClone was read, and the loop below then overwrites every cached property from
                // OldClone.
                this.SaveNewClone(this.Proto);
                var list1 = this.GetPropertyValues(this.Proto);
                var list2 = (List<KeyValuePair<PropertyInfo, object>>)this.OldClone;
                // Pairs are matched by position, not by PropertyInfo: list1 and OldClone come from
                // the same cached array for Proto's type, so entry i names the same property in
                // both; with three cached properties, OldClone[2].Value is written through
                // list1[2].Key.
                for (int i = 0; i < list1.Count; i++)
                {
                    list1[i].Key.SetValue(this.Proto, list2[i].Value, null);
                }
                // Runs after the loop, so the restored snapshot values cannot overwrite what
                // SetProp writes to Lx.
                this.Proto.SetProp("Lx", UnReDataEx.GetType(Proto));
                if (this.Proto is ZaoJia_Project)
                {
                    AlvorioAPITool.SelectGC = this.CurrentGc;
                }
            }
            else if (Op == Operate.Delete)
            {
                // GetRefValue gives GCObj for a project, GC_JjcxObj for a GC and null otherwise;
                // with null no branch below matches and nothing is re-added.
                var value = this.GetRefValue(this.Proto);

                if (value is IList<ZaoJia_Project>)
                {
                    var list = value as IList<ZaoJia_Project>;
                    // Appends when index is past the end: with Count 3, an index of 3 or more
                    // gives 2 < 3 and Add, while index 1 inserts at position 1 and shifts later
                    // items up.
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_Project);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_Project);
                    }
                }
                else if (value is IList<ZaoJia_GC>)
                {
                    var list = value as IList<ZaoJia_GC>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_GC);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_GC);
                    }
                }
                else if (value is IList<ProductGcCase>)
                {
                    var list = value as IList<ProductGcCase>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ProductGcCase);
                    }
                    else
                    {
                        list.Insert(index, Proto as ProductGcCase);
                    }
                }
                else if (value is IList<ZaoJia_GC_Sgfa>)
                {
                    var list = value as IList<ZaoJia_GC_Sgfa>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_GC_Sgfa);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_GC_Sgfa);
                    }
                }
                else if (value is IList<PricingBasis>)
                {
                    var list = value as IList<PricingBasis>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as PricingBasis);
                    }
                    else
                    {
                        list.Insert(index, Proto as PricingBasis);
                    }
                }
            }
            else if (Op == Operate.Insert)
            {
                // Undo of an insert removes Proto from the same collection GetRefValue returns.
                var value = this.GetRefValue(this.Proto);
                if (value is IList<ZaoJia_Project>)
                {
                    ((IList<ZaoJia_Project>)value).Remove(Proto as ZaoJia_Project);
                }
                else if (value is IList<ZaoJia_GC>)
                {
                    ((IList<ZaoJia_GC>)value).Remove(Proto as ZaoJia_GC);
                    // When Proto is also a PricingBasis, the other entries of its parent's
                    // ZJ_GC_ZHYSB are added to this collection through an IList<PricingBasis>
                    // cast, and each one gets SetForLegacyI with Const.SetForUpperGC.
                    if (Proto is PricingBasis)
                    {
                        var legacies = GetSiblings(Proto as PricingBasis);
                        foreach (var zupper in legacies)
                        {
                            ((IList<PricingBasis>)value).Add(zupper);
                            zupper.SetForLegacyI(Const.SetForUpperGC);
                        }
                    }
                }
                else if (value is IList<ProductGcCase>)
                {
                    ((IList<ProductGcCase>)value).Remove(Proto as ProductGcCase);
                }
                else if (value is IList<ZaoJia_GC_Sgfa>)
                {
                    ((IList<ZaoJia_GC_Sgfa>)value).Remove(Proto as ZaoJia_GC_Sgfa);
                }
                else if (value is IList<PricingBasis>)
                {
                    ((IList<PricingBasis>)value).Remove(Proto as PricingBasis);
                }
            }
            
            // Each branch first calls SetForLegacyI on every object in its scope. NeedJjcx then
            // calls ResetHandledI on Proto with a fresh Hashtable. NeedGc calls ApplyToGC and
            // NeedProject calls ApplyToProject, both with EnumApplication.NotRecord. Redo repeats
            // this switch unchanged.
            switch (Calculation)
            {
                case NeedCal.NotNeed:
                    break;
                case NeedCal.NeedJjcx:
                    foreach (var jjcx in Functions.m_panelGCBQ.gcLib.ContractObj)
                    {
                        (jjcx as ProxyBase).SetForLegacyI();
                    }
                    this.Proto.ResetHandledI(new Hashtable(), null);
                    break;
                case NeedCal.NeedGc:
                    foreach (var gc in Functions.m_panelGCBQ.gcLib.m_currentProject.ProjectObj)
                    {
                        (gc as ProxyBase).SetForLegacyI();
                    }
                    Functions.m_panelGCBQ.ApplyToGC(EnumApplication.NotRecord);
                    break;
                case NeedCal.NeedProject:
                    foreach (var project in Functions.m_panelGCBQ.gcLib.ProjectObj)
                    {
                        (project as ProxyBase).SetForLegacyI();
                    }
                    Functions.m_panelGCBQ.ApplyToProject(EnumApplication.NotRecord);
                    break;
                case NeedCal.NeedHandle:
                    break;
            }

            if (this.HasClg)
            {
                AlvorioAPITool.current_wlbill.ClgChild();
            }
            return true;
        }

        /// <summary>
        /// Repeats Op on Proto and always returns true. Update applies NewClone, Insert puts Proto
        /// back at index, and Delete removes it, followed by the same recalculation and ClgChild
        /// step. For Update it relies on Undo having run first, because NewClone is only filled
        /// there.
        /// </summary>
        public bool Redo()
        {
            if (this.Op == Operate.Update)
            {
                // The values current now become OldClone, so a later Undo restores them; this lets
                // Undo and Redo alternate any number of times.
                this.OldClone = this.GetPropertyValues(this.Proto);
                this.SaveNewClone(this.Proto);
                var list1 = this.GetPropertyValues(this.Proto);
                // NewClone must be the pair list stored by Undo; it is applied by position, as
                // OldClone is in Undo.
                var list2 = (List<KeyValuePair<PropertyInfo, object>>)this.NewClone;
                for (int i = 0; i < list1.Count; i++)
                {
                    list1[i].Key.SetValue(this.Proto, list2[i].Value, null);
                }
                this.Proto.SetProp("Lx", UnReDataEx.GetType(Proto));
                if (this.Proto is ZaoJia_Project)
                {
                    AlvorioAPITool.SelectGC = this.CurrentGc;
                }
            }
            else if (Op == Operate.Insert)
            {
                var value = this.GetRefValue(this.Proto);

                if (value is IList<ZaoJia_Project>)
                {
                    var list = value as IList<ZaoJia_Project>;
                    // Same append-or-insert rule as the Delete branch of Undo.
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_Project);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_Project);
                    }
                }
                else if (value is IList<ZaoJia_GC>)
                {
                    var list = value as IList<ZaoJia_GC>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_GC);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_GC);
                    }
                }
                else if (value is IList<ProductGcCase>)
                {
                    var list = value as IList<ProductGcCase>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ProductGcCase);
                    }
                    else
                    {
                        list.Insert(index, Proto as ProductGcCase);
                    }
                }
                else if (value is IList<ZaoJia_GC_Sgfa>)
                {
                    var list = value as IList<ZaoJia_GC_Sgfa>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as ZaoJia_GC_Sgfa);
                    }
                    else
                    {
                        list.Insert(index, Proto as ZaoJia_GC_Sgfa);
                    }
                }
                else if (value is IList<PricingBasis>)
                {
                    var list = value as IList<PricingBasis>;
                    if (list.Count - 1 < index)
                    {
                        list.Add(Proto as PricingBasis);
                    }
                    else
                    {
                        list.Insert(index, Proto as PricingBasis);
                    }
                }
            }
            else if (Op == Operate.Delete)
            {
                // Only the collection GetRefValue returns is touched; for types other than
                // ZaoJia_Project and ZaoJia_GC it is null and nothing is removed.
                var value = this.GetRefValue(this.Proto);
                if (value is IList<ZaoJia_Project>)
                {
                    ((IList<ZaoJia_Project>)value).Remove(Proto as ZaoJia_Project);
                }
                else if (value is IList<ZaoJia_GC>)
                {
                    ((IList<ZaoJia_GC>)value).Remove(Proto as ZaoJia_GC);
                }
                else if (value is IList<ProductGcCase>)
                {
                    ((IList<ProductGcCase>)value).Remove(Proto as ProductGcCase);
                }
                else if (value is IList<ZaoJia_GC_Sgfa>)
                {
                    ((IList<ZaoJia_GC_Sgfa>)value).Remove(Proto as ZaoJia_GC_Sgfa);
                }
                else if (value is IList<PricingBasis>)
                {
                    ((IList<PricingBasis>)value).Remove(Proto as PricingBasis);
                }
            }

            

            switch (Calculation)
            {
                case NeedCal.NotNeed:
                    break;
                case NeedCal.NeedJjcx:
                    foreach (var jjcx in Functions.m_panelGCBQ.gcLib.ContractObj)
                    {
                        (jjcx as ProxyBase).SetForLegacyI();
                    }
                    this.Proto.ResetHandledI(new Hashtable(), null);
                    break;
                case NeedCal.NeedGc:
                    foreach (var gc in Functions.m_panelGCBQ.gcLib.m_currentProject.ProjectObj)
                    {
                        (gc as ProxyBase).SetForLegacyI();
                    }
                    Functions.m_panelGCBQ.ApplyToGC(EnumApplication.NotRecord);
                    break;
                case NeedCal.NeedProject:
                    foreach (var project in Functions.m_panelGCBQ.gcLib.ProjectObj)
                    {
                        (project as ProxyBase).SetForLegacyI();
                    }
                    Functions.m_panelGCBQ.ApplyToProject(EnumApplication.NotRecord);
                    break;
                case NeedCal.NeedHandle:
                    break;
            }
            if (HasClg)
            {
                AlvorioAPITool.current_wlbill.ClgChild();
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless proto is a ProductGcCase. The flag is loaded from DataSaveManage
        /// under RegistryPath_Jjcx plus the item's Guid. A flag of 1 copies StrJjxh_ID into Jjxe, 2
        /// copies StrJsdj_ID into Jsdj, and any other value leaves proto unchanged.
        /// </summary>
        public void SaveNewClone(object proto)
        {
            if (proto is ProductGcCase)
            {
                var jjcx = (proto as ProductGcCase);
                var jjcxFlag = DataSaveManage.Load(Alvorio.WPF.ZaoJia.Model.UndoRedos.DataSaveManage.RegistryPath_Jjcx + jjcx.Guid);
                // Convert.ToInt32 turns a null flag into 0, which falls to default; a string that
                // is not a number throws FormatException.
                switch (Convert.ToInt32(jjcxFlag))
                {
                    case 1:
                        proto.SetProp("Jjxe", jjcx.StrJjxh_ID);
                        break;
                    case 2:
                        proto.SetProp("Jsdj", jjcx.StrJsdj_ID);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of every writable, non-indexed public property as property/value pairs,
        /// in cached order. Each getter is invoked, so a getter that throws stops the snapshot.
        /// </summary>
        private List<KeyValuePair<PropertyInfo, object>> GetPropertyValues<T0>(T0 a)
        {
            
            #region 获取相应属性的新老值
            // Uses the runtime type rather than T0, so properties declared on a derived class are
            // included even though callers pass the object as object.
            var pis = GetCachedProperties(a.GetType());
            List<KeyValuePair<PropertyInfo, object>> list = new List<KeyValuePair<PropertyInfo, object>>();
            foreach (var p in pis)
            {
                list.Add(new KeyValuePair<PropertyInfo, object>(p, p.GetValue(a, null)));
            }
            return list;
            #endregion
        }

        /// <summary>
        /// Like GetPropertyValues, but for Proto only, without the cache, and over every public
        /// property.
        /// </summary>
        private List<KeyValuePair<PropertyInfo, object>> GetProtoPropertyValues()
        {
            #region 获取相应属性的新老值
            var pis = this.Proto.GetType().GetProperties();
            List<KeyValuePair<PropertyInfo, object>> list = new List<KeyValuePair<PropertyInfo, object>>();
            foreach (var p in pis)
            {
                list.Add(new KeyValuePair<PropertyInfo, object>(p, p.GetValue(this.Proto, null)));
            }
            return list;
            #endregion
        }

        /// <summary>
        /// A static method taking a parameter, called as UnReDataEx.GetType(obj) and separate from
        /// object.GetType(). Checks run in this order and the first match wins, so a type deriving
        /// from an earlier one maps to the earlier ObjType. ProductGcCase maps to ZaoJia_GC_Jjcx
        /// and PricingBasis to ZaoJia_GC_Zhys.
        /// </summary>
        public static ObjType GetType(object obj)
        {
            if (obj is ZaoJia_Project)
            {
                return ObjType.ZaoJia_Project;

            }
            else if (obj is ZaoJia_GC)
            {
                return ObjType.ZaoJia_GC;
            }
            else if (obj is ZaoJia_GC_Sgfa)
            {
                return ObjType.ZaoJia_GC_Sgfa;
            }
            else if (obj is ProductGcCase)
            {
                return ObjType.ZaoJia_GC_Jjcx;
            }
            else if (obj is PricingBasis)
            {
                return ObjType.ZaoJia_GC_Zhys;
            }
            else
            {
                return ObjType.Unknown;
            }
        }

        /// <summary>
        /// Returns the ID of the first matching type, checked in the same order as GetType, or 0
        /// for anything else.
        /// </summary>
        public ulong GetKey(object obj)
        {
            if (obj is ZaoJia_Project)
            {
                return ((ZaoJia_Project)obj).ID;

            }
            else if (obj is ZaoJia_GC)
            {
                return ((ZaoJia_GC)obj).ID;
            }
            else if (obj is ZaoJia_GC_Sgfa)
            {
                return ((ZaoJia_GC_Sgfa)obj).ID;
            }
            else if (obj is ProductGcCase)
            {
                return ((ProductGcCase)obj).ID;
            }
            else if (obj is PricingBasis)
            {
                return ((PricingBasis)obj).ID;
            }
            else
            {
                return 0;       
            }
        }


        /// <summary>
        /// Returns the collection that Undo and Redo add Proto to or remove it from: GCObj for a
        /// ZaoJia_Project, GC_JjcxObj for a ZaoJia_GC, and null for every other type.
        /// </summary>
        private object GetRefValue(object a)
        {
            switch (UnReDataEx.GetType(a))
            {
                case ObjType.ZaoJia_Project:
                    return ((ZaoJia_Project)a).GCObj;
                case ObjType.ZaoJia_GC:
                    return ((ZaoJia_GC)a).GC_JjcxObj;
                default:
                    return null;
                    
            }
        }

        /// <summary>
        /// Collects the PricingBasis entries under the same parent, found by casting a.Tag to
        /// ZaoJia_GC_GCLB. A Tag that is null or of another type gives an empty list. Otherwise
        /// every ZJ_GC_ZHYSB entry for which z != a holds is kept, so a list A, a, B gives A, B.
        /// </summary>
        private List<PricingBasis> GetSiblings(PricingBasis a)
        {
            var upper = a.Tag as ZaoJia_GC_GCLB;
            var result = new List<PricingBasis>();
            if (upper == null)
            {
                // 数据添加不全！
                return result;
            }
            foreach (var z in upper.ZJ_GC_ZHYSB)
            {
                if (z != a)
                {
                    result.Add(z);
                }
            }
            return result;
        }
    }
}
