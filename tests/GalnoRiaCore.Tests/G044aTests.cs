using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Service;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Alvorio.WPF.ZaoJia.ViewModel.Gcxx;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class G044aTests
    {
        [Fact]
        public void ReQzdy_RecoverUniform_ClearsOrRestoresTheDefinedWorkItemOfTheBlock()
        {
            var defined = new ActionRecord { Flag = 1, De1 = 3, De2 = 12, NewFlag = "Y" };
            var other = new ActionRecord { Flag = 1, De1 = 3, De2 = 0 };
            var xm = new XmProject_Data();
            xm.GC_Dezc.Add(defined);
            xm.GC_Dezc.Add(other);
            var vm = new ReQzdyViewModel { XmData = xm };
            // Flag 1: a work-item definition; "30012,5" is the new-style data (block 3, item 12).
            var def = new ZaoJia_GC_ReQzdy { Flag = 1, PJ = "30012,5" };

            vm.RecoverUniform(new List<ZaoJia_GC_ReQzdy> { def }, false);
            Assert.Equal(0, defined.Flag);
            Assert.Equal("Y", defined.NewFlag);

            defined.Flag = 1;
            vm.RecoverUniform(new List<ZaoJia_GC_ReQzdy> { def });
            Assert.Null(defined.Flag);
            Assert.Null(defined.NewFlag);
            // The block's head (De2 0) is never reset.
            Assert.Equal(1, other.Flag);
        }
        [Fact]
        public void ReQzdy_AnEntryWithOneBlockNumberIsRecovered_AndALabelComesFromTheItemsParentRow()
        {
            var defined = new ActionRecord { Flag = 1, De1 = 3, De2 = 12, NewFlag = "Y" };
            var xm = new XmProject_Data();
            xm.GC_Dezc.Add(defined);
            // A labour/material row of work item (3, 12) and the parent row its label comes from.
            xm.GC_RcjHz.Add(new CostLineItem { UnitType = 1, NoType = 2, Sdxh = 7, Cj2Mc = "钢材" });
            xm.GC_RcjHz.Add(new CostLineItem { UnitType = 1, NoType = 2, CpZbID = 30012, SortSuperior = 7 });
            var vm = new ReQzdyViewModel { XmData = xm };
            var single = new ZaoJia_GC_ReQzdy { PJ = "30012", Bh = "y" };
            var def = new ZaoJia_GC_ReQzdy { Flag = 1, PJ = "30012,5", Bh = "x" };

            vm.RecoverUniform(new List<ZaoJia_GC_ReQzdy> { single, def });
            Assert.Null(defined.Flag);

            CQSRCJAndQDJH.QDJHIDS.Add(System.Tuple.Create(1, 2));
            try
            {
                vm.ListReQzdy = new List<ZaoJia_GC_ReQzdy> { def, single };
                vm.DealBh(def, false);
                Assert.Equal("钢材", def.Bh);
            }
            finally
            {
                CQSRCJAndQDJH.QDJHIDS.Clear();
            }
        }

        [Fact]
        public void A_quota_precision_above_15_or_below_0_is_kept_and_stored_within_0_to_15()
        {
            var stored = new _Property { BM = "定额计价程序精度", Text = "15" };
            var rec = new ProjectInfoRecord { DicProperty = new List<Dictionary<string, List<_Property>>> { new Dictionary<string, List<_Property>> { { "精度信息", new List<_Property> { stored } } } } };
            // At the bound already, an entry beyond it changes nothing (so no message is shown).
            Assert.Equal(15, rec.PreDejs);
            rec.PreDejs = 20;
            Assert.Equal("15", stored.Text);

            stored.Text = "0";
            Assert.Equal(0, rec.PreDejs);
            rec.PreDejs = -1;
            Assert.Equal("0", stored.Text);
        }

        [Fact]
        public void A_units_floor_area_and_professional_category_keep_their_own_values()
        {
            var unit = new UnitRecord();
            unit.Jzmj = 1250.5;
            unit.Zylb = EnumZYLB.安装;

            Assert.Equal(1250.5, unit.Jzmj);
            Assert.Equal(EnumZYLB.安装, unit.Zylb);
        }
            [Fact]
        public void RggzExtendGd_LoadData_ListsTheTeamWagesOfTheUnitsProject()
        {
            XmgkService.Table.Add(new ZaoJia_Gc_XmGk { Guid = "dw-1", ApproveCode = "A1", ProjectGuid = "xm-1" });
            RggzService.Table.Add(new ZaoJia_RggzInfo { ApproveCode = "A1", ProjectGuid = "xm-1", TeamType = "工队", Area = "城市区", Amount = 150m });
            RggzService.Table.Add(new ZaoJia_RggzInfo { ApproveCode = "A1", ProjectGuid = "xm-1", TeamType = "班组", LaborDanwei = "J", Area = "山区" });
            RggzService.Table.Add(new ZaoJia_RggzInfo { ApproveCode = "A1", ProjectGuid = "xm-1", TeamType = "班组", LaborDanwei = "G", Area = "块状经济区", Amount = 99m });
            RggzService.Table.Add(new ZaoJia_RggzInfo { ApproveCode = "A2", ProjectGuid = "xm-1", TeamType = "工队", Area = "城市区", Amount = 1m });

            var vm = new RggzExtend_GdViewModel();
            vm.LoadData("dw-1");

            Assert.Equal(2, vm.RggzLst.Count);
            Assert.Equal("城市区", vm.RggzLst[0].Code);
            Assert.Equal(150m, vm.RggzLst[0].Amount);
            // An area that is neither 城市区 nor 块状经济区 counts as 农村区; a missing wage is 0.
            Assert.Equal("农村区", vm.RggzLst[1].Code);
            Assert.Equal("山区", vm.RggzLst[1].Name);
            Assert.Equal(0m, vm.RggzLst[1].Amount);
        }
    }
}
