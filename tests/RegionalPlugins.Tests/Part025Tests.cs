using System.Data;
using System.IO;
using TorveRex.UI.MIREVEX;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>025 (ixtalix): the sub-lot price sheet is exported to Excel and read back.</summary>
    public class Part025Tests
    {
        [Fact]
        public void Price_sheet_round_trips_through_Excel()
        {
            var dt = new DataTable();
            foreach (string c in new[] { "XH", "ZiBiaoDuanName", "BiaoName", "BiaoDiscription", "departureplace", "destination", "Num", "Unit", "UnitPrice", "TotalPrice", "Summation" })
                dt.Columns.Add(c);
            dt.Rows.Add("1", "子标段A", "水泵", "离心泵", "", "", "2", "台", "100", "200", "300");
            dt.Rows.Add("1", "子标段A", "阀门", "闸阀", "", "", "1", "个", "100", "100", "300");
            dt.Rows.Add("2", "子标段B", "电缆", "铜芯", "", "", "10", "米", "5", "50", "50");
            dt.Rows.Add("2", "子标段B", "桥架", "镀锌", "", "", "0", "米", "0", "0", "50");
            var xh = new DataTable();
            xh.Columns.Add("XH");
            xh.Rows.Add("1");
            xh.Rows.Add("2");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

            new NPOIHelper().Export(dt, file, xh.DefaultView);
            DataTable back = NPOIHelper.ImportExcel(file, "子标段报价表");

            Assert.Equal(new[] { "序号", "子标段名称", "标的名称" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName, back.Columns[2].ColumnName });
            Assert.Equal(4, back.Rows.Count);
            Assert.Equal("电缆", back.Rows[2][2]);
            Assert.Equal(0, NPOIHelper.ImportExcel(file, "其他工作表").Rows.Count);
        }

        [Fact]
        public void A_one_row_lot_is_exported_with_its_places()
        {
            var dt = new DataTable();
            foreach (string c in new[] { "XH", "ZiBiaoDuanName", "BiaoName", "BiaoDiscription", "departureplace", "destination", "Num", "Unit", "UnitPrice", "TotalPrice", "Summation" })
                dt.Columns.Add(c);
            dt.Rows.Add("1", "子标段A", "水泵", "离心泵", "南宁", "柳州", "2", "台", "100", "200", "200");
            var xh = new DataTable();
            xh.Columns.Add("XH");
            xh.Rows.Add("1");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

            new NPOIHelper().Export(dt, file, xh.DefaultView);
            DataTable back = NPOIHelper.ImportExcel(file, "子标段报价表");

            Assert.Equal("南宁", back.Rows[0][4]);
            Assert.Equal("柳州", back.Rows[0][5]);
        }
    }
}
