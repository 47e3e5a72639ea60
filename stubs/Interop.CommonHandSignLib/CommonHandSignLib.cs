// Stand-in for the COM type library CommonHandSignLib (interop assembly Interop.CommonHandSignLib): the types 094_BCStandardDataLib names.
// Their IIDs and members are not in the sources; nothing calls a member on them.
using System.Runtime.InteropServices;

namespace CommonHandSignLib
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHandSignProvider
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureTransform
    {
    }

}
