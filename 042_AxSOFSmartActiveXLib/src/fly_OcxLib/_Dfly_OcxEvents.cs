// Stand-in for the COM type library's event (source) interface fly_OcxLib._Dfly_OcxEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace fly_OcxLib
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Dfly_OcxEvents
    {
    }
}
