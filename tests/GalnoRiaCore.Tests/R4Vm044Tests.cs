using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The check page's tree of a unit sheet (044 CheckGcVM).</summary>
    public class R4Vm044Tests
    {
        private class SheetCheck : CheckGcVM
        {
            public SheetCheck(ZaoJia_Property sheet) { CurrentData = sheet; }
        }

        private class UnitCheck : CheckGcVM
        {
            public UnitCheck(ZaoJia_Property unit) { CurrentProject = unit; }
        }

        private static ZaoJia_Property Page(string guid, string lb, string type)
        {
            return new ZaoJia_Property { PROJECTUID = "p", ParentGUID = "s", ZaoJia_Property_GUID = guid, GC_Lb = lb, E_Type = type };
        }

        [Fact]
        public void The_check_tree_groups_sub_pages_by_kind_and_rows_by_category_and_drops_empty_page_groups()
        {
            var sheet = new ZaoJia_Property { PROJECTUID = "p", ZaoJia_Property_GUID = "s", GC_Lb = "建筑安装工程费汇总表" };
            ZaoJia_Property indicator = Page("a", "土建指标子页", "1"), bill = Page("b", "安装清单子页", "2");
            DataSearch.Tables[typeof(ZaoJia_Property)] = new List<ZaoJia_Property> { sheet, indicator, bill };
            DataSearch.Tables[typeof(ZaoJia_GC_Qtxm)] = new List<ZaoJia_GC_Qtxm> {
                new ZaoJia_GC_Qtxm { ParentGUID = "s", mxlx = "200", mxbm = "Q1", mxmc = "检测费" },
                new ZaoJia_GC_Qtxm { ParentGUID = "s", mxlx = "200", mxbm = "Q1", mxmc = "检测费" },
                new ZaoJia_GC_Qtxm { ParentGUID = "s", mxlx = "100", mxmc = "土建" } };
            DataSearch.Tables[typeof(CostLineItem)] = new[] { "人工", "人工", "材料", " " }
                .Select(f => new CostLineItem { ParentGUID = "s", Fclx = f }).ToList();
            var vm = new SheetCheck(sheet);
            try
            {
                vm.LoadTree();
            }
            finally
            {
                DataSearch.Tables.Clear();
            }

            Assert.Equal(new[] { "建筑安装工程费汇总表1", "各专业造价指标", "各专业清单与计价合计", "各子页", "各专业汇总表", "人材机费用", "其他费", "单项及独立工程费" },
                vm.LstCheckTree.Select(t => t.Title));
            Assert.Same(indicator, vm.LstCheckTree[1].Childrens.Single().Data);
            Assert.Same(bill, vm.LstCheckTree[2].Childrens.Single().Data);
            Assert.Equal(2, vm.LstCheckTree[3].Childrens.Count);
            Assert.Equal("土建【费用】", vm.LstCheckTree[4].Childrens.Single().Title);
            Assert.Equal(new[] { "【人材机造价汇总】", "【人工】", "【材料】" }, vm.LstCheckTree[5].Childrens.Select(t => t.Title));
            Assert.Equal("【Q1 检测费】", vm.LstCheckTree[6].Childrens.Single().Title);
        }

        [Fact]
        public void A_sheet_with_no_summary_row_opens_with_the_form_name_as_title()
        {
            var summary = new UnitCheck(new ZaoJia_Property { ZaoJia_Property_GUID = "u1", SJId = "1.2.1", E_Type = "1", FBFX = "1" });
            var single = new UnitCheck(new ZaoJia_Property { ZaoJia_Property_GUID = "u2", SJId = "2.1", E_Type = "2", FBFX = "0" });

            summary.InitialCheckGcVM("CX", false);
            single.InitialCheckGcVM("CX", false);

            Assert.Equal("建筑安装工程费汇总表", summary.title);
            Assert.Equal("单项工程", single.title);
        }
    }
}
