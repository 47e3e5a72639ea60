using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The project page (044 XmPageViewModel) and its budget sheet (YssViewModel) on a project's tree and rows.</summary>
    public class ProjectPageTests
    {
        private static ZaoJia_Property Node(params ZaoJia_Property[] children)
        {
            return new ZaoJia_Property { Items = new List<ZaoJia_Property>(children) };
        }

        [Fact]
        public void The_project_page_counts_every_unit_project_below_a_node()
        {
            var page = new XmPageViewModel();
            var tree = Node(Node(Node()), Node());

            Assert.Equal(3, page.GetItemsCount(tree));
            Assert.Equal(0, page.GetItemsCount(Node()));
        }

        [Fact]
        public void An_enterprise_quota_inserted_in_the_budget_sheet_is_a_bill_row_under_the_selected_rows_unit()
        {
            var sheet = new YssViewModel();
            var selected = new CostItem { Gljsdwgcliid = "unit-7" };

            CostItem row = sheet.InsertQyde(new QuotaDetail { De = "1-23", Gzlx = "土建" }, selected);

            Assert.Equal("1-23", row.Fd);
            Assert.Equal("土建", row.Gzlx);
            Assert.Equal("-1", row.ParentId);
            Assert.Equal((int)EnumFbcch.Fbgclqd, row.Fbcch);
            Assert.Equal("unit-7", row.Gljsdwgcliid);
            Assert.Null(row.Children);
        }

        [Fact]
        public void The_bill_looked_up_from_a_quota_row_is_its_Z0003_ancestor_and_a_row_without_one_is_returned_as_it_is()
        {
            var sheet = new YssViewModel();
            var bill = new CostItem { YS_ZHYS_ID = "1", ZMLY11 = "Z0003", YS_ZHYS_PID = new CostItem { YS_ZHYS_ID = "0" } };
            var quota = new CostItem { YS_ZHYS_ID = "3", YS_ZHYS_PID = new CostItem { YS_ZHYS_ID = "2", YS_ZHYS_PID = bill } };
            var loose = new CostItem { YS_ZHYS_ID = "4" };

            Assert.Same(bill, sheet.GetFowerdDingE(quota, null));
            Assert.Same(loose, sheet.GetFowerdDingE(loose, null));
        }
    }
}
