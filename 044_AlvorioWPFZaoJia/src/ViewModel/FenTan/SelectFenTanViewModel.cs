/*
 * Prepares and shows a modal window for choosing allocation (分摊) rows for one selected item, then
 * hands the rows to an undo/redo step when the user confirms. LoadData parses the caller's ids and
 * picks a step and a source from the shared LoadGCMXCache lists according to lx. It selects nodes
 * in ListFenTan, hides or shows certain sources, and ensures a manual-entry source exists in the
 * cache. It then marks the matching row, attaches detail items to rows, and blocks in ShowDialog.
 * GetParentQdxz walks up the item tree to choose between two modes, and ResetRelationship re-syncs
 * a single row from its first item. ListFenTan must be assigned before LoadData, and the click
 * handlers close the window that LoadData stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.AstCodes;
using Alvorio.WPF.ZaoJia.Model.BusinessProperty;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.View.FenTan;
namespace Alvorio.WPF.ZaoJia.ViewModel.FenTan
{
    /// <summary>
    /// Owns no row list of its own: it changes the ListFenTan rows and the LoadGCMXCache objects it
    /// is given in place, so those changes already exist before the user confirms or cancels.
    /// </summary>
    public class SelectFenTanViewModel : ModelBase
    {
        /// <summary>
        /// Filled in LoadData from the window through MainWindow.GetControlTagGuid.
        /// </summary>
        public string tagGuid { get; set; }
        ZaoJia_Property _prop { get; set; }
        ZaoJia_GC_FenTanSteps SelFenTanStep { get; set; }
        ZaoJia_GC_FenTanSource SelFenTanSource { get; set; }
        ZaoJia_GC_CustomFenTanSource SelCustomFenTanSource { get; set; }
        /// <summary>
        /// Set from the lx argument of LoadData and later read by ResetRelationship; LoadData also
        /// branches on the values 2 and 3.
        /// </summary>
        int Lx { get; set; }//0：分摊；1：取定额消耗量
        /// <summary>
        /// The window passed to LoadData; it is shown modally at the end of LoadData, its Tag is
        /// compared in ResetRelationship, and both click handlers close it.
        /// </summary>
        Window FormSelFenTan;
        ObservableCollection<Zhys_FenTan> listFenTan;

        /// <summary>
        /// 分摊行集合
        /// 重要：每次加载分摊不能随意创建新的分摊行对象，不同分项工程的分摊行是指向同一个分摊行，他们是关联关系，
        /// 若创建了新的分摊行，该关联到的工程均显示空行
        /// </summary>
        public ObservableCollection<Zhys_FenTan> ListFenTan
        {
            get { return listFenTan; }
            set { listFenTan = value; }
        }

        /// <summary>
        /// 加载分摊和取衡量数据到分摊界面总行
        /// </summary>
        public void LoadData(int lx, ZaoJia_Property dwgc, object obj1, object obj2, object obj3, object obj4, Window _view)
        {
            // obj1 is read as the parent project guid and obj2 as the selected item's guid (a
            // source guid when lx is 2); obj3 and obj4 are not read here.
            FormSelFenTan = _view;
            _prop = dwgc;
            // Stays empty when no property is given, and is passed unchanged to every SelectTree
            // call below.
            string lastsheetGuid = string.Empty;
            if (_prop != null)
            {
                lastsheetGuid = _prop.DataSheet;
            }
            Lx = lx;
            Guid parentguid;
            Guid guid1;
            int a0 = 0;

            // Text that is null or not a valid Guid falls back to Guid.Empty rather than throwing;
            // guid1 below follows the same rule.
            if (obj1 != null)
            {
                if (!Guid.TryParse(obj1.ToString(), out parentguid))
                {
                    parentguid = new Guid("{00000000-0000-0000-0000-000000000000}");
                }
            }
            else
            {
                parentguid = new Guid("{00000000-0000-0000-0000-000000000000}");
            }
            tagGuid = MainWindow.GetControlTagGuid(FormSelFenTan);
            if (obj2 != null)
            {
                if (!Guid.TryParse(obj2.ToString(), out guid1))
                {
                    guid1 = new Guid("{00000000-0000-0000-0000-000000000000}");
                }
            }
            else
            {
                guid1 = new Guid("{00000000-0000-0000-0000-000000000000}");
            }

            // Holds the ysid of items that already sit on a row, so the detail pass at the end
            // does not attach an item twice; it is seeded only for lx 0 and 3 and grows as items
            // are attached.
            List<int> lstYsid = new List<int>();
            if (lx == 0)//分摊工料机
            {
                // The row whose own item has ysid equal to guid1 decides the mode: GetParentQdxz
                // returns 1 only when an ancestor with qdxz 2 is reached first.
                var fentan = (from a in ListFenTan where a.ZaoJia_GC_Zhys != null && a.ZaoJia_GC_Zhys.ysid == guid1 select a).FirstOrDefault();
                a0 = GetParentQdxz(fentan.ZaoJia_GC_Zhys);
                // In mode 1 the step with id 1000000000 is chosen, the fixed target node is
                // selected, and then the first source that has at least one target is selected;
                // otherwise only the step with id 1000000001 is chosen.
                if (a0 == 1)
                {
                    SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000000).FirstOrDefault();
                    ListFenTan.SelectTree("Zhys_FenTan", new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"), lastsheetGuid);

                    SelFenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.Where(s => s.listsslr != null && s.listsslr.Count != 0).FirstOrDefault();//取第一个分摊取费源
                    if (SelFenTanSource != null)
                    {
                        ListFenTan.SelectTree("Zhys_FenTan", SelFenTanSource.id, lastsheetGuid);
                    }
                }
                else
                {
                    SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000001).FirstOrDefault();
                }
                //获取已选分摊YSID
                if (ListFenTan.Count > 0)
                {
                    // Rows whose listZhys is null or empty are skipped.
                    lstYsid = ListFenTan.Where(o => o.listZhys != null && o.listZhys.Count > 0).Select(o => o.listZhys[0].ysid).ToList();
                }
            }
            else if (lx == 1)//取定额人材机消耗量
            {
                // Same selection as mode 1 above, but the source comes from the custom source list
                // and is stored in SelCustomFenTanSource.
                SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000000).FirstOrDefault();
                ListFenTan.SelectTree("Zhys_FenTan", new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"), lastsheetGuid);
                SelCustomFenTanSource = LoadGCMXCache.lstZaoJia_GC_CustomFenTanSource.Where(s => s.listsslr != null && s.listsslr.Count != 0).FirstOrDefault();//取第一个分摊取费源
                if (SelCustomFenTanSource != null)
                {
                    ListFenTan.SelectTree("Zhys_FenTan", SelCustomFenTanSource.id, lastsheetGuid);
                }

            }
            else if (lx == 2)//分摊-通过专业划分
            {
                SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000000).FirstOrDefault();
                ListFenTan.SelectTree("Zhys_FenTan", new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"), lastsheetGuid);
                // Here guid1 is matched against source ids first; when no source carries it, the
                // first source with a non-empty target list is used instead.
                SelFenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.Where(s => s.id == guid1).FirstOrDefault();
                if (SelFenTanSource == null)
                {
                    SelFenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.Where(s => s.listsslr != null && s.listsslr.Count != 0).FirstOrDefault();
                }
                if (SelFenTanSource != null)
                {
                    ListFenTan.SelectTree("Zhys_FenTan", SelFenTanSource.id, lastsheetGuid);
                }
            }
            else if (lx == 3)//分摊-强制更新
            {
                // Repeats the lx 0 selection exactly, so both values reach the same step, tree
                // selection and lstYsid contents.
                var fentan = (from a in ListFenTan where a.ZaoJia_GC_Zhys != null && a.ZaoJia_GC_Zhys.ysid == guid1 select a).FirstOrDefault();
                a0 = GetParentQdxz(fentan.ZaoJia_GC_Zhys);
                if (a0 == 1)
                {
                    SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000000).FirstOrDefault();
                    ListFenTan.SelectTree("Zhys_FenTan", new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"), lastsheetGuid);
                    SelFenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.Where(s => s.listsslr != null && s.listsslr.Count != 0).FirstOrDefault();
                    if (SelFenTanSource != null)
                    {
                        ListFenTan.SelectTree("Zhys_FenTan", SelFenTanSource.id, lastsheetGuid);
                    }
                }
                else
                {
                    SelFenTanStep = LoadGCMXCache.lstZaoJia_GC_FenTanSteps.Where(o => o.id == 1000000001).FirstOrDefault();
                }
                //获取已选分摊YSID
                if (ListFenTan.Count > 0)
                {
                    lstYsid = ListFenTan.Where(o => o.listZhys != null && o.listZhys.Count > 0).Select(o => o.listZhys[0].ysid).ToList();
                }
            }

            //当前工程以外的不能使用自定义分摊
            if (LoadGCMXCache.lstZaoJia_GC_Zhys.FirstOrDefault().gcdid != parentguid)
            {
                var LstZaoJia_GC_FenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"));
                if (LstZaoJia_GC_FenTanSource != null)
                {
                    LstZaoJia_GC_FenTanSource.SetVisibility("IsVisibility", Visibility.Collapsed);
                }
                var LstZaoJia_GC_CustomFenTanSource = LoadGCMXCache.lstZaoJia_GC_CustomFenTanSource.FirstOrDefault(o => o.id == new Guid("{ee9c296c-1053-4726-9a1b-22dd02f46983}"));
                if (LstZaoJia_GC_CustomFenTanSource != null)
                {
                    LstZaoJia_GC_CustomFenTanSource.SetVisibility("IsVisibility", Visibility.Collapsed);
                }
                var LstZaoJia_GC_FenTanTarget = LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"));
                if (LstZaoJia_GC_FenTanTarget != null)
                {
                    LstZaoJia_GC_FenTanTarget.sglbm = 5;
                }
            }
            // Collapsed when the first row already has a target other than the fixed target id;
            // visible when the list is empty, the first row has no target, or its target is that
            // fixed id.
            var LstZaoJia_GC_FenTanSource1 = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{181ea14e-36a7-4b76-8d7d-9a63a2ed182e}"));
            if (LstZaoJia_GC_FenTanSource1 != null)
            {
                //获取已选分摊为正式的，则取定额费用不可选
                if (ListFenTan.Count > 0 && ListFenTan[0].ZaoJia_GC_FenTanTarget != null && ListFenTan[0].ZaoJia_GC_FenTanTarget.id != new Guid("{182f52d2-247b-4f70-a27d-00d4aed87bc8}"))
                {
                    LstZaoJia_GC_FenTanSource1.SetVisibility("IsVisibility", Visibility.Collapsed);
                }
                else
                {
                    LstZaoJia_GC_FenTanSource1.SetVisibility("IsVisibility", Visibility.Visible);
                }
            }
            //添加临时分摊行：工料机分摊界面、取定额含量界面
            if (Lx == 0 || Lx == 1 || Lx == 3)
            {
                if (LstZaoJia_GC_FenTanSource1 != null)
                {
                    // Built from the source found above through ObjectUtil.shallowCopy, then its
                    // id, code, name, state and visibility are overwritten.
                    ZaoJia_GC_FenTanSource lstZaoJia_GC_FenTanSource = ObjectUtil.shallowCopy<ZaoJia_GC_FenTanSource, ZaoJia_GC_FenTanSource>(LstZaoJia_GC_FenTanSource1);
                    lstZaoJia_GC_FenTanSource.id = new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}");
                    lstZaoJia_GC_FenTanSource.sslrbm = 0;
                    lstZaoJia_GC_FenTanSource.mc = "手工录入";
                    lstZaoJia_GC_FenTanSource.zt = 3;
                    lstZaoJia_GC_FenTanSource.SetVisibility("IsVisibility", Visibility.Visible);
                    if (Lx == 0 || Lx == 3)
                    {
                        lstZaoJia_GC_FenTanSource.listsslr = new List<ZaoJia_GC_FenTanTarget>() { LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{ffa46e4d-006d-43cc-b4f3-a855d8fb53b7}")) };
                    }
                    else
                    {
                        lstZaoJia_GC_FenTanSource.listsslr = new List<ZaoJia_GC_FenTanTarget>() { LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{a54785dc-5a3d-4e08-a02e-42780bd6414f}")) };
                    }
                    // The copy is not added to the cache; its meta is pushed through Initialize
                    // into the cached entry that already has the manual id, so this branch expects
                    // that entry to exist in the cache.
                    LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}")).meta.Initialize(lstZaoJia_GC_FenTanSource.meta);
                }
                else
                {
                    ZaoJia_GC_FenTanSource lstZaoJia_GC_FenTanSource = new ZaoJia_GC_FenTanSource();
                    lstZaoJia_GC_FenTanSource.id = new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}");
                    lstZaoJia_GC_FenTanSource.sslrbm = 0;
                    lstZaoJia_GC_FenTanSource.mc = "手工录入";
                    lstZaoJia_GC_FenTanSource.zt = 3;
                    lstZaoJia_GC_FenTanSource.SetVisibility("IsVisibility", Visibility.Visible);
                    if (Lx == 0 || Lx == 3)
                    {
                        lstZaoJia_GC_FenTanSource.listsslr = new List<ZaoJia_GC_FenTanTarget>() { LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{ffa46e4d-006d-43cc-b4f3-a855d8fb53b7}")) };
                    }
                    else
                    {
                        lstZaoJia_GC_FenTanSource.listsslr = new List<ZaoJia_GC_FenTanTarget>() { LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{a54785dc-5a3d-4e08-a02e-42780bd6414f}")) };
                    }
                    // When there is no template source, a new manual source is appended to the
                    // shared cache, and later lookups by the manual id return the first such
                    // entry.
                    LoadGCMXCache.lstZaoJia_GC_FenTanSource.Add(lstZaoJia_GC_FenTanSource);
                }
                // The loop stops at the first row whose ysid equals guid1; rows before it are left
                // as they are.
                foreach (var fenTan in ListFenTan)
                {
                    if (lx == 0)
                    {
                        // For lx 0 in mode 0, a matching row that is not yet manual is switched to
                        // the manual source, and each of its summary rows and items is re-synced
                        // one at a time.
                        if (fenTan.ZaoJia_GC_FenTanSource.id != new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"))//不是手工录入
                        {
                            if (fenTan.ysid == guid1 && a0 != 1)
                            {
                                fenTan.ZaoJia_GC_FenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"));
                                ObservableCollection<Zhys_FenTan> obc = new ObservableCollection<Zhys_FenTan>();
                                if (fenTan.listFenTanHuiZong != null)
                                {
                                    foreach (var p in fenTan.listFenTanHuiZong)
                                    {
                                        obc.Add(p);
                                    }
                                }
                                if (fenTan.listZhys != null)
                                {
                                    foreach (var p in fenTan.listZhys)
                                    {
                                        obc.Add(p);
                                    }
                                }
                                foreach (var zhys_FenTan in obc)
                                {
                                    // activeObj is set only for the ResetRelationship call,
                                    // because that method reassigns a row only when activeObj is
                                    // not null.
                                    zhys_FenTan.activeObj = zhys_FenTan;
                                    ResetRelationship(-1, new List<Zhys_FenTan>() { zhys_FenTan });
                                    zhys_FenTan.activeObj = null;
                                }
                                fenTan.activeObj = null;
                                break;
                            }
                        }
                    }

                    //给分摊行赋值“分摊取费源手工录入”
                    if (Lx == 0)
                    {
                        if (fenTan.ysid == guid1 && a0 == 1)
                        {
                            fenTan.ZaoJia_GC_FenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"));
                            break;
                        }
                    }
                    // Reached for lx 1 and 3, and for lx 0 rows that are already manual, so the
                    // first matching row always ends up with the manual source.
                    if (fenTan.ysid == guid1)
                    {
                        fenTan.ZaoJia_GC_FenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"));
                        break;
                    }
                }
            }

            //将明细的工料机及其对应的分摊取费源、分摊目标信息添加
            if (Lx != 2)
            {
                List<ZaoJia_GC_Zhys> lstShengZhys = LoadGCMXCache.lstZaoJia_GC_Zhys.Where(o => o.gcdid == guid1).ToList();
                foreach (var zhys in lstShengZhys)
                {
                    if (!lstYsid.Contains(zhys.ysid) && zhys.ZaoJia_GC_FenTanSource != null && zhys.ZaoJia_GC_FenTanSource.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}") && (zhys.isbasemat == 1 || zhys.isbasemat == 2 || zhys.xgrgclb == 1 || zhys.xgrgclb == 2 || zhys.xgrgclb == 3))
                    {
                        Zhys_FenTan obj = new Zhys_FenTan();
                        //第一步分摊行的取值及相关设置：ZaoJia_GC_FenTanSource 改为自定义 ；fentanzt 为 1 分摊状态默认为 “是”;ZaoJia_GC_FenTanTarget 为工料机 ; 
                        obj.listZhys.Add(zhys);
                        obj.fentanzt = 1;
                        if (zhys.zhlb == 1)//如果直接下挂的工料机 ，及单位工程对应的
                        {
                            // An item with zhlb 1 goes to the row keyed by its gcdid, and any
                            // other item goes to the row keyed by its sjysid; only a row with no
                            // items qualifies, so each row receives at most one item.
                            obj = ListFenTan.FirstOrDefault(o => o.ysid == zhys.gcdid && o.listZhys.Count == 0);
                        }
                        else
                        {
                            obj = ListFenTan.FirstOrDefault(o => o.ysid == zhys.sjysid && o.listZhys.Count == 0);
                        }

                        if (obj != null)
                        {
                            if (obj.listFenTan == null)
                            {
                                obj.listFenTan = new ObservableCollection<Zhys_FenTan>();
                            }

                            obj.listZhys.Add(zhys);
                            obj.fentanzt = 1;
                            obj.ZaoJia_GC_FenTanSource = LoadGCMXCache.lstZaoJia_GC_FenTanSource.FirstOrDefault(o => o.id == new Guid("{66c570b8-d8bd-4f39-a67d-db35f23eb984}"));
                            // The row takes the item's own target, or the default target when the
                            // item has none.
                            obj.ZaoJia_GC_FenTanTarget = LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == (zhys.ZaoJia_GC_FenTanTarget != null ? zhys.ZaoJia_GC_FenTanTarget.id : new Guid("{ffa46e4d-006d-43cc-b4f3-a855d8fb53b7}")));
                            obj.DgsFenTan = true;
                            // Lx 0 and 3 set the fentan flag and Lx 1 sets qdxlfei; any other
                            // value sets neither.
                            switch (Lx)
                            {
                                case 0:
                                    obj.GS_FenTan.fentan = 1;
                                    break;
                                case 1:
                                    obj.GS_FenTan.qdxlfei = 1;
                                    break;
                                case 3:
                                    obj.GS_FenTan.fentan = 1;
                                    break;
                            }
                        }
                        // The ysid is recorded even when no row was found, so the same item is not
                        // tried again in this pass.
                        lstYsid.Add(zhys.ysid);
                    }
                }
            }
            // Blocks until Ok_Click or Cancel_Click closes the window.
            FormSelFenTan.ShowDialog();
        }

        /// <summary>
        /// Returns 0 when the item itself has gclx 0 or isbasemat 1 or 2; otherwise it checks the
        /// parent for qdxz 2 (returns 1), then for gclx 0 (returns 0), and else repeats the check
        /// one level up. Example: an item with gclx 1 whose parent has gclx 1 and qdxz 0 and whose
        /// grandparent has qdxz 2 returns 1.
        /// </summary>
        public int GetParentQdxz(ZaoJia_GC_Zhys SelZhys)
        {
            var parentZhys = ObjectUtil.FindParent(SelZhys);
            if (SelZhys.gclx == 0 || SelZhys.isbasemat == 1 || SelZhys.isbasemat == 2)
            {
                return 0;
            }
            else if (parentZhys.GS_QingDan.qdxz == 2)
            {
                return 1;
            }
            else if (parentZhys.gclx == 0)
            {
                return 0;
            }
            else
            {
                return GetParentQdxz(parentZhys);
            }
        }
        public int ResetRelationship<T>(int index, IList<T> lst)
            where T : Zhys_FenTan
        {
            // The result stays 2 unless a single-row list is reassigned, which makes it 0; the
            // index argument does not affect the result, and lists of any other size are left
            // untouched.
            int a = 2;
            if (lst.Count == 1)
            {
                //获取分摊行显示的工料机             
                ZaoJia_GC_Zhys Zhys = lst[0].listZhys[0];
                // The row's state is compared with its first item; that item's target, or the
                // default target when it has none, is what the row should carry.
                ZaoJia_GC_FenTanTarget Target = Zhys.ZaoJia_GC_FenTanTarget;
                if (Target == null)//当工料机对象的分摊目标为空时，应该默认仍为分摊到土石方
                {
                    Target = LoadGCMXCache.lstZaoJia_GC_FenTanTarget.FirstOrDefault(o => o.id == new Guid("{ffa46e4d-006d-43cc-b4f3-a855d8fb53b7}"));
                }
                //获取Zhys取费源和取费目标
                //如果分摊行对应的取费源和分摊目标不为copy原来分摊行的取费源和分摊目标
                //则添加取费源和取费目标
                if (lst[0].listZhys[0].FenTanRowEditable && lst[0].activeObj != null && lst[0].activeObj.tagGuid != FormSelFenTan.Tag.ToString() && (lst[0].ZaoJia_GC_FenTanSource == null || lst[0].ZaoJia_GC_FenTanSource.sslrbm != Zhys.ZaoJia_GC_FenTanSource.sslrbm || lst[0].ZaoJia_GC_FenTanTarget.sslbm != Target.sslbm) && (g_OperationFlag.blAdd || g_OperationFlag.blEdit))
                {
                    // The source is replaced only when the target codes differ; a mismatch in the
                    // source alone keeps the row's source and still reassigns the target and the
                    // flag.
                    if (lst[0].ZaoJia_GC_FenTanTarget.sslbm != Target.sslbm)//当zhys分摊取费源不一样时，应取zhys的分摊取费源，而不是分摊行的
                    {
                        lst[0].ZaoJia_GC_FenTanSource = Zhys.ZaoJia_GC_FenTanSource;
                    }

                    lst[0].ZaoJia_GC_FenTanTarget = Target;
                    lst[0].DgsFenTan = true;

                    a = 0;
                }
                else if (Lx == 0 || Lx == 3) //将总行的勾选状态置为false
                {
                    // When the row is not reassigned, only Lx 0 and 3 clear the total-row check
                    // flag; other values keep it as it is.
                    lst[0].DgsFenTan = false;
                }
            }
            return a;
        }

        /// <summary>
        /// 确认分摊
        /// </summary>
        public void Ok_Click()
        {
            // The edited rows and the property are handed to SelectFenTanUndoRedo.FenTan before
            // the window closes, so confirming goes through that step.
            SelectFenTanUndoRedo.FenTan(_prop, ListFenTan);

            FormSelFenTan.Close();
        }

        /// <summary>
        /// 取消分摊
        /// </summary>
        public void Cancel_Click()
        {
            // Closes without calling the undo/redo step, but the rows and cache entries that
            // LoadData already changed keep those changes.
            this.FormSelFenTan.Close();
        }
    }
}
