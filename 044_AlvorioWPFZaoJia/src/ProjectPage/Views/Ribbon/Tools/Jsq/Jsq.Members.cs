// Own code written for the build: the members of the calculator tool window (Jsq) that its formula parser and
// its stone-ratio page read and no part holds. The operator and comparison lists, the folder of the tool's
// workbook (Config under the program folder) and the rule of CellCount are chosen.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Excel;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.Jsq
{
    public partial class Jsq
    {
        /// <summary>The arithmetic operators of a formula.</summary>
        private static readonly List<string> OperatorList = new List<string> { "+", "-", "*", "/", "^" };

        /// <summary>The comparison signs of a formula.</summary>
        private static readonly List<string> TrueFalse = new List<string> { ">", "<", "=", ">=", "<=", "<>" };

        /// <summary>The codes (BHZS, lower case) of the coefficient table shown in fg_GsShow; a formula names them
        /// and the parser puts their formula (GSSJ) in their place.</summary>
        private List<string> trueFalsePy
        {
            get
            {
                DataView view = fg_GsShow.ItemsSource as DataView;
                if (view == null || !view.Table.Columns.Contains("BHZS")) return new List<string>();
                return view.Table.Rows.Cast<DataRow>().Select(r => r["BHZS"].ToString().ToLower()).ToList();
            }
        }

        /// <summary>The folder of the tool's workbook (ZB_CJ_CSFB_F.xlsx).</summary>
        private string windowResourcesName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        /// <summary>How many cells of the coefficient table are selected when text is put into the formula; the
        /// text goes in only while at most one is.</summary>
        private int CellCount(string text)
        {
            if (fg_GsShow.ItemsSource == null || !fg_GsShow.Selection.IsValid) return 0;
            var sel = fg_GsShow.Selection;
            return (Math.Abs(sel.BottomRow - sel.TopRow) + 1) * (Math.Abs(sel.RightColumn - sel.LeftColumn) + 1);
        }

        /// <summary>The first sheet of the workbook as a table (its first row names the columns).</summary>
        private DataTable CallxtReadExcel(string path)
        {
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
