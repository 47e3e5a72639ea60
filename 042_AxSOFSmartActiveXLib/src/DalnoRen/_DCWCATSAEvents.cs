// Stand-in for the COM type library's event (source) interface DalnoRen._DCWCATSAEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace DalnoRen
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCWCATSAEvents
    {
    }
}
