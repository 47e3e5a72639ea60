// Written for TorveRex.Bizlogic: the export of a check's grid to an Excel workbook (081's
// bill-check result panel exports its working papers with it), written through NPOI.
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace TorveRex.Bizlogic.Helper
{
    public static class ExportExcelHelper
    {
        /// <summary>
        /// Writes source to the .xls file fileName, on one sheet named sheetName: a heading row with
        /// the titles' TitleText (one title row per column, in column order), then one row per data
        /// row, with the first columnCount columns.
        /// </summary>
        public static void Export(DataTable source, DataTable titles, string fileName, string sheetName, int columnCount)
        {
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
            IRow head = sheet.CreateRow(0);
            for (int i = 0; i < columnCount && i < titles.Rows.Count; i++)
            {
                head.CreateCell(i).SetCellValue(titles.Rows[i]["TitleText"].ToString());
            }
            for (int r = 0; r < source.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < columnCount && i < source.Columns.Count; i++)
                {
                    row.CreateCell(i).SetCellValue(source.Rows[r][i].ToString());
                }
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
    }
}
