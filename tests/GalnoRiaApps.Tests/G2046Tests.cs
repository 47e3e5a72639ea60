using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>The installation-fee add-on (046 Azfy09XsViewModel): the assembly name read from a quota code.</summary>
    public class G2046Tests
    {
        private class Vm : Azfy09XsViewModel
        {
            public string Split(string bh, out int fw) { return getsplit(bh, out fw); }
        }

        [Fact]
        public void The_assembly_name_is_the_code_before_its_last_letter_and_a_one_letter_code_stands_whole()
        {
            var vm = new Vm();

            Assert.Equal("A", vm.Split("AB12", out int fw));
            Assert.Equal(4, fw);
            // A one-letter code gives no prefix: the whole code stands, range 5.
            Assert.Equal("A", vm.Split("A", out fw));
            Assert.Equal(5, fw);
        }
    }
}
