using System;
using System.IO;
using Alvorio.Provice.ZenbeNo.ViewModel.GcUpdate;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Interface;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// GalnoRia's start (085 App.Main) as written: read Admin/SoftInfo.xml (085's, for the ZenbeNo province),
    /// load the compose factory it names, and ask it for the configuration updater.
    /// </summary>
    public class ProvinceFactoryTests
    {
        [Fact]
        public void The_start_takes_the_provinces_configuration_updater_from_the_factory_softinfo_names()
        {
            // The settings reader names the file Admin/SoftInfo.xml and admin/softInfo.xml, one file on Windows.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string lower = Path.Combine(dir, "admin", "softInfo.xml");
            if (!File.Exists(lower))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(lower));
                File.Copy(Path.Combine(dir, "Admin", "SoftInfo.xml"), lower);
            }

            Settings.getInstance().ReadConfigSoftInfo();
            GlobalCommon.SetFactory(GlobalZaoJia.gSet.SoftInfo.BasicInfo.DllPath, GlobalZaoJia.gSet.SoftInfo.BasicInfo.ClassName);

            object updater = GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.FileUpdater, null);

            Assert.IsType<FileConfigUpdate_Hun>(updater);
            Assert.Same(updater, GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.FileUpdater, null));
            Assert.IsType<ViewModel.MainWindowViewModel>(GlobalCommon.gComposeFactory.GetApplicationData(EnumApplication.MainWindowViewModel));
        }

        private class Factory : Alvorio.Factory.ComposeFactory_Standard
        {
            public object Gc(string guid)
            {
                return listGCView.Find(t => t.Item1 == guid).Item2[FactoryEnum.Pdf_01_GC];
            }
        }

        [Fact]
        public void A_documents_print_object_given_again_replaces_the_first()
        {
            var factory = new Factory();
            var second = new global::Model.ManageShare();

            factory.AddGcToFactory("doc", new global::Model.ManageShare());
            factory.AddGcToFactory("doc", second);

            Assert.Same(second, factory.Gc("doc"));
        }
    }
}
