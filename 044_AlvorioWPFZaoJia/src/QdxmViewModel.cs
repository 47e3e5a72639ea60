// Own code written for the build: the bill-item sheet's view model (清单项目) that a province overrides
// (065 QdxmViewModel_Hun): the work-hour rows it lists (LstGficsz) in its grid, the load, edit, double-click and
// menu steps a province extends, and the helpers those steps call. The standard steps are the plainest their
// names give; only what the callers use is here.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.Excel;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>造价类型 of a sheet (value chosen: only Gcs is named).</summary>
    public enum ZaoJiaType
    {
        Gcs = 0,
    }

    /// <summary>Where the sheet's rows were loaded from (values chosen).</summary>
    public enum ZaoJiaLoadStyle
    {
        New = 0,
        FromDc = 1,
        FromExcel = 2,
    }
}

namespace Alvorio.WPF.ZaoJia.Ribbon.Helper
{
    /// <summary>Reads an Excel workbook's first sheet into a table (its first row names the columns).</summary>
    public class ExcelExtendClass
    {
        /// <summary>The table of the workbook at path; with no path the user picks one, and cancelling gives null.</summary>
        public DataTable GetDataTable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Excel|*.xls;*.xlsx" };
                if (dialog.ShowDialog() != true) return null;
                path = dialog.FileName;
            }
            ImportExcelData excel = new ImportExcelData();
            excel.InitWorkbook(path);
            try
            {
                return excel.ExcelToDataTable(excel.GetExcelSheets().First());
            }
            finally
            {
                excel.Dispose();
            }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class QdxmViewModel : ModelBase
    {
        /// <summary>The work-hour rows of the sheet.</summary>
        public List<CostItem3> LstGficsz = new List<CostItem3>();

        /// <summary>The names of the row groups imported into the sheet.</summary>
        protected List<string> _CurreenPost = new List<string>();

        /// <summary>The sheet's grid.</summary>
        public C1FlexGrid GridGc { get; set; } = new C1FlexGrid();

        /// <summary>总工时 of the rows.</summary>
        public decimal SumGcsl { get; set; }

        public ZaoJiaType CurrentZaoJiaType { get; set; }

        public ZaoJiaLoadStyle LoadStyle { get; set; }

        /// <summary>Loads the sheet of unit guid: the rows are shown in the grid and totalled.</summary>
        public virtual void LoadData(string guid)
        {
            GridGc.ItemsSource = LstGficsz;
            SumGcsl = LstGficsz.Sum(o => o.Fldzgsl);
        }

        public virtual void GridBeginningEdit(object sender, CellEditEventArgs e)
        {
        }

        public virtual void GridCellEdited(object fg, CellEditEventArgs e)
        {
        }

        /// <summary>Adds the rows picked in the quota tree at the end of the sheet.</summary>
        public virtual void DoubleClickDeTree<T>(List<T> LstSelDwgj)
        {
            List<CostItem3> rows = LstSelDwgj as List<CostItem3>;
            if (rows == null) return;
            LstGficsz.AddRange(rows);
            GridGc.ItemsSource = null;
            GridGc.ItemsSource = LstGficsz;
        }

        public virtual void MenuItemClick(Control control)
        {
        }

        public virtual void GridGc_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        /// <summary>Opens the protection conversion (保护换算) of a row; the standard sheet has none.</summary>
        protected virtual void OpenZlkg(CostItem3 item)
        {
        }

        /// <summary>Dissolves the sheet's divisions (分部分项); the standard sheet has none.</summary>
        protected virtual void DissolveFbfx()
        {
        }

        /// <summary>Selects the cell at row, col of the grid.</summary>
        protected void SelectCell(int row, int col)
        {
            GridGc.Select(row, col);
        }

        /// <summary>
        /// A preset table (e.g. "LOAD1", "LOAD2zz") of rows to import: Config\&lt;name&gt;.xml beside the program
        /// (a DataSet's XML; the place is chosen), or null when there is none.
        /// </summary>
        protected virtual DataTable GetDataTable(string name)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", name + ".xml");
            if (!File.Exists(file)) return null;
            DataSet ds = new DataSet();
            ds.ReadXml(file);
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }
    }
}
