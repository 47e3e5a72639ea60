/*
 * A modal window for importing a bill-of-quantities from an Excel workbook. The user browses to a
 * file, the sheet names fill cmbSheet, and picking a sheet reads it into a DataTable and runs
 * column and row correction. ColumnsCor rearranges the columns, AutoRowReg finds the header and
 * end rows, and the results go into mHeadRowStart, mHeadRowEnd, mHeadColStart and mTable, which
 * every handler shares. Tab changes, the context menu and btnToMdb_Click write rows through
 * EntPetaPoco_Zj by calling CleanQd, then AddQdfromDt, then refreshing the detail data, so each
 * import replaces the stored list. A path must be set before any sheet is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using C1.WPF;
using C1.WPF.FlexGrid;

using ActiproSoftware.Windows.Controls.Navigation;
using System.Windows.Media.Animation;

using Alvorio.WPF.ZaoJia.Common.Excel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// 获取Excel数据视图类 Qd
    /// </summary>
    public partial class GetExcelView_Qd : System.Windows.Window
    {
        /// <summary>
        /// Reads the workbook; every call passes the trimmed path from txtPath, selecting the sheet
        /// either by position or by name.
        /// </summary>
        ImportExcelData mImprt = new ImportExcelData();

        /// <summary>
        /// 是否是分部分项表（通过比对表头判断）
        /// </summary>
        protected bool mIsFxb = false;

        /// <summary>
        /// 表格开始行、结束行及开始列
        /// </summary>
        protected int mHeadRowStart = -1;
        /// <summary>
        /// -1 means no end row has been found yet; it is overwritten only when AutoRowReg reports a
        /// row.
        /// </summary>
        protected int mHeadRowEnd = -1;
        /// <summary>
        /// -1 means the start column is still unset; AutoColumnCor searches for one only while it
        /// is negative.
        /// </summary>
        protected int mHeadColStart = -1;

        /// <summary>
        /// 行判断标志
        /// </summary>
        protected List<string> lstRowFlag = new List<string>() { "子目号", "子目", "定额编号" };
        /// <summary>
        /// 列判断标志
        /// </summary>
        protected List<string> lstColFlag = new List<string>() { "子目", "名称", "工程", "费" };

        //表名
        public Int32 mTable;

        private C1.WPF.FlexGrid.C1FlexComboBox mFlexComboBox;

        /// <summary>
        /// Stays false until the "Qd" menu action finds no "措施项目" row; while false,
        /// Window_LocationChanged keeps nudging the window toward its owner.
        /// </summary>
        private bool mFlag;

        /// <summary>
        /// 构造与初始化
        /// </summary>
        public GetExcelView_Qd()
        {
            // Creates the XAML controls (txtPath, cmbSheet, fgXls, tabXls and the others) that
            // every handler below reads.
            InitializeComponent();
        }

        /// <summary>
        /// 浏览Excel
        /// </summary>
        protected virtual void btnBrow_Click(object sender, RoutedEventArgs e)
        {
            // Both are cleared before the dialog opens, so a cancelled dialog leaves an empty
            // path, and cmbSheet_SelectionChanged then returns early.
            txtPath.Text = string.Empty;
            cmbSheet.ItemsSource = null;

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Excel文件(*.xls)|*.xls|Excel文件(*.xlsx)|*.xlsx";
            openFileDialog.InitialDirectory = Environment.CurrentDirectory;
            // FilterIndex is 1-based, so the dialog opens on the second filter, *.xlsx.
            openFileDialog.FilterIndex = 2;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The trimmed path is the one that every later read of the workbook uses.
                txtPath.Text = openFileDialog.FileName.Trim();

                //装载Sheet名
                IniCmb();
            }
        }

        /// <summary>
        /// 切换Sheet页事件
        /// </summary>
        protected virtual void cmbSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strPath = txtPath.Text.Trim();
            // Nothing is read without a path and a selected sheet; resetting ItemsSource in
            // btnBrow_Click changes the selection to -1 and ends here.
            if (strPath == null ||
                strPath == string.Empty ||
                cmbSheet.SelectedIndex < 0)
            { return; }

            //读取sheet数据
            var dt = mImprt.GetExcelfromOLEDB(strPath, cmbSheet.SelectedIndex).DefaultView.ToTable();
            //解析数据（包括数据解析显示、分部分项与措施项目自动定位、自动设置列、定位表格行）
            PraseExcel(dt);
        }

        /// <summary>
        /// 显示所有Sheet页
        /// </summary>
        protected virtual void btnShowSheets_Click(object sender, RoutedEventArgs e)
        {
            // Every existing tab is removed, so the tab indexes that btnDelRed_Click and
            // MenuItem_Click use afterwards refer to the tabs added here.
            tabXls.Items.Clear();
            foreach (var item in mImprt.GetSheetNames(txtPath.Text.Trim()))
            {
                C1.WPF.C1TabItem t = new C1.WPF.C1TabItem();
                t.Header = item;
                t.IsSelected = false;
                // Each sheet is read by name, unlike cmbSheet_SelectionChanged, which reads by
                // index.
                var dt = mImprt.GetExcelfromOLEDB(txtPath.Text.Trim(), item).DefaultView.ToTable();
                var g = new C1.WPF.FlexGrid.C1FlexGrid();
                g.AutoScrollIntoView = true;
                g.SelectionMode = C1.WPF.FlexGrid.SelectionMode.ListBox;
                g.ItemsSource = dt;
                t.Content = g;
                tabXls.Items.Add(t);
                // The tab whose header exactly equals the sheet name shown in cmbSheet becomes the
                // selected tab.
                if (cmbSheet.Text == item)
                {
                    tabXls.SelectedItem = t;
                }
            }
        }

        /// <summary>
        /// 行定位事件
        /// </summary>
        protected virtual void btnRowReg_Click(object sender, RoutedEventArgs e)
        {
            //自动定位
            int indexStart, indexEnd;
            // The current bounds go in as hints along with the row flags; an out value of -1 means
            // nothing was found, and the old bound is kept.
            fgXls.AutoRowReg(mHeadRowStart, mHeadRowEnd, lstRowFlag, out indexStart, out indexEnd);
            if (indexStart != -1)
            { mHeadRowStart = indexStart; }
            if (indexEnd != -1)
            { mHeadRowEnd = indexEnd; }
        }

        /// <summary>
        /// 删除红色字体项（分部分项表或者措施项目表专用）
        /// </summary>
        protected virtual void btnDelRed_Click(object sender, RoutedEventArgs e)
        {
            // Opaque pure red; a row counts as red only if its column 0 foreground brush has
            // exactly this colour.
            var tt = System.Windows.Media.Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
            // Only tabs 0 to 4 are handled; any other index just moves focus to tabXlsChange.
            if (tabXls.SelectedIndex < 0 || tabXls.SelectedIndex > 4)
            {
                tabXlsChange.Focus();
                return;
            }

            string strSy;
            string strKind = string.Empty;
            // Tabs 0 and 1 pick a kind and a sington value for the database update below, while
            // tabs 2 to 4 delete rows from the grid tables and return.
            if (tabXls.SelectedIndex == 0)
            {
                strSy = "1";
                strKind = "总计";
            }
            else if (tabXls.SelectedIndex == 1)
            {
                strSy = "2";
                strKind = "小计";
            }
            else
            {
                strSy = "1";
                int count = 0;
                switch (tabXls.SelectedIndex)
                {
                    case 2:
                        // The loop bound is the row count of the table bound to the grid that
                        // belongs to the selected tab.
                        count = ((DataTable)fgXls.ItemsSource).Rows.Count;
                        break;
                    case 3:
                        count = ((DataTable)fgDisFbfx.ItemsSource).Rows.Count;
                        break;
                    case 4:
                        count = ((DataTable)fgDisCsxm.ItemsSource).Rows.Count;
                        break;
                    default:
                        break;
                }
                for (int i = 0; i < count; i++)
                {
                    // The colour is read from column 0 of fgXls at row i, and the cast assumes the
                    // foreground is a SolidColorBrush.
                    if (fgXls.GetCellStyle(i, 0) != null &&
                     (((System.Windows.Media.SolidColorBrush)(fgXls.GetCellStyle(i, 0).Foreground)).Color) == tt)
                    {
                        switch (tabXls.SelectedIndex)
                        {
                            case 2:
                                ((DataTable)fgXls.ItemsSource).Rows.RemoveAt(i);
                                break;
                            case 3:
                                ((DataTable)fgDisFbfx.ItemsSource).Rows.RemoveAt(i);
                                break;
                            case 4:
                                ((DataTable)fgDisCsxm.ItemsSource).Rows.RemoveAt(i);
                                break;
                            default:
                                break;
                        }
                        // After a removal the next row moves into index i, so i is stepped back to
                        // check it. For example, if red rows sit at 3 and 4, removing 3 moves the
                        // old row 4 to index 3, and that index is checked next.
                        i--;
                    }
                }
                return;
            }

            // Only tabs 0 and 1 reach this point; both update the sington column of ZaoJia_qd.
            var exp = new EntPetaPoco_Zj();
            if (strKind == "小计")
            {
                // For "小计", sington is blanked on rows of that kind and nothing else changes.
                exp.ExPetaAccess_ZJExecute("Update ZaoJia_qd set sington = ' ' where kind = '" + strKind + "'");
            }
            else
            {
                exp.ExPetaAccess_ZJExecute("Update ZaoJia_qd set sington = ' ' where kind = '" + strKind + "'");
                // For "总计", rows of that kind are blanked first. Then every row whose geshi
                // contains neither 'C' nor 'V' gets strSy ("1"). Access instr with compare mode 1
                // does a text comparison and returns 0 when the letter is absent.
                exp.ExPetaAccess_ZJExecute("Update ZaoJia_qd set sington = '" + strSy + "' where ID in (select ID from (select ID from ZaoJia_qd where instr(1,geshi,'C',1) = 0 and instr(1,geshi,'V',1) = 0 ) as a)");
            }
        }

        /// <summary>
        /// 删除空行及其他类型行
        /// </summary>
        protected virtual void btnDelRows_Click(object sender, RoutedEventArgs e)
        {
            // Empty rows are removed from the header row down, across all columns. Other-type rows
            // are then removed starting one row below the header.
            fgXls.DelEmptyRow(mHeadRowStart, fgXls.Columns.Count, string.Empty);
            fgXls.DelAnotherRow(mHeadRowStart + 1, fgXls.Columns.Count);
        }

        /// <summary>
        /// tab切换事件
        /// </summary>
        protected virtual void tabXls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a newly selected tab is acted on, and it is identified by its control Name.
            if (e.AddedItems.Count > 0)
            {
                DataTable dt;
                switch (((System.Windows.Controls.ContentControl)(e.AddedItems[0])).Name)
                {
                    case "tabFlfx":
                        EntPetaPoco_Zj f = new EntPetaPoco_Zj();
                        // The id comes from the first cell of fgDisFbfx; Convert.ToInt32 turns a
                        // null cell into 0.
                        int selid = Convert.ToInt32(fgDisFbfx.GetCellData(0, 0));
                        // The rows are loaded for that id, written back through
                        // UpdeteEntPetapoco_qd, and then shown in fgDisFbfx.
                        DataTable dtFlfx = f.GetFlGcsl(selid);
                        f.UpdeteEntPetapoco_qd(dtFlfx);
                        fgDisFbfx.ItemsSource = dtFlfx;
                        break;
                    case "tabCsxm":
                        // Looks in column 1 of the table bound to fgXls for a cell that is exactly
                        // "措施项目".
                        dt = (DataTable)fgXls.ItemsSource;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i].ItemArray[1].ToString() == "措施项目")
                            {
                                // A copy is trimmed so the table bound to fgXls stays unchanged.
                                DataTable dtCsxm = ((DataTable)fgXls.ItemsSource).Copy();
                                int indexBeg;
                                // Finds the marker row again in the copy; it is at the same index
                                // as i.
                                for (indexBeg = 0; indexBeg < dtCsxm.Rows.Count; indexBeg++)
                                {
                                    if (dtCsxm.Rows[indexBeg].ItemArray[1].ToString() == "措施项目")
                                    {
                                        break;
                                    }
                                }

                                // Removes rows 0 through indexBeg, including the marker row. With
                                // the marker at index 5, six rows go and the old row 6 becomes row
                                // 0.
                                for (int m = 0; m < indexBeg + 1; m++)
                                {
                                    dtCsxm.Rows.RemoveAt(0);
                                }
                                EntPetaPoco_Zj p = new EntPetaPoco_Zj();
                                // CleanQd runs before AddQdfromDt, so the stored list holds only
                                // the rows after the marker.
                                p.CleanQd();
                                p.AddQdfromDt(dtCsxm);

                                EntPetaPoco_Zj e1 = new EntPetaPoco_Zj();
                                int sel = Convert.ToInt32(fgDisCsxm.GetCellData(0, 0));
                                DataTable qd = e1.GetFbfxQd(sel, null);
                                // GetFlNew, GetCgGcslNew and GetJtNew are each given the same qd
                                // table, in this order.
                                EntOperateExcel o = new EntOperateExcel(ExcelOper.GetFlNew);
                                o(qd);

                                EntOperateExcel t = new EntOperateExcel(ExcelOper.GetCgGcslNew);
                                t(qd);

                                EntOperateExcel r = new EntOperateExcel(ExcelOper.GetJtNew);
                                r(qd);

                                // Blank rows are removed and the detail data refreshed before qd
                                // is bound to fgDisCsxm.
                                e1.DelBlankRow(qd);
                                e1.UpDateDetailAccess();
                                DataTable dpage = e1.GetBillDetial("ZaoJia_qd", sel);
                                fgDisCsxm.ItemsSource = qd;

                                return;
                            }
                        }
                        // Reached only when no row in column 1 is "措施项目".
                        MessageBox.Show("未找到“措施项目”所在行，措施项目费无法获取。");
                        tabXlsChange.Focus();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 数据转换到数据库
        /// </summary>
        protected virtual void btnToMdb_Click(object sender, RoutedEventArgs e)
        {
            // Clone copies only the schema, and every column is then retyped to string, so mixed
            // cell values can be added without type conversion errors.
            var dt = ((DataTable)fgXls.ItemsSource).Clone();
            //复制点击行及其以后的行
            int sel = fgXls.Selection.TopRow;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dt.Columns[i].DataType = typeof(System.String);
            }
            for (int i = sel; i < fgXls.Rows.Count; i++)
            {
                // Grid rows without a DataItem are skipped.
                if (fgXls.Rows[i].DataItem == null) { continue; }
                // The grid index i is used directly as the row index into the bound DataTable.
                dt.Rows.Add(((DataTable)fgXls.ItemsSource).Rows[i].ItemArray);
            }
            EntPetaPoco_Zj entp = new EntPetaPoco_Zj();
            // The existing list is cleared first, so this import replaces it rather than adding to
            // it.
            entp.CleanQd();
            entp.AddQdfromDt(dt);
            var entpDetail = new EntPetaPoco_Zj();
            entpDetail.UpDateDetailAccess();

            System.Windows.MessageBox.Show("数据添加成功！", "添加清单数据");
            // Setting DialogResult closes the modal window and returns true from ShowDialog.
            this.DialogResult = true;
        }

        /// <summary>
        /// 装载Sheet到下拉框
        /// </summary>
        protected virtual void IniCmb()
        {
            // selCombox reads the sheet names for the path, and its mSheets list becomes the
            // combo's items.
            selCombox scb = new selCombox(txtPath.Text.Trim());
            cmbSheet.ItemsSource = scb.mSheets;
        }

        /// <summary>
        /// 解析Excel数据到表格
        /// </summary>
        protected virtual void PraseExcel(DataTable dt)
        {
            //自动选取一些控件的值
            AutoColumnCor(dt);
            // The only values allowed in a column named "index".
            var Temp2 = new List<string> { "是", "否" };
            // Walks the non-fixed rows of fgXls. Any cell whose text is "null" in any letter case
            // becomes empty, and any "index" cell that is not "是" or "否" is set to "否".
            for (int j = fgXls.Rows.Fixed; j < fgXls.Rows.Count; j++)
            {
                for (int k = 0; k < fgXls.Columns.Count; k++)
                {
                    if (fgXls.GetCellData(j, k).ToString().ToLower() == "null")
                    {
                        fgXls.SetCellData(j, k, string.Empty);
                    }
                    if (fgXls.Columns[k].Name == "index")
                    {
                        if (!Temp2.Contains(fgXls.GetCellData(j, k).ToString()))
                        { fgXls.SetCellData(j, k, "否"); }
                    }
                }
            }

            //自动选取表格行
            AutoRowCor();
        }

        /// <summary>
        /// 显示Excel对应Datatable到无文件浏览界面
        /// </summary>
        protected virtual void DisXls(DataTable dt)
        {
            // Binds the table to the grid, then marks its header row.
            fgXls.ItemsSource = dt;
            SetFirst();
        }

        /// <summary>
        /// 首行显示特殊颜色
        /// </summary>
        protected virtual void SetFirst()
        {
            // Paints the last fixed row, the header row next to the data, light green; with no
            // fixed rows it shows a message instead.
            if (fgXls.Rows.Fixed - 1 >= 0)
            {
                fgXls.Rows[fgXls.Rows.Fixed - 1].Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGreen);
            }
            else
            { MessageBox.Show("无法指定正确首行！"); }
        }

        /// <summary>
        /// 自动根据Excel内容进行列修正，如合并列在前、简介在内容在后等
        /// </summary>
        protected virtual void AutoColumnCor(DataTable dt)
        {
            // The header-row check for measure-item columns runs only when zaojia_QD_zb returns at
            // least one row.
            EntPetaPoco_Zj petaEntPoco = new EntPetaPoco_Zj();
            var Temp = petaEntPoco.QueryQd_Zb("select * from zaojia_QD_zb", null).ToList();
            if (Temp.Count != 0)
            {
                // Reads the row at mHeadRowStart, so that field must already be a row index inside
                // dt. The first header cell that passes IsCsxm ends the scan.
                for (int i = 0; i < dt.Rows[this.mHeadRowStart].ItemArray.Length; i++)
                {
                    if (IsCsxm(dt.Rows[this.mHeadRowStart].ItemArray[i].ToString().Trim()))
                    {
                        for (int j = this.mHeadRowStart; j < dt.Rows.Count; j++)
                        {
                            // The scan starts on the header row, whose cell already passed IsCsxm
                            // and so can never be "-1"; reaching this loop therefore sets mTable
                            // to 1.
                            if (dt.Rows[j].ItemArray[i].ToString().Trim() != "-1")
                            {
                                this.mTable = 1; break;
                            }

                        }
                        break;
                    }
                }
            }
            // mTable is not reset anywhere in this window, so once it is 1, later sheets also
            // start at column 0.
            if (this.mTable == 1)
            {
                mHeadColStart = 0;
            }
            else
            {
                //获得开始列，开始列不第一列的话，要判断如果从第一列开始记录有
                //两列是非空，则开始列就取第一列。
                //Col1,序号类型开始列为0，其他情况列开始则取需要判断的类型。
                int count = dt.Rows[this.mHeadRowStart].ItemArray.Length;
                // The outer loop runs once because of the break, so only the header row is
                // checked. The last exact match from lstColFlag wins: headers ["序号","名称","单位"]
                // give mHeadColStart = 1.
                if (this.mHeadColStart < 0)
                {
                    this.mHeadColStart = 0;
                    for (int i = this.mHeadRowStart; i < count; i++)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            if (this.lstColFlag.Contains(
                                dt.Rows[mHeadRowStart].ItemArray[j].ToString()))
                            {
                                this.mHeadColStart = j;
                            }
                        }
                        break;

                    }
                }
            }
            //列修正
            ColumnsCor cc = new ColumnsCor();
            // The ColumnsCor steps run in this order on dt in both branches.
            cc.CleanMlMerge_One(dt);
            cc.CleanMlMerge_Two(dt);
            cc.CleanMlMergeLast_All(dt);
            cc.CleanMlMergeLast_Other(dt);
            cc.SetIndex(dt);
            cc.MoveSeqRmk(dt);

        }

        /// <summary>
        /// 逐行自动识别标志行
        /// </summary>
        protected virtual void AutoRowCor()
        {
            int indexStart;
            int indexEnd;
            // A grid with no columns has no rows to recognise.
            if (fgXls.Columns == null || fgXls.Columns.Count == 0)
            { return; }

            // Does the same header and end row detection as btnRowReg_Click, keeping the old
            // bounds when -1 comes back.
            fgXls.AutoRowReg(this.mHeadRowStart, this.mHeadRowEnd, this.lstRowFlag, out indexStart, out indexEnd);
            if (indexStart != -1)
            { this.mHeadRowStart = indexStart; }
            if (indexEnd != -1)
            { this.mHeadRowEnd = indexEnd; }

        }

        /// <summary>
        /// 判断传入字符串是否有措施项目标识
        /// </summary>
        protected virtual bool IsCsxm(string strBm)
        {
            // Substring tests: any header that contains "序号", "子目号" or "措施项目编码", such as
            // "措施项目编码(1)", counts as a measure-item marker.
            if (strBm.Contains("序号") || strBm.Contains("子目号") || strBm.Contains("措施项目编码"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// For columns "gcz", "dw" and "fx", builds a drop-down DataMap from the Hashtable in
        /// column 10 of the nearest row at or above the edited row. A row named "head" stops the
        /// search.
        /// </summary>
        protected virtual void fgXls_PrepareCellForEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            if ((sender as C1.WPF.FlexGrid.C1FlexGrid).Columns[e.Cell.Col].Name == "gcz")
            {

                for (int i = e.Cell.Row; i > -1; i--)
                {
                    if (fgXls.Rows[i].Name != "head")
                    {
                        // Column 10 must hold a Hashtable when it is non-empty; for "gcz" the keys
                        // "mc" and "bm" give the display text and the stored value.
                        if (fgXls.GetCellData(i, 10) != null && fgXls.GetCellData(i, 10).ToString() != "")
                        {
                            // A map is built only while the column has none; after that the loop
                            // continues upward without doing anything until it reaches a "head"
                            // row or row 0.
                            if (e.Cell.Column.DataMap == null)
                            {
                                C1.WPF.FlexGrid.DataMapCollection dm = new C1.WPF.FlexGrid.DataMapCollection();
                                dm.Add(((Hashtable)fgXls.GetCellData(i, 10))["mc"], ((Hashtable)fgXls.GetCellData(i, 10))["bm"], ((Hashtable)fgXls.GetCellData(i, 10))["bm"], System.Windows.Media.Colors.Red, System.Windows.Media.Colors.LightBlue);
                                e.Cell.Column.DataMap = dm;
                                e.Cell.Column.PickListMember = "mc";
                                e.Cell.Column.SelectedValuePath = "bm";
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Same search as for "gcz", but the keys "mb" and "me" supply the display text and the
            // value.
            if ((sender as C1.WPF.FlexGrid.C1FlexGrid).Columns[e.Cell.Col].Name == "dw")
            {
                for (int i = e.Cell.Row; i > -1; i--)
                {
                    if (fgXls.Rows[i].Name != "head")
                    {
                        if (fgXls.GetCellData(i, 10) != null && fgXls.GetCellData(i, 10).ToString() != "")
                        {
                            if (e.Cell.Column.DataMap == null)
                            {
                                C1.WPF.FlexGrid.DataMapCollection dm = new C1.WPF.FlexGrid.DataMapCollection();
                                dm.Add(((Hashtable)fgXls.GetCellData(i, 10))["mb"], ((Hashtable)fgXls.GetCellData(i, 10))["me"], ((Hashtable)fgXls.GetCellData(i, 10))["me"], System.Windows.Media.Colors.Red, System.Windows.Media.Colors.LightBlue);
                                e.Cell.Column.DataMap = dm;
                                e.Cell.Column.PickListMember = "mb";
                                e.Cell.Column.SelectedValuePath = "me";
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }


            }
            // Same search again, using the keys "mfx" and "fx".
            if ((sender as C1.WPF.FlexGrid.C1FlexGrid).Columns[e.Cell.Col].Name == "fx")
            {
                for (int i = e.Cell.Row; i > -1; i--)
                {
                    if (fgXls.Rows[i].Name != "head")
                    {
                        if (fgXls.GetCellData(i, 10) != null && fgXls.GetCellData(i, 10).ToString() != "")
                        {
                            if (e.Cell.Column.DataMap == null)
                            {
                                C1.WPF.FlexGrid.DataMapCollection dm = new C1.WPF.FlexGrid.DataMapCollection();
                                dm.Add(((Hashtable)fgXls.GetCellData(i, 10))["mfx"], ((Hashtable)fgXls.GetCellData(i, 10))["fx"], ((Hashtable)fgXls.GetCellData(i, 10))["fx"], System.Windows.Media.Colors.Red, System.Windows.Media.Colors.LightBlue);
                                e.Cell.Column.DataMap = dm;
                                e.Cell.Column.PickListMember = "mfx";
                                e.Cell.Column.SelectedValuePath = "fx";
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }

                }
            }

        }

        protected virtual void fgXls_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {

        }
        /// <summary>
        /// 关闭对话框
        /// </summary>
        protected virtual void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the modal window, and ShowDialog returns false.
            this.DialogResult = false;
        }

        /// <summary>
        /// 设置合计行菜单点击事件
        /// </summary>
        protected virtual void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves several menu items, chosen by the item's Name; a selection inside
            // the fixed rows is ignored.
            System.Windows.Controls.MenuItem item = (System.Windows.Controls.MenuItem)sender;
            int count = fgXls.Columns.Count;
            int sel = fgXls.Selection.TopRow;
            if (sel < fgXls.Rows.Fixed) { return; };
            switch (item.Name)
            {
                case "Qd":
                    fgDisFbfx.ItemsSource = null;
                    // Marks the selected row as a list item by clearing its row name and writing
                    // "@清单" into column 1.
                    fgXls.Rows[sel].Name = string.Empty;
                    fgXls.SetCellData(sel, 1, "@清单");
                    fgXls.InvalidateVisual();
                    ColumnsCor cc3 = new ColumnsCor();
                    DataTable dt1 = fgXls.ItemsSource as DataTable;

                    DataTable dt3 = dt1.Copy();
                    List<int> deleterowlist = new List<int>();
                    for (int i = 0; i < dt3.Rows.Count; i++)
                    {
                        // Grid row i + 1 corresponds to table row i, so the grid is read one row
                        // ahead.
                        if (fgXls.GetCellData(i + 1, 1).ToString().Contains("@工程量计算规则@"))
                        {
                            deleterowlist.Add(i);
                        }
                    }
                    // Removing from the highest index down keeps the lower indexes valid: [2,5]
                    // removes 5 first, then 2.
                    deleterowlist.Reverse();
                    foreach (int i in deleterowlist)
                    {
                        dt3.Rows.RemoveAt(i);
                    }
                    // The stored rows are the result of MoveIdentify on the filtered copy, not the
                    // grid's own table.
                    DataTable dt2 = cc3.MoveIdentify(dt3);

                    DataTable dt;
                    dt = (DataTable)fgXls.ItemsSource;
                    // dt2 is written only if fgXls's table contains a "措施项目" row; otherwise a
                    // message appears and mFlag becomes true, which stops the window from moving.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i].ItemArray[1].ToString() == "措施项目")
                        {
                            EntPetaPoco_Zj p = new EntPetaPoco_Zj();
                            p.CleanQd();
                            p.AddQdfromDt(dt2);

                            EntPetaPoco_Zj e1 = new EntPetaPoco_Zj();
                            int sel1 = Convert.ToInt32(fgDisCsxm.GetCellData(0, 0));
                            DataTable qd = e1.GetFbfxQd(sel1, null);
                            EntOperateExcel o = new EntOperateExcel(ExcelOper.GetFlNew);
                            o(qd);

                            EntOperateExcel t = new EntOperateExcel(ExcelOper.GetCgGcslNew);
                            t(qd);

                            EntOperateExcel r = new EntOperateExcel(ExcelOper.GetJtNew);
                            r(qd);

                            e1.DelBlankRow(qd);
                            e1.UpDateDetailAccess();
                            DataTable dpage = e1.GetBillDetial("ZaoJia_qd", sel1);

                            // Here fgDisCsxm shows the GetBillDetial result, whereas
                            // tabXls_SelectionChanged shows qd.
                            fgDisCsxm.ItemsSource = dpage;

                            return;
                        }
                    }
                    MessageBox.Show("未找到措施项目");
                    mFlag = true;
                    break;

                case "De":
                    // Tab 1 is removed before tab 0, because removing 0 first would shift the
                    // other tab down to index 0.
                    tabXls.Items.RemoveAt(1);
                    tabXls.Items.RemoveAt(0);
                    tabXls.SelectedIndex = 0;
                    break;
                case "Expand":
                    // Opens the rule dialog centred on this window; on OK, the rule whose Mc
                    // equals the "mn" entry of the dialog's Tag Hashtable is looked up.
                    DialogGcsljsgz dg = new DialogGcsljsgz();
                    ZaoJia_GC_Zhys zhys = new ZaoJia_GC_Zhys();
                    zhys = null;
                    dg.Owner = this;
                    dg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    bool? dresult;
                    dresult = dg.ShowDialog();

                    if (dresult == true)
                    {
                        EntPetaPoco_Zj ent = new EntPetaPoco_Zj();
                        // SingleOrDefault throws if more than one rule has that Mc.
                        zhys = ent.QueryZhGZ("",null).SingleOrDefault(z => z.Mc == "" + ((Hashtable)dg.Tag)["mn"] + "");
                        MessageBox.Show(System.Convert.ToString(zhys.Mc));
                    }

                    break;
            }
        }

        /// <summary>
        /// 指向链接事件
        /// </summary>
        protected virtual void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Hyperlink_Click2(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.Hyperlink h = (System.Windows.Documents.Hyperlink)sender;
            // Only the link named "Hyperlink2" unbinds the grid.
            if (h.Name == "Hyperlink2")
            {
                fgXls.ItemsSource = null;
            }
        }

        /// <summary>
        /// While mFlag is false, each move shifts this window 5 px toward the owner's horizontal
        /// centre. Owner Left 100, Width 800 gives centre 500; this window with Left 300, Width 200
        /// has centre 400, so Left becomes 305. Setting Left raises LocationChanged again.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (mFlag == false)
            {
                if (((this.Owner).Left + (this.Owner).Width / 2) > (this.Width / 2 + this.Left))
                {
                    (this).Left = (this).Left + 5;
                    // The handler is subscribed again with +=, and removed with -= whenever the
                    // centres are not offset on that side.
                    this.LocationChanged += Window_LocationChanged;
                }
                else
                {
                    this.LocationChanged -= Window_LocationChanged;
                }

                if (((this.Owner).Left + (this.Owner).Width / 2) < (this.Width / 2 + this.Left))
                {
                    (this).Left = (this).Left - 5;
                    this.LocationChanged += Window_LocationChanged;
                }
                else
                {
                    this.LocationChanged -= Window_LocationChanged;
                }
            }
        }

        private void fgXls_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
        }
    }
}
