/*
 * Shows a grid of ZaoJia_GC_Dezc_Own rows for a set of ZaoJia_GC_Zhys sections and lets the user
 * set two flag fields on them, cell by cell or all at once, while event handlers can also set
 * qdl_zdtj through SQL. The constructor works out which sections to load from the passed list and
 * tree node, then DealZcQQdMc fills the grid in material-classification mode. DealQdlZdtj is
 * hooked to an FzFunctionsCore event and can refill the grid in automatic-quantity mode. The ym
 * field holds the current mode and decides which field ChooseAll and ClearAll write. ch stays
 * false until Loaded, so cell edits are ignored before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Manager;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// ZhysSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ZhysSelectWindow : System.Windows.Window, IView, IMvvmData, IDisposable
    {
        public string tagGuid { get; set; }

        /// <summary>
        /// Reads ProjectData on every access, so it returns the project's current property object
        /// rather than a value captured at construction.
        /// </summary>
        protected ZaoJia_Property CurrentGcxx
        {
            get { return ProjectData.ZaoJia_Property; }
        }

        /// <summary>
        /// Assigned in the constructor from the instance for the project's dxzy_guid. The grid
        /// loaders, the SQL handlers and Cl_ok all go through it.
        /// </summary>
        private FzFunctionsCore _fzFunctionsCore;

        private FzFunctions _fzFunctions;

        protected FzFunctionsCore fzFunctionsCore
        {
            get { return _fzFunctionsCore; }
        }

        protected FzFunctions fzFunctions
        {
            get { return _fzFunctions; }
        }

        /// <summary>
        /// Current mode: "sel_cjfl" is set by DealZcQQdMc and "sel_zdjzds" by DealQdlZdtj. For any
        /// other value, including null, ChooseAll and ClearAll change nothing.
        /// </summary>
        private string ym;

        /// <summary>
        /// Becomes true only when Loaded fires. Until then grid_celledit returns at once, so
        /// cell-edit events before the window is loaded write nothing back.
        /// </summary>
        private bool ch;

        /// <summary>
        /// 清单名称批量调整
        /// </summary>
        /// <param name="title"></param>
        /// <param name="SelZhys"> 是否选中树节点</param>
        /// <param name="SelItems">上面选中的树所有子节点（当前选中树和表格界面）</param>
        public ZhysSelectWindow(string title, ZaoJia_GC_Zhys SelZhys, List<ZaoJia_GC_Zhys> SelItems)
        {
            this.InitializeComponent();
            // CreateVm is virtual and empty here. It runs after InitializeComponent but before the
            // FzFunctions instances are assigned, so overrides can use the controls but not
            // fzFunctionsCore.
            this.CreateVm();

            txtZY.Text += title;
            _fzFunctionsCore = FzFunctionsCore.GetInstance(ProjectData.ZaoJia_Property.dxzy_guid);
            _fzFunctions = FzFunctions.GetInstance(ProjectData.ZaoJia_Property.dxzy_guid);

            // Events on the core instance are routed into this window. dispQdQmc and mhgQmc write
            // qdl_zdtj through SQL, and dispLdQmc reloads the grid in automatic-quantity mode.
            fzFunctionsCore.dispQdQmc += new FzFunctionsCore.DispNameHandle(UpdateQdlZdtj);
            fzFunctionsCore.dispLdQmc += new FzFunctionsCore.DispNameHandle(DealQdlZdtj);
            fzFunctionsCore.mhgQmc += new FzFunctionsCore.DispNameHandle(UpdateClflQdlZdtj);


            // 如果当前界面没有选中的，则根据默认选择分项工程
            if (SelItems == null || SelItems.Count == 0)
            {
                SelItems = new List<ZaoJia_GC_Zhys>();
                if (SelZhys != null)
                {
                    List<ZaoJia_GC_Zhys> _ListZhysTmp = new List<ZaoJia_GC_Zhys>();
                    if (ProjectData.ZaoJia_Statics.Any(t => t.MARK == "4"))
                    {
                        // These are the leaf children of the chosen node. If any exist, SelZhys
                        // becomes the first child whose BXBZ is not "4", or else the first child.
                        // Because it is a leaf, the block below adds only that one section.
                        // Example: children with BXBZ 4, 1, 3 give the second child.
                        var zhystmp = ProjectData.ZaoJia_GC_Zhys.Where(o => o.IS_END == 1 && o.PARENT == SelZhys.GUID).ToList();
                        if (zhystmp.Count > 0)
                        {
                            _ListZhysTmp.AddRange(zhystmp);
                            SelZhys = _ListZhysTmp.Find(o => o.BXBZ != "4") ?? zhystmp[0];
                        }
                        else
                        {
                            // The node has no leaf children. Its Dezc record, or an empty one when
                            // none matches, supplies the code used to fetch its material-name
                            // list.
                            var Dezc = ProjectData.ZaoJia_GC_Dezc.Find(f => f.ZHYS_GUID == SelZhys.GUID) ?? new ZaoJia_GC_Dezc();
                            var WcClsAll = fzFunctionsCore.GetMcListClsNull(o => o.DEZC_CODE == Dezc.GC_PARAM_CODE.ToString());
                            //分部 无分项
                            List<string> defaultItemListBxbz = new List<string>();
                            defaultItemListBxbz.Add("1"); //人工
                            defaultItemListBxbz.Add("3"); //材料
                            // The section is listed unless there is an MCKJ 3 entry under this
                            // code that is either BXBZ 1 or 3 with an empty JLDW_GC, or BXBZ 4
                            // with a non-empty JLDW_GC.
                            if (
                                !(WcClsAll.Exists(o => o.MCKJ == 3 && o.JLDW_GC == "" && o.BXBZ != "4" && defaultItemListBxbz.Contains(o.BXBZ) && o.UPGUID == Dezc.GC_PARAM_CODE.ToString())
                                || WcClsAll.Exists(o => o.MCKJ == 3 && o.JLDW_GC != "" && o.BXBZ == "4" && o.UPGUID == Dezc.GC_PARAM_CODE.ToString())
                                )
                                )
                            {
                                SelItems.Add(SelZhys);
                            }
                            // SelZhys is cleared either way, so the block below neither adds a
                            // listed section a second time nor adds one that was left out.
                            SelZhys = null;
                        }

                    }
                }

            }

            // When SelItems already had items, the section is added on top of them. With MARK "4"
            // statics, a non-leaf is expanded to its leaf children, or added itself when it has
            // none.
            if (SelZhys != null)
            {
                if (ProjectData.ZaoJia_Statics.Any(t => t.MARK == "4"))
                {
                    if (SelZhys.IS_END == 1)
                    {
                        SelItems.Add(SelZhys);
                    }
                    else
                    {
                        var items = ProjectData.ZaoJia_GC_Zhys.Where(o => o.IS_END == 1 && o.PARENT == SelZhys.GUID).ToList();
                        if (items.Count == 0)
                        {
                            SelItems.Add(SelZhys);
                        }
                        else
                        {
                            SelItems.AddRange(items);
                        }
                    }
                }
                else
                {
                    SelItems.Add(SelZhys);
                }

            }
            // Loads the grid in material-classification mode and sets ym, so ChooseAll and
            // ClearAll act on ZCFQ_MCTZ until DealQdlZdtj runs.
            DealZcQQdMc(SelItems);
            this.Loaded += new RoutedEventHandler((o, e) =>
            {
                ch = true;
            });

        }

        public virtual void CreateVm()
        {

        }


        public void Dispose()
        {
        }


        #region 控件事件
        private void grid_celledit(object sender, CellEditEventArgs e)
        {

            if (!ch) return;
            var column = fg_grid.Columns[e.Column];
            var gridRow = fg_grid.Rows[e.Row];
            if (column.Tag == null || gridRow.Tag == null)
            {
                return;
            }
            // The column Tag picks the field and the row Tag holds the Dezc code. The Dezc is
            // looked up in the serialized project property. The edited cell's text is then copied
            // to every Own record with that DEZC_CODE, not only to the bound row.
            switch (column.Tag.ToString())
            {
                case "admzfl":   // 按材料分类
                    ZaoJia_GC_Dezc aa = new ASTreeAction().ModelSearchForCode<ZaoJia_GC_Dezc>(ProjectData.ZaoJia_Property.Serialize(), o => o.GC_PARAM_CODE == gridRow.Tag.ToString());
                    if (aa != null)
                    {
                        string value = Convert.ToString(fg_grid[e.Row, e.Column]);
                        ProjectData.ZaoJia_GC_Dezc_Own.Where(o => o.DEZC_CODE == aa.GC_PARAM_CODE).ToList().ForEach(f => f.ZCFQ_MCTZ = value);
                    }
                    break;
                case "mczdj"://清单量按主定额中子定额量自动统计')
                    aa = new ASTreeAction().ModelSearchForCode<ZaoJia_GC_Dezc>(ProjectData.ZaoJia_Property.Serialize(), o => o.GC_PARAM_CODE == gridRow.Tag.ToString());
                    if (aa != null)
                    {
                        string value = Convert.ToString(fg_grid[e.Row, e.Column]);
                        ProjectData.ZaoJia_GC_Dezc_Own.Where(o => o.DEZC_CODE == aa.GC_PARAM_CODE).ToList().ForEach(f => f.QDL_ZDTJ = value);
                    }
                    break;
            }
        }


        /// <summary>
        /// 全部选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ChooseAll(object sender, RoutedEventArgs e)
        {
            // Only rows whose item is exactly ZaoJia_GC_Dezc_Own are changed. ym picks the field,
            // so the same button sets ZCFQ_MCTZ in one mode and QDL_ZDTJ in the other.
            foreach (Row dr in fg_grid.Rows)
            {
                if (dr.DataItem.GetType() == typeof(ZaoJia_GC_Dezc_Own))
                {
                    ZaoJia_GC_Dezc_Own row = dr.DataItem as ZaoJia_GC_Dezc_Own;
                    switch (ym)
                    {
                        case "sel_cjfl":    //按材料分类
                            row.ZCFQ_MCTZ = "是";
                            break;
                        case "sel_zdjzds":
                            row.QDL_ZDTJ = "是";
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 全部取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClearAll(object sender, RoutedEventArgs e)
        {
            // Mirrors ChooseAll, writing "否" instead of "是" to the field chosen by ym.
            foreach (Row dr in fg_grid.Rows)
            {
                if (dr.DataItem.GetType() == typeof(ZaoJia_GC_Dezc_Own))
                {
                    ZaoJia_GC_Dezc_Own row = dr.DataItem as ZaoJia_GC_Dezc_Own;
                    switch (ym)
                    {
                        case "sel_cjfl":    //按材料分类
                            row.ZCFQ_MCTZ = "否";
                            break;
                        case "sel_zdjzds":
                            row.QDL_ZDTJ = "否";
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Cl_ok(object sender, RoutedEventArgs e)
        {
            // The window closes first, but the grid rows are still read afterwards. procClsmc runs
            // for each row's GUID only when the checkbox is ticked.
            this.Close();

            if (cboGetQdtz.IsChecked.GetValueOrDefault(false))
            {
                foreach (Row item in fg_grid.Rows)
                {
                    string dezcGuid = (item.DataItem as ZaoJia_GC_Dezc_Own).GUID;

                    fzFunctionsCore.procClsmc(dezcGuid);
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cl_can(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion


        #region 事件处理
        /// <summary>
        /// 清单量自动统计
        /// </summary>
        /// <param name="a"></param>
        private void UpdateQdlZdtj(List<ZaoJia_GC_Zhys> a)
        {
            if (a.Count > 0)
            {
                // Sets qdl_zdtj to "是" for every Own row of the given sections. Each GUID is
                // wrapped in single quotes with inner quotes doubled, and a null GUID becomes an
                // empty string. For example, GUIDs a1 and b'2 give in ('a1','b''2'). An empty list
                // issues no SQL.
                string strSql = "update zaojia_gc_dezc_own set qdl_zdtj='{0}' where zhys_guid in ({1})";
                string[] allGuid = new string[a.Count];
                for (int i = 0; i < a.Count; i++)
                {
                    allGuid[i] = "'" + (a[i].GUID ?? string.Empty).Replace("'", "''") + "'";
                }
                //算量设置表里更新量
                strSql = string.Format(strSql, "是", string.Join(",", allGuid));
                fzFunctionsCore.XlinkModelLocalDb.UpdateForSql(strSql);
            }
        }

        /// <summary>
        /// 按材料分类的清单量自动统计
        /// </summary>
        /// <param name="a"></param>
        private void UpdateClflQdlZdtj(List<ZaoJia_GC_Zhys> a)
        {
            if (a.Count > 0)
            {
                // Works like UpdateQdlZdtj, but only rows whose clfl is already "是" are updated.
                string strSql = "update zaojia_gc_dezc_own set qdl_zdtj='{0}' where clfl='是' and zhys_guid in ({1})";
                string[] allGuid = new string[a.Count];
                for (int i = 0; i < a.Count; i++)
                {
                    allGuid[i] = "'" + (a[i].GUID ?? string.Empty).Replace("'", "''") + "'";
                }
                //算量设置表里更新量
                strSql = string.Format(strSql, "是", string.Join(",", allGuid));
                fzFunctionsCore.XlinkModelLocalDb.UpdateForSql(strSql);
            }
        }

        /// <summary>
        /// 按材料分类
        /// </summary>
        /// <param name="_ListZhys"></param>
        protected virtual void DealZcQQdMc(List<ZaoJia_GC_Zhys> _ListZhys)
        {
            this.Title = "材料分类清单名称调整";
            ym = "sel_cjfl";

            // The checkbox is reset to unchecked on each load, so Cl_ok calls procClsmc only after
            // the user ticks it.
            cboGetQdtz.Visibility = Visibility.Visible;
            cboGetQdtz.IsChecked = false;

            List<ZaoJia_GC_Dezc_Own> ListDec_Own = new List<ZaoJia_GC_Dezc_Own>();
            // The last argument false selects material-classification data, where DealQdlZdtj
            // passes true. Binding a new list replaces the grid contents rather than appending to
            // them.
            fzFunctionsCore.Get_ZcQQdMc_Data(_ListZhys, ListDec_Own, false);

            fg_grid.ItemsSource = ListDec_Own;

        }

        /// <summary>
        /// 清单量自动统计(按主定额中子定额量)
        /// </summary>
        /// <param name="a"></param>
        private void DealQdlZdtj(List<ZaoJia_GC_Zhys> a)
        {
            // Runs when dispLdQmc is raised. It switches the window to automatic-quantity mode, so
            // ChooseAll and ClearAll then write QDL_ZDTJ. The checkbox's visibility and state are
            // left as they were.
            this.Title = "清单量自动统计(按主定额中子定额量)";
            ym = "sel_zdjzds";

            List<ZaoJia_GC_Dezc_Own> ListDec_Own = new List<ZaoJia_GC_Dezc_Own>();
            fzFunctionsCore.Get_ZcQQdMc_Data(a, ListDec_Own, true);

            fg_grid.ItemsSource = ListDec_Own;

        }
        #endregion
    }
}
