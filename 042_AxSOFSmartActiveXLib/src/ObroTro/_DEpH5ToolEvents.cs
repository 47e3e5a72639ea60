// Stand-in for the COM type library's event (source) interface ObroTro._DEpH5ToolEvents (the library is not in the sources):
// the members its sink helper and multicaster implement.
using System.Runtime.InteropServices;

namespace ObroTro
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DEpH5ToolEvents
    {
    }
}
