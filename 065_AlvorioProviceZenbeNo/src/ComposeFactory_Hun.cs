// Own code written for the build: the ZenbeNo province's compose factory, the class its SoftInfo.xml names
// (BasicInfo DllPath/ClassName) so that GalnoRia's start (085 App.Main, GlobalCommon.SetFactory) takes the
// province's application objects: its main window (MainWindow_Hun), its configuration updater (FileConfigUpdate_Hun)
// and the start's functions (077's StartUpFunctions); the main window's view model comes from the standard factory
// (069). Made at the start, it is also the province's service locator (ServiceLocator.Current, which
// QdxmViewModel_Hun asks for the IMainWindow): a type is answered with the application object it made of that type.
using System;
using System.Linq;
using Alvorio.Factory;
using Alvorio.Provice.ZenbeNo.View.Main;
using Alvorio.Provice.ZenbeNo.ViewModel.GcUpdate;
using Alvorio.WPF.ZaoJia.Core;
using Interface;
using Microsoft.Practices.ServiceLocation;

namespace Alvorio.Provice.ZenbeNo
{
    public class ComposeFactory_Hun : ComposeFactory_Standard, IServiceLocator
    {
        public ComposeFactory_Hun()
        {
            ServiceLocator.SetLocatorProvider(() => this);
        }

        public object GetService(Type serviceType)
        {
            return dicApplication.Values.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public TService GetInstance<TService>()
        {
            return (TService)GetService(typeof(TService));
        }

        /// <summary>The province's main window; a method of its own, so that asking for the other objects
        /// does not load the window's type.</summary>
        object CreateMainWindow()
        {
            MainWindow_Hun window = new MainWindow_Hun();
            window.CreateVm();
            return window;
        }

        protected override object CreateApplicationData(EnumApplication ae, object[] args = null)
        {
            switch (ae)
            {
                case EnumApplication.MainWindow:
                    return CreateMainWindow();
                case EnumApplication.FileUpdater:
                case EnumApplication.FileConfigUpdate:
                    return new FileConfigUpdate_Hun();
                case EnumApplication.StartUp:
                case EnumApplication.StartUpFunctions:
                    return new StartUpFunctions();
                default:
                    return base.CreateApplicationData(ae, args);
            }
        }
    }
}
