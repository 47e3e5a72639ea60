using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The settlement audit's budget sheet (086 YssViewModel_Jssh on 044's YssViewModel).</summary>
    public class SettlementSheetTests
    {
        private class Sheet : YssViewModel_Jssh
        {
            public bool MoveOut(CostItem row) { return YssMoveOutParent(true, row, row, ChildrenZhys, null); }
        }

        [Fact]
        public void Moving_a_row_out_of_its_parent_renumbers_the_bill_rows_and_links_each_kind4_row_to_its_kind5_row()
        {
            var second = new CostItem { Qdlb = 1, Xh = "2" };
            var first = new CostItem { Qdlb = 7, Xh = "1" };
            var other = new CostItem { Qdlb = 2, Xh = "9" };
            var target = new CostItem { Qdlb = 5, Tzxx = "7", Xh = "3" };
            var linked = new CostItem { Qdlb = 4, ID = 7, Xh = "" };
            var unit = new ZaoJia_Property { Mc = "unit", tagGuid = "sheet-1" };
            var project = new XmProject_Data { gGcList = new ObservableCollection<ZaoJia_Property> { unit } };
            GlobalZaoJia.LstXm.Add(project);
            try
            {
                var sheet = new Sheet { tagGuid = "sheet-1" };
                sheet.ChildrenZhys = new ObservableCollection<CostItem> { second, other, first, target, linked };

                Assert.True(sheet.MoveOut(second));
                Assert.Equal(new[] { first, other, second, target, linked }, sheet.ChildrenZhys.ToArray());
                Assert.Equal("3", linked.Xh);
            }
            finally
            {
                GlobalZaoJia.LstXm.Remove(project);
            }
        }
    }
}
