using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The labour/material/machine summary's machinery-fee statistics (044 JxfTJViewModel) over a unit project's quota lines.</summary>
    public class MachineryFeeStatisticsTests
    {
        private static ActionRecord Line(string kind, decimal sbdj, bool isShebei, bool isShebeiF)
        {
            return new ActionRecord
            {
                Cjz = "R1", Bz = kind, JxjSbdj = sbdj, erjiaogeshebei = EnumRcjEqual.GEGONGJI,
                IsShebei = isShebei, IsShebeiF = isShebeiF, gc_ShebeiNum = 4m, gc_ShebeiFNum = 6m,
            };
        }

        [Fact]
        public void Equipment_lines_are_counted_by_their_flags_once_per_group_and_equipment_kind_lines_are_left_out()
        {
            var dezc = new List<QuotaItemDetail>
            {
                Line("机械", 2.5m, false, true),
                Line("机械", 2.5m, false, true),   // the same group: one statistics line
                Line("人工", 3m, true, false),
                Line("设备", 9m, true, false),     // a 设备 line gives none
                Line("机械", 0m, true, true),      // no price: none
            };
            var unit = new ZaoJia_Property { dwgc_data = new Dwgc_Data { gZhys = new Data_Zhys { gDicDezc = dezc } } };
            var vm = new JxfTJViewModel();

            vm.LoadData(unit, new CostLineItem());

            Assert.Equal(2, vm.ListJxf.Count);
            CostLineItem both = vm.ListJxf.Single(l => l.RCJlxName == "机械");
            Assert.Equal(10m, both.RCJxiaoji);   // the filled-in and the standard counts
            Assert.Equal(25m, both.RCJheji);
            CostLineItem standard = vm.ListJxf.Single(l => l.RCJlxName == "人工");
            Assert.Equal(4m, standard.RCJxiaoji);
            Assert.Equal(12m, standard.RCJheji);
            Assert.Equal("R1", standard.RCJ);
        }
    }
}
