using System.IO;
using NPOI.SS.UserModel;

namespace Alvorio.WPF.ZaoJia.Common.Excel
{
    /// <summary>
    /// Opens and closes the NPOI workbook ImportExcelData reads.
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// Opens an .xls or .xlsx file; readOnly false still reads the whole file into memory and closes it.
        /// </summary>
        public static IWorkbook LoadWorkbook(string fileName, bool readOnly)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return WorkbookFactory.Create(fs);
            }
        }

        public static void CloseWorkbook(IWorkbook workbook)
        {
            if (workbook != null)
                workbook.Close();
        }
    }
}
