// Stand-in for the COM type library's event (source) interface CryptoKitPELDETROCtrlLib._DCppActivexSecondEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace CryptoKitPELDETROCtrlLib
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCppActivexSecondEvents
    {
        [DispId(1)] void CallJsFun(string a);
        [DispId(2)] void UseJsFun();
    }
}

namespace CryptoKitPELDETROCtrlLib
{
    public delegate void _DCppActivexSecondEvents_CallJsFunEventHandler(string a);
    public delegate void _DCppActivexSecondEvents_UseJsFunEventHandler();
}
