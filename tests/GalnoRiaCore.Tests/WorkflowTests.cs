using System;
using System.Data;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class WorkflowTests
    {
        [Fact]
        public void NewWorkflow_ListsBothSheets_AndReadsOnlyTextCellsOfARow()
        {
            var flow = new WelrimexViewModel(true);
            Assert.Equal(new[] { "MQB", "DL220" }, flow.LstTreeView.Select(n => n.mztype));
            Assert.Equal(new[] { true, false }, flow.LstTreeView.Select(n => n.isexchange));

            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Load", typeof(decimal));
            table.Rows.Add("母线", 12.5m);
            table.Rows.Add(DBNull.Value, 3m);
            var rows = flow.RowsToList(table.Rows);
            Assert.Equal(2, rows.Count);
            Assert.Empty(flow.RowsToList(null));

            var view = table.DefaultView;
            Assert.Equal("母线", flow.GetRowData(view[0], "Name"));
            Assert.Null(flow.GetRowData(view[0], "Load"));
            Assert.Null(flow.GetRowData(view[0], "Missing"));
            Assert.Null(flow.GetRowData(view[1], "Name"));
            Assert.Null(flow.GetRowData(null, "Name"));
        }
    }
}
