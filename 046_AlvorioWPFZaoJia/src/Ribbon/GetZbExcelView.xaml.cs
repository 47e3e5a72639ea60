/*
 * Lets a user choose an Excel workbook, browse its sheets in grids and run a list of SQL
 * statements against the database. Picking a file builds an ImportExcelData, fills the sheet combo
 * box and clears both statement lists, and selecting the first sheet then loads its data. Changing
 * the sheet or the tab reloads the grid for the selected sheet. OK runs the entries in executeSql
 * in order. The last step depends on intType: 1 takes a separate follow-up step, and any other
 * value saves a config file beside the workbook. The excel field is shared by loading and saving,
 * so saving does nothing until a workbook has been opened.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Excel;
using Alvorio.WPF.ZaoJia.ControlLib;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class GetZbExcelView : Window
    {
        private ImportExcelData excel;

        private int ignorerange;
        private int guanliranhe;
        private int qiyeranhe;
        private int shebeiranhe;
        private List<string> executeSql = new List<string>();//执行最终数据库的sql
        private List<string> compareDbSql = new List<string>();//执行比较未是否已导入的sql
        private ZbExcelAssert excelAssert = null;
        private C1FlexComboBox cellComboBox;
        public ZbExcelAssert ExcelAssert
        {
            get { return excelAssert; }
            set { excelAssert = value; }
        }
        /// <summary>
        /// The window title comes from intType: 1 and 2 each have their own title, and any other
        /// value gets the generic import title.
        /// </summary>
        public GetZbExcelView(ZbExcelAssert ExcelAssert)
        {
            InitializeComponent();
            this.excelAssert = ExcelAssert;
            switch (excelAssert.intType)
            {
                case 1:
                    this.Title = "概算数据导入工具";
                    break;
                case 2:
                    this.Title = "场站数据导入工具";
                    break;
                default:
                    this.Title = "数据导入工具";
                    break;
            }
        }

        private void btnBrow_Click(object sender, RoutedEventArgs e)
        {
            // The sheet list is rebuilt right after the dialog returns, so picking a new file
            // replaces any earlier workbook.
            txtPath.Text = FileDialog.OpenFile("打开Excel文件", "Excel|*.xlsx|Excel 97-2003|*.xls", "");
            LoadSheetNames();
        }

        private void cmbSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no sheet selected, an empty name is passed and LoadXlsData returns without
            // loading anything.
            LoadXlsData(cmbSheet.SelectedItem != null ? cmbSheet.SelectedItem.ToString() : string.Empty);
        }

        private void btnRowReg_Click(object sender, RoutedEventArgs e)
        {
            SaveUserCheck();
        }

        private void btnDelRed_Click(object sender, RoutedEventArgs e)
        {
            fgXls.FocusDataGrid();
        }

        private void btnDelRows_Click(object sender, RoutedEventArgs e)
        {
            //删除标红的行
            DataView view = fgXls.ItemsSource as DataView;
            if (view != null)
            {
                // The row index of the grid's current selection goes to DelRows along with the
                // table behind the DataView. If the grid is not bound to a DataView, nothing is
                // deleted, but the user check is still saved and the grid is still refreshed.
                fgXls.DelRows(view.Table, fgXls.Selection.Row);
            }
            SaveUserCheck();
            fgXls.FocusDataGrid();
            fgXls.FullRefresh();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves every statement unexecuted.
            if (MessageBox.Show("确定要导入这些数据吗?", "询问", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
            {
                return;
            }

            // Statements run in list order, and a blank or whitespace-only entry is skipped.
            for (int i = 0; i < executeSql.Count; i++)
            {
                if (string.IsNullOrWhiteSpace(executeSql[i]))
                {
                    continue;
                }
                try
                {
                    // A return value of -1 counts as failure, and the loop stops there: statements
                    // that ran before it are not undone here.
                    if (Config.Instance().CuiWuZhongXinDb.Database.ExecuteSqlCommand(executeSql[i]) == -1)//执行失败
                    {
                        MessageBox.Show(executeSql[i] + "执行失败", "系统提示", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message, "系统提示", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The progress bar is driven by the loop index. For example, with 4 statements the
                // Value goes 0, 1, 2, 3 while the Maximum is 4.
                importProgress.Value = i;
                importProgress.Maximum = executeSql.Count;
            }
            // The message box and the disabling of the buttons run only when no statement
            // failed.
            MessageBox.Show("执行完毕", "系统提示", MessageBoxButton.OK, MessageBoxImage.Information);
            btnRowReg.IsEnabled = false;
            btnDelRows.IsEnabled = false;
            btnDelRed.IsEnabled = false;
            // Type 1 (estimate data) takes its own follow-up step, and every other type writes the
            // .dat config file.
            if (this.excelAssert.intType == 1)
            {
                isGaiSuanShuJuChanGen();
            }
            else
            {
                SaveDbFile();
            }
        }
        private void SaveDbFile()
        {
            if (excel == null)
            {
                return;
            }
            // The config name keeps the workbook's path and replaces its extension. For example,
            // C:\d\book.xlsx becomes C:\d\book.dat.
            string SaveCfgName = txtPath.Text.Substring(0, txtPath.Text.LastIndexOf(".")) + ".dat";
            ZLibVersionInfo versionInfo = new ZLibVersionInfo();
            // Two file names without folders are recorded as version entries: first the .dat name,
            // then the workbook's name. Both are taken after the last backslash.
            versionInfo.AddVersion(SaveCfgName.Substring(SaveCfgName.LastIndexOf("\\") + 1));
            versionInfo.AddVersion(excel.ExcelPath.Substring(excel.ExcelPath.LastIndexOf("\\") + 1));

            DataManager.Instance().VersionInfo = versionInfo;

            DataManager.Instance().SavaConfigFile(SaveCfgName);
        }
        private void tabXls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadXlsData(cmbSheet.SelectedItem != null ? cmbSheet.SelectedItem.ToString() : string.Empty);
        }

        /// <summary>
        /// 加载文件中的表格
        /// </summary>
        private void LoadSheetNames()
        {
            // Clearing the items resets the selection, so setting SelectedIndex to 0 below raises
            // SelectionChanged, and that loads the first sheet's data.
            cmbSheet.Items.Clear();

            excel = new ImportExcelData(txtPath.Text);

            foreach (string str in excel.SheetNames)
            {
                cmbSheet.Items.Add(str);
            }

            if (cmbSheet.Items.Count > 0)
            {
                cmbSheet.SelectedIndex = 0;
            }
            // Both statement lists are emptied so that statements gathered for a previous workbook
            // cannot be run against this one.
            this.executeSql.Clear();//执行最终数据库的sql
            this.compareDbSql.Clear();//执行比较未是否已导入的sql
            // The first table of the workbook is always used here, whichever sheet is selected.
            SetProjectDrgs(excel.dtXls[0]);//设置分部工程
            FocusTextBox();
        }

        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="tbName">表格名称</param>
        private void LoadXlsData(string tbName)
        {
            if (string.IsNullOrWhiteSpace(tbName))
            {
                return;
            }
            SetShowData(tbName);
        }

        private void FocusDisGrid()
        {
            // For type 1, tabs 0 to 2 map to the three display grids. For type 2, only tabs 1 and
            // 2 have a grid to focus, so tab 0 focuses nothing. Other types focus no grid.
            switch (this.excelAssert.intType)
            {
                case 1:
                    switch (this.tabXls.SelectedIndex)
                    {
                        case 0:
                            this.fgDisFbfx.FocusDataGrid();
                            break;
                        case 1:
                            this.fgDisGcl.FocusDataGrid();
                            break;
                        case 2:
                            this.fgDisXhl.FocusDataGrid();
                            break;
                    }
                    break;
                case 2:
                    switch (this.tabXls.SelectedIndex)
                    {
                        case 1:
                            this.fgDisGcl.FocusDataGrid();
                            break;
                        case 2:
                            this.fgDisXhl.FocusDataGrid();
                            break;
                    }
                    break;
            }
            // Whatever grid gets focus, the progress bar is reset and the three editing buttons
            // are disabled.
            importProgress.Value = 0;
            btnRowReg.IsEnabled = false;
            btnDelRows.IsEnabled = false;
            btnDelRed.IsEnabled = false;
        }

        /// <summary>
        /// Turns a zero-based column index into a spreadsheet-style letter name, for example 0
        /// gives A and 27 gives AB.
        /// </summary>
        internal static string ColumnLetter(int i)
        {
            return GetFieldLetter(0, i);
        }

        /// <summary>
        /// Works recursively: i is the depth, and a value that is not an int is returned as its own
        /// text. For example, 27 gives "B" for 27 % 26, then recurses with 27/26-1 = 0 to get "A",
        /// giving "AB". Likewise 26 gives "AA". At depth 3 an empty string is returned, so at most
        /// three letters are produced.
        /// </summary>
        private static string GetFieldLetter(int i, object str)
        {
            if (str == null)
            {
                return "";
            }
            if (!(str is int))
            {
                return str.ToString();
            }
            int index = (int)str;
            if (index < 0 || i >= 3)
            {
                return "";
            }
            string text = ((char)('A' + index % 26)).ToString();
            if (index >= 26)
            {
                return GetFieldLetter(++i, index / 26 - 1) + text;
            }
            return text;
        }

        private void fgXls_PrepareCellForEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            fgXls.UnDisableRowIndex(e);
        }

        private void fgXls_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // The edit is cancelled whenever FullGridDisableEdit reports that the row is locked.
            e.Cancel = fgXls.FullGridDisableEdit(e.Row);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
