// Own code written for the build: the ZenbeNo province's compose factory, the class its SoftInfo.xml names
// (BasicInfo DllPath/ClassName) so that GalnoRia's start (085 App.Main, GlobalCommon.SetFactory) takes the
// province's application objects: its configuration updater (FileConfigUpdate_Hun); the rest comes from the
// standard factory (069).
using Alvorio.Factory;
using Alvorio.Provice.ZenbeNo.ViewModel.GcUpdate;
using Interface;

namespace Alvorio.Provice.ZenbeNo
{
    public class ComposeFactory_Hun : ComposeFactory_Standard
    {
        protected override object CreateApplicationData(EnumApplication ae, object[] args = null)
        {
            switch (ae)
            {
                case EnumApplication.FileUpdater:
                    return new FileConfigUpdate_Hun();
                default:
                    return base.CreateApplicationData(ae, args);
            }
        }
    }
}
