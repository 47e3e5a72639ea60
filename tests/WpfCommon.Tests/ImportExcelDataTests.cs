using System.Data;
using System.IO;
using Alvorio.WPF.ZaoJia.Common.Excel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Xunit;

namespace WpfCommon.Tests
{
    public class ImportExcelDataTests
    {
        private static string MakeSheet()
        {
            XSSFWorkbook wb = new XSSFWorkbook();
            var sh = wb.CreateSheet("清单");
            var h = sh.CreateRow(0);
            h.CreateCell(0).SetCellValue("编码");
            h.CreateCell(1).SetCellValue("名称");
            h.CreateCell(2).SetCellValue("数量");
            var r1 = sh.CreateRow(1);
            r1.CreateCell(0).SetCellValue("010101");
            r1.CreateCell(1).SetCellValue("土方开挖");
            r1.CreateCell(2).SetCellValue(12.5);
            var r2 = sh.CreateRow(2);
            r2.CreateCell(0).SetCellValue("010102");
            r2.CreateCell(1).SetBlank();
            r2.CreateCell(2).SetCellValue(3);
            sh.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
            string path = Path.Combine(Path.GetTempPath(), "w1-import-" + Path.GetRandomFileName() + ".xlsx");
            using (FileStream fs = File.Create(path))
                wb.Write(fs);
            return path;
        }

        [Fact]
        public void SheetRowsBecomeTableRowsUnderTheHeaderNames()
        {
            string path = MakeSheet();
            ImportExcelData import = new ImportExcelData();
            import.InitWorkbook(path);
            Assert.Equal(new[] { "清单" }, import.GetExcelSheets().ToArray());
            DataTable t = import.ExcelToDataTable("清单");
            import.Dispose();
            Assert.Equal(new[] { "编码", "名称", "数量" }, new[] { t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName });
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("010101", t.Rows[0]["编码"]);
            Assert.Equal("12.5", t.Rows[0]["数量"]);
            Assert.Equal("", t.Rows[1]["名称"]);
        }

        [Fact]
        public void MergedCellsTakeTheFirstCellsValueWhenAsked()
        {
            string path = MakeSheet();
            ImportExcelData import = new ImportExcelData();
            import.InitWorkbook(path);
            DataTable t = import.ExcelToDataTable("清单", true);
            import.Dispose();
            Assert.Equal("土方开挖", t.Rows[1]["名称"]);
        }

        [Fact]
        public void NumericHeaderCellNamesItsColumn()
        {
            XSSFWorkbook wb = new XSSFWorkbook();
            var sh = wb.CreateSheet("清单");
            sh.CreateRow(0).CreateCell(0).SetCellValue(2024);
            sh.CreateRow(1).CreateCell(0).SetCellValue("土方开挖");
            string path = Path.Combine(Path.GetTempPath(), "w1-import-" + Path.GetRandomFileName() + ".xlsx");
            using (FileStream fs = File.Create(path))
                wb.Write(fs);
            ImportExcelData import = new ImportExcelData();
            import.InitWorkbook(path);
            DataTable t = import.ExcelToDataTable("清单");
            import.Dispose();
            Assert.Equal("土方开挖", t.Rows[0]["2024"]);
        }
    }
}
