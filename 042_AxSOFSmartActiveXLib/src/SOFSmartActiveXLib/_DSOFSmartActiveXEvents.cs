// Stand-in for the COM type library's event (source) interface SOFSmartActiveXLib._DSOFSmartActiveXEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace SOFSmartActiveXLib
{
    [ComImport, Guid("07a522c3-fbc6-4f19-9973-4fbd22828539"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSOFSmartActiveXEvents
    {
    }
}

namespace SOFSmartActiveXLib
{
    // The .NET event side of the source interface, which _DSOFSmartActiveXEvents_EventProvider implements; the
    // events interface has no members, so neither has this one.
    [ComVisible(false)]
    public interface _DSOFSmartActiveXEvents_Event
    {
    }
}
