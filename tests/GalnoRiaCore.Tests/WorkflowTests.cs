using System;
using System.Data;
using Alvorio.WPF.ZaoJia.Core;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class WorkflowTests
    {
        [Fact]
        public void GetRowData_ReadsATextCell_AndNothingForANullRowAMissingColumnANullCellOrANumber()
        {
            var flow = new WelrimexViewModel(true);
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Load", typeof(decimal));
            table.Rows.Add("母线", 12.5m);
            table.Rows.Add(DBNull.Value, 3m);

            var view = table.DefaultView;
            Assert.Equal("母线", flow.GetRowData(view[0], "Name"));
            Assert.Null(flow.GetRowData(view[0], "Load"));
            Assert.Null(flow.GetRowData(view[0], "Missing"));
            Assert.Null(flow.GetRowData(view[1], "Name"));
            Assert.Null(flow.GetRowData(null, "Name"));
        }

        [Fact]
        public void SqlRound_RoundsHalfUp()
        {
            var round = new ZaoJiaWorkflow.Round();
            Assert.Equal(2.35m, round.Invoke(new object[] { 2.345m, 2 }));
            Assert.Equal(2.36m, round.Invoke(new object[] { 2.355m, 2 }));
        }
    }
}
