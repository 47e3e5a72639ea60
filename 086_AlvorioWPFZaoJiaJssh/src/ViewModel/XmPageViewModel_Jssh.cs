/*
 * Fills the summary grid RcjHz and the detail cells XmJsshMxList for two file kinds, chosen by
 * FileLx: Jssh and Rcj. Rows are built from ZaoJia_GC_Zalremex sheets read through FindTable and
 * Application_Static.Processor. RcjTreeSelChanged branches on the selected node's FsType; its Jssh
 * branch stores tcj_pz_HZsheets and tcj_pz_lType, which ZalremexSet reads, so a Jssh selection
 * must come before ZalremexSet. The RcjWow and Rcj branches order their rows by
 * ZaoJia_RCJ_Jk_Wow.OrderId. LoadData builds the Rcj list and its totals through GcFeeCalc, and
 * CalculateAreaPrice recomputes area and count values on a property and writes them back with
 * FindTable.Save.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using Interface;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model.Model.JiaoShui;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Alvorio.WPF.ZaoJia.Values;
using System.Reflection;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.View;
using Alvorio.WPF.ZaoJia.Assert;
using CommonWindow;
using ActiproSoftware.Windows.Controls.Docking;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel
{
    public partial class XmPageViewModel_Jssh : XmPageViewModel
    {
        /// <summary>
        /// 设置箱型列的可见性
        /// </summary>
        public Visibility ToolBarVisibility { get; set; }
        /// <summary>
        /// 设置是否启用相关工具栏
        /// </summary>
        public bool ToolBarIsEnable { get; set; }
   

        /// <summary>
        /// 树节点改变
        /// </summary>
        public override void RcjTreeSelChanged()
        {
            // True only for a Jssh file whose selected node is an RcjWow or Rcj node; selecting a
            // Jssh node always turns it off.
            ToolBarIsEnable = FileLx == EnumLxEpt.Jssh && (tree_SelInfo_CurSel.FsType == EnumWbsType.RcjWow || tree_SelInfo_CurSel.FsType == EnumWbsType.Rcj);
            // Only three node kinds are handled; for any other FsType, RcjHz and ToolBarVisibility
            // keep their previous values.
            if (tree_SelInfo_CurSel.FsType == EnumWbsType.Jssh)
            {
                // Cleared on every Jssh selection, and ApplyZalremexToOther returns at once while
                // it is empty.
                ZalremexPath = string.Empty;
                // strSelect is a comma-separated list of scheme ids; when it is empty the grid is
                // left as it was.
                if (!string.IsNullOrEmpty(XmJsshMxList_St.strSelect))
                {
                    // Keeps main cells (Mcolumn 0) whose StrJssh is one of the listed ids. For
                    // example, strSelect "a,b" with cells a(Mcolumn 0), a(Mcolumn 1) and c(Mcolumn
                    // 0) keeps only a(Mcolumn 0). The split is redone for each cell.
                    List<StructCeil> SelectMx = XmJsshMxList.Where(o => XmJsshMxList_St.strSelect.Split(',').ToList().Contains(o.StrJssh) && o.Mcolumn == 0).ToList();
                    var mainCells = from lf in SelectMx
                            where lf.Mcolumn == 0
                            select lf;
                    // mainCells holds the same cells as SelectMx, so this test amounts to SelectMx
                    // being non-empty, which makes SelectMx[0] below valid.
                    if (mainCells.Any())
                    {
                        ToolBarVisibility = System.Windows.Visibility.Hidden;
                        // Only the first selected cell is queried; other ids in strSelect add
                        // nothing. The "as" cast yields null when the result is not a Zalremex.
                        Zalremex zalremex= Application_Static.Processor.Query(EnumFileCommand.ZalremexInfoById, SelectMx[0].StrJssh, SelectMx[0].pid, SelectMx[0].FixedId) as Zalremex;
                        if (zalremex != null)
                        {
                            List<ZaoJia_GC_Zalremex> sheets = zalremex.Value;
                            if (sheets != null)
                            {
                                // Null JzmjFullValue and JztcValue1 become 0 before conversion.
                                List<StrcutRcjHz> temllist = sheets.Select(o=> new StrcutRcjHz {
                                    strJscxmc=o.ProjectName,
                                    strJssh=o.guid.ToString(),
                                    JsshId=o.FixedId,
                                    strJslx=o.ZalremexName_VarDesc,
                                    strTclb=o.TclbName_VarDesc,
                                    JzmjValue=Convert.ToDouble( o.JzmjFullValue==null?0:o.JzmjFullValue),
                                    tcl=Convert.ToDecimal (o.JztcValue1==null?0:o.JztcValue1)

                                }).ToList();
                                // The row at position 0 is a header for the selected scheme and
                                // carries its pid as JsshId. Detail rows start at 1, which is why
                                // ZalremexSet maps SelectedIndex to XmJsshMxList with an offset of
                                // one, and why index 0 means "append".
                                temllist.Insert(0, new StrcutRcjHz { strJssh = SelectMx[0].StrJssh, JsshId=SelectMx[0].pid });
                                // RcjHz is replaced with a new collection rather than edited in
                                // place.
                                RcjHz = new ObservableCollection<StrcutRcjHz>(temllist);
                                // An existing list is cleared and refilled rather than replaced,
                                // so any other holder of the same reference sees the new content.
                                if (tcj_pz_HZsheets!=null)
                                {
                                    tcj_pz_HZsheets.Clear();
                                }
                                else
                                {
                                    tcj_pz_HZsheets = new List<ZaoJia_GC_Zalremex>();
                                }
                                // tcj_pz_HZsheets is filled in step with temllist, header
                                // included, by looking up each row's JsshId against MX_pid.
                                // ZalremexSet later walks this list to find the matching sheet in
                                // another scheme.
                                temllist.ForEach(o => {
                                    // Adds one entry per row, header included, so index i here
                                    // matches temllist[i] and RcjHz[i]. When no sheet has a
                                    // matching MX_pid, Find adds null, which keeps the positions
                                    // aligned.
                                    tcj_pz_HZsheets.Add( sheets.Find(k=>k.MX_pid==o.JsshId));
                                });
                                
                                // The selected type is saved here. ZalremexSet copies only rows whose
                                // strJslx equals it.
                                tcj_pz_lType = Wbslx;
                            }
                        }
                    }
                }
            }
            else if (tree_SelInfo_CurSel.FsType == EnumWbsType.RcjWow)
            {
                // The toolbar stays hidden for an RcjWow node.
                ToolBarVisibility = System.Windows.Visibility.Hidden;
                // Matches the node by comparing RcjGuid as text, and takes the first hit.
                ZaoJia_RCJ_Jk rcj = FindTable.FindAll<ZaoJia_RCJ_Jk>(o => o.RcjGuid.ToString() == tree_SelInfo_CurSel.guid).FirstOrDefault();
                if (rcj != null)
                {
                    // WowCodes is a string here, so Contains is a substring test: a row matches
                    // when its strJssh appears anywhere inside the comma-separated text.
                    List<StrcutRcjHz> list = Rcj.Where(o => rcj.WowCodes.Contains(o.strJssh)).ToList();
                    if (list != null)
                    {
                        // With no matching rows, CopyRcjHzList and Zalremex keep their earlier
                        // values.
                        if (list.Count > 0)
                        {
                            // Reset so that the null test below shows whether the wow-ordered
                            // build succeeded.
                            CopyRcjHzList = null;
                            List < StrcutRcjHz > HzList = new List<StrcutRcjHz> ();
                            string sQuery = $@"rcjGuid='{ rcj.RcjGuid}'";
                            // The wow records fix the display order, ascending by OrderId.
                            List<ZaoJia_RCJ_Jk_Wow> wlist = FindTable.FindAll<ZaoJia_RCJ_Jk_Wow>(sQuery).OrderBy(o => o.OrderId).ToList();
                            wlist.ForEach(o => {
                                // Each wow record is matched to a row by MX_guid text; records
                                // with no row are skipped.
                                StrcutRcjHz hz = list.Find(k => k.strJssh == o.MX_guid.ToString());
                                if (hz != null)
                                {
                                    HzList.Add(hz);
                                }
                            });
                            // The wow order is used only when every record found a row. For
                            // example, three wow records with two matches falls back to the
                            // Rcj-ordered list.
                            if (wlist.Count == HzList.Count)
                            {
                                CopyRcjHzList = new ObservableCollection<StrcutRcjHz>(HzList);
                            }
                            if (CopyRcjHzList == null)
                            {
                                CopyRcjHzList = new ObservableCollection<StrcutRcjHz>(list);
                            }
                            // Zalremex always tracks the first row found in Rcj order, even when the
                            // copy list uses the wow order.
                            Zalremex = list[0];
                        }

                    }
                }
            }
            else if (tree_SelInfo_CurSel.FsType == EnumWbsType.Rcj)
            {
                // The toolbar is shown only for an Rcj node.
                ToolBarVisibility = System.Windows.Visibility.Visible;
                List<StrcutRcjHz> objectList = new List<StrcutRcjHz>();
                // Picks the sheets whose TclbName_VarDesc equals the node's guid text.
                var items =FindTable.FindAll<ZaoJia_GC_Zalremex>(o => o.TclbName_VarDesc == tree_SelInfo_CurSel.guid).ToList();
                items.ForEach(o => {
                    // Going through a string lets a null value become "0" before decimal
                    // conversion; non-numeric text would make ToDecimal throw.
                    string jztcValue = System.Convert.ToString(o.JztcValue1);
                    objectList.Add(new StrcutRcjHz()
                    {
                        strJssh = o.guid.ToString(),
                        strJscxmc = o.ProjectName,
                        strJslx = o.ZalremexName_VarDesc,
                        strTclb = o.TclbName_VarDesc,
                        lValue=o.hzValue.ToString(),
                        tcl=System.Convert.ToDecimal( string.IsNullOrEmpty(jztcValue)?"0":jztcValue),
                        JzmjValue =Convert.ToDouble(o.JzmjFullValue == null ? 0 : o.JzmjFullValue)
               });
                });
                // Uses the first root record (pid Guid.Empty) as the source of the display order.
                ZaoJia_RCJ_Jk rCJ_Jk = FindTable.FindAll<ZaoJia_RCJ_Jk>(o => o.pid == Guid.Empty).FirstOrDefault();
                if (rCJ_Jk != null)
                {
                    List<ZaoJia_RCJ_Jk_Wow> wlist = FindTable.FindAll<ZaoJia_RCJ_Jk_Wow>($"rcjGuid='{rCJ_Jk.RcjGuid.ToString()}'").OrderBy(o => o.OrderId).ToList();
                    if (wlist != null)
                    {
                        // Sorts by the OrderId of the wow record whose MX_guid matches each row;
                        // rows with no record get int.MaxValue and sort last. For example, orders
                        // 3 and 1 plus one unmatched row give 1, 3, unmatched. List.Sort is
                        // unstable, so ties may swap. Each comparison does two linear searches.
                        objectList.Sort((left, right) => (wlist.Find(k=>k.MX_guid.ToString()==left.strJssh)?.OrderId ?? int.MaxValue).CompareTo(wlist.Find(k => k.MX_guid.ToString() == right.strJssh)?.OrderId ?? int.MaxValue));
                    }
                }

                // Replaces the grid source, even when no sheets matched.
                RcjHz =new ObservableCollection<StrcutRcjHz>(objectList);
            }
        }
        /// <summary>
        /// 加载数据  旧的改新的
        /// </summary>
        /// <param name="guid"></param>
        public override void LoadData(string guid)
        {
            // Each load starts with the toolbar hidden and enabled.
            ToolBarVisibility = System.Windows.Visibility.Hidden;
            ToolBarIsEnable = true;
            if (FileLx == EnumLxEpt.Jssh)
            {
                LoadDataBase(guid);
            }
            else if (FileLx == EnumLxEpt.Rcj)
            {
                // Guid.Parse throws FormatException when guid is not GUID text.
                List<ZaoJia_RCJ_Jk> rcjjk = FindTable.FindAll<ZaoJia_RCJ_Jk>(o => o.RcjGuid == System.Guid.Parse(guid));
                Dictionary<string, ZaoJia_GC_Zalremex> jsshidic = new Dictionary<string, ZaoJia_GC_Zalremex>();
                if (rcjjk.Count > 0)
                {

                    // Finds top-level property rows (mcolumn 0, pid Guid.Empty, not deleted) that
                    // have a ZaoJia_Property_Jssh whose comma-separated Wids contains this Rcj
                    // guid. The inner FindAll runs once per candidate property.
                    List<ZaoJia_Property> bufferlist = FindTable.FindAll<ZaoJia_Property>(o => FindTable.FindAll<ZaoJia_Property_Jssh>(k => k.GcGuid == o.guid.ToString()).Exists(p => p.Wids.Split(',').Contains(rcjjk[0].RcjGuid.ToString()))).Where(k=> k.mcolumn == 0 && k.pid == Guid.Empty && !k.isDelete).ToList();
                    if (bufferlist != null && bufferlist.Count > 0)
                    {
                      
                            bufferlist.ForEach(ku =>
                            {
                               
                            List<ZaoJia_GC_Zalremex> jscxlist = ku.GetProperty();
                            if (jscxlist != null && jscxlist.Count > 0)
                            {
                                    // Keeps sheets that are not deleted, not Composite, and whose
                                    // ParentId equals the property guid, compared
                                    // case-insensitively as text.
                                    jscxlist.Where(o=>!o.isDelete&& o.ztsource!=EnumZalremex.Composite.ToString()&& o.ParentId.ToString().ToLower()==ku.guid.ToString().ToLower()).ToList().ForEach(ko =>
                                {
                                    // Dictionary.Add throws ArgumentException if two properties
                                    // yield the same sheet guid.
                                    jsshidic.Add(ko.guid.ToString(), ko);
                                });
                            }
                        });
                    }
                    // With no sheets, the user is told and Rcj and both totals are left untouched.
                    if (jsshidic.Count == 0)
                    {
                        zd.MessageBox_Static.ShowMessageBox(EnumSys.JsshIsNot);
                        return;
                    }
                    // Rcj starts empty here and is filled by the Zalremex2 calls in the loop.
                    Rcj = new ObservableCollection<StrcutRcjHz>();
                    // GcFeeCalc receives the sheets and a column spec naming TotalValue; element
                    // [2] of its result is stored as the summary total.
                    rcjjk[0].ZongHeChengBen_Hz = ZaoJia_Mgr_Class.GcFeeCalc(jsshidic.Values.ToList<object>(), new List<object> { new { TotalValue = "TotalValue" } })[2];
                    // The codes are processed in WowCodes order, and every code must exist in
                    // jsshidic.
                    foreach (var item in rcjjk[0].WowCodes.Split(','))
                    {
                        if (jsshidic.ContainsKey(item))
                        {
                            #region 
                            ZaoJia_GC_Zalremex temp2 = jsshidic[item];

                            ZaoJia_Property var = FindTable.Find<ZaoJia_Property>(o => o.guid == temp2.pid);
                            if (var != null)
                            {
                                if (temp2.ztsource == EnumZalremex.Composite.ToString())
                                {
                                    ZaoJia_GC_Zalremex temp3 = ZaoJia_Mgr_Class.FindAll<ZaoJia_GC_Zalremex>(o => var.WidIds.Split(',').Contains(o.guid.ToString())).OrderBy(p => p.DisplayOrder).ToList()[0];

                                    ZaoJia_Mgr_Class.BlobToProperty(temp3);
                                    Zalremex2(temp3, temp3.MoreValue2.DeserializeJson<List<StrcutRcjHz>>(), var);
                                }
                                else
                                {
                                    // BlobToProperty runs before MoreValue2 is read. The
                                    // deserialized rows go to Zalremex2 together with the owning
                                    // property.
                                    ZaoJia_Mgr_Class.BlobToProperty(temp2);
                                    Zalremex2(temp2, temp2.MoreValue2.DeserializeJson<List<StrcutRcjHz>>(), var);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // An unknown code stops the load midway: rows already added stay in
                            // Rcj, ZongHeChengBen_Hz is already set, and ZongHeChengBen_Rcj is not
                            // recomputed.
                            zd.MessageBox_Static.ShowMessageBox(EnumSys.JsshIsNotRcj);
                            return;
                        }

                    }
                    // The resource total is worked out again from the lValue of every row Zalremex2
                    // added, using the same [2] element as the total above.
                    rcjjk[0].ZongHeChengBen_Rcj = ZaoJia_Mgr_Class.GcFeeCalc(Rcj.Select(o=>new { TotalValue=o.lValue}).ToList<object>() , new List<object> { new { TotalValue = "TotalValue" } })[2];
                }
            }
      
        }

        /// <summary>
        ///  修改系数
        /// </summary>
        public override void OnPageRefresh()
        {
            // Compares the enum names as text, not the values.
            if (EnumLxEpt.Jssh.ToString() == FileLx.ToString())
            {
                // Selects sheets whose guid is a top-level property row whose guid text occurs
                // (charindex) in the Wids of the Jssh record for XmJsshMxList_St.pid, excluding
                // pid Guid.Empty. A null pid becomes empty text, and single quotes are doubled.
                string sql = $@"guid in (select guid from zaojia_property where mcolumn=0 and  charindex(cast( guid  as  nvarchar(200)),(select Wids from ZaoJia_Property_Jssh where GcGuid='{(XmJsshMxList_St.pid ?? string.Empty).Replace("'", "''")}')) >0) and pid<>'{System.Guid.Empty}' ";
                // ShowDialog is modal, so the two assignments below run only after the dialog
                // closes.
                ViewModel.View.ZaoJiaView_Jssh.FactoryJsshCreate(EnumFileCommand.CreateSchemeJssh, FindTable.FindAll<ZaoJia_GC_Zalremex>(sql)).ShowDialog();
                ztflag = "xhlxf";
                ToolBarVisibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Sets toolbar visibility by file kind: hidden for a Jssh file on an RcjWow node, visible
        /// otherwise.
        /// </summary>
        public override void OnPageClose()
        {
            if (EnumLxEpt.Jssh.ToString() == FileLx.ToString())
            {
                if (tree_SelInfo_CurSel.FsType == EnumWbsType.RcjWow)
                {
                    ToolBarVisibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ToolBarVisibility = System.Windows.Visibility.Visible;
                }
            }
            else if (EnumLxEpt.Rcj.ToString() == FileLx.ToString())
            {
                ToolBarVisibility = System.Windows.Visibility.Visible;
            }
            // The check is skipped in MdEmbed run type. CheckXm in this class always returns true,
            // so the close path runs only when a derived class overrides it.
            if (EnumApplication.MdEmbed.ToString() != Application_Static.RunType)
            {
                if (!CheckXm(tree_SelInfo_CurSel))
                {
                    zd.MessageBox_Static.ShowMessageBox(EnumSys.CheckXm);
                    PageFileClose();
                }
            }


        }

        /// <summary>
        /// Empty body that does not call base, so beginning an edit in the grid does nothing here.
        /// </summary>
        public override void RcjMxGridBeginningEdit(object sender, CellEditEventArgs e)
        {
        }
        /// <summary>
        /// 选择箱型
        /// </summary>
        public virtual void ShowProjectControls()
        {
            List<ZaoJia_Property> selectobjs = new List<ZaoJia_Property>();
            XmJsshMxList.ForEach(o =>
            {
                // Does one lookup per detail cell; a deleted or missing property adds null, and
                // nulls are removed below.
                selectobjs.Add(FindTable.Find<ZaoJia_Property>(p => p.guid.ToString() == o.pid && !p.isDelete));
            });
            // Distinct uses ZaoJia_Property's equality, so repeats of the same record collapse.
            selectobjs = selectobjs.Where(o => o != null).Distinct().ToList();
            if (selectobjs.Count > 0)
            {
                /*process对象是跳转页面传输数据用的*/
                Application_Static.Processor.Handle(1, EnumFileCommand.DispatchPage, null,  new   Jxbt(EnumTreeItem.Jssh.ToString(), EnumBottom.Project.ToString(), selectobjs[0].JswjName_VarDesc,  FrameMain.DispatchPage,EnumModule.Jssh), null);
                // Only the first property is used, both for the page dispatch and for
                // SetCurrZalremex with this library label.
                SetCurrZalremex(selectobjs[0].JssjName_VarDesc,"箱型库");
            }
                
        }
        /// <summary>
        /// 选择土层
        /// </summary>
        public virtual void ShowUnitControls()
        {
            List<ZaoJia_Property> selectobjs = new List<ZaoJia_Property>();
            XmJsshMxList.ForEach(o =>
            {
                selectobjs.Add(FindTable.Find<ZaoJia_Property>(p => p.guid.ToString() == o.pid && !p.isDelete));
            });
            selectobjs = selectobjs.Where(o => o != null).Distinct().ToList();
            if (selectobjs.Count > 0)
            {
                /*process对象是跳转页面传输数据用的*/
                Application_Static.Processor.Handle(1, EnumFileCommand.DispatchPage, null, new Jxbt(EnumTreeItem.Jssh.ToString(), EnumBottom.Project.ToString(), selectobjs[0].JswjName_VarDesc, FrameMain.DispatchPage,EnumModule.Jssh), null);
                // Same flow as ShowProjectControls; only the label passed to SetCurrZalremex
                // differs.
                SetCurrZalremex(selectobjs[0].JssjName_VarDesc, "土层库");
            }
        }

        public virtual void CreateBudgetItem()
        {
            // Menu-mode import; the dialog result triggers nothing here.
            ImportGc_Jssh factory = new ImportGc_Jssh(EnumImport.Menu.ToString());
            if (factory.ShowDialog() == true)
            {

            }
        }

        public virtual void CreateApprovalItem()
        {
            // A tree selection is required before the tree-mode import opens.
            if (tree_SelInfo_CurSel != null)
            {
                ImportGc_Jssh factory = new ImportGc_Jssh(EnumImport.Tree.ToString(), this.XmSet);
                if (factory.ShowDialog() == true)
                {
                    
                }
            }
            else
            {
                zd.MessageBox_Static.ShowMessageBox("请先选择工程文件");
            }
        }
        public virtual void ImportGc()
        {
            if (tree_SelInfo_CurSel != null)
            {
                // This import dialog receives XmSet only, with no mode argument.
                ImportGc_Jssh factory = new ImportGc_Jssh(this.XmSet);
                if (factory.ShowDialog() == true)
                {

                }
            }
            else
            {
                zd.MessageBox_Static.ShowMessageBox("请先选择工程文件");
            }
        }

        /// <summary>
        /// 侧面功能，删除工程
        /// </summary>

        public override void DeleteGc()
        {
            if (FileLx == EnumLxEpt.Jssh)
            {
                // Counts non-deleted Jssh records under the node's pid, leaving out style "仅R柱".
                // With one or fewer, deletion is refused so that at least one remains.
                List<ZaoJia_Property_Jssh> list = FindTable.FindAll<ZaoJia_Property_Jssh>(o => o.GcGuid == tree_SelInfo_CurSel.pid && !o.isDelete && o.StyleType != "仅R柱");
                if (list.Count <= 1)
                {
                    zd.MessageBox_Static.ShowMessageBox(EnumSys.JsshRcj);

                    return;
                }


            }
            else if (FileLx == EnumLxEpt.Rcj)
            {
                // Counts root, top-level, non-deleted Rcj records of the selected file. Guid.Parse
                // throws when SelectGuid is not GUID text.
                int icount = FindTable.FindAll<ZaoJia_RCJ_Jk>(o => o.FileGuid == System.Guid.Parse(uiTreeViewResourse.SelectGuid) && o.pid == Guid.Empty && o.mcolumn == 0 && o.isDelete == false).Count;
                if (icount <= 1)
                {
                    zd.MessageBox_Static.ShowMessageBox(EnumSys.JsshRcj);
                    return;
                }
            }
            // Base deletion runs only after the check for the file kind passes; other file kinds
            // are not checked.
            base.DeleteGc();

        }

        public virtual void Rename()
        {
            JsshHl frm = new JsshHl();
            // The guid text returned by Copyorpastegc is parsed, and Parse throws if it is not a
            // GUID.
            string guid = Copyorpastegc();
            frm.Wbsguid =Guid.Parse (guid);
            frm.ShowDialog();

        }

        /// <summary>
        /// 箱型赋值方法
        /// </summary>
        public void ZalremexSet()
        {
            StructCeil xx = XmJsshMxList[CurrJsshRCJ.SelectedIndex - 1];
            // Scheme data is re-queried for the selected cell; when there is no data or no sheets,
            // nothing changes.
            Zalremex zalremex = Application_Static.Processor.Query(EnumFileCommand.ZalremexInfoById, xx.StrJssh, xx.pid, xx.FixedId) as Zalremex;
            if (zalremex == null || zalremex.Value == null)
            {
                return;
            }
            List<StrcutRcjHz> hzList = new List<StrcutRcjHz>();
            List<ZaoJia_GC_Zalremex> new_tcj_pz_HZsheets = new List<ZaoJia_GC_Zalremex>();
            // For each saved sheet, finds the same-MX_pid sheet in the newly queried scheme and
            // converts it to a row; each miss shows a message. The new list receives the same
            // entries in the same order.
            tcj_pz_HZsheets.ForEach(o =>
            {
                new_tcj_pz_HZsheets.Add(o); ZaoJia_GC_Zalremex jsshwid = zalremex.Value.Find(p => p.MX_pid == o.MX_pid);
                if (jsshwid != null)
                {
                    hzList.Add(SchemeContentVM.GetStrcutRcjHz(jsshwid, true));
                }
                else
                {

                    zd.MessageBox_Static.ShowMessageBox(EnumSys.NotFourJsshKz);
                }
            });
            // Only rows whose strJslx equals the type saved at selection time are copied.
            foreach (var item in hzList.Where(o => o.strJslx == tcj_pz_lType).ToList())
            {
                // The index is the same on every pass, so with several matching rows and a
                // non-zero index each one overwrites the same slot and the last wins.
                int index = CurrJsshRCJ.SelectedIndex;
                if (index == 0)
                {
                    RcjHz.Add(item);
                }
                else
                {
                    // Finds the sheet whose guid text equals the row's strJssh.
                    ZaoJia_GC_Zalremex gc= zalremex.Value.Find(o=>o.guid.ToString()== item.strJssh);

                    XmJsshMxList_St.pid = gc.MX_pid;
                    xx = new StructCeil() { pid = gc.MX_pid, StrJssh = gc.guid.ToString(), FixedId = gc.FixedId, Mcolumn = 0 };
                    // The CombinationCell whose Guid equals the new FixedId is updated in memory
                    // with the new sheet guid, id and project name; it is not saved here.
                    CombinationCell cc= FindTable.Find<CombinationCell>(o => o.Guid ==xx.FixedId);
                    cc.Jswj = xx.StrJssh;
                    cc.Xxjsh = Convert.ToString(gc.FixedId);
                    cc.Bz8 = gc.ProjectName;
                    // The detail cell and grid row are replaced together so the one-row offset
                    // between them holds.
                    XmJsshMxList[index - 1] = xx;
                    RcjHz[index] = item;
                }
            }
            tcj_pz_HZsheets = new_tcj_pz_HZsheets;
            // Refresh makes the grid show the replaced rows.
            CurrJsshRCJ.Refresh();
        }
        public void ApplyZalremexToOther() 
        {
            //下发土层时判断两土层是否为空
            if(string.IsNullOrEmpty( ZalremexPath) || MessageBox.Show("确定将箱型参数应用到其他箱型？","提示",MessageBoxButton.OKCancel) !=MessageBoxResult.OK)
            {
                return;
            }

            // Turns the comma-separated pid into a quoted IN list with quotes doubled, e.g. "a,b"
            // gives guid in('a','b'), and keeps only properties whose ztsource contains "hs".
            string othersql = string.Format(@"guid  in('{0}')and ztsource like'%hs%' ", XmJsshMxList_St.pid.Replace("'", "''").Replace(",", "','"));
            List<ZaoJia_Property> jscxlist= FindTable.FindAll<ZaoJia_Property>(othersql);
            if (jscxlist == null || jscxlist.Count == 0)
            {
                return;
            }
            string tlSql = string.Empty;
            string pids = string.Empty;
            jscxlist.ForEach(o =>
            {
                // Builds ",'p1','p2'", and TrimStart below gives "'p1','p2'"; a parent shared by
                // several properties appears more than once.
                pids = pids + ",'" + o.Pid.ToString() + "'";

            });
            // Reference sheets: those under the collected parents with zdxh above 0, either shown
            // or of parameter type tc4 or However.
            tlSql = $@"guid in ( select distinct(guid) from zaojia_property where pid in ({pids.TrimStart(',')})) and isnull(zdxh,0)>0 and (ztshow='YES' or ParameterType in ('tc4','However'))";
            List<ZaoJia_GC_Zalremex> tlzd = FindTable.FindAll<ZaoJia_GC_Zalremex>(tlSql);
           
            
            // The current node's scheme serves as the source of the parameters being applied.
            Zalremex zalremex = Application_Static.Processor.Query(EnumFileCommand.ZalremexInfoById, tree_SelInfo_CurSel.guid, tree_SelInfo_CurSel.pid, tree_SelInfo_CurSel.FixedId) as Zalremex;
           
                if (zalremex != null && zalremex.Value != null)
                {
                    // The reference parameters carry only Bz1 and Bz9, while the current ones are
                    // built from the full sheets.
                    List<StructAssemblyParameter> listtlcx = tlzd.Select(o => new StructAssemblyParameter() { Bz1 = o.Bz1, Bz9 = o.Bz9 }).ToList();
                    List<StructAssemblyParameter> jsshtlcx = zalremex.Value.Select(o => new StructAssemblyParameter(o)).ToList();
                    List<string> msg = AssemblyParameter.CalComponentDetail(jsshtlcx).ToList();
                    List<string> oldmsg = AssemblyParameter.CalComponentDetail(listtlcx).ToList();
                    // Compares element 1 and the last element of the two detail lists; a mismatch
                    // only warns and the apply continues. Both lists are indexed with msg's
                    // length.
                    if(!(oldmsg[1].ToString()==msg[1].ToString()&& oldmsg[msg.Count-1].ToString() == msg[msg.Count-1].ToString()))
                    {
                    zd.MessageBox_Static.ShowMessageBox("存在未云闭合土层的厚度变。厚度总和及未云闭合的厚度总和不一致！");
                    }
                foreach (ZaoJia_Property property in jscxlist)
                {
                    

                    // The query result is discarded.
                    Application_Static.Processor.Query(EnumFileCommand.ZalremexInfoById, property.JswjName_VarDesc, property.guid.ToString(), property.JssjId);
                    // Takes the current scheme's sheets whose MX_pid equals this property's Pid.
                    List<ZaoJia_GC_Zalremex> jsshlist = zalremex.Value.Where(o=>o.MX_pid==property.Pid.ToString()).ToList();
                    List<StructAssemblyParameter> listtcx = listtlcx.Clone() as List<StructAssemblyParameter>;
                    List<StructAssemblyParameter> liststcx = jsshtlcx.Clone() as List<StructAssemblyParameter>;
                    // Nothing is saved for this property when DifferentSetNotOpen returns null or
                    // an empty list.
                    List <StructAssemblyParameter> stbhtcx= AssemblyParameter.DifferentSetNotOpen(liststcx, listtcx);
                    if(stbhtcx!=null && stbhtcx.Count > 0)
                    {
                        // The first current parameter takes the BHDTBunch of the first difference
                        // entry before the scheme is saved against the property's guid.
                        liststcx.FirstOrDefault().BHDTBunch = stbhtcx[0].BHDTBunch;
                        AssemblyParameter.SaveApplyScheme(jsshlist, new List<object>() { new Model.ZaoJia_Property() { JsshCountsValue = "编号,Int\r\n", GcGuid = Assembly.ToString(), guid = property.guid } }, new List<object>() { liststcx }, property.guid.ToString(), false, true);


                    }
                   
                }
                }
        }
        public void ViewDetailRecords()
        {
            tcj_pz_RcjMxWindow.Open(tcj_pz_viewmodel);
        }
        public void ApplyDataToOther()
        {
            var temp = tree_SelInfo_CurSel;
            // Proceeds only when CheckXm passes and the user confirms with OK.
            if (CheckXm(temp) && MessageBox.Show(EnumSys.ApplyToOther, "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                    // An RcjWow node deletes by its pid. Other nodes delete by StrJsshID for a
                    // Jssh node, or by the node guid otherwise, together with StrJsshXxjID.
                    if (temp.FsType == EnumWbsType.RcjWow)
                    {
                        Application_Static.Processor.Handle(1,EnumFileCommand.DeleteScheme, ConfigCommon__Static.GetControlByParameterType("contr", "Custom_Project_Contrast"), TreeFileName, temp.pid);
                    }
                    else
                    {
                        Application_Static.Processor.Handle(1,EnumFileCommand.DeleteScheme,ConfigCommon__Static.GetControlByParameterType("contr", "Custom_Project_Contrast"),TreeFileName, temp.FsType == EnumWbsType.Jssh ? StrJsshID : temp.guid, StrJsshXxjID);
                    }
                    // Runs after the delete, then returns focus to the tree.
                    ApplyToOtherWorks(temp);
                    uiTreeViewResourse.Focus();
            }
        }
        public void CalculateAreaPrice()
        {
            // Row 0 is the header and -1 means no selection; both return.
            if (CurrJsshRCJ.SelectedIndex < 1)
            {
                return;
            }
            StructCeil stceil = XmJsshMxList[CurrJsshRCJ.SelectedIndex - 1];
            // The pid must be non-empty and contain a hyphen, so ids not in GUID form are skipped.
            if (stceil == null || string.IsNullOrEmpty(stceil.pid) || !stceil.pid.Contains("-"))
            {
                return;
            }
            else
            {
                // A deleted or missing property does nothing.
                ZaoJia_Property gc = FindTable.Find<ZaoJia_Property>(o => o.guid.ToString() == stceil.pid && !o.isDelete);
                if (gc != null)
                {
                    CalculateAreaPrice(gc);
                }
            }
        }


        public void CalculateAreaPrice(ZaoJia_Property gc)
        {
            if (gc == null)
            {
                return;
            }
            try
            {
                // Loads the property's top-level, non-deleted sheets; only bottomIndustry or
                // WithIndustry sheets trigger the recalculation.
                List<ZaoJia_GC_Zalremex> jscxlist = FindTable.FindAll<ZaoJia_GC_Zalremex>(o => o.MX_pid == gc.guid.ToString() && o.ParentId == gc.pid && o.mcolumn == 0 && !o.isDelete);
                // 计算面积的表达式，多基础按承台计算

                    if (jscxlist.Find(o => o.ztsource == EnumZalremex.bottomIndustry.ToString()) != null || jscxlist.Find(o => o.ztsource == EnumZalremex.WithIndustry.ToString()) != null)
                    {
                        // JzzhsValue goes through ToSqlNumber, so non-numeric text becomes SQL
                        // NULL for @counts.
                        string expression = string.Format($@"declare @counts int ;declare @updatevalue nvarchar(200) ;set @counts = ({ToSqlNumber(gc.JzzhsValue)}); set @updatevalue = {EnumSys.JzmjExpression_JSSH_GC_4};select @counts,@updatevalue,'1';");
                        // An empty JzmjValue, or one containing parentheses, is recomputed from
                        // the SQL expression; other values take the bracket path below.
                        if (string.IsNullOrEmpty(gc.JzmjValue) || gc.JzmjValue.Contains("(") || gc.JzmjValue.Contains(")"))
                        {
                            // Only a positive result is stored, and each change is also logged in
                            // MoreFind.
                            double exetemp = Calculation.ReadCalculation(expression, FindTable.GetSqlHelper());
                            if (exetemp > 0)
                            {
                                gc.JzmjValue = exetemp.ToString();
                                gc.MoreFind.Add(new MoreFindModel() { Guid = gc.guid.ToString(), PropertyValue = gc.JzmjValue, PropertyName = "JzmjValue", PropertyType = EnumLoadModel.wbs.ToString(), Mark = "独立基础承台总面积与柱子个数乘积" });
                            }
                        }
                        else
                        {
                            // A value containing "[" is resolved by ReplaceBetweenOneAndTwo with
                            // the delegate and then converted; otherwise the SQL expression is
                            // used.
                            double temp = (gc.JzmjValue.IndexOf("[") >= 0) ? System.Convert.ToDouble(ReplaceWord.ReplaceBetweenOneAndTwo(gc.JzmjValue, "[", "]", Delegate.exedelegate)) : Calculation.ReadCalculation(expression, FindTable.GetSqlHelper());
                            if (temp > 0)
                            {
                                gc.JzmjValue = temp.ToString();
                                gc.MoreFind.Add(new MoreFindModel() { Guid = gc.guid.ToString(), PropertyValue = gc.JzmjValue, PropertyName = "JzmjValue", PropertyType = EnumLoadModel.wbs.ToString(), Mark = "独立基础承台总面积与柱子个数乘积" });

                            }
                        }
                        // By default sums line2Bunch with brackets removed and NULL read as 0. A
                        // WithIndustry sheet switches to line1Bunch and restricts Bz2 to the two
                        // 承台 kinds.
                        string monumtexp = "sum(convert(decimal(18,6),replace(replace(isnull(line2Bunch,'0'),'[',''),']','')))";
                        string name = string.Empty;
                        if (jscxlist.Find(o => o.ztsource == EnumZalremex.WithIndustry.ToString()) != null)
                        {
                            monumtexp = "sum(convert(decimal(18,6),replace(replace(isnull(line1Bunch,'0'),'[',''),']','')))";
                            name = " and  Bz2    in ('承台','高桩承台') ";
                        }
                        // Cells are matched on the property guid (Jswj) and its FixedId (SjPid).
                        string exedata = $@"select {monumtexp}  from CombinationCell where Jswj='{gc.guid.ToString()}'   and  SjPid='{gc.FixedId.ToString()}' {name}";

                        object scalar = FindTable.GetSqlHelper().ExecuteScalar(exedata);
                        // A null scalar returns before Save, so a JzmjValue set above is not saved
                        // in that case.
                        if (scalar == null)
                        {
                            return;
                        }
                        // DBNull, as SUM gives over no rows, counts as 0; decimal.Parse uses the
                        // current culture.
                        decimal giVal = scalar == DBNull.Value ? 0 : decimal.Parse(scalar.ToString());
                        ZaoJia_GC_Zalremex bottomIndustry = jscxlist.Find(o => o.ztsource == EnumZalremex.bottomIndustry.ToString());
                        // JzzhsValue becomes the sum times StructureVolume, e.g. 12.5 × 2 gives
                        // "25"; this needs a bottomIndustry sheet.
                        if (giVal > 0 && bottomIndustry != null)
                        {
                            gc.JzzhsValue = Convert.ToDouble((giVal * bottomIndustry.StructureVolume)).ToString();
                            gc.MoreFind.Add(new MoreFindModel() { Guid = gc.guid.ToString(), PropertyValue = gc.JzzhsValue, PropertyName = "JzzhsValue", PropertyType = EnumLoadModel.wbs.ToString(), Mark = "工程厚度乘以桩数" });

                        }
                    }
                // Save also runs when neither industry sheet exists, storing gc unchanged.
                FindTable.Save(gc);
            }
            catch (Exception ex)
            {
                // Any exception is only shown; changes made to gc before it are not saved.
                zd.MessageBox_Static.ShowMessageBox(ex.Message);
            }
        }
        public virtual bool CheckXm(FileInfo finfo)
        {
            // Always passes here; derived classes can override it to block ApplyDataToOther and to
            // close the page in OnPageClose.
            return true;
        }

        /// <summary>
        /// Formats text for an SQL literal. It tries the current culture, then the invariant one,
        /// rejects NaN and infinity, and prints with "R" invariant so the decimal point is '.'. For
        /// example, "1,5" under a comma-decimal culture gives "1.5", while null or "abc" gives
        /// "NULL".
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            double number;
            if ((double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
                || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                && !double.IsNaN(number) && !double.IsInfinity(number))
            {
                return number.ToString("R", CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
    }
}
