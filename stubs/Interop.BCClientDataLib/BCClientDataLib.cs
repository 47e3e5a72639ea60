// Stand-in for the COM type library BCClientDataLib (interop assembly Interop.BCClientDataLib): the types 094_BCStandardDataLib names.
// Their IIDs and members are not in the sources; nothing calls a member on them.
using System.Runtime.InteropServices;

namespace BCClientDataLib
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IExtraDataProvider
    {
    }

}
