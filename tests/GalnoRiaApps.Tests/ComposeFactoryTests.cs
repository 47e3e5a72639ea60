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

        [Fact]
        public void The_standard_factory_makes_no_per_document_views()
        {
            IComposeFactory factory = new ComposeFactory_Standard();

            Assert.Null(factory.GetViewVmModel("gc-1", FactoryEnum.MainWindowView));
            Assert.Null(factory.GetCreatedView(EnumApplication.MainWindowView));
            Assert.True(factory.ClearData("gc-1"));
        }
    }
}
