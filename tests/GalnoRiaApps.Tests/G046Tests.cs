using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>The fee add-on dialog of the layered display (046 SptClViewModel) opening on a unit project's settings.</summary>
    public class G046Tests
    {
        [Fact]
        public void The_layer_dialog_opens_with_the_unit_projects_text_settings_as_numbers()
        {
            var vm = new SptClViewModel();
            var unit = new ZaoJia_Property { set_rg = "12.5", set_bsrg = "", set_jpjbj = "80", set_jptzjx = "x", set_jpczjx = "1.05" };

            Assert.True(vm.InitDataView(unit));

            Assert.Same(unit, vm.dwgcData);
            Assert.Equal(12.5m, vm.rg);
            // Text that is empty or no number is read as 0.
            Assert.Equal(0m, vm.bsrg);
            Assert.Equal(0m, vm.spjx);
            Assert.Equal(80m, vm.jbj);
            Assert.Equal(1.05m, vm.czjx);
        }
    }
}
