/*
 * Builds the check window for one cost record: a title, a tree of check categories, and a flat
 * list of check items for the selected tree node. InitialCheckGcVM has to run first, because it
 * sets CurrentState, and LoadTree reads that state to pick its filters and titles. LoadTree reads
 * CurrentData as a ZaoJia_Property for its query keys, makes one DataSearch query per category and
 * publishes the finished tree through LstCheckTree. Choosing a node triggers
 * TreeSelectedItemChanged, which fills LstAllJcxm and LstJcxm from SelectBuildingXm.
 * Double-clicking an item calls DingWei, which locates the item and closes the dialog. CheckDwgc
 * is separate: it walks a record's children by E_Type and collects audit items for each.
 */
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CheckGcVM : ModelBase, IDisposable
    {
        private string titleValue;
        private ObservableCollection<CheckTree> checkTreeList;
        private CheckTree selectedTreeItem;
        private ListCollectionView jcxmView;
        private Jcxm selectedJcxm;
        private List<Jcxm> allJcxmList;
        /// <summary>
        /// Holds the record being checked; windowType and LoadTree both depend on its runtime type,
        /// and it is null until a derived class or caller sets CurrentData.
        /// </summary>
        private Object currentDataObject;
        /// <summary>
        /// Written only by InitialCheckGcVM; LoadTree uses it to filter rows and DingWei passes it
        /// on.
        /// </summary>
        private OperationStateEnum currentState;
        protected readonly string errLvl1;
        protected readonly string errLvl3;
        /// <summary>
        /// Set from the ztb flag in InitialCheckGcVM, so the toolbar is hidden when ztb is true.
        /// </summary>
        private Visibility tbVisibility;
        protected CommonFunctions comFunction;
        public string title
        {
            get { return titleValue; }
            set { titleValue = value; NotifyPropertyChanged("title"); }
        }
        public WindowType windowType
        {
            // The type tests run in order, so the first match wins; a null or unmatched
            // CurrentData gives the same window type as ZaoJia_Property.
            get
            {
                if (CurrentData is ZaoJia_Property)
                {
                    return WindowType.窗口_校审表单v7_监理结果汇总表;
                }
                else if (CurrentData is CostItem)
                {
                    return WindowType.窗口_校审表单v7_监理费用表_监理费用;
                }
                else if (CurrentData is CostLineItem)
                {
                    return WindowType.窗口_校审表单_人材机表_监理;
                }
                else if (CurrentData is Jcxm)
                {
                    return WindowType.窗口_校审表单v7_监理结果汇总表_监理内容;
                }
                else
                {
                    return WindowType.窗口_校审表单v7_监理结果汇总表;
                }
            }
        }
        /// <summary>
        /// LoadTree replaces the whole collection in one assignment, so bindings are notified once
        /// per reload rather than once per node.
        /// </summary>
        public ObservableCollection<CheckTree> LstCheckTree
        {
            get { return checkTreeList; }
            set { checkTreeList = value; NotifyPropertyChanged("LstCheckTree"); }
        }
        public CheckTree SelTreeItem
        {
            get { return selectedTreeItem; }
            set { selectedTreeItem = value; NotifyPropertyChanged("SelTreeItem"); }
        }
        /// <summary>
        /// Rebuilt as a new view over LstAllJcxm on every tree selection, so grouping or sorting
        /// set on an old view does not carry over.
        /// </summary>
        public ListCollectionView LstJcxm
        {
            get { return jcxmView; }
            set { jcxmView = value; NotifyPropertyChanged("LstJcxm"); }
        }
        public Jcxm SelJcxm
        {
            get { return selectedJcxm; }
            set { selectedJcxm = value; NotifyPropertyChanged("SelJcxm"); }
        }
        public List<Jcxm> LstAllJcxm
        {
            get { return allJcxmList; }
            set { allJcxmList = value; NotifyPropertyChanged("LstAllJcxm"); }
        }
        /// <summary>
        /// Raises no change notification, so bindings to windowType are not refreshed when this is
        /// reassigned.
        /// </summary>
        protected Object CurrentData { get => currentDataObject; set => currentDataObject = value; }
        protected OperationStateEnum CurrentState { get => currentState; set => currentState = value; }
        /// <summary>
        /// Constant true, and it is the flag passed to every Collect_AuditItem call in CheckDwgc.
        /// </summary>
        public bool IsZtb
        {
            get
            {
                return true;
            }
        }
        public Visibility TbVisibility
        {
            get { return tbVisibility; }
            set { tbVisibility = value; NotifyPropertyChanged("TbVisibility"); }
        }
        /// <summary>
        /// "CX" gives 查询 and only "SH" gives 审核; any other code, including null, falls to the
        /// default branch and also gives 查询. With no CurrentProject the title stays empty, but the
        /// state and toolbar visibility are still set.
        /// </summary>
        public virtual void InitialCheckGcVM(string _czzt, bool ztb)
        {
            this.title = "";
            string lxrxm = "";
            string lxrdh = "";
            string dwgcmc = "";
            if (CurrentProject != null)
            {
                if (CurrentProject is XmProject_Data)
                {
                    string errStr = "";
                    // Contact name and phone come from the first Dwhz row with the same
                    // PROJECTUID; errStr is not checked, so a failed or empty query just leaves
                    // both as empty strings in the title.
                    var _dwhz = DataSearch.SelectData<ZaoJia_GC_Dwhz>(null, p => p.PROJECTUID == CurrentProject.PROJECTUID, out errStr);
                    if (_dwhz != null && _dwhz.Count > 0)
                    {
                        lxrxm = _dwhz[0].LXR;
                        lxrdh = _dwhz[0].LXRDH;
                    }

                    title = TitlteHelper.GetCheckSelectViewTitle(CurrentProject as XmProject_Data, "建筑安装工程费汇总表", "单项工程", lxrxm, lxrdh);
                }
                else
                {
                    string errStr = "";
                    // For records below project level, the Dwhz row is matched by
                    // ZaoJia_Property_GUID instead, and the unit name DWGCMC is read as well.
                    var _dwhz = DataSearch.SelectData<ZaoJia_GC_Dwhz>(null, p => p.ZaoJia_Property_GUID == CurrentProject.ZaoJia_Property_GUID, out errStr);
                    if (_dwhz != null && _dwhz.Count > 0)
                    {
                        dwgcmc = _dwhz[0].DWGCMC;
                        lxrxm = _dwhz[0].LXR;
                        lxrdh = _dwhz[0].LXRDH;
                    }
                    // Only when SJId starts with "1.2." and both E_Type and FBFX are "1" does the
                    // title use dwgcmc with "建筑安装工程费汇总表"; otherwise the nearest ShortProject_Data
                    // ancestor decides the title.
                    if (CurrentProject.SJId.StartsWith("1.2.") && CurrentProject.E_Type == "1" && CurrentProject.FBFX == "1")
                    {
                        title = TitlteHelper.GetCheckSelectViewTitle(null, dwgcmc, "建筑安装工程费汇总表", lxrxm, lxrdh);
                    }
                    else
                    {
                        ShortProject_Data sqData = DataOptCommonFunctions.FindParentData<ShortProject_Data>(CurrentProject);
                        if (sqData != null)
                        {
                            if (sqData is ShortProject_Data)
                            {
                                title = TitlteHelper.GetCheckSelectViewTitle(sqData as ShortProject_Data, "建筑安装工程费汇总表", "单项工程", lxrxm, lxrdh);
                            }

                        }
                        else
                        {
                            // With no ShortProject_Data ancestor, the title falls back to the unit
                            // name and "单项工程".
                            title = TitlteHelper.GetCheckSelectViewTitle(null, dwgcmc, "单项工程", lxrxm, lxrdh);
                        }
                    }
                }
            }
            TbVisibility = ztb ? Visibility.Hidden : Visibility.Visible;
            switch (_czzt)
            {
                case "CX":
                    CurrentState = OperationStateEnum.查询;
                    break;
                case "SH":
                    CurrentState = OperationStateEnum.审核;
                    break;
                default:
                    CurrentState = OperationStateEnum.查询;
                    break;
            }
        }
        /// <summary>
        /// Builds the categories in a fixed order. The sub-page groups (ct01, ct10, ct02, ct11) are
        /// added only when they have children. The "各子页" node is added when its query returns rows.
        /// ct04 to ct07 are added whenever their query returns a list, even an empty one. The
        /// supervision node is added only when a CostItem row exists. errStr is reused and never
        /// read.
        /// </summary>
        public virtual void LoadTree()
        {
            string errStr = "";
            ZaoJia_Property currentData = CurrentData as ZaoJia_Property;
            ObservableCollection<CheckTree> ctLst = new ObservableCollection<CheckTree>();
            //建筑安装工程费
            #region 建筑安装工程费汇总表
            string _title = (Object.ReferenceEquals(CurrentData.GetType(), typeof(XmProject_Data))) ? "综合汇总表建筑安装工程费" : "建筑安装工程费汇总表1";
            // Only the first matching row is used. Example: in 审核 state, when that row has
            // ShenHe_Time set, the title "建筑安装工程费汇总表1" becomes "审核后的建筑安装工程费汇总表1".
            var lst = DataSearch.SelectData<ZaoJia_Property>(null, p => (p.PROJECTUID == currentData.PROJECTUID) && (p.GC_Lb == "建筑安装工程费汇总表"), out errStr);
            if (lst != null && lst.Count > 0)
            {
                switch (CurrentState)
                {
                    case OperationStateEnum.审核:
                        if (lst[0].ShenHe_Time != null)
                        {
                            _title = "审核后的" + _title;
                        }
                        break;
                    default:
                        break;
                }

                var ct = new CheckTree();
                ct.Data = lst[0];
                ct.Title = _title;
                ctLst.Add(ct);
            }
            #endregion

            #region 指标子页
            var ct01 = new CheckTree();
            ct01.Title = "各专业造价指标";
            lst = DataSearch.SelectData<ZaoJia_Property>(null,
                                                         p => p.PROJECTUID == currentData.PROJECTUID &&
                                                              p.ParentGUID == currentData.ZaoJia_Property_GUID &&
                                                               (p.GC_Lb.Contains("子页") || p.GC_Lb.Contains("指标"))
                                                              , out errStr);

            if (lst != null)
            {
                // Only rows with E_Type "1" are kept. Each row is passed to CheckTreeItem with
                // ct01; afterwards the node whose GUID equals the row's ZaoJia_Property_GUID is
                // looked up among ct01's direct children and collapsed if it is found.
                var zt = from e in lst
                         where e.E_Type == "1"
                         select e;
                foreach (var item in zt)
                {
                    CheckTreeItem(item, ref ct01);
                    ct01.IsExpanded = false;

                    CheckTree s = ct01.Childrens.Where(o => o.GUID == item.ZaoJia_Property_GUID).FirstOrDefault();
                    if (s != null)
                        s.IsExpanded = false;
                }
            }
            if (ct01.Childrens.Count > 0)
            {
                ctLst.Add(ct01);
            }
            #endregion

            #region 老版清单造价比较子页
            var ct10 = new CheckTree();
            ct10.Title = "清单造价比较子页";
            // Matches GC_Lb exactly, unlike the Contains test above, and also keeps only E_Type
            // "1" rows.
            lst = DataSearch.SelectData<ZaoJia_Property>(null, p => p.PROJECTUID == currentData.PROJECTUID && p.ParentGUID == currentData.ZaoJia_Property_GUID && p.GC_Lb == "清单造价比较子页", out errStr);
            if (lst != null && lst.Count > 0)
            {
                var zt = from e in lst
                         where e.E_Type == "1"
                         select e;
                foreach (var item1 in zt)
                {
                    CheckTreeItem(item1, ref ct10);
                    CheckTree l = ct10.Childrens.Where(o => o.GUID == item1.ZaoJia_Property_GUID).FirstOrDefault();
                    if (l != null)
                        l.IsExpanded = false;
                }
            }
            if (ct10.Childrens.Count > 0)
            {
                ctLst.Add(ct10);
            }
            #endregion

            #region 清单汇总
            var ct02 = new CheckTree();
            ct02.Title = "各专业清单与计价合计";
            lst = DataSearch.SelectData<ZaoJia_Property>(null,
                                                         p => p.PROJECTUID == currentData.PROJECTUID &&
                                                              p.ParentGUID == currentData.ZaoJia_Property_GUID &&
                                                               (p.GC_Lb.Contains("子页") || p.GC_Lb == "其他费汇总子页")
                                                              , out errStr);

            if (lst != null)
            {
                // Same handling as the index group above, but keeps only E_Type "2" rows.
                var zt = from e in lst
                         where e.E_Type == "2"
                         select e;
                foreach (var item in zt)
                {
                    CheckTreeItem(item, ref ct02);
                    ct02.IsExpanded = false;

                    CheckTree s = ct02.Childrens.Where(o => o.GUID == item.ZaoJia_Property_GUID).FirstOrDefault();
                    if (s != null)
                        s.IsExpanded = false;
                }
            }
            if (ct02.Childrens.Count > 0)
            {

                ctLst.Add(ct02);
            }
            #endregion

            #region 老版汇总子页
            var ct11 = new CheckTree();
            ct11.Title = "老版汇总子页";
            // Exact match on "清单汇总子页" with E_Type "2"; the node appears only when something was
            // added under it.
            lst = DataSearch.SelectData<ZaoJia_Property>(null, p => p.PROJECTUID == currentData.PROJECTUID && p.ParentGUID == currentData.ZaoJia_Property_GUID && p.GC_Lb == "清单汇总子页", out errStr);
            if (lst != null && lst.Count > 0)
            {
                var zt = from e in lst
                         where e.E_Type == "2"
                         select e;
                foreach (var item1 in zt)
                {
                    CheckTreeItem(item1, ref ct11);
                    CheckTree l = ct11.Childrens.Where(o => o.GUID == item1.ZaoJia_Property_GUID).FirstOrDefault();
                    if (l != null)
                        l.IsExpanded = false;
                }
            }
            if (ct11.Childrens.Count > 0)
            {
                ctLst.Add(ct11);
            }
            #endregion



            #region 汇总表
            var ct03 = new CheckTree();
            ct03.Title = "各子页";
            // Takes every child page except the summary table and any GC_Lb containing "各专业". The
            // emptiness check runs before the 审核 filter, so the node is still added when that
            // filter leaves no rows.
            lst = DataSearch.SelectData<ZaoJia_Property>(null, p => p.PROJECTUID == currentData.PROJECTUID && p.ParentGUID == currentData.ZaoJia_Property_GUID && p.GC_Lb != "建筑安装工程费汇总表" && !p.GC_Lb.Contains("各专业"), out errStr);
            if (lst != null && lst.Count > 0)
            {
                switch (CurrentState)
                {
                    case OperationStateEnum.审核:
                        // In 审核 state only rows that have a ShenHe_Time are kept.
                        lst = lst.Where(p => p.ShenHe_Time != null).ToList();
                        break;
                    default:
                        break;

                }
                foreach (var item in lst)
                {
                    CheckTreeItem(item, ref ct03);
                }
                ctLst.Add(ct03);
            }
            #endregion

            #region  各专业汇总表
            var ct04 = new CheckTree();
            ct04.Title = "各专业汇总表";
            // Rows with mxlx "100"; in 审核 state the filter below keeps rows whose ShenHe_Time is
            // null. Each row becomes a leaf that carries the row itself as Data, with TargetId
            // "Qtxm" and the title mxmc + "【费用】".
            var lstZyhz = DataSearch.SelectData<ZaoJia_GC_Qtxm>(null, p => p.ParentGUID == currentData.ZaoJia_Property_GUID && p.mxlx == "100", out errStr);

            if (lstZyhz != null)
            {
                switch (CurrentState)
                {
                    case OperationStateEnum.审核:
                        lstZyhz = lstZyhz.Where(p => p.ShenHe_Time == null).ToList();
                        break;
                    default:
                        break;

                }
                foreach (var item in lstZyhz)
                {
                    var ct = new CheckTree();
                    ct.TargetId = "Qtxm";
                    ct.Data = item;
                    ct.Title = item.mxmc + "【费用】";
                    ct04.Childrens.Add(ct);
                }
                ctLst.Add(ct04);
            }
            #endregion

            #region  人材机费用
            var ct05 = new CheckTree();
            ct05.Title = "人材机费用";
            // The "RCJ_HJ" summary leaf is added only when there are labour, material or machine
            // rows. After it comes one leaf per distinct Fclx, in order of first appearance; blank
            // and whitespace-only values are skipped. Example: Fclx values "A", "B", "A", " " give
            // leaves 【A】 and 【B】. These leaves carry CurrentData as Data and the untrimmed Fclx as
            // TargetId.
            var lstRcj = DataSearch.SelectData<CostLineItem>(null, p => p.ParentGUID == currentData.ZaoJia_Property_GUID, out errStr);
            if (lstRcj != null)
            {
                if (lstRcj.Count > 0)
                {
                    CheckTree ctRch = new CheckTree();
                    ctRch.Data = CurrentData;
                    ctRch.TargetId = "RCJ_HJ";
                    ctRch.Title = "【人材机造价汇总】";
                    ct05.Childrens.Add(ctRch);
                }

                var lstRcLb1 = from p in lstRcj
                               where p.Fclx != null && p.Fclx.Trim() != ""
                               group p by new
                               {
                                   p.Fclx
                               } into g
                               select new
                               {
                                   Fclx = g.Key.Fclx,
                                   Count = g.Count()
                               };
                foreach (var item in lstRcLb1)
                {
                    CheckTree ct = new CheckTree();
                    ct.Data = CurrentData;
                    ct.TargetId = item.Fclx;
                    ct.Title = "【" + item.Fclx + "】";
                    ct05.Childrens.Add(ct);
                }

                ctLst.Add(ct05);
            }
            #endregion

            #region 其他费
            var ct06 = new CheckTree();
            ct06.Title = "其他费";
            // Rows with mxlx "200"; in 審核 state only rows with a ShenHe_Time are kept. Grouping is
            // by code and name together, so ("01","X") and ("02","X") give two leaves, 【01 X】 and
            // 【02 X】, that share the TargetId "X".
            var lstQtf = DataSearch.SelectData<ZaoJia_GC_Qtxm>(null, p => p.ParentGUID == currentData.ZaoJia_Property_GUID && p.mxlx == "200", out errStr);
            if (lstQtf != null)
            {
                switch (CurrentState)
                {
                    case OperationStateEnum.审核:
                        lstQtf = lstQtf.Where(p => p.ShenHe_Time != null).ToList();
                        break;
                    default:
                        break;

                }

                var lstQtfList = from p in lstQtf
                                 where p.mxmc != null && p.mxmc != ""
                                 group p by new
                                 {
                                     p.mxbm,
                                     p.mxmc
                                 } into g
                                 select new
                                 {
                                     mxbm = g.Key.mxbm,
                                     mxmc = g.Key.mxmc,
                                     Count = g.Count()
                                 };



                foreach (var item in lstQtfList)
                {
                    CheckTree ct = new CheckTree();
                    ct.Data = CurrentData;
                    ct.TargetId = item.mxmc;
                    ct.Title = "【" + item.mxbm + " " + item.mxmc + "】";
                    ct06.Childrens.Add(ct);


                }
                ctLst.Add(ct06);
            }
            #endregion

            #region  独立费汇总表
            var ct07 = new CheckTree();
            ct07.Title = "单项及独立工程费";
            // Rows are grouped by xmbm and xmmc, and both must be non-empty. In 审核 state the
            // filter keeps rows whose ShenHe_Time is null. Leaves carry CurrentData as Data and
            // xmmc as TargetId.
            var lstDldxgch = DataSearch.SelectData<ZaoJia_GC_Jrg>(null, p => p.ParentGUID == currentData.ZaoJia_Property_GUID, out errStr);
            if (lstDldxgch != null)
            {
                switch (CurrentState)
                {
                    case OperationStateEnum.审核:
                        lstDldxgch = lstDldxgch.Where(p => p.ShenHe_Time == null).ToList();
                        break;
                    default:
                        break;

                }
                var lstDldxgchList = from p in lstDldxgch
                                     where p.xmbm != null && p.xmbm != "" && p.xmmc != null && p.xmmc != ""
                                     group p by new
                                     {
                                         p.xmbm,
                                         p.xmmc
                                     } into g
                                     select new
                                     {
                                         xmbm = g.Key.xmbm,
                                         xmmc = g.Key.xmmc,
                                         Count = g.Count()
                                     };


                foreach (var item in lstDldxgchList)
                {
                    CheckTree ct = new CheckTree();
                    ct.Data = CurrentData;
                    ct.TargetId = item.xmmc;
                    ct.Title = "【" + item.xmbm + " " + item.xmmc + "】";
                    ct07.Childrens.Add(ct);
                }
                ctLst.Add(ct07);
            }
            #endregion

            #region 监理工作汇总表
            var ct09 = new CheckTree();
            ct09.Title = "监理部分";
            var lstJljg = DataSearch.SelectData<CostItem>(null, p => p.ZaoJia_Property_GUID == currentData.ZaoJia_Property_GUID, out errStr);
            if (lstJljg != null && lstJljg.Count > 0)
            {
                // Only the first CostItem row is read. Concatenating with "" turns a null
                // E_BuzhangJJJG into an empty string, which gives the title "总监理工程师【】".
                var Zxzgj = lstJljg[0].E_BuzhangJJJG + "";
                // These six leaves, ind8 to ind13, have no Data, so TreeSelectedItemChanged
                // ignores them when they are selected.
                var ctze = new CheckTree();
                ctze.TargetId = "ind8";
                ctze.Title = "总监理工程师" + "【" + Zxzgj + "】";
                ct09.Childrens.Add(ctze);

                var ctwc = new CheckTree();
                ctwc.TargetId = "ind9";
                ctwc.Title = "专项验收工作" + "【" + Zxzgj + "】";
                ct09.Childrens.Add(ctwc);

                var ctSc = new CheckTree();
                ctSc.TargetId = "ind10";
                ctSc.Title = "施工监理工作";
                ct09.Childrens.Add(ctSc);
                var ctSd = new CheckTree();
                ctSd.TargetId = "ind11";
                ctSd.Title = "设备监理工作";
                ct09.Childrens.Add(ctSd);


                var ctJlf = new CheckTree();
                ctJlf.TargetId = "ind12";
                ctJlf.Title = "监理费用";
                ct09.Childrens.Add(ctJlf);
                var ctRq = new CheckTree();
                ctRq.TargetId = "ind13";
                ctRq.Title = "日期";
                ct09.Childrens.Add(ctRq);
                ctLst.Add(ct09);
            }
            #endregion

            LstCheckTree = ctLst;
        }

        /// <summary>
        /// Virtual wrapper around Collect_AuditItem. CheckDwgc calls CheckDwgcdata for every record
        /// it visits, so an override changes collection across the whole walk.
        /// </summary>
        public virtual void CheckXmdata(XmProject_Data xm)
        {
            ValidateAuditItem.Collect_AuditItem(xm);
        }
        public virtual void CheckDwgcdata(ZaoJia_Property dwgc)
        {
            ValidateAuditItem.Collect_AuditItem(dwgc);
        }
        /// <summary>
        /// The base accepts every child; an override that returns false makes CheckDwgc skip that
        /// child and its children.
        /// </summary>
        public virtual bool CheckTbGcData(ZaoJia_Property dwgc)
        {
            return true;
        }
        /// <summary>
        /// The record itself is collected twice: once through CheckDwgcdata and once with IsZtb.
        /// Its direct children are then visited by E_Type "1" to "6" in that order, so children
        /// with any other E_Type are never visited. Each accepted child gets the same two calls,
        /// and its own children get only CheckDwgcdata. Deeper levels are not walked.
        /// </summary>
        public virtual void CheckDwgc(ZaoJia_Property dwgc)
        {
            CheckDwgcdata(dwgc);
            ValidateAuditItem.Collect_AuditItem(dwgc, IsZtb);

            var zt = dwgc.Childrens.Where(p => p.E_Type == "1");
            foreach (var item in zt)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }
            var qd = dwgc.Childrens.Where(p => p.E_Type == "2");
            foreach (var item in qd)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }
            var rcj = dwgc.Childrens.Where(p => p.E_Type == "3");
            foreach (var item in rcj)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }
            var qt = dwgc.Childrens.Where(p => p.E_Type == "4");
            foreach (var item in qt)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }
            var djf = dwgc.Childrens.Where(p => p.E_Type == "5");
            foreach (var item in djf)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }
            var jl = dwgc.Childrens.Where(p => p.E_Type == "6");
            foreach (var item in jl)
            {
                if (CheckTbGcData(item))
                {
                    CheckDwgcdata(item);
                    ValidateAuditItem.Collect_AuditItem(item, IsZtb);
                    item.Childrens.ForEach(p => CheckDwgcdata(p));
                }
            }

        }
        public virtual void OnReCheck()
        {
            this.ReCheck();
        }

        /// <summary>
        /// Does nothing unless the selected node has Data and SelectBuildingXm is set. Category
        /// headers and the supervision leaves therefore leave the previous item list on screen.
        /// </summary>
        public virtual void TreeSelectedItemChanged()
        {
            if (SelTreeItem != null && SelTreeItem.Data != null)
            {
                if (SelectBuildingXm != null)
                {
                    LstAllJcxm = new List<Jcxm>();
                    List<Jcxm> LstTemp = SelectBuildingXm.GetAllTree();
                    if (SelTreeItem.Category == CheckTreeCategory.Zyhz)
                    {
                        // For Zyhz nodes, the first GC_Zhys entry whose GC_Lb starts with the
                        // node's GC_Lb is wrapped in a new Jcxm. That Jcxm is listed first,
                        // followed by its direct children.
                        CostItem gcZhys = SelectBuildingXm.GC_Zhys.Where(o => o.GC_Lb.StartsWith(SelTreeItem.Data.GC_Lb)).FirstOrDefault();
                        if (gcZhys != null)
                        {
                            Jcxm t1 = new Jcxm(gcZhys, gcZhys.ShortName, EnumTableName.ZaoJia_GC_Zhys) { parentItem = SelectBuildingXm };
                            LstAllJcxm.Add(t1);
                            LstAllJcxm.AddRange(t1.children);
                        }
                    }
                    else
                    {
                        // Other nodes are first matched by TableKey against the flattened
                        // GetAllTree list, then against the direct children of SelectBuildingXm.
                        // Only the first match's children are listed. With no match at all, the
                        // list stays empty.
                        if (LstTemp.Where(o => o.TableKey == SelTreeItem.Data.ZaoJia_Property_GUID).Count() > 0)
                        {
                            LstAllJcxm.AddRange(LstTemp.Where(o => o.TableKey == SelTreeItem.Data.ZaoJia_Property_GUID).First().children);
                        }
                        else
                        {
                            if (SelectBuildingXm.children.Where(o => o.TableKey == SelTreeItem.Data.ZaoJia_Property_GUID).Count() > 0)
                            {
                                LstAllJcxm.AddRange(SelectBuildingXm.children.Where(o => o.TableKey == SelTreeItem.Data.ZaoJia_Property_GUID).First().children);
                            }
                        }

                    }
                    // The first item that has a non-empty LinkTarget is marked selected. SelJcxm
                    // is then cleared, so a double-click does nothing until the user picks an
                    // item.
                    LstJcxm = new ListCollectionView(LstAllJcxm);
                    if (LstJcxm.Count > 0)
                    {
                        Jcxm tm = LstJcxm.Cast<Jcxm>().Where(t => t.LinkTarget != null && t.LinkTarget.Count > 0).FirstOrDefault();
                        if (tm != null)
                        {
                            tm.IsSelected = true;
                        }
                    }
                    SelJcxm = null;
                }
            }
        }

        public virtual void fgJcxm_DoubleClick()
        {
            if (SelJcxm != null)
            {
                // Only the chosen item matters here; DingWei does not read its other arguments.
                DingWei(null, null, null, SelJcxm);
            }
        }

        /// <summary>
        /// dwgc, Lb, errLb and colIndex are not read. CurrentData is passed as a ZaoJia_Property,
        /// so it is null for any other type. Setting DialogResult closes a window opened with
        /// ShowDialog; WPF throws if the window was not opened as a dialog. This happens before the
        /// matching project window is looked up.
        /// </summary>
        public virtual void DingWei(ZaoJia_Property dwgc, string Lb, string errLb, Object SelItem, int colIndex = 1)
        {
            ComAssistant.DingWeiToASamll(this.CurrentData as ZaoJia_Property, CurrentState, SelItem);
            this.CurrentWindow.DialogResult = true;
            if (CurrentProject != null)
            {
                XmTreeVM.FindDWGWnd(CurrentProject);
            }
        }
        /// <summary>
        /// Closes the given window if there is one, otherwise CurrentWindow; when both are null
        /// nothing happens.
        /// </summary>
        public virtual void CloseView(Window w)
        {
            if (w != null)
            {
                w.Close();
            }
            else
            {
                if (this.CurrentWindow != null)
                {
                    this.CurrentWindow.Close();
                }
            }
        }

        public virtual void Dispose()
        {

        }
    }
}
