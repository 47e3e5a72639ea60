// Stand-in for the COM type library's event (source) interface ElveLor._DFJCA_FUN_GTEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace ElveLor
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFJCA_FUN_GTEvents
    {
    }
}
