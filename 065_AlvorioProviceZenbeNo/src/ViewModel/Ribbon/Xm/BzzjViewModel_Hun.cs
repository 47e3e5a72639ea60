/*
 * Holds the state behind a pricing-compilation selection view and builds a combined unit file from
 * the entries the user picks. LoadData turns the active project's pricing entries and their child
 * unit files into a BzzjGcInfo tree. ChangeSelectedState, SetParentSel and MemorySelState edit
 * that tree and write the choice back to the project, and OK checks that the operation may start.
 * CreateNewVirtualDwgc clones the selected entries' assessment records into a new unit file and
 * links them to matching child records, with dicFbfx blocking duplicates. ProcessZjData, GetZjData
 * and UpdateGwModel then copy quantities and take a key/value snapshot of each record.
 */
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.ExtensionCore.Modal;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Xm
{
    /// <summary>
    /// Every method catches its own exceptions and only logs the stack trace. Callers therefore see
    /// a partial result, such as a half-filled list or a false or null return, rather than an
    /// exception.
    /// </summary>
    public class BzzjViewModel_Hun : ModelBase
    {
        /// <summary>
        /// 当前选择的工程项目
        /// </summary>
        public XmProject_Data GActiveXm { set; get; }

        /// <summary>
        /// OK treats a null value here as "nothing chosen" and refuses to continue. Nothing in this
        /// class assigns it, so the caller must set it first.
        /// </summary>
        public XmProject_Data returnXM { get; set; }

        public ObservableCollection<BzzjGcInfo> LstBzzjGcInfo { set; get; } = new ObservableCollection<BzzjGcInfo>();

        /// <summary>
        /// The current node in the selection tree. ChangeSelectedState and SetParentSel do nothing
        /// while it is null.
        /// </summary>
        public BzzjGcInfo SelectedBzzjGcInfo { get; set; }

        /// <summary>
        /// 未做标准清单
        /// </summary>
        public bool Wzjqd_IsChecked { set; get; } = true;


        /// <summary>
        /// 所有当然专价
        /// </summary>
        public bool IsAllDrzj { set; get; } = true;

        public bool IsBmChecked { set; get; } = true;

        public bool IsMcChecked { set; get; } = true;

        public bool IsXmtzChecked { set; get; } = true;

        public bool IsZhdyChecked { set; get; } = true;

        public bool IsDwChecked { set; get; } = true;

        public bool IsDwEnabled { set; get; } = true;

        /// <summary>
        /// Keyed by QdhbHashID. A clone whose key is already present is not created again, so a
        /// record that two selected entries share is cloned only once. The map lasts across calls
        /// until Dispose or ClearDwgcData clears it.
        /// </summary>
        private Dictionary<ulong, AssessmentRecord> dicFbfx { set; get; } = new Dictionary<ulong, AssessmentRecord>();
        private Dictionary<ulong, AssessmentRecord> dicCsxm { set; get; } = new Dictionary<ulong, AssessmentRecord>();

        public BzzjViewModel_Hun()
        {
        }

        /// <summary>
        /// Rebuilds the tree from GActiveXm. Each pricing entry of each unit file becomes a
        /// top-level node, and each file in its zhengta list becomes a child node.
        /// </summary>
        public void LoadData()
        {
            try
            {
                // The list is cleared first so that calling this again replaces the tree instead
                // of appending duplicate nodes.
                this.LstBzzjGcInfo.Clear();

                foreach (Dwgc_Data dwgc in this.GActiveXm.Dwgcs)
                {
                    foreach (ZaoJia_Property item in dwgc.LstZj)
                    {
                        BzzjGcInfo gcInfo = new BzzjGcInfo();

                        gcInfo.ZjInfo = item;

                        if (item.zhengta != null)
                        {
                            foreach (Dwgc_Data dwgc_dll in item.zhengta)
                            {
                                // Child nodes cannot be toggled by the user. They start checked
                                // when the file is the default, or when the project is not
                                // hand-work and dwgc_gljdid is non-blank. For example, a
                                // non-default file with a gljdid in a hand-work project starts
                                // unchecked.
                                gcInfo.Children.Add(new BzzjGcInfo()
                                {
                                    ZjInfo = dwgc_dll,
                                    IsEnableSelect = false,
                                    IsSelected = dwgc_dll.dwgc_isdefault || (!GActiveXm.IsHandWork && !string.IsNullOrWhiteSpace(dwgc_dll.dwgc_gljdid)),
                                    IsSelect = dwgc_dll.dwgc_isdefault || (GActiveXm.IsHandWork ==false && !string.IsNullOrWhiteSpace(dwgc_dll.dwgc_gljdid))

                                });
                            };
                        }

                        LstBzzjGcInfo.Add(gcInfo);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价-LoadData", e.StackTrace);
            }
        }

        /// <summary>
        /// Empties the tree and both record maps. Because dicFbfx is cleared, a later
        /// CreateNewVirtualDwgc can clone records that were already cloned.
        /// </summary>
        public void Dispose()
        {
            LstBzzjGcInfo.Clear();
            dicFbfx.Clear();
            dicCsxm.Clear();
        }

        /// <summary>
        /// Sets IsSelect to the inverse of the argument, so the caller passes the node's state from
        /// before the toggle. Passing true leaves the node unchecked.
        /// </summary>
        public void ChangeSelectedState(bool isSelect)
        {
            try
            {
                if (SelectedBzzjGcInfo != null)
                {
                    SelectedBzzjGcInfo.IsSelect = !isSelect;
                }
            }
            catch (Exception e)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价-改变选中状态", e.StackTrace);
            }
        }

        /// <summary>
        /// Checking a child also checks its ParentZh. Nothing here unchecks the parent when the
        /// child is unchecked.
        /// </summary>
        public void SetParentSel()
        {
            try
            {
                if (this.SelectedBzzjGcInfo != null && this.SelectedBzzjGcInfo.ParentZh != null)
                {
                    this.SelectedBzzjGcInfo.ParentZh.IsSelect = true;
                }
            }
            catch (Exception e)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价-设置父级节点", e.StackTrace);
            }
        }

        /// <summary>
        /// The guard inspects only top-level nodes. If any of them is checked but not
        /// user-selectable, the method alerts and returns before anything is written.
        /// </summary>
        public void MemorySelState()
        {
            try
            {
                if (LstBzzjGcInfo.Any(w => w.IsSelect && w.IsEnableSelect == false))
                {
                    Alert.Show("当前工程项目下有工程文件是未确认状态，将无法进行数据编制总价操作!");
                    return;
                }

                // Each top-level node's IsSelect becomes its entry's dwgc_isdefault inside
                // DataChanged. The loop does not visit child nodes.
                this.GActiveXm.DataChanged(() =>
                {
                    foreach (BzzjGcInfo bzzjGcInfo in LstBzzjGcInfo)
                    {

                        bzzjGcInfo.ZjInfo.dwgc_isdefault = bzzjGcInfo.IsSelect;
                    }

                });

                // The project's view is reloaded only after the flags are written, so it shows the
                // new defaults.
                GActiveXm.ActiveXmTz.LoadGcInfo();

            }
            catch (Exception e)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价-保存选中状态", e.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only when returnXM is set and the project is neither locked nor frozen. The
        /// lock case returns false without an alert.
        /// </summary>
        public bool OK()
        {
            try
            {
                if (this.returnXM == null)
                {
                    Alert.Show("请选择需要编制总价的工程文件");
                    return false;
                }

                if (GActiveXm.IsLockOrFrozenXm)//当前项目已被冻结
                    return false;

                return true;

            }
            catch (Exception e)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价--", e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Expects each selected node to have a ParentZh, because the new file is attached to the
        /// first node's parent. lstDrzj is only passed on to ProcessZjData.
        /// </summary>
        protected XmProject_Data CreateNewVirtualDwgc(List<BzzjGcInfo> lstSelected, List<BzzjGcInfo> lstDrzj)
        {
            try
            {
                Dwgc_Data newDwgc = new Dwgc_Data();

                if (lstSelected.Count < 1)
                {
                    Alert.Show("请选择需要编制总价的工程；若需要对无规则取费工程文件进行标准清单转换，请选中该节点下任意一个定额清单文件");
                    return null;
                }

                // Name and number come from the first selected node. For example, with a parent
                // named A, a first selection named B and two files already in lstZDwgc, the result
                // is named "A(B)" and numbered "Z3".
                BzzjGcInfo parent = lstSelected.First().ParentZh;
                newDwgc.dwgc_name = $"{parent.ZjInfo.dwgc_name}({lstSelected.First().ZjInfo.dwgc_name})";
                newDwgc.dwgc_num = $"Z{parent.ZjInfo.lstZDwgc.Count + 1}";
                // The count is read before this Add, so the number is one past the files that
                // existed before.
                parent.ZjInfo.lstZDwgc.Add(newDwgc);

                newDwgc.dwgc_zdsqdpc = 0.ToString();
                //自动获取需要进行拷贝的工程文件   
                List<KeyValuePair<ZaoJia_Property, Dwgc_Data>> lstZjbz = lstSelected.SelectMany(s => s.ZjInfoChildrens.Where(r => r.IsSAllZjbz)).
                    Distinct(new XyPropertyEqualityComparer())
                    .Select(w =>
                    {
                        if (w.zhzt == false)
                        {
                            // For an entry whose zhzt is false, the entry itself is used as the
                            // target file. The cast yields null if the entry is not a Dwgc_Data.
                            return new KeyValuePair<ZaoJia_Property, Dwgc_Data>(w, w as Dwgc_Data);
                        }
                        else
                        {
                            return w.zhengta[0].ToKeyValuePair(w, w.Eponidtext);
                        }
                    }).Distinct(new DwgcEqualityComparer()).ToList();

                // One copy of the new file is made per distinct target. Each copy gets an empty
                // LstDe, is flagged as a non-editable child, and has "_" plus the target's eponid
                // appended to its eponid, so copies of the same base stay distinguishable.
                foreach (KeyValuePair<ZaoJia_Property, Dwgc_Data> item in lstZjbz)
                {
                    Dwgc_Data ndwgc = newDwgc.Copy();
                    ndwgc.LstDe.Clear();
                    ndwgc.isBzzjChild = true;
                    ndwgc.eponid += "_" + item.Value.eponid;
                    ndwgc.enableedit = false;

                    parent.ZjInfo.lstZDwgc.Add(ndwgc);
                    MarkAsNew(ndwgc);
                }

                foreach (BzzjGcInfo gcInfo in lstSelected)
                {
                    foreach (ZaoJia_Property item in gcInfo.ZjInfoChildrens)
                    {
                        // dicProp maps each record of the entry to its counterpart, built from the
                        // entry's records keyed by hash code. The callback resets IsMatch to
                        // false. ToDictionary throws if two records share a hash code, and the
                        // catch below then ends the whole build.
                        Dictionary<AssessmentRecord, AssessmentRecord> dicProp = item.DictZhysHb.REDValue(item.LstZHYS.ToDictionary(t => t.GetHashCode()), (d) =>
                        {
                            d.IsMatch = false;
                        });

                        // Records whose bhkey is the literal tested in GetBhKey are skipped for
                        // the whole entry.
                        foreach (AssessmentRecord zhys in dicProp.AsSelfValue().Where(w=>w.bhkey!= "八角体"))
                        {

                            // A clone is made only for a record that has a counterpart, is still
                            // unmatched, and has a QdhbHashID not yet in dicFbfx.
                            if (dicProp.ContainsKey(zhys) && !dicProp[zhys].IsMatch && !this.dicFbfx.ContainsKey(zhys.QdhbHashID))
                            {
                                //数据编制总价原始工程文件中若不存在相同类型，相同分部定额，相同子目单位的工程子目，默认匹配量为原子目的工程量
                                AssessmentRecord findGcZhys = item.zhengta.SelectMany(s => s.LstZHYS).FirstOrDefault(GetQdhbLambda(zhys));
                                // The clone is marked as a new, non-other record and given the
                                // highlight color before it is placed.
                                AssessmentRecord vse = zhys.xyClone();
                                vse.IsOther = false;
                                vse.Model = ZaoJia_Global_Static.ModelNew;
                                vse.ColorKey = GwInit_Data.Gw_Color_BzzjgcdbRedTheme;
                                // When no child record matches, the clone goes into the new file
                                // and the entry is dropped from its parents. When one does match,
                                // the clone is registered as a parent of that child record
                                // instead, the entry is unlinked from it, and the child record is
                                // marked updated. In that case the clone is not added to the new
                                // file.
                                if (findGcZhys==null)
                                {
                                    vse.ParentZhysHashset.Remove(item.GetHashCode());//去掉对原工程变更文件的引用
                                    newDwgc.LstZHYS.Add(vse);
                                    dicFbfx.Add(vse.QdhbHashID, vse);
                                }
                                else
                                {
                                    vse.ParentZhysHashset.Remove(findGcZhys.GetHashCode());//去掉对原工程变更文件的引用
                                    findGcZhys.AddParentZhys(vse);
                                    findGcZhys.ParentZhysHashset.Remove(item.GetHashCode());
                                    if (!dicFbfx.ContainsKey(vse.QdhbHashID))
                                    {
                                        dicFbfx.Add(vse.QdhbHashID, vse);
                                    }
                                    findGcZhys.Model = ZaoJia_Global_Static.ModelUpdate;
                                }
                            }

                            #region multi-par copy
                            // This branch runs when any selected node has IsSAllZjbz, not just the
                            // current entry. It distributes the record to every target file whose
                            // key entry holds a record with the same hash code.
                            if (lstSelected.Any(w => w.IsSAllZjbz))  //整个单位工程定额接收为 否-多单位接收
                            {
                                List<Dwgc_Data> dwgcDatas = lstZjbz.Where(r => r.Key.LstZHYS.Select(w => w.GetHashCode()).Contains(zhys.GetHashCode())).Select(w => w.Value).ToList();
                                foreach (Dwgc_Data dw in dwgcDatas)
                                {
                                    // The map is rebuilt for each target, running the IsMatch
                                    // reset callback again before the check below.
                                    dicProp = item.DictZhysHb.REDValue(item.LstZHYS.ToDictionary(t => t.GetHashCode()), (d) =>
                                    {
                                        d.IsMatch = false;
                                    });

                                    if (dicProp.ContainsKey(zhys) && !dicProp[zhys].IsMatch)
                                    {
                                        //数据编制总价原始工程文件中若不存在相同类型，相同分部定额，相同子目单位的工程子目，默认匹配量为原子目的工程量
                                        AssessmentRecord findGcZhys2 = item.zhengta.Where(w => w.eponid == dw.eponid).SelectMany(w => w.LstZHYS).FirstOrDefault(GetQdhbLambda(zhys));

                                        AssessmentRecord vse = zhys.xyClone();
                                        vse.IsOther = false;
                                        vse.Model = ZaoJia_Global_Static.ModelNew;
                                        vse.ColorKey = GwInit_Data.Gw_Color_BzzjgcdbRedTheme;
                                        if (findGcZhys2==null)
                                        {
                                            vse.ParentZhysHashset.Remove(item.GetHashCode());//去掉对原工程变更文件的引用
                                            dw.LstZHYS.Add(vse);
                                        }
                                        else
                                        {
                                            vse.ParentZhysHashset.Remove(findGcZhys2.GetHashCode());//去掉对原工程变更文件的引用
                                            findGcZhys2.AddParentZhys(vse);
                                            findGcZhys2.ParentZhysHashset.Remove(item.GetHashCode());
                                        }

                                        //IsMatch = true 原子目与新生成的定额子目匹配，反之没匹配到
                                        AssessmentRecord findZhys = dicProp[zhys];
                                        // The original record is marked matched once, with bajq
                                        // set to "0.0" and the entry added to its parent set if
                                        // missing. A later target then finds it matched unless the
                                        // rebuilt map resets it.
                                        if (!findZhys.IsMatch)
                                        {
                                            findZhys.bajq = "0.0";
                                            findZhys.IsMatch = true;

                                            if (!findZhys.ParentZhysHashset.Contains(item.GetHashCode()))
                                                findZhys.ParentZhysHashset.Add(item.GetHashCode());
                                        }
                                    }
                                }

                                // After matching, every record of each child whose eponid equals a
                                // target's eponid is appended to that target; records the target
                                // already holds are not appended again.
                                var lstChildZhys = from child in item.zhengta
                                                   from dy in dwgcDatas
                                                   where child.eponid == dy.eponid
                                                   select new { key = dy, values = child.LstZHYS };

                                // This runs once per record of the entry. The Contains filter
                                // keeps the repeated passes from appending the same records more
                                // than once.
                                foreach (var v in lstChildZhys)
                                {
                                    v.key.LstZHYS.AddRange(v.values.Where(r => !v.key.LstZHYS.Contains(r)).ToList());
                                }
                            }
                            #endregion
                        }

                        // Quantities are pulled and snapshots refreshed after all of the entry's
                        // records have been handled.
                        ProcessZjData(item, lstSelected, lstDrzj);
                    }
                }

                // The new file's own records are snapshotted last, once every clone has been added
                // to it.
                UpdateGwModel(newDwgc.LstZHYS.ToList());

                return null;

            }
            catch (Exception ex)
            {
                LoggerUtil.WriteRunningLoggerStr("数据编制总价-", ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Entries that are themselves selected only get a snapshot refresh. Any other entry first
        /// takes quantities from its children, and then each checked child file is pulled and
        /// snapshotted, in that order, so the snapshot holds the copied values.
        /// </summary>
        private void ProcessZjData(ZaoJia_Property property, List<BzzjGcInfo> lstSelected, List<BzzjGcInfo> lstDrzj)
        {
            if (lstSelected.Any(s => s.ZjInfo.GetHashCode() == property.GetHashCode()))
            {
                UpdateGwModel(property.LstZHYS.ToList());
            }
            else
            {
                GetZjData(property, lstDrzj);
                List<Dwgc_Data> lstDwgc = property.zhengta.Where(s => s.IsSelect).ToList();

                foreach (Dwgc_Data dwgc in lstDwgc)
                {
                    GetZjData(dwgc, lstDrzj);
                    UpdateGwModel(dwgc.LstZHYS.ToList());
                }
            }
        }

        /// <summary>
        /// Does nothing when the argument or its zhengta list is null.
        /// </summary>
        protected void GetZjData(ZaoJia_Property dwgc, List<BzzjGcInfo> lstDrZj)
        {
            if (dwgc != null)
            {
                if (dwgc.zhengta != null)
                {
                    // All child-file records are keyed by hash code. A duplicate code throws here.
                    Dictionary<int, AssessmentRecord> dicDe = dwgc.zhengta.SelectMany(s => s.LstZHYS).ToDictionary(d => d.GetHashCode());

                    // Pairs each record of this entry with the child record of equal hash code.
                    // Its quantity is copied and de_bili reset to 1.0. The actions run only in the
                    // loop below.
                    var result = from child in dwgc.LstZHYS
                                 join update in dicDe.ToDictionary(d => d.Key, d => d.Value)
                                 on child.GetHashCode() equals update.Key
                                 select new
                                 {
                                     Fill = new Action(() =>
                                     {
                                         child.quanty = update.Value.quanty;
                                         child.de_bili = 1.0;

                                     })
                                 };
                    foreach (var item in result)
                    {
                        item.Fill();
                    }

                    // LstZHYS is replaced by a new list sorted by de_num, rather than being
                    // reordered in place.
                    dwgc.LstZHYS = dwgc.LstZHYS.AsEnumerable().OrderBy(w => w.de_num).ToList();
                }
            }
        }

        /// <summary>
        /// Writes each record's current values into its zaojia_gw_model dictionary, creating the
        /// dictionary when it is null. Values are copied at call time, so a later change to the
        /// record is not reflected until this runs again.
        /// </summary>
        private void UpdateGwModel(List<AssessmentRecord> lstZhys)
        {
            foreach (AssessmentRecord item in lstZhys)
            {

                if (item.zaojia_gw_model == null)
                {
                    item.zaojia_gw_model = new Dictionary<string, object>() {
                        { "Quanty", item.quanty },
                        { "DecelBili", item.de_bili }
                    };
                }
                else
                {
                    item.zaojia_gw_model["Quanty"] = item.quanty;
                    item.zaojia_gw_model["DecelBili"] = item.de_bili;
                }

                item.zaojia_gw_model["Bhkey"] = item.bhkey;
                item.zaojia_gw_model["De_xishu"] = item.DeXiShu;
                // A null unit is stored as an empty string, so readers of the "Unit" key never get
                // null.
                if (item.unit == null)
                {
                    item.zaojia_gw_model["Unit"] = "";
                }
                else
                {
                    item.zaojia_gw_model["Unit"] = item.unit;
                }
                item.zaojia_gw_model["Feiy"] = item.feiy;
                item.zaojia_gw_model["Zlrgf"] = item.zljrgf;
                item.zaojia_gw_model["Zljcl"] = item.zljcl;
                item.zaojia_gw_model["Id"] = item.id;
                item.zaojia_gw_model["ProjectType"] = item.ProjectType;
                item.zaojia_gw_model["DeText"] = item.DeText;
                item.zaojia_gw_model["Quanty"] = item.quanty;
                item.zaojia_gw_model["Price"] = item.price;
                item.zaojia_gw_model["Feiy"] = item.feiy;
                item.zaojia_gw_model["RnPrice"] = item.rnprice;
                item.zaojia_gw_model["Zlrgf"] = item.zljrgf;
                item.zaojia_gw_model["JxPrice"] = item.jxprice;
                // The keys "Zljcl" and "Zjjcl" both receive zljcl.
                item.zaojia_gw_model["Zjjcl"] = item.zljcl;
                item.zaojia_gw_model["Zcfy"] = item.zcfy;
                item.zaojia_gw_model["Zgfy"] = item.zgfy;
                item.zaojia_gw_model["BaJq"] = item.bajq;
            }
        }

        /// <summary>
        /// Empties the file's records and both record maps. Clearing dicFbfx lets a later build
        /// clone the same keys again.
        /// </summary>
        private void ClearDwgcData(Dwgc_Data dwgc)
        {
            dwgc.LstZHYS.Clear();
            this.dicFbfx.Clear();
            this.dicCsxm.Clear();
        }

        private void ResetNewTags(ObservableCollection<AssessmentRecord> lstZhys, int tagMode = 0)
        {
        }

        private void MarkModified(AssessmentRecord zhys)
        {
            zhys.Modify = true;
        }

        /// <summary>
        /// Every record of the file becomes new and updated, gets the highlight color, and receives
        /// an empty snapshot dictionary, which UpdateGwModel fills later.
        /// </summary>
        private void MarkAsNew(Dwgc_Data dwgc)
        {
            foreach (AssessmentRecord item in dwgc.LstZHYS)
            {
                item.IsUpdate = true;
                item.Model = ZaoJia_Global_Static.ModelNew;
                item.zaojia_gw_model = new Dictionary<string, object>();
                item.ColorKey = GwInit_Data.Gw_Color_BzzjgcdbRedTheme;
            }
        }

        /// <summary>
        /// Builds the predicate used to find a matching child record. A record with a blank de_num
        /// matches on QdhbHashID alone. Otherwise the bhkey resolved by GetBhKey, de_num and De_dw
        /// must all be equal.
        /// </summary>
        protected Func<AssessmentRecord, bool> GetQdhbLambda(AssessmentRecord zhys)
        {
            return base.Action(() =>
            {
                if (string.IsNullOrWhiteSpace(zhys.de_num))
                    return base.Func(() => { return (Func<AssessmentRecord, bool>)(w => w.QdhbHashID == zhys.QdhbHashID); });
                else
                    return base.Func(() =>
                    {
                        return (Func<AssessmentRecord, bool>)(w =>
                        {
                            return GetBhKey(w, w.bhkey).Equals(GetBhKey(zhys, zhys.bhkey)) && w.de_num.Equals(zhys.de_num) && w.De_dw.Equals(zhys.De_dw);
                        });
                    });
            });
        }

        /// <summary>
        /// Joins the resolved bhkey and de_num, encodes the text as UTF-8, and passes it to the
        /// factory's wte. The result is cast to ulong.
        /// </summary>
        protected ulong QdhbMd5Hash(AssessmentRecord zhys)
        {
            string hash = GetBhKey(zhys, zhys.bhkey) + zhys.de_num;
            return (ulong)ComposeFactory.BinComposeFactory.wte(Encoding.UTF8.GetBytes(hash));
        }

        /// <summary>
        /// Returns the record's unit instead of the key only when the key is the literal checked
        /// here and the record has a blank de_num. Any other key is returned unchanged.
        /// </summary>
        protected string GetBhKey(AssessmentRecord zhys, string key)
        {
            return base.Func(() => Action(() =>
            {
                if (key == "八角体" && string.IsNullOrWhiteSpace(zhys.de_num))
                    return base.Func(() => zhys.unit);
                else
                    return key;

            }));
        }

        /// <summary>
        /// Reads IsSelected. LoadData sets this and IsSelect to the same value for child nodes, but
        /// they are separate flags.
        /// </summary>
        private bool IsGcSelected(BzzjGcInfo gcInfo)
        {
            return Action(() =>
            {
                return base.Func(() => gcInfo.IsSelected);
            });
        }

        /// <summary>
        /// Reads IsSelect, the flag that ChangeSelectedState, SetParentSel and MemorySelState act
        /// on.
        /// </summary>
        private bool IsGcChecked(BzzjGcInfo gcInfo)
        {
            return Action(() =>
            {
                return base.Func(() => gcInfo.IsSelect == true);
            });
        }

        /// <summary>
        /// Reads IsManulChecked, a flag that nothing else in this class sets.
        /// </summary>
        private bool IsGcManulChecked(BzzjGcInfo gcInfo)
        {
            return Action(() =>
            {
                return base.Func(() => gcInfo.IsManulChecked);
            });
        }
    }
}
