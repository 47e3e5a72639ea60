// Own code written for the build: the sheet readers that 046's GetExcelView_Qd calls (GetSheetNames(path),
// GetExcelfromOLEDB(path, index | name)). Their names tell of an OLEDB (Jet/ACE) read, which does not run here;
// they read the workbook through the class's own NPOI path (InitWorkbook/GetExcelSheets/ExcelToDataTable).
using System.Collections.Generic;
using System.Data;

namespace Alvorio.WPF.ZaoJia.Common.Excel
{
    public partial class ImportExcelData
    {
        /// <summary>The names of the workbook's sheets, in order.</summary>
        public List<string> GetSheetNames(string excelPath)
        {
            InitWorkbook(excelPath);
            try
            {
                return GetExcelSheets();
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>The rows of the workbook's sheet at <paramref name="sheetIndex"/> (0-based).</summary>
        public DataTable GetExcelfromOLEDB(string excelPath, int sheetIndex)
        {
            List<string> names = GetSheetNames(excelPath);
            return GetExcelfromOLEDB(excelPath, names[sheetIndex]);
        }

        /// <summary>The rows of the workbook's sheet <paramref name="sheetName"/>.</summary>
        public DataTable GetExcelfromOLEDB(string excelPath, string sheetName)
        {
            InitWorkbook(excelPath);
            try
            {
                DataTable table = ExcelToDataTable(sheetName);
                table.TableName = sheetName;
                return table;
            }
            finally
            {
                Dispose();
            }
        }
    }
}
