using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The quota-conversion page's consumption list: ShowPb keeps the lines of one mix (044's BzhsBase).</summary>
    public class QuotaMixFilterTests
    {
        [Fact]
        public void ShowPb_KeepsOnlyTheLinesOfTheNamedMix()
        {
            var a1 = new ZaoJia_De_RcjMx { pbmc = "C20" };
            var b = new ZaoJia_De_RcjMx { pbmc = "c20" };
            var a2 = new ZaoJia_De_RcjMx { pbmc = "C20" };
            var vm = new BzhsBase { LstAllPb = new List<ZaoJia_De_RcjMx> { a1, b, a2 } };

            vm.ShowPb("C20");
            Assert.Equal(new[] { a1, a2 }, vm.LstPb);

            vm.ShowPb("C30");
            Assert.Empty(vm.LstPb);
        }
    }
}
