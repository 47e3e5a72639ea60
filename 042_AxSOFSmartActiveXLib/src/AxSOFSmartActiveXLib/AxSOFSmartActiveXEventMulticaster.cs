/*
 * Receives the control's events: CreateSink passes an instance to ConnectionPointCookie as the
 * sink, and the instance keeps the owning control in parent.
 */
namespace AxSOFSmartActiveXLib
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class AxSOFSmartActiveXEventMulticaster : SOFSmartActiveXLib._DSOFSmartActiveXEvents
    {
        private AxSOFSmartActiveX parent;

        public AxSOFSmartActiveXEventMulticaster(AxSOFSmartActiveX parent)
        {
            this.parent = parent;
        }
    }
}
