using Alvorio.Factory;
using Interface;
using Xunit;

namespace GalnoRiaApps.Tests
{
    public class ComposeFactoryTests
    {
        [Fact]
        public void GetApplicationData_creates_the_starts_objects_once_each()
        {
            IComposeFactory factory = new ComposeFactory_Standard();

            object vm = factory.GetApplicationData(EnumApplication.MainWindowViewModel);

            // The start reads the main window's view model back as 044's MainWinViewModel.
            Assert.IsAssignableFrom<Alvorio.WPF.ZaoJia.ViewModel.MainWinViewModel>(vm);
            Assert.Same(vm, factory.GetApplicationData(EnumApplication.MainWindowViewModel));
            Assert.IsType<Alvorio.WPF.ZaoJia.ViewModel.FileConfigUpdate>(factory.GetApplicationData(EnumApplication.FileUpdater));
            Assert.IsType<Alvorio.WPF.ZaoJia.Core.StartUpFunctions>(factory.GetApplicationData(EnumApplication.StartUp));
            Assert.Null(factory.GetApplicationData(EnumApplication.Azfy));
        }
    }
}
