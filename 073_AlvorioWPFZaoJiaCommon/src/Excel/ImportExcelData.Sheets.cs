// Own code written for the build: the opening form of ImportExcelData that 046's GetZbExcelView uses
// (new ImportExcelData(path), ExcelPath, SheetNames, dtXls[0]): the workbook is read once, one table per sheet,
// in sheet order, through the class's own InitWorkbook/GetExcelSheets/ExcelToDataTable.
using System.Collections.Generic;
using System.Data;

namespace Alvorio.WPF.ZaoJia.Common.Excel
{
    public partial class ImportExcelData
    {
        public ImportExcelData()
        {
        }

        public ImportExcelData(string excelPath)
        {
            ExcelPath = excelPath;
            InitWorkbook(excelPath);
            try
            {
                SheetNames = GetExcelSheets();
                dtXls = new List<DataTable>();
                foreach (string name in SheetNames)
                {
                    DataTable table = ExcelToDataTable(name);
                    table.TableName = name;
                    dtXls.Add(table);
                }
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>The workbook's path.</summary>
        public string ExcelPath { get; private set; }

        /// <summary>The names of the workbook's sheets, in order.</summary>
        public List<string> SheetNames { get; private set; } = new List<string>();

        /// <summary>One table per sheet, in the order of SheetNames.</summary>
        public List<DataTable> dtXls { get; private set; } = new List<DataTable>();
    }
}
