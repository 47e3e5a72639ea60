using Alvorio.Factory;
using Interface;
using Xunit;

namespace GalnoRiaApps.Tests
{
    public class ComposeFactoryTests
    {
        [Fact]
        public void GetApplicationData_creates_the_main_window_view_model_once_and_nothing_else()
        {
            IComposeFactory factory = new ComposeFactory_Standard();

            object vm = factory.GetApplicationData(EnumApplication.MainWindowViewModel);

            Assert.IsType<ViewModel.MainWindowViewModel>(vm);
            Assert.Same(vm, factory.GetApplicationData(EnumApplication.MainWindowViewModel));
            Assert.Null(factory.GetApplicationData(EnumApplication.MainWindow));
        }
    }
}
