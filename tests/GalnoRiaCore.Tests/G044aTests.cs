using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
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
    }
}
