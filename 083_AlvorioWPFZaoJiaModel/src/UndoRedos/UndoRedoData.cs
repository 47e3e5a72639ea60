/*
 * Records a batch of undoable changes as UnReDataEx entries in m_DataList and replays them in
 * either direction. Entries arrive through the AddData overloads: the generic ones filter through
 * AllowFlush, then CalPC tallies related objects for deletes and cuts, and each entry is placed
 * relative to GetFirstNoVlaue and m_First before StackData is called on it. Execute walks the list
 * front to back and removes entries IsEnable rejects, while UnExecute walks it back to front. Both
 * route each entry through RunData and GetFlushCode. FlushTpList gathers refresh kinds set by
 * callers or added by RunData, and after deserialization every stored entry is restacked in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model.BasicInfo;
using System.Xml.Serialization;
namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    /// <summary>
    /// 撤销重做类
    /// </summary>
    [Serializable]
    public partial class UndoRedoData : UndoRedoICommand, System.IDisposable
    {
        /// <summary>
        /// Ordered change entries. Execute replays them front to back and UnExecute back to front.
        /// The list is null after Dispose, or when the op constructor's entry is rejected;
        /// AddData(UnReDataEx) recreates it.
        /// </summary>
        private List<UnReDataEx> m_DataList;
        /// <summary>
        /// AddData compares the GetFirstNoVlaue result with this entry by reference to decide
        /// whether a new entry is inserted at the head.
        /// </summary>
        public UnReDataEx m_First;
        public int SelTabIndex;
        private List<FlushType> _FlushTpList;
        public ZaoJia_Property CurrentGc;
        /// <summary>
        /// GetCount returns this value only when m_DataList is null or empty.
        /// </summary>
        private int count;
        public List<FlushType> FlushTpList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Created on first access, so callers never get null, even after Dispose has
                // cleared the backing field.
                if (_FlushTpList == null)
                {
                    _FlushTpList = new List<FlushType>();
                }

                return _FlushTpList;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public int GetCount()
        {
            // With three entries in the list the result is 3. With a null or empty list the stored
            // count is returned instead.
            int ret = count;
            if (m_DataList != null && m_DataList.Count > 0)
            {
                ret = m_DataList.Count;
            }

            return ret;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public List<UnReDataEx> GetProtoList(object proto)
        {
            List<UnReDataEx> lst = new List<UnReDataEx>();
            if (m_DataList != null)
            {
                // Uses static object.Equals, so matching follows the entry object's Equals
                // override, and a null proto matches entries whose g_Object is null.
                lst.AddRange(m_DataList.Where(s => Equals(s.g_Object, proto)));
            }

            return lst;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public List<UnReDataEx> GetTypeList(params ObjType[] tp)
        {
            List<UnReDataEx> lst = new List<UnReDataEx>();
            if (m_DataList != null && tp != null)
            {
                // A null tp gives an empty list, and so does an empty tp array, because no type
                // can match.
                lst.AddRange(m_DataList.Where(s => tp.Contains(s.ObjT)));
            }

            return lst;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void SetFlushType(params int[] v)
        {
            // Clearing first makes the call replace the list rather than append to it. A null
            // argument leaves it empty.
            FlushTpList.Clear();
            if (v != null)
            {
                // Each int is cast straight to FlushType without a range check, so SetFlushType(1,
                // 2) stores two values.
                FlushTpList.AddRange(v.Select(i => (FlushType)i));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void SetFlushType(params FlushType[] v)
        {
            FlushTpList.Clear();
            if (v != null)
            {
                FlushTpList.AddRange(v);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        [OnDeserialized]
        private void SetStack(StreamingContext sc)
        {
            // Detaches the deserialized list so that each entry is replayed through StackData, in
            // stored order, against a fresh empty list. A null stored list leaves m_DataList null.
            List<UnReDataEx> t = m_DataList;
            m_DataList = null;
            if (t == null)
            {
                return;
            }

            if (m_DataList == null)
                m_DataList = new List<UnReDataEx>();
            foreach (UnReDataEx m in t)
            {
                StackData(m);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UndoRedoData()
        {
            m_DataList = new List<UnReDataEx>();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        /// <summary>
        /// 新建则传递对象 修改传递修改前的对象与修改后的对象 删除传递Null
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="op"></param>
        public UndoRedoData(object obj, Operate op, bool isarray = false, NeedCal nc = NeedCal.None)
        {
            // Delegates to the generic single-object AddData, so AllowFlush may reject the entry
            // and leave m_DataList null.
            AddData(obj, op, isarray, nc);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void AddData<T>(IEnumerable<T> lst_jg, Operate op, bool isarray = false, NeedCal nc = NeedCal.None)
        {
            // A null sequence adds nothing. Each item is passed separately to the single-object
            // AddData, so AllowFlush decides per item.
            if (lst_jg == null)
            {
                return;
            }

            foreach (T j in lst_jg)
            {
                AddData(j, op, isarray, nc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void AddData<T>(T[] lst_jg, Operate op, bool isarray = false, NeedCal nc = NeedCal.None)
        {
            // Same per-item behaviour as the sequence overload, applied to arrays. A null array
            // adds nothing.
            if (lst_jg == null)
            {
                return;
            }

            foreach (T j in lst_jg)
            {
                AddData(j, op, isarray, nc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public UnReDataEx AddData<T>(T obj, Operate op, bool isarray = false, NeedCal nc = NeedCal.None)
        {
            UnReDataEx ret = null;
            // A temporary entry is built only to ask AllowFlush, and a second one is stored. The
            // method returns null when the entry is rejected, and nc is passed on explicitly
            // rather than taking the Parent default.
            if (AllowFlush(new UnReDataEx(obj, op)))
                AddData(ret = new UnReDataEx(obj, op), nc);
            return ret;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void AddData(UnReDataEx data, NeedCal nc = NeedCal.Parent)
        {
            // Recreates the list after Dispose, or for an instance whose list was never created.
            if (m_DataList == null)
                m_DataList = new List<UnReDataEx>();
            // Entries without an object are ignored, but only after the list has been ensured.
            if (data == null || data.g_Object == null)
            {
                return;
            }
            else
            {
                // Parent counts are computed before placement, so StackData already sees the
                // PCount dictionary.
                CalPC(data, data.g_Object, data.Operation, nc);
                // There are three placements. With no result the entry is appended; if the result
                // is m_First it goes to the head; otherwise it is inserted relative to that entry.
                // StackData follows in every case.
                UnReDataEx first = GetFirstNoVlaue();
                if (first == null)
                {
                    AddEnd(data);
                    StackData(data);
                }
                else if (first == m_First)
                {
                    InsetHead(data);
                    StackData(data);
                }
                else
                {
                    InsertInto(first, data);
                    StackData(data);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddData(List<UnReDataEx> lstData, NeedCal nc = NeedCal.Parent)
        {
            // lstData must not be null, because ForEach is called on it directly. Every item is
            // sorted against the first non-zero-order entry before any of them is added.
            var first = GetFirstNotZeroOrder();
            lstData.ForEach(x =>
            {
                Sort(first, x);
            });
            foreach (var dataEx in lstData)
            {
                // Each property entry becomes CurrentGc and is initialised before it is added, so
                // after the loop CurrentGc holds the last property in lstData.
                if (dataEx.g_Object is ZaoJia_Property)
                {
                    CurrentGc = dataEx.g_Object as ZaoJia_Property;
                    if (CurrentGc == null)
                        continue;
                    CurrentGc.SetInit();
                }
                AddData(dataEx, nc);
            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Sort_DataList(int startindex, bool scending)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void CalPC(UnReDataEx data, object obj, Operate op, NeedCal nc)
        {
            // Only Delete and Cut are counted. For each key from nc.GetOper, the first occurrence
            // creates Lrcont(1, 0) with tn copied from data.TN, and repeats increment PCount. For
            // example, keys A, B, A give A = 2 and B = 1. If no key is returned, PCount stays
            // null, which later makes RunData use Operation instead of PCOP.
            if (new[] { Operate.Delete, Operate.Cut }.Contains(op))
            {
                foreach (var cal in nc.GetOper(obj))
                {
                    if (data.PCount == null)
                    {
                        data.PCount = new Dictionary<object, Lrcont>();
                    }
                    if (data.PCount.ContainsKey(cal))
                    {
                        data.PCount[cal].PCount++;
                    }
                    else
                    {
                        data.PCount.Add(cal, new Lrcont(1, 0));
                        data.PCount[cal].tn = data.TN;
                    }
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // After this call AddData and FlushTpList both recreate their lists, so the instance
            // can still be used.
            if (m_DataList != null)
            {
                m_DataList.Clear();
            }
            m_DataList = null;
            m_First = null;
            _FlushTpList = null;
            CurrentGc = null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void SetPropertyNull(object obj)
        {
            // Acts only when no property entry exists yet. The Edit entry goes through
            // AddData(UnReDataEx), which skips AllowFlush. Its values are assigned after it is
            // added, so StackData saw the constructor's values.
            if (GetFirstData(ObjType.ZaoJia_Property) == null)
            {
                UnReDataEx u = new UnReDataEx(obj, Operate.Edit);
                AddData(u);
                u.NewValue = null;
                u.OldValue = obj;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void SaveNewState()
        {
            if (m_DataList == null)
            {
                return;
            }

            // ToList takes a snapshot, so the iteration stays valid even if UnExecuteData changes
            // m_DataList.
            m_DataList.Where(IsEnable).ToList().ForEach(UnExecuteData);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Execute()
        {
            if (m_DataList == null)
            {
                return;
            }

            // Disabled entries are collected and removed after the loop, because removing them
            // inside the foreach would throw InvalidOperationException. SetFirstLast then runs on
            // the trimmed list.
            List<UnReDataEx> lst = new List<UnReDataEx>();
            foreach (var data in m_DataList)
            {
                if (!IsEnable(data))
                {
                    lst.Add(data);
                    continue;
                }
                RunData(data, false);
                // The forward pass reports UnReType.UNDO, and the backward pass reports REDO.
                GetFlushCode(data, UnReType.UNDO);
            }
            lst.ForEach(s => m_DataList.Remove(s));
            SetFirstLast();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void UnExecute()
        {
            if (m_DataList == null)
            {
                return;
            }

            // Entries run in reverse so that later changes are reversed before earlier ones.
            // Disabled entries are skipped but not removed here.
            for (int i = m_DataList.Count - 1; i >= 0; i--)
            {
                var data = m_DataList[i];
                if (!IsEnable(data))
                {
                    continue;
                }
                RunData(data, true);
                GetFlushCode(data, UnReType.REDO);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private void RunData(UnReDataEx data, bool unre)
        {
            // Entries without counts use Operation and counted ones use PCOP; reversal applies
            // UnOperate. For example, a Delete with null PCount run with unre true executes
            // Delete.UnOperate().
            Operate op = data.PCount == null ? (unre ? data.Operation.UnOperate() : data.Operation) : (unre ? data.PCOP.UnOperate() : data.PCOP);
            switch (op)
            {
                case Operate.New:
                    // Insert targets are restored without the unre flag. Without targets, the
                    // object's flush type is queued unless the type is None.
                    if (data.IntoO != null)
                    {
                        foreach (var us in data.IntoO)
                        {
                            LocalInsetInto(data, us);
                        }
                    }
                    else if (data.ObjT != ObjType.None)
                    {
                        FlushTpList.Add(data.ObjT.GetFlushType());
                    }
                    break;
                case Operate.Indent:
                    // Unlike New and Copy, Indent passes the direction flag to LocalInsetInto.
                    if (data.IntoO != null)
                    {
                        foreach (var us in data.IntoO)
                        {
                            LocalInsetInto(data, us, unre);
                        }
                    }
                    break;
                case Operate.Cut:
                case Operate.Delete:
                    // The father reference is cleared first. After that, either the insert targets
                    // are replayed or the entry is flushed and edited.
                    SetNull(data.fatherO, data);
                    if (data.IntoO != null)
                    {
                        foreach (var us in data.IntoO)
                        {
                            LocalInsetInto(data, us, unre);
                        }
                    }
                    else
                    {
                        StackedFlush(data);
                        SetEdit(data);
                    }
                    break;
                case Operate.Edit:
                    // Edit passes the direction to StackedFlush, but SetEdit receives only the
                    // entry.
                    StackedFlush(data, unre);
                    SetEdit(data);
                    break;
                case Operate.Copy:
                    if (data.IntoO != null)
                    {
                        foreach (var us in data.IntoO)
                        {
                            LocalInsetInto(data, us);
                        }
                    }
                    break;
                case Operate.Alone:
                    SetAloneO(data);
                    break;
                case Operate.Hide:
                    SetHide(data);
                    break;
                default:
                    break;
            }
            // Counts are reset after any operation whenever the entry carries them.
            if (data.PCount != null)
            {
                ResetPCount(data);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void EndMove()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetPCount(UnReDataEx s)
        {
            if (s.PCount == null)
            {
                return;
            }

            foreach (var item in s.PCount)
            {
                // Only keys of these three types are zeroed. For example, {Ds_brace: 2, other: 1}
                // becomes Ds_brace 0 with tn 0, while the other key keeps 1.
                if (item.Key is Ds_brace || item.Key is Sfcl_way || item.Key is pt_structure)
                {
                    item.Value.PCount = 0;
                    item.Value.tn = 0;
                }
            }
        }
    }
}
