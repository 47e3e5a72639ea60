/*
 * Hosts a report-template designer around the fgDesigner grid and keeps the grid and the view
 * model's ReportTemple in step. When the window loads with a TemplateDesignerViewModel as
 * DataContext, InitTemplateDesigner builds ReportTemple on the grid, wires the selection and edit
 * handlers, and registers OnDesignerRequest in PluggingCenter.DictRequests. Other callers send
 * numbered messages with a GCHandle pointer, which can redraw the template, import an exported
 * template, append data-source columns, or rewrite variables. Cell edits flow through
 * ChangeValWithSource, which keeps the old-style and new-style source columns consistent using
 * ResetRowStyles, RefreshVariableRows, CheckDuplicateVariables and GetSourceColumnStyle. Ribbon
 * and menu handlers create, save, restyle and insert columns, and they rely on VM.ReportTemple
 * having been built first.
 */
using Alvorio.WPF.ZaoJia.Core.Interface;
using Alvorio.WPF.ZaoJia.Core.Views;
using Alvorio.WPF.ZaoJia.Extension.Core.Extensions;
using Alvorio.WPF.ZaoJia.Extension.Core.Extensions.PropertyForm;
using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Print.Models.ReportTemplate;
using Alvorio.WPF.ZaoJia.Print.ViewModels;
using C1.WPF.FlexGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// 报表模板设计器
    /// </summary>
    public partial class TemplateDesignerView : Window
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        protected TemplateDesignerViewModel VM = null!;

        /// <summary>
        /// Holds the raw cell value that fgDesigner_BeginningEdit reads when an edit starts; each
        /// new edit overwrites it.
        /// </summary>
        private object? editingValue;
        /// <summary>
        /// Row的暂存字典
        /// </summary>
        protected Dictionary<string, Row>? dicRow;

        /// <summary>
        /// Variable-to-text map read by FindReplaceVariables. Message 8203 empties it when it is
        /// non-null, and FindReplaceVariables returns null while it is null.
        /// </summary>
        private Dictionary<string, string>? variableReplacements;
        /// <summary>
        /// 初始化
        /// </summary>
        public TemplateDesignerView()
        {
            // Initialization waits for Loaded because it reads DataContext, which can be assigned
            // after the constructor has run.
            InitializeComponent();
            // Window_Loaded unsubscribes itself, so this hookup causes initialization to run once
            // per window.
            this.Loaded += Window_Loaded;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means a later Loaded event cannot register the hook or rebuild
            // ReportTemple a second time.
            this.Loaded -= Window_Loaded;
            // Only a view model supplied by the creator leads to InitTemplateDesigner, which
            // registers the request hook, builds ReportTemple and attaches the grid handlers.
            if (DataContext is TemplateDesignerViewModel viewModel)
            {
                // VM must be assigned before InitTemplateDesigner because that method writes
                // VM.ReportTemple and VM.Statement.
                this.VM = viewModel;
                InitTemplateDesigner();
            }
            else
            {
                // In this fallback InitTemplateDesigner is not called, so VM.ReportTemple is not
                // built and the grid's selection and edit handlers are not attached here.
                this.VM = new TemplateDesignerViewModel();
                // A DataContext that is some other non-null object (not this window) is kept, and
                // the new VM is then held only in the field.
                if (DataContext == null || DataContext == this)
                    DataContext = this.VM;
            }
        }

        /// <summary>
        /// Hook registered in InitTemplateDesigner; it branches on the message number, and for most
        /// branches casts the GCHandle target in data to the type that branch expects. A target of
        /// another type throws InvalidCastException. Nothing happens when DataContext is not a
        /// TemplateDesignerViewModel, handled is never set, and the result is always IntPtr.Zero.
        /// </summary>
        private nint OnDesignerRequest(nint hwnd, int message, nint data, nint lParam, ref bool handled)
        {
            if (this.DataContext is TemplateDesignerViewModel templateModel)
            {
                // Message 7802 carries no payload; it hides grid row 1 and then redraws the
                // current template into the grid.
                if (message == 7802)
                {
                    // Row 1 is the hidden helper row that btnNewCol_ClickNew fills with column
                    // width percentages, so it is hidden before the redraw.
                    HideRow((C1.WPF.FlexGrid.Row)fgDesigner.Rows[1]);
                    templateModel.ReportTemple.Execute_TemplateToDesigner(fgDesigner);
                }
                else if (message == 7803)
                {
                    // The handle is only read here and is not freed, so the sender still owns it
                    // and must keep it valid until the call returns.
                    var templateExportModel = (TemplateExportModel)GCHandle.FromIntPtr(data).Target;
                    // CheckType fills msg through the ref parameter when the types differ, and msg
                    // is then shown in the else branch.
                    string msg = "";
                    // The import goes ahead only when the exported model's Type fits the current
                    // template's TempletType string.
                    if (TemplateExportModel.CheckType(templateModel.ReportTemple.TempletType.ToString(), templateExportModel.Type, ref msg))
                    {
                        // After the local template loads, the column state, row state and preview
                        // type are reset so the reloaded template starts from its basic state.
                        templateModel.ReportTemple.InitTemplateByLocal(templateExportModel);
                        // 模板状态变为初始状态
                        templateModel.ReportTemple.TemplateColType = EnumTemplateContentState.Basic;
                        templateModel.ReportTemple.TemplateRowType = EnumTemplateContentState.Basic;
                        templateModel.ReportTemple.PrintTestType = Services.EnumPreviewTestType.综合;
                        // The redraw comes last so the grid shows the template with the reset
                        // states.
                        templateModel.ReportTemple.Execute_TemplateToDesigner(fgDesigner);
                    }
                    else
                    {
                        MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if (message == 8201)
                {
                    // Message 8201 carries a DataTable. Its columns become data-source field rows,
                    // and its rows describe variables through Name, Layout and TableName columns.
                    var sourceTable = (DataTable)GCHandle.FromIntPtr(data).Target;
                    var headerRow = sourceTable.Columns;
                    int colCount = headerRow.Count;
                    // tempIndex starts at the last existing row, and rows are appended after it,
                    // so each ++tempIndex lands on a new row. For example, with 10 rows and a
                    // 4-column table, indexes 10 to 13 are filled.
                    int tempIndex = fgDesigner.Rows.Count - 1;
                    // startIndex keeps the original last-row index; the table name and the title
                    // label are written there and in the row after it.
                    int startIndex = tempIndex;
                    int Y = 2;
                    int X = fun.ToInt(EnumSourceLXR.字段);
                    // When row 2's field cell already holds data, ten spare rows are added on top
                    // of one per column. The variable loop below then takes further rows through
                    // tempIndex.
                    if (fgDesigner.GetCellData(Y, X) != null)
                    {
                        // One new row per table column plus ten extra rows.
                        for (int i = 0; i < colCount + 10; i++)
                            fgDesigner.Rows.Add(new Row());
                    }
                    else
                    {
                        // One new row per table column only; in this case the column loop uses all
                        // of them.
                        for (int i = 0; i < colCount; i++)
                            fgDesigner.Rows.Add(new Row());
                    }
                    for (int i = 0; i < colCount; i++)
                    {
                        // While row 2's field cell is occupied, every column is written to that
                        // same cell, formatted as a data-source cell, and then emptied again, so
                        // tempIndex does not move.
                        if (fgDesigner.GetCellData(Y, X) != null)
                        {
                            fun.SetCellData(Y, X, sourceTable.Columns[i].ColumnName);
                            fun.SetCellValueFormat(fgDesigner, Y, X, EnumCDXX.来自数据源);
                            fun.SetCellData(Y, X, "");
                        }
                        else
                        {
                            // Otherwise each column name goes into the next appended row in the
                            // field column, that row is formatted as a data-source cell, and the
                            // cell is then emptied.
                            fun.SetCellData(++tempIndex, X, sourceTable.Columns[i].ColumnName);
                            fun.SetCellValueFormat(fgDesigner, tempIndex, X, EnumCDXX.来自数据源);
                            fun.SetCellData(tempIndex, X, "");
                        }
                    }
                    // The column to the right of the field column gets the table name on
                    // startIndex and the literal title label on the next row.
                    fun.SetCellData(startIndex, X + 1, sourceTable.TableName);
                    fun.SetCellData(startIndex + 1, X + 1, "标题");
                    // The two format calls mark these cells as the parent-category name and the
                    // data-source field category.
                    fun.SetCellValueFormat(fgDesigner, startIndex, X + 1, EnumCDXX.父级分类名称);
                    fun.SetCellValueFormat(fgDesigner, startIndex + 1, X + 1, EnumCDXX.数据源字段分类);
                    // Lazy query, run only in the foreach below after the rows have been appended.
                    // Source rows with a null Name or Layout are skipped, and the table must have
                    // Name, Layout and TableName columns or the DataRow indexer throws. For
                    // TableName "T" and Name "Qty", the key is "$T-Qty$". Layout must be an
                    // EnumColumnId member name, or Enum.Parse throws. valueRow is 0 when no grid
                    // row has column A equal to 来自数据源 and column B equal to the table name;
                    // otherwise it is the integer in column C of the first such row.
                    var sum = from DataRow o in sourceTable.Rows
                              where !(o["Name"] is DBNull) && !(o["Layout"] is DBNull)
                              let dic = fgDesigner.Rows
                                        .Where(x => x["A"] != null && x["B"] != null && x["A"] is string && x["B"] is string
                                         && fun.ToString(x["A"]) == "来自数据源" && fun.ToString(x["B"]) == o["TableName"].ToString())
                              select new
                              {
                                  //  变量名- 列名（与系统获取数据源对应）
                                  key = "$" + o["TableName"].ToString() + "-" + o["Name"].ToString() + "$",
                                  //  变量列
                                  valueColumn = ((EnumColumnId)Enum.Parse(typeof(EnumColumnId), o["Layout"].ToString())).ToDescription(),
                                  // 变量行数
                                  valueRow = (dic == null || dic.Count() == 0) ? 0 : Convert.ToInt32(dic.Select(x => (x["C"]).ToString()).Distinct().ToList()[0])
                              };
                    // Variables that have a known row go straight into that row's variable-name
                    // column. All others take the next row after tempIndex, with the column
                    // position from Layout beside the key.
                    foreach (var item in sum)
                    {
                        // A valueRow of 0 means no matching data-source row was found, so the
                        // variable is appended instead of placed.
                        if (item.valueRow > 0)
                        {
                            fun.SetCellData(item.valueRow, fun.ToInt(EnumSourceLXR.变量名), item.key);
                        }
                        else
                        {
                            fun.SetCellData(++tempIndex, fun.ToInt(EnumSourceLXR.列位置), item.valueColumn);
                            fun.SetCellData(tempIndex, fun.ToInt(EnumSourceLXR.变量名), item.key);
                        }
                    }
                    // 模板状态变为初始状态
                    templateModel.ReportTemple.TemplateColType = EnumTemplateContentState.Basic;
                    templateModel.ReportTemple.TemplateRowType = EnumTemplateContentState.Basic;
                    templateModel.ReportTemple.PrintTestType = Services.EnumPreviewTestType.综合;
                }
                else if (message == 8203)
                {
                    // Message 8203 carries a dictionary from variable names to new values. The
                    // dictionary is changed in place: it is cleared and refilled with data-field
                    // keys, so the sender sees the rewritten content afterwards.
                    var newValueDic = (Dictionary<string, string>)GCHandle.FromIntPtr(data).Target;
                    // When the map exists, previous replacements are discarded before the new set
                    // is handled.
                    if (variableReplacements != null)
                        variableReplacements.Clear();
                    // Any exception inside, including a duplicate key in ToDictionary, ends the
                    // handler without a message.
                    try
                    {
                        // An empty payload shows the message in the else branch explaining how
                        // variables must be written.
                        if (newValueDic.Count > 0)
                        {
                            // 当前变量列
                            int varieX = fun.ToInt(EnumSourceLXR.列位置);
                            // Maps "$" + data-source field + "$" to the variable name for every
                            // row whose variable name is not blank. For example, variable "A1"
                            // with field "T-Qty" gives "$T-Qty$" mapped to "A1". Two rows with the
                            // same field, or two with an empty field (both "$$"), produce the same
                            // key and throw.
                            var values = fgDesigner.Rows
                                .Select(x => new { varible = x.GetValueEx<string>(EnumSourceLXR.变量名), data = x.GetValueEx<string>(EnumSourceLXR.数据源字段) ?? "" })
                                .Where(x => x.varible != null && x.varible.Trim() != "")
                                .ToDictionary(x => ("$" + x.data + "$"), x => x.varible);
                            // The loop runs over a ToList snapshot because assigning to values
                            // while enumerating the dictionary itself would throw. With
                            // newValueDic {"A1":"X"}, the entry above becomes "$T-Qty$" mapped to
                            // "X".
                            foreach (var item in values.ToList())
                            {
                                if (newValueDic.ContainsKey(item.Value))
                                    values[item.Key] = newValueDic[item.Value];
                            }
                            // The caller's dictionary now holds data-field keys in place of
                            // variable names, and SetDataToGrid below receives it in that form.
                            newValueDic.Clear();
                            foreach (var item in values)
                                newValueDic.Add(item.Key, item.Value);
                            // curRow records the first row whose column-position cell was
                            // replaced; it stays -1 when no cell matched.
                            int curRow = -1;
                            for (int i = 0; i < fgDesigner.Rows.Count; i++)
                            {
                                var curValue = fgDesigner.GetCellData(i, varieX);
                                if (curValue != null)
                                {
                                    // FirstOrDefault returns a default pair with a null Value when
                                    // no key equals the cell text, which is how the null test
                                    // below detects no match.
                                    var newValue = (newValueDic.FirstOrDefault(y => y.Key == curValue.ToString())).Value;
                                    if (newValue != null)
                                    {
                                        fun.SetCellData(i, varieX, newValue);
                                        if (curRow == -1)
                                            curRow = i;
                                    }
                                }
                            }
                            // Pushes the rewritten dictionary into the grid starting at row 2 in
                            // the column-position column.
                            fun.SetDataToGrid(2, varieX, fgDesigner, newValueDic, false, true);
                            if (curRow != -1)
                            {
                                // Only the first changed cell is refreshed through a
                                // GridCellControl.
                                var gc = new GridCellControl(fgDesigner, new CellRange(curRow, varieX));
                                gc.Refresh();
                            }
                        }
                        else
                        {
                            MessageBox.Show("未发现变量，请先按如下规则添加变量\r\n【变量名-来自数据源的具体字段，如：$变量名-数据源名称.字段$；来自文本框填写需显示的文本，如$文本显示的文字】", "温馨提示", MessageBoxButton.OK, MessageBoxImage.Information);

                        }
                    }
                    catch (Exception e2)
                    {

                    }
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns the whole replacement map and sets matchedKey to the first key, in dictionary
        /// enumeration order, found in text. It returns null when the map is null or no key occurs
        /// in text.
        /// </summary>
        private Dictionary<string, string>? FindReplaceVariables(string text, ref string matchedKey)
        {
            if (variableReplacements != null)
            {
                foreach (var item in variableReplacements)
                {
                    if (text.Contains(item.Key))
                    {
                        text = text.Replace(item.Key, item.Value);
                        matchedKey = item.Key;
                        return variableReplacements;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        protected virtual void InitTemplateDesigner()
        {
            // In the visual designer the method stops here, so no hook is registered and no
            // template is built.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            // The hook is stored under ITemplateDesigner's full type name, and the assignment
            // replaces any earlier entry, so requests go to the designer window initialized last.
            Alvorio.WPF.ZaoJia.ExtensionCore.PluggingCenter.DictRequests[typeof(ITemplateDesigner).FullName] = new HwndSourceHook(OnDesignerRequest);
            // ReportTemple is bound to this grid, and the later Execute_* calls read and write the
            // same grid instance.
            VM.ReportTemple = new ReportTemplate(this.fgDesigner);
            // 状态栏说明初始化
            VM.Statement = "就绪...";

            // Every valid selection passes through MergeCellsSel, and the selected rows are then
            // refreshed without copying the variable name into the data-source field.
            fgDesigner.SelectionChanged += (o, e) =>
            {
                if (e.CellRange.IsValid)
                {
                    fun.MergeCellsSel(fgDesigner, e.CellRange);
                    RefreshVariableRows(e.CellRange, false);
                }
            };

            // Merging is enabled for headers and cells, and cell-range selection allows multi-cell
            // ranges, which the merge and clear handlers work on.
            fgDesigner.AllowMerging = C1.WPF.FlexGrid.AllowMerging.AllHeaders | C1.WPF.FlexGrid.AllowMerging.Cells;
            fgDesigner.SelectionMode = C1.WPF.FlexGrid.SelectionMode.CellRange;
            // The start of an edit captures the old value, and the end of an edit runs the
            // source-sync logic in ChangeValWithSource.
            fgDesigner.BeginningEdit += new EventHandler<CellEditEventArgs>(fgDesigner_BeginningEdit);
            fgDesigner.CellEditEnded += new EventHandler<CellEditEventArgs>(fgDesigner_CellEditEnded);
        }

        /// <summary>
        /// 更新变量（来自数据源）
        /// </summary>
        public void ChangeValWithSource(object sender, CellRangeEventArgs e, bool isFormat)
        {
            int old_stateX = EnumSourceLXR.格式.ToInt();
            int new_stateX = EnumSourceLXR.来自数据源.ToInt();
            int old_sourceX = EnumSourceLXR.数据源字段.ToInt();                         // 老模板源列索引
            int new_sourceX = EnumSourceLXR.字段.ToInt();                                  // 新模板源列索引
            int curRow = fgDesigner.Selection.Row;
            int curCol = fgDesigner.Selection.Column;
            // 暂存
            var old_state = fun.ToString(fgDesigner.GetCellData(e.CellRange.TopRow, old_stateX));
            var new_state = fun.ToString(fgDesigner.GetCellData(e.CellRange.TopRow, new_stateX));
            var old_Source = fun.ToString(fgDesigner.GetCellData(e.CellRange.TopRow, old_sourceX));
            var new_Source = fun.ToString(fgDesigner.GetCellData(e.CellRange.TopRow, new_sourceX));
            // 1、 如果是老模板的格式修改，同步数据字段，来自数据源优先级
            if (isFormat)
            {
                // 如果修改老变量字段为空，那么新变量字段也置空
                if (fun.ToString(fgDesigner.GetCellData(curRow, old_sourceX)).Trim() == "")
                {
                    fun.SetCellData(curRow, new_sourceX, "");
                }
                else
                {
                    // 1.1 老模板变量完整
                    if (curRow > 2 && curRow < fgDesigner.Rows.Count - 1 && curCol > 0 && curCol < fgDesigner.Columns.Count - 1)
                    {
                        // 1.2 如果是老模板(无值)ExcelRow.格式 - 格式EnumCDXX.来自数据源;优先级：ExcelRow.格式
                        if ((e.CellRange.Column == old_stateX && old_state == "来自数据源") || (e.CellRange.Column != old_stateX && old_state != "来自数据源"))
                        {
                            // 1.2.1 若修改数据源后，是老格式，数据字段也修改为老格式
                            // 1.2.2 若修改数据源前，是老格式，数据字段保持原值
                            // 判断新模板变量字段不存在(置空操作)
                            if (old_Source == new_Source && new_Source.Length == 0)
                            {
                                fun.SetCellData(e.CellRange.TopRow, new_sourceX, "");
                            }
                            // 判断(非置空操作)变量存在性
                            else if (IsVariableRangeValid(new CellRange(0, new_sourceX, fgDesigner.Rows.Count - 1, new_sourceX)))
                            {
                                int row = e.CellRange.TopRow;
                                // The old source is copied into the new-style column, and the full
                                // row is refreshed with sync so the data-source field mirrors the
                                // variable name.
                                fun.SetCellData(row, new_sourceX, old_Source);
                                RefreshVariableRows(new CellRange(row, 0, row, fgDesigner.Columns.Count - 1), true);
                            }
                            else
                            {
                                // 处理当前行为新模板行
                                ResetRowStyles(new CellRange(e.CellRange.TopRow, 0, e.CellRange.BottomRow, fgDesigner.Columns.Count - 1));
                                // 判断变量是否已经存在
                                bool state = IsVariableRangeValid(new CellRange(0, new_sourceX, fgDesigner.Rows.Count - 1, new_sourceX));
                                if (state)
                                {
                                    ResetRowStyles(new CellRange(e.CellRange.TopRow, 0, e.CellRange.BottomRow, fgDesigner.Columns.Count - 1));
                                    RefreshVariableRows(new CellRange(e.CellRange.TopRow, 0, e.CellRange.TopRow, fgDesigner.Columns.Count - 1), false);
                                }
                                else
                                {
                                    // If the row is still not valid, the old source is copied
                                    // across and the refresh starts at the new-source column
                                    // instead of column 0.
                                    fun.SetCellData(e.CellRange.TopRow, new_sourceX, old_Source);
                                    RefreshVariableRows(new CellRange(e.CellRange.TopRow, new_sourceX, e.CellRange.TopRow, fgDesigner.Columns.Count - 1), true);
                                }
                            }
                        }
                        // 2、如果为新模板（有值）：以数据字段优先
                        else if ((e.CellRange.Column == new_stateX && new_state == "来自数据源") || (e.CellRange.Column != new_stateX && new_state == "来自数据源"))
                        {
                            // 2.1 数值清空，新模板无变量(留空操作)
                            if (old_Source == new_Source && new_Source.Length == 0)
                            {
                                fun.SetCellData(e.CellRange.TopRow, old_sourceX, "");
                            }
                            else
                            {
                                // 2.2 在新模板未确定输入字段
                                int row = e.CellRange.TopRow == 0 ? old_Source.Length == 0 ? 2 : 0 : e.CellRange.TopRow;
                                // With no old-style source, the new-style value is copied into it
                                // first, so the lookup and duplicate check below see a filled row.
                                if (old_Source.Length == 0)
                                {
                                    fun.SetCellData(row, old_sourceX, new_Source); // 只是新模板生成的变量名
                                    RefreshVariableRows(new CellRange(row, 0, row, fgDesigner.Columns.Count - 1), true);
                                }
                                ResetRowStyles(new CellRange(row, 0, row, fgDesigner.Columns.Count - 1)); // 清空行样式
                                // The duplicate check covers the new-source column from row 0 down
                                // to this row only.
                                CheckDuplicateVariables(new CellRange(0, new_sourceX, row, new_sourceX), false);
                                // The "$" signs are stripped before the lookup, so "$T-Qty$" is
                                // matched as "T-Qty" against each row's source field.
                                var temp = GetSourceColumnStyle(new_Source.Replace("$", ""));             // 获取当前数据字段在原模板的列样式原型
                                // A matching row supplies a column style that is reapplied with
                                // the old source, and the new value is written back afterwards.
                                if (temp != null)
                                {
                                    // 综合修复
                                    fun.Resume(temp, fgDesigner, old_Source);                             // 设置采用老模板的默认样式
                                    fun.SetCellData(row, new_sourceX, new_Source);
                                }
                                else
                                {
                                    // 2.3 未匹配到数据源(清空操作)
                                    fun.SetCellData(row, new_sourceX, "");
                                    // With no match, the field is cleared and the format column
                                    // reverts to the default-state description.
                                    fun.SetCellData(row, new_stateX, ((int)EnumCDXX.默认状态).ToDescription());
                                }
                            }
                        }
                    }
                }
            }
            // 2、数据字段更改
            else
            {
                // 1.1 老模板变量完整
                if (curRow > 2 && curRow < fgDesigner.Rows.Count - 1 && curCol > 0 && curCol < fgDesigner.Columns.Count - 1)
                {
                    // 2、如果为新模板（有值）以数据字段优先
                    if ((fun.ToString(fgDesigner.GetCellData(fgDesigner.Selection.Row, EnumSourceLXR.数据源字段.ToInt()))).Contains("$"))
                    {
                        // 2.1 数值清空，新模板无变量(留空操作)
                        if (old_Source == new_Source && new_Source.Length == 0)
                        {
                            fun.SetCellData(e.CellRange.TopRow, old_sourceX, "");
                        }
                        else
                        {
                            // 2.2 在新模板未确定输入字段
                            int row = e.CellRange.TopRow == 0 ? old_Source.Length == 0 ? 2 : 0 : e.CellRange.TopRow;
                            if (old_Source.Length == 0)
                            {
                                fun.SetCellData(row, old_sourceX, new_Source); // 只是新模板生成的变量名
                                RefreshVariableRows(new CellRange(row, 0, row, fgDesigner.Columns.Count - 1), true);
                            }
                            ResetRowStyles(new CellRange(row, 0, row, fgDesigner.Columns.Count - 1)); // 清空行样式
                            CheckDuplicateVariables(new CellRange(0, new_sourceX, row, new_sourceX), false);
                            // The rest repeats the format path: reset the row, check duplicates up
                            // to this row, then restore the style or clear the field.
                            var temp = GetSourceColumnStyle(new_Source.Replace("$", ""));             // 获取当前数据字段在原模板的列样式原型
                            if (temp != null)
                            {
                                // 综合修复
                                fun.Resume(temp, fgDesigner, old_Source);                             // 设置采用老模板的默认样式
                                fun.SetCellData(row, new_sourceX, new_Source);
                            }
                            else
                            {
                                // 2.3 未匹配到数据源(清空操作)
                                fun.SetCellData(row, new_sourceX, "");
                                fun.SetCellData(row, new_stateX, ((int)EnumCDXX.默认状态).ToDescription());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every occurrence of part from text. An empty part makes string.Replace throw
        /// ArgumentException, and a null part throws ArgumentNullException.
        /// </summary>
        private string RemoveText(string text, string part)
        {
            return text.Replace(part, "");
        }

        /// <summary>
        /// Validation handler for the grid. It first restores a saved row from dicRow for the
        /// selected row, then resyncs that row when it holds no "$" variable and has no data-source
        /// field.
        /// </summary>
        private void OnDesignerValidating(object sender, System.ComponentModel.CancelEventArgs args)
        {
            // 暂存
            var grid = (C1.WPF.FlexGrid.C1FlexGrid)sender;
            // Both indices stay 0 unless a dicRow entry was restored, and then column 0 is the one
            // read and written below.
            int codeX = 0, dataX = 0;
            // The "$" signs are removed here, so an empty result also covers a field that held
            // only "$" characters.
            var old_Source = fun.ToString(grid.GetCellData(grid.Selection.Row, EnumSourceLXR.数据源字段.ToInt())).Replace("$", "");
            int curRow = grid.Selection.Row;
            int curCol = grid.Selection.Column;
            // Uses the same interior guard as ChangeValWithSource: rows after 2 and before the
            // last, and columns other than the first and last.
            if (curRow > 2 && curRow < grid.Rows.Count - 1 && curCol > 0 && curCol < grid.Columns.Count - 1)
            {
                if (dicRow != null)
                {
                    //  字段选择列表
                    if (curCol == EnumSourceLXR.字段.ToInt())
                    {
                        // Entry "1" restores an edit of the field column; entry "2" restores an
                        // edit of any other column.
                        if (dicRow.ContainsKey("1"))
                        {
                            fun.Resume(dicRow["1"], grid, curRow.ToString(), false);
                            codeX = fun.ToInt(EnumSourceLXR.格式);
                            dataX = fun.ToInt(EnumSourceLXR.数据源字段);
                        }
                    }
                    else if (dicRow.ContainsKey("2"))
                    {
                        fun.Resume(dicRow["2"], grid, curRow.ToString(), false);
                        codeX = fun.ToInt(EnumSourceLXR.格式);
                        dataX = fun.ToInt(EnumSourceLXR.数据源字段);
                    }
                }
            }

            // 1老模版修改 - （数据源数据更改优先，即新修改的来自数据源的格式向下生效）
            if (!fun.ToString(grid.GetCellData(grid.Selection.Row, codeX)).Contains("$") && old_Source.Length == 0)
            {
                // Row 0 is redirected to data row 2; the guard above never lets curRow be 0 when
                // dicRow is used.
                int row = curRow == 0 ? 2 : curRow;   // 子变量，未启用置顶
                CellRange range = new CellRange(row, 0, row, grid.Columns.Count - 1);
                fun.MergeCellsSel(grid, range);
                // Because old_Source is empty in this branch, the data column is written with an
                // empty string before duplicates are checked.
                if (fun.ToString(grid.GetCellData(row, EnumSourceLXR.格式.ToInt())) == "来自数据源")
                {
                    // 尝试获取变量值
                    fun.SetCellData(row, dataX, old_Source);
                    //   获取变量存在性
                    CheckDuplicateVariables(new CellRange(0, dataX, grid.Rows.Count - 1, dataX), false);
                }
                // 修改数据源时，保持格式不变
                RefreshVariableRows(range, true);
            }
        }

        private void fgDesigner_BeginningEdit(object sender, CellEditEventArgs e)
        {
            C1FlexGrid grid = (C1FlexGrid)sender;
            int col = e.Column;
            int row = e.Row;

            // The old value is read before the edit changes the cell.
            editingValue = grid.GetCellData(row, col);
        }

        private void fgDesigner_CellEditEnded(object sender, CellEditEventArgs e)
        {
            // Cancelled edits skip the sync, so the columns of that row are not touched.
            if (e.Cancel)
            {
                return;
            }
            // CellEditEventArgs is passed where CellRangeEventArgs is expected, and isFormat false
            // selects the data-field path.
            this.ChangeValWithSource(sender, e, false);
        }

        /// <summary>
        /// 新建模板项
        /// </summary>
        private void btnNew_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // A new ReportTemplate on the same grid replaces the current one, dropping its state.
            VM.ReportTemple = new ReportTemplate(this.fgDesigner);
            // 状态栏说明初始化
            VM.Statement = "就绪...";
            // Column and row types are initialized before the round trip, so the grid is captured
            // into the template and then redrawn from it.
            VM.ReportTemple.InitTemplateColType();
            VM.ReportTemple.InitTemplateRowType();
            VM.ReportTemple.Execute_DesignerToTemplate(fgDesigner);
            VM.ReportTemple.Execute_TemplateToDesigner(fgDesigner);
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            try
            {
                // The start position is the Template folder under the application base directory,
                // passed as the save start location.
                string startPosition = AppDomain.CurrentDomain.BaseDirectory + @"Template\";
                VM.ReportTemple.SaveTemplate(fgDesigner, false, @"D:\\FlexGridDesigner.fg", false, startPosition);

                // The success message appears only when SaveTemplate returns without throwing; any
                // exception text is shown instead.
                MessageBox.Show("模板保存成功");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 另存为
        /// </summary>
        private void btnSaveAs_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // Save As runs the same steps as New, so the current template is replaced by a fresh
            // one.
            btnNew_Click(sender, e);
        }

        private void ApplyMerge()
        {
            // Applies the 万分位四位小数清0 format to the 值 column of data row 2; both merge handlers call
            // only this.
            fun.SetCellValueFormat(fgDesigner, 2, EnumSourceLXR.值, EnumCDXX.万分位四位小数清0);
        }

        /// <summary>
        /// 合并单元格(单独增加选项时，此处方法触发)
        /// </summary>
        private void btnMerge_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            ApplyMerge();
        }
        /// <summary>
        /// 列操作
        /// </summary>
        private void btnNewCol_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // The button that was clicked decides the side: btnNewCol_F inserts before the
            // selected column, any other sender after it. Row 2 serves as the template row.
            bool isBefore = sender == btnNewCol_F;
            int index = fgDesigner.Selection.Column;
            var tempRow = ((C1.WPF.FlexGrid.Row)fgDesigner.Rows[2]);
            if (isBefore)
                fun.InserColInForwad(tempRow, fgDesigner, index);
            else
                fun.InserColInBackwad(tempRow, fgDesigner, index);
        }
        /// <summary>
        /// 新建列（左/右）
        /// </summary>
        private void btnNewCol_ClickNew(object sender, RoutedEventArgs e)
        {
            // Before inserting, each visible column's share of the total visible width is stored
            // in helper row 1 as a percentage with four decimals. For widths 100, 100 and 200, the
            // stored values are 25.0000, 25.0000 and 50.0000.
            var btn = (MenuItem)sender;
            int curCol = fgDesigner.Selection.Column;
            var tempRow = ((C1.WPF.FlexGrid.Row)fgDesigner.Rows[2]);
            // 计算百分比辅助行宽度
            var row_Width = fgDesigner.Rows[1];
            var tempWidthTotal = fgDesigner.Columns.Where(x => x.Visible == true).Select(x => x.ActualWidth).Sum();
            // Height 0 keeps the percentage row out of view while it holds the widths.
            row_Width.Height = 0;
            foreach (var column in fgDesigner.Columns)
            {
                if (column.Visible == true)
                    row_Width[column] = Convert.ToDecimal((column.ActualWidth / tempWidthTotal * 100).ToString("0.0000"));
            }
            // The menu item's Tag picks the side: "left" inserts before, "right" after, and any
            // other tag changes nothing except the percentages already written.
            switch (btn.Tag.ToString())
            {
                case "left":
                    fun.InserColInForwad(tempRow, fgDesigner, curCol);
                    // The width percentages are then adjusted for the inserted column on the same
                    // side.
                    fun.AddPercentWidth(row_Width, fgDesigner, curCol, false);
                    break;
                case "right":
                    fun.InserColInBackwad(tempRow, fgDesigner, curCol);
                    fun.AddPercentWidth(row_Width, fgDesigner, curCol, true);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 清空当前列数据
        /// </summary>
        private void btnDelCol_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // The cast makes the compiler choose the RoutedEventArgs overload, so the ribbon
            // button clears the selection just like the menu item.
            btnDelCol_Click(sender, (RoutedEventArgs)e);
        }
        /// <summary>
        /// 列样式前、后移动
        /// </summary>
        private void btnColMove_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 样式模板渲染（来自模板VS OpenProject.fg 文件【通过版本转换】）
        /// </summary>
        private void cmbDesignerStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The item's Tag selects the target: -1 a fixed file, 0 the backup just made, 1 to 3
            // sample files in the Template folder, and any other value stops after the backup.
            var item = (ComboBoxItem)cmbDesignerStyle.SelectedItem;
            var changeType = fun.ToInt(item.Tag);

            // 模板缓存
            VM.ReportTemple.Execute_DesignerToTemplate(fgDesigner);

            // 备份模板
            VM.ReportTemple.Parent.FullName = VM.ReportTemple.TemplateName;
            // The backup is written under Parent, named with the current template name. If no file
            // exists at the returned path, the style change stops before anything is rendered.
            var backUpFilePath = VM.ReportTemple.ApplyData(VM.ReportTemple.Parent);
            if (!System.IO.File.Exists(backUpFilePath))
                return;

            // 渲染模板
            var changeFilePath = string.Empty;
            if (changeType == -1)
                changeFilePath = @"D:\FlexGridDesigner.fg";
            else if (changeType == 0)
                changeFilePath = backUpFilePath;
            else
            {
                changeFilePath = AppDomain.CurrentDomain.BaseDirectory + "Template\\";
                switch (changeType)
                {
                    case 1:
                        changeFilePath += "示例_报单格式.fgACT";
                        break;
                    case 2:
                        changeFilePath += "示例_取费计价格式.fgACT";
                        break;
                    case 3:
                        changeFilePath += "示例_指标分析格式.fgACT";
                        break;
                    default:
                        return;
                }
            }


            // Loading the chosen file, resetting states and rendering, then capturing the grid
            // back, brings the loaded style into the template model.
            VM.ReportTemple.ApplyData(changeFilePath);
            VM.ReportTemple.TemplateColType = EnumTemplateContentState.Basic;
            VM.ReportTemple.TemplateRowType = EnumTemplateContentState.Basic;
            VM.ReportTemple.PrintTestType = Services.EnumPreviewTestType.综合;
            VM.ReportTemple.Execute_TemplateToDesigner(fgDesigner);
            VM.ReportTemple.Execute_DesignerToTemplate(fgDesigner);
            // The original template name is restored from Parent, and Parent's name is cleared,
            // before Son is applied.
            VM.ReportTemple.TemplateName = VM.ReportTemple.Parent.FullName;
            VM.ReportTemple.Parent.FullName = "";
            VM.ReportTemple.ApplyData(VM.ReportTemple.Son);

            // The template is finally reloaded from Son, reset to basic states, and redrawn, so
            // the grid shows the restyled result.
            VM.ReportTemple.InitTemplateByLocal(VM.ReportTemple.Son);
            // 模板状态变为初始状态
            VM.ReportTemple.TemplateColType = EnumTemplateContentState.Basic;
            VM.ReportTemple.TemplateRowType = EnumTemplateContentState.Basic;
            VM.ReportTemple.PrintTestType = Services.EnumPreviewTestType.综合;
            VM.ReportTemple.Execute_TemplateToDesigner(fgDesigner);
        }
        /// <summary>
        /// 模板变量
        /// </summary>
        private void btnVariables_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // Opens the template-variable editor as a fixed-size modal dialog owned by this
            // window, with the ModelProperty control working on the same grid.
            var formWindow = new PropertyFormWindow(this, null!);
            formWindow.ApplyCustomWindowSize = true;
            formWindow.WidthSize = 1200;
            formWindow.HeightSize = 660;
            // OriWindowSize is set to the same 1200 by 660 values given above.
            formWindow.OriWindowSize = new Size(formWindow.WidthSize, formWindow.HeightSize);
            formWindow.IsSizeToContent = false;
            formWindow.CanResize = true;
            formWindow.ShowInTaskbar = false;
            formWindow.ResizeMode = ResizeMode.NoResize;

            formWindow.Padding = new Thickness(-10);
            var u1 = new ModelProperty(formWindow, fgDesigner);
            formWindow.ShowMinButtonRow = System.Windows.Visibility.Collapsed;
            formWindow.Owner = this;
            formWindow.FormContent = u1;
            formWindow.FormTitle = "模板变量";
            // The icon is read from Image\cb_6.bmp under the base directory; the Bitmap
            // constructor throws if the file cannot be loaded.
            formWindow.IconSource = ImgToImageSrc.ImageToBitmapSource(new System.Drawing.Bitmap(AppDomain.CurrentDomain.BaseDirectory + @"Image\cb_6.bmp"));
            formWindow.RewriteFuc = new string[] { "" };
            if (DesignerProperties.GetIsInDesignMode(formWindow))
            {
                formWindow.ShowInTaskbar = false;
                formWindow.Owner = this;
            }
            formWindow.CommandRowVisibility = System.Windows.Visibility.Visible;
            formWindow.ShowMinButtonRow = System.Windows.Visibility.Collapsed;
            // ShowDialog blocks until the dialog closes, so grid changes made in it are in place
            // when this method returns.
            formWindow.ShowDialog();

        }
        /// <summary>
        /// 开发者模式
        /// </summary>
        private void ckbDeveloperMode_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 列宽设置
        /// </summary>
        private void btnColWidthSet_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 总页（选中、取消选中）
        /// </summary>
        private void ckbIsPageTotal_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 总计（选中、取消选中）
        /// </summary>
        private void ckbIsTotal_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 数据源选择
        /// </summary>
        protected virtual void btnSelectSource_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 标题
        /// </summary>
        private void btnNodeName_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        /// <summary>
        /// 单元格有效值状态
        /// </summary>
        private void ResetRowStates(C1.WPF.FlexGrid.C1FlexGrid grid, CellRange range)
        {
            // 1. 去除当前行的各种样式
            CellRange currentRange = new CellRange(-1, -1);
            // Each row in the range is restyled from helper row 1. If the selected row lies in the
            // range, that whole row is reselected, refreshed with source sync and restyled;
            // otherwise the selection moves to cell (1,1).
            for (int i = range.TopRow; i <= range.BottomRow; i++)
            {
                // 样式初始化
                fun.RowOperation((C1.WPF.FlexGrid.Row)this.fgDesigner.Rows[i], (C1.WPF.FlexGrid.Row)this.fgDesigner.Rows[1], e => { });
                // 当前行
                if (this.fgDesigner.Selection.Row == i)
                {
                    // Only the selected row is remembered, even when the range spans several rows.
                    currentRange = new CellRange(this.fgDesigner.Selection.Row, 0, this.fgDesigner.Selection.Row, this.fgDesigner.Columns.Count - 1);
                }
            }
            // 2.判断是否有选择单元格
            if (currentRange.IsValid)
            {
                // 3.生成验证索引
                grid.Select(currentRange, true);
                RefreshVariableRows(currentRange, true);
                ResetRowStyles(currentRange);
            }
            else
                grid.Select(1, 1);
            // Row 1 is restyled at the end in every case.
            ResetRowStyles(new CellRange(1, 1, 1, grid.Columns.Count - 1));
        }
        /// <summary>
        /// 变量值有效性状态识别
        /// </summary>
        private bool IsVariableRangeValid(CellRange range)
        {
            // Runs fun.State over the range's rows for the source, show, total and page-total
            // column groups in order. The first check that reports a hit returns false, and the
            // result is true only when none does.
            bool state = true;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.变量名, "变量名"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.格式, "格式"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.字段, "字段"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.列位置, "列位置"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.列宽, "列宽"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumSourceLXR.标题, "标题"))
                return false;

            if (fun.State(range.TopRow, range.BottomRow, EnumShowLXR.变量名, "变量名"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumShowLXR.格式, "格式"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumShowLXR.列位置, "列位置"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumShowLXR.值, "值"))
                return false;

            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.变量名, "变量名"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.格式, "格式"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.列位置, "列位置"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.字段, "字段"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.列宽, "列宽"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumTotalLXR.值, "值"))
                return false;

            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.变量名, "变量名"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.格式, "格式"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.列位置, "列位置"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.字段, "字段"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.列宽, "列宽"))
                return false;
            if (fun.State(range.TopRow, range.BottomRow, EnumPageTotalLXR.值, "值"))
                return false;
            return state;
        }
        /// <summary>
        /// 变量列表项
        /// </summary>
        private void RefreshVariableRows(CellRange range, bool syncSource)
        {
            // 变量值
            for (int i = range.TopRow; i <= range.BottomRow; i++)
            {
                // Each row is handled on its own. First, the cell in the range's left column is
                // emptied when it holds only "$" and spaces, such as "$ $".
                string cur = fun.ToString(fgDesigner.GetCellData(i, range.LeftColumn));
                if (cur.Length > 0 && cur.Contains("$") && cur.Replace("$", "").Trim().Length == 0)
                {
                    fun.SetCellData(i, range.LeftColumn, "");
                }
                // A non-empty variable name makes the row a data-source row, so format and field
                // are derived from it; an empty name resets format and field in the else branch.
                if (fun.ToString(fgDesigner.GetCellData(i, (int)EnumSourceLXR.变量名)).Length > 0)
                {
                    fun.SetCellData(i, (int)EnumSourceLXR.格式, EnumCDXX.来自数据源.ToDescription());
                    fun.SetCellData(i, (int)EnumSourceLXR.字段, fun.ToString(fgDesigner.GetCellData(i, (int)EnumSourceLXR.变量名)));
                    // With sync, the data-source field takes the variable name. Without sync, the
                    // field is kept only if some grid row marked 来自数据源 in column A has a column D
                    // equal to this row's field without "$".
                    if (syncSource)
                    {
                        fun.SetCellData(i, (int)EnumSourceLXR.数据源字段, fun.ToString(fgDesigner.GetCellData(i, (int)EnumSourceLXR.变量名)));
                    }
                    else
                    {
                        string _test = fun.ToString(fgDesigner.GetCellData(i, (int)EnumSourceLXR.数据源字段)).Replace("$", "");
                        var __dd = ((IList<Row>)fgDesigner.Rows)
                                 .Where(x => (x["A"] != null) && x["A"].ToString() == "{\"OnlyStringValue\":\"来自数据源\"}" && x["D"].ToString() == _test);
                        if (__dd.Count() == 0)
                        {
                            fun.SetCellData(i, (int)EnumSourceLXR.字段, ""); //  此处仅仅解决模板删除行的相关元素未删除相关联元素BUG
                        }
                    }
                    var val = fun.ToString(fgDesigner.GetCellData(i, fun.ToInt(EnumSourceLXR.数据源字段)));
                    // A data-source field that is a lone "$" counts as empty, so the field, title
                    // and width are cleared and the format returns to default.
                    if (val.Contains("$") && val.Trim().Length == 1)
                    {
                        fun.SetCellData(i, fun.ToInt(EnumSourceLXR.数据源字段), "");
                        fun.SetCellData(i, fun.ToInt(EnumSourceLXR.标题), "");
                        fun.SetCellData(i, fun.ToInt(EnumSourceLXR.列宽), "");
                        fun.SetCellData(i, fun.ToInt(EnumSourceLXR.格式), EnumCDXX.默认状态.ToDescription());
                    }
                }
                else
                {
                    fun.SetCellData(i, (int)EnumSourceLXR.格式, EnumCDXX.默认状态.ToDescription());
                    fun.SetCellData(i, (int)EnumSourceLXR.字段, "");
                }
            }
        }
        /// <summary>
        /// 重置行样式
        /// </summary>
        private void ResetRowStyles(CellRange range)
        {
            // A multi-column range that starts at an interior column returns at once; full-row
            // ranges starting at column 0 go on. For example, (5,0,5,N-1) is processed, while
            // (5,3,5,6) is not.
            if (range.LeftColumn != range.RightColumn && range.LeftColumn > 0 && range.LeftColumn < fgDesigner.Columns.Count - 1)
                return;
            int startRow = range.TopRow;
            int endRow = range.BottomRow;
            for (int i = startRow; i <= endRow; i++)
            {
                // 1. 去除当前行的各种样式
                if (i > 0 && i < fgDesigner.Rows.Count - 1)
                {
                    // 样式初始化
                    fun.RowOperation((C1.WPF.FlexGrid.Row)this.fgDesigner.Rows[i], (C1.WPF.FlexGrid.Row)this.fgDesigner.Rows[1], e => { });
                    // 默认格式值
                    fun.SetCellData(i, EnumSourceLXR.格式, ((int)EnumCDXX.默认状态).ToDescription());
                    fun.SetFontColor((C1.WPF.FlexGrid.Row)this.fgDesigner.Rows[i], "Black");
                }
                // 2、第一行为抬头标题
                if (i == 0)
                {
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.数据源字段, EnumCDXX.标题);
                }
                // 3、第二行为辅助行（隐藏不可修改、且为百分比不可见列）
                else if (i == 1) { }

                // 4、第三行为数据区，行按【标题行、层级行、(指标名、工程名)、变量行】
                else if (i == 2)
                {
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.标题, EnumCDXX.标题);                             //  D6
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.格式, EnumCDXX.标题);                               //  A3
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());    //  G9

                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.列宽, EnumCDXX.列宽类型);                           //  E7
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.值, EnumCDXX.值类型);                               //  F8

                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.变量名, EnumCDXX.不可选);                           //  I11  编号
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.字段, EnumCDXX.来自数据源);                         //   H10
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.数据源字段, EnumCDXX.数据源或默认状态);              //  B4
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.是否单各式, EnumCDXX.是否单各式);                   //  A3
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.不打印, EnumCDXX.不打印);                           //  J12
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.末位数, EnumCDXX.万分位四位小数清0);                 //  K13
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.折叠值, EnumCDXX.折叠值);                           //  L14

                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.变量名, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.格式, EnumCDXX.Show格式EnumCDXX);
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.值, EnumCDXX.值类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.折叠值, EnumCDXX.折叠值);
                    // 总计值
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.值, EnumCDXX.值类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.列宽, EnumCDXX.列宽类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.变量名, EnumCDXX.总计值变量);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.字段, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.格式, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.标题, EnumCDXX.标题);
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.折叠值, EnumCDXX.折叠值);
                    // 总页值
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.值, EnumCDXX.值类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.列宽, EnumCDXX.列宽类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.变量名, EnumCDXX.总计值变量);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.字段, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.格式, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.标题, EnumCDXX.标题);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.折叠值, EnumCDXX.折叠值);
                    // Row 2 gets width 1 in the source, total and page-total width columns, and
                    // later rows have those total widths cleared.
                    fun.SetCellData(i, EnumSourceLXR.列宽, 1);
                    fun.SetCellData(i, EnumTotalLXR.列宽, 1);
                    fun.SetCellData(i, EnumPageTotalLXR.列宽, 1);
                }
                else
                {
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.格式, EnumCDXX.默认状态);           //  A3
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.数据源字段, EnumCDXX.数据源或默认状态); //  B4
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.字段, EnumCDXX.来自数据源);         //  H10
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());    //  G9
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.值, EnumCDXX.值类型);              //  F8
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.列宽, EnumCDXX.列宽类型);           //  E7
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.标题, EnumCDXX.标题);             //  D6
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.变量名, EnumCDXX.不可选);          //  I11  编号

                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.是否单各式, EnumCDXX.是否单各式);   //  计算
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.不打印, EnumCDXX.不打印);           //  J12
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.末位数, EnumCDXX.万分位四位小数清0); //  K13
                    fun.SetCellValueFormat(fgDesigner, i, EnumSourceLXR.折叠值, EnumCDXX.折叠值);           //  L14

                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.变量名, EnumCDXX.不可选);             //  11 编号
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.格式, EnumCDXX.Show格式EnumCDXX);     //  3
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());       //  7
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.值, EnumCDXX.值类型);                 //  8
                    fun.SetCellValueFormat(fgDesigner, i, EnumShowLXR.折叠值, EnumCDXX.折叠值);             //  L14

                    // 总计值
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.值, EnumCDXX.值类型);               //  F8
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.列宽, EnumCDXX.列宽类型);           //  E7
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.变量名, EnumCDXX.总计值变量);        //  I11  编号
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.字段, EnumCDXX.不可选);             //  H10
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.格式, EnumCDXX.不可选);             //  A3
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());    //  G9
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.标题, EnumCDXX.标题);               //  D6
                    fun.SetCellValueFormat(fgDesigner, i, EnumTotalLXR.折叠值, EnumCDXX.折叠值);               //  L14
                    // 总页值
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.值, EnumCDXX.值类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.列宽, EnumCDXX.列宽类型);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.变量名, EnumCDXX.总计值变量);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.字段, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.格式, EnumCDXX.不可选);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.列位置, ((int)EnumCDXX.不可选).ToDescription());
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.标题, EnumCDXX.标题);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalLXR.折叠值, EnumCDXX.折叠值);
                    // 总页 - 标识值
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalIdLXR.变量名, EnumCDXX.标识值);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalIdLXR.默认, EnumCDXX.标识值);
                    fun.SetCellValueFormat(fgDesigner, i, EnumPageTotalIdLXR.折叠值, EnumCDXX.折叠值);

                    fun.SetCellData(i, EnumTotalLXR.列宽, "");
                    fun.SetCellData(i, EnumPageTotalLXR.列宽, "");
                }
                // From the format column to the last column, blank cells are filled with the text
                // "5", and each cell's format is reset to default before its value is written
                // back.
                for (int m = (int)EnumSourceLXR.格式; m < fgDesigner.Columns.Count; m++)
                {
                    var tempVal = fun.ToString(fgDesigner.GetCellData(i, m)).Trim();
                    tempVal = tempVal != "" ? tempVal : (5).ToString();
                    fun.SetCellValueFormat(fgDesigner, i, m, EnumCDXX.默认状态);            // 去除标识标红
                    fun.SetCellData(i, m, tempVal);
                }
            }
        }

        /// <summary>
        /// First pass: each row with a variable is compared only with the row directly below it,
        /// and only when that row is before endRow. A repeat there is cleared, its row marker
        /// reset, and its backgrounds set to default; for example, rows 3 and 4 both holding "V1"
        /// with endRow 10 clears row 4. Second pass: variable rows marked 来自数据源 but with no
        /// data-source field are cleared, and other variable rows get default backgrounds.
        /// </summary>
        private void CheckDuplicateVariables(CellRange range, bool forceRefresh)
        {
            int startRow = range.TopRow;
            int endRow = range.BottomRow;
            int valX = EnumSourceLXR.变量名.ToInt();
            int startIndex = 2;
            int emptyVal = Convert.ToInt32(EnumCDXX.默认状态);
            // 1   变量重复校验
            #region
            for (int i = startRow; i <= endRow; i++)
            {
                if (fun.ToString(fgDesigner.GetCellData(i, valX)).Trim().Length > 0)
                {
                    int si = i + 1;
                    var curVal = fun.ToString(fgDesigner.GetCellData(i, valX)).Trim();
                    for (int j = si; j <= endRow; j++)
                    {
                        // When j equals endRow, nothing is compared; the break below ends the
                        // inner loop after its first step in every case.
                        if (j < endRow)
                        {
                            var valLast = fun.ToString(fgDesigner.GetCellData(j, valX)).Trim();
                            if (valLast != curVal)
                            {
                                continue;
                            }
                            else
                            {

                                fun.SetCellData(j, valX, "");
                                // 变量标识重置
                                fun.Resume(startIndex, (C1.WPF.FlexGrid.Row)fgDesigner.Rows[j], fun.ToString(j), false);
                                // 当前新模板列样式
                                for (int k = 0; k < fgDesigner.Columns.Count; k++)
                                {
                                    fun.SetBackgroundColor(fun.ToString(emptyVal), k, (C1.WPF.FlexGrid.Row)fgDesigner.Rows[j]);
                                }
                            }
                        }
                        break;
                    }
                }
            }
            #endregion
            // 2   获取原消息模板的渲染格式，获取变量集（减少请求数据源数量）
            for (int i = startRow; i <= endRow; i++)
            {
                if (fun.ToString(fgDesigner.GetCellData(i, valX)).Trim().Length > 0)
                {
                    // 2-1   校验是否存在
                    if (fun.ToString(fgDesigner.GetCellData(i, EnumSourceLXR.数据源字段)).Trim().Length == 0 && fun.ToString(fgDesigner.GetCellData(i, EnumSourceLXR.格式)) == "来自数据源")
                    {
                        fun.SetCellData(i, valX, "");
                        fun.SetCellData(i, (int)EnumSourceLXR.格式, ((int)EnumCDXX.默认状态).ToDescription());
                        fun.Resume(2, (C1.WPF.FlexGrid.Row)fgDesigner.Rows[i], fun.ToString(i), false);
                    }
                    else
                    {
                        // 2-2   渲染底色 - 所有样式置为默认
                        for (int j = 0; j < fgDesigner.Columns.Count; j++)
                        {
                            fun.SetBackgroundColor(fun.ToString(emptyVal), j, (C1.WPF.FlexGrid.Row)fgDesigner.Rows[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取原始老模板中的列样式
        /// </summary>
        private C1.WPF.FlexGrid.Column GetSourceColumnStyle(string sourceField)
        {
            // Scans the data rows from 2 up to the second-to-last row for the first one whose
            // data-source field, without "$", equals sourceField. Rows with no variable name are
            // skipped, and the scan continues.
            for (int i = 2; i < fgDesigner.Rows.Count - 1; i++)
            {
                if (sourceField == fun.ToString(fgDesigner.GetCellData(i, EnumSourceLXR.数据源字段)).Replace("$", ""))
                {
                    // 还原不同行列样式
                    fun.RemoveRowColumnStyle(i);
                    fun.RemoveColumnData(fgDesigner.Columns[EnumSourceLXR.格式.ToInt()], false, false);

                    // The row is cloned and collapsed to zero height, so the returned style
                    // carries no visible height.
                    var copyRow = fun.Clone(((C1.WPF.FlexGrid.Row)fgDesigner.Rows[i]));
                    copyRow.Resize(o =>
                    {
                        o.Height = 0;
                        return o;
                    });

                    var curVars = fun.ToString(fgDesigner.GetCellData(i, EnumSourceLXR.变量名));
                    fun.RemoveColumnData(fgDesigner.Columns[EnumSourceLXR.格式.ToInt()], true, true);
                    // A matching row with an empty variable name gives no style, and the search
                    // continues with the next row.
                    if (curVars == "") continue;
                    // 获取当前列原始数据
                    var curColumn = fun.CloneF(String.Empty,
                       copyRow.Descendants().Cast<C1.WPF.FlexGrid.Column>().ToList());

                    copyRow.Resize(o =>
                    {
                        o.Height = 0;
                        return o;
                    });

                    // 将列数据和行数据整合
                    var curRow = copyRow;

                    // Each cloned column is put on the row by name, and every cell's background is
                    // reset to default.
                    foreach (var item in curColumn.Descendants())
                    {
                        if (item is Column)
                            curRow[((Column)item).Name] = item;
                        fun.SetBackgroundColor(((int)EnumCDXX.默认状态).ToDescription(), item.Index, curRow);
                    }

                    // 默认解除锁定格式
                    curRow[EnumSourceLXR.格式.ToInt()] = EnumCDXX.默认状态.ToDescription();
                    fun.SetFontColor(curRow, "Black");
                    return curRow.ToColumn();
                }
            }
            // When no row matches, the result is null, and both callers in ChangeValWithSource
            // check for it.
            return null!;
        }
        /// <summary>
        /// 菜单合并操作-- 【对选择单元素进行合并操作】
        /// </summary>
        private void menuMerge_Click(object sender, RoutedEventArgs e)
        {
            ApplyMerge();
        }
        /// <summary>
        /// 菜单列操作
        /// </summary>
        private void menuNewCol_Click(object sender, RoutedEventArgs e)
        {
            // Same as btnNewCol_Click, but for the menu: menuNewCol_F inserts before the selected
            // column, other senders after it, with row 2 as the template row.
            bool isBefore = sender == menuNewCol_F;
            int index = fgDesigner.Selection.Column;
            var tempRow = ((C1.WPF.FlexGrid.Row)fgDesigner.Rows[2]);
            if (isBefore)
                fun.InserColInForwad(tempRow, fgDesigner, index);
            else
                fun.InserColInBackwad(tempRow, fgDesigner, index);
        }
        /// <summary>
        /// 菜单列数据清空
        /// </summary>
        private void btnDelCol_Click(object sender, RoutedEventArgs e)
        {
            // The selection is merged first, and then the selection's left column is emptied on
            // each selected row, leaving the other columns untouched.
            var item = fgDesigner.Selection;
            fun.MergeCellsSel(this.fgDesigner, item);
            for (int i = item.TopRow; i <= item.BottomRow; i++)
            {
                fun.SetCellData(i, item.LeftColumn, "");
            }
        }
        /// <summary>
        /// 菜单列转移操作
        /// </summary>
        private void menuColMove_Click(object sender, RoutedEventArgs e)
        {
        }

        private void HideRow(C1.WPF.FlexGrid.Row row)
        {
            row.Visible = false;
        }

        /// <summary>
        /// The first row, excluding the last, whose column 1 equals the key once "$" signs are
        /// removed on both sides gets the value in column 0; later matches are not changed.
        /// </summary>
        private void SetVariableValue(KeyValuePair<string, string> variable)
        {
            for (int i = 0; i < (int)(fgDesigner.Rows.Count - 1); i++)
            {
                if (fun.ToString(fgDesigner.GetCellData(i, 1)).Replace("$", "") == variable.Key.Replace("$", ""))
                {
                    fun.SetCellData(i, 0, variable.Value);
                    break;
                }
            }
        }
    }
}
