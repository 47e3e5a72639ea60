/*
 * Event sink helper with a public cookie field; the internal constructor limits creation to this
 * assembly and starts m_dwCookie at 0.
 */
namespace SOFSmartActiveXLib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSOFSmartActiveXEvents_SinkHelper : _DSOFSmartActiveXEvents
    {
        public int m_dwCookie;

        internal _DSOFSmartActiveXEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
