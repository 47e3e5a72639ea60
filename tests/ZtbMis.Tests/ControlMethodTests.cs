using System.Linq;
using System.Web.UI.WebControls;
using Alvorio.ZtbMis.Bizlogic.Common;
using Xunit;

namespace ZtbMis.Tests
{
    public class ControlMethodTests
    {
        [Fact]
        public void ShowListItems_keeps_exactly_the_listed_values()
        {
            DropDownList list = new DropDownList();
            list.Items.Add(new ListItem("一", "1"));
            list.Items.Add(new ListItem("十一", "11"));
            list.Items.Add(new ListItem("二", "2"));

            ControlMethod.ShowListItems(list, "11;2");

            Assert.Equal(new[] { "11", "2" }, list.Items.Cast<ListItem>().Select(i => i.Value).ToArray());
        }

        [Fact]
        public void GetGridIndexByText_finds_the_first_column_and_answers_minus_one_for_a_missing_header()
        {
            Alvorio.Web.UI.WebControls2X.DataGrid grid = new Alvorio.Web.UI.WebControls2X.DataGrid();
            grid.Columns.Add(new BoundColumn { HeaderText = "名称" });
            grid.Columns.Add(new BoundColumn { HeaderText = "金额" });

            Assert.Equal(0, ControlMethod.GetGridIndexByText(grid, "名称"));
            Assert.Equal(-1, ControlMethod.GetGridIndexByText(grid, "日期"));
        }
    }
}
