// Stand-in for the COM type library's event (source) interface BellaLio._DGalsaToToolEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace BellaLio
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DGalsaToToolEvents
    {
    }
}
